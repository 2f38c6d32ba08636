/*
 * Side portrait for one linked fighter. Setup shows or hides the portrait, and each frame the
 * gauge follows the fighter's translation countdown while the fighter is translated on a Replika.
 */
using UnityEngine;
using UnityEngine.UI;
using LanvoVo;
using TMPro;

namespace IFSCL.Programs
{
    public class SidePortraitsTLS : MonoBehaviour
    {
        public Image facePortrait;
        public Image remainingTimeGauge;

        public LyokoGuerrier linkedLW;
        public GameObject warningState;
        public void Setup(LyokoGuerrier _lg, Sprite _sp)
        {
            linkedLW = _lg;
            // A null fighter hides the portrait and clears its sprite. Update then keeps the gauge
            // at 0 and the warning off.
            if(_lg == null)
            {
                gameObject.SetActive(false);
                facePortrait.sprite = null;
                return;
            }
            gameObject.SetActive(true);
            facePortrait.sprite = _sp;
        }

        public void Update()
        {
            if(linkedLW!=null && linkedLW.IsTranslatedOnReplika()
               && linkedLW.replikaGuide != null
               && linkedLW.replikaGuide.translationCountdown != null)
            {
                remainingTimeGauge.fillAmount = linkedLW.replikaGuide.translationCountdown.GetSpanTimeSinceStartupPoint();
            }else
            {
                remainingTimeGauge.fillAmount = 0f;
            }

            // The warning shows whenever a fighter is linked and the gauge is below 0.1, which
            // includes the 0 used when no countdown applies.
            warningState.SetActive(linkedLW != null && remainingTimeGauge.fillAmount < 0.1f);            
        }

    }
}
