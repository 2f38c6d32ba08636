// Stand-in for Cinemachine's Cinemachine.CinemachineVirtualCamera: lens, targets and pipeline components (kept values).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public Transform m_LookAt;
        Transform m_Follow;
        public LensSettings m_Lens = LensSettings.Default;

        public override Transform LookAt
        {
            get => m_LookAt;
            set => m_LookAt = value;
        }

        public override Transform Follow
        {
            get => m_Follow;
            set => m_Follow = value;
        }

        /// <summary>The pipeline component of that type, on the camera's object or its (hidden, in the engine) children.</summary>
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase
        {
            return GetComponentInChildren<T>(true);
        }
    }
}
