// Stand-in for Cinemachine's Cinemachine.CinemachineTrack: a timeline track of camera shots (bound to a brain).
using UnityEngine.Timeline;

namespace Cinemachine
{
    public class CinemachineTrack : TrackAsset
    {
    }
}
