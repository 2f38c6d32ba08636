/*
 * Draws a gauge whose base image shows the current fill and a second image marks the part just
 * lost. Each DiffCheck sets the new fill and places the loss segment at its end, and calls are
 * ignored while that segment shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace IFSCL.UI
{
    public class FillGaugeWithDiff : MonoBehaviour
    {
        public Image baseFill;
        public RectTransform baseFill_RT;
        public Image differenceFill;
        public RectTransform differenceFill_RT;
        public float previousFillValue = 1;
        public float diff;

        // Start is called before the first frame update
        void Start()
        {
            differenceFill.gameObject.SetActive(false);
        }

        public void DiffCheck(float _newValue, float gaugeMax)
        {
            // New values are dropped, not queued, while the loss segment is visible.
            if (differenceFill.gameObject.activeSelf)
                return;

            previousFillValue = baseFill.fillAmount;
            baseFill.fillAmount = _newValue / gaugeMax;
            diff = previousFillValue - baseFill.fillAmount;
            differenceFill.fillAmount = diff;
            // For example, a drop from 0.8 to 0.5 gives diff 0.3, and the segment starts at x plus
            // half the width, where the new fill ends.
            differenceFill_RT.anchoredPosition = new Vector2(baseFill_RT.anchoredPosition.x + baseFill_RT.rect.width * baseFill.fillAmount, baseFill_RT.anchoredPosition.y);

            // Only a drop shows the segment; a rise or no change leaves it hidden.
            if (diff > 0)
                differenceFill.gameObject.SetActive(true);
        }
    }
}
