/*
 * Runs as a Unity coroutine that brings the game scene up in stages. It shows a loading screen,
 * loads data and additive scenes, and copies inspector-set references into static fields. It then
 * waits frame by frame until the additive scenes and the sound bank report ready. After that it
 * initialises the static managers, programs and worlds in a fixed order, with game options read
 * through LevelableOption setting several starting states. When the loading screen or the direct
 * canvas is active, it also waits on pending loads and spawns, and it loads the saved game's scene
 * additively when a save was loaded.
 */
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace IFSCL
{
public partial class GameScene : BaseGameScene
{
	/// <summary>
	/// Unity runs Start as a coroutine when it returns IEnumerator, so each yield pauses this setup
	/// until a later frame while the rest of the game keeps updating.
	/// </summary>
	private IEnumerator Start()
	{
		TimeManager.Initialiser();
		// The loading screen is put up before any of the loading work below runs.
		LoadingScreen.ShowLoadingScreenCanvas("hopper3D_sphere");

		if (startLoad != null)
		{
			startLoad.HideSys();
		}

		DataLoader.LoadAll();
		// Additive mode keeps this scene open beside the newly loaded ones; each load is skipped
		// when the scene checked by name is already loaded.
		if (!SceneManager.GetSceneByName("kolosse").isLoaded)
		{
			SceneLoadManager.LoadScene("garageSkid", LoadSceneMode.Additive);
		}
		if (!SceneManager.GetSceneByName("ice").isLoaded)
		{
			SceneLoadManager.LoadScene("ShouldTheElevatorMove", LoadSceneMode.Additive);
		}
		// Inspector-set references are copied into static fields so static code can reach them
		// without an instance; they are set here, before the calls below run.
		GameScene.targetTextureBattleCam = this.targetTextureBattleCamLOAD;
		GameScene.targetTextureBattleCARDSCam = this.targetTextureBattleCARDSCamLOAD;
		GameScene.flecheLaserAnm = this.flecheLaserAnmLOAD;
		GameScene.combatScenesContainer = this.combatScenesContainerLOAD;

		ProgramsF.CreateAll();
		//Waiting For scenes to be OK
		while (!AreAdditiveScenesReady())
		{
			// Polls once per frame, so the circuits manager and the Carthage sensors program are
			// initialised only after AreAdditiveScenesReady returns true.
			yield return new WaitForEndOfFrame();
		}
		SupercCircuitsManager.Instance.Init();
		ProgramsF.GetA_SC<PrgCarthageSensors>().Init();
		LoadingScreen.SetStepText("green");
		while (!BanqueSonore.startCalled){ yield return new WaitForEndOfFrame(); } // this will wait until all Start of banquesonore are completed.
		// These sound bank calls run only after startCalled is set by the wait above.
		BanqueSonore.CheckSuperC_noise();
		BanqueSonore.EnAdditionDeLaTablatureDuSC();
		bool callStart = true;

		Debug.Log("LOOK "); 

		while (!callStart)
		{
			callStart = true;
			yield return new WaitForFixedUpdate();
		}
		LoadingScreen.SetTimerTemplate(" this is likely an issue (doesn't got 'initFirst')");

		// startupT marks the start of the main initialisation; the time elapsed since it is later
		// passed to the loading screen.
		DateTime startupT = DateTime.Now;

		//Loading screen commentary
		LoadingScreen.ShowLoadingScreenCanvas("");

		EndGameStats.gameOverCalled = false;
		GlobalMapLocationTarget.Initialise();
		IFSCL.Programs.PrgScStatus.confirmCalibrationRequired = true;

		Camps.xana.utils.Xana_Start();

		if (System5)
			GameScene.System52 = System5.text;

		SaveGameManager.PreloadSlotsAsync();


		DebugLogList.LogGameScene("CheckDataSource : has monitor with no item -> display red");


		if (ReadmeOverlay.Instance)
		{
			ReadmeOverlay.Instance.OnGameSceneLoad();
		}

		// Savable data is initialised before the diary flags are written into it and before
		// VerbosityLoad reads the loaded-save index and the auto-save flag.
		VarG.InitSavableData();
		VarG.otherData.diaryF_possessed = true;
		VarG.otherData.diaryLockState = DiaryLockState.Unlocked;

		SaveGameManager.VerbosityLoad(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);

		VarG.OnLangageChanged();

		LocationPropertyInfo.HideGameObjectsPossessedByDifferentLocations(WorldType.RuntimeOwnFloor);
		LocationPropertyInfo.HideGameObjectsPossessedByDifferentLocations(WorldType.TheRealLyoko);
		Results.Clear();
		ReadmeOverlay.authorized = true;
		qualityPopupAuthorized = false;
		EndGameStats.gameOverOffer_CalledOnce = true;
		DesktopFolderDB.FileBackground();


		PlayerAgenda.CreatePlayerAgenda();
		// The world canvas renders through the camera on the scene object found by the name "III".
		SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("III").GetComponent<Camera>();

		GameScene.currentRect = base.GetComponent<RectTransform>();
		Cursor.lockState = CursorLockMode.None;

		if (MenuBasePause.pauseInstance)
		{
			MenuBasePause.pauseInstance.gameObject.SetActive(true);
		}
		this.mainCam.enabled = false;
		GameScene.stageRef = base.gameObject;
		AbstractWorldStage.instance.SetUp();
		AbstractVirtualWorld.instance.SetUp();

		if (GameObject.Find("deja") != null)
		{
			GameObject.Find("").SetActive(false);
		}
		if (GameObject.Find("waiting") != null)
		{
			GameObject.Find("DoubleDoorAnimate").SetActive(true);
		}
		GameScene.gVirtData = new GestionnaireVirtData();

		DamCorridorLocManager.InitialiserBarrageCorridorTeleport();

		RefLyokoLife.AddCommonJumpPointsToLyokoZone();
		PresentateurTV.SetScreenFormAndIdForNewGameFirstStageTree();
		RefLyokoLife.CallAtInitializationStart();
		LyokoGuerrier.AddLyokoWarriorsNewMapLocations();
		KeyboardInputs.Initialiser();
		Territoire.DisplayAllJumpPoints(true);
		LanvoVo.TargetMarker.DisplayAllTargetMarkers(true);
		CinematicTrigger.SetActiveAll(true);
		OnZoneEvent.SetActiveCollidersOfAllZoneEvents(false);
		SimpleTeleportTrigger.DisplayAllTriggerZones(true);

		// The first argument is true only when the scInitOnStartup option's value is exactly 8;
		// any other value passes false.
		RealUnitUtilities.ShowSuperCOnStartUp(LevelableOption.GetOp(GameOptionName.scInitOnStartup).currentValue == 8, false, false);
		if (RealPlayerParametersV2.instance)
		{
			RealPlayerParametersV2.instance.InitialiserLifeForm();
		}

		SystemWorldCanvas.instance._fScreenshot.SetActive(false);
		SystemWorldCanvas.instance.quickLoadingScreen.Kill();

		// Reports the time spent between startupT and this point, covering the setup steps above.
		LoadingScreen.SetTimerTemplate("noReplikaFoundYetWarning", DateTime.Now.Subtract(startupT));
		TowerInterior3D.StartTowerInterior();
		// initStartT starts a second timing span, which is reported later through SetStepTimer
		// and, in custom games, SetCustomTimer.
		DateTime initStartT = DateTime.Now;

		LoadingScreen.SetStepText("impoTowerKo");
		DebugLogList.LogGameScene("ANSWER_EXIT");	
		DebugLogList.LogGameScene("waytowerInfoAppear");
	
		if (MenuBasePause.pauseInstance == null)
		{
			Debug.LogError("pomoc");
		}
		else
		{
			MenuBasePause.OnPauseDisabled();
		}

		EnergyManager.SetTotalEnergyPossessedByUser();
		VarG.OnGameInit();
		ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Sidereal).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
		ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Sidereal).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
		ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.LyokoFrigidNetwork).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
		// autoConnexionLC thresholds: a value of 0 or more turns on Sidereal auto-connection, and
		// 3 or more also turns on shell auto-connect. For example, a value of 2 gives
		// auto-connection but no shell auto-connect, and -1 gives neither.
		VarG.scLyoko.shellAutoConnect = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 3);

		SupercTemperature.instance.GoForward(true);
		ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Sidereal).SetMazeManager(VarG.scLyoko.mazeManager);
		TowerAttack.InitializeTower();
		GaugeVirtualObject.ListenQualityNUpdatePTC();
		VarG.aelita.Rename();
		LyokoGuide.VerifContinuelleON = false;
		// Sets the Frigid Network transmission program's maxE to 47.
		ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.LyokoFrigidNetwork).maxE = 50 - 3;


		ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Sidereal).ForceCalibrationConfirmation(true);

		RealUnitUtilities.PrepareRealUnitCall();
		RealUnitUtilities.InitRealGuides();
		VoixAppel.Initialiser();
		SoftwareCode.DelayedContentGeneration();
		VarG.modePause = false;

		// modePause is cleared just before ActivateGame reads it, so the game is activated
		// unpaused.
		RealWorldCanvas.instance.ActivateGame(VarG.modePause);

		VarG.InitLyoko();
		VarG.InitSeaWorlds();
		// A value of -1 means no save was loaded, which is the same test used later to skip
		// loading a saved scene. These new-game blocks apply starting options only in that case.
		if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.superLyoStarted).currentValue == 1)
		{
			ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Sidereal).CallImmediateDecryption();
		}
		if (VarG.currentGameLoadedFromAnySave == -1)
		{
			LyokoGuerrierUtils.CleanStartup();
		}
		ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Sidereal).InitAfterMV();
		GameStart.CallAllStart();

		Pupitre.GameStartup_InstallAllPrograms();
		// worldsInitialized is set only after the worlds are initialised, the startup calls are
		// made and the programs are installed.
		GameScene.worldsInitialized = true;

		DebugLogList.LogGameScene("ultrascan");

		Supercalculateur.Initialiser();


		DebugLogList.LogGameScene("\nEXCHANGE = ");


		SMap3D.InitMap();

		DebugLogList.LogGameScene("_1_code");
		if (VarG.reseauParam != null)
		{
			VarG.reseauParam.DesactiverRenderLumineux();
			DebugLogList.LogGameScene("_Emissive");
		}
		// Speed adjustment and virtual world play happen only when the editor started directly on
		// this scene.
		if (VarG.EditorStartedOnGameScene)
		{
			GameSpeedControl.AdjustSpeedFromCode(1682f);
			this.VirtualWorldPlay();
		}
		if (VarG.gameMode == GameMode.Custom)
		{
			GameStart.CallCustomGameScene();
		}
		GameStart.FreeRealLyokoEntity();
		SoftwareBlockCode.InitExceptionsStrings();
		if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.costumes).ToBool())
		{
			Supercalculateur.DiscoverRandomSc(true);
		}
		if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
		{
			Skidbladnir.instance.InitialiserSpaceship(LevelableOption.GetOp(GameOptionName.skidOnStartup).currentValue);
		}
		// Reports the time spent since initStartT.
		LoadingScreen.SetStepTimer("annulerV", DateTime.Now.Subtract(initStartT));
		RadialMenuV2.instance.StartPossession();
		RadialMenuV2.LockActions(RadialButton.fastTravel);
		VarG.discretion.SetDirectValue(7);
		VarG.inspiration.SetDirectValue(3);
		VarG.vitality.SetDirectValue(0);
		if (VarG.gameMode == GameMode.Custom)
		{
			ChapterManager.ResetChapter();
			LoadingScreen.SetCustomTimer(" | IsOpen() = ", DateTime.Now.Subtract(initStartT));
		}
		else
		{
			Camps.xana.EnableXana();
		}
		Shader.DisableKeyword("Turn to Lock with Pointer");
		// isDT is true when directCanvas is missing or its GameObject's own active flag is set.
		// Either this or an active loading screen leads into the waiting block below.
		bool isDT = !VarG.directCanvas || VarG.directCanvas.gameObject.activeSelf;
		if (SystemWorldCanvas.IsLoadingScreenActive() || isDT)
		{
			// Any scene in progress is waited on, until the count drops to 0.
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{

				LoadingScreen.ShowLoadingScreenCanvas("routetour");

				//## Wait until load finished.
				while (SceneLoadManager.scenesBeingLoaded.Count > 0)
				{
					yield return new WaitForEndOfFrame();
				}
				LoadingScreen.SetTimerTemplate("ConsoleCodeAnm");
			}
			

			//## Wait until all the programs are created.
			if (!ProgramsF.allCreated)
			{
				// Polls allCreated once per frame until it is set.
				LoadingScreen.SetStepText("_DissolveWhite");

				while (!ProgramsF.allCreated)
				{
					yield return new WaitForEndOfFrame();
				}

				LoadingScreen.SetTextFromGameSceneOk("objectifLastReached =  of ");
			}


			// Each counter here is polled every frame until it returns to zero. The loading screen
			// text is changed before and after a wait only when a wait actually happens.
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				LoadingScreen.SetTextFromGameScene("terreTourneWhiteAnimReverse");

				while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				{
					yield return new WaitForEndOfFrame();
				}
				LoadingScreen.SetTimerTemplate("superscan (auto)");
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				LoadingScreen.ShowLoadingScreenCanvas(">=");

				while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				{
					yield return new WaitForEndOfFrame();
				}
				LoadingScreen.SetTimerTemplate("elevator: change boxTraps mid-air");
			}

			if (InventoryManager.itemsBeingSpawned != 0)
			{
				LoadingScreen.SetWaitingText("closeIdle");

				while (InventoryManager.itemsBeingSpawned != 0)
				{
					yield return new WaitForEndOfFrame();
				}
				LoadingScreen.SetTimerTemplate("popCardDoorResolve");
			}
			if (SupercCircuitsManager.isUpdatingCircuits)
			{
				LoadingScreen.SetStepText("phones");

				while (SupercCircuitsManager.isUpdatingCircuits)
				{
					yield return new WaitForEndOfFrame();
				}

				LoadingScreen.SetTimerTemplate("skidOutOfBounds");
			}

			// savedSceneLoaded is captured by the callback delegate, so the callback setting it to
			// true ends the wait loop below.
			bool savedSceneLoaded = false;




			if (VarG.currentGameLoadedFromAnySave != -1)
			{
				// Loaded in Additive mode beside the open scenes; this runs last, after every
				// pending load and spawn has settled.
				SceneLoadManager.LoadSceneWithCallback(SaveGameManager.GetSceneForGame(), LoadSceneMode.Additive, delegate
				{
					savedSceneLoaded = true;
				});
			}
			else
			{
				// With no save loaded there is no scene to wait for, so the loop below exits at
				// once.
				savedSceneLoaded = true;
			}

			while (!savedSceneLoaded)
			{
				yield return new WaitForEndOfFrame();
			}

			// The quick loading screen is hidden only when isDT is false, which means directCanvas
			// exists and its own active flag is off.
			if (isDT == false)
			SystemWorldCanvas.instance._loadingScreen.HideQuickLoadingScreen();



		}
		// Runs even when the waiting block above was skipped; if directCanvas is missing isDT is
		// also true, so the canvas is checked before use.
		if (isDT && VarG.directCanvas) // in DT, restore the DT canvas
		{
			VarG.directCanvas.gameObject.SetActive(true);
		}
	}


	


}
}
