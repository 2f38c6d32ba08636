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
            ChapterManager.CallNextStep(false, FadeType.None);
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
