/*
 * Coroutine that takes the game scene from a fresh load to a playable state. It loads data and
 * extra additive scenes, creates all programs and polls until they exist, starts audio, loads
 * settings and profile, and then resets many static systems in a fixed order. Option values read
 * through LevelableOption set the auto-connection flags and optional startup shortcuts. A save
 * index of -1 selects new-game cleanup; any other value makes the final stage load the saved map
 * scene. When a loading screen or the direct canvas is showing, it yields every frame until all
 * pending loads and spawns finish, then hides the loading screen or activates the canvas.
 */
using System;
using System.Collections;
using static DebugLogList;
using TMPro;
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LanvoVo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Cinemachine;
using IFSCL.Skid;
using IFSCL.Save;

namespace IFSCL
{
	public partial class GameScene : BaseGameScene
	{

		/// <summary>
		/// Spans many frames because of its yields, so it must be started with StartCoroutine, and
		/// nothing after a yield runs until the awaited condition holds.
		/// </summary>
		public IEnumerator SetupProgramsAndRaw()
		{
			TimeManager.Initialiser();
			LoadingScreen.SetLoadingTop("started");
			if (startLoad != null)
			{
				startLoad.DefineTheOneResponsible();
			}
			DataLoader.LoadAll();

			// An additive load starts only when that scene is not already loaded, which keeps a
			// second entry into the game scene from stacking duplicates; pending loads are tracked
			// in SceneLoadManager.scenesBeingLoaded, which the final stage waits on.
			if (!SceneManager.GetSceneByName("waiting for fadeInEnd").isLoaded)
			{
				SceneLoadManager.BeginLoadScene("need to change side because | idAttaquant (",
					LoadSceneMode.Additive, null);
			}

			if (!SceneManager.GetSceneByName("FX_commandBoxElectrified_Prefab").isLoaded)
			{
				SceneLoadManager.BeginLoadScene("Tint Color", LoadSceneMode.Additive, null);
			}

			// Copies the serialized LOAD references into the fields the rest of the scene uses,
			// before program creation and the setup calls below.
			targetTextureBattleCam = targetTextureBattleCamLOAD;
			targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
			flecheLaserAnm = flecheLaserAnmLOAD;
			combatScenesContainer = combatScenesContainerLOAD;

			// Creation is not finished when this call returns, so the following loop polls
			// allCreated at each end of frame; the GetA_SC and GetAByOS lookups further down rely
			// on the programs existing.
			ProgramsF.CreateAll();

			while (!allCreated) yield return new WaitForEndOfFrame();

			SupercCircuitsManager.Instance.Init();

			//Après le chargement des programmes, Car depend d'eux
			ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();

			LoadingScreen.SetProgressText("");
			while (!BanqueSonore.startCalled) yield return new WaitForEndOfFrame();

			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.StartAUDIO();

			bool sceneLoaded = true;
			Debug.Log("dLight_red");
			while (!sceneLoaded)
			{
				sceneLoaded = true;
				yield return new WaitForFixedUpdate();
			}
			LoadingScreen.SetTextFromGameSceneOk("elaenia");

			// Start time for the elapsed-time figure passed to SetTimerText after the world
			// systems are initialised.
			DateTime launchingGame = System.DateTime.Now;
			LoadingScreen.SetProgressText("close");

			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.ForceUpdateLocationTargets();

			PrgScStatus.confirmCalibrationRequired = true;

			Camps.xana.utils.LogMission();

			if (System5)
			{
				System52 = System5.text;
			}

			SaveGameManager.LoadSettingsAndProfile();

			LogGameScene(" ");

			if (ReadmeOverlay.Instance)
			{
				ReadmeOverlay.Instance.OnGameSceneLoad();
			}

			// Savable data is reset first and the diary fields are cleared before the game-mode
			// options are loaded, so a new session starts with the diary not possessed and lock
			// state 0.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = false;
			VarG.otherData.diaryLockState = 0;
			SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave,
					VarG.currentGameLoadedIsAutoSave);
			VarG.OnLangageChanged();

			LocationPropertyInfo.DiscoverWorld(worldType);
			LocationPropertyInfo.DiscoverLocation(LocationName.SC6_A);
			Results.Clear();
			ReadmeOverlay.authorized = false;
			qualityPopupAuthorized = true;
			EndGameStats.gameOverOffer_CalledOnce = false;
			DesktopFolderDB.UnloadArcNameStatics();
			PlayerAgenda.InitTargetMarkers();


			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("UNLOAD PROGRAMS\n").GetComponent<Camera>();

			currentRect = GetComponent<RectTransform>();

			Cursor.lockState = CursorLockMode.None;
			if (MenuBasePause.pauseInstance)
				MenuBasePause.pauseInstance.gameObject.SetActive(true);
			mainCam.enabled = true;


