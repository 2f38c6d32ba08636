// Stand-in for Cinemachine's Cinemachine.CinemachineTrackedDolly: the dolly body stage's damping (kept values).
namespace Cinemachine
{
    public class CinemachineTrackedDolly : CinemachineComponentBase
    {
        public float m_XDamping;
        public float m_YDamping = 1f;
        public float m_ZDamping = 1f;
    }
}
