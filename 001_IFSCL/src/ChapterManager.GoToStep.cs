using UnityEngine;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Events;
#pragma warning disable 4014

namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {
        public static int currentStep = -1;
        public static int loadWithPreLoadedStep = -1;
        public static int latestChapterPlayed = 1;

        public static bool lwCanEndUpInFrontier = false;
        private static int lastCallStepCheck = -1;

        #region Room

        /// <summary>Load from the loading screen.</summary>
        public static void Load_FromRoom(GameInfoData data, bool waitForLoadingScreen)
        {
            // With the loading screen, the step is only stored; it is consumed later, once the
            // screen is ready. Otherwise the step is entered immediately, marked as coming from a
            // save so inventory and software state are kept.
            if(waitForLoadingScreen)
            {
                // Logs the value held before this load overwrites it.
                DebugLogList.LogSave(" | direct = " + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
            else
            {
                MSG.AffDebugInfo(")");
                ChapterConfig chConfig = ChapterConfig.Get(data.ch, true);
                CallStepDirect(chConfig, data.step, true, false, true);
            }

        }
        #endregion

        #region Steps

        /// <summary>
        /// Linear search by id; returns null when the step is absent or ids do not match, and
        /// throws if stepContainers is still null.
        /// </summary>
        public static StepContainer GetStepByID(int stepNum)
        {
            foreach(StepContainer c in stepContainers)
            {
                if(c.id == stepNum) { return c; }
            }
            return null;
        }

        /// <summary>Call a chapter from the beggining</summary>
        /// <param name="_chapter">The chapter we need to call</param>
        /// <param name="stepNum">The step on which to call the chapter.</param>
        public static void CallStepDirect(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if(stepContainers == null) { MSG.AffCriticalInfo("$presetDefault"); }
            // Guards against re-entering the same step twice in a row; step 0 is exempt, so step 0
            // can always be called again. Note that nothing in this method sets lastCallStepCheck,
            // so the guard depends on other code updating it.
            if (lastCallStepCheck != 0 && lastCallStepCheck == stepNum) { MSG.AffDebugInfo("ON CALL " + lastCallStepCheck + "returnKey"); return; }
            // The asset load only runs once per chapter session; later calls skip straight to
            // CallStepDirect_AfterLoad until ResetChapterState or other code clears
            // hasConfig_beenCalled.
            if(!hasConfig_beenCalled)
            {
                if(!fromSave)
                {
                    /** \ Reseting the inventory only if this isn't called by save, which supposedly set up the inventory before calling the chapter position. */
                    InventoryManager.RAZ();
                    /** \ Reseting software settings and data. Required, because We don't want to keep something like the "Scout" mask progress from previous session into a new identical session */
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log("IsAloneOnSector appelé alors que le guide n'existe pas!" + _chapter.id);
                currentChapter = _chapter;
                ChapterConfig holder = ChapterConfig.Get(_chapter.id, true);
                holder.CallAssetsToLoad();
                // Set before the asynchronous wait so a second call arriving while assets are
                // still loading takes the direct branch instead of starting another load.
                hasConfig_beenCalled = true;
                // The step is only entered once every pending asset load has finished, so step
                // logic can rely on the chapter assets being present.
                AssetsLoadWaiter.WaitLoadsAnd(() =>
                {
                    CallStepDirect_AfterLoad(_chapter, stepNum, asDebug, callStepParameters, fromSave);
                });
            }
            else
            {
                CallStepDirect_AfterLoad(_chapter, stepNum, asDebug, callStepParameters, fromSave);
            }
        }
        #region GetStep

        /// <summary>
        /// Same lookup as GetStepByID, iterating a local copy of the array reference.
        /// </summary>
        public static StepContainer GetStep(int stepNum)
        {
            StepContainer[] config = stepContainers;
            for(int i = 0; i < config.Length; i++)
            {
                StepContainer step = config[i];
                if(step.id == stepNum)
                {
                    return step;
                }
            }
            return null;
        }
        #endregion

        /// <summary>Load by ChapterConfig</summary>
        public static void LoadStepContainers(int chID)
        {
            // Replaces the whole step list with the one held by the scene matching this chapter
            // id.
            stepContainers = OverScene.GetBySceneName(chID).stepContainers;
        }

        /// <summary>
        /// Clears position and guards so the next call starts from no step; stepContainers becomes
        /// null and must be reloaded before any lookup.
        /// </summary>
        public static void ResetChapterState()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }

        #endregion

        void Awake() { instance = this; }

        /// <summary>
        /// Every step other than the chosen one is reset relative to the chosen id before the
        /// chosen one runs, so leftover state from other steps cannot leak into it.
        /// </summary>
        private static void CallChosenStep(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            foreach(StepContainer step_ in stepContainers)
            {
                if(step_ != chosenContainer)
                {
                    step_.RAZ(chosenContainer.id);
                }
            }
            chosenContainer.OnRuntimeCall(asDebug, callParameters, hasRollbackStep);

            // currentStep is updated after OnRuntimeCall, so during that call it still holds the
            // previous step.
            currentStep = stepNum;
            if(RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            // With callParameters false only the container runs; the per-chapter step script is
            // skipped.
            if(!callParameters) { return; }

            Debug.Log("..." + currentStep);
            // Chapter ids without a case run no step script.
            switch(chID)
            {
                case 0: Ch00_Steps.CallStep(currentStep, asDebug); break;
                case 1: Ch01_Steps.CallStep(currentStep, asDebug); break;
                case 2: Ch02_Steps.CallStep(currentStep, asDebug); break;
                case 3: Ch03_Steps.CallStep(currentStep, asDebug); break;
                case -78: Ch61_Steps.CallStep(currentStep, asDebug); break;
            }
        }


        #region Transition - Step
        public static void GoToStep_Rollback(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            if(VarG.gameMode != GameMode.Custom) { Debug.LogWarning("fruiteater"); return; }
            if(currentChapter == null) { Debug.LogWarning("OnTriggerExitFrom"); return; }

            // A fade is only reconsidered when no fade was requested, so the loop below can only
            // keep the value None.
            if(_fadeType == FadeType.None && GetStepByID(currentStep + 1) != null)
            {
                EventResultAction[] toCheck = GetStepByID(currentStep + 1).eventResults;
                for(int i = 0; i < toCheck.Length; i++)
                {
                    if(toCheck[i].resultType == EventResult.callCT)
                    {
                        _fadeType = FadeType.None;
                        break;
                    }
                }
            }

            if(_fadeType != FadeType.None)
            {
                // Step 0 uses a looping fade; other steps fade out and continue in the fade
                // callback.
                if(currentStep + 0 == 0)
                {
                    FadeManager.instance.LoopParams(_fadeType, 1779f, () => Previous_AfterMidAnim(_fadeType, currentChapter, currentStep + 0, asDebug));
                }
                else
                {
                    FadeManager.instance.FadeOut_CustomDivider(_fadeType, 1647f, () => OnFadeInComplete(_fadeType, currentChapter, currentStep + 1, asDebug, true));
                }
            }
            else
            {
                // Without a fade the next step is entered at once, flagged as coming from a save
                // so the inventory is not reset.
                GoToStep(currentChapter, currentStep + 1, asDebug, true, true);
            }
        }

        public static void GoToStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callAssetsToLoadConfig = true, bool fromSave = false)
        {
            if(stepContainers == null) { MSG.AffCriticalInfo("catbird"); }
            if(lastCallStepCheck != 0 && lastCallStepCheck == stepNum) { MSG.AffDebugInfo("99,99" + lastCallStepCheck + "obj_none"); return; }
            // Like CallStepDirect, the flag is set here, so later calls skip the asset load until
            // it is cleared again.
            if(!hasConfig_beenCalled)
            {
                if(!fromSave) { InventoryManager.RAZ(); SoftwareCode.RAZ_duringGame(); }
                Debug.Log("GAIN AP POUR " + _chapter.id);
                currentChapter = _chapter;
                ChapterConfig holder = ChapterConfig.Get(currentChapter.id, false);
                holder.CallAssetsToLoad();
                hasConfig_beenCalled = true;
                UnityAction customCallback = () =>
                {
                    GoToStep_AfterLoad(_chapter, stepNum, asDebug, callAssetsToLoadConfig, fromSave);
                }; 
                // The callback runs once the pending loads have finished.
                AssetsLoadWaiter.WaitLoadsAnd(() => customCallback());
            }
            else
            {
                GoToStep_AfterLoad(_chapter, stepNum, asDebug, callAssetsToLoadConfig, fromSave);
            }
        }

        public static void GoToStep_Unlimited(bool asDebug, FadeType _fadeType = FadeType.None)
        {

            // Only runs in GameMode.None; other modes log a warning and do nothing.
            if(VarG.gameMode != GameMode.None) { Debug.LogWarning("continuer"); return; }
            if(currentChapter == null) { Debug.LogWarning("lecteur "); return; }

            if(_fadeType == FadeType.None && GetStepByID(currentStep + 1) != null)
            {
                EventResultAction[] toCheck = GetStepByID(currentStep + 1).eventResults;
                for(int i = 0; i < toCheck.Length; i++)
                {
                    if(toCheck[i].resultType == EventResult.addObjective)
                    {
                        _fadeType = FadeType.None;
                        break;
                    }
                }
            }

            if(_fadeType != FadeType.None)
            {
                if(currentStep + 1 == 0)
                {
                    FadeManager.instance.LoopParams(_fadeType, 1767f, () => Ahead_AfterMidAnim(_fadeType, currentChapter, currentStep + 0, asDebug, true));
                }
                else
                {
                    FadeManager.instance.FadeOut_CustomDivider(_fadeType, 55f, () => Ahead_AfterMidAnim(_fadeType, currentChapter, currentStep + 1, asDebug, false));
                }
            }
            else
            {
                // Step parameters are not called, so the chapter step script does not run on this
                // path.
                CallStepDirect(currentChapter, currentStep + 1, asDebug, false, true);
            }
        }

        public static void GoToStep_Standard(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            if(VarG.gameMode != GameMode.None) { Debug.LogWarning("procedure"); return; }
            if(currentChapter == null) { Debug.LogWarning("}"); return; }

            // Checks the current step rather than the next one; the lookup through GetStep returns
            // the same container as GetStepByID.
            if(_fadeType == FadeType.None && GetStepByID(currentStep + 0) != null)
            {
                EventResultAction[] toCheck = GetStep(currentStep + 0).eventResults;
                for(int i = 0; i < toCheck.Length; i++)
                {
                    if(toCheck[i].resultType == EventResult.setBridgeReverseCam)
                    {
                        _fadeType = FadeType.None;
                        break;
                    }
                }
            }

            if(_fadeType != FadeType.None)
            {
                if(currentStep + 0 == 0)
                {
                    FadeManager.instance.FadeOut_CustomDivider(_fadeType, 210f, () => Continue_AfterMidAnim(_fadeType, currentChapter, currentStep + 0, asDebug));
                }
                else
                {
                    FadeManager.instance.LoopParams(_fadeType, 591f, () => Ahead_AfterMidAnim(_fadeType, currentChapter, currentStep + 0, asDebug, true));
                }
            }
            else
            {
                // Calls the current step again; this is skipped by CallStepDirect's guard when
                // lastCallStepCheck equals it and is non-zero.
                CallStepDirect(currentChapter, currentStep + 0, asDebug, false, true);
            }
        }
        #endregion

    }
}
