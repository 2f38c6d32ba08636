// Stand-in for the game engine's UnityEngine.Time: a clock advanced by EngineLoop one fixed frame delta at a time.
namespace UnityEngine
{
    public static class Time
    {
        static double s_time;
        static double s_unscaledTime;
        static double s_fixedTime;
        static float s_timeScale = 1f;

        public static float time => inFixedTimeStep ? (float)s_fixedTime : (float)s_time;

        internal static double timeAsDouble => inFixedTimeStep ? s_fixedTime : s_time;

        static float s_deltaTime;

        public static float deltaTime => inFixedTimeStep ? fixedDeltaTime : s_deltaTime;

        public static float unscaledTime => (float)s_unscaledTime;

        public static float unscaledDeltaTime { get; private set; }

        /// <summary>
        /// No smoothing here: the same value as deltaTime, where Unity averages it over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static float fixedTime => (float)s_fixedTime;

        internal static bool inFixedTimeStep { get; private set; }

        public static int frameCount { get; private set; }

        /// <summary>
        /// Grows only by the deltas given to Advance, not with the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_unscaledTime;

        internal static double realtimeSinceStartupAsDouble => s_unscaledTime;

        public static float timeScale
        {
            get
            {
                return s_timeScale;
            }
            set
            {
                s_timeScale = value < 0f ? 0f : value;
            }
        }

        internal static void Advance(float unscaled)
        {
            frameCount++;
            unscaledDeltaTime = unscaled;
            s_deltaTime = unscaled * s_timeScale;
            s_unscaledTime += unscaled;
            s_time += s_deltaTime;
        }

        internal static void BeginFixedStep()
        {
            s_fixedTime += fixedDeltaTime;
            inFixedTimeStep = true;
        }

        internal static void EndFixedStep()
        {
            inFixedTimeStep = false;
        }

        internal static void Reset()
        {
            s_time = 0;
            s_unscaledTime = 0;
            s_fixedTime = 0;
            s_timeScale = 1f;
            s_deltaTime = 0f;
            unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
            inFixedTimeStep = false;
        }
    }
}
