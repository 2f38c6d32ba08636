using System;
using System.Threading.Tasks;
using IFSCL;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL {
	public partial class ChapterManager : MonoBehaviour {
		/// <summary>
		/// Fire-and-forget async void: callers cannot await completion, and an exception thrown
		/// after the first await is not returned to the caller.
		/// </summary>
		public static async void CallStepAndWaitLoad (ChapterConfig _chapter, int stepNum, bool asDebug = false, bool autoFadeOut = true, FadeType _fadeType = FadeType.Dark) {
			bool isWaitingLoad;
			CallStep (_chapter, stepNum, asDebug, true, false);
			isWaitingLoad = true;
			while (isWaitingLoad) {
				// Registers a new callback on every pass until one fires, so several may be
				// pending at once.
				AssetsLoadWaiter.WaitLoadsAnd(delegate { isWaitingLoad = false; });
				await Task.Delay(1);
			}
			// Only story mode waits on the step's own loading flag; other modes fade in once
			// assets are loaded.
			while (VarG.gameMode == GameMode.Story
			       && stepContainers[currentStep].isLoadingStep)
				await Task.Delay(1);
			if (autoFadeOut) FadeManager.instance.DoFadeOut(_fadeType, 0.5f, null, 0f);
			await Task.Yield ();
		}
	}
}
