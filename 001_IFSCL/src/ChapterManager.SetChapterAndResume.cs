using System;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.Save;
using System.Threading.Tasks;
using IFSCL.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Cinemachine;
using System.Threading;
using System.Linq;
namespace IFSCL
{
    public partial class ChapterManager : MonoBehaviour
    {
        public void Awake()
        {
            // Static access goes through instance; a later Awake on another ChapterManager
            // replaces it.
            instance = this;
        }
        /// <summary>
        /// ChapterManager.SetChapter : Used to assign current chapter
        /// </summary>
        /// <param name="_IDchapter">Chapter id to load</param>
        public static void SetChapter(int _IDchapter)
        {
            // Picking a chapter this way also switches the game to story mode, which
            // CheckCallOnStartup and CallNextStep require.
            VarG.SetGameMode(GameMode.Story);
            Debug.Log("checkpoint xana attack disabled");
            currentChapter = ChapterConfig.Get(_IDchapter, false);
            // The id is recorded even if the lookup returns no chapter.
            latestChapterPlayed = _IDchapter;
        }
        /// <summary>
        /// ChapterManager.SetMorningAfternoonSnow : Used to assign current chapter in scripted chapter mode
        /// </summary>
        /// <param name="_IDchapter">Chapter id to load</param>
        public static void SetMorningAfternoonSnow(int _IDchapter)
        {
            // Scripted chapter mode is not GameMode.Story, so CheckCallOnStartup and CallNextStep
            // will not act on this chapter.
            VarG.SetGameMode(GameMode.ScriptedChapterStoryMode);
            Debug.Log("mornAftern_Snow");
            currentChapter = ChapterConfig.Find(_IDchapter, false);
            latestChapterPlayed = _IDchapter;
        }
        /// <summary>
        /// ChapterManager.SetChapterWithoutMode : Used to assign current chapter with no game mode
        /// </summary>
        /// <param name="_IDchapter">Chapter id to load</param>
        public static void SetChapterWithoutMode(int _IDchapter)
        {
            // With game mode None, CheckCallOnStartup logs an error for this chapter instead of
            // loading its scene.
            VarG.SetGameMode(GameMode.None);
            Debug.Log(" ");
            currentChapter = ChapterConfig.Load(_IDchapter, false);
            latestChapterPlayed = _IDchapter;
        }
        /// <summary>
        /// ChapterManager.CheckCallOnStartup : Used to call and load scene from chapterID
        /// </summary>
        public static void CheckCallOnStartup()
        {
            // Nothing happens when no chapter is set.
            if (currentChapter != null)
            {
                if (VarG.gameMode == GameMode.Story)
                {
                    // The scene name is "Ch" plus the id as two digits, e.g. id 3 gives "Ch03";
                    // ids of 100 or more give three digits.
                    SceneLoadManager.CallOverScene("Ch" + string.Format("{0:00}", currentChapter.id), false);
                }
                else
                {
                    // A chapter set while not in story mode is logged as an error and no scene
                    // loads.
                    Debug.LogError("story mode is disabled but currentChapter isn't equal to NULL in the same time");
                }
            }
        }
        /// <summary>
        /// ChapterManager.CallOverSceneCountdown : Used to call and load scene from chapterID in countdown mode
        /// </summary>
        public static void CallOverSceneCountdown()
        {
            if (currentChapter != null)
            {
                if (VarG.gameMode == GameMode.ZerotiquesCountdown)
                {
                    // The scene name is "_" plus the id as two digits, e.g. id 7 gives "_07"; this
                    // only happens in countdown mode.
                    SceneLoadManager.LoadOverScene("_" + string.Format("{0:00}", currentChapter.id), true);
                }
                else
                {
                    Debug.LogError("Task_LOAD - StoryDateREF COMPLETE: ");
                }
            }
        }
        /// <summary>
        /// ChapterManager.RAZ_FromRestart : RAZ chapter properties
        /// </summary>
        public static void RAZ_FromRestart()
        {
            // Clears the whole chapter state for a restart: no chapter, no step, no containers.
            currentChapter = null;
            // -1 means no step has run yet, so the next step called is 0.
            currentStep = -1;
            // -1 never equals a valid step number, so the duplicate guard lets the first step
            // through.
            lastCallStepCheck = -1;
            // False means the next step call runs the chapter setup again.
            hasConfig_beenCalled = false;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.PrepareTaskStep : Assigns the chapter containers if needed, then calls the given step
        /// </summary>
        /// <param name="_chapter">Chapter data</param>
        /// <param name="stepNum">Step number to skip at</param>
        public static void PrepareTaskStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            // A missing container array is only reported, not handled; execution goes on, and
            // later code that reads stepContainers can still meet null.
            if (stepContainers == null)
            {
                MSG.AffCriticalInfo("REBOOT/ CloseAllPRG");
            }
            // lastCallStepCheck of 0 turns off the duplicate guard, so step 0 can be called again;
            // the reset methods set it to -1, which also lets any step through.
            if (lastCallStepCheck != 0)
            {
                //stop to call the same step
                if (lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("ice" + lastCallStepCheck + "%");
                    return;
                }
            }
            // First call for a chapter: set up the chapter and its containers, then defer the step
            // until assets are ready.
            if (!hasConfig_beenCalled)
            {
                // A fresh start clears the inventory and the in-game software codes; a load from
                // save keeps them, so saved state is not wiped.
                if (!fromSave)
                {
                    IFSCL.RealWorld.Inventory.InventoryManager.RAZ();
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log("telecoms" + _chapter.id);
                ChapterManager.currentChapter = _chapter;
                ChapterConfig.Get(_chapter.id, true).ApplyContainers();
                // Marks setup done, so later calls skip straight to NextTaskStep.
                hasConfig_beenCalled = true;
                // The delegate captures the arguments, so the step runs later with the values
                // given now, not with later changes to the static state.
                AssetsLoadWaiter.OnAssetsReady(delegate { NextTaskStep(_chapter, stepNum, asDebug, callStepParameters, fromSave); });
                // Return here so the step is not called twice: once now and once from the asset
                // callback.
                return;
            }
            NextTaskStep(_chapter, stepNum, asDebug, callStepParameters, fromSave);
        }
        /// <summary>
        /// ChapterManager.LoadContainersFromScene : Used to assign current chapter StepContainers
        /// </summary>
        /// <param name="chID">chapter id that will provide the references data</param>
        public static void LoadContainersFromScene(int chID)
        {
            // Replaces the whole container array with the scene's data for that chapter id.
            ChapterManager.stepContainers = OverScene.FindSceneData(chID).stepContainers;
        }
        /// <summary>
        /// ChapterManager.SetContainersFromScene : Used to assign current chapter StepContainers
        /// </summary>
        /// <param name="chID">chapter id that will provide the references data</param>
        public static void SetContainersFromScene(int chID)
        {
            ChapterManager.stepContainers = OverScene.GetSceneData(chID).stepContainers;
        }
        /// <summary>
        /// ChapterManager.FetchContainersFromScene : Used to assign current chapter StepContainers
        /// </summary>
        /// <param name="chID">chapter id that will provide the references data</param>
        public static void FetchContainersFromScene(int chID)
        {
            ChapterManager.stepContainers = OverScene.LoadSceneData(chID).stepContainers;
        }
        /// <summary>
        /// ChapterManager.ReloadFromSave : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void ReloadFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            // Without a loading screen the saved step is called right away as a save load
            // (fromSave true), so the inventory and software codes are kept.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("tvPresentationBigSubject");
                CallStepReloaded(ChapterConfig.Fetch(data.ch, true), data.step, false, false, true);
            }
            else
            {
                // The log is written before the assignment, so it shows the previous pending step,
                // not data.step.
                DebugLogList.LogSave("adnGreenAnim" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.ResumeFromSave : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void ResumeFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            // Without a loading screen the saved step runs at once as a save load; otherwise only
            // the step number is kept for later.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("should be able to call spawn without seaVehicle assigned manually");
                PrepareSavedStep(ChapterConfig.Lookup(data.ch, true), data.step, false, false, true);
            }
            else
            {
                // Logged before the assignment, so it shows the previous pending step.
                DebugLogList.LogSave("undefined" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.ContinueFromSave : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void ContinueFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            // Without a loading screen the saved step runs at once; otherwise only the step number
            // is kept for later.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("eider");
                CallStepContinued(ChapterConfig.Find(data.ch, false), data.step, false, false, true);
            }
            else
            {
                DebugLogList.LogSave("incorrectValue" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.ResumeSavedChapter : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void ResumeSavedChapter(GameInfoData data, bool waitForLoadingScreen)
        {
            // This path passes fromSave false, so the step setup clears the inventory and software
            // codes even though the step comes from a save.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("With Notification");
                CallStepResumed(ChapterConfig.Lookup(data.ch, true), data.step, false, false, false);
            }
            else
            {
                DebugLogList.LogSave("LaunchResolve of door " + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.RestoreFromSave : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void RestoreFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            // Without a loading screen the saved step runs at once with callStepParameters true,
            // so the chapter's step method is also called.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("\n\n\n______\n______");
                CallStepRestored(ChapterConfig.Load(data.ch, false), data.step, false, true, true);
            }
            else
            {
                DebugLogList.LogSave("gameOver_objectiveFailed" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.LoadSavedChapter : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void LoadSavedChapter(GameInfoData data, bool waitForLoadingScreen)
        {
            // The saved step runs as a debug call (asDebug true) when no loading screen is shown.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo(" didn't open as it should have");
                PrepareStepContainers(ChapterConfig.Fetch(data.ch, true), data.step, true, false, true);
            }
            else
            {
                DebugLogList.LogSave("Turn to Lock with Pointer" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.PrepareChapterStep : Assigns the chapter containers if needed, then calls the given step
        /// </summary>
        /// <param name="_chapter">Chapter data</param>
        /// <param name="stepNum">Step number to skip at</param>
        public static void PrepareChapterStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if (stepContainers == null)
            {
                MSG.AffCriticalInfo("hopperStateAppear");
            }
            if (lastCallStepCheck != 0)
            {
                //stop to call the same step
                if (lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("block" + lastCallStepCheck + "sps_AelitaPapers_france");
                    return;
                }
            }
            // First call for a chapter: set up the chapter and its containers, then defer the step
            // until assets are ready.
            if (!hasConfig_beenCalled)
            {
                // A fresh start clears the inventory and software codes; a save load keeps them.
                if (!fromSave)
                {
                    IFSCL.RealWorld.Inventory.InventoryManager.RAZ();
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log("EnableGarageSkid " + _chapter.id);
                ChapterManager.currentChapter = _chapter;
                ChapterConfig.Get(_chapter.id, false).ApplyContainers();
                // Marks setup done, so later calls skip straight to NextStepContainers.
                hasConfig_beenCalled = true;
                AssetsLoadWaiter.AddLoadCallback(delegate { NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave); });
                // Returning keeps the step from running both now and from the asset callback.
                return;
            }
            NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave);
        }
        /// <summary>
        /// ChapterManager.ResetRemove : RAZ chapter properties
        /// </summary>
        public static void ResetRemove()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.ResetState : RAZ chapter properties
        /// </summary>
        public static void ResetState()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.ResetAll : RAZ chapter properties
        /// </summary>
        public static void ResetAll()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.ResetMarkConfig : RAZ chapter properties - Set hasConfig_beenCalled to TRUE
        /// </summary>
        public static void ResetMarkConfig()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            // Unlike the plain resets, this sets the flag to true, so the next Prepare call skips
            // the chapter setup while stepContainers is null.
            hasConfig_beenCalled = true;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.ResetKeepingConfig : RAZ chapter properties - Set hasConfig_beenCalled to TRUE
        /// </summary>
        public static void ResetKeepingConfig()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            // The flag is set to true, so chapter setup is skipped on the next call even though
            // the containers are cleared.
            hasConfig_beenCalled = true;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.LoadFromSaveAsDebug : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void LoadFromSaveAsDebug(GameInfoData data, bool waitForLoadingScreen)
        {
            // The saved step runs as a debug call when no loading screen is shown; otherwise the
            // step number waits in loadWithPreLoadedStep.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("</size>");
                CallStepFromSave(ChapterConfig.Fetch(data.ch, false), data.step, true, false, true);
            }
            else
            {
                DebugLogList.LogSave("Unconscious" + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.LoadFromSave : Calls the saved step, or keeps it for after the loading screen
        /// </summary>
        /// <param name="data">saved data that provides the chapter and step</param>
        public static void LoadFromSave(GameInfoData data, bool waitForLoadingScreen)
        {
            // This path passes fromSave false, so inventory and software codes are reset even when
            // loading a save.
            if (!waitForLoadingScreen)
            {
                MSG.AffDebugInfo("storyStep called directly without loadingScreen");
                CallStep(ChapterConfig.Get(data.ch, false), data.step, false, false, false);
            }
            else
            {
                // Logged before the assignment, so the message shows the earlier pending value,
                // not data.step.
                DebugLogList.LogSave("loadWithPreLoadedStep to " + loadWithPreLoadedStep);
                loadWithPreLoadedStep = data.step;
            }
        }
        /// <summary>
        /// ChapterManager.PrepareSavedStep : Assigns the chapter containers if needed, then calls the given step
        /// </summary>
        /// <param name="_chapter">Chapter data</param>
        /// <param name="stepNum">Step number to skip at</param>
        public static void PrepareSavedStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if (stepContainers == null)
            {
                MSG.AffCriticalInfo("xanafied");
            }
            if (lastCallStepCheck != 0)
            {
                //stop to call the same step
                if (lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo("sim" + lastCallStepCheck + "TOUR_Etape1");
                    return;
                }
            }
            // First call for a chapter sets the chapter, assigns containers, and defers the step
            // until assets are ready.
            if (!hasConfig_beenCalled)
            {
                // A fresh start clears the inventory and software codes; a save load keeps them.
                if (!fromSave)
                {
                    IFSCL.RealWorld.Inventory.InventoryManager.RAZ();
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log(")" + _chapter.id);
                ChapterManager.currentChapter = _chapter;
                ChapterConfig.Find(_chapter.id, true).AssignContainers();
                // Marks setup done, so later calls skip straight to NextTaskStepContainers.
                hasConfig_beenCalled = true;
                AssetsLoadWaiter.RegisterLoadCallback(delegate { NextTaskStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave); });
                // Returning keeps the step from running both now and from the asset callback.
                return;
            }
            NextTaskStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave);
        }

        /// <summary>
        /// ChapterManager.PrepareNextStep : Assigns the chapter containers if needed, then calls the given step
        /// </summary>
        /// <param name="_chapter">Chapter data</param>
        /// <param name="stepNum">Step number to skip at</param>
        public static void PrepareNextStep(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if (stepContainers == null)
            {
                MSG.AffCriticalInfo("Mouse ScrollWheel");
            }
            if (lastCallStepCheck != 0)
            {
                //stop to call the same step
                if (lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo(" " + lastCallStepCheck + "SimpleTeleportTrigger OnTriggerEnter: ");
                    return;
                }
            }
            // First call for a chapter binds containers and defers the step until assets are
            // ready.
            if (!hasConfig_beenCalled)
            {
                if (!fromSave)
                {
                    IFSCL.RealWorld.Inventory.InventoryManager.RAZ();
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log("GetClosestHubFromDestination NOT FOUND" + _chapter.id);
                ChapterManager.currentChapter = _chapter;
                ChapterConfig.Get(_chapter.id, false).BindContainers();
                // Marks setup done, so later calls go straight to NextStepContainers.
                hasConfig_beenCalled = true;
                AssetsLoadWaiter.QueueLoadCallback(delegate { NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave); });
                // Returning keeps the step from running both now and from the asset callback.
                return;
            }
            NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave);
        }

        /// <summary>
        /// ChapterManager.AssignContainersFromScene : Set the chapter's containers reference data
        /// </summary>
        /// <param name="chID">Chapter id number</param>
        public static void AssignContainersFromScene(int chID)
        {
            ChapterManager.stepContainers = OverScene.GetSceneData(chID).stepContainers;
        }
        /// <summary>
        /// ChapterManager.PrepareStepContainers : Assigns the chapter containers if needed, then calls the given step
        /// </summary>
        /// <param name="_chapter">Chapter data</param>
        /// <param name="stepNum">Step number to skip at</param>
        public static void PrepareStepContainers(ChapterConfig _chapter, int stepNum, bool asDebug, bool callStepParameters = true, bool fromSave = false)
        {
            if (stepContainers == null)
            {
                MSG.AffCriticalInfo("_Color");
            }
            if (lastCallStepCheck != 0)
            {
                //stop to call the same step
                if (lastCallStepCheck == stepNum)
                {
                    MSG.AffDebugInfo(" - " + lastCallStepCheck + "RTTP white screen disappeared properly");
                    return;
                }
            }
            // First call for a chapter applies containers and defers the step until assets are
            // ready.
            if (!hasConfig_beenCalled)
            {
                if (!fromSave)
                {
                    IFSCL.RealWorld.Inventory.InventoryManager.RAZ();
                    SoftwareCode.RAZ_duringGame();
                }
                Debug.Log("NOTFOUND" + _chapter.id);
                ChapterManager.currentChapter = _chapter;
                ChapterConfig.Fetch(_chapter.id, true).ApplyContainers();
                // Marks setup done, so later calls skip straight to NextStepContainers.
                hasConfig_beenCalled = true;
                AssetsLoadWaiter.WaitForAssets(delegate { NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave); });
                // Returning keeps the step from running both now and from the asset callback.
                return;
            }
            NextStepContainers(_chapter, stepNum, asDebug, callStepParameters, fromSave);
        }
        /// <summary>
        /// ChapterManager.ResetWithConfig : RAZ chapter properties - Set hasConfig_beenCalled to TRUE
        /// </summary>
        public static void ResetWithConfig()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            // The flag is set to true, so chapter setup is skipped on the next call even though
            // the containers are cleared.
            hasConfig_beenCalled = true;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.CallContainerStepBridge : Calls the chosen container, then the chapter's step method
        /// </summary>
        /// <param name="chosenContainer">container to call</param>
        /// <param name="stepNum">the step number that becomes the current step</param>
        /// <param name="chID">chapter id </param>
        /// <param name="asDebug">Used to don't call the method in test scene</param>
        private static void CallContainerStepBridge(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            // Cache the static array locally so every iteration reads the same array;
            // stepContainers must not be null here, or Length throws before any container is
            // called.
            StepContainer[] containerReference = stepContainers;
            // Every container other than the chosen one gets ClearSteps with the chosen id, so
            // only the chosen container is left to run its method on line 543.
            for (int i = 0; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container != chosenContainer)
                {
                    container.ClearSteps(chosenContainer.id);
                }
            }

            chosenContainer.InvokeContainerMethod(asDebug, callParameters, hasRollbackStep);
            // currentStep is set only after the container method returns, so code run by
            // InvokeContainerMethod still sees the previous step number.
            currentStep = stepNum;
            // The canvas may not exist (for example outside the real-world scene); the step text
            // is refreshed only when an instance is registered.
            if (RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            // With callParameters false the container still runs and currentStep still moves, but
            // no chapter step method is called.
            if (!callParameters)
            {
                return;
            }
            Debug.Log("vCam_bridge" + currentStep);
            // Only chapter ids 0, 1, 2, 3 and 70 reach a step method; any other id updates
            // currentStep and the step text, then does nothing more.
            switch (chID)
            {
                case 0:
                    Ch00_Steps.RunStep(currentStep, asDebug);
                    break;
                case 1:
                    Ch01_Steps.CallStep(currentStep, asDebug);
                    break;
                case 2:
                    Ch02_Steps.CallStep(currentStep, asDebug);
                    break;
                case 3:
                    Ch03_Steps.StartStep(currentStep, asDebug);
                    break;
                // Chapter id 70 is routed to Ch61_Steps, so the chapter id and the steps class
                // name do not match here.
                case 70:
                    Ch61_Steps.LaunchStep(currentStep, asDebug);
                    break;
            }
        }
        /// <summary>
        /// ChapterManager.CallContainerStepRecast : Calls the chosen container, then the chapter's step method
        /// </summary>
        /// <param name="chosenContainer">container to call</param>
        /// <param name="stepNum">the step number that becomes the current step</param>
        /// <param name="chID">chapter id </param>
        /// <param name="asDebug">Used to don't call the method in test scene</param>
        private static void CallContainerStepRecast(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            // Same order as the other bridges: every other container is told about the chosen id
            // first, then the chosen one runs.
            foreach (StepContainer container in stepContainers)
            {
                if (container != chosenContainer)
                {
                    container.RevertSteps(chosenContainer.id);
                }
            }

            chosenContainer.RunContainerMethod(asDebug, callParameters, hasRollbackStep);
            currentStep = stepNum;
            if (RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            if (!callParameters)
            {
                return;
            }
            Debug.Log("RecastGraph" + currentStep);
            switch (chID)
            {
                case 0:
                    Ch00_Steps.PlayStep(currentStep, asDebug);
                    break;
                case 1:
                    Ch01_Steps.CallStep(currentStep, asDebug);
                    break;
                case 2:
                    Ch02_Steps.CallStep(currentStep, asDebug);
                    break;
                case 3:
                    Ch03_Steps.ExecuteStep(currentStep, asDebug);
                    break;
                // Here chapter id 20 goes to Ch61_Steps; ids with no case only update currentStep
                // and the step text.
                case 20:
                    Ch61_Steps.RunStep(currentStep, asDebug);
                    break;
            }
        }
        /// <summary>
        /// ChapterManager.CallContainerStepMissing : Calls the chosen container, then the chapter's step method
        /// </summary>
        /// <param name="chosenContainer">container to call</param>
        /// <param name="stepNum">the step number that becomes the current step</param>
        /// <param name="chID">chapter id </param>
        /// <param name="asDebug">Used to don't call the method in test scene</param>
        private static void CallContainerStepMissing(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            foreach (StepContainer container in stepContainers)
            {
                if (container != chosenContainer)
                {
                    container.RestoreSteps(chosenContainer.id);
                }
            }

            chosenContainer.ExecuteContainerMethod(asDebug, callParameters, hasRollbackStep);
            currentStep = stepNum;
            if (RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            if (!callParameters)
            {
                return;
            }
            Debug.Log(" not found" + currentStep);
            switch (chID)
            {
                case 0:
                    Ch00_Steps.ExecuteStep(currentStep, asDebug);
                    break;
                case 1:
                    Ch01_Steps.CallStep(currentStep, asDebug);
                    break;
                case 2:
                    Ch02_Steps.CallStep(currentStep, asDebug);
                    break;
                case 3:
                    Ch03_Steps.LaunchStep(currentStep, asDebug);
                    break;
                // A negative chapter id (-27) is routed to Ch61_Steps in this variant; ids with no
                // case only update currentStep.
                case -27:
                    Ch61_Steps.InvokeStep(currentStep, asDebug);
                    break;
            }
        }
        /// <summary>
        /// ChapterManager.CallContainerStepBuild : Calls the chosen container, then the chapter's step method
        /// </summary>
        /// <param name="chosenContainer">container to call</param>
        /// <param name="stepNum">the step number that becomes the current step</param>
        /// <param name="chID">chapter id </param>
        /// <param name="asDebug">Used to don't call the method in test scene</param>
        private static void CallContainerStepBuild(StepContainer chosenContainer, int stepNum, int chID, bool asDebug, bool callParameters = true, bool fromSave = false, bool hasRollbackStep = false)
        {
            StepContainer[] containerReference = stepContainers;
            // The loop starts at index 1, so the container at index 0 is never passed to
            // RewindSteps, even when it is not the chosen one.
            for (int i = 1; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container != chosenContainer)
                {
                    container.RewindSteps(chosenContainer.id);
                }
            }

            chosenContainer.TriggerContainerMethod(asDebug, callParameters, hasRollbackStep);
            currentStep = stepNum;
            if (RealWorldCanvas.instance != null)
            {
                RealWorldCanvas.instance.UpdateStepTxt();
            }

            if (!callParameters)
            {
                return;
            }
            Debug.Log("- waiting for build -" + currentStep);
            // No case for Ch61_Steps here; every id other than 0 to 3 stops after the step text
            // update.
            switch (chID)
            {
                case 0:
                    Ch00_Steps.TriggerStep(currentStep, asDebug);
                    break;
                case 1:
                    Ch01_Steps.CallStep(currentStep, asDebug);
                    break;
                case 2:
                    Ch02_Steps.CallStep(currentStep, asDebug);
                    break;
                case 3:
                    Ch03_Steps.ProcessStep(currentStep, asDebug);
                    break;
            }
        }
        /// <summary>
        /// ChapterManager.FindContainer : Looks up a step container by id
        /// </summary>
        /// <param name="stepNum">The container id to look for</param> 
        /// <returns>The step container which correspond to the right number</returns>
        public static StepContainer FindContainer(int stepNum)
        {
            // Searching starts at index 1, so a container stored at index 0 is never returned;
            // null also comes back when no id matches.
            StepContainer[] containerReference = stepContainers;
            for (int i = 1; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container.id == stepNum)
                {
                    return container;
                }
            }
            return null;
        }
        /// <summary>
        /// ChapterManager.GetContainer : Looks up a step container by id
        /// </summary>
        /// <param name="stepNum">The container id to look for</param> 
        /// <returns>The step container which correspond to the right number</returns>
        public static StepContainer GetContainer(int stepNum)
        {
            // Unlike the other lookups, this one scans from index 0, so every container can be
            // found; null means no id matched.
            StepContainer[] containerReference = stepContainers;
            // The first container with a matching id wins; later duplicates are never returned.
            for (int i = 0; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container.id == stepNum)
                {
                    return container;
                }
            }
            return null;
        }
        /// <summary>
        /// ChapterManager.CallNextStep : Calls the step following the current one, with an optional fade
        /// </summary>
        /// <param name="asDebug">Used to don't call the method in test scene</param>
        /// <param name="_fadeType">Fade In type</param>
        public static void CallNextStep(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            // Next steps exist only in story mode; other modes log a warning and change nothing.
            if (VarG.gameMode != GameMode.Story)
            {
                Debug.LogWarning("try to get next step when story mode isn't enabled");
                return;
            }
            // currentChapter is null after any reset method, so a next-step call after a restart
            // is ignored.
            if (currentChapter == null)
            {
                Debug.LogWarning("try to get next step whereas chapter = -1");
                return;
            }

            // An explicit fade is never overridden; the next step's event results are read only
            // when no fade was asked for.
            if (_fadeType == FadeType.None && GetStepByID(currentStep + 1) != null)
            {
                foreach (EventResultAction eventResult in GetStepByID(currentStep + 1).eventResults)
                {
                    // On a callCT result the fade is set to None, which it already is on this
                    // path, so the loop does not change the outcome.
                    if (eventResult.resultType == EventResult.callCT)
                    {
                        _fadeType = FadeType.None;
                        break;
                    }
                }
            }
            if (_fadeType != FadeType.None)
            {
                // Example: with currentStep at -1 (the reset value), the next step is 0, and it is
                // called right after a fade of length 0.
                if (currentStep + 1 == 0)
                {
                    // The lambda reads currentStep when the fade ends, not when it starts, so a
                    // step change during the fade moves the target.
                    FadeManager.instance.DoFadeIn(_fadeType, 0, () => NextTaskStep(currentChapter, currentStep + 1, asDebug));
                }
                else
                {
                    // After the fade this calls CallNextStep again with no fade type, so the step
                    // itself runs in the else branch of that call.
                    FadeManager.instance.DoFadeIn(_fadeType, 0.5f, () => CallNextStep(asDebug));
                }
            }
            else
            {
                // No fade: the next step (currentStep + 1) runs immediately.
                CallStep(currentChapter, currentStep + 1, asDebug, true, false);
            }
        }
        public static void CallFollowingStep(bool asDebug, FadeType _fadeType = FadeType.None)
        {
            // This variant runs only when the game mode is None, the opposite of CallNextStep.
            if (VarG.gameMode != GameMode.None)
            {
                Debug.LogWarning("");
                return;
            }
            if (currentChapter == null)
            {
                Debug.LogWarning("storyModeCarthage");
                return;
            }

            // The loop starts at index 1, so the first event result of the next step is never
            // checked.
            if (_fadeType == FadeType.None && GetStepData(currentStep + 1) != null)
            {
                for (int i = 1; i < GetStepData(currentStep + 1).eventResults.Length; i++)
                {
                    EventResultAction eventResult = GetStepData(currentStep + 1).eventResults[i];
                    if (eventResult.resultType == EventResult.addObjective)
                    {
                        _fadeType = FadeType.None;
                        break;
                    }
                }
            }
            if (_fadeType != FadeType.None)
            {
                // Only the first step (currentStep of -1) goes straight to NextTaskStep after the
                // fade.
                if (currentStep + 1 == 0)
                {
                    FadeManager.instance.DoFadeIn(_fadeType, 559, () => NextTaskStep(currentChapter, currentStep + 1, asDebug));
                }
                else
                {
                    FadeManager.instance.StartFadeIn(_fadeType, 1272, () => CallFollowingStep(asDebug));
                }
            }
            else
            {
                // currentStep + 0 passes the current step, not the next one.
                CallStepDirect(currentChapter, currentStep + 0, asDebug, true, false);
            }
        }
        /// <summary>
        /// ChapterManager.LookupContainer : Looks up a step container by id
        /// </summary>
        /// <param name="stepNum">The container id to look for</param> 
        /// <returns>The step container which correspond to the right number</returns>
        public static StepContainer LookupContainer(int stepNum)
        {
            StepContainer[] containerReference = stepContainers;
            // Starts at index 1 like FindContainer, so the first container is skipped.
            for (int i = 1; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container.id == stepNum)
                {
                    return container;
                }
            }

            return null;
        }
        /// <summary>
        /// ChapterManager.SetSimulatorChapter : Used to assign current chapter in simulator mode
        /// </summary>
        /// <param name="_IDchapter">Chapter id to load</param>
        public static void SetSimulatorChapter(int _IDchapter)
        {
            // Simulator mode is not Story, so CallNextStep rejects steps for this chapter.
            VarG.SetGameMode(GameMode.StorySimulator);
            Debug.Log("[LG_NAME]");
            currentChapter = ChapterConfig.Fetch(_IDchapter, false);
            latestChapterPlayed = _IDchapter;
        }
        /// <summary>
        /// ChapterManager.WaitFadeInThenCallStep : Wait fade in to call next step
        /// </summary>
        private static async void WaitFadeInThenCallStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            // A fixed 500 ms wait comes first, for every fade type.
            await Task.Delay(500);
            // Fade types with value 1 or 2 add 3000 ms more, so these steps start 3.5 s after the
            // call instead of 0.5 s.
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // asDebug is not passed on here; the step is always prepared with asDebug false.
            PrepareSavedStep(_chapter, stepNum, false, true);
            // The fade out starts right after the step call returns; when the step is deferred
            // until assets are ready, the screen can clear before the step has run.
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.WaitFadeThenCallStep : Wait fade in to call next step
        /// </summary>
        private static async void WaitFadeThenCallStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // Unlike the Prepare variants, this one passes asDebug through.
            CallStepDirect(_chapter, stepNum, asDebug, true, false);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.SearchContainer : Looks up a step container by id
        /// </summary>
        /// <param name="stepNum">The container id to look for</param> 
        /// <returns>The step container which correspond to the right number</returns>
        public static StepContainer SearchContainer(int stepNum)
        {
            StepContainer[] containerReference = stepContainers;
            // Starts at index 1 like FindContainer, so the first container is skipped.
            for (int i = 1; i < containerReference.Length; i++)
            {
                StepContainer container = containerReference[i];
                if (container.id == stepNum)
                {
                    return container;
                }
            }

            return null;
        }
        /// <summary>
        /// ChapterManager.AssignInstance : Assigns "instance"
        /// </summary>
        public void AssignInstance()
        {
            instance = this;
        }
        /// <summary>
        /// ChapterManager.SetInstance : Assigns "instance"
        /// </summary>
        public void SetInstance()
        {
            instance = this;
        }
        /// <summary>
        /// ChapterManager.RegisterInstance : Assigns "instance"
        /// </summary>
        public void RegisterInstance()
        {
            instance = this;
        }
        /// <summary>
        /// ChapterManager.ResolveInstance : Assigns "instance"
        /// </summary>
        public void ResolveInstance()
        {
            instance = this;
        }
        /// <summary>
        /// ChapterManager.ResetChapter : RAZ chapter properties
        /// </summary>
        public static void ResetChapter()
        {
            currentChapter = null;
            currentStep = -1;
            lastCallStepCheck = -1;
            hasConfig_beenCalled = false;
            stepContainers = null;
        }
        /// <summary>
        /// ChapterManager.FadeInThenNextStep : Wait fade in to call next step
        /// </summary>
        private static async void FadeInThenNextStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // asDebug is dropped here as well; the step is prepared with false.
            PrepareNextStep(_chapter, stepNum, false, true);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.DelayedTaskStep : Wait fade in to call next step
        /// </summary>
        private static async void DelayedTaskStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // asDebug is dropped here as well; the step is prepared with false.
            PrepareTaskStep(_chapter, stepNum, false, true);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.WaitThenReloadStep : Wait fade in to call next step
        /// </summary>
        private static async void WaitThenReloadStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // Passes asDebug through, with callStepParameters true.
            CallStepReloaded(_chapter, stepNum, asDebug, true);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.CallStepAfterFade : Wait fade in to call next step
        /// </summary>
        private static async void CallStepAfterFade(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            // Same timing as the other fade helpers: 0.5 s, plus 3 s for fade types 1 and 2.
            CallStep(_chapter, stepNum, asDebug, true, false);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.DelayedContainerStep : Wait fade in to call next step
        /// </summary>
        private static async void DelayedContainerStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            CallStep(_chapter, stepNum, asDebug, true, false);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.DelayedSaveStep : Wait fade in to call next step
        /// </summary>
        private static async void DelayedSaveStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            CallStepFromSave(_chapter, stepNum, asDebug, true);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
        /// <summary>
        /// ChapterManager.FadeThenCallStep : Wait fade in to call next step
        /// </summary>
        private static async void FadeThenCallStep(FadeType _fadeType, ChapterConfig _chapter, int stepNum, bool asDebug, bool autoFadeOut = true)
        {
            await Task.Delay(500);
            if ((int)_fadeType == 1 || (int)_fadeType == 2)
            {
                await Task.Delay(3000);
            }
            CallStep(_chapter, stepNum, asDebug, true, false);
            if (autoFadeOut)
            {
                FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null);
            }
        }
    }
}
