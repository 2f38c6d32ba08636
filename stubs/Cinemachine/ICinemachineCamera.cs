// Stand-in for Cinemachine's Cinemachine.ICinemachineCamera: a virtual camera as the brain and clear shots see it.
using UnityEngine;

namespace Cinemachine
{
    public interface ICinemachineCamera
    {
        GameObject VirtualCameraGameObject { get; }
    }
}
