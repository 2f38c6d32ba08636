/*
 * Drives a bubble-simulation panel: locating plays a beep, opens the target OS's virtual map when
 * it is closed and starts a research there, while the HP methods, called repeatedly, ease the
 * bar's fill toward a ratio or down to empty.
 */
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
			// Execution runs only when the map is closed, so an already open map is reused for the
			// research.
			if (!ProgramsF.GetAByOS<PrgVMap>(osTarget).IsOpen(false)) {
				ProgramsF.GetAByOS<PrgVMap>(osTarget).Execution(false, false);
			}
			ProgramsF.GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C("simbubble", true));
		}
		
        public void CloseFromAnim()
        {
            logicAction.CloseWin(false);
        }

        /// <summary>
        /// Moves the HP bar towards _hpDivision by 0.01 a frame, scaled by time scale, as
        /// FGenericBubblePrefab.DisplayHP does.
        /// </summary>
        public void DisplayHP(float _hpDivision)
        {
            if (hpBar.fillAmount > _hpDivision)
                hpBar.fillAmount -= 0.01f * Time.timeScale;
            else if (hpBar.fillAmount < _hpDivision)
                hpBar.fillAmount += 0.01f * Time.timeScale;
        }

        public void DisplayHP_NoRef()
        {
            // Below 0.04 the bar snaps to 0 instead of stepping, e.g. 0.035 becomes 0 rather than
            // 0.025.
            if (hpBar.fillAmount > 0.04f)
                hpBar.fillAmount -= 0.01f * Time.timeScale;
            else
                hpBar.fillAmount = 0;
        }
    }
}