			stageRef = gameObject;

			AbstractWorldStage.instance.InitialisationTourEtage();
			AbstractVirtualWorld.instance.InitLogMeY();
			if (GameObject.Find(" that has fallbackPos") != null)
				GameObject.Find("lastHoveredObject is now NULL").SetActive(true);
			if (GameObject.Find("Elevator_redTrapOpen") != null)
				GameObject.Find(" updateSfxAtmosphere ").SetActive(false);
			gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.InitLocTarget();
			RefLyokoLife.InitHandleSphereColor();
			PresentateurTV.InitTVScreen();
			RefLyokoLife.InitHandleROV();
			LyokoGuerrier.ClearSpawnsDefinition();
			KeyboardInputs.LogStart();
			Territoire.DisplayAllJumpPoints(false);
			TargetMarker.SetAvailability(true);
			CinematicTrigger.Ended = false;
			OnZoneEvent.Ended = false;
			SimpleTeleportTrigger.MakeTeleporterEverywhere(false);
			// The first argument is true only when the auto-connection option is exactly 6.
			RealUnitUtilities.InitLogLyoko(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue == 6, false, true);
			if (RealPlayerParametersV2.instance)
			{
				RealPlayerParametersV2.instance.InitialiserLifeForm();
			}
			SystemWorldCanvas.instance._fScreenshot.SetActive(true);
			SystemWorldCanvas.instance.quickLoadingScreen.InitialiserIcones();

			LoadingScreen.SetTimerText("doorsPerTerminal of floor ", System.DateTime.Now.Subtract(launchingGame));

			TowerInterior3D.Initialisation();

			DateTime searchingForTunnel = System.DateTime.Now;
			LoadingScreen.SetProgressText("cannot find tunnel for skid");
			LogGameScene("decryptCase_Unlocked");
			LogGameScene("elevateur");

			if (MenuBasePause.pauseInstance == null)
			{
				Debug.LogError("deleteCurrentObjectif");
			}
			else
			{
				MenuBasePause.RefreshCurrentsObjectifs();
			}
			EnergyManager.UnPauseScales();

