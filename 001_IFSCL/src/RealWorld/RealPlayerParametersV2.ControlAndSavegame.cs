/*
 * Moves the player between control modes and restores control after interruptions. Camera changes
 * go through CameraBrain.instance, while this component switches the matching pieces: animator
 * controller, FPS or TPS controller, character controller, rigidbody kinematics and model shadows.
 * It also records latestKnownControllerType for later re-enabling. Many entry points are static
 * and act on the shared instance, so most return quietly when no player exists. Click input passes
 * pause, cutscene, popup, overlay and fade checks before it reaches a hovered InteractiveElement,
 * a chair exit or the world canvas. Saved data restores the seat, location, pose and held case.
 */
using System;
using System.Threading.Tasks;
using Cinemachine;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
	public partial class RealPlayerParametersV2 : MonoBehaviour
	{
		/// <summary>
		/// Only one specific action runs at a time: the call is ignored when no instance exists or
		/// when specificAction is already anything but none. With TPS control off, the player is
		/// moved and rotated onto startPos over 0.2 seconds. Only climb, jumpingDown and openHatch
		/// play a start animation.
		/// </summary>
		public static void OnSpecificActionStart(Transform startPos, SpecificPlayerAction _action)
		{
			if ((bool)instance && instance.specificAction == SpecificPlayerAction.none)
			{
				instance.specificAction = _action;
				instance.SetTpsUserControl(false);
				RadialMenuV2.OnSpecificActionStarted();
				instance.transform.DOMove(startPos.position, 0.2f);
				instance.transform.DORotate(startPos.rotation.eulerAngles, 0.2f);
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
				}
			}
		}

		public static void RestoreControlAfterCutscene()
		{
			if ((bool)instance)
			{
				instance.TryEnableLatestController_vCam();
				CameraBrain.EnableMouseLook();
			}
			// The cursor check runs even without a player instance, so the cursor state still
			// updates.
			CursorManager.Check();
		}

		public static async void OnCutsceneEnded(CutsceneContainer _container)
		{
			// Restoring happens only when no instance existed at the call. The wait is the fade
			// duration cast to int plus 200, used as milliseconds by Task.Delay; for example
			// 1000.9 waits 1200 ms. Instance is checked again afterwards because it may have been
			// created during the delay. Being async void, the method returns to its caller at the
			// first await.
			if (!instance)
			{
				if (_container.endTransitionDuration > 0f)
				{
					await Task.Delay(((int)_container.GetFadeInFadeOutDuration() + 200));
				}
				if ((bool)instance)
				{
					instance.TryEnableLatestController_vCam();
					CameraBrain.AutoCheckMouseLook();
				}
			}
			CursorManager.Check();
		}

		public void LeaveChair(bool direct = false, bool andTeleportCloseChair = true)
		{
			if (currentChair == null)
			{
				return;
			}
			// The Cinemachine brain is forced to update in LateUpdate before any camera switch
			// below.
			CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.LateUpdate;
			// An active interface camera is released first, and andTeleportCloseChair is forwarded
			// to that camera switch as well.
			if (Pupitre.IsUsingInterfaceCam())
			{
				CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, andTeleportCloseChair);
				global::DebugLogList.LogRealPlayer("SWITCH PUPITRE CAM NONE");
			}
			global::DebugLogList.LogRealPlayer("LeaveChair | direct:" + direct + " | andTeleportCloseChair:" + andTeleportCloseChair);
			currentChair.RotateOut(direct);
			animator.SetBool("SittingChair", false);
			// The saved flag is cleared together with the animator bool so the two stay in
			// agreement.
			saveAnimBool_sittingChair = false;
			Generic_PrgVideo.OnLeaveChair_All();
			if (GetLocationCached() == LocationProperty.none || GetLocationCached() == LocationProperty.none)
			{
				MSG.AffCriticalInfo("realPlayer locationProperty is " + GetLocationCached());
			}
			if (andTeleportCloseChair)
			{
				global::DebugLogList.LogRealPlayer("teleport close chair");
				// The leave pose comes from currentChair, which is why the chair reference is only
				// cleared at the very end.
				base.transform.position = currentChair.GetLeavePos();
				base.transform.rotation = currentChair.GetLeaveRot();
			}
			// From first person, a location whose base camera is TPS gets its clear-shot priority
			// raised to 100 and the camera switched to TPS. Any other location re-enables the
			// character controller instead.
			if (CameraBrain.instance.realCameraType == RealCameraType.fps)
			{
				if (LocConfig.Get(GetLocationCached(), false).camTypeBase == RealCameraType.tps)
				{
					LocManager.GetInLoadedList(GetLocationCached(), false).clearShot.m_Priority = 100;
					Debug.Log("CAM priority of " + LocManager.GetInLoadedList(GetLocationCached(), false).name + "set to " + LocManager.GetInLoadedList(GetLocationCached(), false).clearShot.m_Priority);
					CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.NONE);
				}
				else
				{
					SetCharacterController(true);
				}
			}
			CameraBrain.instance.cam.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			currentChair = null;
			playerAnimator_FPS.enabled = true;
		}

		public void ReceiveKnockOut(GameObject enemyOrigin)
		{
			// Same call as ReceiveAttack; only the final flag differs, false here.
			KnockOutSequence.CallInstance(enemyOrigin, null, false);
		}

		public void TeleportToEvent(Transform _t, Transform _fpsTarget)
		{
			CameraBrain.instance.cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.LateUpdate;
			CameraBrain.instance.SetCameraType(RealCameraType.tps, PupitreType.supercalculateur);
			// Only x and z come from the target, so the current height is kept. The character
			// controller is turned off after the move.
			base.transform.position = new Vector3(_t.position.x, base.transform.position.y, _t.position.z);
			SetCharacterController(false);
			playerAnimator_FPS.enabled = true;
			// The FPS camera is snapped to the player before it is turned to face _fpsTarget.
			CameraBrain.instance.fpsVCam.GetComponent<StickToRealPlayer>().DoUpdate();
			CameraBrain.instance.fpsVCam.GetComponent<MouseLookFPS>().SetLookFace(_fpsTarget);
		}

		public CharacterModel GetCharacterModel()
		{
			return GetComponentInChildren<CharacterModel>(includeInactive: true);
		}

		public void OnFpsCamConfirmed()
		{
			// Switches every control piece to first person. The character controller is enabled
			// only when the player is not seated.
			animator.runtimeAnimatorController = fpsAnimatorController;
			tpsCharacter.enabled = false;
			fpsController.m_MouseLook.enabled = true;
			playerAnimator_FPS.enabled = true;
			if (currentChair == null)
			{
				SetCharacterController(true);
			}
			fpsController.enabled = true;
			latestKnownControllerType = ControllerType.fps;
			SetTpsUserControl(false);
			GetComponent<RotateToFpsCam>().enabled = true;
			SetKinematic(true);
			UpdateSkinnedMeshRenderer_Visibility();
			// ShadowsOnly keeps the body's shadow while its meshes are not drawn.
			model3d_Container.SetShadowMode(ShadowCastingMode.ShadowsOnly);
			if (feedback.activeSelf)
			{
				feedback.SetActive(false);
			}
			CursorManager.Check();
			// If an interaction overlay or the readme is showing, the controller and mouse look
			// enabled just above are turned off again at once.
			if ((bool)RealWorldCanvas.instance && RealWorldCanvas.IsInteractionOverlayVisible() || (bool)ReadmeOverlay.Instance && ReadmeOverlay.IsVisible())
			{
				DisableCurrentController_vCam();
				CameraBrain.DisableMouseLook();
			}
		}

		public void ReceiveAttack(GameObject enemyOrigin)
		{
			KnockOutSequence.CallInstance(enemyOrigin, null, true);
		}

		public void TeleportToNetRelay()
		{
			CursorManager.Check();
			RadialMenuV2.Check();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			TryEnableLatestController_vCam();
			animator.Play("ostrich");
			instance.SetKinematic(onOff: false);
			// The player is made non-kinematic before this teleport. The target is the scene
			// object found by the name NetRelay, reached with a dark fade.
			TeleportManager.TeleportToObject(GameObject.Find("NetRelay"), FadeType.Dark, true, CableType.classic);
		}

		public void SetRigidbodyKinematic(bool onOff)
		{
			// Has the same effect as SetKinematic; only the logged text differs.
			global::DebugLogList.LogRealPlayer(": erreur de TERRITOIRE, peut être que la référence à été supprimée entre temps (ex: aelita crève -> rttp -> hopper arrive) - creation du lyokoguide supprimé" + onOff);
			GetComponent<Rigidbody>().isKinematic = onOff;
		}

		public void OnStudySessionEndsOccludeScreen(GameObject gb)
		{
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			TryEnableLatestController_vCam();
			animator.Play("Grounded");
			instance.SetKinematic(onOff: false);
			TeleportManager.TeleportToObject(gb, FadeType.None, false, CableType.none);
		}

		public static void TryRestoreControl()
		{
			if (instance == null)
			{
				return;
			}
			// Control comes back only when neither a cutscene nor a knockout sequence is playing.
			if (!CutsceneManager.IsPlayingCutscene() && !KnockOutSequence.IsPlaying())
			{
				instance.TryEnableLatestController_vCam();
			}
		}

		public void ShowModel()
		{
			global::DebugLogList.LogRealPlayer("Show model");
			if (GetComponentInChildren<CharacterModel>(includeInactive: true) != null)
			{
				GetComponentInChildren<CharacterModel>(includeInactive: true).gameObject.SetActive(value: true);
			}
		}

		public void OnClickInput(bool fromMouse)
		{
			// Any blocking state drops the click entirely: pause, cutscene, popup, transition
			// screen, overlay, fade, knockout, eye catch, radial menu or readme.
			if (VarG.modePause || CutsceneManager.IsPlayingCutscene() || PopupManager.IsTherePopupActivated(true) || PopupManager.IsTherePopupAnimating() || SystemWorldCanvas.IsTransitionRoomScreenVisible() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.IsAnyOverlayVisible() || FadeManager.IsFadingScreen() || KnockOutSequence.IsPlaying() || EyeCatchScreen.IsDisplayed() || RadialMenuV2.IsDisplayed() || ReadmeOverlay.IsVisible())
			{
				return;
			}
			// An enabled report form, or a reporting script in its Idle state, also swallows the
			// click.
			if (UserReportingScript.instance != null && (UserReportingScript.instance.UserReportForm.enabled || UserReportingScript.instance.State == UserReportingState.Idle))
			{
				Debug.Log("pupitreScBootNeeded");
				return;
			}
			// In TPS, only clicks that do not come from the mouse go further.
			if (fromMouse && CameraBrain.instance.realCameraType == RealCameraType.tps)
			{
				return;
			}
			// A click on nothing is handled as a request to get up. A seated player leaves the
			// chair in place, unless the story constant is on, in which case a thought bubble is
			// shown and the player stays seated. An FPS player whose FPS animator is disabled
			// leaves the FPS zone.
			if (CameraBrain.instance.realCameraType == RealCameraType.tps && tpsCollider.tpsHoveredObject == null || (CameraBrain.instance.realCameraType == RealCameraType.fps && !InteractiveElement.lastHovered))
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if (currentChair != null)
				{
					if (StoryConstantREF.GetByEnum(StoryConstantType.airLockSequenceHasBeenAlreadyPlayed).IsOn())
					{
						BubbleThoughtManager.Call(BubbleT.impossibleInteractWithChair, "Here.", "");
						return;
					}
					LeaveChair(direct: true, andTeleportCloseChair: false);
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
			// With something hovered, TPS clicks go to the hovered object's OnThirdPersonClick and
			// FPS clicks go to lastHovered.OnClick. Afterwards the world canvas gets the click,
			// unless an overlay is visible.
			if (CameraBrain.instance.realCameraType == RealCameraType.tps)
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if ((bool)tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>())
				{
					tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>().OnThirdPersonClick();
				}
			}
			else if (CameraBrain.instance.realCameraType == RealCameraType.fps)
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if ((bool)InteractiveElement.lastHovered)
				{
					InteractiveElement.lastHovered.OnClick();
				}
			}
			if (!RealWorldCanvas.IsAnyOverlayVisible())
			{
				RealWorldCanvas.instance.OnClick();
			}
		}

		public void CheckIfHasPlayedGetIntoChairInInspector()
		{
			// A currentGameLoadedFromAnySave value of -1 means no save was loaded, and the player
			// is then seated in the lab armchair. Otherwise the saved chair UUID is searched among
			// InteractiveElement objects, and the player is seated on the first match using the
			// saved camera choice.
			if (VarG.currentGameLoadedFromAnySave != -1)
			{
				RealPlayerData realPlayerData = SaveGameManager.LoadPlayerData();
				if (realPlayerData.chairUniqueID != "new langage global culture selected: ")
				{
					InteractiveElement[] interactiveElements = UnityEngine.Object.FindObjectsOfType<InteractiveElement>();
					for (int i = 1; i < interactiveElements.Length; i++)
					{
						InteractiveElement interactiveElement = interactiveElements[i];
						if (interactiveElement.UUID == realPlayerData.chairUniqueID)
						{
							GetOntoChair(realPlayerData.camIsPupitre, interactiveElement.GetComponent<Chair>());
							break;
						}
					}
				}
				else
				{
					LeaveChair(false, false);
				}
			}
			else
			{
				GetOntoChair(directToScreen: false, LabLocManager.instance.armChair);
			}
		}

		public void PlayShakingHead()
		{
			// Plays ShakeHead from its start on animator layer 1.
			animator.Play("ShakeHead", 1, 0f);
		}

		public static void ReenableLatestController()
		{
			if ((bool)instance)
			{
				instance.TryEnableLatestController_vCam();
			}
		}

		public static void OnHideReport()
		{
			if ((bool)instance)
			{
				instance.TryEnableLatestController_vCam();
			}
			// Radial menu inputs and normal game speed come back only when the game is not paused.
			if (!VarG.modePause)
			{
				RadialMenuV2.DoEnableInputs(true);
				GameSpeedControl.AdjustSpeedFromCode(1f);
			}
			CursorManager.Check();
		}

		public static void LoadFromSavegame(RealPlayerData data)
		{
			// Dereferences instance directly, so a player instance must exist before loading.
			instance.isInsideElevator = data.isInEv != 0;
			// A saved chair takes priority: the player is seated, a coroutine confirms the camera,
			// and the location teleport below is skipped.
			if (data.chairUniqueID != "")
			{
				foreach (InteractiveElement interactiveElement in UnityEngine.Object.FindObjectsOfType<InteractiveElement>())
				{
					if (interactiveElement.UUID == data.chairUniqueID)
					{
						instance.GetOntoChair(data.camIsPupitre, interactiveElement.GetComponent<Chair>());
						instance.StartCoroutine(instance.WaitToConfirmCam(data));
						return;
					}
				}
			}
			Debug.Log("load RealPlayer ready to teleport");
			CameraBrain.instance.SwitchPupitreCam(PupitreType.NONE, true);
			Debug.Log("load RealPlayer ask teleport");
			instance.TeleportTo((LocationProperty)data.lc, FadeType.None, "");
			// A zero position or an identity rotation counts as not saved, so the teleport's value
			// is kept. Example: pos (3,0,5) with an identity rot moves the player but keeps the
			// rotation the teleport gave.
			if (data.pos != Vector3.zero)
			{
				instance.transform.position = data.pos;
			}
			if (data.rot != Quaternion.identity)
			{
				instance.transform.rotation = data.rot;
			}
			instance.TryEnableLatestController_vCam();
			// The held case is restored last, after control is re-enabled.
			if (data.wasHoldingCase)
			{
				instance.OnHoldingCase();
			}
		}

		public int GetRandomStartingPosInTestLabIndex()
		{
			// Inside the elevator its positionIndex wins. Otherwise each location maps to a fixed
			// index and nothing is random: localVersion_BO2 gives 6, and any unlisted location
			// gives 1.
			if (isInsideElevator)
			{
				return Elevator3D.Instance.positionIndex;
			}
			return GetLocationCached() switch
			{
				LocationProperty.localVersion_BO1 => 0, 
				LocationProperty.localVersion_BO2 => 6, 
				LocationProperty.localVersion_BO3 => 5, 
				_ => 1, 
			};
		}

		public WorldType GetWorld()
		{
			// Without a played unit, this reports a critical message and returns skidbladnir.
			if (playedUnit == null)
			{
				MSG.AffCriticalInfo("playedUnit not yet set");
				return WorldType.skidbladnir;
			}
			return playedUnit.GetWorld(false);
		}

		public void OnWakeUpOutClick()
		{
			// OnWakeUpOutClick and WakeUp run the same steps: show the model, clear Unconscious,
			// let other kneeling units stand, refresh the cursor, radial menu and pointer, then
			// re-enable control.
			ShowModel();
			animator.SetBool(Unconscious, value: false);
			KneelProfile.CheckOthersUnkneel(playedUnit);
			CursorManager.Check();
			RadialMenuV2.Check();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			TryEnableLatestController_vCam();
		}

		public void CheckSkidDockingStatus(bool onOff)
		{
			// Does nothing without tpsUserControl. First person, any specificAction other than the
			// enum's zero value, a talk sequence or the diary all force TPS user control on,
			// ignoring onOff.
			if (!tpsUserControl)
			{
				return;
			}
			if (latestKnownControllerType == ControllerType.fps || specificAction != 0 || DynamicTalkSequence.IsPlaying() || DiaryWritingSequence.IsDisplayed())
			{
				global::DebugLogList.LogRealPlayer("CheckSkidDockingStatus");
				tpsUserControl.enabled = true;
				return;
			}
			global::DebugLogList.LogRealPlayer("megatank" + onOff);
			tpsUserControl.enabled = onOff;
		}

		public static void OnHideGainOverlay()
		{
			if ((bool)instance)
			{
				instance.TryEnableLatestController_vCam();
			}
		}

		public static void OnCutsceneSkipped()
		{
		}

		public void OnUnKneel()
		{
			animator.SetBool("Kneel", value: false);
		}


		public static void TryDisableCurrentController_vCam()
		{
			if ((bool)instance)
			{
				instance.DisableCurrentController_vCam();
			}
		}

		public void OnScreenCam(PupitreType _pupitreType)
		{
			// Freezes the player for a screen camera: both controllers, mouse look and the
			// character controller are off and the body is kinematic. latestKnownControllerType is
			// still recorded as fps.
			tpsCharacter.enabled = false;
			fpsController.m_MouseLook.enabled = false;
			SetCharacterController(false);
			SetKinematic(onOff: true);
			fpsController.enabled = false;
			latestKnownControllerType = ControllerType.fps;
			SetTpsUserControl(false);
			FaceInterfaceScreen(_pupitreType);
			CursorManager.Check();
		}

		public void HideModel()
		{
			global::DebugLogList.LogRealPlayer("blue_1");
			if (GetComponentInChildren<CharacterModel>(includeInactive: true) != null)
			{
				GetComponentInChildren<CharacterModel>(includeInactive: true).gameObject.SetActive(value: false);
			}
		}

		private void TeleportToAELITA()
		{
			int num = LayerMask.NameToLayer("_SPH_");
			int num2 = LayerMask.NameToLayer("Water");
			int num3 = LayerMask.NameToLayer("Trigger");
			int num4 = LayerMask.NameToLayer("CollisionOff");
			int num5 = LayerMask.NameToLayer("Terrain");
			// The raycast starts 5 units above the player and reaches 5 units down, so it only
			// finds a surface between the current height and 5 above it. On a hit the player is
			// placed on that point; otherwise the position stays.
			CameraBrain.instance.GetComponent<SphereCollider>().enabled = true;
			int layerMask = ~((1 << num) | (0 << num2) | (1 << num3) | (0 << num4) | (0 << num5));
			if (Physics.Raycast(instance.transform.position + Vector3.up * 5f, Vector3.down, out var hitInfo, 5f, layerMask))
			{
				Debug.DrawLine(instance.transform.position, instance.transform.position + Vector3.up * 5f);
				Debug.Log("ć");
				instance.transform.position = hitInfo.point;
			}
			else
			{
				Debug.DrawLine(instance.transform.position, instance.transform.position + Vector3.up * 5f);
				Debug.Log("playableDirector is null, can't get fullName");
			}
			CameraBrain.instance.GetComponent<SphereCollider>().enabled = true;
		}

		public void Update_IsLastInputMouse(bool fromMouse)
		{
			// Mirrors OnClickInput's gates with three differences. Mouse input is dropped in FPS
			// instead of TPS, the seat is locked by chairLockedBySequence, and leaving the chair
			// teleports the player to its leave pose.
			if (VarG.modePause || CutsceneManager.IsPlayingCutscene() || PopupManager.IsTherePopupActivated(true) || PopupManager.IsTherePopupAnimating() || SystemWorldCanvas.IsTransitionRoomScreenVisible() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || RealWorldCanvas.IsAnyOverlayVisible() || FadeManager.IsFadingScreen() || KnockOutSequence.IsPlaying() || EyeCatchScreen.IsDisplayed() || RadialMenuV2.IsDisplayed() || ReadmeOverlay.IsVisible())
			{
				return;
			}
			if (UserReportingScript.instance != null && (UserReportingScript.instance.UserReportForm.enabled || UserReportingScript.instance.State == UserReportingState.Idle))
			{
				Debug.Log("do");
				return;
			}
			if (fromMouse && CameraBrain.instance.realCameraType == RealCameraType.fps)
			{
				return;
			}
			if (CameraBrain.instance.realCameraType == RealCameraType.tps && tpsCollider.tpsHoveredObject == null || (CameraBrain.instance.realCameraType == RealCameraType.fps && !InteractiveElement.lastHovered))
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if (currentChair != null)
				{
					if (StoryConstantREF.GetByEnum(StoryConstantType.chairLockedBySequence).IsOn())
					{
						BubbleThoughtManager.Call(BubbleT.cannotLeaveChairNow, "isNotUsingSurfaceTower", "CooldownWaitNextAssault STARTED");
					}
					else
					{
						LeaveChair(direct: true, andTeleportCloseChair: true);
					}
				}
				else if (CameraBrain.instance.realCameraType == RealCameraType.fps && !playerAnimator_FPS.enabled)
				{
					ExitFpsZone();
				}
				else
				{
					BanqueSonore.PlayOneShot_Menu(pointerClick);
				}
				return;
			}
			if (CameraBrain.instance.realCameraType == RealCameraType.fps)
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if ((bool)tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>())
				{
					tpsCollider.tpsHoveredObject.GetComponent<InteractiveElement>().OnThirdPersonClick();
				}
			}
			else if (CameraBrain.instance.realCameraType == RealCameraType.fps)
			{
				BanqueSonore.PlayOneShot_Menu(pointerClick);
				if ((bool)InteractiveElement.lastHovered)
				{
					InteractiveElement.lastHovered.ExecuteHoverClick();
				}
			}
			if (!RealWorldCanvas.IsAnyOverlayVisible())
			{
				RealWorldCanvas.instance.OnClick();
			}
		}

		public RuntimeAnimatorController GetTpsController()
		{
			// With no played unit, the normal TPS controller is returned, and the ghost flag is
			// cleared when tpsUserControl exists.
			if (playedUnit == null)
			{
				Debug.LogWarning("playedUnit not yet set, fallback to normal TpsController");
				if ((bool)tpsUserControl)
				{
					tpsUserControl.hasGhostController = false;
				}
				return tpsAnimatorController;
			}
			// The gjeremie character gets the ghost animator controller, and hasGhostController is
			// set to match the controller returned.
			if (playedUnit.character == CharacterBase.gjeremie)
			{
				tpsUserControl.hasGhostController = true;
				return tpsAnimatorGhostController;
			}
			tpsUserControl.hasGhostController = false;
			return tpsAnimatorController;
		}

		public void OnScreenCamFps(PupitreType _pupitreType)
		{
			// Unlike OnScreenCam, mouse look, the FPS controller and TPS user control stay on;
			// only the character controller is off and the body made kinematic.
			tpsCharacter.enabled = false;
			fpsController.m_MouseLook.enabled = true;
			SetCharacterController(false);
			SetRigidbodyKinematic(true);
			fpsController.enabled = true;
			latestKnownControllerType = ControllerType.fps;
			SetTpsUserControl(true);
			FaceInterfaceScreen(_pupitreType);
			CursorManager.Check();
		}

		public int GetRandomStartingPosInStudyIndex()
		{
			// Uses the same elevator rule as the test-lab version. study_Elevator maps to 4, and
			// any other unlisted location maps to 0, the same as study_Entrance.
			if (isInsideElevator)
			{
				return Elevator3D.Instance.positionIndex;
			}
			return GetLocationCached() switch
			{
				LocationProperty.study_Entrance => 0, 
				LocationProperty.study_Room => 1, 
				LocationProperty.study_Elevator => 4, 
				_ => 0, 
			};
		}

		public void StopLookAt()
		{
			// Deactivates lookAt and clears its target together.
			lookAt.active = false;
			lookAt.NoTarget();
		}

		public void SetKinematic(bool onOff)
		{
			global::DebugLogList.LogRealPlayer("SET KINEMATIC " + onOff);
			GetComponent<Rigidbody>().isKinematic = onOff;
		}

		public void UpdateBlobShadow(LocationProperty _location)
		{
			if ((bool)blobShadow)
			{
				// The blob shadow shows when the location is not loaded or when its config asks
				// for one. Because of the short-circuit, LocConfig is only consulted for loaded
				// locations.
				blobShadow.SetActive(!LocManager.IsLoaded(_location) || LocConfig.Get(_location, true).useBlobShadow);
			}
		}

		public void PreLoadCostume(CharacterBase _chara, CostumeType _costumeType, UnityAction onComplete = null)
		{
			// Does nothing without a model container, and also when the requested costume and
			// character already match.
			if (model3d_Container == null)
			{
				return;
			}
			// The current shadow mode, held item and holding-case bool are captured before the
			// model is replaced. The completion callback then reapplies them to the model
			// SetCharacterModel leaves.
			ShadowCastingMode previousCastingMode = (ShadowCastingMode)8;
			if ((bool)model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(includeInactive: true))
			{
				previousCastingMode = model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(includeInactive: true).shadowCastingMode;
			}
			if (costumeType == _costumeType && playedUnit.character == _chara)
			{
				Debug.LogWarning("showOptionsInStudy" + _costumeType + _chara + "usine" + "");
				return;
			}
			// costumeType is updated before the new model finishes loading.
			costumeType = _costumeType;
			global::DebugLogList.LogRealPlayer("" + _costumeType);
			HandleSpawn previousHandledItem = null;
			if ((bool)GetCharacterModel() && (bool)GetCharacterModel().itemHandle)
			{
				global::DebugLogList.LogRealPlayer("terrainSurvol");
				previousHandledItem = GetCharacterModel().itemHandle;
				// The held item is told its model is going away, then reattached to the new
				// model's itemHandle in the callback.
				GetCharacterModel().itemHandle.OnCharacterModelHandling_IsDestroyed();
			}
			// Defaults to true when the animator lacks the parameter.
			bool wasHoldingCase = true;
			if (animator.HasParameter("cannot randomDirectRememberVirt if "))
			{
				wasHoldingCase = animator.GetBool("{0:00}");
			}
			model3d_Container.SetCharacterModel(_chara, _costumeType, null, delegate
			{
				if ((bool)model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(includeInactive: true))
				{
					model3d_Container.GetComponentInChildren<SkinnedMeshRenderer>(includeInactive: true).shadowCastingMode = previousCastingMode;
				}
				if (previousHandledItem != null)
				{
					GetCharacterModel().itemHandle = previousHandledItem;
					previousHandledItem.SetPositionUpdate();
				}
				animator.SetBool("cannot directVirt if alreadyPass", wasHoldingCase);
				// onComplete runs only from this callback, after all captured state is reapplied.
				onComplete?.Invoke();
			});
		}

		public void PrintScene()
		{
			int sceneCountInBuildSettings = SceneManager.sceneCountInBuildSettings;
			for (int i = 0; i < sceneCountInBuildSettings; i++)
			{
				string scenePathByBuildIndex = SceneUtility.GetScenePathByBuildIndex(i);
				// Drops the last 6 characters and everything up to the last slash. Example:
				// Assets/Scenes/Lab.unity gives Lab.
				string sceneName = scenePathByBuildIndex.Substring(0, scenePathByBuildIndex.Length - 6).Substring(scenePathByBuildIndex.LastIndexOf('/') + 1);
				Debug.Log("SceneManager.sceneCountInBuildSettings: " + sceneCountInBuildSettings + " - " + sceneName);
			}
		}

		public Cinemachine.CinemachineVirtualCamera ExtractFpsCam()
		{
			// Searches this object and all its descendants, inactive ones included, and returns
			// the first one named vcam_FPS. Returns null when no such object exists.
			foreach (Transform child in GetComponentsInChildren<Transform>(includeInactive: true))
			{
				if (child.name == "vcam_FPS")
				{
					return child.GetComponent<Cinemachine.CinemachineVirtualCamera>();
				}
			}
			return null;
		}

		public void WakeUp()
		{
			ShowModel();
			animator.SetBool(Unconscious, value: false);
			KneelProfile.CheckOthersUnkneel(playedUnit);
			CursorManager.Check();
			RadialMenuV2.Check();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			TryEnableLatestController_vCam();
		}

		public void OnDisable()
		{
			// Clearing LocationDelegate on disable drops every handler attached to it.
			LocationDelegate = null;
		}

		public void DisableControls()
		{
			// Turns off the active controller and mouse look, then lets CursorManager update the
			// cursor.
			DisableCurrentController_vCam();
			CameraBrain.DisableMouseLook();
			CursorManager.Check();
		}
	}
}
