// Stand-in for Unity's UnityEngine.TextMesh: keeps its text and colour; draws nothing.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; } = Color.white;
    }
}
