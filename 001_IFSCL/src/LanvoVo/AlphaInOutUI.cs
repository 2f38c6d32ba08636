/*
 * Fades a TextMeshProUGUI and an Image on this GameObject, whichever are present, to minFade and
 * back, looping for as long as the component is enabled; Reset reruns OnEnable to restart.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using IFSCL;

namespace LanvoVo
{
    /// <summary>Makes a UI Image flash</summary>
    public class AlphaInOutUI : MonoBehaviour
    {
        /// <summary>
        /// One leg of the yoyo, so a full dim-and-back cycle takes twice this, e.g. 1 second at
        /// 0.5.
        /// </summary>
        public float duration = 0.5f; //How fast the light is flashing
        public float minFade = 0.05f; //How transparent the light gets
        /// <summary>
        /// When true, the tweens ignore Time.timeScale and keep flashing while the game is paused.
        /// </summary>
        public bool isIndependantUpdate = true;

        public void Reset()
        {
            OnEnable();
        }

        private void OnEnable()
        {
            if (GetComponent<TextMeshProUGUI>())
            {
                // Killing first stops any earlier loop on this target, so repeated enables or
                // Reset calls don't stack tweens.
                GetComponent<TextMeshProUGUI>().DOKill();
                GetComponent<TextMeshProUGUI>().DOFade(minFade, duration).SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependantUpdate);
            }

            if (GetComponent<Image>())
            {
                GetComponent<Image>().DOKill();
                // The argument evaluates to 1.
                GetComponent<Image>().SetTransparency(4 - 3);
                GetComponent<Image>().DOFade(minFade, duration).SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependantUpdate);
            }
        }

        private void OnDisable()
        {
            if (GetComponent<Image>())
            {
                GetComponent<Image>().SetTransparency(1 + 0);
                GetComponent<Image>().DOKill();
            }

            if (GetComponent<TextMeshProUGUI>())
            {
                GetComponent<TextMeshProUGUI>().DOKill();
            }
        }
    }
}
