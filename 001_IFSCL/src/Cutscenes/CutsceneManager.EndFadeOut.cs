/*
 * Builds what runs when a cutscene ends. CutsceneEndedCallback returns a closure that first runs
 * delayed events, then picks how the screen leaves the cutscene: no fade, kept dark, or a 0.5
 * second fade-out. FadeOutFromFadeOut waits for any running screen fade-out before continuing the
 * director-stopped handling.
 */
using TMPro;
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using IFSCL.UI;
using Translations;

using System.Linq;
using System.Collections.Generic;


using IFSCL.Cutscenes;

namespace IFSCL.Cutscenes {
	
	public partial class CutsceneManager {
		 
		private static System.Action CutsceneEndedCallback(CutsceneContainer prevContainer, FadeType fadeEnd) {
			return () => {
				EventResultAction.OnCutsceneEnded_CallDelayedEvents();
				
				// The exact-type check means only LightCutsceneContainer itself skips the fade,
				// not subclasses; a null container skips it too.
				if(!prevContainer || prevContainer.GetType() == typeof(LightCutsceneContainer)) {
					return;
				}
				// A running fade-out is left to finish rather than restarted.
				if(FadeManager.IsFadingScreen_Out()) {
					return;
				}
				
				if(VarG.gameMode == GameMode.Story && QuickScene.instance == null
					&& ChapterManager.stepContainers[ChapterManager.currentStep].isLoadingStep
					&& ChapterManager.stepContainers[ChapterManager.currentStep].WillCurrentStepCallCT()) {
					MSG.AffDebugInfo("Cutscene ended on a loading step >> screen stays dark until next CT");
					FadeManager.instance.DoFadeIn(FadeType.Dark, 0f, null);
					// The dark screen is held with a zero-duration fade, and this flag defers the
					// fade-out to the next CT.
					CutsceneManager.forceFadeOutOnNextCT = true;
					return;
				}
				
				global::DebugLogList.LogCutscene("Cutscene ended >> fade out from " + prevContainer.name);
				FadeManager.instance.DoFadeOut(fadeEnd, 0.5f, null, 0f);
			};
		}
		 
		 
		public static IEnumerator FadeOutFromFadeOut() {
			// Polls once per fixed update; if no fade is running, the follow-up runs at once.
			while(FadeManager.IsFadingScreen_Out()) {
				global::DebugLogList.LogCutscene("Cutscene // waiting for screen fade out");
				yield return new WaitForFixedUpdate();
			}
			CutsceneManager.OnPlayableDirectorStopped_Suite();
		}
	}
}
