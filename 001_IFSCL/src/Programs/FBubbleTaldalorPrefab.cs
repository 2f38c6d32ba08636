/*
 * Content bubble with hpBar and hpEnergy images whose locate button plays a bip, opens the target
 * OS's PrgVMap if closed, then starts its research with CRDManager.C("taldalor", true).
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.VirtualWorld;


namespace IFSCL.Programs
{
    public class FBubbleTaldalorPrefab : FContentPrefab
    {
        public Image hpBar;
        public Image hpEnergy;

        public void CloseFromAnim()
        {
            logicAction.CloseWin(false);
        }
        public void BTN_locateHopper()
        {
            this.PlayOneShot(BanqueSonore.instance.data.locateBip);
            // The map is opened only when closed, so StartResearch always runs on an open map.
            bool flag = !ProgramsF.GetAByOS<PrgVMap>(osTarget).IsOpen(false);
            if (flag)
            {
                ProgramsF.GetAByOS<PrgVMap>(osTarget).Execution(false, false);
            }
            ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C("taldalor", true));
        }
    }
}
