// Stand-in for Unity's UnityEngine.Timeline.MarkerTrack: a track of that kind (its clips and markers; it plays nothing).
namespace UnityEngine.Timeline
{
    public class MarkerTrack : TrackAsset
    {
    }
}
