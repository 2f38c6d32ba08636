/*
 * Shows a one-time tip the first time the VMap camera starts following a target. Init subscribes
 * to OnBeginFollow only while the profile flag is unset. Show fades the tip in and starts Wait.
 * Wait polls every 0.1 s until the follow target is cleared, then fades the tip out, sets the flag
 * and unsubscribes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using RTSCam;
using UnityEngine;

namespace IFSCL.UI
{
	
	public class LearningInsideWindow_VMap : MonoBehaviour
	{
		public void Init(RtsCamera _rtsCam)
		{
			this.rtsCam = _rtsCam;
			if (SavedProfileOptions.tutoVmapDeselect_DisplayedOnce.ToBool() == false)
			{
				this.rtsCam.OnBeginFollow += new Action<Transform>(this.Show);
			}
			base.gameObject.SetActive(false);
		}

		
		private void Show(Transform followTransform)
		{
			// Following the object named localisateurCRD never triggers the tip.
			if (followTransform.name == "localisateurCRD")
			{
				return;
			}
			Debug.Log("followTransform " + followTransform.gameObject.name);
			// If the flag is already set or the tip is already showing, the handler only
			// unsubscribes itself.
			if (SavedProfileOptions.tutoVmapDeselect_DisplayedOnce.ToBool() || base.gameObject.activeSelf)
			{
				this.rtsCam.OnBeginFollow -= new Action<Transform>(this.Show);
				return;
			}
			base.gameObject.SetActive(true);
			this.canvasGroup.alpha = 0f;
			this.canvasGroup.DOFade(1f, 1f).SetUpdate(true);
			base.StartCoroutine(this.Wait());
		}

		
		public IEnumerator Wait()
		{
			while (VmapCam.instance.rtsCam._followTarget != null)
			{
				yield return new WaitForSeconds(0.1f);
			}
			yield return new WaitForSeconds(0.1f);
			this.canvasGroup.DOFade(0f, 1f).SetUpdate(true).OnComplete(delegate
			{
				base.gameObject.SetActive(false);
			});
			SavedProfileOptions.tutoVmapDeselect_DisplayedOnce.SetValue(1);
			this.rtsCam.OnBeginFollow -= new Action<Transform>(this.Show);
			yield break;
		}

		
		public CanvasGroup canvasGroup;

		
		public RtsCamera rtsCam;
	}
}
