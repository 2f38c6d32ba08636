/*
 * Fades a translated message in over 0.5 s after originalDelay seconds, holds it for 2 s, then
 * fades it out over 2 s. With the default delay of 1 s it is fully gone 5.5 s after Start.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
	public class DelayCanvas : Displayable
	{
		private void Start()
		{
			this.txtContent.text = MSG.GetSentence(this.sentenceToTranslate);
			base.GetComponent<CanvasGroup>().alpha = 0f;
			base.GetComponent<CanvasGroup>().DOKill(false);
			base.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).SetDelay(this.originalDelay).OnComplete(delegate
			{
				base.GetComponent<CanvasGroup>().DOFade(0f, 2f).SetDelay(2f);
			});
		}

		
		public float originalDelay = 1f;

		
		public TextMeshProUGUI txtContent;

		
		public string sentenceToTranslate;
	}
}
