/*
 * Opens a hatch and moves the player: a click stores the destination and target, puts the player
 * into the open-hatch action, then a coroutine plays sounds, opens the element and fades to dark
 * before the inherited teleport. The fade goes ahead only if the player is still in that action
 * after the waits.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.RealWorld;
using UnityEngine.Events;

namespace IFSCL
{

	public class HatchScript : TeleportTransitioner
	{
		public GameObject posStart;



		public float hatchDelay = 1;
		/// <summary>
		/// Jump to an hatch
		/// </summary>
		public void OnClick(LocationProperty _locDestination, string objTarget)
		{
			// Clicks are ignored while the player is already in any specific action.
			if (RealPlayerParametersV2.instance.specificAction != SpecificPlayerAction.none)
				return;
			locDestination = _locDestination;
			target = objTarget;

			RealPlayerParametersV2.OnSpecificActionStart(posStart.transform, SpecificPlayerAction.openHatch);

			StartCoroutine(DelayFade());
		}

		public override void FadeToLoc()
		{
			// The hatch element is closed again before the base transition runs.
			GetComponent<InteractiveElement>().Close(true);
			base.FadeToLoc();
		}

		public IEnumerator DelayFade()
		{
			yield return new WaitForSeconds(hatchDelay);

			BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.manholeUse, 0.8f);

			GetComponent<InteractiveElement>().Open(false);

			yield return new WaitForSeconds(0.5f);

			// Checked after hatchDelay plus 0.5 seconds (1.5 by default); if the action changed
			// meanwhile, no fade or teleport happens.
			if (RealPlayerParametersV2.instance && RealPlayerParametersV2.instance.specificAction == SpecificPlayerAction.openHatch)
			{
				FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, () => FadeToLoc());
				yield return new WaitForSeconds(0.5f);

				BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.ladderTransition, 0.4f);

				yield break;
			}

			Debug.Log("openingHatch fade cancelled");
		}
	}
}
