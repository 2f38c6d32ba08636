/*
 * Shows a notification for a meter change: after the base message is shown, the title texts are
 * blanked and hidden, a signed change line is written, and the gauge animates from the previous
 * fill to the new value.
 */
using UnityEngine;
using TMPro;

namespace IFSCL.UI
{
    /// <summary>
    /// Example of a central notifier that handles UiMeter
    /// </summary>
    public class CentralNotifierUiMeter : CentralNotifier
    {
        public UiMeterGauge uiMeterGauge;//ref to our UiMeterGauge

        public void Show(string titleTxt, int valueChange, UiMeterType meterType, float newValueAmount, float previousFillAmount)
        {
            Show(titleTxt, valueChange.ToString());
            // Runs after the base Show, so the title fields end up empty and hidden and only the
            // objective line carries the text.
            titleTXT.text = "";
            titleTXT_HL.text = "";
            titleTXT.gameObject.SetActive(false);
            titleTXT_HL.gameObject.SetActive(false);
            // A change of -3 with title "xp" gives "XP - 3"; zero falls to the else branch and
            // gives "XP - 0".
            if (valueChange > 0) { objectiveLineTXT.text = titleTxt.ToUpper() + " + " + valueChange; }
            else { objectiveLineTXT.text = titleTxt.ToUpper() + " - " + (valueChange * -1); }

            // Initialized for this meter type before animating it.
            uiMeterGauge.Init(meterType);
            uiMeterGauge.DoUpdate(ColorParameterList.instance.GetUiMeterActiveColor(meterType), previousFillAmount, newValueAmount, true);
        }
    }
}
