/*
 * Fades its CanvasGroup in from zero over half a second after originalDelay seconds. Two seconds
 * after that fade ends, it fades back out over two seconds. OnValidate is overridden with an empty
 * body.
 */
using DG.Tweening;
using IFSCL.Database;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class DelaySyntheDisplayable : Displayable
    {
        public float originalDelay = 1f;
        public TranslateText txt;
        
        void Start()
        {
            GetComponent<CanvasGroup>().alpha = 0f;
            GetComponent<CanvasGroup>().DOKill();

            GetComponent<CanvasGroup>().DOFade(1f, 0.5f).SetDelay(originalDelay).OnComplete(() =>
            {
                GetComponent<CanvasGroup>().DOFade(0f, 2f).SetDelay(2f);
            });
            
        }

        public override void OnValidate()
        {
        }
    }
}
