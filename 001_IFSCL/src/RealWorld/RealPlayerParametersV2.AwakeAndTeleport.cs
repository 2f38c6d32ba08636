/*
 * Drives the real-world player object: it sets up the player singleton, moves the player during
 * teleports, and routes clicks. Awake registers the first instance, destroys any later duplicate,
 * then disables the component and, outside the test scene, deactivates the object until it is
 * reactivated. Static hooks called when overlays, popups or info screens hide or show turn the
 * controller virtual camera and mouse look off or on through the shared `instance`.
 * OnFadeInCompleteDoTeleport runs once a fade-in has covered the screen: it leaves the old
 * location, moves the player, and starts the fade-out. DoClick sends a click to whatever the
 * active first- or third-person camera has hovered.
 */
using Beebyte.Obfuscator;
using Cinemachine;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Save;
using IFSCL.UI;
using Pathfinding;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public partial class RealPlayerParametersV2 : MonoBehaviour
    {
        /// <summary>
        /// Picks the location properties from the elevator level, unless the cage is closed.
        /// Without `forced` it does nothing while the player is outside the elevator, and it never
        /// runs while a restart is in progress.
        /// </summary>
        public void UpdateCam_FromInsideElevatorPos(int elevatorLevel, bool forced = false)
        {
            if ((!forced && !isInsideElevator) || RAZ.restarting)
            {
                return;
            }

            // A closed or nearly closed cage takes priority over the level, so the cage view is
            // used whatever floor it is on.
            if (Elevator3D.Instance.IsClosedOrAlmost())
            {
                SetLocationProperties(LocationProperty.monteCharge_cage);
                return;
            }

            // Level n uses the entry one floor name below its number: level 2 gives
            // monteCharge_level_1 and level 0 gives the ground floor. Values outside 0–3 match no
            // case and leave the location unchanged.
            switch (elevatorLevel)
            {
                case 0: SetLocationProperties(LocationProperty.monteCharge_ground_floor); break;
                case 1: SetLocationProperties(LocationProperty.monteCharge_level_0); break;
                case 2: SetLocationProperties(LocationProperty.monteCharge_level_1); break;
                case 3: SetLocationProperties(LocationProperty.monteCharge_level_2); break;
            }
        }

        /// <summary>
        /// The collider is expected to be disabled in the editor, so an enabled one is logged as an
        /// error. It is then enabled here in either case, so at runtime it is always on.
        /// </summary>
        public void Awake()
        {
            if (GetComponent<CapsuleCollider>().enabled)
            {
                Debug.LogError("CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)");
            }
            GetComponent<CapsuleCollider>().enabled = true;

            Debug.Log("Awake RealPlayerParams in scene: " + SceneManager.GetActiveScene().name);

            //singleton pattern
            if (Application.isPlaying && instance != null)
            {
                // The duplicate destroys its own GameObject and returns before it can overwrite
                // `instance`, so the first player registered stays the singleton.
                Debug.Log("instance does already exists, we delete this");
                Destroy(gameObject);
                return;
            }

            instance = this;

            if (atkFeedbackRing == null)
            {
                Debug.LogError("atkFeedbackRing of gameObject " + gameObject.name + " is NULL (cloud build might need clean slate and library reimport)");
            }
            else
            {
                atkFeedbackRing.gameObject.SetActive(false);
            }

            if (stillSpawnBase == null)
            {
                Debug.LogError("stillSpawnBase gameObject " + gameObject.name + " is NULL (cloud build might need clean slate and library reimport)");
            }
            else
            {
                // The spawn base stays visible only in the dedicated player test scene.
                if (gameObject.scene.name != "TestScene_RealPlayer")
                    stillSpawnBase.SetActive(false);
            }

            LoadingScreen.SetTextFromGameScene("awake realPlayer");
            LoadingScreen.SetTextFromGameSceneOk("awake realPlayer");



            // GetComponentsInChildren also returns this object's own transform. Only the first
            // transform named "default" is destroyed, because the break ends the search.
            Transform[] tt = GetComponentsInChildren<Transform>();
            for (int i = 0; i < tt.Length; i++)
            {
                if (tt[i].name == "default")
                {
                    Destroy(tt[i].gameObject);
                    break;
                }
            }
            if (fpsController != null)
            {
                fpsController.enabled = false;
            }

            CameraBrain.ClearFpsVcam(ExtractFpsCam());


            // `instance` is `this` here, so this disables the component itself. The test scene
            // returns before deactivation; every other scene leaves the whole player inactive.
            instance.enabled = false;
            if (gameObject.scene.name == "TestScene_RealPlayer")
                return;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Does nothing when no player exists. Otherwise it turns off the controller virtual camera
        /// and mouse look so the overlay gets the input.
        /// </summary>
        public static void OnInteractionOverlayDisplayed()
        {
            if (instance)
            {
                instance.DisableCurrentController_vCam();
            }
            if (instance)
            {
                CameraBrain.DisableMouseLook();
            }
        }

        /// <summary>
        /// The save flag records the sitting state for later saving. With `direct`, the state is
        /// played at normalized time 1, which jumps straight to the end pose instead of animating
        /// into it.
        /// </summary>
        public void PlaySittingChair(bool direct)
        {
            animator.SetBool(SittingChair, true);
            saveAnimBool_sittingChair = true;
            if (direct)
                animator.Play("SittingChair", -1, 1);
        }

        /// <summary>
        /// Waits 2.5 seconds, then reapplies the saved camera type only when it differs from the
        /// current one. A negative camType or a NONE pupitre type counts as having no valid saved
        /// value, and the coroutine stops without changing the camera.
        /// </summary>
        public IEnumerator WaitToConfirmCam(IFSCL.Save.RealPlayerData data)
        {
            yield return new WaitForSeconds(2.5f);
            if (CameraBrain.instance.realCameraType == (RealCameraType)data.camType && CameraBrain.instance.realPupitreType == (PupitreType)data.camPupitreType)
                yield break;
            if (data.camType < 0 || (PupitreType)data.camPupitreType == PupitreType.NONE)
            {
                yield break;
            }
            CameraBrain.instance.SetCameraType((RealCameraType)data.camType, (PupitreType)data.camPupitreType);
        }

        public void OnKnockedOutComplete()
        {
            // The location is read before any teleport below, so both branches use the location
            // where the player was knocked out.
            var loc = LocManager.GetInLoadedList(GetLocationCached(), false);
            if (LocationBoundingBox.IsInsideElevator(transform.position))
            {
                Debug.Log("knocked out in open elevator, teleporting to inside structure to avoid ally LW being stuck inside");
                // When knocked out inside the elevator, the player is first moved to the objective
                // object of that location. The knock-out wall teleport below may then move the
                // player again.
                TeleportManager.TeleportToObject(RealObjectif.GetByLocation(loc.locConfig.location, false).gameObject, FadeType.None, false, CableType.none);
            }

            // With a knock-out wall the player lies at the first wall entry. Without one the
            // player stays in place; both branches set Unconscious.
            if (loc.HasKnockOutWall())
            {
                TeleportManager.TeleportToObject(loc.knockOutWall[0], FadeType.None, false, CableType.none);
                animator.SetBool(Unconscious, true);
            }
            else
            {
                animator.SetBool(Unconscious, true);
            }
        }

        /// <summary>
        /// Restores the controller camera only when neither a cutscene nor the knock-out sequence
        /// is playing, because those own the camera while they run.
        /// </summary>
        public static void OnHidePopup()
        {
            if (instance == null)
                return;
            if (!CutsceneManager.IsPlayingCutscene() && !KnockOutSequence.IsPlaying())
            {
                instance.TryEnableLatestController_vCam();
            }
        }

        /// <summary>
        /// The cursor check runs even when no player instance exists.
        /// </summary>
        public static void OnHideInteractionOverlay()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
                CameraBrain.EnableMouseLook();
            }
            CursorManager.Check();
        }

        public static void OnHideInfoScreen()
        {
            if (instance)
            {
                instance.TryEnableLatestController_vCam();
            }
        }

        /// <summary>
        /// Even a call with `true` ends up disabling third-person control while the last controller
        /// was first-person, a specific action is running, or a talk or diary-writing sequence is
        /// playing.
        /// </summary>
        public void SetTpsUserControl(bool onOff)
        {
            if (tpsUserControl == null)
                return;
            if (latestKnownControllerType == ControllerType.fps || specificAction != SpecificPlayerAction.none || DynamicTalkSequence.IsPlaying() || DiaryWritingSequence.IsPlaying())
            {
                DebugLogList.LogRealPlayer("SetTpsUserControl forced false");
                tpsUserControl.enabled = false;
            }
            else
            {
                DebugLogList.LogRealPlayer("SetTpsUserControl " + onOff.ToString());
                tpsUserControl.enabled = onOff;
            }

        }

        /// <summary>
        /// Entering the elevator parents the player to the elevator so it moves with the cage.
        /// Leaving parents it back to the stage and notifies the elevator location manager. The
        /// reparenting runs even when the flag did not change.
        /// </summary>
        public void SetInsideElevator(bool onOff)
        {
            //dont allow something on mainMenu for example

            if (!Application.isPlaying || (QuickScene.instance != null))
                return;

            if (isInsideElevator != onOff)
            {
                DebugLogList.LogRealPlayer("setInsideElevator " + onOff.ToString());
                isInsideElevator = onOff;
            }

            if (onOff)
            {
                transform.SetParent(Elevator3D.Instance.transform);
                return;
            }

            transform.SetParent(RealWorldStage.instance.transform);

            if (ElevatorLocManager.instance)
            {
                ElevatorLocManager.instance.OnLeavingElevator();
            }
        }

        /// <summary>
        /// A shorthand that always applies the costume to the jeremie character base.
        /// </summary>
        public void SetCostume(CostumeType _costumeType, UnityEngine.Events.UnityAction onComplete = null)
        {
            SetCostume(CharacterBase.jeremie, _costumeType, onComplete);
        }


        public void DoLookAt(Transform t)
        {
            lookAt.Target = t;
            lookAt.active = true;
        }


        /// <summary>
        /// The animator state name comes from the enum's name, so each BaseAnimPauses value must
        /// match a state of that name.
        /// </summary>
        public void OnWorkingSequenceStarts(BaseAnimPauses animToPlay, GameObject gb)
        {

            TeleportManager.TeleportToObject(gb, FadeType.None, false, CableType.none);
            animator.Play(animToPlay.ToString());
            DisableCurrentController_vCam();
        }

        public void InitialiserLifeForm()
        {
            // The life form is created as a child of the player and initialised with the id
            // "player".
            var go = Instantiate(GameSceneData.instance.elevatorLifeFormPrefab, transform);
            go.GetComponent<LifeFormElevator2D>().Init("player");
        }

        /// <summary>
        /// Called once the fade-in has finished, so the jump happens off-screen. The order matters:
        /// the location manager is notified of the exit while the player is still there, and the
        /// chair is left before the move. Only a change of location fires OnPlayerExit.
        /// </summary>
        public void OnFadeInCompleteDoTeleport(GameObject _object, FadeType _fadeType, LocationProperty _destinationLoc, bool isChair)
        {
            OnSpecificActionEnd();
            LocationProperty previousLoc = playedUnit.GetLocation(false);
            if (LocManager.HasManager(playedUnit.GetLocation(false)) && _destinationLoc != playedUnit.GetLocation(false))
            {
                LocManager.GetInLoadedList(playedUnit.GetLocation(false), false).OnPlayerExit();
            }

            if (!isChair)
                LeaveChair(true, false);

            //on clear velocity for noPhysics playerRéel
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

            // Only the object named posMonteCharge0 counts as being inside the elevator. Any other
            // destination takes the player out of it, which also reparents the player to the
            // stage.
            SetInsideElevator(_object.name == "posMonteCharge0");
            DebugLogList.LogRealPlayer("TeleportTo " + _object.name);

            if (_object.name == "obj_dormBoys_from_dormGF")
            {
                DormLocManager.instanceBoys.doubleDoor.GetComponent<Animator>().Play("DoubleDoorAnimate", -1, 0f);
            }

            Debug.DrawRay(_object.transform.forward + new Vector3(0f, 10f, 0f), Vector3.down, Color.red, 5f);
            DebugLogList.LogRealPlayer("result try pos before teleport to " + transform.position.ToString() + " | camera type = " + CameraBrain.instance.realCameraType.ToString());

            if (!isChair)
            {
                Vector3 tryPos = _object.transform.position;
                bool collided = false;
                // Tries up to 10 points by casting 9 units down from 9 units above, against the
                // LGModeles layer. A hit marks the spot as taken. The integer Random.Range
                // excludes its upper bound, so each offset is between -4 and 3 units, for example
                // (3, 0, -4) from the target.
                for (int attempt = 0; attempt < 10; attempt++)
                {
                    RaycastHit hit;
                    if (Physics.Raycast(tryPos + Vector3.up * 9f, Vector3.down, out hit, 9f, LayerMask.GetMask("LGModeles")))
                    {
                        collided = true;
                        DebugLogList.LogRealGuides("onTeleport, collide with " + hit.transform.gameObject.name);
                    }
                    else
                    {
                        Debug.DrawLine(tryPos + Vector3.up * 9f, tryPos + Vector3.down * 9f, Color.cyan, 2f);
                        break;
                    }

                    // The last attempt (attempt 9) draws no new offset. It logs that no free spot
                    // was found and leaves `collided` true.
                    if (attempt < 9)
                    {
                        tryPos = _object.transform.position + new Vector3(UnityEngine.Random.Range(-4, 4), 0f, UnityEngine.Random.Range(-4, 4));
                    }
                    else
                    {
                        Debug.DrawLine(tryPos + Vector3.up * 9f, tryPos + Vector3.down * 9f, Color.red, 2f);
                        Debug.LogError(name + " tried 10xtimes to find a pos without characterColision but cannot be found");
                        break;
                    }
                }

                // When a blocked spot was found, the nearest A* graph node to the last probed
                // point is checked. A missing or unwalkable node is only logged.
                if (collided)
                {
                    GraphNode nearestNode = AstarPath.active.GetNearest(tryPos, NNConstraint.Default).node;
                    if (nearestNode == null)
                        Debug.LogError("on teleport player : nearest node not not found");
                    else if (!nearestNode.Walkable)
                        Debug.LogError("on teleport player : node has been found but it's not walkable");
                }
            }

            // The player is placed exactly on the target's position and rotation, not on the
            // probed point. Hovered objects are then cleared, because the old ones no longer apply
            // at the new place.
            transform.position = _object.transform.position;
            transform.rotation = _object.transform.rotation;
            tpsCollider.ClearTpsHoveredObject_Stack_AndObject();

            if (RealWorldCanvas.instance == null)
                Debug.LogWarning("RealWorldCanvas.instance is NULL");
            else
                RealWorldCanvas.instance.SetPointerStyle(PointerStyle.None, "", false);

            DebugLogList.LogRealPlayer("result try pos after teleport to " + transform.position.ToString() + " | _fadeType = " + _fadeType.ToString());

            // FadeType.None needs no fade-out. When the location changes and the player is active,
            // a coroutine on GameSceneTime waits for the teleport to finish before fading out.
            // Otherwise the screen fades out here over 1.5 seconds.
            if (_fadeType != FadeType.None)
            {
                if (previousLoc != _destinationLoc && gameObject.activeSelf)
                {
                    DebugLogList.LogRealPlayer("WAIT teleport end previousLoc = " + previousLoc.ToString() + " | destinationLoc = " + _destinationLoc.ToString());
                    GameSceneTime.instance.StartCoroutine(TeleportManager.WaitEndTeleport_ToFadeOut(previousLoc, _destinationLoc, _fadeType));
                    return;
                }
                FadeManager.instance.DoFadeOut(_fadeType, 1.5f, null, 0.05f);
            }
        }

        /// <summary>
        /// Returns none when the played unit has not been set yet, and reports this as a critical
        /// message.
        /// </summary>
        public LocationProperty GetLocationCached()
        {
            if (playedUnit == null)
            {
                MSG.AffCriticalInfo("playedUnit not yet set");
                return LocationProperty.none;
            }
            return playedUnit.GetLocation(false);
        }

        /// <summary>
        /// Any pause, cutscene, popup, transition, overlay, fade, knock-out or menu state swallows
        /// the click. So does an open user-report form or one still being created.
        /// </summary>
        public void DoClick(bool fromMouse)
        {
            if (VarG.modePause || CutsceneManager.IsPlayingCutscene() || PopupManager.IsTherePopupActivated(false) || PopupManager.IsTherePopupAnimating()
                || SystemWorldCanvas.IsTransitionRoomScreenVisible() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.IsAnyOverlayVisible()
                || FadeManager.IsFadingScreen() || KnockOutSequence.IsPlaying() || EyeCatchScreen.IsDisplayed() || RadialMenuV2.IsDisplayed() || ReadmeOverlay.IsVisible())
                return;

            if (UserReportingScript.instance != null)
            {
                if (UserReportingScript.instance.UserReportForm.enabled || UserReportingScript.instance.State == UserReportingState.CreatingUserReport)
                {
                    Debug.Log("doClick locked");
                    return;
                }
            }

            // In third person only non-mouse clicks are handled; mouse clicks are dropped.
            if (fromMouse && CameraBrain.instance.realCameraType == RealCameraType.tps)
                return;

            // The case where nothing is hovered in the active view: the click leaves the chair
            // unless a story constant locks it, or leaves the first-person zone while the
            // first-person animator is disabled.
            if ((CameraBrain.instance.realCameraType == RealCameraType.tps && tpsCollider.tpsHoveredObject == null)
                || (CameraBrain.instance.realCameraType == RealCameraType.fps && !InteractiveElement.lastHovered))
            {
                BanqueSonore.PlayOneShot_Menu(pointerClick);
                if (currentChair != null)
                {
                    if (StoryConstantREF.GetByEnum(StoryConstantType.leaveScChairOnClickLocked).IsOn())
                    {
                        BubbleThoughtManager.Call(BubbleT.cantLeaveChair, "", "");
                        return;
                    }
                    LeaveChair(true, true);
                    return;
                }
                if (CameraBrain.instance.realCameraType == RealCameraType.fps && !playerAnimator_FPS.enabled)
                {
                    LeaveFpsZone();
                    return;
                }
                BanqueSonore.PlayOneShot_Menu(pointerClick);
                return;
            }

            // Otherwise the click goes to the hovered element: in third person through its
            // InteractiveElement component, if it has one, and in first person through the last
            // hovered element.
            if (CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                BanqueSonore.PlayOneShot_Menu(pointerClick);
                if (tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>())
                    tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>().OnThirdPersonClick();
            }
            else if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                BanqueSonore.PlayOneShot_Menu(pointerClick);
                if (InteractiveElement.lastHovered)
                    InteractiveElement.lastHovered.OnClick();
            }

            // The element's click may have opened an overlay, so the check is repeated before the
            // canvas receives the click.
            if (RealWorldCanvas.IsAnyOverlayVisible())
                return;
            RealWorldCanvas.instance.OnClick();
        }
    }
}
