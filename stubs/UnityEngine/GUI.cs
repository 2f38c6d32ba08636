// Stand-in for Unity's UnityEngine.GUI (immediate-mode GUI): draws nothing, so no button is ever clicked.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, Texture image)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }

        public static bool Button(Rect position, string text) => false;
    }
}
