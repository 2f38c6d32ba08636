// Stand-in for Unity's UnityEngine.Timeline.IMarker: a point in time on a track.
namespace UnityEngine.Timeline
{
    public interface IMarker
    {
        double time { get; set; }
    }
}
