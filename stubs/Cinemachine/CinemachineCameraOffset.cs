// Stand-in for Cinemachine's Cinemachine.CinemachineCameraOffset: an offset applied after a pipeline stage (kept values).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineCameraOffset : CinemachineExtension
    {
        public Vector3 m_Offset = Vector3.zero;
        public CinemachineCore.Stage m_ApplyAfter = CinemachineCore.Stage.Aim;
    }
}
