// Stand-in for Cinemachine's Cinemachine.CinemachineCollider: the layers the camera avoids (kept values).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineCollider : CinemachineExtension
    {
        public LayerMask m_CollideAgainst = 1;
    }
}
