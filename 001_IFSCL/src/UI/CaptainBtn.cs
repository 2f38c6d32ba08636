/*
 * Colors a captain toggle button and shows a localized captain label only while isCaptain is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace IFSCL.UI
{
    public class CaptainBtn : MonoBehaviour
    {
        public bool isCaptain = false;

        public Image img;
        public TextMeshProUGUI TXT;

        public void PaintAlreadyInSkid()
        {
            // Only the image changes here, so the label keeps whatever color an earlier paint call
            // gave it.
            img.color = new Color32(31, 135, 105, 160); 
        }

        public void PaintRed()
        {
            img.color = new Color32(155, 60, 60, 255);
            TXT.color = new Color32(255, 170, 150, 255); 
        }

        public void PaintDefaultColor()
        {
            img.color = new Color32(40, 100, 115, 255);
            TXT.color = new Color32(100, 200, 155, 255); 
        }

        public void PaintCaptainColor()
        {
            img.color = new Color32(31, 92, 135, 255);
            TXT.color = new Color32(180, 240, 255, 255); 
        }


        public void UpdateTXT()
        {
            if (isCaptain)
            {
                // A non-captain gets an empty label rather than a hidden one.
                TXT.text = MSG.GetWord("skidCaptain");
            }
            else
            {
                TXT.text = "";
            }
        }

        /// <summary>
        /// Changes the flag and the label only, without recoloring; callers pick a paint method
        /// separately.
        /// </summary>
        public void SetCaptainWithoutNotify(bool _isCaptain)
        {
            isCaptain = _isCaptain;
            UpdateTXT();
        }

        public void Setup(bool canShow,CharacterBase _character)
        {
            gameObject.SetActive(canShow);
        }
    }
}
