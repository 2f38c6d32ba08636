/*
 * Fills a legend row for a factory element type. The two ammunition types show a shared
 * not-available text with the icon hidden. Any other type looks up its title under its own name,
 * its description under the name plus "DESCR", and uses its sprite at index 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.AbstractWorld
{
    public class LegendFactoryElementBloc : MonoBehaviour
    {
        public Image icon;
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI descrTXT;

        public void SetValues(ElementTypes _t)
        {
            switch (_t)
            {
                case ElementTypes.skidsAmmunition:
                case ElementTypes.torpedoAmmunition:
                    titleTXT.text = MSG.GetWord("RK_NotAvailable");
                    descrTXT.text = MSG.GetSentence("RK_NotAvailableDESCR");
                    icon.sprite = null;
                    icon.enabled = false;
                    break;
                default:
                    titleTXT.text = MSG.GetWord(_t.ToString());
                    descrTXT.text = MSG.GetSentence(_t + "DESCR");
                    icon.sprite = ReplikaFactoryElement.GetSprite_ByElementType(_t, 0);
                    icon.enabled = true;
                    break;
            }
        }
    }
}
