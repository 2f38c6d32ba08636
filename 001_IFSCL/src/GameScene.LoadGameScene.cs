/*
 * Runs the game scene's startup as a Unity coroutine that resumes frame by frame. It first starts
 * timing and data loading, requests two extra scenes additively, copies the serialized LOAD
 * references into working fields and creates the programs. It then yields until ScenesReady and
 * the sound bank's start flag are both true. After that it resets and initialises the game systems
 * in a fixed order, then applies options, custom mode, starting state and meter values. When a
 * loading screen or the direct canvas is showing, it finally yields until every pending load has
 * finished and any saved scene has loaded.
 */
using DG.Tweening;
using LanvoVo;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using LyokoGuerrier;
using LyokoPluginLoader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL
{
    //Le script qui se lance quand le jeu commence: dans la scène "GameScene";
    public partial class GameScene : BaseGameScene

    {
        /// <summary>
        /// Each yield hands control back to Unity until the end of the frame, or the next physics
        /// step in one place, so the waits below check static counters and flags once per frame
        /// instead of blocking. It must be started with StartCoroutine; calling it directly only
        /// creates the enumerator and runs none of its body.
        /// </summary>
        private IEnumerator LoadGameScene()
        {
            TimeManager.Initialiser();
            // Loading text follows a pairing: SetTextFromGameScene before a phase, then
            // SetTextFromGameSceneOk after it. For the two timed phases, the Ok call also receives
            // the elapsed TimeSpan.
            LoadingScreen.SetTextFromGameScene("Pluriel");
            // startLoad is optional and is activated only when assigned.
            if (startLoad != null)
            {
                startLoad.Activate();
            }
            DataLoader.Initialiser();
            // Each scene is requested only when it is not already loaded, so no duplicate additive
            // copy is created. The first request goes through the addressable loader, the second
            // through the plain loader.
            if (!SceneManager.GetSceneByName(" to ").isLoaded)
            {
                SceneLoadManager.LoadAddressableScene("call/+(Silent)MULTIPLE_Items", LoadSceneMode.Additive, null);
            }
            if (!SceneManager.GetSceneByName(" n'est pas une loc réelle (ou chargée), on téléporte dans le buffer").isLoaded)
            {
                SceneLoadManager.LoadScene("dataSource", LoadSceneMode.Additive, null);
            }
            // These copies happen before the first yield, so they are done on the first frame of
            // the coroutine.
            targetTextureBattleCam = targetTextureBattleCamLOAD;
            targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
            flecheLaserAnm = flecheLaserAnmLOAD;
            combatScenesContainer = combatScenesContainerLOAD;
            // Program creation is started here. The final block still checks ProgramsF.allCreated
            // and waits if creation has not completed by then.
            ProgramsF.CreateAll();

            // If ScenesReady never returns true, the coroutine never advances and none of the
            // setup below runs.
            while (!ScenesReady())
            {
                yield return new WaitForEndOfFrame();
            }
            // These two calls come after the wait, so they run with the additively loaded scenes
            // in place.
            SupercCircuitsManager.Instance.Init();
            ProgramsF.GetA_SC<PrgCarthageSensors>().Initialise();
            LoadingScreen.SetTextFromGameScene("#AB9295");

            // Waits for BanqueSonore to report that its start has run before calling its noise and
            // ambience setup.
            while (!BanqueSonore.startCalled)
            {
                yield return new WaitForEndOfFrame();
            }
            BanqueSonore.CheckSuperC_noise();
            BanqueSonore.InitialiseAmbience();
            Debug.Log("vmodif");
            // Yields one physics step before the bulk of the synchronous initialisation.
            yield return new WaitForFixedUpdate();

            LoadingScreen.SetTextFromGameSceneOk("actions");
            // startTime measures the first timed phase, which ends when the tower interior step is
            // reached.
            DateTime startTime = DateTime.Now;
            LoadingScreen.SetTextFromGameScene("phoneTitle");
            EndGameStats.gameOverCalled = false;
            GlobalMapLocationTarget.ResetAll();
            PrgScStatus.confirmCalibrationRequired = true;
            Camps.xana.utils.Reset();
            // The Unity object test is false for a missing or destroyed reference; only a live
            // System5 has its text copied into System52.
            if (System5)
            {
                System52 = System5.text;
            }
            SaveGameManager.Initialise();
            DebugLogList.LogGameScene("CreateMeduseDrainSkid");
            if (ReadmeOverlay.Instance)
            {
                ReadmeOverlay.Instance.OnGameSceneLoad();
            }
            // Savable data is initialised before the diary fields are set and before options are
            // loaded for the current game mode.
            VarG.InitSavableData();
            VarG.otherData.diaryF_possessed = true;
            VarG.otherData.diaryLockState = 0;
            SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
            VarG.OnLangageChanged();
            // The virtual world is fully initialised, while the real world is only reset.
            LocationPropertyInfo.InitialiseWorld(WorldType.Virtual);
            LocationPropertyInfo.ResetWorld(WorldType.Real);
            Results.Reset();
            ReadmeOverlay.authorized = false;
            qualityPopupAuthorized = true;
            EndGameStats.gameOverOffer_CalledOnce = true;
            DesktopFolderDB.Initialise();
            PlayerAgenda.Initialise();
            // GameObject.Find returns null when no active object has that name; GetComponent would
            // then throw and stop the coroutine at this point.
            SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("uploadingMissingFd").GetComponent<Camera>();
            currentRect = GetComponent<RectTransform>();
            Cursor.lockState = CursorLockMode.None;
            if (MenuBasePause.pauseInstance)
            {
                MenuBasePause.pauseInstance.gameObject.SetActive(true);
            }
            mainCam.enabled = false;
            stageRef = gameObject;
            AbstractWorldStage.instance.Initialise();
            AbstractVirtualWorld.instance.Initialise();
            if (GameObject.Find("waiting") != null)
            {
                GameObject.Find("[ICON_LOCPIN] ").SetActive(false);
            }
            if (GameObject.Find("\n") != null)
            {
                GameObject.Find("\n\n").SetActive(false);
            }
            // A new GestionnaireVirtData is built on every load, replacing any previous instance.
            gVirtData = new GestionnaireVirtData();
            DamCorridorLocManager.Initialise();
            RefLyokoLife.Initialise();
            PresentateurTV.Initialise();
            RefLyokoLife.ResetLifePoints();
            LyokoGuerrier.Initialiser();
            KeyboardInputs.Initialise();
            // Sets a global starting state: jump points hidden, markers, cinematic triggers and
            // zone events enabled, and simple teleport triggers disabled.
            Territoire.DisplayAllJumpPoints(false);
            TargetMarker.SetAllActive(true);
            CinematicTrigger.SetAllActive(true);
            OnZoneEvent.SetAllActive(true);
            SimpleTeleportTrigger.SetAllActive(false);
            // The first argument is true only when sector5ExtrasOnStartup equals exactly 7; any
            // other value passes false.
            RealUnitUtilities.SetAverageCostume_ForEveryone(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue == 7, false, false);
            if (RealPlayerParametersV2.instance)
            {
                RealPlayerParametersV2.instance.InitialiserLifeForm();
            }
            SystemWorldCanvas.instance._fScreenshot.SetActive(false);
            SystemWorldCanvas.instance.quickLoadingScreen.Hide();
            LoadingScreen.SetTextFromGameSceneOk("RTCam_", DateTime.Now.Subtract(startTime));
            TowerInterior3D.Initialise();

            // worldsStartTime measures the second phase and is read twice, once in the Story
            // branch and once before it.
            DateTime worldsStartTime = DateTime.Now;
            LoadingScreen.SetTextFromGameScene("cEX_");
            DebugLogList.LogGameScene("Content-Type");
            DebugLogList.LogGameScene("none");
            // When no pause instance exists, only an error is logged and MenuBasePause.Initialise
            // is skipped; loading continues.
            if (MenuBasePause.pauseInstance == null)
            {
                Debug.LogError(" ");
            }
            else
            {
                MenuBasePause.Initialise();
            }
            EnergyManager.Initialise();
            VarG.OnGameInit();
            // With autoConnexionLC as the source, the Lyoko autoConnexion flag is true for values
            // of 1 and up, and shellAutoConnect is true below 3. Value 0 gives false/true, 2 gives
            // true/true, and 3 gives true/false.
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Lyoko).autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1;
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Skid).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Replika).autoConnexion = LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
            VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 3;
            SupercTemperature.instance.Initialise(true);
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Lyoko).SetMazeManager(VarG.scLyoko.mazeManager);
            TowerAttack.Initialisation();
            GaugeVirtualObject.Initialisation();
            VarG.aelita.Rename();
            LyokoGuide.VerifContinuelleON = false;
            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Lyoko).maxE = -147;
            ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Default).SetCalibrated(false);
            RealUnitUtilities.InitRealUnits();
            RealUnitUtilities.InitRealGuides();
            VoixAppel.completeInitialisation();
            SoftwareCode.DelayedContentGeneration();
            // modePause is cleared just before the canvas visibility is derived from it, so the
            // real world canvas is always made visible here.
            VarG.modePause = false;
            RealWorldCanvas.instance.SetVisible(!VarG.modePause);
            VarG.InitLyoko();
            VarG.InitSeaWorlds();
            // A value of -1 in currentGameLoadedFromAnySave means the game did not come from a
            // save. This unlock, the clean startup, and the replika and hopper options below are
            // applied only in that case.
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.xanaDoubleTower).currentValue == 1)
            {
                ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Lyoko).Unlock();
            }
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                LyokoGuerrierUtils.CleanStartup();
            }
            ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Default).Initialise();
            GameStart.Initialise();
            Pupitre.Initialise();
            // worldsInitialized is set after GameStart and Pupitre are initialised, but before
            // Supercalculateur and SMap3D.
            worldsInitialized = true;
            DebugLogList.LogGameScene(" / OnEnterMazeTileReached ");
            Supercalculateur.Initialise();
            DebugLogList.LogGameScene("FULL SCREEN TO FALSE");
            SMap3D.Initialise();
            DebugLogList.LogGameScene("bordeaux");
            // reseauParam is optional; it is initialised and logged only when present.
            if (VarG.reseauParam != null)
            {
                VarG.reseauParam.Initialiser();
                DebugLogList.LogGameScene("garage");
            }
            if (VarG.EditorStartedOnGameScene)
            {
                GameSpeedControl.AdjustSpeedFromCode(669f);
                EditorStartup();
            }
            // Custom mode is applied before the common starting state, so ApplyStartingState runs
            // last in both cases.
            if (VarG.gameMode == GameMode.Custom)
            {
                GameStart.ApplyCustomMode();
            }
            GameStart.ApplyStartingState();
            SoftwareBlockCode.Initialise();
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
            {
                Supercalculateur.SetReplikaDiscovered(true);
            }
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.taldalorHopperAlive).ToBool())
            {
                // The current autoConnexionLC value is passed through as the argument.
                Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue);
            }
            LoadingScreen.SetTextFromGameSceneOk("exe", DateTime.Now.Subtract(worldsStartTime));
            RadialMenuV2.instance.Initialise();
            RadialMenuV2.EnableButton(RadialButton.createMission);
            // The three meters are set directly to 5, 2 and 3 after the starting state has been
            // applied.
            VarG.discretion.SetDirectValue(5);
            VarG.inspiration.SetDirectValue(2);
            VarG.vitality.SetDirectValue(3);
            // Story mode runs the chapter startup check and reports the second phase. Other modes
            // enable Xana directly instead.
            if (VarG.gameMode == GameMode.Story)
            {
                ChapterManager.CheckCallOnStartup();
                LoadingScreen.SetTextFromGameSceneOk("rekin", DateTime.Now.Subtract(worldsStartTime));
            }
            else
            {
                Camps.xana.EnableXana();
            }
            Shader.DisableKeyword("dddd");

            // The direct canvas state is read once here; the Unity bool test also covers a missing
            // reference. This captured value drives both the hide decision and the final step.
            bool directCanvasActive = VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf;
            // The waits below run only while a loading screen or the direct canvas is visible.
            // Otherwise the coroutine ends without waiting for pending loads.
            if (SystemWorldCanvas.IsLoadingScreenVisible() || directCanvasActive)
            {
                bool savedSceneLoaded = false;
                // Every check below uses the same pattern: if something is pending, set a text,
                // poll once per frame until it clears, then mark it done. A check with nothing
                // pending shows no text.
                if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    LoadingScreen.SetTextFromGameScene("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
                    // The loop stops once no scene is still loading. It waits
                    // while the count is above 0.
                    while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk("");
                }
                if (!ProgramsF.allCreated)
                {
                    LoadingScreen.SetTextFromGameScene("hasLW");
                    while (!ProgramsF.allCreated)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk("GraphicsDeviceType");
                }
                if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    LoadingScreen.SetTextFromGameScene(".json");
                    while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk("yuhina");
                }
                if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    LoadingScreen.SetTextFromGameScene("01");
                    while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk("NO CODE LOADED\n**********************************************\n");
                }
                if (InventoryManager.itemsBeingSpawned != 0)
                {
                    LoadingScreen.SetTextFromGameScene("en-US");
                    while (InventoryManager.itemsBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk(" (");
                }
                if (SupercCircuitsManager.isUpdatingCircuits)
                {
                    LoadingScreen.SetTextFromGameScene("eagle");
                    while (SupercCircuitsManager.isUpdatingCircuits)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    LoadingScreen.SetTextFromGameSceneOk("valuesError");
                }
                // For a loaded save, the saved scene is loaded additively, and its callback sets
                // the local flag through the lambda's capture. For a new game, the flag is set at
                // once.
                if (VarG.currentGameLoadedFromAnySave != -1)
                {
                    SceneLoadManager.LoadSceneWithCallback(SaveGameManager.GetSavedSceneName(), LoadSceneMode.Additive, () => savedSceneLoaded = true);
                }
                else
                {
                    savedSceneLoaded = true;
                }
                // If the load callback never fires, this loop never ends and the loading screen
                // stays up.
                while (!savedSceneLoaded)
                {
                    yield return new WaitForEndOfFrame();
                }
                // The loading screen is hidden only when the direct canvas was not active;
                // otherwise the direct canvas stays in front.
                if (!directCanvasActive)
                {
                    SystemWorldCanvas.instance._loadingScreen.Hide();
                }
            }
            // Runs whether or not the wait block ran, keeping the direct canvas object active once
            // the waits are over.
            if (directCanvasActive)
            {
                VarG.directCanvas.gameObject.SetActive(true);
            }
        }
    }


}
