/*
 * When a collider tagged Player enters this trigger, makes vCamRef the highest-priority camera
 * among the cameras from AddToClearShotList.GetAllChildCameras(), drops every other listed camera
 * to priority 1 except the first-person camera, then resets ZoneCinemachineShot's static
 * latestCollide.
 */
using UnityEngine;
using Cinemachine;
using IFSCL.RealWorld;
using DG.Tweening;

namespace LanvoVo
{
    public class PortalCinemachineShotSolo : MonoBehaviour
    {
        public CinemachineClearShot clearShot;
        public CinemachineVirtualCamera vCamRef;
        public CinemachineVirtualCamera vCamToDisable;
        /// <summary>
        /// When true, vCamRef is also activated and vCamToDisable deactivated, on top of the
        /// priority changes.
        /// </summary>
        public bool useSetActiveCams = false;

        public void OnTriggerEnter(Collider _collider)
        {
            if (_collider.CompareTag("Player"))
            {
                Debug.Log("On TriggerEnter " + gameObject.name);
                CinemachineVirtualCameraBase[] cam = AddToClearShotList.GetAllChildCameras();
                {
                    foreach (CinemachineVirtualCameraBase camera in cam)
                    {
                        if (camera == vCamRef)
                        {
                            // 12 outranks the 1 given to the other cameras, so Cinemachine, which
                            // favours higher priority, makes this camera live.
                            camera.Priority = 12;
                            if (useSetActiveCams)
                            {
                                camera.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            if (vCamToDisable != null)
                            {
                                if (useSetActiveCams && camera == vCamToDisable)
                                {
                                    vCamToDisable.gameObject.SetActive(false);
                                }
                            }

                            // The first-person camera keeps whatever priority it already has.
                            if (camera != IFSCL.RealWorld.CameraBrain.instance.fpsVCam)
                            {
                                camera.Priority = 1;
                            }
                        }
                    }
                    ZoneCinemachineShot.latestCollide = null;
                }
            }
        }

    }
}
