/*
 * Shows a point total as text out of nine and as a row of images, filling the first totalValue
 * slots and emptying the rest, either instantly or with a highlight flash that fades to the empty
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class TranslationPointsCounter : MonoBehaviour
    {
        public Image[] points;
        public Color colorFull;
        public Color colorEmpty;
        public Color colorHL;
        public Color colorDamage;
        public bool hidePointsWhenEmpty;
        public TextMeshProUGUI valueTXT;

        public void UpdateDisplay(int totalValue, bool direct)
        {
            int i = 0;
            valueTXT.text = totalValue + "/9";
            foreach (Image p in points)
            {
                if (p)
                {
                    // The first call completes a running highlight tween, whose OnComplete starts
                    // the fade tween, and the second call completes that fade.
                    p.DOKill(true);
                    p.DOKill(true);
                    // With totalValue 3, slots 0–2 are filled and slot 3 onward are emptied.
                    if (i >= totalValue || totalValue == 0)
                    {
                        if (direct)
                            p.color = colorEmpty;
                        else
                        {
                            // Only slots not already empty flash, and SetUpdate(true) keeps the
                            // tweens running while time is scaled.
                            if (p.color != colorEmpty) p.DOColor(colorHL, 0.4f).SetUpdate(true).OnComplete(() => p.DOColor(colorEmpty, 0.5f).SetUpdate(true));
                        }

                        if (hidePointsWhenEmpty)
                            p.gameObject.SetActive(false);
                        else
                            p.gameObject.SetActive(true);
                    }
                    else
                    {
                        p.color = colorFull;
                        p.gameObject.SetActive(true);
                    }
                }

                // Null slots still advance the index, so filling follows array positions.
                i++;
            }
        }
    }

}
