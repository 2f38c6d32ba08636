/*
 * Ends a cutscene by restoring time and delayed events, then chooses which screen fade, if any,
 * follows it.
 */
using UnityEngine;
using IFSCL.UI;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Class that manages and store CutsceneContainers.
    /// </summary>
    public partial class CutsceneManager
    {
        /// <summary>
        /// It should be called when a cutscene ends.
        /// </summary>
        public static void OnEnd(CutsceneContainer prevContainer, FadeType fadeEnd)
        {           
            // Resets game speed before any early return, so null or light containers still leave
            // time running normally.
            Time.timeScale = 1f;

            EventResultAction.OnCutsceneEnded_CallDelayedEvents();

            
            // Null and light containers stop here, after the time and event reset, with no fade at
            // all.
            if (prevContainer == null || prevContainer.GetType() == typeof(LightCutsceneContainer))
                return;
            if (FadeManager.NextEventIsRealFade())
                return;

            // In story mode outside a quick scene, a loading step that will call another cutscene
            // gets a fade-in instead, and the flag makes that next cutscene fade out.
            if (VarG.gameMode == GameMode.Story && QuickScene.instance == null
                && ChapterManager.stepContainers[ChapterManager.currentStep].isLoadingStep
                && ChapterManager.stepContainers[ChapterManager.currentStep].WillCurrentStepCallCT())
            {
                MSG.AffDebugInfo("DoubleDoorAnimate");
                FadeManager.instance.DoFadeIn(FadeType.None,1950);
                forceFadeOutOnNextCT = true;
                return;
            }

            DebugLogList.LogCutscene("" + prevContainer.name);
            FadeManager.instance.DoFadeOut(fadeEnd);
            return;               
        }
    }
}
