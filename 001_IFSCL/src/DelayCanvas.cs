/*
 * On start, fills the text from MSG.GetSentence, then fades the canvas group in over 0.5 s after
 * originalDelay seconds, and out over 2 s after a further 2 s.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class DelayCanvas : Displayable
    {
        public float originalDelay = 1f;
        public TextMeshProUGUI txtContent;

        public string sentenceToTranslate;

        private void Start()
        {
            txtContent.text = MSG.GetSentence(sentenceToTranslate);
            GetComponent<CanvasGroup>().alpha = 0;
            // Stops any tweens already running on the group so they cannot compete with this fade.
            GetComponent<CanvasGroup>().DOKill();
            GetComponent<CanvasGroup>().DOFade(1, .5f).SetDelay(originalDelay).OnComplete(()=>
            {
                GetComponent<CanvasGroup>().DOFade(0, 2).SetDelay(2);
            });
        }
    }
}
