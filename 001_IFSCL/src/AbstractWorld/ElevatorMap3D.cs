/*
 * Keeps a small elevator map view in step with the 3D elevator and the factory doors. Awake
 * registers the single static instance and jumps the mini box and the first door animator to their
 * end states. Show then reads each factory door's status and the elevator lock flag and snaps each
 * 2D door animator to match, while the static lock and unlock handlers push later changes.
 * FixedUpdate copies the elevator's height onto the mini box each physics step, and FocusCam
 * parents the camera pivot to that box so the view follows it. The other camera methods tween or
 * snap the pivot and rtCam between a wide framing and a close one.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.Programs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.AbstractWorld
{
    public class ElevatorMap3D : Camera3D_Manager
    {
        /// <summary>
        /// Set in Awake and read by the static lock and unlock handlers, so those handlers must not
        /// run before Awake.
        /// </summary>
        public static ElevatorMap3D instance;

        [FormerlySerializedAs("camRotater")]
        public GameObject pivotCam;
        
        public GameObject camHolder;
        public GameObject miniBox;

        public Animator miniBoxAnimator;

        public GameObject elevatorLines;
        /// <summary>
        /// The static lock handlers treat index 0 as the shutter, while Show maps entry i to
        /// factoryDoorsList[i], counting inactive entries too.
        /// </summary>
        public List<Animator> doors2D = new List<Animator>();

        public GameObject underXanaPressure;


        public override void Awake()
        {
            instance = this;
            // Normalized time 1 jumps straight to the last frame, so the box starts in its
            // unlocked look with no visible animation; the door layers below are set the same way.
            miniBoxAnimator.Play("elevator2D_unlocking", -1, 1);
            pivotCam.transform.SetParent(camHolder.transform);
            // Only the first door animator is enabled here, before both of its layers are set.
            doors2D[0].enabled = true;
            doors2D[0].Play("2D_doorShutterClose", doors2D[0].GetLayerIndex("Base Layer"), 1);
            doors2D[0].Play("2D_doorShutterUnlock", doors2D[0].GetLayerIndex("Locking Layer"), 1);
            underXanaPressure.SetActive(false);
            elevatorLines.SetActive(true);

            base.Awake();
        }

        public void InitFromWindow()
        {
            foreach (var animator in doors2D)
            {
                // Inactive animators get no state change but still get keepAnimatorStateOnDisable,
                // so whatever state they hold survives later disabling.
                if (animator.gameObject.activeInHierarchy)
                {
                    if (animator.gameObject.name.ToLower().Contains("shutter"))
                        animator.Play("2D_doorShutterClose", animator.GetLayerIndex("Base Layer"), 1);
                    else
                    {
                        // Non-shutter doors are reset by clearing both parameters rather than by a
                        // direct Play.
                        animator.SetBool("unlock", false);
                        animator.SetBool("open", false);
                    }
                }
                animator.keepAnimatorStateOnDisable = true;
            }
        }

        public void UpdateXanaPressureStatus(bool onOff)
        {
            underXanaPressure.SetActive(onOff);
        }

        public override void Show(bool direct = false)
        {
            base.Show(direct);

            // devId advances for every entry, active or not, so doors2D[i] always reads
            // factoryDoorsList[i]; that list needs an entry at the index of each active
            // non-shutter door.
            int devId = 0;
            foreach (var animator in doors2D)
            {
                if (animator.gameObject.activeInHierarchy)

                {
                    if (animator.gameObject.name.ToLower().Contains("shutter"))
                    {
                        // The shutter always reads factory door 0, whatever its position in
                        // doors2D. A status whose value is 0 counts as open, as does Open.
                        if (RealWorldStage.instance.factoryDoorsList[0].currentStatus == 0 || RealWorldStage.instance.factoryDoorsList[0].currentStatus == OpenCloseStatus.Open)
                        {
                            animator.SetBool("open", true);
                            animator.Play("2D_doorShutterOpen", animator.GetLayerIndex("Base Layer"), 1);
                        }
                        else
                        {
                            animator.SetBool("open", false);
                            animator.Play("2D_doorShutterClose", animator.GetLayerIndex("Base Layer"), 1);
                        }

                        // The shutter's parameter is "locked" while the other doors use "unlock",
                        // which is why the other branch passes the negated flag.
                        animator.SetBool("locked", Elevator3D.Instance.locked);
                        animator.Play( Elevator3D.Instance.locked ? "2D_doorShutterLock" : "2D_doorShutterUnlock", -1, 1);
                    }
                    else
                    {
                        if (RealWorldStage.instance.factoryDoorsList[devId].currentStatus == 0 || RealWorldStage.instance.factoryDoorsList[devId].currentStatus == OpenCloseStatus.Open)
                        {
                            animator.SetBool("open", true);
                            animator.Play("_doorOpenIdle", animator.GetLayerIndex("Base Layer"), 1);
                        }
                        else
                        {
                            animator.SetBool("open", false);
                            animator.Play("_doorCloseIdle", animator.GetLayerIndex("Base Layer"), 1);
                        }

                        animator.SetBool("unlock", !Elevator3D.Instance.locked);
                        animator.Play(Elevator3D.Instance.locked ? "2D_doorLockIdle" : "2D_doorUnlockIdle", -1, 1);
                    }
                }
                else
                {
                    // Inactive doors keep their current state and are only logged.
                    Debug.LogWarning(animator.gameObject.name + " not active in hierarchy");
                }

                animator.keepAnimatorStateOnDisable = true;
                devId++;
            }

        }

        void FixedUpdate()
        {
            if (Elevator3D.Instance != null)
            {
                // Only Y is copied: a box at (4, 0, 2) with the elevator box at height 12 ends at
                // (4, 12, 2). Skipped while no Elevator3D exists.
                miniBox.transform.position = new Vector3(miniBox.transform.position.x,Elevator3D.Instance.elevatorExtBox.transform.position.y,miniBox.transform.position.z);   
            }
        }


        public void Switch_2D_3D()
        {
            // Going to perspective tilts the pivot to (-25, 5, 0) over one second; going back to
            // orthographic levels it over half a second. DOKill first stops a rotation left
            // running by an earlier toggle, so the two tweens do not fight.
            if (rtCam.orthographic)
            {
                rtCam.orthographic = false;
                pivotCam.transform.DOKill();
                pivotCam.transform.DORotate(new Vector3(-25, 5, 0), 1);
            }
            else
            {
                rtCam.orthographic = true;
                pivotCam.transform.DOKill();
                pivotCam.transform.DORotate(new Vector3(0, 0, 0), 0.5f);
            }
        }

        public void UnfocusCam(bool direct=false)
        {
            // Back under camHolder, the pivot stops following the mini box. Tweens on the camera
            // and its transform are killed first, so an unfinished FocusCam tween cannot keep
            // pulling toward the close framing.
            pivotCam.transform.SetParent(camHolder.transform);
            rtCam.DOKill();
            rtCam.transform.DOKill();
            // With direct the wide framing is applied at once; otherwise the same targets are
            // tweened over one second.
            if (direct)
            {
                pivotCam.transform.localPosition = new Vector3(15,-32,87);
                rtCam.orthographicSize = 90;
                rtCam.transform.position = camHolder.transform.position;
            }
            else
            {
                pivotCam.transform.DOLocalMove(new Vector3(15, -32, 87), 1);
                rtCam.DOOrthoSize(90, 1);
                rtCam.transform.DOMove(camHolder.transform.position, 1);
            }

        }

        public void FocusCam(bool direct=false)
        {
            // Parented to miniBox, the pivot moves along as FixedUpdate moves the box; size 50,
            // against 90 in UnfocusCam, gives the closer view.
            pivotCam.transform.SetParent(miniBox.transform);
            rtCam.DOKill();
            if (direct)
            {
                pivotCam.transform.localPosition = new Vector3(0, 0, 0);
                rtCam.orthographicSize = 50;
                rtCam.transform.localPosition = new Vector3(0, 0, -94);
            }
            else
            {
                pivotCam.transform.DOLocalMove(new Vector3(0, 0, 0), 1);
                rtCam.DOOrthoSize(50, 1);
                rtCam.transform.DOLocalMove(new Vector3(0, 0, -94), 1);
            }

        }

        public void Raz_FromRestartFenleren()
        {
            // Snaps everything without tweening; unlike UnfocusCam, the pivot goes to local zero
            // rather than to (15, -32, 87).
            pivotCam.transform.SetParent(camHolder.transform);
            pivotCam.transform.localPosition = new Vector3(0, 0, 0);
            rtCam.DOKill();
            rtCam.orthographicSize = 90;
            rtCam.transform.position = camHolder.transform.position;
        }

        public void RazFromResp()
        {
            // Only the camera position is reset; the pivot's parent and position and the
            // orthographic size stay as they are.
            rtCam.transform.position = camHolder.transform.position;
        }

        public static void OnUnlockDoor_From3DElement(bool direct)
        {
            // direct gives normalized time 1, the last frame; otherwise 0 plays the unlock clip
            // from its start, so it animates.
            int unlockedDirect1 = direct == true ? 1 : 0;
            bool deviceOne = true;

            instance.miniBoxAnimator.Play("elevator2D_unlocking", -1, unlockedDirect1);

            // The first animator is treated as the shutter by position alone, whereas Show and
            // InitFromWindow decide by name.
            foreach (var animator in instance.doors2D)
            {
                if (deviceOne)
                {
                    animator.SetBool("locked", false);
                    // Without direct, only the parameter changes and no state is played here.
                    if (direct)
                    {
                        animator.Play("2D_doorShutterUnlock", -1, unlockedDirect1);
                    }

                    deviceOne = false;
                }
                else
                {
                    animator.SetBool("unlock", true);
                    if (direct)
                    {
                        animator.Play("2D_doorUnlock", -1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the unlock handler: index 0 gets "locked" true and the rest get "unlock" false,
        /// with states played only when direct; the mini box animator is not played here.
        /// </summary>
        public static void OnLockDoor_From3DElement(bool direct)
        {
            // Read only inside the direct branch, where it is always 1.
            int lockedDirect1 = 0;

            if (direct)
            {
                lockedDirect1 = 1;
            }

            bool deviceOne = true;

            foreach (var animator in instance.doors2D)
            {
                if (deviceOne)
                {
                    animator.SetBool("locked", true);
                    if (direct)
                    {
                        animator.Play("2D_doorShutterLock", -1, lockedDirect1);
                    }

                    deviceOne = false;
                }
                else
                {
                    animator.SetBool("unlock", false);

                    if (direct)
                    {
                        animator.Play("2D_doorLock", -1, 1);
                    }
                }
            }
        }
    }
}
