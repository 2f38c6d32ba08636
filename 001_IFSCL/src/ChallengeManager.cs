/*
 * Plays a jingle once all challenges are reported complete, then waits in real time until no
 * restart, fade or cutscene is running, and offers to end the game as a win.
 */
using System.Collections;
using IFSCL.Cutscenes;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
	public class ChallengeManager : MonoBehaviour
	{
		public static ChallengeManager instance;

		public bool challengesCompleteCalled;

		private Coroutine callAllChallengesCompleteCC;

		public void Awake()
		{
			instance = this;
		}

		public void CallAllChallengesComplete()
		{
			if (this.challengesCompleteCalled)
			{
				return;
			}
			// The flag is set before the coroutine starts, so later calls return at once and the
			// offer never reappears, even if declined.
			this.challengesCompleteCalled = true;
			if (this.callAllChallengesCompleteCC != null)
			{
				return;
			}
			this.callAllChallengesCompleteCC = base.StartCoroutine(AllChallengesCompleteRoutine());
		}

		private static IEnumerator AllChallengesCompleteRoutine()
		{
			BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_SAVED);
			// Realtime waits keep counting when Time.timeScale is zero.
			yield return new WaitForSecondsRealtime(2f);
			while (RAZ.restarting || FadeManager.IsFadingScreen() || CutsceneManager.IsPlayingCutscene())
			{
				yield return new WaitForSecondsRealtime(0.1f);
			}
			PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "allChallengesCompleted_offer", () => Results.CallGameEnded("allChallengesCompleted", true, ResultType.Win), null, LocationProperty.none);
		}
	}
}
