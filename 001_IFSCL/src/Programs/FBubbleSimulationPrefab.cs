using IFSCL.VirtualWorld;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.UI;
using Translations;

namespace IFSCL.Programs
{
    public class FBubbleSimulationPrefab : FContentPrefab
    {        
        public Image hpBar;
        public Image hpEnergy;

		public void BTN_locate() {
			PlayOneShot(BanqueSonore.instance.data.locateBip);
			// The map is opened only when not already open, so a repeat click restarts the search
			// without reopening the window.
			if (!ProgramsF.GetAByOS<PrgVMap>(osTarget).IsOpen(false)) {
				ProgramsF.GetAByOS<PrgVMap>(osTarget).Execution(false, false);
			}
			ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C("simbubble", true));
		}
		
        public void CloseFromAnim()
        {
            logicAction.CloseWin(false);
        }
    }
}