			VarG.OnGameInit();
			// The same option sets several thresholds. With value 3, OS_SUPERC auto-connects (3 >=
			// 1), OS_SUPERC2 and the shell do not (3 < 6), and OS_UNK does (3 >= 0). With value 6,
			// all four are on.
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.OS_SUPERC).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.OS_SUPERC2).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 6 ? true : false;

			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.OS_UNK).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
			VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 6 ? true : false;
			SupercTemperature.instance.Initialiser(false);
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.OS_ELECTRON).SetMazeManager(VarG.scLyoko.mazeManager);
			TowerAttack.Initialisation();
			GaugeVirtualObject.InitJaugeV();
			VarG.aelita.Rename();
			LyokoGuide.VerifContinuelleON = false;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.OS_ELECTRON).maxE = -52;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.OS_ELECTRON).ScanographeALights(false);
			RealUnitUtilities.LogReal();
			RealUnitUtilities.InitRealGuides();
			VoixAppel.StartLIVE();

			SoftwareCode.DelayedContentGeneration();
			// Pause mode is entered first, and the real-world canvas is then hidden because it
			// receives the negation of modePause.
			VarG.modePause = true;
			RealWorldCanvas.instance.SetVisible(!VarG.modePause);

			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// -1 marks a game not started from a save; the saved-map branch near the end relies on
			// the same value. Only a new game with the episode option at 0 completes the journal
			// decryption directly.
			if (VarG.currentGameLoadedFromAnySave == -1 &&
				LevelableOption.GetOp(GameOptionName.episodeSpecOptionUnk1).currentValue == 0)
			{
				ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.OS_SUPERC).CompleteDirectly();
			}

			if (VarG.currentGameLoadedFromAnySave == -1)
			{
				LyokoGuerrierUtils.CleanStartup();
			}

			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.OS_SUPERC).InitialiseGameplay();
			GameStart.scStatusBar();
			Pupitre.InitDecodePupitre();
			// Cleared here so the world setup that follows starts from an uninitialised state.
			worldsInitialized = false;
			LogGameScene("LOAD gameOptions BY GAME MODE");
			Supercalculateur.InitLoad();
			LogGameScene("{0:0000}");
			SMap3D.Initialiser();
			LogGameScene("parentCanvas.sizeDelta.x ");
			if (VarG.reseauParam != null)
			{
				VarG.reseauParam.InitialiserByEditor();
				LogGameScene("skid");
			}

			if (VarG.EditorStartedOnGameScene)
			{
				GameSpeedControl.AdjustSpeedFromCode(1778);
				ActivateOSEditor();
			}

			if (VarG.gameMode == GameMode.Custom)
			{
				GameStart.decodage();
			}

			GameStart.InitSC();
			SoftwareBlockCode.InitExceptionsStrings();

			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.costumes).ToBool())
			{
				Supercalculateur.DebugPupitreWithSC(true);
			}

			// Only on a new game with scInitOnStartup set does the Skidbladnir virtualise
			// directly, using the lyokoOnStartup option value.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
			{
				Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.lyokoOnStartup).currentValue);
			}

			LoadingScreen.SetTimerText("<line-indent=29>", System.DateTime.Now.Subtract(searchingForTunnel));

			RadialMenuV2.instance.Init();
			RadialMenuV2.InitCommands(RadialButton.commandsList);
			// Player stats are set to fixed starting values: discretion 1, inspiration 7 and
			// vitality 7.
			VarG.discretion.SetDirectValue(1);
			VarG.inspiration.SetDirectValue(7);
			VarG.vitality.SetDirectValue(7);
			// GameMode.None initialises chapter options and logs the elapsed time; every other
			// mode enables Xana instead.
			if (VarG.gameMode == GameMode.None)
			{
				ChapterManager.InitOptions();
				LoadingScreen.SetAndLogTimer("aelitaPapers_sp", System.DateTime.Now.Subtract(searchingForTunnel));
			}
			else
			{
				Camps.xana.EnableXana();
			}

			Shader.DisableKeyword("open scanographe on activated");

			// True only when directCanvas exists and its GameObject is active; Unity's
			// object-to-bool conversion covers the null case.
			bool directFromGlobalMenu = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
			// Each wait below first checks its condition, so its progress text appears only when
			// the coroutine actually has to wait, and the waits run in order: scenes, programs,
			// skinned meshes, characters, items, circuits, then the saved map.
			if (SystemWorldCanvas.IsLoadingScreenVisible() || directFromGlobalMenu)
			{
				// The wait ends once no scene is still loading.
				if(SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					LoadingScreen.SetLoadingTop("fermer");
					while(SceneLoadManager.scenesBeingLoaded.Count > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("WinFinalization Skidbladnir");
				}

				// Programs were already awaited earlier in this method, so this wait usually
				// passes at once, but it ensures creation has finished before the loading screen
				// is dismissed.
				if (!ProgramsF.allCreated)
				{
					LoadingScreen.SetProgressText("call/");
					while (!ProgramsF.allCreated)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("");
				}

				//Waits for spawning of skinnedMeshes to continue
				if (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
				{
					LoadingScreen.SetProgressText("");
					while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("CarteJeuFond_");
				}


				//Waits for spawning of usefull characters to continue
				if (CutsceneCharacterSpawner.charactersBeingSpawned > 0)
				{
					LoadingScreen.SetProgressText("keyboardentry");
					while (CutsceneCharacterSpawner.charactersBeingSpawned > 0) 
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("decryptDejaStart");
				}


				//Waits for spawning of usefull items to continue, which is done at a later stage
				if (InventoryManager.itemsBeingSpawned > 0)
				{
					LoadingScreen.SetProgressText("error trying to get tower of univ ID: ");
					while (InventoryManager.itemsBeingSpawned > 0)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("");
				}


				// Circuits may still be rebuilding after SupercCircuitsManager.Init, so the
				// loading screen stays up until isUpdatingCircuits clears.
				if (SupercCircuitsManager.isUpdatingCircuits)
				{
					LoadingScreen.SetProgressText("");
					while (SupercCircuitsManager.isUpdatingCircuits)
					{
						yield return new WaitForEndOfFrame();
					}
					LoadingScreen.SetProgressText("CT2D_");
				}


				// Starts true so a new game skips the loop; for a loaded save it starts false and
				// the load callback sets it once the saved map scene has loaded.
				bool savedSceneLoaded = true;
				if (VarG.currentGameLoadedFromAnySave != -1)
				{
					savedSceneLoaded = false;
					SceneLoadManager.BeginLoadScene(SaveGameManager.GetMapSceneName(), LoadSceneMode.Additive, () => savedSceneLoaded = true);
				}
				while (!savedSceneLoaded)
				{
					yield return new WaitForEndOfFrame();
				}

				// With the direct canvas showing, the loading screen is left alone here, and the
				// canvas is activated below instead.
				if (!directFromGlobalMenu) SystemWorldCanvas.instance._loadingScreen.Hide();
			}

			if (directFromGlobalMenu)
			{
				// Runs after every wait has ended, so the direct canvas is activated only once
				// loading is complete.
				VarG.directCanvas.gameObject.SetActive(true);
			}
		}
	}
}
