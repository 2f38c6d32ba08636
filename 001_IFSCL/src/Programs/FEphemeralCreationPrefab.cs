/*
 * Draws the health display of a linked VirtualCore. Update calls UpdateGauges every frame, which
 * reads the core's two shield values and its core value. It turns each shield icon red at zero,
 * slides bar RectTransforms between fixed x positions, and sets fill amounts and red-to-green
 * colours from each value's ratio to its maximum. GetCurrentHP_totalNormalized sums the three
 * values over the summed maxima and drives the total bar, its colour and the percentage text.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs
{
    public class FEphemeralCreationPrefab : FContentPrefab
    {
        public TextMeshProUGUI lifeBarTotalTextField;
        public Image shieldImage_0;
        public Image shieldImage_1;

        public Sprite blueShield_Sprite;
        public Sprite redShield_Sprite;

        public Image lifeBarTotal;
        public Image lifeBarShield_0;
        public Image lifeBarShield_1;
        public Image lifeBarCore;
        public Image core_Bar;
        public Image total_Bar;
        public CanvasGroup damageGradients;

        public VirtualCore linkedCore;

        public Color colorGreen;
        public Color colorRed;

        public RectTransform shield0_Bar_RectT;
        public RectTransform shield1_Bar_RectT;
        public RectTransform core_Bar_RectT;
        public RectTransform total_Bar_RectT;

        /// <summary>
        /// Running every frame lets the display follow any change to the core's values with no
        /// event wiring.
        /// </summary>
        void Update()
        {
            UpdateGauges();
        }

        void UpdateGauges()
        {
            // Without a linked core there is nothing to read, so the gauges keep whatever they
            // last showed.
            if (linkedCore == null) { return; }
            if (linkedCore.shieldA_Hp == 0)
            {
                    shieldImage_0.overrideSprite = redShield_Sprite;
            }
            else
            {
                shieldImage_0.overrideSprite = blueShield_Sprite;

            }
            if (linkedCore.shieldB_Hp == 0)
            {
                    shieldImage_1.overrideSprite = redShield_Sprite;

            }
            else
            {
                shieldImage_1.overrideSprite = blueShield_Sprite;

            }
            // Mathf.Lerp maps a ratio of 0 to x = +45.80 and 1 to x = -46.20, clamping outside
            // that range; a shield at half its maximum sits at 45.80 - 92 * 0.5 = -0.2.
            shield0_Bar_RectT.anchoredPosition = new Vector2(
                   Mathf.Lerp(+45.80f, -46.20f, linkedCore.shieldA_Hp / VirtualCore.shield_HpMAX_A_BASE), 0);
            shield1_Bar_RectT.anchoredPosition = new Vector2(
                 Mathf.Lerp(+45.80f, -46.20f, linkedCore.shieldB_Hp / VirtualCore.shield_HpMAX_B), 0);
            core_Bar_RectT.anchoredPosition = new Vector2(
                    Mathf.Lerp(+45.80f, -46.20f, linkedCore.core_Hp / VirtualCore.core_HpMAX) , 0);

            // The total bar uses its own wider range, +63.70 to -63.90, driven by the combined
            // ratio with the static maxima.
            total_Bar_RectT.anchoredPosition = new Vector2(
                Mathf.Lerp(+63.70f, -63.90f, GetCurrentHP_totalNormalized(true)), 0);


            lifeBarShield_0.color = Color.Lerp(colorRed, colorGreen, linkedCore.shieldA_Hp / VirtualCore.shield_HpMAX_A_BASE);
            lifeBarShield_0.fillAmount = (linkedCore.shieldA_Hp/ VirtualCore.shield_HpMAX_A_BASE);

            lifeBarShield_1.color = Color.Lerp(colorRed, colorGreen, linkedCore.shieldB_Hp / VirtualCore.shield_HpMAX_B);
            lifeBarShield_1.fillAmount = (linkedCore.shieldB_Hp / VirtualCore.shield_HpMAX_B);

            lifeBarCore.color = Color.Lerp(colorRed, colorGreen, linkedCore.core_Hp / VirtualCore.core_HpMAX);
            // When the combined ratio is exactly zero, the core fill is forced to 0 regardless of
            // the core ratio.
            if (GetCurrentHP_totalNormalized(true) == 0)
            {
                lifeBarCore.fillAmount = (0);
            }
            else
            {
                lifeBarCore.fillAmount = (linkedCore.core_Hp / VirtualCore.core_HpMAX );
            }

            lifeBarTotal.color = Color.Lerp(colorRed, colorGreen, (GetCurrentHP_totalNormalized(true)));
            lifeBarTotal.fillAmount = (GetCurrentHP_totalNormalized(true));
            
            // FloorToInt truncates, so a ratio of 0.996 becomes 99 and displays as "099 %"; the
            // 000 format pads to three digits.
            lifeBarTotalTextField.text = string.Format("{0:000} %", Mathf.FloorToInt(GetCurrentHP_totalNormalized(true) * 100f));
        }

        /// <summary>
        /// withBASE picks the shield A maximum in the denominator: the static
        /// VirtualCore.shield_HpMAX_A_BASE, or the linked core's own shield_HpMAX_A. The shield B
        /// and core maxima are always the static ones. Example: values 50, 50 and 100 over maxima
        /// 100, 100 and 200 give 200 / 400 = 0.5.
        /// </summary>
        public float GetCurrentHP_totalNormalized(bool withBASE)
        {
            if (withBASE)
            {
                return ((linkedCore.shieldA_Hp + linkedCore.shieldB_Hp + linkedCore.core_Hp) / (VirtualCore.shield_HpMAX_A_BASE + VirtualCore.shield_HpMAX_B + VirtualCore.core_HpMAX));
            }
            else
            {
                return ((linkedCore.shieldA_Hp + linkedCore.shieldB_Hp + linkedCore.core_Hp) / (linkedCore.shield_HpMAX_A  + VirtualCore.shield_HpMAX_B + VirtualCore.core_HpMAX));
            }
        }

        public void DBG_Damage()
        {
            linkedCore.DoDamage(20f, false);
        }

        /// <summary>
        /// With no linked core this returns the sum of the static maxima. With one, it sums the
        /// three per-part ratios, so each part at its maximum gives 3.
        /// </summary>
        public float GetTotal()
        {
            if (!linkedCore)
            {
                return (VirtualCore.shield_HpMAX_A_BASE + VirtualCore.shield_HpMAX_B + VirtualCore.core_HpMAX);
            }
            else
            {
                return ((linkedCore.shieldA_Hp / linkedCore.shield_HpMAX_A) + (linkedCore.shieldB_Hp / VirtualCore.shield_HpMAX_B) + (linkedCore.core_Hp / VirtualCore.core_HpMAX));
            }
        }
    }
}
