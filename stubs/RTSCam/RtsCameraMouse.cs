// Stand-in for the RTS camera package's RTSCam.RtsCameraMouse: the mouse control settings of an RTS camera; keeps them
// (the stand-in has no mouse to read).
using UnityEngine;

namespace RTSCam
{
    public class RtsCameraMouse : MonoBehaviour
    {
        public bool AllowPan = true;
        public bool AllowRotate = true;
        public bool AllowZoom = true;
        public float MoveSpeed = 50f;
        public float PanSpeed = 50f;
        public float RotateSpeed = 360f;
        public float TiltSpeed = 200f;
        public float ZoomSpeed = 500f;
    }
}
