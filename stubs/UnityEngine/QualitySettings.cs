// Stand-in for Unity's UnityEngine.QualitySettings: keeps the quality level, vSync count and the like.
// The project's quality levels are in its settings, not its sources: the engine's default list stands in.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static readonly string[] Levels = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        private static int level = Levels.Length - 1;

        public static string[] names => (string[])Levels.Clone();

        public static int vSyncCount { get; set; } = 1;

        public static int asyncUploadTimeSlice { get; set; } = 2;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            if (index >= 0 && index < Levels.Length)
            {
                level = index;
            }
        }
    }
}
