/*
 * Types a five-character crypto code into a text field, one character every 0.2 seconds, then
 * reports completion to Skidbladnir.instance.OnCryptoSmashEnded. Each frame, the matching
 * PrgSeaSensors window closes if IsMater or IsReadyToEnterHubOrWorld returns false. Only one
 * typing coroutine is tracked, in enterCryptoCC: starting another stops the previous one, and
 * cancelling stops it without clearing the text.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace IFSCL.Programs
{
    public class FSeaSensorsPrefab : FContentPrefab
    {
        public Animator animator;
        public Text codeTXT;
        public ZoomGrid zoomGrid;
		
		/// <summary>
		/// Shared by both start methods and CancelCryptoCode. It is never reset to null, so it
		/// keeps the last handle.
		/// </summary>
		private Coroutine enterCryptoCC;

		public void ClearTXT()
		{
			codeTXT.text = "";
		}

		public void ResetAnims()
		{
			animator.SetBool("cryptoCompleted", false);
			animator.SetBool("cryptoStarted", false);
			// Replays the appear clip from normalized time 0 on the base layer, even if it is
			// already showing.
			animator.Play("SeaSensorsAppear", animator.GetLayerIndex("Base Layer"), 0f);
		}

		public void Start()
		{
			ClearTXT();
		}

        public void Update()
        {
			// The close check runs only after all programs have loaded, while this window is open.
			if (ProgramsF.allPrgLoaded && logicAction.IsOpen(true) && Skidbladnir.instance != null)
			{
				if (!Skidbladnir.instance.IsMater() || !Skidbladnir.instance.IsReadyToEnterHubOrWorld())
				{
					ProgramsF.GetAByOS<PrgSeaSensors>(OSTarget.SC).CloseWin(false);
				}
			}
        }

		IEnumerator EnterCryptoCode(Supercalculateur _sc)
		{
			// Requires cryptocode to have at least five characters, or Substring throws and the
			// callback is never reached.
			codeTXT.text = _sc.cryptocode.Substring(0,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _sc.cryptocode.Substring(1,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _sc.cryptocode.Substring(2,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _sc.cryptocode.Substring(3,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _sc.cryptocode.Substring(4,1);
			yield return new WaitForSeconds(0.2f);
			// Skipped if CancelCryptoCode or a restart stops the coroutine first.
			Skidbladnir.instance.OnCryptoSmashEnded(_sc);
		}
		IEnumerator EnterCryptoCode(SupercalculateurHub _hub)
		{
			codeTXT.text = _hub.cryptocode.Substring(0,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _hub.cryptocode.Substring(1,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _hub.cryptocode.Substring(2,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _hub.cryptocode.Substring(3,1);
			yield return new WaitForSeconds(0.2f);
			codeTXT.text += _hub.cryptocode.Substring(4,1);
			yield return new WaitForSeconds(0.2f);
			Skidbladnir.instance.OnCryptoSmashEnded(_hub);
		}

		public void StartEnterCryptoCode(Supercalculateur _sc)
		{
			if(enterCryptoCC != null)
				StopCoroutine(enterCryptoCC);
			enterCryptoCC = StartCoroutine(EnterCryptoCode(_sc));
		}
		public void StartEnterCryptoCode(SupercalculateurHub _hub)
		{
			if(enterCryptoCC != null)
				StopCoroutine(enterCryptoCC);
			enterCryptoCC = StartCoroutine(EnterCryptoCode(_hub));
		}

		public void CancelCryptoCode()
		{
			if(enterCryptoCC != null)
				StopCoroutine(enterCryptoCC);
		}
    }
}
