/*
 * Controls the single player character in the real-world scenes. It keeps one static instance,
 * builds the 3D model for a chosen character and costume, and switches the body between
 * third-person movement, first-person view and fixed interface screens. Many static hooks
 * (cutscenes, overlays, popups, reports, eye-catches, specific actions) call
 * DisableCurrentController_vCam when they start and TryEnableLatestController_vCam when they end;
 * the first records the active controller in latestKnownControllerType so the second can bring it
 * back. Location lives on playedUnit: SetLocationProperties updates it, sets up the camera and
 * raises exit and enter on location managers, while TeleportTo and OnFadeInCompleteDoTeleport move
 * the transform and may load an additive scene first. Initialisation must run before the player is
 * used, since it adds the TPS input component and only activates the object once the costume is
 * ready.
 */
using Cinemachine;
using DG.Tweening;
using Pathfinding;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.Save;
using IFSCL.UI;
using MalbersAnimations.Utilities;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public class RealPlayer : MonoBehaviour
    {
        /// <summary>
        /// Singleton assigned in Awake. While playing, a second copy destroys itself before
        /// reaching the assignment. Most static handlers below return at once when it is null,
        /// which is how they do nothing in scenes without a player.
        /// </summary>
        public static RealPlayer instance;

        /// <summary>
        /// Set up with this player in Awake. While its current chair is non-null,
        /// TryEnableLatestController_vCam gives back no movement, and an empty click in DoClick
        /// tries to leave the chair.
        /// </summary>
        public ChairUsageProfile chairProfile;

        /// <summary>
        /// Changed by SetInsideElevator and LoadFromGameSave. While true, GetCurrentFactoryLevel
        /// reads the elevator's positionIndex and UpdateCam_FromInsideElevatorPos is allowed to
        /// act.
        /// </summary>
        public bool isInsideElevator;

        /// <summary>
        /// False from the start of Initialisation until the costume callback has activated the
        /// object and run stress and animation setup.
        /// </summary>
        public bool initComplete;

        /// <summary>
        /// Found on the object during Initialisation. DisableCurrentController_vCam reads its
        /// enabled flag to tell whether third-person control was active.
        /// </summary>
        public ThirdPersonCharacter tpsCharacter;
        /// <summary>
        /// Added at runtime by Initialisation, so it is null before that; SetTpsUserControl returns
        /// early and SetCostume skips the location update while it is null.
        /// </summary>
        public TpsUserControl_NoRB tpsUserControl;

        /// <summary>
        /// Passed to SetCharacterController whenever third-person movement is restored, so the
        /// CharacterController is switched on only when this is true. When false, Initialisation
        /// moves the capsule collider centre instead.
        /// </summary>
        public bool useNoRB = true;

        public GameObject blobShadow;

        public CostumeType costumeType;
        public SpecificPlayerAction specificAction;
        /// <summary>
        /// The controller to bring back after a pause in control. With none,
        /// TryEnableLatestController_vCam enables neither controller and only refreshes the cursor.
        /// </summary>
        public ControllerType latestKnownControllerType = ControllerType.none;
        [SerializeField]
        public RealUnit playedUnit;
        /// <summary>
        /// A BaseAnimPauses value stored as an int; 0 means not sitting. PlaySitting and
        /// OnStartDynamicTalk_OrCutscene write it so OnEnable can replay the pose after the object
        /// is enabled again.
        /// </summary>
        public int saveAnimEnum_sitting;

        public CustomFpsController fpsController;

        public delegate void OnLocationDelegate();

        public StepsController stepsController;
        public CharacterController charaController;

        public PlayerAnimator_FPS playerFpsController;

        public RealPlayerTpsCollider tpsCollider;

        private AudioSource au;

        public GameObject stillSpawnBase;

        /// <summary>
        /// Spawns the character model; SetCostume moves the spawned children from this container
        /// onto the player's own transform.
        /// </summary>
        public LG_3dSwap model3d_Container;

        public AudioClip pointerClick;
        private AudioClip latest;

        public Action onQuitChairDelegate = null;
        /// <summary>
        /// Invoked at the end of every LeaveFpsZone. EnterFpsZone replaces it each time, including
        /// with null when no delegate is given.
        /// </summary>
        public Action onQuitFpsZoneDelegate = null;
        /// <summary>
        /// Saved by EnterFpsZone. A value of Vector3.zero means nothing is saved, and LeaveFpsZone
        /// then skips restoring position and rotation.
        /// </summary>
        private Vector3 fpsSavePreviousPos;
        private Quaternion fpsSavePreviousRot;

        /// <summary>
        /// Hidden in Awake and shown with a playback speed by UpdateAtkRing.
        /// </summary>
        public Animator atkFeedbackRing;

        /// <summary>
        /// Units per second, since the rope move tween is speed based: at 10, a start point 5 units
        /// away is reached in 0.5 s.
        /// </summary>
        public static float speedMoveRope = 10f;

        public Animator animator;
        /// <summary>
        /// Hashed once so knock-out and wake-up set the bool without a string lookup on each call.
        /// </summary>
        private static readonly int Unconscious = Animator.StringToHash("Unconscious");
        /// <summary>
        /// Swapped onto animator: the FPS one in OnFpsCamConfirmed, the TPS or ghost one through
        /// GetTpsController, the ghost one being used only when the played character is gjeremie.
        /// </summary>
        public RuntimeAnimatorController fpsAnimatorController;
        public RuntimeAnimatorController tpsAnimatorController;
        public RuntimeAnimatorController tpsAnimatorGhostController;

        public RealPlayerAnimStates animStates;

        /// <summary>
        /// Rebuilt in SetCostume for the head bone of each newly loaded model.
        /// </summary>
        public LookAt lookAt;

        /// <summary>
        /// Runs before Initialisation. It registers the singleton, hides helper objects, turns off
        /// the FPS controller and this component, and leaves the object inactive until
        /// Initialisation enables it again.
        /// </summary>
        public void Awake()
        {
            chairProfile.Init(this);

            // The capsule collider is expected to be off in the editor and is switched on here;
            // the error is logged only when it was already on.
            if (GetComponent<CapsuleCollider>().enabled) Debug.LogError("CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)");
            GetComponent<CapsuleCollider>().enabled = true;

            Debug.Log("Awake RealPlayerParams in scene: " + SceneManager.GetActiveScene().name);

            // Application.isPlaying keeps edit-mode instances from being destroyed; during play
            // the newer copy removes itself and returns before touching instance.
            if(Application.isPlaying && instance!=null)
            {
                Debug.Log("instance does already exists, we delete this");
                Destroy(gameObject);
                return;
            }

            instance = this;

            if (atkFeedbackRing == null) { Debug.LogError("atkFeedbackRing of gameObject " + gameObject.name + " is NULL (cloud build might need clean slate and library reimport)"); }
            else atkFeedbackRing.gameObject.SetActive(false);

            if (stillSpawnBase == null) { Debug.LogError("stillSpawnBase gameObject " + gameObject.name + " is NULL (cloud build might need clean slate and library reimport)"); }
            else
            {
                // stillSpawnBase stays visible only inside the dedicated test scene.
                if (gameObject.scene.name != "TestScene_RealPlayer") stillSpawnBase.SetActive(false);
            }

            LoadingScreen.SetTextFromGameScene("awake realPlayer");

            LoadingScreen.SetTextFromGameSceneOk("awake realPlayer");

            // Only the first descendant named "default" is destroyed; the break stops the scan
            // there.
            foreach (Transform transform in GetComponentsInChildren<Transform>())
            {
                if (transform.name == "default") { Destroy(transform.gameObject); break; }   //for air plane tutorial
            }

            if(fpsController != null)
            {
                fpsController.enabled = false;
            }

            // ExtractFpsCam returns the "vcam_FPS" child, or null when there is none, and that
            // value is handed to CameraBrain.ClearFpsVcam.
            CameraBrain.ClearFpsVcam(ExtractFpsCam());

            // Turning the component off stops Update from reading input until Initialisation sets
            // enabled back to true.
            instance.enabled = false;

            //test scene
            if (gameObject.scene.name == "TestScene_RealPlayer") return;

            // The object stays inactive until Initialisation's costume callback activates it; only
            // the test scene returns above and keeps it active.
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Raised by OnLocationChanged; subscribers are cleared every time this component is
        /// disabled.
        /// </summary>
        public static event OnLocationDelegate LocationDelegate;
        public void OnDisable()
        {
            // Every subscriber is dropped here, so listeners must subscribe again after the player
            // has been deactivated, for example by Awake or by a cutscene that hides the player.
            LocationDelegate = null;
        }
        /// <summary>
        /// Knocking on a door pauses control; OnKnockDoorEnd restores whichever controller was
        /// recorded when this ran.
        /// </summary>
        public static void OnKnockDoorStart()
        {
            if(instance) instance.DisableCurrentController_vCam();
        }
        public static void OnKnockDoorEnd()
        {
            if(instance) instance.TryEnableLatestController_vCam();
        }
        /// <summary>
        /// Starts one scripted move at a time: a call while another action is running is ignored.
        /// The player is tweened to startPos and rotated to its rotation over 0.2 s, and
        /// onCompleteMove runs when the position tween finishes.
        /// </summary>
        public static void OnSpecificActionStart(Transform startPos, SpecificPlayerAction _action, UnityAction onCompleteMove = null)
        {
            if (!instance) return;
            if (instance.specificAction != SpecificPlayerAction.none) return;
            // specificAction is set before SetTpsUserControl, and because it is no longer none,
            // that call forces TPS input off whatever the argument.
            instance.specificAction = _action;

            instance.SetTpsUserControl(false);

            RadialMenuV2.OnSpecificActionStarted();

            if(_action == SpecificPlayerAction.useRope)
            {
                // The rope move aims one unit above startPos and is speed based, so its duration
                // is distance divided by speedMoveRope: 8 units at 10 takes 0.8 s. Other actions
                // always take 0.2 s.
                instance.transform.DOMove(startPos.position + Vector3.up, speedMoveRope).SetSpeedBased(true).OnComplete(() => { onCompleteMove?.Invoke(); });
            }
            else instance.transform.DOMove(startPos.position, 0.2f).OnComplete(() => { onCompleteMove?.Invoke(); });

            instance.transform.DORotate(startPos.rotation.eulerAngles, 0.2f);

            // openHatch and openAerationGrid share the kneeling animation. Action values not
            // listed here move the player but play no animation.
            switch (_action)
            {
                case SpecificPlayerAction.climb:
                    instance.animator.Play("ClimbLadder");
                    break;
                case SpecificPlayerAction.jumpingDown:
                    instance.animator.Play("JumpingDownRoot");
                    break;
                case SpecificPlayerAction.openHatch:
                    instance.animator.Play("KneelingToOpenHatch");
                    break;
                case SpecificPlayerAction.openAerationGrid:
                    instance.animator.Play("KneelingToOpenHatch");
                    break;
                case SpecificPlayerAction.useRope:
                    // Rope use makes the player kinematic for the move; only OnSpecificActionEnd
                    // turns this back off, and only for the rope.
                    instance.SetKinematic(true);
                    instance.animator.Play("JumpRun");
                    break;
            }
        }
        /// <summary>
        /// Ends the action at once. DOKill stops the running move and rotate tweens without
        /// completing them, so onCompleteMove from OnSpecificActionStart does not run.
        /// </summary>
        public static void KillAnySpecificAction()
        {
            if (!instance) return;
            if (instance.specificAction == SpecificPlayerAction.none) return;

            instance.specificAction = SpecificPlayerAction.none;
            instance.SetTpsUserControl(true);
            instance.animator.Play("Grounded");
            instance.transform.DOKill();
            RadialMenuV2.Check();
        }
        /// <summary>
        /// TeleportTo and OnFadeInCompleteDoTeleport call this first, so a teleport always closes a
        /// running action; with no action it returns without side effects.
        /// </summary>
        public static void OnSpecificActionEnd()
        {
            if (!instance) return;
            if (instance.specificAction == SpecificPlayerAction.none) return;

            if(instance.specificAction == SpecificPlayerAction.useRope)
            {
                instance.SetKinematic(false);
            }
            
            instance.specificAction = SpecificPlayerAction.none;
            instance.SetTpsUserControl(true);
            instance.animator.Play("Grounded");
            RadialMenuV2.Check();
        }
        public static void OnDisplayGainOverlay()
        {
            if (instance) instance.DisableCurrentController_vCam();
        }
        public static void OnHideGainOverlay()
        {
            if (instance) instance.TryEnableLatestController_vCam();
        }
        /// <summary>
        /// Prepares the player for a cutscene. FPS zones are left first so the camera is back in
        /// third person, then the player is shown or hidden as the container asks, then control is
        /// paused so the recorded controller can be restored on OnCutsceneEnded.
        /// </summary>
        public static void OnCutsceneStarted(CutsceneContainer _container, bool _keepOnChairIfItWas)
        {
            if (instance)
            {
                if(CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    instance.LeaveFpsZone();
                }

                if (_container.hidePlayer)
                {
                    if(instance.gameObject.activeSelf)
                    {
                        DebugLogList.LogRealPlayer("Hide");
                        instance.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!instance.gameObject.activeSelf)
                    {
                        DebugLogList.LogRealPlayer("Show");
                        instance.gameObject.SetActive(true);
                        // Stress animation state is refreshed whenever the object is reactivated,
                        // here and in the other places that show the player again.
                        instance.animStates.UpdateStress();
                    }
                }

                instance.DisableCurrentController_vCam();

                //this is the last ControllerType used, on cutscene end, the stored one is used (all timelines have the same ControllerType at start as before)
                if (instance.latestKnownControllerType == ControllerType.tps && _container.GetType() == typeof(LightCutsceneContainer)) instance.StickToGround();
            }
        }
        /// <summary>
        /// Drops the player onto the first collider below. The ray starts 3 units above the player
        /// and reaches 60 units down: a player at y=10 casts from 13 to -47, so a floor at y=9.8
        /// moves them to 9.8. The camera's sphere collider is off during the cast so the ray cannot
        /// hit it.
        /// </summary>
        private void StickToGround()
        {
            int layerLGModeleMask = LayerMask.NameToLayer("LGModeles");
            int layerPlayer = LayerMask.NameToLayer("PlayerModele");
            int camElevator = LayerMask.NameToLayer("CamElevator");
            int triggers = LayerMask.NameToLayer("Triggers");
            int consoleCam = LayerMask.NameToLayer("PostProcessLayers");

            CameraBrain.instance.GetComponent<SphereCollider>().enabled = false;

            // The five layer bits are ORed together and then inverted, so the ray hits every layer
            // except model, player, elevator camera, post-process and trigger layers.
            int mask = (~(1 << layerLGModeleMask | 1 << layerPlayer | 1 << camElevator | 1 << consoleCam | 1 << triggers));

            if (Physics.Raycast(instance.transform.position + (Vector3.up * 3f), Vector3.down, out RaycastHit hit, 60f, mask))
            {
                Debug.DrawLine(instance.transform.position, instance.transform.position + (Vector3.up * 3f));
                Debug.Log("StickToGround - successful");

                instance.transform.position = hit.point;
            }
            else
            {
                Debug.DrawLine(instance.transform.position, instance.transform.position + (Vector3.up * 3f));
                Debug.Log("StickToGround - missed");
            }

            CameraBrain.instance.GetComponent<SphereCollider>().enabled = true;
        }
        /// <summary>
        /// Replays a saved sitting pose after reactivation. The pose is kept only while a chair is
        /// current; otherwise the sitting flags are cleared.
        /// </summary>
        public void OnEnable()
        {
            if (VarG.isQuittingApplication) return;
            if (!Application.isPlaying) return;

            if(saveAnimEnum_sitting != 0)
            {
                DebugLogList.LogRealPlayer("reload force sittingChair bool");

                PlaySitting((BaseAnimPauses)saveAnimEnum_sitting);

                if(chairProfile.current != null)
                {
                    // Kinematic is set before PosByPupitre so the chair placement is not moved by
                    // physics.
                    SetKinematic(true);
                    chairProfile.PosByPupitre();
                }
                else
                {
                    DebugLogList.LogRealPlayer("...but couldn't find a current chair");
                    StopSitting();
                }
            }
        }
        /// <summary>
        /// Sets the two sitting bools so that at most one is true and jumps to normalized time 1,
        /// the last frame, so the pose shows at once. Play is skipped while the animator object is
        /// inactive but the bools are still set; values outside the two cases are stored but change
        /// no bools.
        /// </summary>
        public void PlaySitting(BaseAnimPauses animPause)
        {
            saveAnimEnum_sitting = (int)animPause;

            switch (animPause)
            {
                case BaseAnimPauses.SittingIdleA:
                    animator.SetBool("SittingFloor", false);
                    animator.SetBool("SittingChair", true);
                    if (animator.gameObject.activeInHierarchy) animator.Play("SittingChair", -1, 1f);
                    break;
                case BaseAnimPauses.SitCrossLegs:
                    animator.SetBool("SittingChair", false);
                    animator.SetBool("SittingFloor", true);
                    if (animator.gameObject.activeInHierarchy) animator.Play("SitCrossLegs", -1, 1f);

                    break;
            }
        }
        /// <summary>
        /// When a chair is current, LaptopDynamic.instance is dereferenced, so it must exist in
        /// that case.
        /// </summary>
        public void PlaySitting()
        {
            //on momentClutch chair, we don't play the default "SittingChair", let us the special laptop chair animation (likely for the secretPoses)
            if(chairProfile.current != null
                && chairProfile.current == LaptopDynamic.instance.lpChair
                && LaptopDynamic.instance.currentPos.onFloor)
            {
                PlaySitting(BaseAnimPauses.SitCrossLegs);
            }
            else
            {
                PlaySitting(BaseAnimPauses.SittingIdleA);
            }
        }
        /// <summary>
        /// Clearing the saved value to 0 makes OnEnable skip restoring any pose.
        /// </summary>
        public void StopSitting()
        {
            animator.SetBool("SittingChair", false);
            animator.SetBool("SittingFloor", false);
            saveAnimEnum_sitting = 0;
        }
        public void PlayShakingHead()
        {
            // Restarts the head-shake clip from time 0 on the HeadMoves layer, and only while the
            // animator object is active.
            if (animator.gameObject.activeSelf && animator.gameObject.activeInHierarchy) animator.Play("ShakeHead", animator.GetLayerIndex("HeadMoves"), 0f);
        }
        /// <summary>
        /// Locks the player in place for a talk or cutscene, turns them to the relevant screen and
        /// plays the given sitting pose at its last frame.
        /// </summary>
        public void OnStartDynamicTalk_OrCutscene(Chair _chair, Pupitre _pupitre, BaseAnimPauses baseAnimPause)
        {
            SetKinematic(true);

            // Facing screens is skipped in QuickScene and when no pupitre is given.
            if (QuickScene.instance == null && _pupitre != null)
            {
                // && binds tighter than ||, so a type matches when its pupitre's linked chair
                // equals _chair, or when it is _pupitre's own type. Each match calls
                // FaceInterfaceScreen, so if several match, the last one in enum order sets the
                // final position.
                foreach(PupitreType pupType in Enum.GetValues(typeof(PupitreType)))
                {
                    if(Pupitre.GetByPupitreType(pupType) != null)
                    {
                        if(Pupitre.GetByPupitreType(pupType).linkedChair != null && Pupitre.GetByPupitreType(pupType).linkedChair == _chair
                            || _pupitre.Get_pType() == pupType)
                        {
                            FaceInterfaceScreen(pupType);
                        }
                    }
                }
            }

            // In SmashLab on the laptop chair the pose is replaced by SitArmchair_Breath, even
            // when none was passed, so the block below then runs. The location is read from the
            // bounding boxes, not the cached value.
            if (instance.GetLocationNotCached() == LocationProperty.SmashLab && _chair == LaptopDynamic.instance.lpChair) baseAnimPause = BaseAnimPauses.SitArmchair_Breath;

            if (_chair != null && baseAnimPause != BaseAnimPauses.none)
            {
                _chair.RotateIn(true);

                DebugLogList.LogRealPlayer("play " + baseAnimPause.ToString());
                // The enum name is used both as an Animator bool and as a state name, so each pose
                // passed here needs a parameter and a state with that exact name.
                animator.SetBool(baseAnimPause.ToString(), true);
                // Stored so OnEnable can restore this pose if the object is toggled during the
                // talk.
                saveAnimEnum_sitting = (int)baseAnimPause;
                animator.Play(baseAnimPause.ToString(), -1, 1f);
            }
        }
        /// <summary>
        /// Clears the saved pose and puts the player back on the chair; the pupitre view is chosen
        /// when a pupitre was given.
        /// </summary>
        public static void OnEndDynamicTalk_DiaryWriting_OrCutscene(Chair _chair, Pupitre _pupitre)
        {
            if (instance)
            {
                DebugLogList.LogRealPlayer("OnEndDynamicTalk [ chair = " + _chair + " | pupitre = " + _pupitre + " ]");
                instance.saveAnimEnum_sitting = 0;

                instance.chairProfile.GetOnto(_pupitre != null, _chair);
            }
        }
        /// <summary>
        /// Waits in 1 ms delays until the fade-in has finished, then shows the player if the
        /// cutscene hid them, optionally moves them to the container's reposition object, and
        /// restores control and camera for the location found by the bounding boxes.
        /// </summary>
        public static async void OnCutsceneEnded(CutsceneContainer _container)
        {
            if (instance)
            {
                while (FadeManager.IsFadingScreen_In())
                {
                    await Task.Delay(1);
                }


                instance.StopLookAt();

                if (_container.hidePlayer && !instance.gameObject.activeSelf)
                {
                    DebugLogList.LogRealPlayer("Show");
                    instance.gameObject.SetActive(true);
                    instance.animStates.UpdateStress();
                }

                // Hovered objects and the pointer style are cleared before the jump so no stale
                // hover target stays from the old position.
                if (_container.repositionPlayer && _container.repositionObject != null)
                {
                    instance.tpsCollider.ClearTpsHoveredObject_Stack_AndObject();
                    RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None,"",false);

                    var go = instance.gameObject;

                    go.transform.position = _container.repositionObject.transform.position;
                    go.transform.rotation = _container.repositionObject.transform.rotation;
                    DebugLogList.LogRealPlayer("player repositioned after cutscene: " + go.transform.position.ToString());
                }

                instance.TryEnableLatestController_vCam();
                CameraBrain.instance.SetupFromLocation(instance.GetLocationNotCached());
                RealWorldStage.UpdateExtLoc();
            }
        }
        /// <summary>
        /// Both the controller and mouse look are paused; the matching hide handler restores both
        /// and updates the cursor even when no player exists.
        /// </summary>
        public static void OnInteractionOverlayDisplayed()
        {
            if (instance) instance.DisableCurrentController_vCam();
            if (instance) CameraBrain.DisableMouseLook();
        }
        public static void OnHideInteractionOverlay()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
                CameraBrain.EnableMouseLook();
            }
            CursorManager.Check();
        }
        public static void OnDisplayReadmeOverlay()
        {
            if (instance)
            {
                CameraBrain.DisableMouseLook();
                instance.DisableCurrentController_vCam();
            }
        }
        public static void OnHideReadmeOverlay()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
                CameraBrain.EnableMouseLook();
            }
            CursorManager.Check();
        }
        /// <summary>
        /// Control is not restored while a cutscene or a knock-out sequence is playing, as those
        /// restore it themselves at their end.
        /// </summary>
        public static void OnHidePopup() {
            if (instance == null) return;         //autotest
            if (!CutsceneManager.IsPlayingCutscene() && !KnockOutSequence.IsPlaying())
            {
                instance.TryEnableLatestController_vCam();
            }          
        }
        public static void OnPopupDisplayed() {
            if (instance == null) return;       //autotest

            instance.DisableCurrentController_vCam();
        }
        public static void OnCallReport()
        {
            //Desactivated - when click on call user report a keyboard issue happens, unable to rejoin controllerType somehow, resulting in a still tps camera with no keyboard
        }
        public static void OnDisplayReport() {
            if(instance) instance.DisableCurrentController_vCam();
        }
        /// <summary>
        /// Beyond restoring the controller, the radial menu inputs come back and game speed returns
        /// to 1, both only when the game is not paused.
        /// </summary>
        public static void OnHideReport() {

            if (instance) instance.TryEnableLatestController_vCam();
            if (!VarG.modePause)
            {
                RadialMenuV2.DoEnableInputs(true);
                GameSpeedControl.AdjustSpeedFromCode(1f);
            }  
            CursorManager.Check();
        }
        /// <summary>
        /// Freeze-time pauses control and mouse look; OnFreezeTimeDisabled undoes both in the
        /// reverse roles.
        /// </summary>
        public void OnFreezeTimeEnabled()
        {
            DisableCurrentController_vCam();
            CameraBrain.DisableMouseLook();
            CursorManager.Check();
        }
        public void OnFreezeTimeDisabled()
        {
            TryEnableLatestController_vCam();
            CameraBrain.EnableMouseLook();
            CursorManager.Check();
        }
        /// <summary>
        /// Searches inactive children too, so a model hidden by HideModel is found and reactivated.
        /// </summary>
        void ShowModel()
        {
            DebugLogList.LogRealPlayer("Show model");
            if(GetComponentInChildren<CharacterModel>(true) != null) { 
                GetComponentInChildren<CharacterModel>(true).gameObject.SetActive(true);
                animStates.UpdateStress();
            }
        }
        public void HideModel()
        {
            DebugLogList.LogRealPlayer("Hide model");
            if(GetComponentInChildren<CharacterModel>(true) != null) { 
                GetComponentInChildren<CharacterModel>(true).gameObject.SetActive(false);
            }
        }
        public CharacterModel GetCharacterModel()
        {
            return GetComponentInChildren<CharacterModel>(true);
        }
        /// <summary>
        /// Spawns the elevator life form prefab as a child of the player and starts it with the
        /// "player" tag string.
        /// </summary>
        public void InitialiserLifeForm()
        {
            GameObject lifeformE = Instantiate(GameSceneData.instance.elevatorLifeFormPrefab, transform);
            lifeformE.GetComponent<LifeFormElevator2D>().Init("player");
        }
        /// <summary>
        /// Enables this component, adds the TPS input component and picks the character and
        /// costume, from the save when a game was loaded or the default otherwise. The object is
        /// activated and initComplete set only in the SetCostume callback, which may run at once
        /// when that costume is already set.
        /// </summary>
        public void Initialisation(UnityAction onInitComplete)
        {
            initComplete = false;
            DebugLogList.LogRealPlayer("INIT RealPlayer");
            this.enabled = true;

            tpsUserControl = gameObject.AddComponent<TpsUserControl_NoRB>();
            tpsCharacter = gameObject.GetComponent<ThirdPersonCharacter>();

            if (VarG.currentGameLoadedFromAnySave != -1)
            {
                RealPlayerData realPlayerData = SaveGameManager.LoadPlayerData();

                // A loaded game must have player data; without it initialisation stops with an
                // exception.
                if (realPlayerData == null) throw new Exception("error loading player data");

                transform.position = realPlayerData.pos;

                CharacterBase _chara = (CharacterBase)realPlayerData.cBase;
                // The listed characters keep their saved value only in Story mode; outside Story
                // mode, and for any unlisted value, jeremie is used. A save with herve in Story
                // mode keeps herve; in another mode it becomes jeremie.
                switch ((CharacterBase)realPlayerData.cBase)
                {
                    case CharacterBase.taldalor:
                    case CharacterBase.jeremie:
                    case CharacterBase.aelita:
                    case CharacterBase.gjeremie:
                    case CharacterBase.herve:
                    case CharacterBase.waldo:
                    case CharacterBase.philippe:
                        if (VarG.gameMode != GameMode.Story) _chara = CharacterBase.jeremie;
                        break;
                    default:
                        _chara = CharacterBase.jeremie;
                        break;
                }

                SetCostume(_chara, (CostumeType)realPlayerData.csType,
                () =>
                {
                    // Without NoRB movement the capsule collider centre is raised to 2 units.
                    // tpsCharacter stays off here until the TPS camera is confirmed.
                    if (!useNoRB) GetComponent<CapsuleCollider>().center = new Vector3(0f, 2f, 0f);

                    tpsCharacter.enabled = false;
                    gameObject.SetActive(true);
                    animStates.UpdateStress();
                    initComplete = true;
                    onInitComplete?.Invoke();
                });
                // Returning keeps the default-costume path below from running a second SetCostume.
                return;
            }
            SetCostume(CharacterBase.jeremie, VarG.otherData.averageEarthCostumeType,
            () =>
            {
                if (!useNoRB) GetComponent<CapsuleCollider>().center = new Vector3(0f, 2f, 0f);

                tpsCharacter.enabled = false;
                gameObject.SetActive(true);
                animStates.UpdateStress();
                initComplete = true;
                onInitComplete?.Invoke();
            });                                                      //changed costume to Jeremie... All other scripts use the script on Jeremie for default animations

        }
        /// <summary>
        /// Puts the player back on a chair after initialisation. A loaded game sits on the saved
        /// chair, or leaves any chair when none was saved; a new game sits on the lab armchair.
        /// </summary>
        public void PostInit()
        {
            if (VarG.currentGameLoadedFromAnySave != -1)
            {
                RealPlayerData realPlayerData = SaveGameManager.LoadPlayerData();

                if (realPlayerData.chairUniqueID != "")
                {
                    // The first InteractiveElement whose UUID matches the saved chair wins; when
                    // none matches, the chair state is left as it was.
                    foreach (InteractiveElement _iE in FindObjectsOfType<InteractiveElement>())
                    {
                        if (_iE.UUID == realPlayerData.chairUniqueID)
                        {
                            chairProfile.GetOnto(realPlayerData.camIsPupitre, _iE.GetComponent<Chair>());

                            break;
                        }
                    }
                }
                else
                {
                    chairProfile.Leave(true, true);
                }
            }
            else
            {
                chairProfile.GetOnto(true, LabLocManager.instance.armChair);       //init chair onto for black screen
            }
        }

        /// <summary>
        /// Any attack starts the knock-out sequence from the enemy that sent it.
        /// </summary>
        public void ReceiveAttack(GameObject _enemyOrigin, CreatureType _creatureType)
        {
            KnockOutSequence.CallInstance(_enemyOrigin, null, true);
        }
        /// <summary>
        /// Teleports without a fade to the marker object of the cached location.
        /// </summary>
        public void RecenterOnLocation()
        {
            TeleportTo(GetLocationCached(), FadeType.None);
        }
        /// <summary>
        /// Electrical shocks pick one of two clips, as Random.Range(0, 2) on ints returns 0 or 1.
        /// Rats, crows and hornets go through ReceiveBite without meter damage.
        /// </summary>
        public void ReceiveShock(DynamicAtkLockVFX vfx)
        {
            switch (vfx)
            {
                case DynamicAtkLockVFX.electrical:
                    BanqueSonore.PlayOneShot_Sfx((UnityEngine.Random.Range(0, 2) == 0) ? BanqueSonore.instance.data.electricShock : BanqueSonore.instance.data.electricShockB,0);
                    animator.SetTrigger("OnElectricShock");
                    break;
                case DynamicAtkLockVFX.rats:
                case DynamicAtkLockVFX.crows:
                case DynamicAtkLockVFX.hornets:
                    ReceiveBite(false);
                    break;
            }
        }
        /// <summary>
        /// Flashes the body: the shared bite material is reset to black, added as an extra material
        /// on every skinned mesh and tinted to the bite colour over 0.2 s. When that tint ends the
        /// material is removed again and a fade back to black is started after a 2 s delay.
        /// </summary>
        public void ReceiveBite(bool withDamage = true)
        {
            GameSceneData.instance.playerBiteMaterial.SetColor("_AlbedoColor", Color.black);
            foreach (SkinnedMeshRenderer _s in model3d_Container.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                // sharedMaterials returns a copy, so the list is changed and written back as a new
                // array for the renderer to use it.
                List<Material> mats = _s.sharedMaterials.ToList();
                mats.Add(GameSceneData.instance.playerBiteMaterial);
                _s.sharedMaterials = mats.ToArray();
            }

            GameSceneData.instance.playerBiteMaterial.DOColor(GameSceneData.instance.playerBiteColor, "_AlbedoColor", 0.2f).OnComplete(
                () =>
                {
                    GameSceneData.instance.playerBiteMaterial.DOColor(Color.black, "_AlbedoColor", 0.2f).SetDelay(2f);
                    foreach (SkinnedMeshRenderer _s in model3d_Container.GetComponentsInChildren<SkinnedMeshRenderer>())
                    {
                        List<Material> mats = _s.sharedMaterials.ToList();
                        mats.Remove(GameSceneData.instance.playerBiteMaterial);
                        _s.sharedMaterials = mats.ToArray();
                    }
                });

            // Random.Range(0, 3) on ints returns 0, 1 or 2, one of the three bite clips.
            BanqueSonore.PlayOneShot_Sfx(new AudioClip[] { BanqueSonore.instance.data.ratsBittingShockA, BanqueSonore.instance.data.ratsBittingShockB, BanqueSonore.instance.data.ratsBittingShockC }[UnityEngine.Random.Range(0, 3)]);

            animator.SetTrigger("OnElectricShock");

            // By default the bite costs meters through the bitting social action; shocks from
            // swarms pass false.
            if (withDamage) UiMeterManager.GainOrLoseMetersMultiple(new[] { SocialActionType.bitting }, true);
        }
        /// <summary>
        /// A speed of exactly 0 hides the ring; any other value shows it and sets the ring
        /// animator's playback speed.
        /// </summary>
        public void UpdateAtkRing(float _speed)
        {
            if (_speed == 0f)
            {
                atkFeedbackRing.gameObject.SetActive(false);
                return;
            }

            atkFeedbackRing.gameObject.SetActive(true);
            atkFeedbackRing.speed = _speed;
        }
        public void OnKnockedOutComplete()
        {
            //bug player out and inside elevator: put back inside so LW won't be frozen
            LocManager locM = LocManager.GetInLoadedList(GetLocationCached());
            // Uses the location manager for the cached location; the player is first moved to that
            // location's objective object when found inside the elevator bounds.
            if (LocationBoundingBox.IsInsideElevator(transform.position))
            {
                Debug.Log("knocked out in open elevator, teleporting to inside structure to avoid ally LW being stuck inside");
                TeleportManager.TeleportToObject(RealObjectif.GetByLocation(locM.locConfig.location).gameObject, FadeType.None);
            }

            // With a knock-out wall the player is moved to the first one before lying down; either
            // way the Unconscious bool is set.
            if (locM.HasKnockOutWall())
            {
                TeleportManager.TeleportToObject(locM.knockOutWall[0], FadeType.None);

                animator.SetBool(Unconscious, true);
            }
            else
            {
                animator.SetBool(Unconscious, true);
            }
        }
        /// <summary>
        /// Undoes the knock-out: shows the model, clears Unconscious, lets other units stand up,
        /// refreshes cursor, radial menu and pointer, then restores the recorded controller.
        /// </summary>
        public void OnWakeUpOutClick()
        {
            ShowModel();

            animator.SetBool(Unconscious, false);

            KneelProfile.CheckOthersUnkneel(playedUnit);

            CursorManager.Check();
            RadialMenuV2.Check();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();

            TryEnableLatestController_vCam();
        }
        public void OnEyeCatchStarts()
        {
            DisableCurrentController_vCam();
        }
        public void OnEyeCatchEnds()
        {
            TryEnableLatestController_vCam();
        }
        /// <summary>
        /// Moves to the work spot without fade, plays the pose named after the enum value and
        /// pauses control.
        /// </summary>
        public void OnWorkingSequenceStarts(BaseAnimPauses animToPlay, GameObject gb)
        {
            TeleportManager.TeleportToObject(gb, FadeType.None);
            animator.Play(animToPlay.ToString());
            DisableCurrentController_vCam();
        }
        /// <summary>
        /// Restores control before the Grounded animation and physics come back, then moves to the
        /// given exit object.
        /// </summary>
        public void OnStudySessionEndsOccludeScreen(GameObject gb)
        {
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            
            TryEnableLatestController_vCam();

            animator.Play("Grounded");
            instance.SetKinematic(false);
            TeleportManager.TeleportToObject(gb, FadeType.None);
        }
        /// <summary>
        /// Sits on the bench and freezes physics; control is not paused here, so the caller handles
        /// it.
        /// </summary>
        public void OnWatchingMatchStart()
        {
            instance.SetKinematic(true);
            animator.Play("SittingBench");
        }
        /// <summary>
        /// Finishes the match view and leaves through a dark fade to the object named
        /// posWatchFootball_leavePos, which must exist in the loaded scenes.
        /// </summary>
        public void OnWatchingMatchEnds()
        {
            CursorManager.Check();
            RadialMenuV2.Check();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();

            TryEnableLatestController_vCam();

            animator.Play("Grounded");
            instance.SetKinematic(false);
            TeleportManager.TeleportToObject(GameObject.Find("posWatchFootball_leavePos"),FadeType.Dark);
        }
        /// <summary>
        /// Turns TPS input on or off, but forces it off while FPS is the recorded controller, a
        /// specific action runs, or a talk, diary writing or eye-catch is shown. For example,
        /// SetTpsUserControl(true) during diary writing still leaves it disabled.
        /// </summary>
        private void SetTpsUserControl(bool onOff)
        {
            if (tpsUserControl == null) return;

            if (latestKnownControllerType == ControllerType.fps || specificAction != SpecificPlayerAction.none || DynamicTalkSequence.IsPlaying() || DiaryWritingSequence.IsPlaying() || EyeCatchScreen.IsDisplayed())     //tpsUserControl will go back to isEnable in EyeCatchScreen if needed
            {
                DebugLogList.LogRealPlayer("SetTpsUserControl forced false");
                tpsUserControl.enabled = false;
            }
            else
            {
                DebugLogList.LogRealPlayer("SetTpsUserControl " + onOff);
                tpsUserControl.enabled = onOff;
            }

        }

        /// <summary>
        /// Pauses whichever controller is on and records it in latestKnownControllerType. Nothing
        /// is paused while an interface cam is in use. When neither controller is enabled, the
        /// recorded type is kept, so a second call does not lose the type to restore; if both were
        /// on, FPS is recorded last.
        /// </summary>
        private void DisableCurrentController_vCam()
        {
            DebugLogList.LogRealPlayer("DisableCurrentController_vCam");
            if (!Pupitre.IsUsingInterfaceCam())
            {
                if (tpsCharacter.enabled)
                {
                    latestKnownControllerType = ControllerType.tps;

                    tpsCharacter.enabled = false;
                    SetCharacterController(false);
                    SetTpsUserControl(false);
                    // Forward and Turn are zeroed and physics frozen so the body stops moving and
                    // animating locomotion while control is off.
                    animator.SetFloat("Forward", 0f);
                    animator.SetFloat("Turn", 0f);
                    
                    SetKinematic(true);
                }

                if (fpsController && fpsController.enabled)
                {
                    latestKnownControllerType = ControllerType.fps;
                    fpsController.enabled = false;
                }
            }

            CursorManager.Check();
        }

        /// <summary>
        /// Brings back the recorded controller only when the game is not paused, no interface cam
        /// is in use and no chair is current; in every case the cursor is updated.
        /// </summary>
        private void TryEnableLatestController_vCam()
        {
            if(!VarG.modePause && !Pupitre.IsUsingInterfaceCam() && chairProfile.current == null)
            {
                if (latestKnownControllerType == ControllerType.tps)
                {
                    tpsCharacter.enabled = true;
                    latestKnownControllerType = ControllerType.tps;
                    SetCharacterController(useNoRB);
                    SetTpsUserControl(true);
                    // Physics stays frozen while an OutPupitreSequence onto TPS is still playing.
                    if(!OutPupitreSequence.IsAnyPlaying_OntoTPS()) SetKinematic(false);
                }
                else if (latestKnownControllerType == ControllerType.fps)
                {
                    fpsController.enabled = true;
                    latestKnownControllerType = ControllerType.fps;
                    // FPS restore also re-enables the FPS virtual camera.
                    CameraBrain.instance.fpsVCam.enabled = true;
                }
            }

            CursorManager.Check();
        }
        /// <summary>
        /// Keeps the current character and only changes the costume; without a model, or with a
        /// model whose base is none, jeremie is used.
        /// </summary>
        public void SetCostume(CostumeType _costumeType, UnityAction onComplete = null)
        {
            if(!GetCharacterModel() || GetCharacterModel().GetCharaBaseString() == CharacterBase.none)
            {
                SetCostume(CharacterBase.jeremie, _costumeType, onComplete);
                return;
            }

            SetCostume(GetCharacterModel().GetCharaBaseString(), _costumeType, onComplete);
        }
        /// <summary>
        /// Returns early when both costume and character already match, invoking onComplete right
        /// away in that case.
        /// BubbleThought is updated even when nothing changes.
        /// </summary>
        public void SetCostume(CharacterBase _chara, CostumeType _costumeType, UnityAction onComplete = null)
        {
            // With no container, the method returns without calling onComplete, so a caller
            // waiting on it gets no callback.
            if (model3d_Container == null) return;

            // The old model's shadow mode is kept to apply to the new model; ShadowsOnly is the
            // default when no mesh exists yet.
            ShadowCastingMode previousCastingMode = ShadowCastingMode.ShadowsOnly;
            if (model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true))
            {
                previousCastingMode = model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(true).shadowCastingMode;
            }
            
            BubbleThoughtManager.SetCharacter(_chara, _costumeType);
            if (costumeType == _costumeType && playedUnit.character == _chara)
            {
                Debug.Log("SET COSTUME/CHARA " + _costumeType + "/" + _chara + " already set");
                onComplete?.Invoke();
                return;
            }

            costumeType = _costumeType;
            DebugLogList.LogRealPlayer("SET COSTUME " + _costumeType);
            // animStates is told about the change before the model load starts and again through
            // OnLoaded when it ends.
            animStates.OnSetCostume();

            model3d_Container.SetCharacterModel(_chara, _costumeType,null,
                delegate
                {
                    // The new model's Animator is found, and its object is scaled to half size
                    // before the children are moved to the player.
                    Animator tempAni = model3d_Container.spawnedModel.GetComponentInChildren<Animator>(true);
                    tempAni.gameObject.transform.localScale = Vector3.one * 0.5f;

                    // ToList takes a snapshot because SetParent removes each child from the
                    // container while the loop runs.
                    foreach (Transform _t in model3d_Container.transform.Cast<Transform>().ToList())
                    {
                        _t.SetParent(transform);
                    }

                    // The player's Animator takes the new model's avatar; the model's own Animator
                    // component is then destroyed so only the player's Animator drives the
                    // skeleton.
                    animator.avatar = null;
                    animator.avatar = tempAni.avatar;
                    Destroy(tempAni);

                    model3d_Container.SetShadowMode(previousCastingMode);

                    playerFpsController.UpdateAnimator();

                    AddToClearShotList.OnPlayerCostumeChanged();
                    
                    // playedUnit must be set before GetTpsController, which picks the ghost
                    // controller only for gjeremie.
                    playedUnit = RealUnit.GetByCharacter(_chara);

                    animator.runtimeAnimatorController = GetTpsController();

                    if (playedUnit == null)
                    {
                        MSG.AffCriticalInfo("played Unit is Null, realUnit didn't got time to initialize ?");
                    }
                    else
                    {
                        playedUnit.isPlayer = true;
                    }

                    // Every other non-null unit has isPlayer cleared, so when playedUnit is found
                    // it is the only one marked as the player.
                    foreach (RealUnit _ru in RealUnit.listeRu.Where(_ru => _ru != null && _ru != playedUnit))
                    {
                        _ru.isPlayer = false;
                    }

                    // The location is refreshed from the bounding boxes only once Initialisation
                    // has added the TPS input component.
                    if (tpsUserControl != null)
                    {
                        LocationProperty _locProperty = LocationBoundingBox.GetInsidePos(transform.position);
                        SetLocationProperties(_locProperty);
                    }

                    // The head is the only look-at bone, at half weight, and look-at stays
                    // inactive with no target until DoLookAt is called.
                    BoneRotation rotateHead = new BoneRotation
                    {
                        bone = animator.GetBoneTransform(HumanBodyBones.Head),
                        offset = new Vector3(0, 1, 0), // 0,-1,0 sitting
                        weight = .5f
                    };

                    lookAt.LimitAngle = 180f;
                    lookAt.Smoothness = 5;
                    lookAt.active = false;
                    lookAt.Target = null;
                    lookAt.Bones = new BoneRotation[] { rotateHead };

                    // The rest local rotation of each bone is taken from the freshly loaded
                    // skeleton.
                    foreach (BoneRotation _bone in lookAt.Bones)
                    {
                        if (_bone.bone != null)
                            _bone.initialRotation = _bone.bone.transform.localRotation;
                    }

                    animStates.OnLoaded();

                    onComplete?.Invoke();
                });
        }
        public void Step()
        {
            if (stepsController.muteFootsteps) return;
        }
        /// <summary>
        /// GetComponent is called each time rather than cached.
        /// </summary>
        public AudioSource GetAudioSource()
        {
            return gameObject.GetComponent<AudioSource>();
        }
        public void DoLookAt(Transform t)
        {
            lookAt.Target = t;
            lookAt.active = true;
        }
        /// <summary>
        /// Aims at the head bone of the other character's Animator.
        /// </summary>
        public void DoLookAt(CharacterModel t)
        {
            lookAt.Target = t.GetComponent<Animator>().GetBoneTransform(HumanBodyBones.Head);
            lookAt.active = true;
        }

        /// <summary>
        /// Turns instantly, with no tween, to face the target on the horizontal plane: a target
        /// offset of (3, 5, 4) is flattened to (3, 0, 4), so only yaw changes.
        /// </summary>
        public void DOTurnTo(Transform _t)
        {
            Debug.Log("DOTurnTo");
            var offset = _t.position - gameObject.transform.position;
            offset = new Vector3(offset.x, 0, offset.z);

            this.transform.rotation = Quaternion.LookRotation(offset);
        }
        /// <summary>
        /// NoTarget is called as well as clearing active, so the look-at stops aiming.
        /// </summary>
        public void StopLookAt()
        {
            lookAt.active = false;
            lookAt.NoTarget();
        }

        /// <summary>
        /// Searches inactive children too and returns the first one named vcam_FPS, or null.
        /// </summary>
        public CinemachineVirtualCamera ExtractFpsCam()
        {
            foreach (Transform _t in GetComponentsInChildren<Transform>(true))
            {
                if (_t.name == "vcam_FPS")
                {
                    return _t.GetComponent<CinemachineVirtualCamera>();
                }
            }

            return null;
        }
        /// <summary>
        /// Switches the body to first person: FPS animator controller, mouse look and FPS
        /// controller on, TPS input off, rotation follows the FPS camera and physics is frozen. The
        /// recorded controller becomes fps.
        /// </summary>
        public void OnFpsCamConfirmed()
        {
            animator.runtimeAnimatorController = fpsAnimatorController;
            tpsCharacter.enabled = false;
            fpsController.m_MouseLook.enabled = true;
            playerFpsController.enabled = true;

            if (chairProfile.current == null) SetCharacterController(useNoRB);     //just for anim but parameters stay the same as prev

            fpsController.enabled = true;
            latestKnownControllerType = ControllerType.fps;
            SetTpsUserControl(false);
            GetComponent<RotateToFpsCam>().enabled = true;
            SetKinematic(true);

            // In FPS the meshes stop rendering and shadows are set to ShadowsOnly, so the body
            // still casts a shadow but is not drawn.
            UpdateSkinnedMeshRenderer_Visibility();
            model3d_Container.SetShadowMode(ShadowCastingMode.ShadowsOnly);

            CursorManager.Check();

            // && binds tighter than ||, so the check is: canvas exists and its overlay is visible,
            // or the readme exists and is visible. If either overlay is already up, control is
            // paused again right away.
            if (RealWorldCanvas.instance && RealWorldCanvas.IsInteractionOverlayVisible() || ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
            {
                DisableCurrentController_vCam();
                CameraBrain.DisableMouseLook();
            }
        }
        /// <summary>
        /// Applies to both the Rigidbody and the NoRB input component when each is present.
        /// </summary>
        public void SetKinematic(bool onOff)
        {
            DebugLogList.LogRealPlayer("SET KINEMATIC " + onOff);

            if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().isKinematic = onOff;
            if (GetComponent<TpsUserControl_NoRB>()) GetComponent<TpsUserControl_NoRB>().isKinematic = onOff;
        }
        /// <summary>
        /// The Rigidbody's flag wins when both exist; with neither, the player counts as not
        /// kinematic.
        /// </summary>
        public bool IsKinematic()
        {
            if (GetComponent<Rigidbody>()) return GetComponent<Rigidbody>().isKinematic;
            if (GetComponent<TpsUserControl_NoRB>()) return GetComponent<TpsUserControl_NoRB>().isKinematic;

            return false;
        }
        /// <summary>
        /// Holds the player still while the inside room is unloaded; OnInsideRoomReloaded releases
        /// them.
        /// </summary>
        public void OnInsideRoomUnloaded(string wt)
        { 
            DebugLogList.LogRealPlayer("OnInsideRoomUnloaded | WorldType = " + wt);
            SetKinematic(true);
        }
        public void OnInsideRoomReloaded()
        {
            DebugLogList.LogRealPlayer("OnInsideRoomReloaded");
            SetKinematic(false);
        }
        /// <summary>
        /// Also sets hasGhostController on the TPS input to match the controller returned; when
        /// playedUnit is set, tpsUserControl is dereferenced without a check.
        /// </summary>
        RuntimeAnimatorController GetTpsController()
        {
            //Fallback
            if(playedUnit == null)
            {
                Debug.LogWarning("playedUnit not yet set, fallback to normal TpsController");
                if(tpsUserControl) tpsUserControl.hasGhostController = false;
                return tpsAnimatorController;
            }
            
            if (playedUnit.character == CharacterBase.gjeremie)
            {
                tpsUserControl.hasGhostController = true;
                return tpsAnimatorGhostController;
            }
            tpsUserControl.hasGhostController = false;
            return tpsAnimatorController;
        }

        /// <summary>
        /// Hides every skinned mesh while the FPS controller is enabled and shows them otherwise,
        /// then passes the same state to animStates.
        /// </summary>
        void UpdateSkinnedMeshRenderer_Visibility()
        {
            if (fpsController.enabled)
            {
                if(GetLocationCached() == LocationProperty.SmashLab) { 
                    foreach (SkinnedMeshRenderer _s in model3d_Container.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                        _s.enabled = false;
                    }
                else
                {
                    foreach (SkinnedMeshRenderer _s in model3d_Container.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                        _s.enabled = false;
                }
            }
            else
            {
                foreach (SkinnedMeshRenderer _s in model3d_Container.GetComponentsInChildren<SkinnedMeshRenderer>(true))
                    _s.enabled = true;
            }

            animStates.UpdateMeshRenderer_Visibility(fpsController.enabled);
        }
        /// <summary>
        /// Returns the body to third person. With andEnableMove false, latestKnownControllerType
        /// ends as fps and neither the character controller nor TPS input is turned on; with true,
        /// both are and tps is recorded.
        /// </summary>
        public void OnTpsCamConfirmed(bool andEnableMove = true)
        {
            DebugLogList.LogRealPlayer("OnTpsCamConfirmed | andEnableMove =" + andEnableMove);

            animator.runtimeAnimatorController = GetTpsController();

            playerFpsController.enabled = false;

            if (andEnableMove) SetCharacterController(useNoRB);

            CustomFpsController _fpsController = fpsController;
            _fpsController.enabled = false;

            latestKnownControllerType = ControllerType.fps;
            GetComponent<RotateToFpsCam>().enabled = false;

            // Physics is released unless a cutscene or working sequence is playing.
            if (!CutsceneManager.IsPlayingCutscene() && !WorkingSequence.IsPlaying()) SetKinematic(false);

            if(tpsUserControl == null)
            {
                if (SceneManager.GetActiveScene().name != "IntroVideoScene") MSG.AffCriticalInfo("tpsUserControl not yet added");
            }

            if (andEnableMove) latestKnownControllerType = ControllerType.tps;

            SetTpsUserControl(andEnableMove);

            // In IntroVideoScene tpsCharacter stays off.
            if (SceneManager.GetActiveScene().name != "IntroVideoScene") tpsCharacter.enabled = true;

            _fpsController.m_MouseLook.enabled = false;
            model3d_Container.SetShadowMode(ShadowCastingMode.On);
            UpdateSkinnedMeshRenderer_Visibility();
            animStates.OnTpsControllerReset();

            CursorManager.Check();

            // Same late overlay check as OnFpsCamConfirmed, here without null checks on the canvas
            // or readme.
            if (RealWorldCanvas.IsInteractionOverlayVisible() || ReadmeOverlay.IsVisible())
            {
                DisableCurrentController_vCam();
                CameraBrain.DisableMouseLook();
            }
        }
        /// <summary>
        /// Turns off all movement, freezes physics, records fps and places the player at the
        /// screen's FPS position.
        /// </summary>
        public void OnScreenCam(PupitreType _pupitreType)
        {
            tpsCharacter.enabled = false;
            fpsController.m_MouseLook.enabled = false;

            SetCharacterController(false);
            SetKinematic(true);


            fpsController.enabled = false;
            latestKnownControllerType = ControllerType.fps;
            SetTpsUserControl(false);

            FaceInterfaceScreen(_pupitreType);

            CursorManager.Check();
        }
        /// <summary>
        /// Nothing runs during loading screens. A click needs a locked cursor, or a hovered object
        /// in TPS.
        /// </summary>
        private void Update()
        {
            if (LoadingScreen.IsActive()) return;

            if (animator == null) {
                Debug.LogError("realPlayer animator=null. costume has been changed bypassing the dedicated RealPlayer method");
            }            

            if (Input.GetButtonDown("Interact")){
                // After the Interact button the method returns, so the key check below does not
                // run in that frame; DoClick(true) itself returns at once in TPS.
                if(Cursor.lockState != CursorLockMode.None || (tpsCollider.tpsHoveredObject!=null && CameraBrain.instance.realCameraType == RealCameraType.tps)){ DoClick(); return; }
            }
            if(Input.GetKeyDown(KeyboardInputs.GetInteractKey()) || Input.GetKeyDown(KeyCode.KeypadEnter)|| Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space)){
                if(Cursor.lockState != CursorLockMode.None || (tpsCollider.tpsHoveredObject!=null && CameraBrain.instance.realCameraType == RealCameraType.tps))DoClick(false);
            }
        }
        /// <summary>
        /// Outside play mode or in QuickScene nothing happens. Otherwise the player is parented to
        /// the elevator when inside so it moves with it, or back to the stage when leaving, which
        /// also notifies the elevator location manager; the parenting runs even when the flag did
        /// not change.
        /// </summary>
        public void SetInsideElevator(bool onOff)
        {
            if (!Application.isPlaying || QuickScene.instance != null) return;
            
            if (isInsideElevator != onOff)
            {
                DebugLogList.LogRealPlayer("setInsideElevator " + onOff);
                isInsideElevator = onOff;
            }

            if (onOff)
            {
                transform.SetParent(Elevator3D.Instance.transform);
            }
            else
            {
                transform.SetParent(RealWorldStage.instance.transform);
                if (ElevatorLocManager.instance) ElevatorLocManager.instance.OnLeavingElevator();
            }
        }
        /// <summary>
        /// Reads the location from the bounding boxes at the current position. Inside the elevator
        /// bounds with the elevator closed or almost closed, closedElevator is returned; canBeNone
        /// only suppresses the message for none.
        /// </summary>
        public LocationProperty GetLocationNotCached(bool canBeNone = false)
        {
            if(playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return LocationProperty.none;
            }

            if(Elevator3D.Instance)
            {
                if(LocationBoundingBox.IsInsideElevator(transform.position) && Elevator3D.Instance.IsClosedOrAlmost()) return LocationProperty.closedElevator;
            }

            LocationProperty loc = LocationBoundingBox.GetInsidePos(transform.position);

            if(loc == LocationProperty.none && !canBeNone) MSG.AffCriticalInfo("current locationBoundingBox found is NONE");

            return loc;
        }
        /// <summary>
        /// Returns the value stored on playedUnit by SetLocationProperties, which can lag behind
        /// GetLocationNotCached.
        /// </summary>
        public LocationProperty GetLocationCached()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return LocationProperty.none;
            }
            return playedUnit.GetLocation();
        }
        public WorldType GetWorld()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return WorldType.none;
            }
            return playedUnit.GetWorld();
        }
        /// <summary>
        /// Returns the additive scene linked to the cached location, or none when that location has
        /// no config.
        /// </summary>
        public AdditiveWorld GetAdditiveWorld()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return AdditiveWorld.none;
            }
            return LocConfig.Get(playedUnit.GetLocation()) ? LocConfig.Get(playedUnit.GetLocation()).sceneLink : AdditiveWorld.none;
        }
        public void PrintPlayerWorldLoc()
        {
            DebugLogList.LogRealPlayer("currentPlayerWorld: " + playedUnit.GetWorld().ToString() + " | currentPlayerLocation: " + playedUnit.GetLocation().ToString());
            DebugLogList.LogRealPlayer("boundingBox inside test: " + LocationBoundingBox.GetInsidePos(transform.position).ToString());
        }
        /// <summary>
        /// Elevator level is used while inside it; otherwise monteCharge_level_0=1, control=2,
        /// monteCharge_level_2=3, and anything else is 0.
        /// </summary>
        public int GetCurrentFactoryLevel()
        {
            // The elevator index and the switch use the same numbering as
            // UpdateCam_FromInsideElevatorPos: index 2 maps to control there, and control returns
            // 2 here.
            if (isInsideElevator) return Elevator3D.Instance.positionIndex;
            switch (GetLocationCached())
            {
                case LocationProperty.monteCharge_level_0:
                    return 1;
                case LocationProperty.control:
                    return 2;
                case LocationProperty.monteCharge_level_2:
                    return 3;
                default:
                    return 0;
            }
        }        
        /// <summary>
        /// Raises the static location event; it does nothing when no one is subscribed.
        /// </summary>
        public static void OnLocationChanged()
        {
            LocationDelegate?.Invoke();
        }
               
        /// <summary>
        /// Ends any specific action, zeroes velocity and teleports to the marker object named
        /// "obj_" plus the location name, or to _addPreciseObj when given; for example, Outskirt
        /// looks for obj_Outskirt. closedElevator goes to the level 0 elevator spot, and none with
        /// no precise name only ends the action.
        /// </summary>
        public void TeleportTo(LocationProperty location, FadeType _fadeType, string _addPreciseObj = "")
        {
            OnSpecificActionEnd();

            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }
            
            if (location == LocationProperty.closedElevator)
            {
                TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, _fadeType);
            }
            else
            if (!(location == LocationProperty.none && _addPreciseObj == ""))
            {
                string objName = "obj_" + location;
                if (_addPreciseObj != "") objName = _addPreciseObj;
                try
                {
                    // When no object has that name, Find returns null and reading gameObject
                    // throws, which moves control to the catch block and its scene-loading
                    // fallback.
                    if (GameObject.Find(objName).gameObject != null)
                    {
                        Debug.Log("TeleportToObject " + objName);
                        TeleportManager.TeleportToObject(GameObject.Find(objName), _fadeType);
                    }
                    else
                    {
                        Debug.Log("TeleportToObject.ToLower() " + objName);
                        TeleportManager.TeleportToObject(GameObject.Find(objName.ToLower()), _fadeType);
                    }
                }
                catch
                {
                    Debug.LogWarning("cannot find (or cannot teleport to) " + objName);

                    //in case of autotest : load the scene required    //load scene as here is done at startup (before teleport)
                    if (QuickScene.instance == null && !SceneManager.GetSceneByName("GameScene").isLoaded) { MSG.AffCriticalInfo("teleport on a location called before gameScene was loaded"); return; }

                    // The scene fallback needs GameScene loaded unless in QuickScene, and a real
                    // location.
                    if (location == LocationProperty.none) { Debug.LogError("location is NONE"); return; }

                    //tp out of elevator/tp in case of knockout
                    if (LocConfig.Get(location))
                    {
                        // A location whose config has no linked scene cannot be loaded, so the
                        // teleport is dropped.
                        if (LocConfig.Get(location).sceneLink == AdditiveWorld.none)
                        {
                            Debug.LogWarning("scene " + location + " requested doesn't have a sceneLink, loading cancelled");
                            return;
                        }

                        // The request is stored in TeleportManager's statics for
                        // OnSceneLoadedForTeleport, which is subscribed to sceneLoaded before the
                        // additive load starts.
                        TeleportManager.waitCache_sceneLoadToTp_World = LocConfig.Get(location).sceneLink;
                        TeleportManager.waitCache_sceneLoadToTp_Loc = location;
                        TeleportManager.waitCache_sceneLoadToTp_FadeType = _fadeType;
                        TeleportManager.waitCache_sceneLoadToTp_PreciseObj = _addPreciseObj;

                        SceneManager.sceneLoaded += TeleportManager.OnSceneLoadedForTeleport;
                        SceneLoadManager.LoadAddressableScene(LocConfig.Get(location).sceneLink.ToString(),LoadSceneMode.Additive);
                    }
                    else //we should never get here now
                    {
                        MSG.AffCriticalInfo("teleport failed on " + objName);
                    }
                }
                }
        }
        /// <summary>
        /// Logs each scene name in the build settings. The last 6 characters, the ".unity"
        /// extension, are cut, then everything up to the last slash:
        /// "Assets/Scenes/GameScene.unity" gives "GameScene". LastIndexOf is taken on the full
        /// path, which is valid because the cut does not move the slash.
        /// </summary>
        public void PrintScene()
        {
            int count = SceneManager.sceneCountInBuildSettings;
            for(int i = 0; i < count; i++)
            {
                string readable = SceneUtility.GetScenePathByBuildIndex(i);
                string sceneName = readable.Substring(0, readable.Length-6).Substring(readable.LastIndexOf('/') + 1);

                Debug.Log("SceneManager.sceneCountInBuildSettings: " + count + " - " + sceneName);
            }
        }
        /// <summary>
        /// LP spawns the laptop at the floor-3 PC position if it has none, then picks the floor or
        /// desk FPS spot. PC_H and none do nothing; CA needs its location manager loaded.
        /// </summary>
        public void TeleportOnPupitre(PupitreType _pupitreType, bool directToScreen)
        {
            // Each handled type teleports to its pupitre's FPS spot without fade and then gets
            // onto that pupitre's chair, with directToScreen choosing the screen view.
            DebugLogList.LogRealPlayer("TeleportOnPupitre " + _pupitreType);

            switch (_pupitreType)
            {
                case PupitreType.NONE:
                    return;
                case PupitreType.LP:
                    //just in case if methodCalled without prior chair move
                    if(LaptopDynamic.instance.currentPos == null)
                    {
                        LaptopSpawnPos _spawnPos = LaptopSpawnPos.Get(LocationProperty.HomeL1);
                        LaptopDynamic.instance.OnSpawnCalled(_spawnPos, directToScreen, false, _spawnPos.overrideChairWithUse);
                        
                    }
                    // currentPos is read again after the spawn above; an on-floor spot uses the
                    // floor FPS marker, others the desk marker.
                    if(LaptopDynamic.instance.currentPos != null && LaptopDynamic.instance.currentPos.onFloor) {
                        TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreLP_Floor_fpsController, FadeType.None, true);
                }
                    else
                    {
                        TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreLP_fpsController, FadeType.None, true);
                    }
                    chairProfile.GetOnto(directToScreen, LaptopDynamic.instance.lpChair);
                    break;
                case PupitreType.PC_J:
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitrePC_fpsController, FadeType.None, true);
                    chairProfile.GetOnto(directToScreen, BedroomjLocManager.instance.pcChair);
                    break;
                case PupitreType.SC:
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreSC_fpsController, FadeType.None, true);
                    chairProfile.GetOnto(directToScreen, LabLocManager.instance.armChair);
                    break;
                case PupitreType.PC_H:
                    break;
                case PupitreType.CA:
                    if (DamLabLocManager.instance)
                    {
                        TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreCa_fpsController, FadeType.None, true);
                        chairProfile.GetOnto(directToScreen, DamLabLocManager.instance.computerChair);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs once the fade-in has covered the screen. It exits the old location's manager if the
        /// destination differs, leaves any chair unless teleporting onto one, places the player on
        /// the target object and then fades out, waiting for the location change first when there
        /// is one.
        /// </summary>
        public void OnFadeInCompleteDoTeleport(GameObject _object, FadeType _fadeType, LocationProperty _destinationLoc, bool isChair)
        {
            OnSpecificActionEnd();

            // The source location is captured before anything changes, for the exit check and the
            // fade-out decision below.
            LocationProperty sourceLocation = playedUnit.GetLocation();
            if (LocManager.HasManager(playedUnit.GetLocation()) && _destinationLoc != playedUnit.GetLocation())
            {
                LocManager.GetInLoadedList(playedUnit.GetLocation()).OnPlayerExit();
            }
            
            if(!isChair) chairProfile.Leave(true);

            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }

            // The elevator flag comes only from the target's name, so any other target counts as
            // outside the elevator.
            SetInsideElevator(_object.name == "posMonteCharge0");
            DebugLogList.LogRealPlayer("TeleportTo " + _object.name);
            Debug.DrawRay(_object.transform.forward + new Vector3(0f, 10f, 0f), Vector3.down, Color.red, 5f);

            DebugLogList.LogRealPlayer("result try pos before teleport to " + transform.position + " | camera type = " + CameraBrain.instance.realCameraType);


            if (!isChair)
            {
                Vector3 teleportPos = _object.transform.position;
                bool collisionDetected = false;

                // Up to 10 downward casts from 9 units above are made against LGModeles; each hit
                // marks a collision and picks a new spot with random integer offsets, and the
                // first miss stops the loop.
                for (int tries = 0; tries < 10; tries++)        //we only walk to points close of the original position
                {
                    if (Physics.Raycast(teleportPos + (Vector3.up * 9f), Vector3.down, out RaycastHit _hit, 9f, LayerMask.GetMask(new string[] { "LGModeles" })))
                    {
                        collisionDetected = true;

                        DebugLogList.LogRealGuides("onTeleport, collide with " + _hit.transform.gameObject.name);
                    }
                    else
                    {
                        Debug.DrawLine(teleportPos + (Vector3.up * 9f), teleportPos + (Vector3.down * 9f), Color.cyan, 2f);
                        break;
                    }

                    // Random.Range on ints excludes the maximum, so each offset is a whole number
                    // from -4 to 3.
                    teleportPos = _object.transform.position + new Vector3(UnityEngine.Random.Range(-4,4), 0f, UnityEngine.Random.Range(-4, 4));
                }

                if (collisionDetected)
                {
                    // With a collision, the nearest walkable A* node near the last tried spot is
                    // looked up, and errors are logged when it is missing or not walkable.
                    GraphNode node = AstarPath.active.GetNearest(teleportPos, NNConstraint.Walkable).node;

                    if (node == null)
                    {
                        Debug.LogError("on teleport player : nearest node not not found");
                    }
                    else if (!node.Walkable)
                    {
                        Debug.LogError("on teleport player : node has been found but it's not walkable");
                    }
                }
            }
            

            // The final position and rotation come from the target object itself.
            SetTransformPosition(_object.transform.position);
            transform.rotation = _object.transform.rotation;
            tpsCollider.ClearTpsHoveredObject_Stack_AndObject();

            if (RealWorldCanvas.instance == null) Debug.LogWarning("RealWorldCanvas.instance is NULL");
            else RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None,"",false);

            if (_object.GetComponent<AnimateOnTp>() != null) _object.GetComponent<AnimateOnTp>().DoAnimate();
            DebugLogList.LogRealPlayer("result try pos after teleport to " + transform.position + " | _fadeType = " + _fadeType);

            //if not fast tp
            if (_fadeType != FadeType.None)
            {
                // A location change with an active player starts a coroutine on GameSceneTime that
                // waits for the end of the teleport before fading out; otherwise the fade out
                // starts at once over 1.5 s. FadeType.None skips both.
                if (sourceLocation != _destinationLoc && gameObject.activeSelf)
                {
                    DebugLogList.LogRealPlayer("WAIT teleport end previousLoc = "+sourceLocation+" | destinationLoc = "+ _destinationLoc);
                    GameSceneTime.instance.StartCoroutine(TeleportManager.WaitEndTeleport_ToFadeOut(sourceLocation, _destinationLoc, _fadeType));
                }
                else FadeManager.instance.DoFadeOut(_fadeType,1.5f);
            }
        }
        public void SetTransformPosition(Vector3 transformPosition)
        {
            transform.position = transformPosition;
        }
        /// <summary>
        /// Makes a location the player's current one: exit on the old manager, new value on
        /// playedUnit, camera and exterior update, footsteps, factory detection, world type, then
        /// enter on the new manager. Restarts and none are ignored.
        /// </summary>
        public void SetLocationProperties(LocationProperty _locationProperty)
        {
            if (RAZ.restarting || _locationProperty == LocationProperty.none) return;
            // closedElevator is accepted only while the player is inside and the elevator is
            // closed or almost closed.
            if (_locationProperty == LocationProperty.closedElevator && (!isInsideElevator || !Elevator3D.Instance.IsClosedOrAlmost())) return;

            // Exit is raised while playedUnit still holds the old location, and only when the
            // location actually changes.
            if (LocManager.HasManager(playedUnit.GetLocation()) && _locationProperty != playedUnit.GetLocation())
            {
                LocManager.GetInLoadedList(playedUnit.GetLocation()).OnPlayerExit();
            }

            DebugLogList.LogRealPlayer("SetLocationProperties: " + _locationProperty);

            playedUnit.SetLocationProperty(_locationProperty);
            // The camera gets the location only when its manager is loaded, and falls back to none
            // otherwise.
            if (LocManager.GetInLoadedList(_locationProperty))
            {
                CameraBrain.instance.SetupFromLocation(_locationProperty);
                RealWorldStage.UpdateExtLoc();
            }
            else
            {
                CameraBrain.instance.SetupFromLocation(LocationProperty.none);
                RealWorldStage.UpdateExtLoc();
            }

            // Footsteps are turned back on for every location and only muted for the listed ones;
            // Outskirt also turns off the character controller.
            stepsController.footstepsEnabled = true;

            switch (_locationProperty) {
                case LocationProperty.RightSwitchBoard:
                    stepsController.footstepsEnabled = false;
                    break;
                case LocationProperty.Outskirt:
                    SetCharacterController(false);
                    stepsController.footstepsEnabled = false;
                    break;
            }

            // The cached location now equals the new one. In the three factory locations, outside
            // the elevator and with a SupercalculateurLocManager present, that location's manager
            // is told the player was detected.
            if (GetLocationCached() == LocationProperty.monteCharge_level_2 || GetLocationCached() == LocationProperty.control || GetLocationCached() == LocationProperty.monteCharge_level_0)
            {
                if (!isInsideElevator && SupercalculateurLocManager.instance != null)
                {
                    LocManager.GetInLoadedList(GetLocationCached()).OnPlayerDetected();
                }
            }

            // The world type is taken from the new location's config, so every location passed
            // here needs one.
            playedUnit.SetWorld(LocConfig.Get(GetLocationCached()).worldType);

            // The enter event is only raised when the new location's manager is loaded.
            if (LocManager.GetInLoadedList(_locationProperty)) LocManager.GetInLoadedList(_locationProperty).OnPlayerEnter();
        }
        /// <summary>
        /// Handles a click. Any blocking UI state stops it; an empty click leaves the chair or FPS
        /// zone; otherwise the hovered object is clicked, a default sound plays when it has no
        /// clip, and finally the canvas gets the click unless an overlay became visible.
        /// </summary>
        void DoClick(bool fromMouse = true)
        {
            if (VarG.modePause || CutsceneManager.IsPlayingCutscene() || PopupManager.IsTherePopupActivated() || PopupManager.IsTherePopupAnimating() || SystemWorldCanvas.IsTransitionRoomScreenVisible() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.IsAnyOverlayVisible() || FadeManager.IsFadingScreen() || JimStorySequence.IsPlaying() || KnockOutSequence.IsPlaying() || EyeCatchScreen.IsDisplayed() || RadialMenuV2.IsDisplayed() || ReadmeOverlay.IsVisible()) return;

            if (UserReportingScript.instance != null)
            {
                if (UserReportingScript.instance.UserReportForm.enabled || UserReportingScript.instance.State == UserReportingState.CreatingUserReport)
                {
                    Debug.Log("doClick locked");
                    return;
                }
            }

            // Mouse clicks are ignored in TPS, so there only keyboard clicks from Update get this
            // far.
            if (fromMouse && CameraBrain.instance.realCameraType == RealCameraType.tps) return;

            // An empty click is one with no hovered TPS object in TPS, or no hovered
            // InteractiveElement in FPS.
            if ((CameraBrain.instance.realCameraType == RealCameraType.tps && tpsCollider.tpsHoveredObject == null) ||
                (CameraBrain.instance.realCameraType == RealCameraType.fps && !InteractiveElement.lastHovered))
            {
                BanqueSonore.PlayOneShot_Menu(pointerClick);

                if (chairProfile.current != null)
                {
                    // A story constant can lock leaving the chair; a thought bubble is shown then.
                    if(StoryConstantREF.GetByEnum(StoryConstantType.leaveScChairOnClickLocked).IsOn())
                    {
                        BubbleThoughtManager.Call(BubbleT.cantLeaveChair, "", "");
                    }
                    else
                    {
                        chairProfile.Leave(true, this);     //is prime to update the player location world, without testing neigboor bounding box
                    }
                }
                else if (CameraBrain.instance.realCameraType == RealCameraType.fps && !instance.playerFpsController.enabled)
                {
                    // Fixed-interaction and fixed-look-at presets return the player to where they
                    // entered the FPS zone; other presets leave them in place.
                    if(CameraBrain.instance.fpsCamPresetType == FpsCamPresetType.fixedInteraction || CameraBrain.instance.fpsCamPresetType == FpsCamPresetType.fixedLookAt)
                    {
                        LeaveFpsZone(true);
                    }
                    else
                    {
                        LeaveFpsZone();
                    }
                }
                else
                {
                    BanqueSonore.PlayOneShot_Menu(pointerClick);
                }

                return;
            }

            if (CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                // The click is forwarded when the hovered object has an InteractiveElement; the
                // default click sound marks objects without their own clip.
                InteractiveElement _iE = tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>();

                if(_iE != null) _iE.OnThirdPersonClick();

                //play default sound when the object triggered didn't had one to say it doesn't react (a laptop without file with a story mode default script)
                if (_iE == null || _iE.audioSource == null || _iE.audioSource.clip == null){
                    BanqueSonore.PlayOneShot_Menu(pointerClick);
                }                
            }

            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                if (InteractiveElement.lastHovered) InteractiveElement.lastHovered.OnClick();

                //play default sound when the object triggered didn't had one to say it doesn't react (a laptop without file with a story mode default script)
                if (InteractiveElement.lastHovered == null || InteractiveElement.lastHovered.audioSource == null || InteractiveElement.lastHovered.audioSource.clip == null){
                    BanqueSonore.PlayOneShot_Menu(pointerClick);
                }
            }

            // An overlay opened by the object's click stops the canvas from also handling this
            // click.
            if (RealWorldCanvas.IsAnyOverlayVisible()) return;

            RealWorldCanvas.instance.OnClick();
        }
        /// <summary>
        /// Saves the current pose, switches the camera to FPS and moves the player horizontally
        /// onto _t while keeping their height: from (0, 1, 0) with _t at (5, 3, 2), the player goes
        /// to (5, 1, 2). The Cinemachine brain updates in LateUpdate for the zone and the FPS
        /// camera is snapped to the player and aimed at _fpsTarget.
        /// </summary>
        public void EnterFpsZone(Transform _t, Transform _fpsTarget, FpsCamPresetType _fpsCameraPreset, Action delegateOnQuit = null)
        {
            fpsSavePreviousPos = transform.position;
            fpsSavePreviousRot = transform.rotation;

            onQuitFpsZoneDelegate = delegateOnQuit;

            CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.LateUpdate;
            CameraBrain.instance.fpsCamPresetType = _fpsCameraPreset;

            CameraBrain.instance.SetCameraType(RealCameraType.fps, PupitreType.NONE);
            transform.position = new Vector3(_t.position.x, transform.position.y, _t.position.z);
            SetCharacterController(false);
            playerFpsController.enabled = false;

            CameraBrain.instance.fpsVCam.GetComponent<StickToRealPlayer>().DoUpdate();
            CameraBrain.instance.fpsVCam.GetComponent<MouseLookFPS>().SetLookFace(_fpsTarget);
        }
        /// <summary>
        /// Switches back to TPS, resets the camera's local rotation, restores SmartUpdate and
        /// re-enables the player FPS animator component. When repositioning, the saved pose is
        /// applied and kept; otherwise it is cleared. The quit delegate is not cleared after it
        /// runs.
        /// </summary>
        public void LeaveFpsZone(bool repositionToPreviousPos = false)
        {
            if(CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
            }
            else
            {
                Debug.LogError("should be FPS before");
            }

            CameraBrain.instance.cam.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

            playerFpsController.enabled = true;
            CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.SmartUpdate;
            
            // A saved position of exactly Vector3.zero counts as nothing saved, so no
            // repositioning happens.
            if(repositionToPreviousPos && fpsSavePreviousPos != Vector3.zero)
            {
                transform.position = fpsSavePreviousPos;
                transform.rotation = fpsSavePreviousRot;
            }
            else
            {
                fpsSavePreviousPos = Vector3.zero;
                fpsSavePreviousRot = Quaternion.identity;
            }
            
            onQuitFpsZoneDelegate?.Invoke();
        }
        /// <summary>
        /// Enables or disables the CharacterController; the log reads the value back after the
        /// change.
        /// </summary>
        public void SetCharacterController(bool onOff)
        {
            charaController.enabled = onOff;
            DebugLogList.LogRealPlayer("SetCharacterController to " + charaController.enabled);
        }
        /// <summary>
        /// NONE is refused with an error; any other type needs a pupitre of that type in the scene,
        /// whose FPS position and rotation are copied to the player.
        /// </summary>
        public void FaceInterfaceScreen(PupitreType _pupitreType)
        {
            if(_pupitreType == PupitreType.NONE)
            {
                Debug.LogError("asked to face interface screen without pupitre type");
                return;
            }

            transform.position = Pupitre.GetByPupitreType(_pupitreType).GetFpsPos();
            transform.rotation = Pupitre.GetByPupitreType(_pupitreType).GetFpsRotation();
            DebugLogList.LogRealPlayer("FacePupitre " + _pupitreType + "/ playerY =" + transform.position.y);
        }
        /// <summary>
        /// Only acts while inside the elevator or when forced, and never during a restart. A closed
        /// or almost closed elevator wins over the level; levels 0 to 3 map to ground floor, level
        /// 0, control and level 2, and any other index changes nothing.
        /// </summary>
        public void UpdateCam_FromInsideElevatorPos(int elevatorLevel, bool forced = false)
        {
            if ((!isInsideElevator && !forced) || RAZ.restarting) return;

            if (Elevator3D.Instance.IsClosedOrAlmost()) { SetLocationProperties(LocationProperty.closedElevator); return; }

            switch (elevatorLevel)
            {
                case 0:
                    SetLocationProperties(LocationProperty.monteCharge_ground_floor);
                    break;
                case 1:
                    SetLocationProperties(LocationProperty.monteCharge_level_0);
                    break;
                case 2:
                    SetLocationProperties(LocationProperty.control);
                    break;
                case 3:
                    SetLocationProperties(LocationProperty.monteCharge_level_2);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The blob shadow is on only when the location has a manager and its config asks for it.
        /// </summary>
        public void CheckBlobShadow(LocationProperty _location)
        {
            if(blobShadow)
            {
                blobShadow.SetActive(LocManager.HasManager(_location) && LocConfig.Get(_location).useBlobShadow);    //necessary for crashlytics.. but not for the final thing (may worth to do it if GenericAvatar implemented)
            }
        }
        /// <summary>
        /// Restores the player from save data and needs instance to be set. A matching saved chair
        /// puts the player on it and waits for the camera; otherwise the pupitre cam is cleared and
        /// the player teleports to the saved location, with position and rotation overridden when
        /// present.
        /// </summary>
        public static void LoadFromGameSave(RealPlayerData data)
        {
            instance.isInsideElevator = (data.isInEv != 0);

            if (data.chairUniqueID != "")
            {
                foreach (InteractiveElement _iE in FindObjectsOfType<InteractiveElement>())
                {
                    if (_iE.UUID == data.chairUniqueID)
                    {
                        instance.chairProfile.GetOnto(data.camIsPupitre, _iE.GetComponent<Chair>());
                        instance.StartCoroutine(instance.WaitToConfirmCam(data));
                        return;
                    }
                }
            }
            
            CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
            Debug.Log("load RealPlayer ask teleport to " + (LocationProperty)data.lc);
            instance.TeleportTo((LocationProperty)data.lc, FadeType.None);
            // Vector3.zero and Quaternion.identity count as unset, so a save at exactly the origin
            // keeps the teleport position.
            if (data.pos != Vector3.zero) instance.transform.position = data.pos;
            if (data.rot != Quaternion.identity) instance.transform.rotation = data.rot;

            instance.TryEnableLatestController_vCam();

            instance.animStates.LoadFromGameSave(data);
        }


        /// <summary>
        /// Waits at the end of each frame until no skinned meshes are still loading, then applies
        /// the saved camera. camType -1 stops with no change; for camType 0 the location is entered
        /// first when no interface cam is in use, and the pupitre cam is switched off again when
        /// one is in use after SetCameraType.
        /// </summary>
        IEnumerator WaitToConfirmCam(RealPlayerData data)
        {
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (data.camType == -1) yield break;

            //load RealPlayer camera from save
            if (data.camType == 0 && !Pupitre.IsUsingInterfaceCam())
            {
                LocManager.GetInLoadedList((LocationProperty)data.lc).OnPlayerEnter();
                SetLocationProperties((LocationProperty)data.lc);
            }

            CameraBrain.instance.SetCameraType((RealCameraType)data.camType, (PupitreType)data.camPupitreType);

            //force tps if playerFPS on pupitre screen
            if (data.camType == 0 && Pupitre.IsUsingInterfaceCam())
            {
                CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
            }
        }
        /// <summary>
        /// Returns -1, 0 or 1 from the custom or arrow keys; up is checked first, so holding up and
        /// down returns 1.
        /// </summary>
        public static float GetVerticalInput()
        {
            float value = 0f;
            if (Input.GetKey(KeyboardInputs.keyUp) || Input.GetKey(KeyCode.UpArrow)) value++;
            else if (Input.GetKey(KeyboardInputs.keyDown) || Input.GetKey(KeyCode.DownArrow)) value--;
            return value;
        }
        /// <summary>
        /// Same scheme as the vertical axis; right is checked first, so holding both returns 1.
        /// </summary>
        public static float GetHorizontalInput()
        {
            float value = 0f;
            if (Input.GetKey(KeyboardInputs.keyRight) || Input.GetKey(KeyCode.RightArrow)) value++;
            else if (Input.GetKey(KeyboardInputs.keyLeft) || Input.GetKey(KeyCode.LeftArrow)) value--;
            return value;
        }
    }
}
