/*
 * Shows a loading page whose mask fills over half a second while a coroutine raises a progress bar
 * by random steps every 0.1 seconds. Once the bar reaches full, the page fades out and the
 * callback passed to ShowDelegate runs.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs.Web
{
	public class WebPageLoading : WebPage
	{
		public delegate void AnimCompletingDelegate();

		public Image mask;

		public CanvasGroup canvasGroup;

		public Image loadFill;

		public event AnimCompletingDelegate newEvent;

		public void ShowDelegate(AnimCompletingDelegate _delegate = null)
		{
			// Plain assignment replaces any earlier subscribers, so only this callback fires when
			// loading ends.
			this.newEvent = _delegate;
			this.ShowFromCall();
			// Killing running tweens stops an unfinished fade-out from deactivating the page
			// mid-load.
			this.canvasGroup.DOKill();
			this.canvasGroup.alpha = 1f;
			this.mask.DOKill();
			this.mask.fillAmount = 0f;
			this.mask.DOFillAmount(1f, 0.5f);
			StartCoroutine(WaitLoad());
		}

		public override void Hide(bool _direct)
		{
			if (_direct)
			{
				this.mask.fillAmount = 0f;
				this.canvasGroup.alpha = 0f;
				base.gameObject.SetActive(false);
			}
			else
			{
				this.mask.fillAmount = 1f;
				this.canvasGroup.alpha = 1f;
				this.canvasGroup.DOFade(0f, 0.5f).OnComplete(delegate
				{
					base.gameObject.SetActive(false);
				});
			}
		}

		public override void SetSkin(WebPageSkin _skin, Color _baseColor)
		{
			this.loadFill.color = _baseColor;
		}

		public IEnumerator WaitLoad()
		{
			float wait = 0f;
			while (wait < 1f)
			{
				// Steps of 0.05 to 0.2 mean about 5 to 20 steps reach 1, and the last step may
				// overshoot 1.
				wait += Mathf.Clamp(UnityEngine.Random.Range(0.05f, 0.2f), 0f, 1f);
				// Completing the previous tween snaps the bar to its last target, so each new fill
				// starts there.
				this.loadFill.DOComplete();
				this.loadFill.DOFillAmount(wait, 0.1f);
				yield return new WaitForSeconds(0.1f);
			}
			Hide(false);
			if (this.newEvent != null)
			{
				this.newEvent();
			}
		}
	}
}
