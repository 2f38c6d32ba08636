using System.Threading.Tasks;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using IFSCL.UI;
using UnityEngine.Events;

namespace IFSCL
{
	public partial class ChapterManager : MonoBehaviour
	{
		#region Start engines
		/// <summary>
		/// Call the specified chapter. (Use this if you want to call the chapter from another scene)
		/// </summary>
		public static async void CallChapterFromOtherScene(ChapterConfig _chapter, int stepNum = 1, bool asDebug = false, bool autoFadeOut = false, FadeType _fadeType = default(FadeType))
		{
			// Starts the step before any waiting, so the loading it triggers is what the loops
			// below wait on; the two trailing false flags are passed regardless of the caller's
			// arguments.
			ChapterManager.CallStep(_chapter, stepNum, asDebug, false, false);
			bool isWaitingLoad = true;
			// wait for load
			while (isWaitingLoad)
			{
				// Registers a callback on every pass until one fires; the flag only clears from
				// inside the callback.
				AssetsLoadWaiter.WaitForLoad(delegate
	{
		isWaitingLoad = false;
	});
				await Task.Delay(1);
			}
			// Only custom game mode also waits for the current step container to finish loading.
			while (VarG.gameMode == GameMode.Custom && stepContainers[currentStep].isLoadingStep)
				await Task.Delay(1);
			if (autoFadeOut)
				FadeManager.instance.FadeOut(_fadeType, 400f, null, 1360f);
			// make sure we are at chapter's start (granularity of 1msec)
			await Task.Yield();
		}
		#endregion
	}
}
