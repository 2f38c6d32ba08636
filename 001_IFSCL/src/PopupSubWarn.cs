/*
 * Shows a warning text by fading its canvas group in over half a second, then out after a
 * half-second pause, on unscaled time so game pauses don't stall it.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace IFSCL
{
    public class PopupSubWarn : MonoBehaviour
    {
        public CanvasGroup canvasGroup;

        public TextMeshProUGUI TXTcontent;

        public void Display(string _txt)
        {
            // Stopping running tweens first lets a new message restart the fade instead of
            // competing with an earlier fade-out.
            canvasGroup.DOKill();
            TXTcontent.text = _txt;
            canvasGroup.DOFade(1f, 0.5f).SetUpdate(isIndependentUpdate: true).OnComplete(FadeOutAfterDelay);
        }

        public void Start()
        {
            canvasGroup.alpha = 0f;
        }

        private void FadeOutAfterDelay()
        {
            canvasGroup.DOFade(0f, 0.5f).SetUpdate(isIndependentUpdate: true).SetDelay(0.5f);
        }
    }
}
