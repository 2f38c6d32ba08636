/*
 * Drives one attribute gauge in the UI. It shows "level/max" text, feeds the gauge a fill ratio
 * and a colour for its type, and can be dimmed through its canvas group. When help is allowed, a
 * click opens the attributes help page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using TMPro;

namespace IFSCL.UI
{
    public sealed class AttributeMeter : MonoBehaviour
    {
        public AttributeType meterType;
        [FormerlySerializedAs("contentTXT")]
        public TextMeshProUGUI contentTxt;
        [FormerlySerializedAs("titleTXT")]
        public TextMeshProUGUI titleTxt;
        public GameObject helpBtn;
        public UiMeterGauge gauge;
        public CanvasGroup canvasGroup;
        public bool allowHelpClick;

        public void Awake()
        {
            // The help button starts hidden unless allowHelpClick is set. SetVisibility later
            // shows it only when the meter is visible and help is allowed.
            helpBtn.SetActive(allowHelpClick);
        }

        public void SetVisibility(bool onOff)
        {
            // A missing canvas group is reported, but the gauge fill and help button are still
            // updated below.
            if (canvasGroup == null)
            {
                MSG.AffCriticalInfo("can't find canvasGroup of attributeMeter");
            }
            else if (onOff)
            {
                canvasGroup.alpha = 1;
            }
            else
            {
                canvasGroup.alpha = 0.2f;
            }
            gauge.stepFill.enabled = onOff;
            helpBtn.SetActive(onOff && allowHelpClick);
        }

        public void UpdateFromManager()
        {
            // Casts the attribute type to the meter type by its underlying value and reads that
            // manager's level, so the two enums have to correspond.
            UpdateFromManager(UiMeterManager.GetManager((UiMeterType)meterType).currentLevel, UiMeterManager.maxLevel);
        }

        public void UpdateFromManager(float level, float maxLevel)
        {
            //MAJ DU TXT
            titleTxt.text = level + "/" + maxLevel;
            
            //MAJ DES SEGMENTS
            gauge.Init((UiMeterType)meterType);
            gauge.DoUpdate(RealWorld.ColorParameterList.instance.GetUiMeterActiveColor(meterType), level / maxLevel, level / maxLevel, false);
        }

        public void OnClick()
        {
            ReadmeOverlay.TrySwitchDisplay(ReadmeCallOrigin.objectiveBar_toHelp, false);
            ReadmeOverlay.Instance.SelectCategory(ReadmeCat.attributesGauges);
        }
    }
}
