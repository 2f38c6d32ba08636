// Stand-in for Unity's UnityEngine.XR.XRSettings: no XR device is loaded.
namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static string loadedDeviceName => string.Empty;
    }
}
