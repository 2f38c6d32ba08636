/*
 * A scene step that, when shown, loads and unloads its additive worlds, hides the other steps and
 * activates itself. At runtime, OnRuntimeCall shows the step and, if asked to, re-enables unit
 * guides and sets ambiance and abstract time. It then starts Continuer, which waits one fixed
 * update, fires the step's event results and may add a debug teleport. The flags isLoadingStep and
 * isLoadingStepEvents mark these phases for outside readers. The id comes from the GameObject name
 * through OnValidate.
 */
using System.Collections;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL
{
    [ExecuteInEditMode]
    public class StepContainer : StepBehaviour
    {
        public bool changeAmbiance;
        
        public SkyType skyType;

        public TimeUnitType forwardTimeUnit;
        
        public WeatherType weatherType;

        [SerializeField]
        public int id = -1;

        public AdditiveWorld[] loadAdditiveWorld;

        public bool asyncLoad;

        public AdditiveWorld[] unloadAdditiveWorld;

        /// <summary>
        /// Set from the start of OnRuntimeCall until Continuer resumes, or until OnRuntimeCall
        /// returns early when callParameters is false.
        /// </summary>
        public bool isLoadingStep;

        /// <summary>
        /// True only while Continuer is calling the event results and the debug teleport.
        /// </summary>
        public bool isLoadingStepEvents;

        #region Events

        [Space(10)]
        public EventResultAction[] eventResults = new EventResultAction[0];

        #region Debug

        [Tooltip("Bypassed if there is a CT with a player TP event in init/complete or a reposition tag")]
        public LocationProperty debugStart;

        #endregion

        #endregion

        #region Called Externally

        /// <summary> Show the step in the editor, and make it selectable in custom editors </summary>
        /// <param name="andSelect"> Whether you want to select the GameObject or note </param>
        public override void Show(bool andSelect = true)
        {
            // Additive worlds load in edit mode too, while unloading happens only in play mode.
            SceneLoadManager.LoadAdditiveWorlds(loadAdditiveWorld, asyncLoad);

            if (Application.isPlaying)
                SceneLoadManager.UnloadSceneLink(unloadAdditiveWorld);

            // Other steps are hidden before this one is activated, passing this step so that it
            // ends up the visible one.
            overScene.HideAllSteps(this);
            gameObject.SetActive(true);
            StepContainerM.ShowRelatedToId(id, overScene);

            ShowSpawns(andSelect);
        }

        /// <summary>
        /// Public entry to Hide, so a caller can keep one related step, given by its id, from being
        /// hidden.
        /// </summary>
        public void HideFrom(int excludeStepID = -1)
        {
            Hide(excludeStepID);
        }

        public void OnRuntimeCall(bool asDebug, bool callParameters, bool hasRollbackStep)
        {
            Debug.Log($"OnRuntimeCall STEP {id.ToString()}");

            isLoadingStep = true;
            isLoadingStepEvents = false;

            Show(true);

            // Without parameters the step is only shown: no guide reset, ambiance change or event
            // results.
            if (!callParameters)
            {
                isLoadingStep = false;
                return;
            }
            
            foreach (var realUnit in RealUnit.listeRu)
            {
                if (realUnit.realGuide != null)
                    realUnit.realGuide.EnableGuideOnNewStep();
            }
            
            // Step 0 never changes ambiance. In chapters 2 and below the serialized skyType is
            // used directly and time is left alone.
            if (changeAmbiance && id != 0)
            {
                if (IsChapter2orBelow())
                {
                    AmbianceManager.instance.SetAmbiance(skyType, weatherType, false);
                }
                else
                {
                    // With a rollback step, time is stepped back one unit at a time until it
                    // reaches forwardTimeUnit. The forward loop below then finds it already
                    // matching and does nothing. Without a rollback, time only advances.
                    if (hasRollbackStep)
                        while (TimeManager.ABSTRACT_TIME.GetCurrentUnit() != forwardTimeUnit)
                            TimeManager.ABSTRACT_TIME.RemoveTimeUnits(1);
                    
                    while (TimeManager.ABSTRACT_TIME.GetCurrentUnit() != forwardTimeUnit)
                        TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);
                    
                    // From chapter 3 on, the sky comes from the time unit that was reached, not
                    // from skyType.
                    AmbianceManager.instance.SetAmbiance(AmbianceManager.GetSkyTypeFromTimeUnit(TimeManager.ABSTRACT_TIME.GetCurrentUnit()), weatherType, false);
                } 
            }
            StartCoroutine(Continuer(asDebug));
        }

        /// <summary>
        /// True when any event result calls a cutscene that has an asset assigned.
        /// </summary>
        public bool WillCurrentStepCallCT()
        {
            foreach (EventResultAction eventResult in eventResults)
            {
                if (eventResult.resultType == EventResult.callCT && eventResult.cutsceneAsset != null)
                    return true;
            }
            return false;
        }

        #endregion

        public IEnumerator Continuer(bool asDebug)
        {
            // Events run only after the next fixed update, so they start after Show's changes are
            // in place.
            yield return new WaitForFixedUpdate();

            isLoadingStepEvents = true;
            isLoadingStep = false;

            foreach (EventResultAction eventResultAction in eventResults)
            {
                eventResultAction.Call(name);
            }

            // The debug teleport runs only in debug calls that have a start location set.
            if (debugStart != LocationProperty.none && asDebug)
                ExecuteDebugTP();

            isLoadingStepEvents = false;
        }

        private void ExecuteDebugTP()
        {
            bool canceled = false; 
            bool delayed = false;

            // Only the first cutscene-calling result is checked, because of the break below. If
            // its start or complete events teleport, or it repositions the player, the debug
            // teleport is dropped.
            foreach (EventResultAction eventResult in eventResults)
            {
                if (eventResult.resultType == EventResult.callCT && eventResult.cutsceneAsset != null)
                {
                    delayed = true;
                    
                    foreach (EventResultAction onStartEventResultAction in eventResult.cutsceneAsset.onStartEvents)
                    {
                        if (onStartEventResultAction.resultType == EventResult.teleport ||
                            onStartEventResultAction.resultType == EventResult.teleportOnPupitre)
                        {
                            canceled = true;
                            break;
                        }
                    }

                    foreach (EventResultAction onCompleteEventResultAction in eventResult.cutsceneAsset.onCompleteEvents)
                    {
                        if (onCompleteEventResultAction.resultType == EventResult.teleport ||
                            onCompleteEventResultAction.resultType == EventResult.teleportOnPupitre)
                        {
                            canceled = true;
                            break;
                        }
                    }
                    
                    if (eventResult.cutsceneAsset.repositionPlayer)
                        canceled = true;
                    break;
                }
            }
            
            if (canceled)
            {
                Debug.Log("cancel debug TP");
                return;
            }

            Debug.Log("add delayed debug TP as post event");
            
            var delayedDebugEvent = new EventResultAction();
            delayedDebugEvent.resultType = EventResult.teleport;
            delayedDebugEvent.location = debugStart;
            delayedDebugEvent.fadeType = FadeType.None;
            
            // When a cutscene will play, the teleport is queued in the shared delayed list;
            // otherwise it is called at once. For example, a cutscene with no teleport or
            // reposition gets a queued teleport to debugStart.
            if (delayed) EventResultAction.delayedEventResultActions.Add(delayedDebugEvent);
            else delayedDebugEvent.Call(name);
        }
        
        /// <summary>
        /// Reads the global current chapter, while the instance version below reads this scene's
        /// chapter config.
        /// </summary>
        public static bool IsChapter2orBelowStatic() =>
            ChapterManager.currentChapter.id <= 2;
        
        private bool IsChapter2orBelow()=> 
            overScene.chapterConfig.id <= 2;
        
        /// <summary>
        /// Gives white for chapters 2 and below and grey for later chapters.
        /// </summary>
        [UsedImplicitly]
        private Color GetSkyColor() => IsChapter2orBelow() ? Color.white : Color.grey;

        public void Awake()
        {
        }

        public void OnValidate()
        {
            // "StepContainer_12" gives an id of 12. A name that does not parse sets the id to 0.
            int.TryParse(gameObject.name.Replace("StepContainer_", ""), out id);
        }

        private void Hide(int excludeStepID = -1)
        {
            StepContainerM.HideRelatedToId(id, overScene, excludeStepID);
            gameObject.SetActive(false);
            // Inactive children are included, so every nested cutscene's test is stopped.
            CutsceneContainer[] cutscenes = GetComponentsInChildren<CutsceneContainer>(true);
            foreach (var cutscene in cutscenes)
            {
                cutscene.StopTest();
            }
        }
    }
}
