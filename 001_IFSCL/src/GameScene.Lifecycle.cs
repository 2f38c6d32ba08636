using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.UI;
using UnityEngine.Events;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {

        // The plain members below stand in GameScene.cs, a copy from the obfuscated build that is
        // out of the build; they are joined here.
        public static string menuType = "";
        public static bool isOver = false;
        public static bool musiquePlaying = false;
        public static GameObject stageRef;
        public static GameObject windowContainer;
        public static GameObject graphMM;

        public static GameScene Instance;

        public LanvoVo.OnStartLoads startLoad;

        [HideInInspector]
        public GameObject components;

        public static bool demarrageRapide;


        #region initialisation var


        public static bool initEnd;


        public static bool worldsInitialized;
        public static GestionnaireVirtData gVirtData;

        public static bool lastWindowModeUpdate;

        public static GameObject gDebog;

        [HideInInspector]
        public Animator mainCamAnimator;

        /// <summary>
        /// The instance fields ending in LOAD hold inspector references. The matching static fields
        /// give other code access to them without going through Instance.
        /// </summary>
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

        /// <summary>
        /// Cameras listed here are meant to stay active. Entries are set in the inspector and start
        /// as an empty list.
        /// </summary>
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

        private bool onLoadingScreenClicked;

        /// <summary>
        /// Callback of RealWorldStage.Initialisation (OnLoadingScreenClick): goes on with the game
        /// start. The obfuscated copy called a coroutine named Continuer that no file writes; the
        /// coroutine that does that work is InitGame.
        /// </summary>
        private void bak()
        {
            StartCoroutine(InitGame());
        }

        /// <summary>
        /// The whole per-frame game loop is skipped while RAZ.restarting is set. This keeps the
        /// loop from touching objects that the restart is tearing down.
        /// </summary>
        public void Update()
        {
            if (RAZ.restarting)
                return;
            GameSceneLoop.TickUpdate();
        }

        /// <summary>
        /// Application.targetFrameRate is global to the whole application. A value of -1 means the
        /// platform default, and the setting may have no effect while vSync is on.
        /// </summary>
        public static void SetFrameLimite(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }

        /// <summary>
        /// Tests may continue only when programs are loaded (or a QuickScene exists), init has
        /// ended, no restart is in progress, and no user report is open. An open report blocks only
        /// while it is not being submitted. A null UserReportingScript instance counts as "no
        /// report".
        /// </summary>
        public static bool CanContinueTests()
        {
            if (QuickScene.instance == null && !ProgramsF.allPrgLoaded || !GameScene.initEnd || (RAZ.restarting || global::UserReportingScript.instance != null && global::UserReportingScript.instance.CurrentUserReport != null && !global::UserReportingScript.instance.IsSubmitting()))
                return false;
            return true;
        }

        /// <summary>
        /// Awake runs the base class setup first, then resets the static load flags and claims the
        /// single live instance. initEnd, allCreated and allPrgLoaded are static, so they keep
        /// their values across scene reloads. Resetting them here makes every later readiness check
        /// wait for the new load instead of passing on stale true values.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            // A time scale of 0 survives in the static Time settings and would freeze every
            // time-scaled update and coroutine wait. Only exactly 0 is corrected; any other value
            // is kept as it is.
            if (Time.timeScale == 0f)
            {
                Debug.LogError("time scale is at 0 - issue on last save");
                Time.timeScale = 1f;
            }
            // Both scenes are loaded additively, so this scene stays loaded alongside them.
            // IsFullyLoaded checks scenes by name, so its names must match the scenes this code
            // actually loads.
            SceneLoadManager.LoadAdditional("LOC_BedroomJ");
            // The obfuscated copy (GameScene.cs) also loads a second additive world here, named by
            // an obfuscated member that no plain file shows; it is not joined.
            LoadingScreen.SetTextFromGameScene("awake gamescene");
            GameScene.initEnd = false;
            // The cursor is hidden during loading. Code that runs later is expected to show it
            // again.
            Cursor.visible = false;
            // GameObject.Find returns null if no active object has this exact name. components is
            // then null, and nothing here checks for that.
            this.components = GameObject.Find("Components");
            ProgramsF.allCreated = false;
            ProgramsF.allPrgLoaded = false;
            // vmapDbgTarget and mainCam are dereferenced without a null check. Both must be
            // assigned in the scene, or Awake throws here before Instance is set.
            this.vmapDbgTarget.SetActive(false);
            GameScene.demarrageRapide = false;
            this.mainCamAnimator = this.mainCam.GetComponent<Animator>();
            // Single-instance rule: an existing instance is normally replaced by this one. If the
            // old instance's object also carries a Supercalculateur, Awake returns early. Instance
            // then keeps pointing at the old object and this component never registers itself.
            if (GameScene.Instance != null)
            {
                Debug.LogError("destruction de l'ancienne instance");
                if (GameScene.Instance.gameObject.GetComponent<Supercalculateur>() != null)
                {
                    Debug.LogError("an object component of a virtual world already exists and is called " + GameScene.Instance.gameObject.GetComponent<Supercalculateur>().GetNom());
                    Debug.LogError("this should have been destroyed in last RESTART");
                    return;
                }
                // Destroy receives the component, not its GameObject, so only the old GameScene
                // script is removed. The removal takes effect at the end of the frame, not
                // immediately.
                UnityEngine.Object.Destroy(GameScene.Instance);
            }
            // Instance is assigned only after the check above. Start and the routine starters call
            // StartCoroutine through Instance, so their coroutines run on whichever object holds
            // Instance.
            GameScene.Instance = this;
            LoadingScreen.SetTextFromGameSceneOk("awake gamescene");
        }

        /// <summary>
        /// InitGame is not started here: the loading screen's click starts it (OnLoadingScreenClick, then bak), once
        /// the real world is set up.
        /// </summary>
        public System.Collections.IEnumerator Start()
        {
            // The clock, then the readme's and the abstract world's scenes (AreBasicConditionsMet names them), as the other starts begin.
            TimeManager.Initialiser();
            if (!SceneManager.GetSceneByName("ReadmeScene").isLoaded) SceneLoadManager.LoadAddressableScene("ReadmeScene", LoadSceneMode.Additive, null);
            if (!SceneManager.GetSceneByName("Abstract3D_VirtualWorld").isLoaded) SceneLoadManager.LoadAddressableScene("Abstract3D_VirtualWorld", LoadSceneMode.Additive, null);
            // The scene's references that static code reads, then every program, before InitGame
            // (which expects them created).
            targetTextureBattleCam = targetTextureBattleCamLOAD;
            targetTextureBattleCARDSCam = targetTextureBattleCARDSCamLOAD;
            flecheLaserAnm = flecheLaserAnmLOAD;
            combatScenesContainer = combatScenesContainerLOAD;
            stageRef = gameObject;
            ProgramsF.CreateAll();
            // Once the programs are loaded, the loading screen shows its prompt, as the other starts give it the go
            // (GameScene.StartupIteratorNumberedStates.cs).
            while (!ProgramsF.allPrgLoaded) yield return null;
            // The savable data and VarG's characters (their profiles, xanafied parts and revirt timers, then their real-world
            // guides), which the click's read of a save (the player's data) reads, made before the go as the other starts make them.
            VarG.InitSavableData();
            LyokoGuerrier.OnGameInit();
            // The data folder's files, the agenda's days and the lab's security door code, as GameScene.StartupIteratorNumberedStates.cs makes them before the sheets.
            DesktopFolderDB.Initialiser();
            IFSCL.UI.PlayerAgenda.Initialiser();
            DamCorridorLocManager.Initialiser();
            // The units' reference sheets and their names, which every unit's creation reads (GameScene.StartupIteratorNumberedStates.cs loads them here), and the TV's presenters.
            RefLyokoLife.Initialiser();
            IFSCL.RealWorld.PresentateurTV.Initialiser();
            RefLyokoLife.Traduire();
            LyokoGuerrier.Initialiser();
            // The phones' guides on the map, just before the real guides as GameScene.StartupIteratorNumberedStates.cs makes them.
            RealUnitUtilities.InitPhoneGuides();
            RealUnitUtilities.InitRealGuides();
            SystemWorldCanvas.instance._loadingScreen.ReceiveGo_FromGameScene();
        }
        public bool AreBasicConditionsMet()
        {
            // Returns false until preinit, addressables, both named scenes and all ProgramsF
            // objects are ready, so callers can poll it each frame.
            if (GamePreInit.fullyLoaded && DataLoader.addressablesLoaded)
            {
                Scene sc = SceneManager.GetSceneByName("ReadmeScene");
                Scene sc1 = SceneManager.GetSceneByName("Abstract3D_VirtualWorld");

                if (sc.isLoaded && sc1.isLoaded && ProgramsF.allCreated)
                {
                    // When startLoad exists, every entry in objectsToLoad must be counted as
                    // loaded; with no startLoad this check passes.
                    return startLoad == null || (startLoad != null && startLoad.objectsLoaded == startLoad.objectsToLoad.Length);
                }
            }
            return false;
        }

        private static void InitStoryLoadedInfo()
        {
            if (ChapterManager.currentChapter == null)
            {
                MSG.AffCriticalInfo("currentChapter not found whereas story is enabled");
            }
            // A value of -1 means no preloaded step, so the story resumes with the step after
            // currentStep.
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                DebugLogList.LogSave("loadWithPreLoadedStep ON -> Call " + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.CallStep(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, false, false, true);
                // Reset to -1 so the preloaded step is called only once; later loads fall through
                // to CallNextStep.
                ChapterManager.loadWithPreLoadedStep = -1;
                DebugLogList.LogSave("loadWithPreLoadedStep set to -1");
                return;
            }
            DebugLogList.LogSave("currentStep = " + ChapterManager.currentStep.ToString() + " -> Call next one...");
            ChapterManager.CallStep(ChapterManager.currentChapter, ChapterManager.currentStep + 1, false);
        }

        private static void InitNotStoryInfo()
        {
            // Boot the console only for a fresh game (-1 means not loaded from any save); the
            // teleport below runs in both cases.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.scInitOnStartup).ToBool())
                {
                    PupitreSc.instance.Boot(demarrageRapide);
                }
                else { Debug.LogError("option scInitOnStartup false shouldn't be available in current version"); }
            }

            RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
        }

        public void OnLoadingScreenClick()
        {
            Debug.Log("OnLoadingScreenClick");
            if (onLoadingScreenClicked) { return; }
            // Set before any init work so repeated clicks do not start RealWorldStage
            // initialisation twice.
            onLoadingScreenClicked = true;
            if (initEnd)
            { DebugLogList.LogGameScene("OnLoadingScreenClick already called "); }

            worldsInitialized = false;
            DebugLogList.LogGameScene("Init RealWorldStage");

            RealWorldStage.instance.Initialisation(bak);
        }
    }
}
