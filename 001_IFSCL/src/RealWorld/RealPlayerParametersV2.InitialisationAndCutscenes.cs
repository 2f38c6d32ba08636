/*
 * Sets up the real-world player and moves it between chairs, consoles and locations, and reacts to
 * cutscenes, dialogue and camera-mode changes. Initialisation prepares the feedback UI and
 * third-person control components, then sets position and costume from a save or from defaults,
 * reporting completion through a callback. PostInit then seats the player on the saved chair,
 * makes it leave its chair, or, in a new game, seats it on the lab armchair. SetLocationProperties
 * tells the old location's manager the player left, updates the played unit, camera, footsteps and
 * world type, then tells the new location's manager the player entered. The static hooks act on
 * the shared instance and do nothing when it does not exist.
 */
using System;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Save;
using IFSCL.UI;
using LanvoVo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;

namespace IFSCL.RealWorld
{
	public partial class RealPlayerParametersV2 : MonoBehaviour
	{
		public static event RealPlayerParametersV2.OnLocationDelegate LocationDelegate;

		public void TeleportOnPupitre(PupitreType _pupitreType, bool directToScreen)
		{
			DebugLogList.LogRealPlayer("TeleportOnPupitre " + _pupitreType);
			switch (_pupitreType)
			{
			case PupitreType.laptop:
				// A laptop with no position is first spawned at the LpChair spawn point, so
				// lpChair is placed before GetOntoChair uses it.
				if (LaptopDynamic.instance.currentPos == null)
				{
					LaptopSpawnPos labSpawnPos = LaptopSpawnPos.Get(LocationProperty.LpChair);
					LaptopDynamic.instance.OnSpawnCalled(labSpawnPos, directToScreen, false, labSpawnPos.overrideChairWithUse);
				}
				TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreLP_fpsController, FadeType.None, true, CableType.none);
				this.GetOntoChair(directToScreen, LaptopDynamic.instance.lpChair);
				return;
			case PupitreType.pcJeremie:
				TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitrePC_fpsController, FadeType.None, true, CableType.none);
				this.GetOntoChair(directToScreen, BedroomjLocManager.instance.pcChair);
				return;
			case PupitreType.supercalculateur:
				TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreSC_fpsController, FadeType.None, true, CableType.none);
				this.GetOntoChair(directToScreen, LabLocManager.instance.armChair);
				return;
			case PupitreType.carthage:
				// Without a loaded dam-lab manager the player is neither moved nor seated, and the
				// call has no effect.
				if (DamLabLocManager.instance)
				{
					TeleportManager.TeleportToObject(RealWorldStage.instance.posPupitreCa_fpsController, FadeType.None, true, CableType.none);
					this.GetOntoChair(directToScreen, DamLabLocManager.instance.computerChair);
					return;
				}
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Camera control and mouse look are switched off before CursorManager re-evaluates, so the
		/// cursor state matches the frozen input.
		/// </summary>
		public void OnFreezeTimeEnabled()
		{
			this.DisableCurrentController_vCam();
			CameraBrain.DisableMouseLook();
			CursorManager.Check();
		}

		/// <summary>
		/// A value of -1 means a new game, which falls through to the lab armchair with the camera
		/// on the screen.
		/// </summary>
		public void PostInit()
		{
			if (VarG.currentGameLoadedFromAnySave != -1)
			{
				RealPlayerData realPlayerData = SaveGameManager.LoadPlayerData();
				// An empty chair ID means the save had the player standing; otherwise the scene's
				// interactive elements are searched for the saved UUID, and the first match's
				// Chair is used. If none matches, nothing is done.
				if (realPlayerData.chairUniqueID != "")
				{
					foreach (InteractiveElement interactiveElement in UnityEngine.Object.FindObjectsOfType<InteractiveElement>())
					{
						if (interactiveElement.UUID == realPlayerData.chairUniqueID)
						{
							this.GetOntoChair(realPlayerData.camIsPupitre, interactiveElement.GetComponent<Chair>());
							return;
						}
					}
					return;
				}
				this.LeaveChair(true, true);
				return;
			}
			this.GetOntoChair(true, LabLocManager.instance.armChair);
		}

