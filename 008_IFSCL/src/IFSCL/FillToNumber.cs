/*
 * Shows an Image's fill amount as a whole-number percentage every frame, and SetFillValue sets
 * that fill.
 */
using IFSCL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class FillToNumber : MonoBehaviour
    {
        public Image fill;
        [SerializeField] TextMeshProUGUI TXT;
        public string suffix = "%";

        void Update()
        {

            if (TXT != null)
                TXT.text = ((int)(fill.fillAmount * 100)).ToString() + suffix;
        }

        public void SetFillValue(float a)
        {
            fill.fillAmount = a;
        }
    }
}
