/*
 * Plays a locate sound, opens the PrgVMap program for osTarget when it is closed, then starts a
 * research with the value from CRDManager.C; CloseFromAnim closes the bubble's window.
 */
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FBubbleJeremyPrefab : FContentPrefab
    {
		public Image hpBar;
		public Image hpEnergy;
		public void BTN_locateHopper()
		{
			this.PlayOneShot(BanqueSonore.instance.data.locateBip);
			// Execution runs only when the map is not already open, so StartResearch follows on a
			// map that was asked to open.
			if (!ProgramsF.GetAByOS<PrgVMap>(osTarget).IsOpen(false))
			{
				ProgramsF.GetAByOS<PrgVMap>(osTarget).Execution(false, false);
			}
			ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C("jeremy", true));
		}
		public void CloseFromAnim()
		{
			base.logicAction.CloseWin(false);
		}
	}
}
