/*
 * Shows a character's preview sprite framed in an assignment color, or a kankrelat preview in its
 * place. Show and ShowKankrelat activate the block and remember the last previewed character, so
 * the sprite is reloaded only when it changes; Hide resets that memory to none. The hover button
 * appears only for a character shown with Xana colors.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public class TowerScanEnergyzeBloc : MonoBehaviour
    {
        public Image lgPreview;

        public Color xanaColorAssign;
        public Color jeremieColorAssign;

        public Image colorAssigned;

        public GameObject hoverBtn;

        public Image adn;

        CharacterBase latestAssign;

        public void Show(LyokoGuerrier _LG, bool useXanaColors)
        {
            Debug.Log("TowerScanEnergyzeBloc - Show " + _LG.character);

            // Re-enabled here because ShowKankrelat turns it off.
            if(adn)
                adn.enabled = true;

            gameObject.SetActive(true);
            // Showing the same character twice in a row skips the sprite lookup.
            if (latestAssign != _LG.character)
            {
                latestAssign = _LG.character;
                lgPreview.sprite = GameSceneData.GetLwBodyMiniature(_LG); ;
            }
            if (useXanaColors)
            {
                colorAssigned.color = xanaColorAssign;
                hoverBtn.gameObject.SetActive(true);
            }
            else
            {
                colorAssigned.color = jeremieColorAssign;
                hoverBtn.gameObject.SetActive(false);
            }
        }

        public void ShowKankrelat()
        {
            gameObject.SetActive(true);
            if (latestAssign != CharacterBase.kaplan)
            {
                latestAssign = CharacterBase.kaplan;
                lgPreview.sprite = GameSceneData.instance.kankrelatBody;
                // Only hidden when switching to the kankrelat; repeated calls leave it unchanged.
                if (adn)
                    adn.enabled = false;
            }
            colorAssigned.color = xanaColorAssign;
            hoverBtn.gameObject.SetActive(false);
        }

        public void OnClick()
        {
            PopupManager.DisplayFutureOnlyPopup(TypePopup.indispoDexanatification, null, null);
        }

        public void Hide()
        {
            latestAssign = CharacterBase.none;
            gameObject.SetActive(false);
        }
    }
}
