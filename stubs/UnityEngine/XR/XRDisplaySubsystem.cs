// Stand-in for Unity's UnityEngine.XR.XRDisplaySubsystem: an XR display (none exist, see SubsystemManager).
namespace UnityEngine.XR
{
    public class XRDisplaySubsystem
    {
        public bool running { get; private set; }
    }
}
