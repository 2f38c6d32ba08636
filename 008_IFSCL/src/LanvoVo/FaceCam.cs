/*
 * Each frame, turns this object to face the same way as the linked camera, optionally only around
 * the vertical axis. If auto setup is on and no camera is set, it uses the main camera.
 */
using UnityEngine;

namespace LanvoVo
{
    public class FaceCam : MonoBehaviour
    {
        public Camera CamLink;
        public bool autoSetupOnCameraBrain;

        public bool faceYonly;

        private void Start()
        {
            if (autoSetupOnCameraBrain && CamLink == null)
            {
                CamLink = Camera.main;
            }
        }

        private void Update()
        {
            if (CamLink)
            {
                if (faceYonly)
                {
                    var rotation = Quaternion.LookRotation(CamLink.transform.forward);
                    // Keeps this object's own x and z angles and takes only the camera's yaw, so a
                    // camera tilted down leaves this object upright.
                    var finalRot = Quaternion.Euler(transform.rotation.eulerAngles.x, rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
                    transform.rotation = finalRot;

                    return;
                }

                transform.rotation = Quaternion.LookRotation(CamLink.transform.forward);
            }
        }
    }
}