		public void SetLocationProperties(LocationProperty _locationProperty)
		{
			// Calls during a restart and calls with none are ignored, so the old location's
			// manager is not sent an exit.
			if (RAZ.restarting || _locationProperty == LocationProperty.none)
			{
				return;
			}
			// DawnPath is accepted only while the player is in the elevator and its doors are
			// closed or almost closed.
			if (_locationProperty == LocationProperty.DawnPath && (!this.isInsideElevator || !Elevator3D.Instance.IsClosedOrAlmost()))
			{
				return;
			}
			// The exit call is skipped when the new location equals the current one, so re-setting
			// a location does not trigger exit followed by enter.
			if (LocManager.HasManager(this.playedUnit.GetLocation(false)) && _locationProperty != this.playedUnit.GetLocation(false))
			{
				LocManager.GetInLoadedList(this.playedUnit.GetLocation(false), false).OnPlayerExit();
			}
			DebugLogList.LogRealPlayer("SetLocationProperties: " + _locationProperty);
			this.playedUnit.SetLocationProperty(_locationProperty, true);
			// When the new location has no loaded manager, the camera is set up as for no
			// location.
			if (LocManager.GetInLoadedList(_locationProperty, false))
			{
				CameraBrain.instance.SetupFromLocation(_locationProperty);
				RealWorldStage.UpdateExtLoc();
			}
			else
			{
				CameraBrain.instance.SetupFromLocation(LocationProperty.none);
				RealWorldStage.UpdateExtLoc();
			}
			// Footsteps are switched back on each call, so a location that disabled them does not
			// leave them off in the next one.
			this.fpsController.footstepsEnabled = true;
			switch (_locationProperty)
			{
			case LocationProperty.RightSwitchBoard:
				this.fpsController.footstepsEnabled = false;
				break;
			case LocationProperty.Outskirt:
				this.SetCharacterController(false);
				this.fpsController.footstepsEnabled = false;
				break;
			}
			LocationProperty locationCached = this.GetLocationCached();
			// In one of the three corridors, outside the elevator, with a supercalculator manager
			// present, that corridor's manager is told the player was detected.
			if ((locationCached == LocationProperty.LowerCorridor || locationCached == LocationProperty.CorridorJunction || locationCached == LocationProperty.UpperCorridor) && !this.isInsideElevator && SupercalculateurLocManager.instance != null)
			{
				LocManager.GetInLoadedList(this.GetLocationCached(), false).OnPlayerDetected();
			}
			if (_locationProperty != LocationProperty.none)
			{
				this.playedUnit.SetWorld(LocConfig.Get(this.GetLocationCached(), false).worldType, true);
			}
			// Like the check above, the enter call is made only when a loaded manager exists for the new location.
			if (LocManager.GetInLoadedList(_locationProperty, false))
			{
				LocManager.GetInLoadedList(_locationProperty, false).OnPlayerEnter();
			}
		}

		public void OnWatchingMatchStart()
		{
			// Kinematic, so physics does not move the body while the sitting pose plays.
			RealPlayerParametersV2.instance.SetKinematic(true);
			this.animator.Play("SittingBench");
		}

		public static void OnEndDynamicTalk_DiaryWriting_OrCutscene(Chair _chair, Pupitre _pupitre)
		{
			if (RealPlayerParametersV2.instance)
			{
				DebugLogList.LogRealPlayer("OnEndDynamicTalk [ chair = " + _chair + " | pupitre = " + _pupitre);
				// The saved sitting flag is cleared before re-seating; a non-null pupitre means
				// the player goes straight back to the screen.
				RealPlayerParametersV2.instance.saveAnimBool_sittingChair = false;
				RealPlayerParametersV2.instance.GetOntoChair(_pupitre != null, _chair);
			}
		}

		public static void OnKnockDoorStart()
		{
			if (RealPlayerParametersV2.instance)
			{
				// Paired with OnKnockDoorEnd, which tries to restore the most recent controller's
				// camera.
				RealPlayerParametersV2.instance.DisableCurrentController_vCam();
			}
		}

		public static void OnKnockDoorEnd()
		{
			if (RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.TryEnableLatestController_vCam();
			}
		}

