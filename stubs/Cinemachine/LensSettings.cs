// Stand-in for Cinemachine's Cinemachine.LensSettings: a virtual camera's lens (kept values).
using System;

namespace Cinemachine
{
    [Serializable]
    public struct LensSettings
    {
        public static LensSettings Default => new LensSettings { FieldOfView = 40f, NearClipPlane = 0.1f, FarClipPlane = 5000f };

        public float FieldOfView;
        public float NearClipPlane;
        public float FarClipPlane;
        public float Dutch;
    }
}
