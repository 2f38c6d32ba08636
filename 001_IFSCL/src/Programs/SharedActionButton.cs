/*
 * Switches an action button between a greyed, non-clickable look and an active look. SetGrey takes
 * its text colours from the shared ColorParameterList instance, toggles the background image and
 * the button's interactivity, and records the state in greyed.
 */
using DG.Tweening;
using LyokoAPI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public abstract class SharedActionButton : MonoBehaviour
    {
        public TextMeshProUGUI nameTXT;
        public TextMeshProUGUI costTXT;
        public Button btn;
        public Image bg;
        public bool greyed;

        /// <summary>
        /// The cost type is only read when enabling; a greyed button uses the same grey for both
        /// texts.
        /// </summary>
        public virtual void SetGrey(bool _onOff, BattleActionCostType costType)
        {
            if (_onOff)
            {
                nameTXT.color = ColorParameterList.instance.callActionBtn_greyTXT;
                costTXT.color = ColorParameterList.instance.callActionBtn_greyTXT;
                bg.enabled = false;
                btn.interactable = false;
                greyed = true;
            }
            else
            {
                nameTXT.color = ColorParameterList.instance.callActionBtn_blueTXT;
                // TEP costs get their own colour, and every other cost type falls back to the AP
                // colour.
                if (costType == BattleActionCostType.TEP)
                {
                    costTXT.color = ColorParameterList.instance.tepCost;
                }
                else
                {
                    costTXT.color = ColorParameterList.instance.apCost;
                }

                bg.enabled = true;
                btn.interactable = true;
                greyed = false;
            }
        }
    }
}
