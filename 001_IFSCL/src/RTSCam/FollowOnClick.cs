// Stand-in for the RTS camera package's click-to-follow component (the game's RTSCam folder holds the camera it drives).
// The RTS camera package's click-to-follow component: a click on the object makes the RTS camera follow it.
using UnityEngine;

namespace RTSCam
{
    public class FollowOnClick : MonoBehaviour
    {
        public RtsCamera RtsCamera;
        public bool Snap;

        public void SetRtsCamera(RtsCamera rtsCamera)
        {
            RtsCamera = rtsCamera;
        }

        public void OnMouseDown()
        {
            if (RtsCamera == null)
            {
                RtsCamera = FindObjectOfType<RtsCamera>();
            }
            if (RtsCamera == null)
            {
                Debug.LogError("FollowOnClick.OnClick - no RtsCamera instance found in this Scene!");
                return;
            }
            RtsCamera.Follow(gameObject, Snap);
        }
    }
}
