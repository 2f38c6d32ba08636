// Stand-in for the game engine's UnityEngine.Screen: a headless screen that keeps the size and mode set on it
// (1920 x 1080 at 60 Hz, full screen, until set otherwise), on a 1920 x 1080 60 Hz monitor whose modes are 1280 x 720,
// 1600 x 900 and 1920 x 1080; as the engine does, currentResolution is the desktop's while windowed.
namespace UnityEngine
{
    public static class Screen
    {
        static Resolution s_current = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        static FullScreenMode s_mode = FullScreenMode.FullScreenWindow;

        public static int width => s_current.width;

        public static int height => s_current.height;

        /// <summary>
        /// Always 96, unlike the engine, which reports the display's own value or 0 when it is
        /// unknown.
        /// </summary>
        public static float dpi => 96f;

        static readonly Resolution s_desktop = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

        public static Resolution currentResolution => s_mode == FullScreenMode.Windowed ? s_desktop : s_current;

        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            s_desktop,
        };

        public static bool fullScreen
        {
            get
            {
                return s_mode != FullScreenMode.Windowed;
            }
            set
            {
                if (value != fullScreen)
                {
                    s_mode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
                }
            }
        }

        public static FullScreenMode fullScreenMode
        {
            get
            {
                return s_mode;
            }
            set
            {
                s_mode = value;
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, s_current.refreshRate);
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, preferredRefreshRate);
        }

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            SetResolution(width, height, fullscreenMode, s_current.refreshRate);
        }

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate)
        {
            // Takes effect at once, unlike the engine, where the switch happens only once the
            // current frame ends.
            s_current = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate > 0 ? preferredRefreshRate : s_current.refreshRate };
            s_mode = fullscreenMode;
        }
    }
}