		/// <summary>
		/// Freezes the body, and outside a QuickScene turns the player to the screen matching
		/// either the chair or the console.
		/// </summary>
		public void OnStartDynamicTalk_OrCutscene(Chair _chair, Pupitre _pupitre, BaseAnimPauses baseAnimPause)
		{
			this.SetKinematic(true);
			if (QuickScene.instance == null)
			{
				if (_chair == LabLocManager.instance.armChair || _pupitre == PupitreSc.instance)
				{
					this.FaceInterfaceScreen(PupitreType.supercalculateur);
				}
				else if (_chair == BedroomjLocManager.instance.pcChair || _pupitre == PupitrePc.instance)
				{
					this.FaceInterfaceScreen(PupitreType.pcJeremie);
				}
				else if (_chair == LaptopDynamic.instance.lpChair || _pupitre == PupitreLp.instance)
				{
					this.FaceInterfaceScreen(PupitreType.laptop);
				}
			}
			// In SmashLab on the laptop chair, the watching-laptop pause replaces whatever pause
			// the caller gave.
			if (RealPlayerParametersV2.instance.GetLocationNotCached() == LocationProperty.SmashLab && _chair == LaptopDynamic.instance.lpChair)
			{
				baseAnimPause = BaseAnimPauses.SittingChairWatchingLaptop;
			}
			// The animator bool and state share the enum value's name; playing at normalized time
			// 1 jumps to the end of the clip, so the pose appears at once. The sitting flag is set
			// so the pose is recorded as sitting on a chair.
			if (_chair != null && baseAnimPause != BaseAnimPauses.none)
			{
				_chair.RotateIn(true);
				DebugLogList.LogRealPlayer("play " + baseAnimPause);
				this.animator.SetBool(baseAnimPause.ToString(), true);
				this.saveAnimBool_sittingChair = true;
				this.animator.Play(baseAnimPause.ToString(), -1, 1f);
			}
		}

		public bool IsHoldingCase()
		{
			return this.animator.GetBool("HoldingCase");
		}

		public void Initialisation(UnityAction onInitComplete)
		{
			// Stays false until the SetCostume callback runs, which also calls onInitComplete if
			// one was given.
			this.initComplete = false;
			DebugLogList.LogRealPlayer("INIT RealPlayer");
			base.enabled = true;
			// Shown (its Awake hid it) before SetCostume, whose model's callback goes on in a coroutine of the player;
			// the other versions show it once its costume is set.
			base.gameObject.SetActive(true);
			this.feedback.SetActive(false);
			// The feedback object is pointed at the active camera for facing and distance scaling,
			// and starts at zero scale.
			this.feedback.GetComponent<FaceCam>().CamLink = CameraBrain.instance.cam;
			this.feedback.GetComponent<ScaleDistance>().obj = CameraBrain.instance.cam.gameObject;
			this.feedback.transform.localScale = Vector3.zero;
			this.textName.text = "";
			// A new ThirdPersonUserControl_IFSCL is added on each call; OnTpsCamConfirmed reports
			// a critical message if it is missing.
			this.tpsUserControl = base.gameObject.AddComponent<ThirdPersonUserControl_IFSCL>();
			this.tpsCharacter = base.gameObject.GetComponent<ThirdPersonCharacter>();
			if (VarG.currentGameLoadedFromAnySave != -1)
			{
				RealPlayerData realPlayerData = SaveGameManager.LoadPlayerData();
				if (realPlayerData == null)
				{
					// A save index with no readable player data stops initialisation, and
					// initComplete stays false.
					throw new Exception("error loading player data");
				}
				base.transform.position = realPlayerData.pos;
				// The saved character and costume are stored as integers and cast back to their
				// enums.
				this.SetCostume((CharacterBase)realPlayerData.cBase, (CostumeType)realPlayerData.csType, new UnityAction(() =>
				{
					this.initComplete = true;
					if (onInitComplete != null)
					{
						onInitComplete();
					}
				}));
				return;
			}
			else
			{
				// A new game uses the jeremie character with the average earth costume from the
				// shared data.
				this.SetCostume(CharacterBase.jeremie, VarG.otherData.averageEarthCostumeType, new UnityAction(() =>
				{
					this.initComplete = true;
					if (onInitComplete != null)
					{
						onInitComplete();
					}
				}));
			}
		}

