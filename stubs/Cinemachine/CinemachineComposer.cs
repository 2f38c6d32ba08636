// Stand-in for Cinemachine's Cinemachine.CinemachineComposer: the aim stage (kept values).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineComposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset;
    }
}
