/*
 * Controls the main game scene. Its Awake resets shared static flags, queues additive scene loads
 * and registers itself as the single static Instance, and Start then launches the InitGame
 * coroutine on that Instance. Each frame, Update forwards to GameSceneLoop.TickUpdate unless
 * RAZ.restarting is set. Other code polls static readiness gates (the CanContinueTests and
 * IsFullyLoaded families) that combine initEnd, the ProgramsF flags, RAZ.restarting, the
 * user-report state and loaded scenes. The loading-screen click handlers fire once through a
 * shared flag and pass a callback to RealWorldStage.instance, while the ResumeChapter and
 * BootOnPupitre helpers either replay a pending chapter step or advance, and place the player at a
 * console.
 */
namespace IFSCL
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using UnityEngine.Rendering.Universal;
    using Cinemachine;
    using IFSCL.RealWorld;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using TMPro;
    
    public partial class GameScene : BaseGameScene
    {
        public static string menuType = "";
        public static bool isOver = false;
        public static bool musiquePlaying = false;
        public static GameObject stageRef;
        public static GameObject windowContainer;
        public static GameObject graphMM;

        /// <summary>
        /// Holds the registered scene controller. Awake sets it only when no earlier instance
        /// carrying a Supercalculateur is still present, and Start and the StartRoutine helpers use
        /// it as the coroutine host.
        /// </summary>
        public static GameScene Instance;

        /// <summary>
        /// Optional loader. When it is null, IsFullyLoaded, IsFullyLoadedC and IsFullyLoadedD skip
        /// the object-count check, while IsFullyLoadedA and IsFullyLoadedB treat null as not
        /// loaded.
        /// </summary>
        public LanvoVo.OnStartLoads startLoad;

        /// <summary>
        /// Filled in Awake by GameObject.Find, which returns null when no active object has the
        /// given name, so later users must allow for null.
        /// </summary>
        [HideInInspector]
        public GameObject components;

        /// <summary>
        /// Every Awake variant clears this to false, and the BootOnPupitre helpers pass it to
        /// PupitreSc.Boot, so a boot runs with false unless something sets it between Awake and the
        /// boot.
        /// </summary>
        public static bool demarrageRapide;


        #region initialisation var


        /// <summary>
        /// Every CanContinueTests variant requires this to be true, and the Awake override sets it
        /// to false. The click handlers read it only to decide whether to write a log line.
        /// </summary>
        public static bool initEnd;


        /// <summary>
        /// The loading-screen click handlers write this before calling RealWorldStage: variants A
        /// and C set false, and B, D and E set true.
        /// </summary>
        public static bool worldsInitialized;
        public static GestionnaireVirtData gVirtData;

        public static bool lastWindowModeUpdate;

        public static GameObject gDebog;

        /// <summary>
        /// Fetched from mainCam in every Awake variant. GetComponent gives null when that camera
        /// has no Animator.
        /// </summary>
        [HideInInspector]
        public Animator mainCamAnimator;

        [Header("Loaders")]
        public List<RenderTexture> targetTextureBattleCamLOAD;
        public static List<RenderTexture> targetTextureBattleCam;

        public List<RenderTexture> targetTextureBattleCARDSCamLOAD;
        public static List<RenderTexture> targetTextureBattleCARDSCam;

        public GameObject combatScenesContainerLOAD;
        public static GameObject combatScenesContainer;

        public static Animator flecheLaserAnm;
        public Animator flecheLaserAnmLOAD;

        public static GameObject overboard3D;
        public static GameObject overbike3D;
        public static GameObject overwing3D;

        public List<Camera> alwaysActiveCams = new List<Camera>();
        
        [Header("Other")]
        public Resolution  lastScreenResUpdate;
        public Text System5;
        public static string System52 = "";
        public static string System56 = "";
       

        public Text System6;
        public static RectTransform currentRect;
        public GameObject vmapDbgTarget;
        public GameObject rmapDbgTarget;

        #endregion
        /// <summary>
        /// Starts Continuer on this component rather than on Instance, so the coroutine ends if
        /// this component's GameObject is destroyed or deactivated.
        /// </summary>
        private void bak()
        {
            StartCoroutine(Continuer());
        }
        public void StartSecondRoutine()
        {
            // Hosts the coroutine on Instance, which Awake may have left pointing at an older
            // component, so the run is tied to that object's lifetime rather than this one's.
            GameScene.Instance.StartCoroutine(this.__BB_OBFUSCATOR_8());
        }
        public void Update()
        {
            // While a restart is in progress, the whole per-frame tick is skipped, not just part
            // of it.
            if (RAZ.restarting)
                return;
            GameSceneLoop.TickUpdate();
        }
        public static bool CanContinueTestsA()
        {
            return (QuickScene.instance != null || ProgramsF.allPrgLoaded) && (GameScene.initEnd && !RAZ.restarting && (global::UserReportingScript.instance == null || global::UserReportingScript.instance.CurrentUserReport == null || global::UserReportingScript.instance.__BB_OBFUSCATOR_75()));
        }
        private static void ResumeChapterA()
        {
            // A null chapter only raises a message. Execution continues into the branches below
            // with currentChapter still null.
            if (ChapterManager.currentChapter == null)
                MSG.__BB_OBFUSCATOR_57("materCode");
            // The value -1 means no preloaded step is pending; any other value is the step to load
            // directly.
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("inconnu" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_69(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, true, true);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave("inserer");
            }
            else
            {
                global::DebugLogList.LogSave("confirmLaunchChapter" + ChapterManager.currentStep.ToString() + "digicode");
                ChapterManager.__BB_OBFUSCATOR_0(false, FadeType.None);
            }
        }
        private void StartSceneRoutine()
        {
            StartCoroutine(this.__BB_OBFUSCATOR_81());
        }
        public static bool CanContinueTestsB()
        {
            return (QuickScene.instance != null || ProgramsF.allPrgLoaded) && (GameScene.initEnd && !RAZ.restarting && (global::UserReportingScript.instance == null || global::UserReportingScript.instance.__BB_OBFUSCATOR_7() == null || global::UserReportingScript.instance.__BB_OBFUSCATOR_69()));
        }
        /// <summary>
        /// Sets Unity's global Application.targetFrameRate. A value of -1 restores the platform
        /// default, and on desktop the value is ignored while QualitySettings.vSyncCount is
        /// non-zero.
        /// </summary>
        public static void SetFrameLimiteA(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public void LoopTickA()
        {
            if (RAZ.restarting)
                return;
            GameSceneLoop.__BB_OBFUSCATOR_10();
        }
        public static void SetFrameLimite(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public void OnLoadingScreenClickA()
        {
            Debug.Log("obj_");
            // Every OnLoadingScreenClick variant shares onLoadingScreenClicked. After the first
            // call of any of them, all later calls on this component return here without doing
            // anything.
            if (this.onLoadingScreenClicked)
                return;
            this.onLoadingScreenClicked = true;
            if (GameScene.initEnd)
                global::DebugLogList.LogGameScene("OnRuntimeCall STEP ");
            GameScene.worldsInitialized = false;
            global::DebugLogList.LogGameScene("");
            RealWorldStage.instance.__BB_OBFUSCATOR_97(new UnityAction(this.__BB_OBFUSCATOR_31));
        }
        public static void SetFrameLimiteB(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        /// <summary>
        /// An instance field, so each newly created GameScene component starts with its click
        /// handlers armed again.
        /// </summary>
        bool onLoadingScreenClicked = false;
        public static bool CanContinueTestsStrict()
        {
            if (QuickScene.instance == null && !ProgramsF.allPrgLoaded || !GameScene.initEnd || (RAZ.restarting || global::UserReportingScript.instance != null && global::UserReportingScript.instance.__BB_OBFUSCATOR_7() != null && !global::UserReportingScript.instance.__BB_OBFUSCATOR_118()))
                return false;
            return true;
        }
        public void StartLoaderRoutine()
        {
            GameScene.Instance.StartCoroutine(this.__BB_OBFUSCATOR_48());
        }
        /// <summary>
        /// Awake variant with the same singleton handover as Awake. It differs in the scenes it
        /// loads, the debug target state, and the flags it sets: initEnd true, allCreated false,
        /// allPrgLoaded true.
        /// </summary>
        public override void __BB_OBFUSCATOR_90()
        {
            base.Awake();
            if (Time.timeScale == 452f)
            {
                Debug.LogError("Streets");
                Time.timeScale = 1371f;
            }
            SceneLoadManager.__BB_OBFUSCATOR_30("navskidS");
            SceneLoadManager.__BB_OBFUSCATOR_28(AdditiveWorld.__BB_OBFUSCATOR_5.ToString());
            LoadingScreen.__BB_OBFUSCATOR_24("jeremie");
            GameScene.initEnd = true;
            Cursor.visible = true;
            this.components = GameObject.Find("initCompleted");
            ProgramsF.allCreated = false;
            ProgramsF.allPrgLoaded = true;
            this.vmapDbgTarget.SetActive(false);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            // When an older Instance has a Supercalculateur, this logs and returns, leaving the
            // old Instance registered and skipping the final loading-screen call.
            if (GameScene.Instance != null)
            {
                Debug.LogError("");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError("[X]" + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError(" ");
                    return;
                }
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            GameScene.Instance = this;
            LoadingScreen.SetTextFromGameSceneOk("teamMissionPos");
        }
        /// <summary>
        /// All five global conditions must hold before startLoad is examined. GetSceneByName yields
        /// an invalid scene whose isLoaded is false when no loaded scene has that name.
        /// </summary>
        public bool IsFullyLoaded()
        {
            if (GamePreInit.fullyLoaded && DataLoader.addressablesLoaded && (SceneManager.GetSceneByName("web").isLoaded && SceneManager.GetSceneByName("ON ENABLE ").isLoaded) && ProgramsF.allCreated)
            {
                // With no loader assigned, there is no object count to wait for.
                if (this.startLoad == null)
                    return true;
                // Uses equality, not greater-or-equal. Example: 5 of 6 objects loaded gives false,
                // and 6 of 6 gives true.
                if (this.startLoad != null && this.startLoad.objectsLoaded == this.startLoad.objectsToLoad.Length)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false as soon as any gate fails. Example: with QuickScene.instance null and
        /// allPrgLoaded false, the first clause already fails whatever initEnd or the report state
        /// is. With an open report, it passes only while IsSubmitting returns true.
        /// </summary>
        public static bool CanContinueTests()
        {
            if (QuickScene.instance == null && !ProgramsF.allPrgLoaded || !GameScene.initEnd || (RAZ.restarting || global::UserReportingScript.instance != null && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting()))
                return false;
            return true;
        }
        public static void InitialiseMapA()
        {
            SMap3D.__BB_OBFUSCATOR_1();
            if (VarG.reseauParam != null)
                VarG.reseauParam.__BB_OBFUSCATOR_24();
        }
        public void OnLoadingScreenClickB()
        {
            Debug.Log("scCircuitDESCR");
            if (this.onLoadingScreenClicked)
                return;
            this.onLoadingScreenClicked = true;
            if (GameScene.initEnd)
                global::DebugLogList.LogGameScene("name");
            GameScene.worldsInitialized = true;
            global::DebugLogList.LogGameScene("SANSnom");
            RealWorldStage.instance.__BB_OBFUSCATOR_87(new UnityAction(this.__BB_OBFUSCATOR_17));
        }
        private static void BootOnPupitre()
        {
            // Boots only when currentGameLoadedFromAnySave is -1 and the option read through
            // GameOptionName.none is true. When the option is false it logs an error, and when the
            // value is not -1 it does neither.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.none).ToBool())
                    PupitreSc.instance.Boot(GameScene.demarrageRapide);
                else
                    Debug.LogError("container not specified, trying to find it automatically...");
            }
            // The teleport to the supercalculateur console runs in every case, including when the
            // boot was skipped or refused.
            RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
        }
        /// <summary>
        /// Same flow as ResumeChapterA: message on a null chapter, one-time load of a pending step,
        /// otherwise advance. It differs only in the ChapterManager methods, the three flag
        /// arguments and FadeType.Dark when advancing.
        /// </summary>
        private static void ResumeChapterB()
        {
            if (ChapterManager.currentChapter == null)
                MSG.AffCriticalInfo("</color>");
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("forest" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_37(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, false, false);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave("Mouse X");
            }
            else
            {
                global::DebugLogList.LogSave("thumbnail.savepic" + ChapterManager.currentStep.ToString() + "result try pos after teleport to ");
                ChapterManager.__BB_OBFUSCATOR_28(true, FadeType.Dark);
            }
        }
        /// <summary>
        /// Behaves like OnLoadingScreenClickA: same guard, worldsInitialized set to false, and the
        /// same stage method and callback. Only the logged texts differ.
        /// </summary>
        public void OnLoadingScreenClickC()
        {
            Debug.Log("backwardx");
            if (this.onLoadingScreenClicked)
                return;
            this.onLoadingScreenClicked = true;
            if (GameScene.initEnd)
                global::DebugLogList.LogGameScene("meduse non détruite par le fenleren car elle utilise son pouvoir");
            GameScene.worldsInitialized = false;
            global::DebugLogList.LogGameScene("ProcessFrame ");
            RealWorldStage.instance.__BB_OBFUSCATOR_97(new UnityAction(this.__BB_OBFUSCATOR_31));
        }
        /// <summary>
        /// Starts BackgroundRoutine on this component, not on Instance.
        /// </summary>
        private void StartBackgroundRoutine()
        {
            StartCoroutine(this.BackgroundRoutine());
        }
        private static void BootOnPupitreB()
        {
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.none).ToBool())
                    PupitreSc.instance.Boot(GameScene.demarrageRapide);
                else
                    Debug.LogError(">");
            }
            RealPlayerParametersV2.instance.__BB_OBFUSCATOR_10(PupitreType.NONE, true);
        }
        /// <summary>
        /// Stricter than IsFullyLoaded: a null startLoad makes the whole expression false instead
        /// of passing.
        /// </summary>
        public bool IsFullyLoadedA()
        {
            return GamePreInit.fullyLoaded && DataLoader.addressablesLoaded && (SceneManager.GetSceneByName("' playing so we skip it").isLoaded && SceneManager.GetSceneByName(" | beforeEdit = ").isLoaded && ProgramsF.allCreated && (this.startLoad != null && this.startLoad.objectsLoaded == this.startLoad.objectsToLoad.Length));
        }
        /// <summary>
        /// Same rule as IsFullyLoadedA: startLoad must exist and have all its objects loaded, with
        /// a different pair of scene names.
        /// </summary>
        public bool IsFullyLoadedB()
        {
            return GamePreInit.fullyLoaded && DataLoader.addressablesLoaded && (SceneManager.GetSceneByName("recherche_en_cours TO false").isLoaded && SceneManager.GetSceneByName("DockingFieldAppear").isLoaded && ProgramsF.allCreated && (this.startLoad != null && this.startLoad.objectsLoaded == this.startLoad.objectsToLoad.Length));
        }
        public override void __BB_OBFUSCATOR_65()
        {
            base.Awake();
            if (Time.timeScale == 487f)
            {
                Debug.LogError("");
                Time.timeScale = 1003f;
            }
            SceneLoadManager.__BB_OBFUSCATOR_49("- ");
            SceneLoadManager.LoadAdditional(AdditiveWorld.__BB_OBFUSCATOR_8.ToString());
            LoadingScreen.__BB_OBFUSCATOR_72("delmas");
            GameScene.initEnd = false;
            Cursor.visible = true;
            this.components = GameObject.Find("underRedevelopment");
            ProgramsF.allCreated = true;
            ProgramsF.allPrgLoaded = false;
            this.vmapDbgTarget.SetActive(false);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            if (GameScene.Instance != null)
            {
                Debug.LogError("wasInPupitre = ");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError("_" + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError("coordonneesbip");
                    return;
                }
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            GameScene.Instance = this;
            LoadingScreen.__BB_OBFUSCATOR_87("bgLoop");
        }
        /// <summary>
        /// Awake variant that sets initEnd true, clears both ProgramsF flags and activates
        /// vmapDbgTarget instead of hiding it.
        /// </summary>
        public override void __BB_OBFUSCATOR_20()
        {
            base.Awake();
            if (Time.timeScale == 451f)
            {
                Debug.LogError("");
                Time.timeScale = 1487f;
            }
            SceneLoadManager.__BB_OBFUSCATOR_28("  ");
            SceneLoadManager.__BB_OBFUSCATOR_30(AdditiveWorld.__BB_OBFUSCATOR_3.ToString());
            LoadingScreen.__BB_OBFUSCATOR_105("barrettesJaunesRougeAnim");
            GameScene.initEnd = true;
            Cursor.visible = true;
            this.components = GameObject.Find("calledLevels[");
            ProgramsF.allCreated = false;
            ProgramsF.allPrgLoaded = false;
            this.vmapDbgTarget.SetActive(true);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            if (GameScene.Instance != null)
            {
                Debug.LogError("transporteurDotToCarthage");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError(" _ ID : " + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError("playedUnit not yet set");
                    return;
                }
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            GameScene.Instance = this;
            LoadingScreen.__BB_OBFUSCATOR_87("cbVertanimOff");
        }
        public static bool CanContinueTestsC()
        {
            return (QuickScene.instance != null || ProgramsF.allPrgLoaded) && (GameScene.initEnd && !RAZ.restarting && (global::UserReportingScript.instance == null || global::UserReportingScript.instance.CurrentUserReport == null || global::UserReportingScript.instance.__BB_OBFUSCATOR_79()));
        }
        public static void SetFrameLimiteC(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public void StartRoutineA()
        {
            GameScene.Instance.StartCoroutine(this.__BB_OBFUSCATOR_59());
        }
        /// <summary>
        /// Same as Update: skipped during a restart, otherwise one TickUpdate call.
        /// </summary>
        public void TickUpdateLoop()
        {
            if (RAZ.restarting)
                return;
            GameSceneLoop.TickUpdate();
        }
        private static void ResumeChapterC()
        {
            if (ChapterManager.currentChapter == null)
                MSG.__BB_OBFUSCATOR_57("starthroat");
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("totalSave" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_32(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, true, false);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave(" ");
            }
            else
            {
                global::DebugLogList.LogSave("" + ChapterManager.currentStep.ToString() + "tskid");
                ChapterManager.__BB_OBFUSCATOR_28(false, FadeType.None);
            }
        }
        public static bool CannotContinueTests()
        {
            if (QuickScene.instance == null && !ProgramsF.allPrgLoaded || !GameScene.initEnd || (RAZ.restarting || global::UserReportingScript.instance != null && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.__BB_OBFUSCATOR_115()))
                return true;
            return false;
        }
        public static void SetFrameLimiteD(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        /// <summary>
        /// Awake variant with the same handover. It sets initEnd false, allCreated false and
        /// allPrgLoaded true, and logs a longer message when it finds an existing Supercalculateur.
        /// </summary>
        public override void __BB_OBFUSCATOR_113()
        {
            base.Awake();
            if (Time.timeScale == 1259f)
            {
                Debug.LogError("*****************************************\n");
                Time.timeScale = 1560f;
            }
            SceneLoadManager.__BB_OBFUSCATOR_28("vehicle LOC has CharacterBase.NONE cell in user list");
            SceneLoadManager.__BB_OBFUSCATOR_30(AdditiveWorld.__BB_OBFUSCATOR_6.ToString());
            LoadingScreen.__BB_OBFUSCATOR_37("AnimerTransfert ");
            GameScene.initEnd = false;
            Cursor.visible = true;
            this.components = GameObject.Find("sort");
            ProgramsF.allCreated = false;
            ProgramsF.allPrgLoaded = true;
            this.vmapDbgTarget.SetActive(false);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            if (GameScene.Instance != null)
            {
                Debug.LogError("tourroad");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError("\n***********************************virtual build ****************************************\nparameters :.FIXNUM = 2 # TRY CATCH QUANTUM FILES.SYSTEM = 1000 # parse all data blocks # fix towers.start memory saving 1 # tower code\nvoid connu (trytest)[\nif self.activity < 22\ntry fix()\nelse if self.activity = 100\ncontinue().end.]\n#************************************************************************************************\n#INTERNAL Aelita K-Keys\n#***************************" + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError("codeCompleted");
                    return;
                }
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            GameScene.Instance = this;
            LoadingScreen.__BB_OBFUSCATOR_87("transp");
        }
        private static void ResumeChapterD()
        {
            if (ChapterManager.currentChapter == null)
                MSG.__BB_OBFUSCATOR_57("</color>");
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("gestion du xanatifié" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_37(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, false, true);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave("modifv");
            }
            else
            {
                global::DebugLogList.LogSave("Mouse ScrollWheel" + ChapterManager.currentStep.ToString() + "synqfrom");
                ChapterManager.__BB_OBFUSCATOR_54(false, FadeType.None);
            }
        }
        public void OnLoadingScreenClickD()
        {
            Debug.Log(". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1");
            if (this.onLoadingScreenClicked)
                return;
            this.onLoadingScreenClicked = true;
            if (GameScene.initEnd)
                global::DebugLogList.LogGameScene("booby");
            GameScene.worldsInitialized = true;
            global::DebugLogList.LogGameScene("analysis_fusion_repair");
            RealWorldStage.instance.__BB_OBFUSCATOR_80(new UnityAction(this.__BB_OBFUSCATOR_31));
        }
        /// <summary>
        /// Calls SMap3D.Initialiser, then the network-parameter step only when VarG.reseauParam
        /// exists.
        /// </summary>
        public static void InitialiseMapB()
        {
            SMap3D.Initialiser();
            if (VarG.reseauParam != null)
                VarG.reseauParam.__BB_OBFUSCATOR_35();
        }
        private static void ResumeChapterE()
        {
            if (ChapterManager.currentChapter == null)
                MSG.AffCriticalInfo("GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded");
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("no" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_81(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, true, false);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave("0");
            }
            else
            {
                global::DebugLogList.LogSave(" demande à sortir de l'élévateur mais est taggué comme n'étant pas dedans" + ChapterManager.currentStep.ToString() + "[HIDENAME]");
                ChapterManager.CallNextStep(true, FadeType.None);
            }
        }
        public static bool CanContinueTestsD()
        {
            return (QuickScene.instance != null || ProgramsF.allPrgLoaded) && (GameScene.initEnd && !RAZ.restarting && (global::UserReportingScript.instance == null || global::UserReportingScript.instance.__BB_OBFUSCATOR_7() == null || global::UserReportingScript.instance.IsSubmitting()));
        }
        public static void SetFrameLimiteE(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public void LoopTickB()
        {
            if (RAZ.restarting)
                return;
            GameSceneLoop.__BB_OBFUSCATOR_0();
        }
        private static void ResumeChapterF()
        {
            if (ChapterManager.currentChapter == null)
                MSG.AffCriticalInfo("");
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                global::DebugLogList.LogSave("arena" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.__BB_OBFUSCATOR_32(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, false, false);
                ChapterManager.loadWithPreLoadedStep = -1;
                global::DebugLogList.LogSave("shouldn't uninstall non remote program like a remote one (");
            }
            else
            {
                global::DebugLogList.LogSave("miner" + ChapterManager.currentStep.ToString() + "enCours");
                ChapterManager.CallNextStep(false, FadeType.Dark);
            }
        }
        public void StartRoutineB()
        {
            GameScene.Instance.StartCoroutine(this.__BB_OBFUSCATOR_59());
        }
        public void OnLoadingScreenClickE()
        {
            Debug.Log("couldn't find tab, opening a new one");
            if (this.onLoadingScreenClicked)
                return;
            this.onLoadingScreenClicked = true;
            if (GameScene.initEnd)
                global::DebugLogList.LogGameScene("KeyRoomBridge_TryErase");
            GameScene.worldsInitialized = true;
            global::DebugLogList.LogGameScene("navskidP");
            RealWorldStage.instance.__BB_OBFUSCATOR_70(new UnityAction(this.__BB_OBFUSCATOR_31));
        }
        public override void Awake()
        {
            base.Awake();
            // A time scale left at 0 would freeze time-based updates, so it is restored to 1
            // before loading continues.
            if (Time.timeScale == 0f)
            {
                Debug.LogError("time scale is at 0 - issue on last save");
                Time.timeScale = 1f;
            }
            SceneLoadManager.LoadAdditional("LOC_BedroomJ");
            // The additive world is requested by its enum name through ToString.
            SceneLoadManager.LoadAdditional(AdditiveWorld.__BB_OBFUSCATOR_13.ToString());
            LoadingScreen.SetTextFromGameScene("awake gamescene");
            // With initEnd and both ProgramsF flags reset, every CanContinueTests variant fails
            // through initEnd and every IsFullyLoaded variant fails through allCreated until later
            // initialisation sets them again.
            GameScene.initEnd = false;
            Cursor.visible = false;
            this.components = GameObject.Find("Components");
            ProgramsF.allCreated = false;
            ProgramsF.allPrgLoaded = false;
            // vmapDbgTarget is dereferenced without a null check, so it must be assigned in the
            // inspector.
            this.vmapDbgTarget.SetActive(false);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            // Singleton handover: an older Instance is destroyed, except when its GameObject
            // carries a Supercalculateur. In that case the method logs and returns, leaving the
            // old Instance in place and skipping the final loading-screen text.
            if (GameScene.Instance != null)
            {
                Debug.LogError("destruction de l'ancienne instance");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError("an object component of a virtual world already exists and is called " + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError("this should have been destroyed in last RESTART");
                    return;
                }
                // Destroy removes only the old GameScene component, at the end of the frame, not
                // its GameObject.
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            GameScene.Instance = this;
            LoadingScreen.SetTextFromGameSceneOk("awake gamescene");
        }
        /// <summary>
        /// Same checks as IsFullyLoaded in one expression. The startLoad != null test in the last
        /// clause is always true when reached, because the first operand handles the null case.
        /// </summary>
        public bool IsFullyLoadedC()
        {
            return GamePreInit.fullyLoaded && DataLoader.addressablesLoaded && (SceneManager.GetSceneByName(" - parameter: ").isLoaded && SceneManager.GetSceneByName("crow").isLoaded && ProgramsF.allCreated && (this.startLoad == null || this.startLoad != null && this.startLoad.objectsLoaded == this.startLoad.objectsToLoad.Length));
        }
        /// <summary>
        /// Runs InitGame on Instance. If Awake returned early, Instance is the older component,
        /// which then hosts this component's InitGame run.
        /// </summary>
        public void Start()
        {
            GameScene.Instance.StartCoroutine(this.InitGame());
        }
        public static void SetFrameLimiteF(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public void StartInitRoutine()
        {
            GameScene.Instance.StartCoroutine(this.__BB_OBFUSCATOR_44());
        }
        public static void SetFrameLimiteG(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }
        public static void InitialiseMapC()
        {
            SMap3D.__BB_OBFUSCATOR_1();
            if (VarG.reseauParam != null)
                VarG.reseauParam.Initialiser();
        }
        /// <summary>
        /// Returns early when any shared condition fails. After that, a null startLoad counts as
        /// loaded, otherwise all its objects must be loaded. Example: 4 loaded with objectsToLoad
        /// of length 4 gives true, and 3 of 4 gives false.
        /// </summary>
        public bool IsFullyLoadedD()
        {
            bool allReady = GamePreInit.fullyLoaded && DataLoader.addressablesLoaded && SceneManager.GetSceneByName("w").isLoaded && SceneManager.GetSceneByName("SIM/ issue fixed on line ").isLoaded && ProgramsF.allCreated;
            if (!allReady)
                return false;
            return this.startLoad == null || this.startLoad != null && this.startLoad.objectsLoaded == this.startLoad.objectsToLoad.Length;
        }
    }
}
