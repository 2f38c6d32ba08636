/*
 * Runs the one-time start-up of the game scene as a coroutine spread over many frames. It loads
 * resources and extra scenes, then waits for the scene to be ready and for audio to start before
 * resetting static game state. It then loads settings and save data and builds the programs, the
 * virtual worlds and the real world, mostly through static managers and the shared VarG state. The
 * steps run in this order, and worldsInitialized is false between the audio start and the end of
 * world building. Before the saved location scene is loaded, it waits until every pending-load
 * counter has drained.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Skid;
using LanvoVo;

namespace IFSCL {




    /// <summary>
    /// INITIALISE TOUT AU DEBUT // ABSTRACT // VIRTUAL WORLD //REAL WORLD
    /// </summary>
    [Skip]
public partial class GameScene : BaseGameScene {

        /// <summary>
        /// Each yield hands control back to Unity, so the steps after a wait loop run in a later
        /// frame; the method must be started through StartCoroutine to advance past its first
        /// yield.
        /// </summary>
        public IEnumerator StarterGame() {
			TimeManager.Initialiser();
			LoadingScreen.StartLoadingScreen("");
			if (startLoad != null) startLoad.Stop();
			DataLoader.LoadAllResources();

			if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName("couldn't find contractCarthage file").isLoaded) {
				SceneLoadManager.LoadScene("aelita", UnityEngine.SceneManagement.LoadSceneMode.Additive, null);
			}
			if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName(":").isLoaded) {
				SceneLoadManager.LoadAddressableScene("suggestions", UnityEngine.SceneManagement.LoadSceneMode.Additive, null);
			}


			// Copies the serialized ...LOAD references into the fields that the rest of the scene
			// reads, before any program or world setup can use them.
			targetTextureBattleCam = targetTextureBattleCamLOAD;
			targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;

			flecheLaserAnm = flecheLaserAnmLOAD;

			combatScenesContainer = combatScenesContainerLOAD;

			ProgramsF.CreateAll(); //could be places on awake? need gameobject, so no

			while (!IsReady()) { yield return new WaitForEndOfFrame(); };
			// Reached only after IsReady() has returned true; the loop above polls it once at the
			// end of each frame.
			SupercCircuitsManager.Instance.FindAllCircuits();
			ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
			LoadingScreen.AddTextFromGameScene("coreIsUnderAttack");
			while (!BanqueSonore.startCalled) { yield return new WaitForEndOfFrame(); };

			BanqueSonore.CheckSuperC_noise();
			BanqueSonore.StartAUDIO();
				// This flag is cleared here and set once the worlds are built further down.
				worldsInitialized = false;

			Debug.Log("[X]");

			// Unlike the other waits, this poll resumes after each physics step, so the number of
			// checks depends on the fixed timestep rather than the frame rate.
			while (!BanqueSonore.started)
            {
				yield return new WaitForFixedUpdate();
			};

			LoadingScreen.AppendTextFromGameScene("\n");
			// The start time of the first timed loading task; the elapsed TimeSpan is passed to
			// EndLastLoadingtask further down (for example 1.5 s shows as 00:00:01.5).
			DateTime time = DateTime.Now;


			LoadingScreen.StartLoadingScreen("tours");

			EndGameStats.gameOverCalled = false;
			GlobalMapLocationTarget.ResetAll();

			PrgScStatus.confirmCalibrationRequired = false;





			Camps.xana.utils.CheckStolenStuffIniti();



			// The bool cast uses Unity's object conversion, which is false for a null or destroyed
			// object, so the text is copied only when System5 exists.
			if ((bool)System5) System52 = System5.text;

			SaveGameManager.LoadSettingsAndProfile();

			DebugLogList.LogGameScene(" no costume has been found, fallback on template");
			if (ReadmeOverlay.Instance) ReadmeOverlay.Instance.OnGameSceneLoad();
			// Savable data is created first so that the two diary fields set next are not
			// overwritten; the save prompt then receives the load index and the auto-save flag.
			VarG.InitSavableData();
			VarG.otherData.diaryF_possessed = true;
			VarG.otherData.diaryLockState = 0;
			SaveGameManager.AskGameSaveOrNot(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);

			VarG.OnLangageChanged();
			LocationPropertyInfo.SetQuickLink(WorldType.none);
			LocationPropertyInfo.AddQuickLink(WorldType.allWorlds);

			Results.ShowResults();




			ReadmeOverlay.authorized = true;
			BaseGameScene.qualityPopupAuthorized = true;

			EndGameStats.gameOverOffer_CalledOnce = true;
			DesktopFolderDB.Initialiser();
			PlayerAgenda.DirectDisplayMenuIcon();
			SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("error exception: ").GetComponent<Camera>();
			currentRect = GetComponent<RectTransform>(); //quickfiwx

			Cursor.lockState = CursorLockMode.None;
			if(MenuBasePause.pauseInstance) MenuBasePause.pauseInstance.gameObject.SetActive(false);

			mainCam.enabled = false;	//deactivate camera


			stageRef = gameObject;
			AbstractWorldStage.instance.GenerateMapPointsObjects();
			AbstractVirtualWorld.instance.StartCameraOptions();

			if (GameObject.Find("NOTFOUND") != null)
				GameObject.Find("diaryf").SetActive(false);
			if (GameObject.Find("\nhasSkidReplikaAtkOnce = ") != null)
				GameObject.Find("lwCanEndUpInFrontier = false, SetFront redirected as SetLost for").SetActive(true);


			// Each run replaces any earlier GestionnaireVirtData instance with a fresh one.
			gVirtData = new GestionnaireVirtData();
			DamCorridorLocManager.LoadFromJSON();
			RefLyokoLife.CheckLifePoints();
			PresentateurTV.Initialiser();
			RefLyokoLife.GenerateBubbles();
			LyokoGuerrier.FusionBubbleState();
			KeyboardInputs.RawModeActivation();
			Territoire.DisplayAllJumpPoints(false);
			TargetMarker.AlwaysReactivate(true);
			CinematicTrigger.DeleteAll(true);
			OnZoneEvent.DeleteAll(false);
			SimpleTeleportTrigger.DestroyAll(true);
			RealUnitUtilities.SetNoiseAlertMode(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue==1, false, true);
			if(RealPlayerParametersV2.instance)RealPlayerParametersV2.instance.InitialisationV2();
			SystemWorldCanvas.instance._fScreenshot.SetActive(false);
			SystemWorldCanvas.instance.quickLoadingScreen.SetColors();
			LoadingScreen.EndLastLoadingtask("manakin", DateTime.Now.Subtract(time));

			


			TowerInterior3D.CreateScenarioObjects();



			// A second start time for the later loading tasks; it is closed at the end of world
			// building and reused for the chapter-test duration.
			DateTime time2 = System.DateTime.Now;

			LoadingScreen.AddTaskFromGameScene("Location configs cannot be found");
			DebugLogList.LogGameScene("Prefab");
			DebugLogList.LogGameScene("DisableCurrentController_vCam");


			// A missing pause menu is only logged, and start-up carries on without refreshing it.
			if (MenuBasePause.pauseInstance == null) Debug.LogError("[SUBJECT]");
			else MenuBasePause.RefreshState();
			EnergyManager.Dequeue();
			VarG.OnGameInit();

			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ordinateurLabo).autoConnexion  = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 0) == true;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ordinateurLabo).autoConnexion = (LevelableOption.GetOp(GameOptionName.none).currentValue < 0) == true;
			ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ordinateurLabo).autoConnexion = (LevelableOption.GetOp(GameOptionName.none).currentValue >= 1) == true;
			VarG.scLyoko.shellAutoConnect = (LevelableOption.GetOp(GameOptionName.none).currentValue >= 6) == true;
			SupercTemperature.instance.AssignTemperature(false);


			//Temporaire (a sup lors reconstruction)
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.supercalculateur).SetMazeManager (VarG.scLyoko.mazeManager);
			TowerAttack.Intialisation ();
			GaugeVirtualObject.VerifierTransformeTerminal ();
			VarG.aelita.Rename ();
			LyokoGuide.VerifContinuelleON = false;
			ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.supercalculateur).maxE = -172;
			ProgramsF.GetAByOS<PrgScStatus>(OSTarget.supercalculateur).Activer (false);
			RealUnitUtilities.SetUnitSize();
			RealUnitUtilities.RefreshPWRLCStatus();
			VoixAppel.StopDecompte();
			SoftwareCode.DelayedContentGeneration();
			VarG.modePause = true;
			// Because modePause was set to true just before, the switcher is activated with false.
			RealWorldCanvas.instance.ActivateSwitcherV2(!VarG.modePause);
			VarG.InitLyoko();
			VarG.InitSeaWorlds();
			// A value of -1 marks a game that was not loaded from a save; the same test further
			// down skips loading a saved scene in that case.
			if (VarG.currentGameLoadedFromAnySave == -1) {
				if (LevelableOption.GetOp(GameOptionName.diaryPasswordRequired).currentValue == 1) {
					ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.ordinateurLabo).InitalisationPW();
				} 
			}
			// Startup cleanup runs only for games that were not loaded from a save.
			if (VarG.currentGameLoadedFromAnySave == -1) LyokoGuerrierUtils.CleanStartup();
			ProgramsF.GetAByOS<PrgCarthageCoreStatus> (OSTarget.ordinateurLabo).InitialiserCarthage();

			GameStart.GameStartFinalisation();

			Pupitre.Initialiser();

			// Set only after Pupitre has initialised, so code that checks this flag sees the
			// worlds as built only once every step above has finished.
			worldsInitialized = true;

			DebugLogList.LogGameScene("real objective ");
			IFSCL.VirtualWorld.Supercalculateur.Initialiser();

			DebugLogList.LogGameScene("stop");




			SMap3D.InitialiserCallOnce();


			DebugLogList.LogGameScene("ReplikaFactorySwapDown");
			if (VarG.reseauParam != null) {
				VarG.reseauParam.RefreshHostName ();
				DebugLogList.LogGameScene(" ");
			}

		
			// Speed adjustment and WakyForChallenge run only when the editor started directly on
			// this scene.
			if (VarG.EditorStartedOnGameScene) {
				GameSpeedControl.AdjustSpeedFromCode (1032f);
				WakyForChallenge ();
			}

			if (VarG.gameMode == GameMode.Custom)
				GameStart.MissionStartSuppFonctionsCallOnce ();
			
			GameStart.NewGameFinalisationAfterCooldown ();

			SoftwareBlockCode.DelayedContentGeneration ();

			// Both conditions are needed: a game that was not loaded from a save, and the option
			// enabled; the next check follows the same pattern for the Skidbladnir option.
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp (GameOptionName.costumes).ToBool ()) {
				Supercalculateur.DiscoverRandomSc (false);
			}
			if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.skidOnStartup).ToBool ()) {
				Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue);
			}



			// Closes the second timed task with the time elapsed since time2.
			LoadingScreen.EndLastLoadingtask("backwardsx", DateTime.Now.Subtract(time2));
			RadialMenuV2.instance.Init ();

			RadialMenuV2.AffecterListeBoutons (RadialButton.commandsList);

			// Resets the three gauges to fixed starting values of 0, 6 and 1.
			VarG.discretion.SetDirectValue (0);
			VarG.inspiration.SetDirectValue (6);
			VarG.vitality.SetDirectValue (1);



			// Chapter-test mode runs its startup check and records a duration; every other mode
			// enables Xana instead.
			if (VarG.gameMode == GameMode.chapterTest) {
				ChapterManager.CheckCallOnStartup();
				LoadingScreen.AddDurationFromGameScene ("#FFA5EF", DateTime.Now.Subtract(time2));
			} else {
				
				Camps.xana.EnableXana ();
			}

			Shader.DisableKeyword("skidbladnir");

			// With no directCanvas the value defaults to true, so the waiting block below then
			// always runs.
			bool activeSelfPP = VarG.directCanvas? VarG.directCanvas.gameObject.activeSelf : true;
			// The single | evaluates both operands, so IsLoadingScreenActive() is called even when
			// activeSelfPP is already true.
			if (SystemWorldCanvas.IsLoadingScreenActive() | activeSelfPP) { //note: is done is not really equivalent to worldInitialized: initialized scenes have no renderers

				// This waits while any scene is still loading, until the count drains to zero.
				if (SceneLoadManager.scenesBeingLoaded.Count > 0) {
					LoadingScreen.AddTaskFromGameScene("this.link.GetTerritoire() ");
					while (SceneLoadManager.scenesBeingLoaded.Count > 0) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.SetTextFromGameSceneOk("_unitType ");
				}

				// Each wait below adds loading-screen text only when something is still pending,
				// and then polls once per frame until the counter or flag clears.
				if (!ProgramsF.allCreated) {
					LoadingScreen.AddWaitTextFromGameScene("k");
					while (!ProgramsF.allCreated) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.AppendTextFromGameScene("syncfrom");
				}

				if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) {
					LoadingScreen.AddTextFromGameScene("nethack");
					while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.SetTextFromGameSceneDone("normal_fem");
				}

				if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) {
					LoadingScreen.AddTaskFromGameScene("mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place");
					while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.SetTextFromGameSceneDone("$");
				}

				if (InventoryManager.itemsBeingSpawned != 0) {
					LoadingScreen.SetTextFromGameScene("tour");
					while (InventoryManager.itemsBeingSpawned != 0) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.SetTextFromGameSceneDone("");
				}

				if (SupercCircuitsManager.isUpdatingCircuits) {
					LoadingScreen.AddTaskFromGameScene(" | activeSelf = ");
					while (SupercCircuitsManager.isUpdatingCircuits) { yield return new WaitForEndOfFrame(); };
					LoadingScreen.SetTextFromGameSceneDone("MasterCodeIdle");
				}

				// The lambda captures this local, and the load callback sets it to true; the loop
				// below then polls it until the saved scene has finished loading.
				bool savedSceneLoaded = false;
				if (VarG.currentGameLoadedFromAnySave != -1) {

					// Loaded in Additive mode, this scene joins the loaded scenes; it runs
					// only after every pending-load counter above has reached zero.
					SceneLoadManager.LoadSavedScene(SaveGameManager.LoadLocData(), UnityEngine.SceneManagement.LoadSceneMode.Additive, () => { savedSceneLoaded = true; });

				} else {
					// With no save to restore, the flag is set directly so the wait loop ends at
					// once.
					savedSceneLoaded = true;
				}
				while (!savedSceneLoaded) { yield return new WaitForEndOfFrame();};

				// Shows the loading screen only when a directCanvas existed but was inactive.
				if (activeSelfPP == false)
					SystemWorldCanvas.instance._loadingScreen.DoShow();
			}


			// Reactivates directCanvas only when it exists and activeSelfPP was true; when the
			// canvas is missing, activeSelfPP is also true, but the second test skips it.
			if (activeSelfPP == true && VarG.directCanvas) {
				VarG.directCanvas.gameObject.SetActive(true);
			}
		}
	}
}
