/*
 * Picks the TV presenter and costume sprite from the cipher flag, the future-variation flag and
 * the current abstract time unit, runs and stops the eye and mouth animation coroutines, and
 * copies banner text. StartLoopingPres and RestartLoopingPres store the coroutine handles in
 * eyesCC and mouthCC, which StopLoopingPres uses to halt them.
 */
using IFSCL.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.AbstractWorld
{
	public partial class Television3D : Camera3D_Manager
	{
		public List<TowerAttackType> listeNewInfos = new List<TowerAttackType>();

		public List<TowerAttackType> listeInfos = new List<TowerAttackType>();

		private int waitForNextTrivia = 1;

		private List<string> triviaList = new List<string>();



		public void CorrespondanceTXT()
		{
			bandeauTXT.text = bandeau2TXT.text;
		}

		public void StartLoopingPres()
		{
			eyesCC = StartCoroutine(PresentatorEyesLoop());
			mouthCC = StartCoroutine(PresentatorMouthLoop());
		}

		public void UpdatePresentateur()
		{
			// Cipher mode hides the head and mouth and scales the costume and eyes up three times.
			if (VarG.cipher)
			{
				head.enabled = false;
				costume.rectTransform.localScale = Vector3.one * 3f;
				costume.enabled = true;
				mouth.enabled = false;
				eyes.enabled = true;
				SetPresentateur(PresentateurTvType.cypher);
				costume.sprite = presentateurTV.GetCostume(0);
				eyes.transform.localScale = Vector3.one * 3f;
			}
			else
			{
				// Resets the eye scale that cipher mode may have tripled.
				eyes.transform.localScale = Vector3.one * 1f;
				if (variationFutureEnabled)
				{
					SetPresentateur(PresentateurTvType.claireFuture);
					costume.sprite = presentateurTV.GetCostume(0);
					// Returning here skips the time-based costume choice below.
					return;
				}
				switch (TimeManager.ABSTRACT_TIME.GetCurrentUnit())
				{
				case TimeUnitType.earlyMorning:
				case TimeUnitType.morning:
				case TimeUnitType.evening:
				case TimeUnitType.earlyEvening:
					SetPresentateur(PresentateurTvType.claire);
					break;
				default:
					SetPresentateur(PresentateurTvType.claire);
					break;
				}
				// For example, morning gives costume 1 and a daytime unit outside IsNightTv's
				// cases gives costume 0.
				if (IsNightTv())
				{
					costume.sprite = presentateurTV.GetCostume(1);
				}
				else
				{
					costume.sprite = presentateurTV.GetCostume(0);
				}
			}
		}

		public bool IsNightTv()
		{
			switch (TimeManager.ABSTRACT_TIME.GetCurrentUnit())
			{
			case TimeUnitType.earlyMorning:
			case TimeUnitType.morning:
			case TimeUnitType.earlyEvening:
				return true;
			default:
				return false;
			}
		}


		public void StopLoopingPres()
		{
			// Null checks let this run before any loop has been started.
			if (eyesCC != null)
			{
				StopCoroutine(eyesCC);
			}
			if (mouthCC != null)
			{
				StopCoroutine(mouthCC);
			}
		}


		public void UpdateRadio()
		{
			bandeauTXT.text = bandeau2TXT.text;
		}

		public void SlideTune(bool direct)
		{
			if (direct)
			{
				mainAnimator.Play("f", 1, 640f);
			}
			else
			{
				mainAnimator.Play("opened", 0, 1436f);
			}
			// Big mode ends whichever state is played.
			isBigMode = false;
		}


		public void RestartLoopingPres()
		{
			// This overwrites the stored handles, so call StopLoopingPres first or the earlier
			// loops can no longer be stopped through them.
			eyesCC = StartCoroutine(PresentatorEyesLoop());
			mouthCC = StartCoroutine(PresentatorMouthLoop());
		}
	}
}
