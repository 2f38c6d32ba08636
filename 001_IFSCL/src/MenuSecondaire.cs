/*
 * Shows or hides a secondary menu panel, either instantly or with DOTween by filling its image
 * while sliding it between x 133 (hidden) and x -77 (shown) over PrgComCarte.menuAnimSpeed.
 */
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class MenuSecondaire : MonoBehaviour
    {
        public void affichage(bool withAnim = true)
        {
            gameObject.SetActive(true);
            if (withAnim)
            {
                // Jumps to the hidden position first so the slide-in always runs from x 133 to x
                // -77.
                GetComponent<RectTransform>().anchoredPosition = new Vector2(133, -46);
                GetComponent<Image>().DOFillAmount(1, PrgComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
                GetComponent<RectTransform>().DOAnchorPos(new Vector2(-77, -46), PrgComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine);
            }
            else
            {
                GetComponent<Image>().fillAmount = 1;
                GetComponent<RectTransform>().anchoredPosition = new Vector2(-77, -46);
            }
        }

        public void desaffichage(bool withAnim = true)
        {
            if (withAnim)
            {

                // Activated so the fill and slide tweens can play even if the panel was inactive.
                gameObject.SetActive(true);
                GetComponent<Image>().DOFillAmount(0, PrgComCarte.menuAnimSpeed).SetEase(Ease.InOutSine);
                GetComponent<RectTransform>().DOAnchorPos(new Vector2(133, -46), PrgComCarte.menuAnimSpeed, true).SetEase(Ease.InOutSine);
            }
            else
            {
                // The instant hide leaves the position as it was; the next show sets it again.
                GetComponent<Image>().fillAmount = 0;
                gameObject.SetActive(false);
            }
        }
    }
}
