// Stand-in for Unity's UnityEngine.GUIStyle: keeps style values; draws nothing.
namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public int fontSize { get; set; }

        public bool wordWrap { get; set; }

        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
    }
}
