// Stand-in for Unity's UnityEngine.Timeline.ITimelineClipAsset: what a clip asset allows.
namespace UnityEngine.Timeline
{
    public interface ITimelineClipAsset
    {
        ClipCaps clipCaps { get; }
    }
}
