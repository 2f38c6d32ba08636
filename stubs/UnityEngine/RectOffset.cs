// Stand-in for Unity's UnityEngine.RectOffset: the offsets of a rectangle's edges (layout padding).
namespace UnityEngine
{
    public class RectOffset
    {
        public int top { get; set; }
    }
}
