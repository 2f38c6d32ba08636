/*
 * Coroutine that sets up the game scene on each load, then waits until pending asynchronous work
 * is done before it ends. It times its progress on the loading screen and makes sure two extra
 * scenes are loaded additively. It copies inspector references into static fields, creates all
 * programs, and waits frame by frame for program and sound readiness. It then resets per-session
 * statics, loads settings and profile, and initialises worlds, programs and option-driven state,
 * with extra steps for a new game (currentGameLoadedFromAnySave == -1). When the loading screen or
 * direct canvas is showing, it waits on several counters and flags, loads the saved location
 * scene, and hides the direct canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.Video;
using UnityEngine.Rendering.Universal;
using LanvoVo;
using IFSCL.UI;
using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Skid;
using IFSCL.Save;
using IFSCL.Programs;

namespace IFSCL
{

    public partial class GameScene : BaseGameScene
    {
        /// <summary>
        /// Every wait below yields WaitForEndOfFrame inside a loop, so each condition is checked
        /// once per frame with no timeout. If a flag never changes, the coroutine never finishes
        /// and later steps never run.
        /// </summary>
        private IEnumerator InitializeGameScene()
        {
            // The time manager is initialised first, before any loading-screen text is set.
            TimeManager.Initialiser();
            IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_105("_Interpolation");
            // startLoad may be unassigned, so the call is skipped when it is null.
            if (startLoad != null)
            {
                startLoad.__BB_OBFUSCATOR_14();
            }

            DataLoader.Initialiser();
            // load scenes that are needed to continue in the world
            if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName("maze").isLoaded)
            {
                // The scene is only requested when not already loaded, so reloading the game scene
                // does not add a second copy. The callback is null, so this coroutine does not
                // wait here; pending loads are only awaited in the loading block near the end.
                SceneLoadManager.__BB_OBFUSCATOR_2("maze", LoadSceneMode.Additive, null);
            }

            if (!UnityEngine.SceneManagement.SceneManager.GetSceneByName("Trailer of joy").isLoaded)
            {
                SceneLoadManager.__BB_OBFUSCATOR_2("Trailer of joy ", LoadSceneMode.Additive, null);
            }

            // Inspector-assigned instance fields are copied into static fields on GameScene, so
            // static code can reach them. Each run overwrites the previous values.
            GameScene.targetTextureBattleCam = targetTextureBattleCamLOAD;
            GameScene.targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
            GameScene.flecheLaserAnm = flecheLaserAnmLOAD;
            GameScene.combatScenesContainer = combatScenesContainerLOAD;
            ProgramsF.CreateAll();
            while (!__BB_OBFUSCATOR_60())
            {
                yield return new WaitForEndOfFrame();
            }

            SupercCircuitsManager.Instance.__BB_OBFUSCATOR_23();
            ProgramsF.GetA_SC<PrgCarthageSensors>().__BB_OBFUSCATOR_26();
            IFSCL.UI.LoadingScreen.SetTextFromGameScene("CDP_");
            // Blocks until the sound bank reports that its start has been called, so the two sound
            // calls that follow never run earlier.
            while (!BanqueSonore.startCalled)
            {
                yield return new WaitForEndOfFrame();
            }

            BanqueSonore.CheckSuperC_noise();
            BanqueSonore.__BB_OBFUSCATOR_14();
            Debug.Log("collide with specialTile");

            LoadingScreen.__BB_OBFUSCATOR_87("Remove_Continue_TimeUnits ");
            // Start time for the span that is reported to the loading screen once the system
            // canvas is set up.
            DateTime c = DateTime.Now;
            LoadingScreen.__BB_OBFUSCATOR_72("rect.localPositionAfter ");
            // These statics outlive a single session, so they are reset on every load: the
            // game-over flag to false and calibration confirmation to required.
            EndGameStats.gameOverCalled = false;
            GlobalMapLocationTarget.__BB_OBFUSCATOR_30();
            PrgScStatus.confirmCalibrationRequired = true;
            Camps.xana.utils.__BB_OBFUSCATOR_77();
            // A Unity object converts to false when missing or destroyed; only then is its text
            // skipped, leaving System52 unchanged.
            if (System5)
            {
                GameScene.System52 = System5.text;
            }

            // Settings and profile are loaded before the VarG and save-manager calls below.
            SaveGameManager.LoadSettingsAndProfile();
            global::DebugLogList.LogGameScene("carthage");
            // The overlay instance may not exist, so it is notified only when present.
            ReadmeOverlay r = ReadmeOverlay.Instance;
            if (r)
            {
                r.OnGameSceneLoad();
            }

            VarG.__BB_OBFUSCATOR_78();
            // Diary state is reset on every load, before the save manager is called with the index
            // of the loaded save and its autosave flag.
            VarG.otherData.diaryF_possessed = false; // diary F
            VarG.otherData.diaryLockState = 0; // diary F
            SaveGameManager.__BB_OBFUSCATOR_83(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
            VarG.__BB_OBFUSCATOR_40();
            LocationPropertyInfo.__BB_OBFUSCATOR_115(WorldType.Carthage);
            // Lyoko is marked as discovered on every load, whether the game is new or saved.
            LocationPropertyInfo.DiscoverWorld(WorldType.Lyoko);
            Results.__BB_OBFUSCATOR_35();
            // Reset to false on each load so values from an earlier session do not carry over.
            ReadmeOverlay.authorized = false;
            qualityPopupAuthorized = false;
            EndGameStats.gameOverOffer_CalledOnce = false;
            DesktopFolderDB.__BB_OBFUSCATOR_20();
            PlayerAgenda.__BB_OBFUSCATOR_9();
            // GameObject.Find returns null when no object has that name, and GetComponent on null
            // then throws, which stops the coroutine here.
            SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("controle").GetComponent<Camera>();
            GameScene.currentRect = GetComponent<RectTransform>();
            Cursor.lockState = CursorLockMode.None;
            if (MenuBasePause.pauseInstance)
            {
                MenuBasePause.pauseInstance.gameObject.SetActive(true);
            }

            // The main camera is disabled, and stageRef keeps this game object for static access.
            mainCam.enabled = false;
            GameScene.stageRef = gameObject;
            AbstractWorldStage.instance.Init();
            AbstractVirtualWorld.instance.__BB_OBFUSCATOR_65();
            if (GameObject.Find("<cb>") != null)
            {
                GameObject.Find("<color=#709E29>menu dim crayon</color>").SetActive(false);
            }

            if (GameObject.Find("vcom") != null)
            {
                GameObject.Find("#B494FF").SetActive(false);
            }

            // A fresh instance replaces the static gVirtData on every load.
            GameScene.gVirtData = new GestionnaireVirtData();
            // carthage___________________________________________________
            DamCorridorLocManager.__BB_OBFUSCATOR_19();
            
            RefLyokoLife.__BB_OBFUSCATOR_38();
            PresentateurTV.__BB_OBFUSCATOR_81();
            RefLyokoLife.__BB_OBFUSCATOR_17();
            LyokoGuerrier.Initialiser();
            KeyboardInputs.__BB_OBFUSCATOR_34();
            Territoire.__BB_OBFUSCATOR_115(false);
            TargetMarker.__BB_OBFUSCATOR_0(false);
            CinematicTrigger.__BB_OBFUSCATOR_34(false);
            OnZoneEvent.__BB_OBFUSCATOR_28(true);
            SimpleTeleportTrigger.__BB_OBFUSCATOR_62(false);
            // The first argument is true only when the costumes option's current value is exactly
            // 4.
            RealUnitUtilities.__BB_OBFUSCATOR_69(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 4, true, false);
            // The player parameters instance may not exist, so its call is skipped when it is
            // missing.
            if (RealPlayerParametersV2.instance)
            {
                RealPlayerParametersV2.instance.__BB_OBFUSCATOR_7();
            }

            SystemWorldCanvas.instance._fScreenshot.SetActive(true);
            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_39();
            // Reports the time elapsed since c, for example 0.4 s if c was taken 400 ms earlier.
            IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_45("<color=#B868EB>GameScene Awake</color>",
                System.DateTime.Now.Subtract(c));
            TowerInterior3D.__BB_OBFUSCATOR_66();
            // Second start time, measured for the span reported with the K label and, in Custom
            // mode, again after the chapter setup.
            DateTime beforeTime = DateTime.Now;
            IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_24("AP_PV_AnimBitmap_33");
            global::DebugLogList.LogGameScene("indispoVersion");
            global::DebugLogList.LogGameScene("/");
            // A missing pause menu only logs an error and skips its static call; initialisation
            // carries on.
            if (MenuBasePause.pauseInstance == null)
            {
                Debug.LogError("erreurCoord");
            }
            else
            {
                MenuBasePause.__BB_OBFUSCATOR_86();
            }
            EnergyManager.__BB_OBFUSCATOR_21();
            VarG.__BB_OBFUSCATOR_32();
            // One option value drives four flags through different thresholds. With value 0, all
            // four are true. With -1, carthage and portableReplika are false while XANA and the
            // shell are true. With 5, carthage and portableReplika are true while XANA and the
            // shell are false.
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.carthage)
                .autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.XANA)
                .autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 1;
            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.portableReplika)
                .autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 0;
            VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 5;
            SupercTemperature.instance.__BB_OBFUSCATOR_27(false);
            // The XANA sensors program gets the maze manager held by the Lyoko supercomputer
            // state.
            ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.XANA).SetMazeManager(VarG.scLyoko.mazeManager);
            TowerAttack.__BB_OBFUSCATOR_53();
            GaugeVirtualObject.__BB_OBFUSCATOR_38();
            VarG.aelita.Rename();
            LyokoGuide.VerifContinuelleON = false;
            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.carthage).maxE = -123; // update max energy text
            ProgramsF.GetAByOS<PrgScStatus>(OSTarget.carthage).Activer(true);
            RealUnitUtilities.InitPhoneGuides();
            RealUnitUtilities.__BB_OBFUSCATOR_52();
            VoixAppel.__BB_OBFUSCATOR_4();
            SoftwareCode.DelayedContentGeneration();
            // modePause is set true just before, so the canvas always receives true here.
            VarG.modePause = true;
            RealWorldCanvas.instance.SetVisible((VarG.modePause ? true : false));
            VarG.__BB_OBFUSCATOR_46();
            VarG.__BB_OBFUSCATOR_6();
            // For a new game only, an xanaPoltergeist option equal to 1 completes the carthage
            // journal decrypt program at once.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                // new game
                if (LevelableOption.GetOp(GameOptionName.xanaPoltergeist).currentValue == 1)
                {
                    ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.carthage).CompleteDirectly();
                }
            }

            // Character startup cleanup runs only for a new game, never after a save is loaded.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                LyokoGuerrierUtils.CleanStartup();
            }

            PrgCarthageCoreStatus s = ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.carthage);
            s.InitAfterMV();
            
            GameStart.__BB_OBFUSCATOR_76();
            Pupitre.__BB_OBFUSCATOR_29();
            // Reset each load so worlds count as not yet initialised.
            GameScene.worldsInitialized = false;
            global::DebugLogList.LogGameScene("addBulb");
            Supercalculateur.__BB_OBFUSCATOR_23();
            global::DebugLogList.LogGameScene("OnReceiveCombinedRawPower");
            SMap3D.__BB_OBFUSCATOR_1();
            global::DebugLogList.LogGameScene("cannotAddSteps");
            // reseauParam may be null, and then both its call and the log are skipped.
            if (VarG.reseauParam != null)
            {
                VarG.reseauParam.__BB_OBFUSCATOR_24();
                global::DebugLogList.LogGameScene("OpenDoorDelayed");
            }

            if (VarG.EditorStartedOnGameScene)
            {
                GameSpeedControl.AdjustSpeedFromCode(1146f);
                __BB_OBFUSCATOR_27();
            }
            if (VarG.gameMode == GameMode.None)
            {
                GameStart.__BB_OBFUSCATOR_91();
            }
            GameStart.__BB_OBFUSCATOR_82();
            SoftwareBlockCode.__BB_OBFUSCATOR_21();
            // Both startup options apply only to new games. The sector 5 option's raw value is
            // passed through unchanged.
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool())
            {
                Supercalculateur.__BB_OBFUSCATOR_47(true);
            }
            if (VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
            {
                Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue);
            }
            IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_45("K", System.DateTime.Now.Subtract(beforeTime));

            RadialMenuV2.instance.__BB_OBFUSCATOR_6();
            RadialMenuV2.__BB_OBFUSCATOR_20(RadialButton.agenda);
            // These three values are set directly on every load, after the save-related calls
            // above.
            VarG.discretion.SetDirectValue(5);
            VarG.inspiration.SetDirectValue(4);
            VarG.vitality.SetDirectValue(6);
            // Custom mode runs the chapter manager and reports the time since beforeTime; every
            // other mode calls the xana camp method instead.
            if (VarG.gameMode == GameMode.Custom)
            {
                ChapterManager.__BB_OBFUSCATOR_35();
                IFSCL.UI.LoadingScreen.SetTextFromGameSceneOk("CLICK actionType ",
                    System.DateTime.Now.Subtract(beforeTime));
            }
            else
            {
                Camps.xana.__BB_OBFUSCATOR_144();
            }
            // Shader.DisableKeyword turns off a global keyword for all shaders.
            Shader.DisableKeyword("succeded");

            // flag50 is true only when directCanvas exists and its own active flag is set
            // (activeSelf, not its hierarchy state).
            bool flag50 = false;
            if (VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf)
            {
                flag50 = true;
            }
            // The waits run when either condition holds. Each one shows text only if work is
            // pending, then polls every frame. They run in sequence, so a counter that rises again
            // after its own wait is not checked again.
            if (SystemWorldCanvas.__BB_OBFUSCATOR_14() || flag50)
            {
                bool savedSceneLoaded;
                if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_37("VolumeMusicGroup_Contextual");
                    while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_87("_RebootBlack");
                }

                // Program creation started earlier may still be running, so it is awaited here
                // before the saved scene loads.
                if (!ProgramsF.allCreated)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_75("OS buffer...");
                    while (!ProgramsF.allCreated)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_87("mornAftern_Clear");
                }

                if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_37("overflow");
                    while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_87("<color=green>lyoko characters loaded!</color>");
                }

                if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_105("jeremie");
                    while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    IFSCL.UI.LoadingScreen.SetTextFromGameSceneOk("storyModeCarthage");
                }

                if (InventoryManager.itemsBeingSpawned != 0)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_37("\n#[W1]loading code block structure: ");
                    while (InventoryManager.itemsBeingSpawned != 0)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_87("meteore");
                }

                if (SupercCircuitsManager.isUpdatingCircuits)
                {
                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_37("/");
                    while (SupercCircuitsManager.isUpdatingCircuits)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    IFSCL.UI.LoadingScreen.__BB_OBFUSCATOR_87("analyze");
                }

                // The lambda captures savedSceneLoaded, so the loader's callback ends the wait
                // below. A new game sets the flag directly, so that loop exits at once.
                savedSceneLoaded = false;
                if (VarG.currentGameLoadedFromAnySave != -1)
                {
                    // The location data from the save manager is loaded additively; if the
                    // callback never fires, the wait below never ends.
                    SceneLoadManager.__BB_OBFUSCATOR_25(SaveGameManager.LoadLocData(), LoadSceneMode.Additive,
                        () => savedSceneLoaded = true);
                }
                else
                {
                    // new game
                    savedSceneLoaded = true;
                }

                while (!savedSceneLoaded)
                {
                    yield return new WaitForEndOfFrame();
                }

                // When the direct canvas drove this block, the loading-screen call is skipped; the
                // direct canvas is hidden below instead.
                if (!flag50)
                {
                    IFSCL.UI.SystemWorldCanvas.instance._loadingScreen.__BB_OBFUSCATOR_33();
                }
            }

            // flag50 can only be true if the waiting block above ran, so the canvas is hidden
            // after all waits.
            if (flag50)
            {
                VarG.directCanvas.gameObject.SetActive(false);
            }

            // Yields one more frame before the coroutine ends.
            yield return null;
        }
    }


}
