/*
 * Shows one vehicle's slot in one of three looks, chosen by UpdateStatus. A null vehicle or a
 * false IsMater hides the slot, undocked gives the red look, and docked gives the blue one. Both
 * visible looks recolor the gauge, fill or empty fakeTxt, set the icon's alpha and toggle the
 * background.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
    public class SkidPanel_NavskidItem : MonoBehaviour
    {
        public Image bg;
        public Image gauge;
        public Image icon;
        public Image  fakeTxt;
        public TextMeshProUGUI letterTXT;
        public void ShowUnDock()
        {
            gameObject.SetActive(true);
            // A scale of (1, -1, 1) flips the gauge vertically; ShowOn sets it back to one.
            gauge.transform.localScale = Vector3.one + Vector3.down * 2;
            // Skipping this when the gauge already holds the target color stops repeated calls
            // from flashing it white and restarting the tweens.
            if (gauge.color != new Color32(r: 230, g: 95, b: 110, a: 255))
            {
                // Outside play mode the final values are set directly rather than tweened.
                if (Application.isPlaying)
                {
                    gauge.color = Color.white;
                    gauge.DOColor(new Color32(r: 230, g: 95, b: 110, a: 255), 2);
                    fakeTxt.DOFillAmount(0, 1.5f);
                }
                else
                {
                    gauge.color = new Color32(r: 230, g: 95, b: 110, a: 255);
                    fakeTxt.fillAmount = 0;
                }
            }
            icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, 0.15f);
            bg.enabled = false;
        }
        public void ShowOn()
        {
            gameObject.SetActive(true);
            gauge.transform.localScale = Vector3.one;
            if (gauge.color != new Color32(r: 58, g: 165, b: 250, a: 255))
            {
                if (Application.isPlaying)
                {
                    gauge.color = Color.white;
                    gauge.DOColor(new Color32(r: 58, g: 165, b: 250, a: 255), 2);
                    fakeTxt.DOFillAmount(1, 1.5f);
                }
                else
                {
                    gauge.color = new Color32(r: 58, g: 165, b: 250, a: 255);
                    fakeTxt.fillAmount = 1;
                }
            }
            icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, 1f);
            bg.enabled = true;
        }
        public void UpdateStatus(SeaVehicle sv)
        {
            if (sv == null || !sv.IsMater())
            {
                ShowInexisting();
            }
            else if (!sv.IsDocked())
            {
                ShowUnDock();
            }
            else
            {
                ShowOn();
            }

            // The label is set even when the slot is hidden, with "navskid" removed, so "navskid2"
            // shows "2".
            if (sv != null)
                letterTXT.text = sv.GetNom().Replace("navskid","");
        }
        public void ShowInexisting()
        {
            gameObject.SetActive(false);
        }
    }
}
