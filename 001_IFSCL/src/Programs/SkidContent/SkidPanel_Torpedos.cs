/*
 * Skid module panel for torpedoes. It forwards each count change to the TorpedoDisplay and writes
 * the count as text with at least two digits.
 */
using IFSCL.Skid;
using UnityEngine.Events;
using TMPro;
namespace IFSCL.Programs.SkidContent
{
    public class SkidPanel_Torpedos : SkidPanel
    {

        //Variables du setup
        public TorpedoDisplay torpedoDisplay;
        public TextMeshProUGUI totalTorpedoTXT;



        public override void SetupPanel(SkidModule _skidModule, UnityAction _onPanelEnabled_Prg, UnityAction _onPanelDisabled_Prg, UnityAction _onPanelRepairStarted_Prg, UnityAction _onPanelDamaged_Prg, UnityAction _onPanelRepairCompleted_Prg)
        {
            base.SetupPanel(_skidModule, _onPanelEnabled_Prg, _onPanelDisabled_Prg, _onPanelRepairStarted_Prg, _onPanelDamaged_Prg, _onPanelRepairCompleted_Prg);
        }
        /// <summary>
        /// Keeps the module in skRef as well as handing it to the base constructor.
        /// </summary>
        public SkidPanel_Torpedos(SkModule skModule) : base(skModule)
        {
            skRef = skModule;
        }


        /// <summary>
        /// _direct is passed unchanged to the display. The text pads to two digits, so 5 shows "05"
        /// while 120 stays "120".
        /// </summary>
        public void OnTorpedoUpdate(int _torpedos, bool _direct = false)
        {
            torpedoDisplay.OnTorpedoUpdate(_torpedos, _direct);
            totalTorpedoTXT.text = string.Format("{0:00}", _torpedos);

        }
    }
}
