/*
 * Holds the discretion, inspiration and vitality meters so callers can refresh, reset or toggle
 * all three together, or fetch one of them by its UiMeterType.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI {
    public class UiMeterGroup : MonoBehaviour {

        public UiMeter discretionMeter;
        public UiMeter inspirationMeter;
        public UiMeter vitalityMeter;

        /// <summary>
        /// Each meter is reached through GetUiMeterByType, and all three types are mapped there, so
        /// none of these calls gets null.
        /// </summary>
        public void UpdateValues() {
            GetUiMeterByType(UiMeterType.Discretion).UpdateFromManager();
            GetUiMeterByType(UiMeterType.Inspiration).UpdateFromManager();
            GetUiMeterByType(UiMeterType.Vitality).UpdateFromManager();
        }

        public void ResetToDefault()
        {
            discretionMeter.gauge.HideRequest();
            inspirationMeter.gauge.HideRequest();
            vitalityMeter.gauge.HideRequest();
            // Each meter's gauge is hidden first, then the meter is shown only while its lock
            // constant is off.
            discretionMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.playerDiscretionLocked).IsOn());
            inspirationMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.playerInspirationLocked).IsOn());
            vitalityMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.playerVitalityLocked).IsOn());
        }

        public void SetAll(bool onOff) {
            // This turns whole GameObjects on or off, unlike ResetToDefault, which goes through
            // SetVisibility.
            inspirationMeter.gameObject.SetActive(onOff);
            vitalityMeter.gameObject.SetActive(onOff);
            discretionMeter.gameObject.SetActive(onOff);
        }

        public UiMeter GetUiMeterByType(UiMeterType meterType) {
            switch (meterType) {
                case UiMeterType.Discretion: return discretionMeter;
                case UiMeterType.Inspiration: return inspirationMeter;
                case UiMeterType.Vitality: return vitalityMeter;
            }

            // Only reached for a UiMeterType value outside the three cases above, so callers must
            // handle a null result.
            return null;
        }
    }
}
