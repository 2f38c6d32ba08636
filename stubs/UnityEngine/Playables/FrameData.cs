// Stand-in for Unity's UnityEngine.Playables.FrameData: what a playable is told about the frame being evaluated.
namespace UnityEngine.Playables
{
    public struct FrameData
    {
        public enum EvaluationType
        {
            Evaluate,
            Playback
        }

        public EvaluationType evaluationType { get; internal set; }
    }
}
