// Stand-in for the RTS camera package's RTSCam.RtsCameraKeys: the keyboard control of an RTS camera (nothing the game sets).
using UnityEngine;

namespace RTSCam
{
    public class RtsCameraKeys : MonoBehaviour
    {
    }
}
