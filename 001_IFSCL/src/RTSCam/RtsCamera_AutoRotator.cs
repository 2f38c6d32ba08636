/*
 * Spins the RTS camera each frame while the VmapCam's autoRotateCam flag is on; OnEndFollow and
 * EnabledRotation switch that shared flag.
 */
using UnityEngine;

using RTSCam;
using IFSCL.VirtualWorld;

namespace RTSCam
{
    public class RtsCamera_AutoRotator : MonoBehaviour
    {

        public VmapCam vmapCam;
        public RtsCamera rtsCam;

        public float rotationSpeed;

        void Update()
        {
            if (vmapCam.autoRotateCam)
            {
                // Scaling by deltaTime makes rotationSpeed a per-second rate, independent of frame
                // rate.
                rtsCam.Rotation += rotationSpeed * Time.deltaTime;
            }
        }

        public void OnEndFollow()
        {
            this.EnabledRotation(false);
        }

        public void EnabledRotation(bool onOff)
        {
            vmapCam.autoRotateCam = onOff;
        }
    }
}
