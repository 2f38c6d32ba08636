// Stand-in for Unity's UnityEngine.XR.XRStats: no XR device runs, so no statistic is available.
namespace UnityEngine.XR
{
    public static class XRStats
    {
        public static bool TryGetDroppedFrameCount(out int droppedFrameCount)
        {
            droppedFrameCount = 0;
            return false;
        }

        public static bool TryGetFramePresentCount(out int framePresentCount)
        {
            framePresentCount = 0;
            return false;
        }

        public static bool TryGetGPUTimeLastFrame(out float gpuTimeLastFrame)
        {
            gpuTimeLastFrame = 0f;
            return false;
        }
    }
}
