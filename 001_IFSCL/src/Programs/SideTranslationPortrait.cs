/*
 * Shows a linked warrior's portrait, fills a gauge each frame from its replika translation
 * countdown, and flags a low gauge.
 */
using UnityEngine;

namespace IFSCL.Programs {
    public class SideTranslationPortrait : MonoBehaviour {

        public UnityEngine.UI.Image facePortrait;
        public UnityEngine.UI.Image remainingTimeGauge;
        public LyokoGuerrier linkedLW;

        public GameObject warningState;

        public void Setup(LyokoGuerrier _lg, Sprite _sp) {
            linkedLW = _lg;
            // A null warrior hides the portrait and clears its sprite.
            if (_lg is null) {
                gameObject.SetActive(false);
                facePortrait.sprite = null;
            }
            else {
                gameObject.SetActive(true);

                facePortrait.sprite = _sp;
            }
        }

        public void Update() {
            if (linkedLW != null && linkedLW.IsTranslatedOnReplika() && linkedLW.replikaGuide != null && linkedLW.replikaGuide.translationCountdown != null) {
                remainingTimeGauge.fillAmount = linkedLW.replikaGuide.translationCountdown.GetSpanTimeSinceStartupPoint();
            }
            else {
                // Any missing link in the countdown chain reads as an empty gauge.
                remainingTimeGauge.fillAmount = 0f;
            }

            // A linked warrior that is not translated gets a zero gauge, so the warning shows then
            // too, as it does at 0.05.
            warningState.SetActive(linkedLW != null && remainingTimeGauge.fillAmount < .1f);
        }
    }
}
