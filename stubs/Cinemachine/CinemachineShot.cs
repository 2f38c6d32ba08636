// Stand-in for Cinemachine's Cinemachine.CinemachineShot: a timeline clip naming the virtual camera to show.
using UnityEngine;
using UnityEngine.Playables;

namespace Cinemachine
{
    public sealed class CinemachineShot : PlayableAsset
    {
        public ExposedReference<CinemachineVirtualCameraBase> VirtualCamera;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            return Playable.Create(graph);
        }
    }
}
