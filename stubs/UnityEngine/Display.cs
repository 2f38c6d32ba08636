// Stand-in for Unity's UnityEngine.Display: the one display, as big as the screen's current resolution.
namespace UnityEngine
{
    public class Display
    {
        public static Display main { get; } = new Display();

        public int systemWidth => Screen.currentResolution.width;

        public int systemHeight => Screen.currentResolution.height;
    }
}
