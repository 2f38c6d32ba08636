// Stand-in for Unity's UnityEngine.ScreenCapture: the stand-in engine draws nothing, so a capture is a blank
// image of the screen's size (a real PNG file when written to disk).
using System.IO;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture()
        {
            return new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        }

        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, CaptureScreenshotAsTexture().EncodeToPNG());
        }
    }
}
