using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace IFSCL
{
    public class LegendFactoryElementBloc : MonoBehaviour
    {
        public Image icon;
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI descrTXT;

        /// <summary>
        /// Fills one legend entry from an element type, and the enum name serves as the text lookup
        /// key.
        /// </summary>
        public void SetValues(ElementTypes _t)
        {
            switch (_t)
            {
                // These two types share a placeholder title and description and show no icon.
                case ElementTypes.RK_OtherA:
                case ElementTypes.RK_OtherB:
                    titleTXT.text = MSG.GetWord("RK_NotAvailable");
                    descrTXT.text = MSG.GetSentence("RK_NotAvailableDESCR");
                    icon.sprite = null;
                    // Hiding the Image keeps it from drawing a blank box when it has no sprite.
                    icon.enabled = false;
                    break;
                default:
                    titleTXT.text = MSG.GetWord(_t.ToString());
                    // For example, a type named X reads its title under "X" and its description
                    // under "XDESCR".
                    descrTXT.text = MSG.GetSentence(_t.ToString() + "DESCR");
                    icon.sprite = AbstractWorld.ReplikaFactoryElement.GetSprite_ByElementType(_t, 0);
                    // The icon is turned back on because the same bloc may have been hidden
                    // earlier by the placeholder case.
                    icon.enabled = true;
                    break;
            }
        }
    }
}
