// Stand-in for Unity's UnityEngine.GUIStyleState: keeps a text colour and background.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }

        public Color textColor { get; set; } = Color.black;
    }
}
