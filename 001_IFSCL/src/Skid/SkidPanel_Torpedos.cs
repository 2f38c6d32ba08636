/*
 * Shows the torpedo count on this panel by passing it to the torpedo display and writing it as a
 * zero-padded number in the text field.
 */
using IFSCL;
using TMPro;
using UnityEngine;

namespace IFSCL.Skid
{
    public class SkidPanel_Torpedos : SkidPanel
    {
        [SerializeField]
        public TorpedoDisplay torpedoDisplay;
        [SerializeField]
        public TextMeshProUGUI totalTorpedoTXT;

        public void OnTorpedoUpdate(int _torpedos, bool _direct = false)
        {
            torpedoDisplay.OnTorpedoUpdate(_torpedos, _direct);
            // The format pads to at least two digits, so 7 shows as "07", while 120 stays "120".
            totalTorpedoTXT.text = string.Format("{0:00}", _torpedos);
        }

        public override void SetupPanel(SkidModule _skidModule)
        {
            base.SetupPanel(_skidModule);
        }
    }
}
