/*
 * Runs the game scene's startup as a hand-written coroutine iterator that Unity advances once per
 * MoveNext call. The first call does one-time setup and starts program creation. Later calls read
 * the resume number in bam, map it back to a LoadStep, and keep running steps in the same frame
 * until one has to wait. A step that waits stores a yield instruction in ban and a resume number
 * in bam, then returns true. The Phone step runs most of the synchronous initialisation and sets
 * bar, which decides whether the loading screen is signalled or the direct canvas is hidden. The
 * later steps poll shared static counters and flags, then may load a saved scene through the gv
 * helper held in bap, and end at Finish by returning false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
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
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        private sealed partial class gw : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Steps run in declaration order. Each Check step tests its condition once: if nothing
            /// is pending it jumps past its paired wait step, otherwise it logs to the loading
            /// screen and hands over to the paired step, which waits one frame at a time.
            /// </summary>
            private enum LoadStep
            {
                StageReady,
                SoundBank,
                Phone,
                ScenesLoaded,
                CheckPrograms,
                ProgramsCreated,
                CheckMeshes,
                MeshesLoaded,
                CheckCharacters,
                CharactersSpawned,
                CheckItems,
                ItemsSpawned,
                CheckCircuits,
                CircuitsUpdated,
                LoadSavedScene,
                SavedSceneLoaded,
                Finish
            }

            /// <summary>
            /// Reset always throws, so running the startup sequence again needs a new instance of
            /// this iterator.
            /// </summary>
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Dispose has no body, so stopping the coroutine between yields runs no cleanup and
            /// leaves every counter, flag and partly initialised object as it was.
            /// </summary>
            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// Returns the yield instruction stored in ban just before the last return of true;
            /// Unity uses it to decide when to call MoveNext again.
            /// </summary>
            object IEnumerator<object>.Current
            {
                get
                {
                    return ban;
                }
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return ban;
                }
            }

            /// <summary>
            /// a is the resume point: 0 on the first call, or the number 1 to 10 that a waiting
            /// step wrote into bam before yielding. Each case sets bam to -1 before it resumes, so
            /// the stored number is used only once.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                int a = bam;
                GameScene b = bao;
                LoadStep step;
                switch (a)
                {
                    // Any state outside 0 to 10 returns true without running a step and without
                    // changing Current.
                    default:
                        return true;
                    // First call only: the setup here runs once, before StageReady.
                    // ProgramsF.CreateAll starts here so that CheckPrograms can later find
                    // ProgramsF.allCreated already true, or wait for it.
                    case 0:
                        bam = -1;
                        TimeManager.Initialiser();
                        LoadingScreen.__BB_OBFUSCATOR_72("ResourcesLoadReplacement_FX couldn't find ");
                        if (b.startLoad != null)
                        {
                            b.startLoad.__BB_OBFUSCATOR_61();
                        }

                        DataLoader.__BB_OBFUSCATOR_21();
                        // Each of the two scenes is loaded additively, so the game scene stays
                        // open, and only when GetSceneByName reports the named scene as not
                        // loaded. No callback is passed and nothing waits here; the ScenesLoaded
                        // step later polls SceneLoadManager.scenesBeingLoaded.
                        if (!SceneManager.GetSceneByName("| HasReceivedClickToStart: ").isLoaded)
                        {
                            SceneLoadManager.__BB_OBFUSCATOR_2("HidePaths", LoadSceneMode.Additive, null);
                        }

                        if (!SceneManager.GetSceneByName("ReadmeScene").isLoaded)
                        {
                            SceneLoadManager.LoadAddressableScene("settings", LoadSceneMode.Additive, null);
                        }

                        // Copies the scene-assigned references with the LOAD suffix into the
                        // fields of the same name without the suffix, before any later step reads
                        // those fields.
                        targetTextureBattleCam = b.targetTextureBattleCamLOAD;
                        targetTextureBattleCARDSCam = b.targetTextureBattleCARDSCamLOAD;
                        flecheLaserAnm = b.flecheLaserAnmLOAD;
                        combatScenesContainer = b.combatScenesContainerLOAD;
                        ProgramsF.CreateAll();
                        step = LoadStep.StageReady;
                        break;
                    // Resume entries: each number maps back to the step that wrote it. For
                    // example, bam 4 resumes ScenesLoaded and bam 10 resumes SavedSceneLoaded, and
                    // the step then re-tests its own condition.
                    case 1:
                        bam = -1;
                        step = LoadStep.StageReady;
                        break;
                    case 2:
                        bam = -1;
                        step = LoadStep.SoundBank;
                        break;
                    case 3:
                        bam = -1;
                        step = LoadStep.Phone;
                        break;
                    case 4:
                        bam = -1;
                        step = LoadStep.ScenesLoaded;
                        break;
                    case 5:
                        bam = -1;
                        step = LoadStep.ProgramsCreated;
                        break;
                    case 6:
                        bam = -1;
                        step = LoadStep.MeshesLoaded;
                        break;
                    case 7:
                        bam = -1;
                        step = LoadStep.CharactersSpawned;
                        break;
                    case 8:
                        bam = -1;
                        step = LoadStep.ItemsSpawned;
                        break;
                    case 9:
                        bam = -1;
                        step = LoadStep.CircuitsUpdated;
                        break;
                    case 10:
                        bam = -1;
                        step = LoadStep.SavedSceneLoaded;
                        break;
                }

                // Steps run back to back within one MoveNext call. A break after changing step
                // leaves only the switch, not this loop, so control leaves only through a return.
                while (true)
                {
                    switch (step)
                    {
                        case LoadStep.StageReady:
                            if (!b.__BB_OBFUSCATOR_104())
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 1;
                                return true;
                            }

                            SupercCircuitsManager.Instance.__BB_OBFUSCATOR_48();
                            ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
                            LoadingScreen.__BB_OBFUSCATOR_24("tbx");
                            step = LoadStep.SoundBank;
                            break;

                        // Waits frame by frame, with resume number 2, until
                        // BanqueSonore.startCalled is true, then sets baq, which the Phone step
                        // tests next.
                        case LoadStep.SoundBank:
                            if (!BanqueSonore.startCalled)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 2;
                                return true;
                            }

                            BanqueSonore.CheckSuperC_noise();
                            BanqueSonore.__BB_OBFUSCATOR_25();
                            baq = true;
                            Debug.Log("finding phone...");
                            step = LoadStep.Phone;
                            break;

                        // When SoundBank has just set baq to true, this step runs the whole
                        // synchronous initialisation block in the same call. The !baq branch
                        // returns false, which ends the coroutine instead of waiting.
                        case LoadStep.Phone:
                            if (!baq)
                            {
                                baq = false;
                                ban = new WaitForFixedUpdate();
                                bam = 3;
                                return false;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_66("X");
                            // timeLoad marks the start of this block; the span up to the
                            // LoadingScreen call that follows TowerInterior3D is measured from it.
                            DateTime timeLoad = DateTime.Now;
                            LoadingScreen.__BB_OBFUSCATOR_24("\n");
                            EndGameStats.gameOverCalled = false;
                            GlobalMapLocationTarget.__BB_OBFUSCATOR_43();
                            PrgScStatus.confirmCalibrationRequired = true;
                            Camps.xana.utils.__BB_OBFUSCATOR_92();
                            // The implicit Unity bool check skips the copy when System5 is
                            // unassigned or destroyed.
                            if (b.System5)
                            {
                                System52 = b.System5.text;
                            }

                            SaveGameManager.LoadSettingsAndProfile();
                            DebugLogList.LogGameScene(".");
                            if (ReadmeOverlay.Instance)
                            {
                                ReadmeOverlay.Instance.OnGameSceneLoad();
                            }

                            VarG.__BB_OBFUSCATOR_72();
                            VarG.otherData.diaryF_possessed = false;
                            VarG.otherData.diaryLockState = 1;
                            SaveGameManager.__BB_OBFUSCATOR_28(VarG.currentGameLoadedFromAnySave,
                                VarG.currentGameLoadedIsAutoSave);
                            VarG.__BB_OBFUSCATOR_47();
                            LocationPropertyInfo.__BB_OBFUSCATOR_14(WorldType.Virtual);
                            LocationPropertyInfo.__BB_OBFUSCATOR_123(WorldType.Real);
                            Results.__BB_OBFUSCATOR_25();
                            ReadmeOverlay.authorized = true;
                            qualityPopupAuthorized = true;
                            EndGameStats.gameOverOffer_CalledOnce = true;
                            DesktopFolderDB.__BB_OBFUSCATOR_16();
                            PlayerAgenda.__BB_OBFUSCATOR_9();
                            // Needs an active object named exe that has a Camera component; if
                            // GameObject.Find returns null, the GetComponent call throws and
                            // startup stops here.
                            SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("exe").GetComponent<Camera>();
                            currentRect = b.GetComponent<RectTransform>();
                            Cursor.lockState = CursorLockMode.Locked;
                            if (MenuBasePause.pauseInstance)
                            {
                                MenuBasePause.pauseInstance.gameObject.SetActive(true);
                            }

                            b.mainCam.enabled = true;
                            stageRef = ((Component)b).gameObject;
                            AbstractWorldStage.instance.__BB_OBFUSCATOR_31();
                            AbstractVirtualWorld.instance.__BB_OBFUSCATOR_45();
                            // GameObject.Find returns only active objects, so these two toggles
                            // happen only when the tested object is active in the hierarchy at
                            // this moment.
                            if (GameObject.Find("dove") != null)
                            {
                                GameObject.Find("territoires").SetActive(true);
                            }

                            if (GameObject.Find("timeleft") != null)
                            {
                                GameObject.Find(",").SetActive(false);
                            }

                            // Each startup creates a new GestionnaireVirtData and replaces
                            // whatever gVirtData held before.
                            gVirtData = new GestionnaireVirtData();
                            DamCorridorLocManager.__BB_OBFUSCATOR_8();
                            RefLyokoLife.__BB_OBFUSCATOR_41();
                            PresentateurTV.__BB_OBFUSCATOR_26();
                            RefLyokoLife.__BB_OBFUSCATOR_14();
                            LyokoGuerrier.__BB_OBFUSCATOR_10();
                            KeyboardInputs.__BB_OBFUSCATOR_37();
                            Territoire.DisplayAllJumpPoints(true);
                            TargetMarker.__BB_OBFUSCATOR_24(true);
                            CinematicTrigger.__BB_OBFUSCATOR_60(true);
                            OnZoneEvent.__BB_OBFUSCATOR_47(true);
                            SimpleTeleportTrigger.__BB_OBFUSCATOR_37(false);
                            // The first argument is true only when the scInitOnStartup option
                            // value is exactly 5.
                            RealUnitUtilities.__BB_OBFUSCATOR_53(
                                LevelableOption.GetOp(GameOptionName.scInitOnStartup).currentValue == 5, true, false);
                            if (RealPlayerParametersV2.instance)
                            {
                                RealPlayerParametersV2.instance.__BB_OBFUSCATOR_7();
                            }

                            SystemWorldCanvas.instance._fScreenshot.SetActive(false);
                            SystemWorldCanvas.instance.quickLoadingScreen.__BB_OBFUSCATOR_37();
                            LoadingScreen.__BB_OBFUSCATOR_89("KILL LG INSIDE NAVSKID TEST 2",
                                DateTime.Now.Subtract(timeLoad));
                            TowerInterior3D.__BB_OBFUSCATOR_66();
                            // timeThird marks the start of the span logged after the
                            // startup-option block, and again in the WSQ branch.
                            DateTime timeThird = DateTime.Now;
                            LoadingScreen.__BB_OBFUSCATOR_72("OnDriversUpdate");
                            DebugLogList.LogGameScene("/");
                            DebugLogList.LogGameScene("items");
                            if (MenuBasePause.pauseInstance == null)
                            {
                                Debug.LogError("Fx_DestructionCarthage_Prefab");
                            }
                            else
                            {
                                MenuBasePause.OnPauseDisabled();
                            }

                            EnergyManager.__BB_OBFUSCATOR_19();
                            VarG.OnGameInit();
                            // Thresholds: Lyoko auto-connects when the option value is 0 or more,
                            // Carthage when it is 1 or more, both read from GameOptionName.none.
                            // For example, a value of 0 enables only Lyoko, and 1 enables both.
                            ProgramsF
                                .GetAByOS<PrgConnexionLyoko>(OSTarget.Lyoko).autoConnexion =
                                LevelableOption.GetOp(GameOptionName.none).currentValue >= 0;
                            ProgramsF
                                .GetAByOS<PrgConnexionLyoko>(OSTarget.Carthage).autoConnexion =
                                LevelableOption.GetOp(GameOptionName.none).currentValue >= 1;
                            // Both values come from autoConnexionLC. A value of 3 gives Superc
                            // auto-connect and shell auto-connect together, 8 gives Superc only,
                            // and 0 gives the shell only.
                            ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Superc)
                                .autoConnexion = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1;
                            VarG.scLyoko.shellAutoConnect = LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue < 8;
                            SupercTemperature.instance.SetWorkingCooldown(false);
                            ProgramsF
                                .GetAByOS<PrgCarthageSensors>(OSTarget.Lyoko)
                                .SetMazeManager(VarG.scLyoko.mazeManager);
                            TowerAttack.__BB_OBFUSCATOR_53();
                            GaugeVirtualObject.__BB_OBFUSCATOR_39();
                            VarG.aelita.Rename();
                            LyokoGuide.VerifContinuelleON = true;
                            // The Lyoko energy transmission maximum is fixed at 22 on every
                            // startup.
                            ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Lyoko).maxE = 22;
                            ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Lyoko).__BB_OBFUSCATOR_5(false);
                            RealUnitUtilities.__BB_OBFUSCATOR_79();
                            RealUnitUtilities.InitRealGuides();
                            VoixAppel.__BB_OBFUSCATOR_69();
                            SoftwareCode.DelayedContentGeneration();
                            // modePause is cleared first, so the canvas call that follows always
                            // receives true.
                            VarG.modePause = false;
                            RealWorldCanvas.instance.__BB_OBFUSCATOR_6(!VarG.modePause);
                            VarG.__BB_OBFUSCATOR_46();
                            VarG.__BB_OBFUSCATOR_66();
                            // A currentGameLoadedFromAnySave of -1 is the value for which
                            // LoadSavedScene loads no saved scene; this call and the next two
                            // option blocks run only in that case.
                            if (VarG.currentGameLoadedFromAnySave == -1 &&
                                LevelableOption.GetOp(GameOptionName.xanaZeroGravity).currentValue == 0)
                            {
                                ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Green).__BB_OBFUSCATOR_105();
                            }

                            if (VarG.currentGameLoadedFromAnySave == -1)
                            {
                                LyokoGuerrierUtils.CleanStartup();
                            }

                            ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Lyoko).__BB_OBFUSCATOR_20();
                            GameStart.__BB_OBFUSCATOR_51();
                            Pupitre.GameStartup_InstallAllPrograms();
                            // worldsInitialized is reset to false before
                            // Supercalculateur.Initialiser and the 3D map setup run.
                            worldsInitialized = false;
                            DebugLogList.LogGameScene("_HDRColor");
                            Supercalculateur.Initialiser();
                            DebugLogList.LogGameScene("_body");
                            SMap3D.__BB_OBFUSCATOR_1();
                            DebugLogList.LogGameScene("_EmissionColor");
                            if (VarG.reseauParam != null)
                            {
                                VarG.reseauParam.__BB_OBFUSCATOR_35();
                                DebugLogList.LogGameScene("skidbladnir");
                            }

                            if (VarG.EditorStartedOnGameScene)
                            {
                                GameSpeedControl.AdjustSpeedFromCode(1539f);
                                b.__BB_OBFUSCATOR_120();
                            }

                            if (VarG.gameMode == GameMode.None)
                            {
                                GameStart.__BB_OBFUSCATOR_91();
                            }

                            GameStart.__BB_OBFUSCATOR_74();
                            SoftwareBlockCode.__BB_OBFUSCATOR_33();
                            if (VarG.currentGameLoadedFromAnySave == -1 &&
                                LevelableOption.GetOp(GameOptionName.costumes).ToBool())
                            {
                                Supercalculateur.__BB_OBFUSCATOR_4(false);
                            }

                            if (VarG.currentGameLoadedFromAnySave == -1 &&
                                LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).ToBool())
                            {
                                // The Skidbladnir call receives the raw scInitOnStartup option
                                // value, the same option tested against 5 earlier.
                                Skidbladnir.instance.__BB_OBFUSCATOR_90(LevelableOption
                                    .GetOp(GameOptionName.scInitOnStartup).currentValue);
                            }

                            LoadingScreen.__BB_OBFUSCATOR_45("-",
                                DateTime.Now.Subtract(timeThird));
                            RadialMenuV2.instance.__BB_OBFUSCATOR_6();
                            RadialMenuV2.__BB_OBFUSCATOR_20(RadialButton.commandsList);
                            // Discretion and inspiration start at 3 and vitality at 8 on every
                            // startup, loaded or new.
                            VarG.discretion.SetDirectValue(3);
                            VarG.inspiration.SetDirectValue(3);
                            VarG.vitality.SetDirectValue(8);
                            if (VarG.gameMode == GameMode.WSQ)
                            {
                                ChapterManager.CheckCallOnStartup();
                                LoadingScreen.__BB_OBFUSCATOR_3("Call WorkingSequence suite",
                                    DateTime.Now.Subtract(timeThird));
                            }
                            else
                            {
                                Camps.xana.__BB_OBFUSCATOR_45();
                            }

                            Shader.DisableKeyword("QueueDiaryFile");
                            // bar is true when there is no direct canvas, or when its object is
                            // active. In that case the direct canvas, if any, is hidden at Finish instead
                            // of signalling the loading screen.
                            bar = !VarG.directCanvas || ((Component)VarG.directCanvas).gameObject.activeSelf;
                            if (!(SystemWorldCanvas.__BB_OBFUSCATOR_5() || bar))
                            {
                                step = LoadStep.Finish;
                                break;
                            }

                            // bap holds the savedSceneLoaded flag and the callback that
                            // LoadSavedScene passes to the scene loader.
                            bap = new gv();
                            // The loading screen message and the ScenesLoaded wait happen only
                            // when additive scenes are still pending; otherwise the program check
                            // follows at once.
                            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                            {
                                LoadingScreen.__BB_OBFUSCATOR_105("CarreauComplete");
                                step = LoadStep.ScenesLoaded;
                            }
                            else
                            {
                                step = LoadStep.CheckPrograms;
                            }

                            break;

                        // Waits at the end of each frame, with resume number 4, until no scene is
                        // left in SceneLoadManager.scenesBeingLoaded.
                        case LoadStep.ScenesLoaded:
                            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 4;
                                return true;
                            }

                            LoadingScreen.SetTextFromGameSceneOk("GraphicsMemorySize");
                            step = LoadStep.CheckPrograms;
                            break;

                        // If program creation, started on the first call, has already finished,
                        // the log and the wait are both skipped.
                        case LoadStep.CheckPrograms:
                            if (ProgramsF.allCreated)
                            {
                                step = LoadStep.CheckMeshes;
                                break;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_75("ShinySSR");
                            step = LoadStep.ProgramsCreated;
                            break;

                        // Waits frame by frame, with resume number 5, until ProgramsF.allCreated
                        // becomes true.
                        case LoadStep.ProgramsCreated:
                            if (!ProgramsF.allCreated)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 5;
                                return true;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_87("transfer");
                            step = LoadStep.CheckMeshes;
                            break;

                        // skinnedMeshesBeingLoaded counts pending mesh loads; 0 skips the wait,
                        // and any other value leads to MeshesLoaded.
                        case LoadStep.CheckMeshes:
                            if (LG_3dSwap.skinnedMeshesBeingLoaded == 0)
                            {
                                step = LoadStep.CheckCharacters;
                                break;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_72("Play Music of ");
                            step = LoadStep.MeshesLoaded;
                            break;

                        // Waits with resume number 6 while the counter is non-zero, so a negative
                        // count would also keep it waiting.
                        case LoadStep.MeshesLoaded:
                            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 6;
                                return true;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_87("commandlist");
                            step = LoadStep.CheckCharacters;
                            break;

                        // Same pattern for cutscene characters: 0 skips ahead, otherwise
                        // CharactersSpawned waits with resume number 7.
                        case LoadStep.CheckCharacters:
                            if (CutsceneCharacterSpawner.charactersBeingSpawned == 0)
                            {
                                step = LoadStep.CheckItems;
                                break;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_75("territoireVmap");
                            step = LoadStep.CharactersSpawned;
                            break;

                        // Waits with resume number 7 until charactersBeingSpawned is back to 0.
                        case LoadStep.CharactersSpawned:
                            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 7;
                                return true;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_66("cinclodes");
                            step = LoadStep.CheckItems;
                            break;

                        // Same pattern for inventory items: 0 skips ahead, otherwise ItemsSpawned
                        // waits with resume number 8.
                        case LoadStep.CheckItems:
                            if (InventoryManager.itemsBeingSpawned == 0)
                            {
                                step = LoadStep.CheckCircuits;
                                break;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_37("DESCR");
                            step = LoadStep.ItemsSpawned;
                            break;

                        // Waits with resume number 8 until itemsBeingSpawned is back to 0.
                        case LoadStep.ItemsSpawned:
                            if (InventoryManager.itemsBeingSpawned != 0)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 8;
                                return true;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_66("N");
                            step = LoadStep.CheckCircuits;
                            break;

                        // Circuit updates are polled through a flag instead of a counter; while it
                        // is set, CircuitsUpdated waits with resume number 9.
                        case LoadStep.CheckCircuits:
                            if (!SupercCircuitsManager.isUpdatingCircuits)
                            {
                                step = LoadStep.LoadSavedScene;
                                break;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_24(" - parameters: ");
                            step = LoadStep.CircuitsUpdated;
                            break;

                        // Waits with resume number 9 until
                        // SupercCircuitsManager.isUpdatingCircuits becomes false.
                        case LoadStep.CircuitsUpdated:
                            if (SupercCircuitsManager.isUpdatingCircuits)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 9;
                                return true;
                            }

                            LoadingScreen.__BB_OBFUSCATOR_87("ulrich");
                            step = LoadStep.LoadSavedScene;
                            break;

                        case LoadStep.LoadSavedScene:
                            // The flag is cleared first. For a loaded save, the load callback passed
                            // to LoadAddressableScene is what signals completion.
                            bap.savedSceneLoaded = false;
                            if (VarG.currentGameLoadedFromAnySave != -1)
                            {
                                // The saved scene is loaded in Additive mode, alongside the
                                // scenes that are loaded.
                                SceneLoadManager.LoadAddressableScene(SaveGameManager.__BB_OBFUSCATOR_84(),
                                    LoadSceneMode.Additive, bap.__BB_OBFUSCATOR_37);
                            }
                            else
                            {
                                // With no save to load, the flag is set at once, so
                                // SavedSceneLoaded passes in the same MoveNext call.
                                bap.savedSceneLoaded = true;
                            }

                            step = LoadStep.SavedSceneLoaded;
                            break;

                        // Waits with resume number 10 until the load callback sets the flag. When
                        // bar is false, the loading screen is told to proceed here; when bar is
                        // true, the direct canvas is hidden at Finish instead. bap is then
                        // cleared.
                        case LoadStep.SavedSceneLoaded:
                            if (!bap.savedSceneLoaded)
                            {
                                ban = new WaitForEndOfFrame();
                                bam = 10;
                                return true;
                            }

                            if (!bar)
                            {
                                SystemWorldCanvas.instance._loadingScreen.ReceiveGo_FromGameScene();
                            }

                            bap = null;
                            step = LoadStep.Finish;
                            break;

                        // Reached either from SavedSceneLoaded or straight from Phone. The direct
                        // canvas is hidden only when bar is true and the canvas exists, and
                        // returning false ends the coroutine.
                        case LoadStep.Finish:
                            if (bar && VarG.directCanvas)
                            {
                                VarG.directCanvas.gameObject.SetActive(false);
                            }

                            return false;
                    }
                }
            }
        }
    }
}