		public static void OnCutsceneStarted(CutsceneContainer _container, bool _keepOnChairIfItWas)
		{
			if (RealPlayerParametersV2.instance)
			{
				// In FPS mode the player leaves the FPS zone before the cutscene takes the camera.
				if (CameraBrain.instance.realCameraType == RealCameraType.fps)
				{
					RealPlayerParametersV2.instance.LeaveFpsZone();
				}
				// The player object is hidden or shown to match the container, changing it only
				// when the active state differs.
				if (_container.hidePlayer)
				{
					if (RealPlayerParametersV2.instance.gameObject.activeSelf)
					{
						DebugLogList.LogRealPlayer("Hide");
						RealPlayerParametersV2.instance.gameObject.SetActive(false);
					}
				}
				else if (!RealPlayerParametersV2.instance.gameObject.activeSelf)
				{
					DebugLogList.LogRealPlayer("Show");
					RealPlayerParametersV2.instance.gameObject.SetActive(true);
				}
				RealPlayerParametersV2.instance.DisableCurrentController_vCam();
				// The exact-type check means a subclass of LightCutsceneContainer does not stick
				// the player to the ground.
				if (RealPlayerParametersV2.instance.latestKnownControllerType == ControllerType.tps && _container.GetType() == typeof(LightCutsceneContainer))
				{
					RealPlayerParametersV2.instance.StickToGround();
				}
			}
		}

		public void OnTpsCamConfirmed(bool andEnableMove = true)
		{
			DebugLogList.LogRealPlayer("OnTpsCamConfirmed | andEnableMove =" + andEnableMove);
			// Switches to the third-person animator and turns off FPS animation, character
			// controller, FPS controller and rotation toward the FPS camera.
			this.animator.runtimeAnimatorController = this.GetTpsController();
			this.playerAnimator_FPS.enabled = false;
			this.SetCharacterController(false);
			this.fpsController.enabled = false;
			this.latestKnownControllerType = ControllerType.fps;
			base.GetComponent<RotateToFpsCam>().enabled = false;
			// Physics is re-enabled only when no cutscene or working sequence is playing, so they
			// keep control of the body.
			if (!CutsceneManager.IsPlayingCutscene() && !WorkingSequence.IsPlaying())
			{
				this.SetKinematic(false);
			}
			if (this.tpsUserControl == null && SceneManager.GetActiveScene().name != "IntroVideoScene")
			{
				MSG.AffCriticalInfo("tpsUserControl not yet added");
			}
			// The controller type set just above stays fps unless movement is enabled here.
			if (andEnableMove)
			{
				this.latestKnownControllerType = ControllerType.tps;
			}
			this.SetTpsUserControl(andEnableMove);
			// The intro video scene is excluded both from the missing-control message and from
			// enabling the third-person character.
			if (SceneManager.GetActiveScene().name != "IntroVideoScene")
			{
				this.tpsCharacter.enabled = true;
			}
			this.fpsController.m_MouseLook.enabled = false;
			this.model3d_Container.SetShadowMode(ShadowCastingMode.On);
			this.UpdateSkinnedMeshRenderer_Visibility();
			CursorManager.Check();
			// If an interaction or readme overlay is visible, camera and mouse look are turned off
			// again so the overlay keeps the input.
			if (RealWorldCanvas.IsInteractionOverlayVisible() || ReadmeOverlay.IsVisible())
			{
				this.DisableCurrentController_vCam();
				CameraBrain.DisableMouseLook();
			}
		}

		public void OnUnHoldingCase()
		{
			// The held item is put back and its handle cleared, so a second call does not
			// reposition it again; IsHoldingCase reads the same animator bool reset below.
			if (this.GetCharacterModel().itemHandle != null)
			{
				this.GetCharacterModel().itemHandle.Unspawn_RepositionBack();
				this.GetCharacterModel().itemHandle = null;
			}
			this.animator.SetBool("HoldingCase", false);
		}

		public delegate void OnLocationDelegate();
	}
}
