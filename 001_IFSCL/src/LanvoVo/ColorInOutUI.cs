/*
 * Pulses the color of a TextMeshProUGUI, an Image, or both on the same GameObject between colorA
 * and colorB with DOTween while the object is enabled. Enabling kills any earlier tween, snaps to
 * colorA and starts an endless back-and-forth tween. Disabling restores colorA and stops it.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace LanvoVo
{
    public class ColorInOutUI : MonoBehaviour
    {
        public Color colorA;
        public Color colorB;
        public float duration = 0.5f;
    
        private void OnEnable()
        {
            if (GetComponent<TextMeshProUGUI>()) {
                // Killing first keeps a repeat call, such as from Reset, from stacking a second
                // tween on the same color.
                GetComponent<TextMeshProUGUI>().DOKill();
                GetComponent<TextMeshProUGUI>().color = colorA;
                // A loop count of -1 with Yoyo repeats A to B to A forever. SetUpdate(true) keeps
                // it animating when Time.timeScale is 0.
                GetComponent<TextMeshProUGUI>().DOColor(colorB, duration).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
            }

            if (GetComponent<Image>()) {
                GetComponent<Image>().DOKill();
                GetComponent<Image>().color = colorA;
                GetComponent<Image>().DOColor(colorB, duration).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
            }
        }

        private void OnDisable()
        {
            if (GetComponent<Image>()) {
                GetComponent<Image>().color = colorA;
                GetComponent<Image>().DOKill();
            }

            if (GetComponent<TextMeshProUGUI>()) {
                GetComponent<TextMeshProUGUI>().color = colorA;
                GetComponent<TextMeshProUGUI>().DOKill();
            }
        }

        /// <summary>
        /// Restarts the pulse from colorA.
        /// </summary>
        public void Reset()
        {
            OnEnable();
        }
    }
}
