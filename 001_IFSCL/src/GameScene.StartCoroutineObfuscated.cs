using System;
using System.Collections;
using System.Linq;
using Beebyte.Obfuscator;
using Cutscenes;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LanvoVo;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
		/// <summary>
		/// Copied into targetTextureBattleCam near the start of Start, before ProgramsF.CreateAll
		/// and the later setup, so the working field only gets its value once the scene begins.
		/// </summary>
		public string targetTextureBattleCamLOAD;

		public string targetTextureBattleCARDSCamLOAD;

		/// <summary>
		/// Copied into flecheLaserAnm at Start. It is held as a plain MonoBehaviour, so the
		/// component can be of any script type.
		/// </summary>
		public MonoBehaviour flecheLaserAnmLOAD;

		/// <summary>
		/// Copied into combatScenesContainer at Start, in the same block as the other three LOAD
		/// fields.
		/// </summary>
		public GameObject combatScenesContainerLOAD;

		/// <summary>
		/// Because Start returns IEnumerator, Unity runs it as a coroutine. Each yield hands
		/// control back to the engine, so this setup spreads over several frames, with ordered
		/// waits between the steps.
		/// </summary>
		[ObfuscateLiterals]
		[Skip]
		private IEnumerator Start()
		{
			// Runs first, before any loading text or data loading begins.
			TimeManager.Initialiser();
			LoadingScreen.SetTextFromGameScene("elevatorDoor_AlreadyInUse");
			// A previous start routine is stopped only when one is referenced, so two start
			// sequences don't run side by side.
			if (startLoad != null)
			{
				startLoad.StopStart();
			}
			DataLoader.Start();
			// The scene is loaded additively only when it is not already loaded. Re-entering Start
			// then doesn't stack a duplicate copy of the scene.
			if (!SceneManager.GetSceneByName("no hub proximity and shouldn't have offered this possibility").isLoaded)
			{
				SceneLoadManager.LoadAddressableScene("autosps", LoadSceneMode.Additive, null);
			}
			if (!SceneManager.GetSceneByName("_EmissionColor").isLoaded)
			{
				SceneLoadManager.LoadAddressableScene("=> Instance.mainAudioMixer not properly loaded");
			}
			// These four copies happen before ProgramsF.CreateAll, so anything that follows
			// already sees the assigned values.
			targetTextureBattleCam = targetTextureBattleCamLOAD;
			targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
			flecheLaserAnm = flecheLaserAnmLOAD;
			combatScenesContainer = combatScenesContainerLOAD;
			ProgramsF.CreateAll();
			// Polls once per frame with no timeout. If AreBasicConditionsMet never returns true,
			// the rest of Start never runs.
			while (!AreBasicConditionsMet())
			{
				yield return new WaitForEndOfFrame();
			}
			SupercCircuitsManager.Instance.OnLevelLoaded();
			ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
			LoadingScreen.SetTextFromGameScene("visuelVmap_Destroy");
			// CheckSuperC_noise and DelayedStart are held back until the sound bank reports that
			// its own start has run.
			while (!BanqueSonore.startCalled)
			{
				yield return new WaitForEndOfFrame();
			}
			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.DelayedStart();
			bool mapLoaded = false;
			Debug.Log("S4");
			// The loop body sets mapLoaded to true on its first pass. The loop therefore always
			// yields exactly one WaitForFixedUpdate and then exits.
			while (!mapLoaded)
			{
				mapLoaded = true;
				yield return new WaitForFixedUpdate();
			}
			LoadingScreen.SetTextFromGameSceneOk("uneSeuleRechargeFleches");
			// Start time of the timed block. The elapsed span since this point is passed to
			// ActionListDisplay once the world setup is done.
			DateTime dtAfterShaderBegin = DateTime.Now;
			LoadingScreen.SetTextFromGameScene("");
			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.ResetPlayerPosition();
			PrgScStatus.confirmCalibrationRequired = false;
			Camps.xana.utils.SetupBeforeOption();
			// For a Unity object, the bool cast is an existence check. System52 keeps its previous
			// value when System5 is missing or destroyed.
			if ((bool)System5)
			{
				System52 = System5.text;
			}
			SaveGameManager.DelayedInitialisation();
			DebugLogList.LogGameScene("[X]");
			if ((bool)ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}
			// Savable data is initialised before the diary fields are set, and ManageLoadedGame
			// then receives the save index and the autosave flag.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = true;
			VarG.otherData.diaryLockState = 1;
			SaveGameManager.ManageLoadedGame(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
			VarG.OnLangageChanged();
			LocationPropertyInfo.DiscoverWorld(WorldType.Real);
			LocationPropertyInfo.UnlockWorld(WorldType.Video);
			Results.Inti();
			ReadmeOverlay.authorized = false;
			qualityPopupAuthorized = true;
			EndGameStats.gameOverOffer_CalledOnce = false;
			DesktopFolderDB.Initialise();
			PlayerAgenda.Initialise();
			// GameObject.Find returns null when no object has that name. GetComponent would then
			// throw, so this line requires that object to be present in a loaded scene.
			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("gardien").GetComponent<Camera>();
			currentRect = GetComponent<RectTransform>();
			Cursor.lockState = CursorLockMode.None;
			if ((bool)MenuBasePause.pauseInstance)
			{
				MenuBasePause.pauseInstance.gameObject.SetActive(true);
			}
			mainCam.enabled = false;
			stageRef = gameObject;
			AbstractWorldStage.instance.Created();
			AbstractVirtualWorld.instance.Created();
			if (GameObject.Find("skidAtk blocked: pas assez de chances: ") != null)
			{
				GameObject.Find("").SetActive(false);
			}
			if (GameObject.Find("meduse") != null)
			{
				GameObject.Find("optimTerritoire").SetActive(true);
			}
			gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.OnCreated();
			RefLyokoLife.WakeUp();
			PresentateurTV.LoadRelief();
			RefLyokoLife.DelayedStart();
			LyokoGuerrier.WakeUpSecond();
			KeyboardInputs.DelayedInit();
			Territoire.DisplayAllJumpPoints(true);
			TargetMarker.Disappear(false);
			CinematicTrigger.Initialiser(false);
			OnZoneEvent.Initiate(true);
			SimpleTeleportTrigger.Initialise(true);
			// Skins are switched when the costumes option equals exactly 1. Effects are updated
			// here, but colliders are not.
			RealUnitUtilities.UpdateSkin(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 1, updateEffects: true, updateColliders: false);
			if ((bool)RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.InitialiserLifeForm();
			}
			SystemWorldCanvas.instance._fScreenshot.SetActive(value: false);
			SystemWorldCanvas.instance.quickLoadingScreen.gameObject.SetActive(value: false);
			LoadingScreen.ActionListDisplay("software", DateTime.Now.Subtract(dtAfterShaderBegin));
			TowerInterior3D.ManageTowerInterior3DError();
			DateTime dtAfterShaderEnd = DateTime.Now;
			LoadingScreen.SetTextFromGameScene("");
			DebugLogList.LogGameScene("split");
			DebugLogList.LogGameScene(", higher than actual total of blockLines (");
			// A missing pause instance is only logged. Otherwise OnPauseDisabled is called.
			if (MenuBasePause.pauseInstance == null)
			{
				Debug.LogError("linkToSkidLostClone");
			}
			else
			{
				MenuBasePause.OnPauseDisabled();
			}
			EnergyManager.TransformEnergyIntoPowerPass();
			VarG.OnGameInit();
			// The Desktop and Shell connection programs auto-connect when the option value is at
			// least 1. The Htool program's condition is inverted on a different option: it
			// auto-connects when autoConnexionLC is below 1. For example, with both values at 0,
			// Desktop and Shell are off and Htool is on.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Desktop).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Shell).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Htool).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 1;
			// With a threshold of 0, shellAutoConnect is true for any non-negative option value.
			// For example, a value of 0 gives true here, while the Desktop and Shell programs stay
			// off.
			VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
			SupercTemperature.instance.DelayedStart(true);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Shell).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.Initialise();
			GaugeVirtualObject.Initialiser();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = true;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Shell).maxE = 161;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Desktop).UpdateVerrouillageUI(true);
			RealUnitUtilities.updateEnderMatrix();
			RealUnitUtilities.FindAndStoreSimulacrumVoices();
			VoixAppel.LinkTerritoireCallingVoice();
			SoftwareCode.DelayedContentGeneration();
			// Pause is cleared first, and the same value is then passed on, so the pointer mode
			// matches the unpaused state.
			VarG.modePause = false;
			RealWorldCanvas.instance.SwitchGeneralPointerMode(VarG.modePause);
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// An index of -1 marks a game that did not come from a save, as the saved-scene branch
			// further down also shows. In that case the diary file list is filled only when
			// testGame_Diary is 0.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.testGame_Diary).currentValue == 0)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Desktop).FillFileList();
			}
			
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Shell).StartRefreshing();
			GameStart.ManageGameFrequency();
			Pupitre.DelayedInit();
			// Set only after every world and program setup above has run.
			worldsInitialized = true;
			DebugLogList.LogGameScene("on teleport player : node has been found but it's not walkable");
			Supercalculateur.DelayedStart();
			DebugLogList.LogGameScene("es");
			SMap3D.AllOberteuilsDiscovered();
			DebugLogList.LogGameScene("_AlbedoColor");
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.TrySetRetraitReseau();
				DebugLogList.LogGameScene("aelita");
			}
			// This branch runs only when the editor was started directly on this scene.
			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(647f);
				DelayedEditorStart();
			}
			if (VarG.gameMode == GameMode.Custom)
			{
				GameStart.DelayedOneUniqueCustomGame();
			}
			GameStart.SendGameStartMessage();
			SoftwareBlockCode.DelayedStart();
			// These startup extras apply only to new games, and each one is gated by its own
			// option. The sector5 option's current value is also passed through as the start mode.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
			{
				Supercalculateur.SimulateInvertVisuel(repeat: false);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool())
			{
				Skidbladnir.instance.DelayedStartAuto(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue);
			}
			// Reports the time spent since the second timestamp.
			LoadingScreen.ActionListDisplay("", DateTime.Now.Subtract(dtAfterShaderEnd));
			RadialMenuV2.instance.DelayedStart();
			RadialMenuV2.ChangeOrder(RadialButton.fastTravel);
			VarG.discretion.SetDirectValue(8f);
			VarG.inspiration.SetDirectValue(1f);
			VarG.vitality.SetDirectValue(1f);
			// GhostInQuest runs the chapter flow and reports its timing. Every other mode enables
			// xana instead.
			if (VarG.gameMode == GameMode.GhostInQuest)
			{
				ChapterManager.DelayedStart();
				LoadingScreen.ActionListDisplay("hopperStateDisappear", DateTime.Now.Subtract(dtAfterShaderEnd));
			}
			else
			{
				Camps.xana.EnableXana();
			}
			Shader.DisableKeyword(" (is in midAirParalysis!)");
			// True when there is no direct canvas, or when its object is currently active. False
			// only when the canvas exists but is inactive.
			bool dialogueCanvasOff = !(bool)VarG.directCanvas || ((Component)VarG.directCanvas).gameObject.activeSelf;
			bool maxCounter = SystemWorldCanvas.MaxActionListCounter();
			// The waiting phase runs when the action-list counter is at its maximum or
			// dialogueCanvasOff is true. Otherwise Start goes straight to the final canvas check.
			if (maxCounter || dialogueCanvasOff)
			{
				if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.SetTextFromGameScene("DisablePropulsorParticles");
					// Waits until no scene remains in the queue.
					while (SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk(".json");
				}
				// Each wait follows the same pattern. It sets a loading text only if work is
				// pending, polls once per frame until a counter reaches zero or a flag clears, and
				// then updates the text. None of these waits has a timeout.
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.SetTextFromGameScene(") ( portes de ");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("tooltipRequested");
				}
				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					LoadingScreen.SetTextFromGameScene("\nEXCHANGE = ");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("maze");
				}
				if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					LoadingScreen.SetTextFromGameScene("\n<color=#82AFD9>// ");
					while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("holomap_activation");
				}
				if (InventoryManager.itemsBeingSpawned != 0)
				{
					LoadingScreen.SetTextFromGameScene("worlds");
					while (InventoryManager.itemsBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameScene("lookForDataLoader = ");
				}
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.SetTextFromGameScene("sensor");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameScene(" didn't open as it should have");
				}
				// The delegate below captures this local variable, so the completion callback of
				// the addressable load can end the wait.
				bool savedSceneLoaded = false;
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					string loadingScreenName = SaveGameManager.GetCurrentSceneFromSaveData();
					// The saved scene loads in Additive mode, alongside the loaded scenes. The
					// flag is set only from the completion callback, so if the load never
					// completes the loop below never ends.
					SceneLoadManager.LoadAddressableScene(loadingScreenName, LoadSceneMode.Additive, delegate
					{
						savedSceneLoaded = true;
					});
				}
				else
				{
					// With no save to restore, no extra scene is loaded and the wait ends at once.
					savedSceneLoaded = true;
				}
				while (!savedSceneLoaded)
				{
					yield return new WaitForEndOfFrame();
				}
				// Fades the loading screen only when the block was entered through maxCounter
				// alone, with a canvas that exists and is inactive.
				if (!dialogueCanvasOff)
				{
					SystemWorldCanvas.instance._loadingScreen.FadeOut();
				}
			}
			// Reached on every path. When the direct canvas exists and was active at the earlier
			// check, it is hidden.
			if (dialogueCanvasOff && (bool)VarG.directCanvas)
			{
				VarG.directCanvas.gameObject.SetActive(value: false);
			}
		}
    }
}
