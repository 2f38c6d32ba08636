/*
 * Fades the canvas group's alpha down to minFade and back, endlessly, at one random duration
 * picked once in Start.
 */
using UnityEngine;
using DG;
using DG.Tweening;

namespace LanvoVo
{
    public class AlphaInOut : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public float speedMin = 0.5f;
        public float speedMax = 1f;
        public float minFade = 0.05f;

        void Start()
        {
            if (canvasGroup)
            {
                // A loop count of -1 repeats forever, and SetUpdate(true) keeps the fade running
                // even when Time.timeScale is zero.
                canvasGroup.DOFade(minFade, Random.Range(speedMin, speedMax)).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
            }
        }
    }

}
