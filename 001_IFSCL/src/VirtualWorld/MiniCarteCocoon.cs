/*
 * Minimap card for a cocoon. Setup links the element, fills the title and art while the card is
 * briefly active, then hides the card but leaves its line shown. UpdateArt uses the grey sprite
 * and color at 0 HP and blue otherwise, and the line fades from that color to alphaColor. Clicking
 * the card only opens the future-only popup.
 */
using IFSCL.UI;
using TMPro;
using UnityEngine;

namespace IFSCL.VirtualWorld
{

    public class MiniCarteCocoon : MiniCarte
    {
        public TextMeshPro titleTXT;
        public VmapCocoon elementLink;

        public void Setup(VmapCocoon _element)
        {

            // The card is active only while the info and art are filled in, then hidden; the line
            // is turned on separately.
            gameObject.SetActive(true);
            elementLink = _element;
            linkedPoint = _element;

            UpdateInfo();
            UpdateArt();
            gameObject.SetActive(false);
            line.gameObject.SetActive(true);

        }
        public void UpdateInfo()
        {
            titleTXT.text =  MSG.GetWord("cocoon");

        }
        public void UpdateArt()
        {
            // Does nothing before Setup has linked an element.
            if (elementLink == null) return;

            GetComponent<SpriteRenderer>().color = Color.white;
            // Only an HP of exactly 0 shows grey; any other value, negative included, shows blue.
            if (elementLink.HP == 0)
            {
                opaqueColor = ColorParameterList.instance.LGuideColorGrey;
                GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "grey");
            } else
            {
                opaqueColor = ColorParameterList.instance.LGuideColorBlue;
                GetComponent<SpriteRenderer>().sprite = SpriteSheet.GetByName(DataLoader.miniCartes_sp, "blue");

            }
            // The line runs from the opaque state color at its start to alphaColor at its end.
            line.startColor = opaqueColor;
            line.endColor = alphaColor;
        }
        public void OnClick()
        {
            PopupManager.DisplayFutureOnlyPopup();
        }
    }
}
