/*
 * Two static helpers read a tower-scan program window and, when it holds a scanned tower, write
 * that tower's sector name and per-sector ID into the action held by the ref argument. If the
 * window is closed or no tower is scanned, they send red or error messages that include the
 * window's title. Every path returns false. The second helper differs by passing true to
 * GetScannedTower and reading the sector through another accessor.
 */
using UnityEngine;
using System.Linq;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// Changes a only when the window is open and a scanned tower exists.
        /// </summary>
        private static bool ApplyScannedTowerCoords(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					// The window's display title replaces a placeholder in the message before it
					// is sent.
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_64("evirt").Replace("LockHoloscanPanel", MSG.GetWindowTitleName(windowTitleName)), "gardien", OSTarget.Error);
				}
			}
			else
			{
				MSG.AffMultiple(string.Concat(new string[]
				{
					"_",
					MSG.GetWindowTitleName(windowTitleName),
					"errorOnCombinedActivation",
					MSG.__BB_OBFUSCATOR_11("Engine.WaitForTargetFPSInMilliseconds")
				}), OSTarget.System, MSGcolor.red);
			}
			// False is returned even after a successful write.
			return false;
		}

        private static bool ApplyScannedTowerCoordsAlternate(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			if (prg.IsOpen(false))
			{
				// Each GetScannedTower call here passes true.
				if (prg.GetScannedTower(true) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).__BB_OBFUSCATOR_78().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
				}
				else
				{
					PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_64("list type ").Replace("RTSCAM follow: ", MSG.GetWindowTitleName(windowTitleName)), "hawfinch", OSTarget.Error);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(string.Concat(new string[]
				{
					"HasLyokoAtkOnce should be false",
					MSG.__BB_OBFUSCATOR_11("rebootCaused"),
					MSG.GetWindowTitleName(windowTitleName),
					MSG.__BB_OBFUSCATOR_43("tpsPointerFX_anim"),
					"common"
				}), OSTarget.System, MSGcolor.red);
			}
			return false;
		}
	}
}
