/*
 * Short warning popup: Display sets the text when a text field exists, fades the canvas group in
 * over 0.5 s, holds for 0.5 s and fades out over 0.5 s.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class PopupSubWarn : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public TextMeshProUGUI TXTcontent;
        public void Start()
        {
            canvasGroup.alpha = 0;
        }

        public void Display(string _txt)
        {
            if (TXTcontent)
                TXTcontent.text = _txt;
            // Killing earlier tweens on the canvas group lets a new message restart the fade.
            // SetUpdate(true) runs the fades on unscaled time, so they also play while the game is
            // paused.
            DOTween.Kill(canvasGroup);
            canvasGroup.DOFade(1, 0.5f).SetUpdate(true).OnComplete(() => canvasGroup.DOFade(0, 0.5f).SetUpdate(true).SetDelay(0.5f));
        }
    }
}
