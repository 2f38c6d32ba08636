// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Detectors.SpeedHackDetector: a detector that keeps its
// enabled flag and detects nothing.
namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector
    {
        public static SpeedHackDetector Instance { get; } = new SpeedHackDetector();

        public bool enabled { get; set; }
    }
}
