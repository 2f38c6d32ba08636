// Stand-in for Cinemachine's Cinemachine.CinemachineVirtualCameraBase: a virtual camera's priority and targets
// (kept values; it moves no camera).
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour, ICinemachineCamera
    {
        public enum StandbyUpdateMode
        {
            Never,
            Always,
            RoundRobin
        }

        public int m_Priority = 10;
        public StandbyUpdateMode m_StandbyUpdate = StandbyUpdateMode.RoundRobin;

        public int Priority
        {
            get => m_Priority;
            set => m_Priority = value;
        }

        public GameObject VirtualCameraGameObject => this == null ? null : gameObject;

        public abstract Transform Follow { get; set; }

        public abstract Transform LookAt { get; set; }

        /// <summary>The live camera among these: the active and enabled one of highest priority (the first on a tie).</summary>
        internal static CinemachineVirtualCameraBase Highest(CinemachineVirtualCameraBase[] cameras)
        {
            CinemachineVirtualCameraBase best = null;
            foreach (CinemachineVirtualCameraBase cam in cameras)
            {
                if (cam != null && cam.isActiveAndEnabled && (best == null || cam.Priority > best.Priority))
                {
                    best = cam;
                }
            }
            return best;
        }
    }
}
