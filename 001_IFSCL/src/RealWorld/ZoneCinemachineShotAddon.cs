/*
 * When any collider leaves this trigger, the clear-shot rig is reset to its default camera.
 */
using Cinemachine;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class ZoneCinemachineShotAddon : MonoBehaviour
    {
        public CinemachineClearShot link;
        public CinemachineVirtualCamera defaultCam;

        public void OnTriggerExit(Collider other)
        {
            foreach (CinemachineVirtualCameraBase cam in link.ChildCameras)
            {
                if (cam == defaultCam)
                {
                    // Priority 12 against 1, with every other child deactivated, leaves the
                    // default camera as the only active child.
                    cam.Priority = 12;
                    cam.gameObject.SetActive(true);
                }
                else
                {
                    cam.Priority = 1;
                    cam.gameObject.SetActive(false);
                }
            }
        }
    }
}
