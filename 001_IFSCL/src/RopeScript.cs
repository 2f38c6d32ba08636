/*
 * Starts the rope animation only when the player has no specific action running. If the
 * destination differs from the player's cached location, it then fades to dark after fadeDelay
 * seconds and hands over to FadeToLoc.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL
{
	public class RopeScript : TeleportTransitioner
	{
		public GameObject posStart;
		[FormerlySerializedAs("jumpingRopeAction")]
		public RopeScriptElement ropeScriptElement;
		public float fadeDelay = 3f;

		public void OnClick(LocationProperty _locDestination, string objTarget)
		{
			if (RealPlayer.instance.specificAction == SpecificPlayerAction.none)
			{
				locDestination = _locDestination;
				target = objTarget;
				
				RealPlayer.OnSpecificActionStart (posStart.transform, SpecificPlayerAction.useRope, delegate	{
					ropeScriptElement.PlayDirector();
				});

				// A fadeDelay of 0 or less, or a destination equal to the current location, skips
				// the delayed fade and the FadeToLoc call.
				if (fadeDelay > 0f && locDestination != RealPlayerParametersV2.instance.GetLocationCached())
				{
					StartCoroutine(DelayFade());
				}
			}
		}

		IEnumerator DelayFade()
		{
			yield return new WaitForSeconds(fadeDelay);
			
			FadeManager.instance.DoFadeIn (FadeType.Dark, 1f, FadeToLoc);
		}
	}
}
