/*
 * Makes mouse pan speed grow with zoom distance each physics step, scaling the speed read at
 * Awake.
 */
using UnityEngine;

namespace RTSCam
{
    [RequireComponent(typeof(RtsCamera))]
    [RequireComponent(typeof(RtsCameraMouse))]
    public class RtsCamera_PanByDistance : MonoBehaviour
    {

        public RtsCameraMouse rtsCamMouse;
        public RtsCamera rtsCamera;

        public float divideSpeedByDistance = 1;
        public float plusX = 1;
        public float panSpeedBase = 1;

        public float lerp;

        public void Awake()
        {
            panSpeedBase = rtsCamMouse.PanSpeed;
        }

        public void FixedUpdate()
        {
            // InverseLerp clamps to 0..1, so with plusX 1 the factor runs from 1 at MinDistance to
            // 2 at MaxDistance.
            lerp = Mathf.InverseLerp(rtsCamera.MinDistance, rtsCamera.MaxDistance, rtsCamera.Distance) + plusX;

            rtsCamMouse.PanSpeed = panSpeedBase * (lerp * divideSpeedByDistance);
        }
    }
}
