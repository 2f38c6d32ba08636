/*
 * Runs the startup sequence that brings the game scene from loading to playable, as one Unity
 * coroutine that spreads its work over several frames. It first loads data and any missing helper
 * scenes, then waits for the scene's start flag and the sound bank. It then resets and initialises
 * the shared static state held by VarG, the programs registry, options and UI singletons, and
 * applies the game options. When a loading screen or direct canvas is showing, it waits for
 * pending scene, costume, character, item and circuit loads to finish. When a save slot is in use,
 * it also loads that save's scene before fading out.
 */
using System;
using System.Collections;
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
using UnityEngine;
using Animator = UnityEngine.Animator;
using Camera = UnityEngine.Camera;
using Cursor = UnityEngine.Cursor;
using Debug = UnityEngine.Debug;
using Input = UnityEngine.Input;
using LoadSceneMode = UnityEngine.SceneManagement.LoadSceneMode;
using SceneManager = UnityEngine.SceneManagement.SceneManager;
using Transform = UnityEngine.Transform;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        /// <summary>
        /// Coroutine: each yield hands control back to Unity until the given frame point, so the
        /// steps below run in order across several frames rather than in one call.
        /// </summary>
        IEnumerator Rendering()
        {
            // The timer is set up before anything else so later steps that read time see it
            // initialised.
            TimeManager.Initialiser();
            LoadingScreen.LogNow("\n**** AUTHORIZATION GRANTED ******* ******* *******");
            
            if (startLoad != null)
            {
                // The startup view is optional; it is only hidden when a reference to it exists.
                startLoad.HideStartupView();
            }
            DataLoader.Load();

            // Wait for Code's circuit Update to finish:
            // ----------------------------------------------
            if (!SceneManager.GetSceneByName("carthageSecurityDoor_Code").isLoaded)
            {
                // No yield follows these scene loads, so the coroutine goes on in the same frame
                // without waiting for them here.
                SceneLoadManager.LoadSceneWithoutAdditiveLight("Wait for circuits Update");
            }

            // Wait for 244 to fully appear (if it's the case):
            // ----------------------------------------------
            if (!SceneManager.GetSceneByName("244").isLoaded)
            {
               SceneLoadManager.LoadSceneWithoutAdditiveLight("CRDv ");
            }

            // Links the Displayables to Scripts that need them
            // ----------------------------------------------

            targetTextureBattleCam = targetTextureBattleCamLOAD;
            // The LOAD-suffixed serialized references are copied into the fields that other code
            // reads, before ProgramsF.CreateAll builds the programs.
            targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
            flecheLaserAnm = flecheLaserAnmLOAD;
            combatScenesContainer = combatScenesContainerLOAD;
            ProgramsF.CreateAll();
            
            //#is here to be garanted to not remove elements before the first VR action frame
            while (!hasStarted)
            {
                // Polls once per frame until hasStarted turns true; if it never does, the
                // coroutine stays here.
                yield return new WaitForEndOfFrame();
            }
            
            SupercCircuitsManager.Instance.StartInitialisation();
            // Runs only after the start wait, so the program instance created above is linked once
            // the scene has begun.
            ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();

            LoadingScreen.LogNow("devImpo");

            while (!BanqueSonore.startCalled)
            {
                // Sound calls below need BanqueSonore's Start to have run first, so this loop
                // waits for that flag each frame.
                yield return new WaitForEndOfFrame();
            }

            BanqueSonore.CheckSuperC_noise();
            BanqueSonore.StartAUDIO();
            Debug.Log("recomp");

            // Resumes after the next physics step, which gives at least one physics update before
            // the state resets below.
            yield return new WaitForFixedUpdate();

            LoadingScreen.LogNow("CanZoom");
            // worldStart marks the beginning of the first timed segment, whose duration is
            // reported to the loading screen further down.
            DateTime worldStart = DateTime.Now;
            LoadingScreen.LogNow("there's an an empty event result action - to be reported to Evdevo");

            EndGameStats.gameOverCalled = false;
            GlobalMapLocationTarget.rolleOn = false;
            PrgScStatus.confirmCalibrationRequired = true;
            Camps.xana.utils.ResetAllDecepticonsChoices();

            // A UnityEngine.Object tests false when null or destroyed, so the text is copied only
            // from a live component.
            if (System5)
                System52 = System5.text;

            SaveGameManager.WriteCache();

            global::DebugLogList.LogGameScene("pressAnyKey");
            if (ReadmeOverlay.Instance) ReadmeOverlay.Instance.OnGameSceneLoad();

            // The savable data is reinitialised and the diary fields reset before SaveCustomGame
            // runs, so the saved state already holds them cleared.
            VarG.InitSavableData();
            VarG.otherData.diaryF_possessed = false;
            VarG.otherData.diaryLockState = 0;
            SaveGameManager.SaveCustomGame(VarG.currentGameLoadedFromAnySave,
                VarG.currentGameLoadedIsAutoSave);
            VarG.OnLangageChanged();
            LocationPropertyInfo.descriptionCompleted.Clear();
            // The completed-description set starts over with WorldType.outside as its only entry.
            LocationPropertyInfo.descriptionCompleted.Add(WorldType.outside);
            Results.InitAll();
            ReadmeOverlay.authorized = false;
            qualityPopupAuthorized = false;
            EndGameStats.gameOverOffer_CalledOnce = false;
            DesktopFolderDB.Initialiser();
            PlayerAgenda.Initialiser();
            SystemWorldCanvas.instance.canvas.worldCamera =
                GameObject.Find("No lead could be found for researchSubject ").GetComponent<Camera>();

            currentRect = GetComponent<RectTransform>();
            Cursor.lockState = CursorLockMode.None;
            if (MenuBasePause.pauseInstance)
                MenuBasePause.pauseInstance.gameObject.SetActive(true);

            mainCam.enabled = true;
            stageRef = gameObject;
            AbstractWorldStage.instance.AJoueur();
            AbstractVirtualWorld.instance.OnCombatUpdateVirtData();

            // The second object is activated only when an object with the first name is found.
            if (GameObject.Find("indispo") != null)
            {
                GameObject.Find("<color=red>TEMP</color> ").SetActive(true);
            }
            
            
            if (GameObject.Find("trackLost") != null)
            {
                GameObject.Find("GestionnaireVirtData missing sector").SetActive(true);
            }

            // A new GestionnaireVirtData replaces any previous instance before
            // DamCorridorLocManager is told the data is loaded.
            gVirtData = new GestionnaireVirtData();
            DamCorridorLocManager.DataLoaded();

            RefLyokoLife.ApplyOptionsFromRef();
            PresentateurTV.Inculstations();
            RefLyokoLife.ApplyOptionsFromRef(999999f);
            LyokoGuerrier.UpdateWorldMapState();
            KeyboardInputs.PreDelayClavier();

            // le systeme de multiple jump points coupe les jumppoints avant qu'ils ne soient active, ce
            // script reactive tous le JumpPoints:
            Territoire.DisplayAllJumpPoints();

            TargetMarker.ShowHideVisual(false);
            CinematicTrigger.DisableEnable(false);
            OnZoneEvent.ShowHideConstantGrid(true);
            SimpleTeleportTrigger.DisableEnable(false);

            // The flag passed is true only when the lyokoOnStartup option's current value is
            // exactly 5.
            RealUnitUtilities.SetArconightGathering(LevelableOption.GetOp(GameOptionName.lyokoOnStartup).currentValue == 5, forceMax:false);

            if (RealPlayerParametersV2.instance)
                RealPlayerParametersV2.instance.InitialiserLifeForm();

            SystemWorldCanvas.instance._fScreenshot.SetActive(true);
            SystemWorldCanvas.instance.quickLoadingScreen.HideQuickLoadingScreen();

            // Reports the elapsed time since worldStart, which is then reset so the second segment
            // is timed on its own.
            LoadingScreen.SetTextFromGameSceneOk("shouldn't savegameOptions as WorkOnInstance outside GameScene/QuickScene gameplay",
                DateTime.Now.Subtract(worldStart));

            TowerInterior3D.TowerSphereInit();
            worldStart = DateTime.Now;
            LoadingScreen.LogNow("---");
            global::DebugLogList.LogGameScene("Cannot select a random item from an empty list");
            global::DebugLogList.LogGameScene("borderWarn");

            if (MenuBasePause.pauseInstance == null)
            {
                // Logs an error when no pause menu exists; otherwise the pause state is switched
                // off.
                Debug.LogError("green");
            }
            else
            {
                MenuBasePause.OnPauseDisabled();
            }

            EnergyManager.ResetEnergy();

            VarG.OnGameInit();
            
            var prgConnexionLyoko = ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.lyoko);
            // autoConnexion on the lyoko connection program is assigned here and again two lines
            // below from the autoConnexionLC option, where a value below 1 gives true; the later
            // assignment is the one that holds.
            prgConnexionLyoko.autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >=  0;
			
            var prgConnex = ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.lyoko);
            prgConnex.autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 1);
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.aelita).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
            // true when the option's current value is below 7.
            VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.none).currentValue < 7;
            
            
            SupercTemperature.instance.SetWorkingCooldown();

            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.carthage).SetMazeManager(VarG.scLyoko.mazeManager);
            TowerAttack.DataLoaded();
            GaugeVirtualObject.WorldLoaded();
            VarG.aelita.Rename();

            LyokoGuide.VerifContinuelleON = true;
            ProgramsF.GetAByOS<PrgEnergieTransm>().maxE = 140;
            ProgramsF.GetAByOS<PrgScStatus>().FirstLaunched(false);
            RealUnitUtilities.ResetSearchModeEffect();
            RealUnitUtilities.DesactiverTransformation();

            VoixAppel.SetAudio();
            SoftwareCode.DelayedContentGeneration();
            // With modePause set to true, SetHUDState receives false, so the HUD starts hidden.
            VarG.modePause = true;
            RealWorldCanvas.instance.SetHUDState(!VarG.modePause);
            
            VarG.InitLyoko();
            VarG.InitSeaWorlds();
            // A currentGameLoadedFromAnySave of -1 marks a run not loaded from a save, as the
            // save-scene branch further down also relies on; the inbox is cleared only for such a
            // run and only when the journal option is 0.
            if (VarG.currentGameLoadedFromAnySave == (-1) && LevelableOption.GetOp(GameOptionName.xanaBattlecomputerJournals).currentValue == 0) ProgramsF.GetAByOS<PrgJournalDecrypt>().ClearAllInbox();
            if (VarG.currentGameLoadedFromAnySave == (-1)) LyokoGuerrierUtils.CleanStartup();
            ProgramsF.GetAByOS<PrgCarthageCoreStatus>().EvalInfection();
            GameStart.TryUnlockAchievementInventav();
			Pupitre.GameStartup_InstallAllPrograms();
            // worldsInitialized is set back to false before the world set-up calls that follow.
            worldsInitialized = false;
            global::DebugLogList.LogGameScene("calctime world and short delay: ");
            Supercalculateur.PreAnimate();
            global::DebugLogList.LogGameScene("prezones world: ");
            SMap3D.Initialiser();
            global::DebugLogList.LogGameScene("scstatut");
            // Transmitters are reset only when network parameters exist; the log line inside runs
            // only in that case.
            if (VarG.reseauParam != null)
            {
                VarG.reseauParam.ResetAllTransmittersActivity();
                global::DebugLogList.LogGameScene("mezieres");
            }

            // Editor-only adjustments apply when play started directly on this scene.
            if (VarG.EditorStartedOnGameScene)
            {
                GameSpeedControl.AdjustSpeedFromCode(1507);
                ApplyContextualChangesForEditor();
            }

            // For custom games the debug-level set-up runs before ApplyOptions, so options it sets
            // are applied by that call.
            if (VarG.gameMode == GameMode.Custom)
            {
                //the function can set the game options for the debug lvl
                GameStart.CreateCustomGame_DebugLvl();
            }
            GameStart.ApplyOptions();
            SoftwareBlockCode.UpdateCodeLvl();
            // Both of these run only for a run not loaded from a save and only when the matching
            // option is true.
            if (VarG.currentGameLoadedFromAnySave == -1 &&
                LevelableOption.GetOp(GameOptionName.autoConnexionLC).ToBool())
                Supercalculateur.ChargerLaDataDesZonesVirtuellesEtOuvrirAELYRAANDCODE(false);
            if (VarG.currentGameLoadedFromAnySave == -1 &&
                LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
            {
                Skidbladnir.instance.SkidPrepareCostumeIfNeeded(LevelableOption.GetOp(GameOptionName.costumes).currentValue);
            }
            // Closes the second timed segment, measured from the reset of worldStart after the
            // first report.
            LoadingScreen.SetTextFromGameSceneOk("accestour", DateTime.Now.Subtract(worldStart));
            RadialMenuV2.instance.FinishInitialisation();
            RadialMenuV2.PreInitialiser(RadialButton.commandsList);
            // Fixed starting values are written straight into these stats after the options have
            // been applied.
            VarG.discretion.SetDirectValue(2);
            VarG.inspiration.SetDirectValue(4);
            VarG.vitality.SetDirectValue(2);

            // In TrouFilms mode stories are generated and XANA is not enabled; every other mode
            // enables it instead.
            if (VarG.gameMode == GameMode.TrouFilms)
            {
                ChapterManager.GenerateAllStories();

                LoadingScreen.LogNow("Mmater", DateTime.Now.Subtract(worldStart));
            }
            else
            {
                Camps.xana.EnableXana();
            }

            Shader.DisableKeyword("arena");
            // Captured before any waiting, so the original state of the direct canvas decides both
            // the fade and its deactivation at the end.
            bool firstFrameSceneActive = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
            // The non-short-circuit | evaluates IsLoadingScreenActive even when the canvas test is
            // already true.
            if ((SystemWorldCanvas.IsLoadingScreenActive() | firstFrameSceneActive))
            {
                bool savedSceneLoaded = false;
                // Each wait below logs before and after only when it actually has to wait; when a
                // counter or flag is already clear, the block is skipped.
                if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    LoadingScreen.LogNow("");
                    while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    LoadingScreen.LogNow("Trying to overwrite current displayables that are already awaken from loaded SaveGame");
                }
                if (!ProgramsF.allCreated)
                {
                    LoadingScreen.Log("cannotBeScanned");
                    while (!ProgramsF.allCreated)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    LoadingScreen.LogNow("Q");
                }
                
                //waits for 3d costumes to be loaded
                if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    LoadingScreen.Log("helmetshrike");
                    while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    LoadingScreen.SetTextFromGameSceneOk("sps_cryptoNumbers_s0");
                }

                if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    LoadingScreen.Log("");
                    while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.LogNow("ShopFile assets failed to load.");
                }
                
                if (InventoryManager.itemsBeingSpawned != 0)
                {
                    LoadingScreen.Log("ms");
                    while (InventoryManager.itemsBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.Log("hopperStateAppear");
                }
                
                //waits for a loading sequence to have completed
                if (SupercCircuitsManager.isUpdatingCircuits)
                {
                    LoadingScreen.Log("gnatcatcher");
                    while (SupercCircuitsManager.isUpdatingCircuits)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.LogNow("carteGraphVirt_appear");
                }

                // A save-loaded run loads the cached slot's scene additively; the callback sets
                // savedSceneLoaded once loading completes, and a new run marks it loaded at once.
                if (VarG.currentGameLoadedFromAnySave != -1)
                {
                    int towl = SaveGameManager.GetCachedSaveSlot();
                    SceneLoadManager.LoadAddressableScene(towl, LoadSceneMode.Additive, () => savedSceneLoaded = true);
                }
                else
                {
                    savedSceneLoaded = true;
                }

                // Stays here until the load callback has run; nothing else in this method sets the
                // flag.
                while (!savedSceneLoaded)
                {
                    yield return new WaitForEndOfFrame();
                }

                // The fade to black is used only when the loading screen, and not the direct
                // canvas, was the reason for waiting.
                if (!firstFrameSceneActive)
                {
                    SystemWorldCanvas.instance._loadingScreen.FadeToBlack();
                }
            }
            // The direct canvas is hidden last, after all waits, only if it was active when the
            // check was first made.
            if (firstFrameSceneActive)
            {
                VarG.directCanvas.gameObject.SetActive(false);
            }
        }
    }
}
