/*
 * Entering this trigger with a "Player"-tagged collider retargets the shared CameraBrain. With
 * isBackToFps set, it returns to first-person. Otherwise it switches to third-person, lifts the
 * clear-shot group's priority and ranks vCamRef above its sibling cameras.
 */
using Cinemachine;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public class CinemachineCustomShotZone : MonoBehaviour
    {
        /// <summary>
        /// When true, the trigger only ever restores first-person, and the other fields go unread.
        /// </summary>
        public bool isBackToFps = false;
        public CinemachineVirtualCamera vCamRef;
        public CinemachineClearShot clearShots;
        public Collider baseCollider;

        private void OnTriggerEnter(Collider c)
        {
            if (c.CompareTag("Player"))
            {
                if (isBackToFps)
                {
                    // Skips the switch when first-person is already active.
                    if (CameraBrain.instance.realCameraType != RealCameraType.fps)
                    {
                        CameraBrain.instance.SetCameraType(RealCameraType.fps, PupitreType.NONE);
                    }

                    return;
                }

                CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
                if (clearShots.ChildCameras.Length == 0)
                {
                    Debug.LogError(clearShots.gameObject.name + " - clearShots.ChildCameras.Length is equal to 0");
                }

                if (vCamRef == null)
                {
                    Debug.LogError("vCamRef IS NULL");
                }

                DebugLogList.LogCameraBrain("NEW VCAMREF = " + vCamRef.name + " from collider " + c.name);
                clearShots.Priority = 100;
                // With three children, vCamRef gets 12 and the other two get 1, so vCamRef
                // outranks its siblings.
                foreach (CinemachineVirtualCamera vCam in clearShots.ChildCameras)
                {
                    if (vCam == vCamRef)
                    {
                        vCam.Priority = 12;
                    }
                    else
                    {
                        vCam.Priority = 1;
                    }
                }
            }
        }
    }
}
