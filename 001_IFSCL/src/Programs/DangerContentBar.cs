/*
 * Drives a danger-level bar. UpdateDisplay shows either a live state, where the percentage text
 * and icon shade from green toward red and the animator loops "idleLoop", or a disabled grey "0%"
 * state that plays "greyedPulse". The bar's fill colour is kept in currentBarColor and applied
 * each frame by Update. Init fills in and hides the tooltip, which the pointer handlers then show
 * and hide.
 */
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs
{
    [Skip]
    public class DangerContentBar : MonoBehaviour
    {
        public Animator levelBarAnimator;
        public Image levelBar;
        public TextMeshProUGUI valueTXT;

        public CommonTooltip levelTooltip;
        
        public Color dangerBarGreen;
        public Color dangerBarRed;
        public Color disabledGrey;
        
        public Image levelIcon;

        /// <summary>
        /// While this stays white, Update leaves levelBar's colour unchanged.
        /// </summary>
        public Color currentBarColor = Color.white;

        public void OnEnterDangerLevelInfo()
        {
            levelTooltip.Display();
        }

        public void UpdateDisplay(bool minimalConditionMet, float defconValue)
        {
            if (minimalConditionMet)
            {
                if (levelBarAnimator.gameObject.activeInHierarchy)
                {
                    // Checking the state first stops every call from restarting the loop at time
                    // zero.
                    if (!levelBarAnimator.GetCurrentAnimatorStateInfo(0).IsName("idleLoop"))
                    {
                        levelBarAnimator.Play("idleLoop", -1, 0f);
                    }
                }

                // Truncates to one decimal: 42.87 becomes 428.7, floored to 428, shown as "42.8%".
                valueTXT.text = (Mathf.Floor(defconValue * 10f) / 10f).ToString() + "%";
                // defconValue is treated as 0–100, so 50 gives the midpoint colour; values outside
                // that range are clamped by Lerp.
                this.currentBarColor = Color.Lerp(dangerBarGreen, dangerBarRed, defconValue / 100f);
                // Copies the bar's current alpha so only the hue changes.
                this.currentBarColor.a = levelBar.color.a;
                valueTXT.color = Color.Lerp(dangerBarGreen, dangerBarRed, defconValue / 100f);
                levelIcon.color = valueTXT.color;
                return;
            }

            valueTXT.text = "0%";
            valueTXT.color = disabledGrey;
            levelIcon.color = disabledGrey;
            if (levelBarAnimator.gameObject.activeInHierarchy)
            {
                if (!levelBarAnimator.GetCurrentAnimatorStateInfo(0).IsName("greyedPulse"))
                {
                    levelBarAnimator.Play("greyedPulse", -1, 0f);
                }
            }
        }

        public void Update()
        {
            // A grey label marks the disabled state, so the bar keeps its last colour there.
            if (valueTXT.color != disabledGrey && currentBarColor != Color.white)
            {
                levelBar.color = currentBarColor;
            }
        }

        public void Init(string toolTipString)
        {
            levelTooltip.contenuTXT.text = MSG.GetTooltip(toolTipString);
            levelTooltip.gameObject.SetActive(false);
        }

        public void OnExitDangerLevelInfo()
        {
            levelTooltip.Hide(true);
        }
    }
}
