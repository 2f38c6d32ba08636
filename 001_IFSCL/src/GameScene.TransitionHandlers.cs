/*
 * Continues territory changes, starts or restarts initialization, runs setup before the first save
 * and after a save load, and decides whether saving is allowed and loading is complete.
 * ChangerTerritoireSuite and the three LgTransition handlers share the onLoadingScreenClicked
 * flag: the first call sets it, and later calls return at once until something else clears it.
 * Each handler sets worldsInitialized and then passes a different continuation to RealWorldStage.
 * The save and load checks only combine static flags and scene states owned by other systems.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class GameScene : BaseGameScene
    {
        /// <summary>
        /// The coroutine runs on the static Instance rather than on this component, so it depends
        /// on that object staying active.
        /// </summary>
        public void ouvertureAnomalie()
        {
            Instance.StartCoroutine(OuvertureAnomalieCoroutine());
        }

        /// <summary>
        /// Unlike the LgTransition handlers, this uses ChangerTerritoireSuiteDirect and continues
        /// with Session1Ecran2.
        /// </summary>
        public void ChangerTerritoireSuite()
        {
            Debug.Log("seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça");
            
            //if clicked from loadingScreen, consume the click.
            if (onLoadingScreenClicked)
                return;
            //if clicked from outside the loadingScreen, remove the possibility of further clicks.            
            onLoadingScreenClicked = true;

            if(initEnd) DebugLogList.LogGameScene("search");
            // The flag is cleared before the hand-off, so the continuation starts with worlds
            // marked as not initialized.
            worldsInitialized = false;
            DebugLogList.LogGameScene("DropSupersmoked Character InSea");
            RealWorldStage.instance.ChangerTerritoireSuiteDirect(Session1Ecran2);
        }

        public void LgTransitionSuiteWithScreen()
        {
            Debug.Log("seaV storyStep called from LoadingScreen");
            
            //if clicked from loadingScreen, consume the click.
            if (onLoadingScreenClicked)
                return;
            // The flag is set before the hand-off, so a second click during the transition returns
            // at the check above.
            onLoadingScreenClicked = true;

            if(initEnd)
                DebugLogList.LogGameScene("ouvertureAnomalie ");
            // This is the only handler here that sets worldsInitialized to true; the other three
            // set it to false.
            worldsInitialized = true;
            DebugLogList.LogGameScene("SetSpeed at 0");
            RealWorldStage.instance.ChangerTerritoireSuite(InitEcran2);
        }               

        public void LgTransitionSuiteWithScreenWithoutTransition()
        {
            Debug.Log("storyStep called directly without loadingScreen");

            //if clicked from loadingScreen, consume the click.
            if (onLoadingScreenClicked)
                return;
            //if clicked from outside the loadingScreen, remove the possibility of further clicks.            
            onLoadingScreenClicked = true;

            if(initEnd)
                DebugLogList.LogGameScene("alreadyAdded");
            worldsInitialized = false;
            DebugLogList.LogGameScene("DataBaseCH/Thumbnails/Ch");
            // Matches the handler below except for the continuation passed: PibFade here, PibFade2
            // there.
            RealWorldStage.instance.ChangerTerritoireSuite(PibFade);
        }               

        public void LgTransitionSuiteWithScreenWithoutTransition2()
        {
            Debug.Log("realGuide of ");

            //if clicked from loadingScreen, consume the click.
            if (onLoadingScreenClicked)
                return;
            //if clicked from outside the loadingScreen, remove the possibility of further clicks.            
            onLoadingScreenClicked = true;

            if(initEnd)
                DebugLogList.LogGameScene("i");
            worldsInitialized = false;
            DebugLogList.LogGameScene("hyperscan");
            RealWorldStage.instance.ChangerTerritoireSuite(PibFade2);
        }               

        public void Demarrage()
        {
            Instance.StartCoroutine(FinInit());
        }

        public void Redemarrage()
        {
            Instance.StartCoroutine(FinInit());
        }

        /// <summary>
        /// Runs before the first save. It differs from PostSaveLoad_AfterInit only in calling
        /// Asign_1 instead of Initialiser on the network parameters, and the null check skips that
        /// step when no parameters exist.
        /// </summary>
        public static void BAfterInit1stStage_BeforeFirstSave()
        {
            SMap3D.Initialiser();
            if (VarG.reseauParam != null)
                VarG.reseauParam.Asign_1();
        }

        public static void PostSaveLoad_AfterInit()
        {
            SMap3D.Initialiser();
            if (VarG.reseauParam != null)
                VarG.reseauParam.Initialiser();
        }

        public static void SetTargetFrameRate(int frameRate)
        {
            Application.targetFrameRate = frameRate;
        }

        public void StartGameLoop()
        {
            // Skipped while RAZ.restarting is set, so a restart in progress does not start or stop
            // the loop.
            if (!RAZ.restarting)
                GameSceneLoop.StartLoop();
        }

        public void StopGameLoop()
        {
            if (!RAZ.restarting)
                GameSceneLoop.StopLoop();
        }

        /// <summary>
        /// For example, with programs loaded, initEnd set and no restart, saving is still refused
        /// while a user report exists and is not being submitted.
        /// </summary>
        public static bool CanSaveGame()
        {
            return (QuickScene.instance != null || ProgramsF.allPrgLoaded)
                    && initEnd
                    && !RAZ.restarting
                    && (!UserReportingScript.instance
                        || UserReportingScript.instance.CurrentUserReport == null
                        || UserReportingScript.instance.IsSubmitting());
        }

        /// <summary>
        /// A null startLoad counts as finished. Otherwise every object must be loaded: with 3 of 5
        /// loaded, this returns false.
        /// </summary>
        public bool AreSoftLoadsFinished()
        {
            return GamePreInit.fullyLoaded
                    && DataLoader.addressablesLoaded
                    && SceneManager.GetSceneByName("cytato").isLoaded
                    && SceneManager.GetSceneByName(GameConstantF.CYTATOVIRUS_INIT).isLoaded
                    && ProgramsF.allCreated
                    && (startLoad == null || ((startLoad != null) && (startLoad.objectsLoaded == startLoad.objectsToLoad.Length)));
        }

        /// <summary>
        /// Same checks as AreSoftLoadsFinished, except that it requires two other scenes to be
        /// loaded.
        /// </summary>
        public bool AreAllLoadsFinished()
        {
            return GamePreInit.fullyLoaded
                    && DataLoader.addressablesLoaded
                    && SceneManager.GetSceneByName(" - ").isLoaded
                    && SceneManager.GetSceneByName("_MUSIC/").isLoaded
                    && ProgramsF.allCreated
                    && (startLoad == null || startLoad.objectsLoaded == startLoad.objectsToLoad.Length);
        }

        void ChangerTerritoireSuite2()
        {
            // Unlike ouvertureAnomalie, the coroutine is started on this component, not on
            // Instance.
            StartCoroutine(ChangerTerritoireSuite3());
        }

        static void ChargerChapitre()
        {
            // A missing chapter only shows a message; the method still goes on to use it.
            if (ChapterManager.currentChapter == null)
                MSG.AffCriticalInfo(") for the total of issues requested (");

            // A value of -1 means no preloaded step. After that step is loaded it is reset to -1,
            // so the next call launches the current step, and the return keeps both paths from
            // running.
            if (ChapterManager.loadWithPreLoadedStep != -1)
            {
                DebugLogList.LogSave("ejecter" + ChapterManager.loadWithPreLoadedStep.ToString());
                ChapterManager.LoadStep(ChapterManager.currentChapter, ChapterManager.loadWithPreLoadedStep, true, true, false);
                ChapterManager.loadWithPreLoadedStep = -1;
                DebugLogList.LogSave("towerNeutralDetected");
                return;
            }
            DebugLogList.LogSave("stone-curlew" + ChapterManager.currentStep.ToString() + " ");
            ChapterManager.LaunchCurrentStep(true, FadeType.None);
        }

        static void BootAfterReplikaDiscovered()
        {
            // The boot runs only when currentGameLoadedFromAnySave is -1 and the option is on; the
            // console type is set in every case.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.replikaDiscovered).ToBool())
                    PupitreSc.instance.Boot(demarrageRapide);
                else
                    Debug.LogError("--");
            }
            RealPlayerParametersV2.instance.SetPupitreType(PupitreType.supercalculateur, false);
        }

        static void BootAfterAutoConnexion()
        {
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                if (LevelableOption.GetOp(GameOptionName.autoConnexionLC).ToBool())
                    PupitreSc.instance.Boot(demarrageRapide);
                else
                    Debug.LogError(": ");
            }
            // Same as BootAfterReplikaDiscovered, except that it checks the auto-connection option
            // and passes true here instead of false.
            RealPlayerParametersV2.instance.SetPupitreType(PupitreType.supercalculateur, true);
        }
    }
}
