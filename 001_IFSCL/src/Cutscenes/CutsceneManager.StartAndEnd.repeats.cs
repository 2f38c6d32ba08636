/*
 * Tears a cutscene down once it has ended, branching on the container's terminateLocationState. It
 * first removes OnPlayableDirectorStopped from the linked director's stopped event and destroys
 * the light particles. An Everything ending returns to title or stays in Story, then runs the
 * local done callback after a world fade or cache unload. A RealWorld_or_Sandbox ending restores
 * the world in place: it completes the mission task and restores input, HUD, sound and elevator
 * state, fading out from the previous container along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Video;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneManager
    {
        #region End Cutscene
        public static void OnCutsceneEnded(FadeType fadeEnd = FadeType.None)
        {
            // Keeps the container as it was on entry for the local fade helper to inspect.
            CutsceneContainer prevContainer = CONTAINER;

            CONTAINER.linkedDirector.stopped -= OnPlayableDirectorStopped;

            if(ReadmeOverlay.mustShowInUnloading) ReadmeOverlay.ProcessReadme(true);

            CONTAINER.DestroyLightParticles();

            Debug.Log(CONTAINER.terminateLocation);

            switch (CONTAINER.terminateLocationState)
            {
                case LocationState.Everything:

                    GameObject prefab_onEnd = null;
                    Vector3 prefab_pos = Vector3.zero;
                    Quaternion prefab_rot = new Quaternion();

                    // The terminate prefab and its transform are captured now, before the
                    // callbacks run, and are passed to DebugLevelManager.QuitLevel later.
                    if (cutscenePlayer.GetPrefabTerminate(ref prefab_onEnd))
                    {
                        prefab_pos = cutscenePlayer.CutsceneGetPrefabTrans().position;
                        prefab_rot = cutscenePlayer.CutsceneGetPrefabTrans().rotation;
                    }

                    // With no game mode the game first returns to title and the ending work runs
                    // in its callback; in Story it runs at once. In both, done is called after
                    // WorldFade.FadeIn when the load-slot bypass is on, otherwise after
                    // PoolCaches.OnCutsceneEnded.
                    if (VarG.gameMode == GameMode.None)
                    {
                        IFSCL.QAManager.QualityAssuranceManager.ReturnToTitle(() =>
                        {
                            RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                            if (DebugManager.bypassLoadSlotForTest)
                            {
                                WorldFade.FadeIn(true, VarG.achievementObtainedText, CONTAINER.toEndTransitionText, () => { done(); });
                            }
                            else
                            {
                                PoolCaches.OnCutsceneEnded(true, done);
                            }
                        }, true);
                    }
                    else if (VarG.gameMode == GameMode.Story)
                    {
                        RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                        if (DebugManager.bypassLoadSlotForTest)
                        {
                            WorldFade.FadeIn(true, VarG.achievementObtainedText, CONTAINER.toEndTransitionText, () => { done(); });
                        }
                        else
                        {
                            PoolCaches.OnCutsceneEnded(true, done);
                        }
                    }
                        

                    // Runs last for Everything endings: OnEnded, then a level-test quit or the
                    // chapter step check in Story, or loading the UI scene and ending the music
                    // with no game mode.
                    void done()
                    {
                        CONTAINER.OnEnded();

                        if (VarG.gameMode == GameMode.Story)
                        {
                            if (DebugManager.levelTestActivated)
                            {
                                DebugLevelManager.QuitLevel(prefab_onEnd, prefab_pos, prefab_rot);
                            }
                            else
                                ChapterManager.OnCutsceneEnded_CheckStep();
                        }
                        else if (VarG.gameMode == GameMode.None)
                        {
                            LG_Manager.LoadUIScene();
                            BanqueSonore.OnCutsceneShutdownMusic_End();
                        }
                    }

                    break;

                // The child container is deactivated and OnEnded runs before the fade helper and
                // mission completion.
                case LocationState.RealWorld_or_Sandbox:
                    CONTAINER.DeactivateChildContainer();
                    CONTAINER.OnEnded();

                    fadeOutFromPreviousContainer();

                    // Marks the task of this container, by its container number, done for the
                    // current chapter step.
                    MissionManager.CompleteContainerTask(ChapterManager.currentStep, CONTAINER.thisContainerNumber);

                    RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                    CONTAINER.DeactivateChildContainer();

                    CONTAINER.AssignActionMap();

                    SystemWorldCanvas.CutsceneEnd();

                    BubbleThoughtManager.Kill();
                    RadialMenuV2.VisibilityCheck();

                    if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneEnd();


                    BanqueSonore.PauseSoundBankScreensaver(true);
                    BanqueSonore.OnCutsceneShutdownMusic_End();

                    if (VoiceActorPlayer.instance) VoiceActorPlayer.instance.StopClips();

                    IFSCL.UI.HUDV2.RefreshHUDMask();


                    if (Elevator3D.scenePersist_elevator != null)
                        Elevator3D.scenePersist_elevator.OnCutsceneEnded();

                    // A recap step in Story mode runs its callback, clears recapStepping so it
                    // does not run again, and quickly fades in from dark.
                    if ((VarG.gameMode == GameMode.Story) && ChapterManager.recapStepping)
                    {
                        ChapterManager.RecapOrTest_Callback();
                        ChapterManager.recapStepping = false;
                        FadeManager.instance.DoFadeInQuick(FadeType.Dark);
                    }
                    else if (VarG.gameMode == GameMode.None)
                    {
                        LG_Manager.LoadUIScene();
                    }

                    break;
            }

            // Delayed events always run; the fade-out is skipped for a null or light previous
            // container and when a screen fade-out is already in progress.
            void fadeOutFromPreviousContainer()
            {
                EventResultAction.OnCutsceneEnded_CallDelayedEvents();

                if (prevContainer == null || prevContainer.GetType() == typeof(LightCutsceneContainer)) return;

                if (FadeManager.IsFadingScreen_Out()) return;

                // In Story mode without QuickScene, when the current step is a loading step that
                // will call another container, DoFadeIn is called with Dark and zero instead, and
                // forceFadeOutOnNextCT makes the next container's stop handler drop its own fade.
                if (VarG.gameMode == GameMode.Story && QuickScene.instance == null && ChapterManager.stepContainers[ChapterManager.currentStep].isLoadingStep && ChapterManager.stepContainers[ChapterManager.currentStep].WillCurrentStepCallCT())
                {
                    MSG.AffDebugInfo("currentStepWillCallCT, we don't fade out from previous CT but we force fadeOut on next CT if there isn't one");
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 0f, null);
                    forceFadeOutOnNextCT = true;
                    return;
                }

                DebugLogList.LogCutscene("DoFadeOut from cutsceneContainer " + prevContainer.name);
                // Otherwise fades out using the fade passed to OnCutsceneEnded, with 0.5 as the
                // duration argument.
                FadeManager.instance.DoFadeOut(fadeEnd, 0.5f, null, 0f);
            }
        }
        #endregion
    }

}
