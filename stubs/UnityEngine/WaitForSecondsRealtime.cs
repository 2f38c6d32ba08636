// Stand-in for the game engine's UnityEngine.WaitForSecondsRealtime: waits this many seconds of unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_waitUntil = -1;

        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (m_waitUntil < 0)
                {
                    m_waitUntil = Time.realtimeSinceStartupAsDouble + waitTime;
                }
                // Ends up to a microsecond early; Unity's check has no such margin.
                if (Time.realtimeSinceStartupAsDouble + 1e-6 < m_waitUntil)
                {
                    return true;
                }
                m_waitUntil = -1;
                return false;
            }
        }

        public override void Reset()
        {
            m_waitUntil = -1;
        }
    }
}
