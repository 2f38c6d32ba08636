/*
 * Shows or hides this object depending on whether any cutscene, sequence, overlay or screen fade
 * is active; OnFadeIn only hides it.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.UI
{
	public class NotificationZone : MonoBehaviour
	{
		public void OnFadeIn()
		{
			if (base.gameObject.activeSelf)
			{
				base.gameObject.SetActive(false);
			}
		}

		public void UpdateVisibility(bool forceVisible = false)
		{
			// Forcing skips every check; otherwise one active screen is enough to hide the zone.
			if (forceVisible || (!CutsceneManager.IsPlayingCutscene() && !KnockOutSequence.IsPlaying() && !HolovisSequence.IsDisplayed() && !RealWorldCanvas.instance.realGainOverlay.IsDisplayed() && !EyeCatchScreen.IsDisplayed() && !ShopSequence.IsDisplayed() && !SocialSequence.IsDisplayed() && !DiaryWritingSequence.IsDisplayed() && !FadeManager.IsFadingScreen()))
			{
				if (!base.gameObject.activeSelf)
				{
					base.gameObject.SetActive(true);
					// Runs only when the zone goes from hidden to shown, and only if the side
					// notification manager exists.
					if ((bool)SideNotifManager.instance)
					{
						SideNotifManager.instance.OnAppear();
					}
				}
			}
			else if (base.gameObject.activeSelf)
			{
				base.gameObject.SetActive(false);
			}
		}
	}
}
