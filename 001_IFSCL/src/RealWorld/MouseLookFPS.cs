// The first-person camera's mouse look, on the first-person virtual camera (CameraBrain.fpsVCam):
// while enabled it turns the camera with the mouse, pitch kept within limits; SetLookFace turns it
// to face a target. CameraBrain enables and disables it; the player and the cameras call SetLookFace.
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class MouseLookFPS : MonoBehaviour
    {
        public float sensitivityX = 2f;
        public float sensitivityY = 2f;
        public float minimumPitch = -80f;
        public float maximumPitch = 80f;

        private float yaw;
        private float pitch;

        private void OnEnable()
        {
            ReadAngles();
        }

        private void Update()
        {
            yaw += Input.GetAxis("Mouse X") * sensitivityX;
            pitch = Mathf.Clamp(pitch - Input.GetAxis("Mouse Y") * sensitivityY, minimumPitch, maximumPitch);
            transform.rotation = Quaternion.Euler(pitch, yaw, 0f);
        }

        /// <summary>Turns the camera to face the target; the mouse then goes on from there.</summary>
        public void SetLookFace(Transform target)
        {
            if (target == null)
            {
                return;
            }
            Vector3 direction = target.position - transform.position;
            transform.rotation = direction.sqrMagnitude > 0f ? Quaternion.LookRotation(direction) : target.rotation;
            ReadAngles();
        }

        private void ReadAngles()
        {
            Vector3 angles = transform.eulerAngles;
            yaw = angles.y;
            pitch = Mathf.Clamp(angles.x > 180f ? angles.x - 360f : angles.x, minimumPitch, maximumPitch);
        }
    }
}
