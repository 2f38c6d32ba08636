/*
 * Applies and remembers the window mode. SetFullscreen and ToggleFullscreen resize to the saved
 * resolution, and the startup coroutine does the same once the engine has settled. After that
 * coroutine, a persistent ScreenModeWatcher polls every frame. Any fullscreen change that the code
 * did not request itself is saved as the new preference. StackedMsg simply pairs a message string
 * with a GameObject.
 */
using System.Collections;
using IFSCL.Save;
using UnityEngine;

namespace IFSCL.UI
{
    public class StackedMsg
    {
        public string txt;
        public GameObject gb;
        public StackedMsg(string msg, GameObject debugOrigin)
        {
            this.txt = msg;
            this.gb = debugOrigin;
        }
    }

    public static class ScreenModeManager
    {
        /// <summary>
        /// Upper bound on the frames the startup routine waits for the windowed size to take effect
        /// before switching to fullscreen.
        /// </summary>
        private const int maxFramesWaitedForWindowedSize = 10;

        private static ScreenModeWatcher watcher;
        /// <summary>
        /// The fullscreen state seen on the previous poll, so that only actual changes are acted
        /// on.
        /// </summary>
        private static bool lastObservedFullscreen;
        /// <summary>
        /// The last state this code asked for. A change to this value is treated as self-made and
        /// is not saved again.
        /// </summary>
        private static bool lastRequestedFullscreen;

        /// <summary>
        /// A saved width or height of zero or less makes both fall back to the monitor's native
        /// resolution.
        /// </summary>
        private static void GetWantedSize(out int w, out int h)
        {
            w = SavedSettingsOptions.wantedResX.currentValue;
            h = SavedSettingsOptions.wantedResY.currentValue;
            if (w <= 0 || h <= 0)
            {
                w = Display.main.systemWidth;
                h = Display.main.systemHeight;
            }
        }

        /// <summary>
        /// Set screen size and fullscreen/windowed state immediately.
        /// If saveAsPreference is true, persists to SaveSettingsAndProfile.
        /// </summary>
        public static void SetFullscreen(bool fullscreen, bool saveAsPreference = false)
        {
            GetWantedSize(out int w, out int h);
            Screen.SetResolution(w, h, fullscreen);
            // Recorded even when the preference is not saved, so the watcher does not mistake this
            // change for an outside toggle.
            lastRequestedFullscreen = fullscreen;
            if (saveAsPreference)
                SavePreference(fullscreen);
        }

        private static void SavePreference(bool fullscreen)
        {
            SavedSettingsOptions.fullscreenMode.SetValue(fullscreen ? 1 : 0);
            SaveGameManager.SaveSettingsAndProfile();
        }

        /// <summary>
        /// Apply the saved preference after the engine has finished its automatic
        /// fullscreen store (which happens a few frames after startup).
        /// </summary>
        public static IEnumerator ApplyWantedResolutionAtStartup(bool fullscreen)
        {
            // The saved resolution is applied first as a window. For fullscreen, the routine waits
            // until the size has visibly applied, then requests fullscreen at that size.
            GetWantedSize(out int w, out int h);
            // The width before the change is compared on each frame to detect that the engine has
            // applied a new size.
            int widthBefore = Screen.width;

            // Set the windowed size first.
            Screen.SetResolution(w, h, false);

            // Only the fullscreen case needs the two-Sets dance. Windowed done.
            if (fullscreen)
            {
                // Waits at most 10 frames and leaves early once the width changes or matches the
                // wanted size, so a resize that never lands does not block startup.
                for (int frame = 0; frame < maxFramesWaitedForWindowedSize; frame++)
                {
                    yield return null;
                    // Engine auto-store fired (or our size took effect).
                    if (Screen.width != widthBefore || (Screen.width == w && Screen.height == h))
                        break;
                }
                Screen.SetResolution(w, h, true);
            }
            // Polling starts only after the startup resize, so the startup switches themselves are
            // not saved as user changes.
            BeginWatchingExternalToggles(fullscreen);
        }

        /// <summary>
        /// Flips the current mode and saves the result, unlike ExitFullscreen, which leaves the
        /// saved preference as it was.
        /// </summary>
        public static void ToggleFullscreen()
        {
            SetFullscreen(!Screen.fullScreen, saveAsPreference: true);
        }

        private static void BeginWatchingExternalToggles(bool requestedFullscreen)
        {
            lastObservedFullscreen = Screen.fullScreen;
            lastRequestedFullscreen = requestedFullscreen;
            // Only one watcher is ever created. Later calls just reset the two tracked states.
            if (watcher != null)
                return;
            var go = new UnityEngine.GameObject("ScreenModeWatcher");
            UnityEngine.Object.DontDestroyOnLoad(go);
            watcher = go.AddComponent<ScreenModeWatcher>();
        }

        /// <summary>
        /// Example: the preference is fullscreen (requested = true) and the window switches to
        /// windowed by some means other than SetFullscreen. The poll sees false ≠ observed true,
        /// then false ≠ requested true, so it records false and saves fullscreenMode 0.
        /// </summary>
        internal static void PollExternalFullscreenChange()
        {
            bool current = Screen.fullScreen;
            // Screen.fullScreen may report a requested change only on a later frame, which is why
            // self-made changes are filtered by comparing against lastRequestedFullscreen rather
            // than by timing.
            if (current == lastObservedFullscreen)
                return;
            lastObservedFullscreen = current;

            // Ignore transitions triggered by us.
            if (current == lastRequestedFullscreen)
                return;

            lastRequestedFullscreen = current;
            SavePreference(current);
        }

        public static void ExitFullscreen()
        {
            if (Screen.fullScreen)
                SetFullscreen(false);
        }
    }

    /// <summary>
    /// Lives on a DontDestroyOnLoad object, so polling continues across scene loads.
    /// </summary>
    public class ScreenModeWatcher : MonoBehaviour
    {
        void Update()
        {
            ScreenModeManager.PollExternalFullscreenChange();
        }

        void OnApplicationQuit()
        {
            // Don't poll during teardown — avoids touching save system mid-shutdown.
            enabled = false;
        }
    }
}
