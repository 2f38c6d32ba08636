using System.Collections;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace IFSCL.UI
{
    /// <summary>
    /// Saves a rectangle of the rendered screen as a timestamped PNG and then opens the folder it
    /// was saved in.
    /// </summary>
    public static class WindowScreenshoter
    {
        public static void Capture(Rect rect)
        {
            // A static class cannot run coroutines, so the work runs on a hidden helper component.
            ScreenshotHelper.Instance.StartCoroutine(CaptureRoutine(rect));
        }

        static IEnumerator CaptureRoutine(Rect rect)
        {
            // Waiting for the end of the frame lets ReadPixels read the finished frame.
            yield return new WaitForEndOfFrame();

            // The float size of the rectangle is truncated to whole pixels for the texture.
            Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);

            Debug.Log("rect.x = " + rect.x);
            Debug.Log("rect.y = " + rect.y);
            // Pixels are read from the active render target starting at the rectangle's corner and
            // written at the texture's origin.
            texture.ReadPixels(rect, 0, 0);
            texture.Apply();

            string folder = Path.Combine(Application.persistentDataPath, "Screenshots");
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            // The name has a resolution of one second. File.WriteAllBytes replaces an existing
            // file, so two captures in the same second leave only the later one.
            string filename = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            string path = Path.Combine(folder, "WindowScreenshot_" + filename + ".png");
            File.WriteAllBytes(path, texture.EncodeToPNG());

            Debug.Log("✅ Window screenshot saved at: " + path);

            OpenFolder(folder);
        }

        static void OpenFolder(string folderPath)
        {
            // Forward slashes are converted to backslashes before the folder path is passed to
            // explorer.exe.
            Process.Start("explorer.exe", folderPath.Replace("/", "\\"));
        }

        private class ScreenshotHelper : MonoBehaviour
        {
            private static ScreenshotHelper _instance;
            public static ScreenshotHelper Instance
            {
                get
                {
                    // The helper is created on first use and kept across scene loads, so a capture
                    // still in progress survives a scene change.
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("ScreenshotHelper");
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<ScreenshotHelper>();
                    }
                    return _instance;
                }
            }
        }
    }
}
