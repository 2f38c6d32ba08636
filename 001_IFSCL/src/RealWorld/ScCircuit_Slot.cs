/*
 * Shows one circuit in a slot: its sprite and name, or an empty slot for ScConfigNames.None. The
 * tint comes from ScStatus3D colours, where damaged beats the Mk4 check, which beats the normal
 * working colour.
 */
using IFSCL.AbstractWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public class ScCircuit_Slot : MonoBehaviour
    {
        public TextMeshProUGUI circuitTXT;
        public Image circuitImage;

        public void SetItem(ScConfigNames _scCircuit = ScConfigNames.None, bool isDamaged = false) 
        {
            // None clears the sprite, hides the image and blanks the label. The colour below is
            // still set on the hidden image.
            if (_scCircuit == ScConfigNames.None)
            {
                this.circuitImage.sprite = null;
                this.circuitImage.enabled = false;
                this.circuitTXT.text = "";
            }
            else
            {
                this.circuitImage.sprite = ScStatus3D.Instance.GetCircuit_Sprite(_scCircuit.ToString());
                this.circuitImage.enabled = true;
                this.circuitTXT.text = _scCircuit.ToString();
            }
            if(isDamaged)
            {
                this.circuitImage.color = ScStatus3D.Instance.color_CircuitDamaged;
            }
            else if (_scCircuit.ToString().Contains("Mk4"))
            {
                this.circuitImage.color = ScStatus3D.Instance.color_CircuitWorkingMk4;
            }
            else
            {
                this.circuitImage.color = ScStatus3D.Instance.color_CircuitWorking;
            }
        }


    }
}
