/*
 * Runs the game scene's startup as a resumable sequence. Each MoveNext call works until it has to
 * wait, stores its resume point in bam and a yield instruction in ban, and returns true; returning
 * false ends the sequence. The first steps load data, additive scenes and programs, then wait for
 * basic conditions, for the audio bank and for one fixed update. After that, game data, options,
 * worlds, programs and supercomputers are initialised in a fixed order. If a loading screen or
 * direct canvas is visible, the sequence then waits on pending scene loads, program creation,
 * meshes, spawns, circuit updates and the saved location scene. All of this runs through static
 * state on GameScene, VarG and many managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FullSerializer;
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
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        private sealed partial class gw : IEnumerator<object>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Resumes from the step recorded in bam. The chain of "num &lt;= k" blocks lets a
            /// resumed call skip every block before its resume point and then run the rest in
            /// order. For example, resuming with num 2 skips the first block, checks the audio wait
            /// again, and if it passes carries straight on through the fixed-update yield.
            /// Returning true hands ban to the caller as the next yield instruction.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                // num is the resume point read before the switch resets bam, so every later test
                // compares against where this call began, not against the new state.
                int num = this.bam;
                // gameScene is the owning scene whose inspector-assigned fields and methods the
                // steps below use.
                GameScene gameScene = this.bao;
                switch (num)
                {
                    // Any value outside 0–10 ends the sequence, including the -1 left behind once
                    // the sequence has finished.
                    default:
                        return false;
                    case 0:
                        // bam is set to -1 before any work, so if an exception escapes this step,
                        // a later call returns false instead of running the step again.
                        this.bam = -1;
                        TimeManager.Initialiser();
                        LoadingScreen.SetTextFromGameScene("GamePreInit | Load DataLoader Addressables | Load StartObjects | Load AbstractReadmeScene | Load Programs");
                        // startLoad is an optional hook; it is called only when assigned, and
                        // before DataLoader is initialised.
                        bool flag = gameScene.startLoad != null;
                        if (flag)
                        {
                            gameScene.startLoad.Call();
                        }
                        DataLoader.Initialiser();
                        // Each additive scene is requested only when it is not already loaded, so
                        // a scene that is already open is not loaded a second time.
                        bool flag2 = !SceneManager.GetSceneByName("ReadmeScene").isLoaded;
                        if (flag2)
                        {
                            SceneLoadManager.LoadAddressableScene("ReadmeScene", LoadSceneMode.Additive, null);
                        }
                        bool flag3 = !SceneManager.GetSceneByName("Abstract3D_VirtualWorld").isLoaded;
                        if (flag3)
                        {
                            SceneLoadManager.LoadAddressableScene("Abstract3D_VirtualWorld", LoadSceneMode.Additive, null);
                        }
                        // Inspector-assigned references are copied into statics so they can be
                        // reached without a GameScene instance.
                        GameScene.targetTextureBattleCam = gameScene.targetTextureBattleCamLOAD;
                        GameScene.targetTextureBattleCARDSCam = gameScene.targetTextureBattleCARDSCamLOAD;
                        GameScene.flecheLaserAnm = gameScene.flecheLaserAnmLOAD;
                        GameScene.combatScenesContainer = gameScene.combatScenesContainerLOAD;
                        // Nothing here assumes creation is finished; the waiting section below
                        // polls ProgramsF.allCreated before it goes on.
                        ProgramsF.CreateAll();
                        break;
                    // States 1 to 10 only reset bam here. The work for each state happens in the
                    // num-guarded blocks that follow.
                    case 1:
                        this.bam = -1;
                        break;
                    case 2:
                        this.bam = -1;
                        break;
                    case 3:
                        this.bam = -1;
                        break;
                    case 4:
                        this.bam = -1;
                        break;
                    case 5:
                        this.bam = -1;
                        break;
                    case 6:
                        this.bam = -1;
                        break;
                    case 7:
                        this.bam = -1;
                        break;
                    case 8:
                        this.bam = -1;
                        break;
                    case 9:
                        this.bam = -1;
                        break;
                    case 10:
                        this.bam = -1;
                        break;
                }
                // State 0 falls into this block directly, and state 1 re-enters it. The block
                // yields one frame at a time until AreBasicConditionsMet is true, and only then
                // starts the circuits manager and links the sensors camera.
                if (num <= 1)
                {
                    bool flag4 = !gameScene.AreBasicConditionsMet();
                    if (flag4)
                    {
                        this.ban = new WaitForEndOfFrame();
                        this.bam = 1;
                        return true;
                    }
                    SupercCircuitsManager.Instance.Init();
                    ProgramsF.GetA_SC<PrgCarthageSensors>().LinkCamToAbstract();
                    LoadingScreen.SetTextFromGameScene("init audio");
                }
                if (num <= 2)
                {
                    // The loop body always returns, so the loop acts as a check repeated once per
                    // call. It yields end-of-frame until BanqueSonore.startCalled is set, resuming
                    // at state 2.
                    while (!BanqueSonore.startCalled)
                    {
                        this.ban = new WaitForEndOfFrame();
                        this.bam = 2;
                        return true;
                    }
                    BanqueSonore.CheckSuperC_noise();
                    BanqueSonore.StartAUDIO();
                    // Clearing baq arms the next block to yield exactly once.
                    this.baq = false;
                    Debug.Log("WaitOneYield");
                }
                // flag21 starts out true for resumes at states 4 to 10, so the waiting section
                // runs without redoing the initialisation. For earlier states it is recomputed at
                // the end of the initialisation block.
                bool flag21 = num >= 4;
                if (num <= 3)
                {
                    // Yields a single fixed update. On the first pass baq is false, so it is set
                    // and the call yields with state 3. On the next call baq is already true, so
                    // the loop is skipped and initialisation proceeds.
                    while (!this.baq)
                    {
                        this.baq = true;
                        this.ban = new WaitForFixedUpdate();
                        this.bam = 3;
                        return true;
                    }
                    LoadingScreen.SetTextFromGameSceneOk("init audio2");
                    // t and later t2 timestamp the phases so the loading screen can report how
                    // long each took.
                    DateTime t = DateTime.Now;
                    LoadingScreen.SetTextFromGameScene("init game data");
                    EndGameStats.gameOverCalled = false;
                    GlobalMapLocationTarget.InitAll();
                    PrgScStatus.confirmCalibrationRequired = false;
                    Camps.xana.utils.SetupBeforeOption();
                    // Unity's object-to-bool conversion is true only when System5 is assigned and
                    // not destroyed. Only then is its text kept in the static System52.
                    bool flag5 = gameScene.System5;
                    if (flag5)
                    {
                        GameScene.System52 = gameScene.System5.text;
                    }
                    SaveGameManager.LoadSettingsAndProfile();
                    global::DebugLogList.LogGameScene("chargement des options dans le jeu");
                    bool flag6 = ReadmeOverlay.Instance;
                    if (flag6)
                    {
                        ReadmeOverlay.Instance.OnGameSceneLoad();
                    }
                    VarG.InitSavableData();
                    VarG.otherData.diaryF_possessed = true;
                    VarG.otherData.diaryLockState = 0;
                    SaveGameManager.LoadAllOptionsByGameMode(VarG.currentGameLoadedFromAnySave, VarG.currentGameLoadedIsAutoSave);
                    VarG.OnLangageChanged();
                    LocationPropertyInfo.DiscoverWorld(WorldType.AbstractWorld);
                    LocationPropertyInfo.DiscoverWorld(WorldType.SeaWaves);
                    Results.Clear();
                    ReadmeOverlay.authorized = true;
                    BaseGameScene.qualityPopupAuthorized = true;
                    EndGameStats.gameOverOffer_CalledOnce = false;
                    DesktopFolderDB.Initialiser();
                    PlayerAgenda.Initialiser();
                    // GameObject.Find returns null when no active object has that name. An active
                    // object named RTCam_SC must therefore exist here, or GetComponent is called
                    // on null.
                    SystemWorldCanvas.instance.canvas.worldCamera = GameObject.Find("RTCam_SC").GetComponent<Camera>();
                    GameScene.currentRect = gameScene.GetComponent<RectTransform>();
                    Cursor.lockState = CursorLockMode.None;
                    bool flag7 = MenuBasePause.pauseInstance;
                    if (flag7)
                    {
                        MenuBasePause.pauseInstance.gameObject.SetActive(false);
                    }
                    gameScene.mainCam.enabled=true;
                    GameScene.stageRef = gameScene.gameObject;
                    AbstractWorldStage.instance.Init();
                    AbstractVirtualWorld.instance.Init();
                    // GameObject.Find only returns active objects. Each prefab is found and hidden
                    // only if it is currently active.
                    bool flag8 = GameObject.Find("LyokoGuidePrefab")!=null;
                    if (flag8)
                    {
                        GameObject.Find("LyokoGuidePrefab").SetActive(false);
                    }
                    bool flag9 = GameObject.Find("CombatScenePrefab")!=null;
                    if (flag9)
                    {
                        GameObject.Find("CombatScenePrefab").SetActive(false);
                    }
                    GameScene.gVirtData = new GestionnaireVirtData();
                    DamCorridorLocManager.Initialiser();
                    RefLyokoLife.Initialiser();
                    PresentateurTV.Initialiser();
                    RefLyokoLife.Traduire();
                    LyokoGuerrier.Initialiser();
                    KeyboardInputs.Initialiser();
                    Territoire.DisplayAllJumpPoints(false);
                    TargetMarker.DisplayAllTargetMarkers(false);
                    CinematicTrigger.DisplayAllCinematicTriggerZones(false);
                    OnZoneEvent.DisplayAllTriggerZones(false);
                    SimpleTeleportTrigger.DisplayAllTriggerZones(false);
                    // The average costume is applied to everyone only when the costumes option is
                    // exactly 2.
                    RealUnitUtilities.SetAverageCostume_ForEveryone(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 2, false, true);
                    bool flag10 = RealPlayerParametersV2.instance;
                    if (flag10)
                    {
                        RealPlayerParametersV2.instance.InitialiserLifeForm();
                    }
                    SystemWorldCanvas.instance._fScreenshot.SetActive(false);
                    SystemWorldCanvas.instance.quickLoadingScreen.Initialisation();
                    LoadingScreen.SetTextFromGameSceneOk("init game data", DateTime.Now.Subtract(t));
                    TowerInterior3D.Initialisation();
                    DateTime t2 = DateTime.Now;
                    LoadingScreen.SetTextFromGameScene("init game parameters");
                    global::DebugLogList.LogGameScene("<color=cyan>AFTERSTART</color>");
                    global::DebugLogList.LogGameScene("-------------------------------All Actions are loaded-------------------------------");
                    // A missing pause menu is only logged as an error, and startup continues
                    // without calling OnPauseDisabled.
                    bool flag11 = MenuBasePause.pauseInstance == null;
                    if (flag11)
                    {
                        Debug.LogError("L'objet MenuBasePause n'a pas été activé dans la hiérarchie avant le chargement de la scène");
                    }
                    else
                    {
                        MenuBasePause.OnPauseDisabled();
                    }
                    EnergyManager.Initialisation();
                    VarG.OnGameInit();
                    // The autoConnexionLC option is tiered. A value of 1 or more enables auto
                    // connection on the three OS instances, and 2 or more also sets
                    // shellAutoConnect. For example, a value of 1 gives autoConnexion true and
                    // shellAutoConnect false.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Dbz).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Shell).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Kras).autoConnexion = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 1);
                    VarG.scLyoko.shellAutoConnect = (LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue >= 2);
                    SupercTemperature.instance.SetWorkingCooldown(true);
                    ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.Dbz).SetMazeManager(VarG.scLyoko.mazeManager);
                    TowerAttack.Initialisation();
                    GaugeVirtualObject.Initialisation();
                    VarG.aelita.Rename();
                    LyokoGuide.VerifContinuelleON = true;
                    ProgramsF.GetAByOS<PrgEnergieTransm>(OSTarget.Dbz).maxE = 2000;
                    ProgramsF.GetAByOS<PrgScStatus>(OSTarget.Dbz).Activer(false);
                    RealUnitUtilities.InitPhoneGuides();
                    RealUnitUtilities.InitRealGuides();
                    VoixAppel.completeInitialisation();
                    SoftwareCode.DelayedContentGeneration();
                    VarG.modePause = false;
                    RealWorldCanvas.instance.SetVisible(!VarG.modePause);
                    VarG.InitLyoko();
                    VarG.InitSeaWorlds();
                    // currentGameLoadedFromAnySave equal to -1 means no save is being loaded, as
                    // the saved-scene step below shows. Options for diary decryption, clean
                    // startup, replika discovery and starting on Lyoko apply only in that case.
                    bool flag13 = VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.diaryDecyphered).currentValue == 1;
                    if (flag13)
                    {
                        ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Dbz).CompleteDirectly();
                    }
                    bool flag14 = VarG.currentGameLoadedFromAnySave == -1;
                    if (flag14)
                    {
                        LyokoGuerrierUtils.CleanStartup();
                    }
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.Dbz).InitAfterMV();
                    GameStart.FeedStudyAndResearch();
                    Pupitre.GameStartup_InstallAllPrograms();
                    // worldsInitialized is raised after programs are installed and before the
                    // supercomputers and map are initialised.
                    GameScene.worldsInitialized = true;
                    global::DebugLogList.LogGameScene("worldsInitialized set to true");
                    Supercalculateur.Initialiser();
                    global::DebugLogList.LogGameScene("supercomputers = ok");
                    SMap3D.Initialiser();
                    global::DebugLogList.LogGameScene("replikasMap3D = ok");
                    bool flag16 = VarG.reseauParam != null;
                    if (flag16)
                    {
                        VarG.reseauParam.Initialiser();
                        global::DebugLogList.LogGameScene("reseauParam = ok");
                    }
                    // When the editor started directly on this scene, game speed is set to zero
                    // and the loading-screen click handler is called immediately.
                    bool editorStartedOnGameScene = VarG.EditorStartedOnGameScene;
                    if (editorStartedOnGameScene)
                    {
                        GameSpeedControl.AdjustSpeedFromCode(0.0f);
                        gameScene.OnLoadingScreenClick();
                    }
                    // The custom inventory is fed only in Custom mode; diaries are fed in every
                    // mode.
                    bool flag17 = VarG.gameMode == GameMode.Custom;
                    if (flag17)
                    {
                        GameStart.FeedInventory_Custom();
                    }
                    GameStart.FeedDiairies();
                    SoftwareBlockCode.InitExceptionsStrings();
                    bool flag18 = VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool();
                    if (flag18)
                    {
                        Supercalculateur.DiscoverRandomSc(false);
                    }
                    bool flag19 = VarG.currentGameLoadedFromAnySave == -1 && LevelableOption.GetOp(GameOptionName.lyokoOnStartup).ToBool();
                    if (flag19)
                    {
                        Skidbladnir.instance.DirectVirtFromExtrasOption(LevelableOption.GetOp(GameOptionName.sector5ExtrasOnStartup).currentValue);
                    }
                    LoadingScreen.SetTextFromGameSceneOk("init game parameters", DateTime.Now.Subtract(t2));
                    RadialMenuV2.instance.Init();
                    RadialMenuV2.EnableButton(RadialButton.observeLatestItem);
                    // The three stats are set to 8 on every startup, whether or not a save was
                    // loaded.
                    VarG.discretion.SetDirectValue(8);
                    VarG.inspiration.SetDirectValue(8);
                    VarG.vitality.SetDirectValue(8);
                    // Story mode hands control to ChapterManager. Every other mode enables xana
                    // directly.
                    bool flag20 = VarG.gameMode == GameMode.Story;
                    if (flag20)
                    {
                        ChapterManager.CheckCallOnStartup();
                        LoadingScreen.SetTextFromGameSceneOk("init corresponding chapter", DateTime.Now.Subtract(t2));
                    }
                    else
                    {
                        Camps.xana.EnableXana();
                    }
                    Shader.DisableKeyword("DEBUGMAT");
                    // bar records whether a direct canvas is active. It is a field, so it survives
                    // resumes. It decides whether the waiting section runs and whether the loading
                    // screen is signalled at the end.
                    this.bar = (VarG.directCanvas && VarG.directCanvas.gameObject.activeSelf);
                    flag21 = SystemWorldCanvas.IsLoadingScreenVisible() | this.bar;
                    if (flag21)
                    {
                        // bap holds a new gv whose savedSceneLoaded flag gates the final wait at
                        // state 10.
                        this.bap = new gv();
                    }
                }
                if (flag21)
                {
                    // Each wait is entered in one of two ways. It runs when a call resumes into it
                    // (num equals its state), or on the first pass when its condition is still
                    // pending. The start message appears only on the first pass, and the Ok
                    // message appears once the condition clears. For example, with 2 items still
                    // spawning on the first pass, the message is shown and the call yields with
                    // state 8. Later calls with num 8 skip the earlier waits and the message, and
                    // loop until the count reaches 0.
                    bool flag22 = num == 4 || (num < 4 && SceneLoadManager.scenesBeingLoaded.Count > 0);
                    if (flag22)
                    {
                        if (num < 4)
                        {
                            LoadingScreen.SetTextFromGameScene("WaitLoad: additional additive scenes");
                        }
                        while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 4;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("WaitLoad: additional additive scenes");
                    }
                    bool flagPrograms = num == 5 || (num < 5 && !ProgramsF.allCreated);
                    if (flagPrograms)
                    {
                        if (num < 5)
                        {
                            LoadingScreen.SetTextFromGameScene("WaitLoad: all programs creation");
                        }
                        while (!ProgramsF.allCreated)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 5;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("WaitLoad: all programs creation");
                    }
                    bool flag23 = num == 6 || (num < 6 && LG_3dSwap.skinnedMeshesBeingLoaded != 0);
                    if (flag23)
                    {
                        if (num < 6)
                        {
                            LoadingScreen.SetTextFromGameScene("WaitLoad: skinnedMeshes");
                        }
                        while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 6;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("WaitLoad: skinnedMeshes");
                    }
                    bool flag24 = num == 7 || (num < 7 && CutsceneCharacterSpawner.charactersBeingSpawned != 0);
                    if (flag24)
                    {
                        if (num < 7)
                        {
                            LoadingScreen.SetTextFromGameScene("Wait for charactersSpawning");
                        }
                        while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 7;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("Wait for charactersSpawning");
                    }
                    bool flag25 = num == 8 || (num < 8 && InventoryManager.itemsBeingSpawned != 0);
                    if (flag25)
                    {
                        if (num < 8)
                        {
                            LoadingScreen.SetTextFromGameScene("Wait for itemSpawing");
                        }
                        while (InventoryManager.itemsBeingSpawned != 0)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 8;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("Wait for itemSpawing");
                    }
                    bool @static = num == 9 || (num < 9 && SupercCircuitsManager.isUpdatingCircuits);
                    if (@static)
                    {
                        if (num < 9)
                        {
                            LoadingScreen.SetTextFromGameScene("Wait for circuits Update");
                        }
                        while (SupercCircuitsManager.isUpdatingCircuits)
                        {
                            this.ban = new WaitForEndOfFrame();
                            this.bam = 9;
                            return true;
                        }
                        LoadingScreen.SetTextFromGameSceneOk("Wait for circuits Update");
                    }
                    // The saved-scene load is started only once; a resume at state 10 skips this
                    // block and just waits. The scene name comes from SaveGameManager.LoadLocData,
                    // with bap.bal passed as the completion callback. With no save, the flag is
                    // set at once so the wait below passes immediately.
                    if (num < 10)
                    {
                        this.bap.savedSceneLoaded = false;
                        bool flag26 = VarG.currentGameLoadedFromAnySave != -1;
                        if (flag26)
                        {
                            SceneLoadManager.LoadAddressableScene(SaveGameManager.LoadLocData(), LoadSceneMode.Additive, new UnityAction(this.bap.bal));
                        }
                        else
                        {
                            this.bap.savedSceneLoaded = true;
                        }
                    }
                    // Yields end-of-frame, resuming at state 10, until savedSceneLoaded becomes
                    // true.
                    while (!this.bap.savedSceneLoaded)
                    {
                        this.ban = new WaitForEndOfFrame();
                        this.bam = 10;
                        return true;
                    }
                    // The loading screen is told to proceed only when no direct canvas was active.
                    bool flag27 = !this.bar;
                    if (flag27)
                    {
                        SystemWorldCanvas.instance._loadingScreen.ReceiveGo_FromGameScene();
                    }
                    // bap is released once the saved scene is in; it is not needed after this
                    // point.
                    this.bap = null;
                }
                // Reached on every completing path, including when the waiting section was
                // skipped. The direct canvas recorded at the end of initialisation is hidden here.
                bool flag28 = this.bar;
                if (flag28)
                {
                    VarG.directCanvas.gameObject.SetActive(false);
                }
                // Returning false ends the sequence. bam stays at -1, so any further call also
                // returns false.
                return false;
            }
        }
    }

}
