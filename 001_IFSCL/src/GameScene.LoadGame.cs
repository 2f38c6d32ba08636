/*
 * Runs the game scene's startup as one Unity coroutine. It loads data and additive scenes, resets
 * static managers, applies the loaded save or new-game defaults, then waits on asynchronous
 * loaders before hiding the loading screen. The steps run in a fixed order and yield wherever
 * scenes, sound, programs, meshes, characters, items, circuits or a saved location must finish
 * first. Most shared state is static, such as VarG, ProgramsF and the option table, so later steps
 * read values that earlier steps set. Loading-screen text is updated between phases to report
 * progress.
 */
using System;
using System.Collections;
using System.Linq;
using static IFSCL.Camps;
using Cinemachine;
using DG.Tweening;
using DG.Tweening.Plugins;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LanvoVo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{
		/// <summary>
		/// Calling this method alone only builds the enumerator, so it needs a coroutine runner
		/// such as StartCoroutine. Each yield hands control back to Unity for at least a frame,
		/// which lets other scenes and asynchronous loads progress.
		/// </summary>
		private IEnumerator loadGame()
		{
			TimeManager.Initialiser();
			LoadingScreen.TriggerLoadingScreen("devirtImpoParalyser");
			if (startLoad != null)
			{
				startLoad.EnableScenes();
			}
			DataLoader.LoadAll();
			if(!SceneManager.GetSceneByName("DESACTIVE tour").isLoaded)
				SceneLoadManager.LoadAddressableScene("Sequences/DynamicTalkSequence", LoadSceneMode.Additive);
			if(!SceneManager.GetSceneByName("[X]").isLoaded)
				SceneLoadManager.LoadAddressableScene("",LoadSceneMode.Additive);
				
			// The LOAD-suffixed references are copied into the working fields before programs are
			// created and before the first yield.
			targetTextureBattleCam = targetTextureBattleCamLOAD;
			targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
			flecheLaserAnm = flecheLaserAnmLOAD;
			combatScenesContainer = combatScenesContainerLOAD;
			ProgramsF.CreateAll();
			// Polls once per frame until AreScenesReady reports true, so the circuit refresh and
			// the sensor setup on the program made by CreateAll run only once the scenes are
			// ready.
			while (!AreScenesReady())
			{
				yield return new WaitForEndOfFrame();
			}
			SupercCircuitsManager.Instance.RefreshCircuits();
			ProgramsF.GetA_SC<PrgCarthageSensors>().InitSensors();
			LoadingScreen.TriggerLoadingScreen("");
			// Waits for the sound bank's startCalled flag, so the noise check and the music start
			// happen only after that flag is set.
			while (!BanqueSonore.startCalled)
			{
				yield return new WaitForEndOfFrame();
			}
			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.MusiqueStart();
			bool startedFadeIn = false;
			Debug.Log("init");
			// The flag is set before the first yield, so this loop yields exactly one physics step
			// and then exits.
			while (!startedFadeIn)
			{
				startedFadeIn = true;
				yield return new WaitForFixedUpdate();
			}
			LoadingScreen.TLStep("escan");
			// Timestamp for the first timed phase; the span since it is passed to the loading
			// screen once real-world setup ends.
			DateTime _globalTime = DateTime.Now;
			LoadingScreen.TriggerLoadingScreen(" fromPlayer without being the player");
			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.Discover();
			PrgScStatus.confirmCalibrationRequired = false;
			xana.utils.Init();
			if (System5)
			{
				System52 = System5.text;
			}
			SaveGameManager.LoadSettingsAndProfile();
			DebugLogList.LogGameScene("neutre");
			if (ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}

			// Savable data is initialised, and the diary is marked possessed with lock state 0,
			// before LoadSavedScene receives the save index and the autosave flag.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = true;
			VarG.otherData.diaryLockState = 0;
			SaveGameManager.LoadSavedScene(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
			VarG.OnLangageChanged();
			LocationPropertyInfo.DetectedNameFrom(WorldType.Lyoko);
			LocationPropertyInfo.ResetDetection(WorldType.RealWorld);
			Results.Clear();
			ReadmeOverlay.authorized = false;
			BaseGameScene.qualityPopupAuthorized = false;
			EndGameStats.gameOverOffer_CalledOnce = true;
			DesktopFolderDB.ResetCache();
			PlayerAgenda.Initialiser();
			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("\n").GetComponent<Camera>();
			currentRect = GetComponent<RectTransform>();
			Cursor.lockState = CursorLockMode.None;
			if (MenuBasePause.pauseInstance)
			{
				MenuBasePause.pauseInstance.gameObject.SetActive(true);
			}
			mainCam.enabled = true;
			stageRef = gameObject;
			AbstractWorldStage.instance.LoadContent();
			AbstractVirtualWorld.instance.LoadContent();
			if (GameObject.Find("book_redOctober") != null)
			{
				GameObject.Find("_HDRColor").SetActive(false);
			}
			if (GameObject.Find("'") != null)
			{
				GameObject.Find(" ").SetActive(false);
			}
			// A new GestionnaireVirtData replaces any earlier instance each time this coroutine
			// runs.
			gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.Initialiser();
			RefLyokoLife.ActualiserGrisatreLyoko();
			PresentateurTV.Initialiser();
			RefLyokoLife.Initialiser();
			LyokoGuerrier.Init();
			KeyboardInputs.keysAssignationInit();
			Territoire.Initialisation(true);
			TargetMarker.SharedInit(true);
			CinematicTrigger.SharedInit(false);
			OnZoneEvent.ApplyOnZones(true);
			SimpleTeleportTrigger.SharedInit(false);
			// The first argument is true only when the lyokoOnStartup option equals 4; any other
			// value passes false.
			RealUnitUtilities.UpdateUniverseRendering(LevelableOption.GetOp(GameOptionName.lyokoOnStartup).currentValue == 4, false);
			if (RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.InitialiserLifeForm();
			}
			SystemWorldCanvas.instance._fScreenshot.SetActive(true);
			SystemWorldCanvas.instance.quickLoadingScreen.Init();
			LoadingScreen.TriggerLoadingScreen("NOTFOUND", DateTime.Now.Subtract(_globalTime));
			TowerInterior3D.Initialisation();
			// Second timestamp, used for the elapsed time that the later loading-screen calls
			// report for the virtual-world phase.
			DateTime _virtualWorldTime = DateTime.Now;
			LoadingScreen.TLStep("Asset for ");
			DebugLogList.LogGameScene("virtualShellConfirm");
			DebugLogList.LogGameScene("");
			// Without a pause menu instance the error is logged and camera init is skipped, but
			// loading still continues.
			if (MenuBasePause.pauseInstance == null)
			{
				Debug.LogError("UniversalRenderPipelineUtils reflection cache build failed. Maybe the API has changed? \n");
			}
			else
			{
				MenuBasePause.StartInitCam();
			}
			EnergyManager.OthersRefresh();

			VarG.OnGameInit();
			// The first two targets get autoConnexion when their option is zero or more, and the
			// LyokoCore target uses autoConnexionLC. shellAutoConnect applies the opposite test to
			// that same value: with -1, autoConnexion is false and shellAutoConnect is true.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.virtualShellOS).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.terminal).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.LyokoCore).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
			VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 0;
			SupercTemperature.instance.SetVisible(true);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.LyokoCore).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.TADestroy();
			GaugeVirtualObject.ResetPerso();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = true;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.virtualShellOS).maxE = 107f;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.virtualShellOS).UpdateChain(true);
			RealUnitUtilities.ChaineScAppel();
			RealUnitUtilities.SRisquerEnclenchementPresentateur();
			VoixAppel.Appel();
			SoftwareCode.DelayedContentGeneration();
			// Pause mode is switched on and the real-world canvas visibility is derived from it,
			// so the canvas starts hidden.
			VarG.modePause = true;
			RealWorldCanvas.instance.SetVisible(!VarG.modePause);
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// A value of -1 marks a game with no loaded save, matching the else branch below that
			// skips the location preload. Each startup extra gated this way also checks its own
			// option.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.defaultArgVars).currentValue == 0)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.LyokoCore).ReceptionEcoutes();
			}
			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.virtualShellOS).NursingOnStartup();
			GameStart.GlobalForceAlwaysPlayingComputer();
			Pupitre.SetLights();
			worldsInitialized = true;
			DebugLogList.LogGameScene("empty");
			Supercalculateur.Initialiser();
			DebugLogList.LogGameScene("on track ");
			SMap3D.Initialiser();
			DebugLogList.LogGameScene(" but we moved time so we clear it.");
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.UnitaryLyokoEnergyPulse();
				DebugLogList.LogGameScene(">");
			}
			// When started directly in this scene from the editor, the game speed is changed and a
			// dev cutscene is loaded.
			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(1547f);
				LoadDevStartCutscene();
			}
			// A mode still at None is replaced by a random one before the mode-dependent steps
			// below, such as the Story check.
			if (VarG.gameMode == GameMode.None)
			{
				GameStart.RandomGameMode();
			}

			GameStart._TlpTest_TuFaisQuoiLa();
			SoftwareBlockCode.InitExceptionsStrings();
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.skidOnStartup).ToBool())
			{
				Supercalculateur.DiscoverRandomSc(false);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.costumes).ToBool())
			{
				Skidbladnir.instance.SetCustomReplikaCostume(LevelableOption.GetOp(GameOptionName.replikaDiscovered).currentValue);
			}
			LoadingScreen.SetTextFromGameSceneOk("rosefinch", DateTime.Now.Subtract(_virtualWorldTime)); 
			RadialMenuV2.instance.TriggerBubblesStart();
			RadialMenuV2.SetObjRotation(RadialButton.bugReport);
			// These three stats are set to fixed values on every load, after LoadSavedScene has
			// run.
			VarG.discretion.SetDirectValue(3);
			VarG.inspiration.SetDirectValue(3);
			VarG.vitality.SetDirectValue(8);
			// Story mode runs the chapter check; any other mode enables xana instead.
			if (VarG.gameMode == GameMode.Story)
			{
				ChapterManager.CheckLyokoWarrior();
				LoadingScreen.TLStep("ê", DateTime.Now.Subtract(_virtualWorldTime)); 
			}
			else
			{
				xana.EnableXana();
			}
			Shader.DisableKeyword("sMap_VagueTargetDisappear");
			// Read once here, so the same value decides both the loading-screen branch below and
			// the final reactivation.
			bool wasDirectCanvasActive = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
			// The waits below run only when a loading screen or the direct canvas is showing;
			// otherwise the coroutine ends without waiting on the asynchronous loaders.
			if (SystemWorldCanvas.IsLoadingScreenActive() | wasDirectCanvasActive)
			{
				bool savedSceneLoaded = false;
				// Each wait below follows one pattern. A message is shown only if work is pending,
				// the loop polls once per frame until the counter or flag clears, and then the
				// text is updated. When nothing is pending, that step costs no frame.
				if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.TriggerLoadingScreen("energieCase2AnmReverse");
					while (SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameScene("overvehículos");
				}
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.TriggerLoadingScreen("virtualcom");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.TLStep("menu");
				}
				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					LoadingScreen.TriggerLoadingScreen("U");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameScene("NOTFOUND");
				}
				if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					LoadingScreen.TriggerLoadingScreen("locatorBigBarWait");
					while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.TLStep("procVirtEnCours");
				}
				if (InventoryManager.itemsBeingSpawned != 0)
				{
					LoadingScreen.TriggerLoadingScreen("clone");
					while (InventoryManager.itemsBeingSpawned != 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameSceneOk("text/plain");
				}
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.TriggerLoadingScreen("DNA_beingFixed");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetTextFromGameScene("_TintColor");
				}
				savedSceneLoaded = false;
				// For a loaded save, the location scene it names is preloaded additively. The
				// callback sets the local flag captured by the lambda, and the coroutine stays in
				// the loop until that callback runs.
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					string louSavedScene = SaveGameManager.LoadLocData();
					SceneLoadManager.TryPreloadScene(louSavedScene, LoadSceneMode.Additive, () =>
					{
						savedSceneLoaded = true;
					});
					while (!savedSceneLoaded)
					{
						yield return new WaitForEndOfFrame();
					}
				}
				else
				{
					savedSceneLoaded = true;
				}
				// The loading screen is hidden only when it alone was showing. If the direct
				// canvas was up, the loading screen is left as it is and the canvas is reactivated
				// below.
				if (!wasDirectCanvasActive)
				{
					SystemWorldCanvas.instance._loadingScreen.SmartDeactivate();
				}
			}
			if (wasDirectCanvasActive)
			{
				VarG.directCanvas.gameObject.SetActive(true);
			}
			yield break;
		}
	}
}
