// Stand-in for Cinemachine's Cinemachine.CinemachineBasicMultiChannelPerlin: camera noise gains (kept values).
namespace Cinemachine
{
    public class CinemachineBasicMultiChannelPerlin : CinemachineComponentBase
    {
        public float m_AmplitudeGain = 1f;
        public float m_FrequencyGain = 1f;
    }
}
