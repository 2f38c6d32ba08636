/*
 * Drives chapter playback through shared static state. A SetGameMode_ method picks the game mode
 * and chapter, SetStepContainers loads that chapter's step list, and StartChapter, NextStep or
 * ResumeFromSave ask CallStep for a step number. CallStep drops repeated requests and runs the
 * chapter config once per chapter, waiting for asset loads before Next finds the container.
 * AfterCall then hides the other containers, runs the chosen one, records it as currentStep and
 * forwards it to the chapter's own step class. RAZ_forMENU clears this state so the next chapter
 * is configured again.
 */
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it holds the last ChapterManager to wake; every other member is static
        /// and works without it.
        /// </summary>
        public static ChapterManager instance;

        public static ChapterConfig currentChapter;
        /// <summary>
        /// False until CallStep has run the current chapter's config; only RAZ_forMENU sets it
        /// back, so a new chapter needs that reset before its config runs.
        /// </summary>
        public static bool hasConfig_beenCalled;
        /// <summary>
        /// Must be set by SetStepContainers before GetStep, StartChapter, NextStep or AfterCall
        /// run, since they iterate it directly and a null array throws.
        /// </summary>
        public static StepContainer[] stepContainers;

        // The step reached, -1 before the first one; the step kept from a save for after the
        // loading screen (-1 for none); the last chapter id set; the last step number asked for
        // (a repeat of it is dropped by CallStep).
        public static int currentStep = -1;
        public static int loadWithPreLoadedStep = -1;
        public static int latestChapterPlayed = 1;
        public static bool lwCanEndUpInFrontier = false;
        private static int lastCallStepCheck = -1;

        public void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Replaces the whole step list; steps already reached are not reset here.
        /// </summary>
        public static void SetStepContainers(int chID)
        {
            // The chapter scene's OverScene (IFSCL.OverScene: the one that registers in Awake, that
            // the steps point at and that RAZ clears), as the first commit's OverScene.Get names it.
            stepContainers = OverScene.GetBySceneName(chID).stepContainers;
        }

        /// <summary>
        /// Reloads the over-scene named "Ch" plus the id padded to at least two digits: id 7 gives
        /// "Ch07", 61 gives "Ch61". Without a current chapter nothing happens; in any mode but
        /// Custom only an error is logged.
        /// </summary>
        public static void UpdateRainSolo()
        {
            if (currentChapter != null)
            {
                if (VarG.gameMode == GameMode.Custom)
                    SceneLoadManager.CallOverScene("Ch" + string.Format("{0:00}", currentChapter.id), false);
                else
                    Debug.LogError("This method should only be called in Rain World");
            }
        }

        /// <summary>
        /// Same scene-name rule as UpdateRainSolo, but allowed only in Story mode.
        /// </summary>
        public static void UpdateGMap()
        {
            if (currentChapter != null)
            {
                if (VarG.gameMode == GameMode.Story)
                    SceneLoadManager.CallOverScene("Ch" + string.Format("{0:00}", currentChapter.id), false);
                else
                    Debug.LogError("This method should only be called in Game Map");
            }
        }

        /// <summary>
        /// Requires Story mode and a chosen chapter, otherwise it warns and returns. It asks
        /// CallStep for the step after currentStep, so from the initial -1 it starts step 0.
        /// </summary>
        public static void StartChapter(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            if (VarG.gameMode != GameMode.Story)
            {
                Debug.LogWarning("The Play Game Mode should be run before a StartChapter");
                return;
            }
            if (currentChapter == null)
            {
                Debug.LogWarning("There is no current chapter selected to start! Aborting");
                return;
            }

            //FadeType search if there is a FadeInOut call when Next called
            if (_fadeType == FadeType.None)
                if (GetStep(currentStep + 1) != null)
                {
                    EventResultAction[] results = GetStep(currentStep + 1).eventResults;
                    for (int i = 0; i < results.Length; i++)
                        if (results[i].resultType == EventResult.callCT)
                        {
                            _fadeType = FadeType.Dark;
                            break;
                        }
                }

            //If there is a fade call or not
            if (_fadeType != FadeType.None)
            {
                if (currentStep + 1 == 0)
                    FadeManager.instance.DoFadeIn(_fadeType, 1f / VarG.VideoSpeed, delegate { CallStep(currentChapter, currentStep + 1, asDebug, true); });
                else
                    FadeManager.instance.DoFadeIn(_fadeType, 1f / VarG.VideoSpeed, delegate { CallStep(currentChapter, currentStep + 1, asDebug, true); });
            }
            else
                CallStep(currentChapter, currentStep + 1, asDebug, true);
        }

        /// <summary>
        /// The Custom-mode counterpart of StartChapter; here a showDisplayable result in the next
        /// step is what selects the dark fade.
        /// </summary>
        public static void NextStep(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            if (VarG.gameMode != GameMode.Custom)
            {
                Debug.LogWarning("Calling NextStep should be used only with Play Custom");
                return;
            }
            if (currentChapter == null)
            {
                Debug.LogWarning("A chapter cannot be used as custom if it isn't loaded first!");
                return;
            }
            if (_fadeType == FadeType.None)
                if (GetStep(currentStep + 1) != null)
                {
                    EventResultAction[] results = GetStep(currentStep + 1).eventResults;
                    for (int i = 0; i < results.Length; i++)
                        if (results[i].resultType == EventResult.showDisplayable)
                        {
                            _fadeType = FadeType.Dark;
                            break;
                        }
                }

            if (_fadeType != FadeType.None)
            {
                if (currentStep + 0 == 0)
                    FadeManager.instance.DoFadeIn(_fadeType, 1f / VarG.VideoSpeed, delegate { CallStep(currentChapter, currentStep + 1, asDebug, true); });
                else
                    FadeManager.instance.DoFadeIn(_fadeType, 1f / VarG.VideoSpeed, delegate { CallStep(currentChapter, currentStep + 1, asDebug, true); });
            }
            else
                CallStep(currentChapter, currentStep + 1, asDebug, true);
        }

        /// <summary>
        /// When not waiting, the saved step runs at once with fromSave set, which keeps the
        /// inventory and software code from being reset. Otherwise only the step is stored in
        /// loadWithPreLoadedStep for use after the loading screen.
        /// </summary>
        public static void ResumeFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("Resume from save");
                CallStep(ChapterConfig.Get(data.ch), data.step, asDebug: true, fromSave: true);
            }
            else
            {
                global::DebugLogList.LogSave("Previous preloaded step: " + loadWithPreLoadedStep.ToString());
                loadWithPreLoadedStep = data.step;
            }
        }

        public static void UpdateCombat()
        {
            if (currentChapter != null)
            {
                if (VarG.gameMode == GameMode.Custom)
                    SceneLoadManager.CallOverScene("Ch" + string.Format("{0:00}", currentChapter.id), false);
                else
                    Debug.LogError("This method should only be called in Combat");
            }
        }


        /// <summary>
        /// Leaves currentStep, stepContainers and the config flag untouched; call RAZ_forMENU first
        /// when switching chapters.
        /// </summary>
        public static void SetGameMode_AndChapter(int _IDchapter)
        {
            VarG.SetGameMode(GameMode.Story);
            Debug.Log("Chapter Manager Setting current Chapter as Chapter " + _IDchapter);
            currentChapter = ChapterConfig.Get(_IDchapter);
            latestChapterPlayed = _IDchapter;
        }

        //- for MODDING tool
        public static void SetGameMode_AndPluginChapter(int _IDchapter)
        {
            VarG.SetGameMode(GameMode.Story);
            Debug.Log("Chapter Manager Setting current Chapter as Chapter " + _IDchapter);
            currentChapter = ChapterConfig.Get(_IDchapter);
            latestChapterPlayed = _IDchapter;
        }

        /// <summary>
        /// Same as the Story setter but in Custom mode; SetGameMode_AndCombatChapter below does
        /// exactly the same.
        /// </summary>
        public static void SetGameMode_AndCustomChapter(int _IDchapter)
        {
            VarG.SetGameMode(GameMode.Custom);
            Debug.Log("Chapter Manager Setting current Chapter as Chapter " + _IDchapter);
            currentChapter = ChapterConfig.Get(_IDchapter);
            latestChapterPlayed = _IDchapter;
        }

        public static void SetGameMode_AndCombatChapter(int _IDchapter)
        {
            VarG.SetGameMode(GameMode.Custom);
            Debug.Log("Chapter Manager Setting current Chapter as Chapter " + _IDchapter);
            currentChapter = ChapterConfig.Get(_IDchapter);
            latestChapterPlayed = _IDchapter;
        }

        /// <summary>
        /// Returns the manager to its pre-chapter state: no chapter, no steps, step counters at -1
        /// and config not yet run.
        /// </summary>
        public static void RAZ_forMENU()
        {
            currentChapter = null;

            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }

        /// <summary>
        /// Linear search returning the first container whose id matches, or null when none does.
        /// </summary>
        public static StepContainer GetStep(int stepNum)
        {
            foreach (StepContainer step in stepContainers)
                if (step.id == stepNum)
                    return step;
            return null;
        }

        public static void CallStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if (stepContainers == null)
                MSG.AffCriticalInfo("stepContainers IS NULL");

            // Step 0 is exempt so it can be requested again. Any other number equal to the last
            // one passed to Next is dropped: after step 4, another request for 4 returns here.
            if (lastCallStepCheck != 0 && lastCallStepCheck == stepNum)
            {
                MSG.AffDebugInfo("Step " + lastCallStepCheck + " called twice! We cancel second call");
                return;
            }

            //load talk if we don't come back from save
            if (hasConfig_beenCalled == false) 
            {
                // A fresh start clears the inventory and in-game software code; resuming from a
                // save keeps them.
                if (fromSave == false)
                {
                    InventoryManager.RAZ();

                    SoftwareCode.RAZ_duringGame();
                }

                Debug.Log("Start Chapter Config: " + _chapter.id);

                currentChapter = _chapter;
                // The chapter must be current before its config runs.
                ChapterConfig.Get(_chapter.id, false).CallConfig();

                hasConfig_beenCalled = true;
                // The step runs only after pending asset loads finish; later calls in the same
                // chapter skip both the config and the wait.
                AssetsLoadWaiter.WaitLoadsAnd(() => Next(stepNum, asDebug, callStepParameters, fromSave));
            }
            else
                Next(stepNum, asDebug, callStepParameters, fromSave);
        }

        /// <summary>
        /// Runs the step asked for once the chapter's config is loaded: records it as the last
        /// step asked for, finds its container (a missing one is reported and nothing runs) and
        /// hands it to AfterCall; a step lower than the previous one counts as a rollback.
        /// </summary>
        static void Next(int stepNum, bool asDebug, bool callStepParameters, bool fromSave)
        {
            Debug.Log("Call step " + stepNum);
            // Compared before the update: if the last step was 5, asking for 2 is a rollback.
            // Since lastCallStepCheck starts at -1, the first step never is one.
            bool hasRollbackStep = stepNum < lastCallStepCheck;
            // Recorded before the lookup, so even a step that turns out missing blocks an
            // identical repeat in CallStep.
            lastCallStepCheck = stepNum;
            StepContainer chosenContainer = GetStep(stepNum);
            if (chosenContainer == null)
            {
                MSG.AffDebugInfo("Step " + stepNum + " not found in chapter " + currentChapter.id);
                return;
            }
            AfterCall(chosenContainer, stepNum, currentChapter.id, asDebug, callStepParameters, fromSave, hasRollbackStep);
        }

        static void AfterCall(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            // Every container except the chosen one is told which step is now active, so steps
            // left shown by earlier ones can be hidden.
            foreach (StepContainer anyContainer in stepContainers)//get and desactivate go of others from frame 0 -> bad
                if (anyContainer != chosenContainer)
                    anyContainer.HideFrom(chosenContainer.id);

            // currentStep is updated only after this runs, so during OnRuntimeCall it still holds
            // the previous step.
            chosenContainer.OnRuntimeCall(asDebug, callParameters, hasRollbackStep);

            currentStep = stepNum;
            // The step text is refreshed only when a real-world canvas exists.
            if (RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            if (callParameters)
            {
                Debug.Log("New Current Step: " + currentStep);
                // Chapter ids map to their step classes (0, 1, 2, 3, 7, 61, 92); any other id runs
                // no step parameters.
                switch (chID)//ref to parameters
                {
                    case 0x0:
                        Ch00_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 0x1:
                        Ch01_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 0x2:
                        Ch02_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 0x3:
                        Ch03_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 0x7:
                        Ch07_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 61:
                        Ch61_Steps.CallStep(currentStep, asDebug);
                        break;

                    case 92:
                        Ch92_Steps.CallStep(currentStep, asDebug);
                        break;
                }
            }
        }
    }
}
