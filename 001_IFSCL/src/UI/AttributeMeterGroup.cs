/*
 * Groups the discretion, inspiration and vitality meters so callers can show, hide, refresh or
 * preview them together, looking each one up by AttributeType. ResetToDefault shows only the
 * meters whose story lock constant is off. ShowOrHideRequest previews pending changes on each
 * meter's gauge.
 */
using IFSCL.Database;
using UnityEngine;


namespace IFSCL.UI
{
    public class AttributeMeterGroup : MonoBehaviour
    {
        public AttributeMeter discretionMeter;
        public AttributeMeter inspirationMeter;
        public AttributeMeter vitalityMeter;
        public CanvasGroup canvasGroup;

        /// <summary>
        /// Returns null for any AttributeType other than the three handled, so callers such as
        /// UpdateValues must only pass those.
        /// </summary>
        public AttributeMeter GetMeterByType(AttributeType meterType)
        {
            switch (meterType)
            {

                case AttributeType.Discretion:
                    return discretionMeter;

                case AttributeType.Inspiration:
                    return inspirationMeter;

                case AttributeType.Vitality:
                    return vitalityMeter;

            }

            return null;
        }

        /// <summary>
        /// Toggles the meters' GameObjects, unlike SetAllVisibility, which goes through each
        /// meter's own SetVisibility.
        /// </summary>
        public void SetAll(bool onOff)
        {
            inspirationMeter.gameObject.SetActive(onOff);
            vitalityMeter.gameObject.SetActive(onOff);
            discretionMeter.gameObject.SetActive(onOff);
        }

        public void SetAllVisibility(bool onOff)
        {
            inspirationMeter.SetVisibility(onOff);
            vitalityMeter.SetVisibility(onOff);
            discretionMeter.SetVisibility(onOff);
        }

        public void UpdateValues()
        {
            GetMeterByType(AttributeType.Discretion).UpdateFromManager();
            GetMeterByType(AttributeType.Inspiration).UpdateFromManager();
            GetMeterByType(AttributeType.Vitality).UpdateFromManager();
        }

        public void SetInteractable(bool onOff)
        {
            canvasGroup.interactable = onOff;
        }

        /// <summary>
        /// Clears any pending preview on each gauge first, then shows a meter only when its lock
        /// constant is off.
        /// </summary>
        public void ResetToDefault()
        {
            discretionMeter.gauge.HideRequest();
            inspirationMeter.gauge.HideRequest();
            vitalityMeter.gauge.HideRequest();

            discretionMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.attributeDiscretionLocked).IsOn());
            inspirationMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.attributeInspirationLocked).IsOn());
            vitalityMeter.SetVisibility(!StoryConstantList.GetREF(StoryConstantType.attributeVitalityLocked).IsOn());
        }

        /// <summary>
        /// Values are scaled by 1/8 before reaching the gauge, and the flag marks a decrease. For
        /// example, discretion -4 gives ShowOrHideRequest(-0.5, true), and 0 gives (0, false).
        /// </summary>
        public void ShowOrHideRequest(float discretion, float inspi, float vitality)
        {
            discretionMeter.gauge.ShowOrHideRequest(discretion / 8, discretion < 0);
            inspirationMeter.gauge.ShowOrHideRequest(inspi / 8, inspi < 0);
            vitalityMeter.gauge.ShowOrHideRequest(vitality / 8, vitality < 0);
        }
    }
}
