/*
 * Two helpers copy the sector name and per-sector tower ID of a towerscan program's scanned tower
 * into the transition command held in TransitionLocals. Each first checks that the program is
 * open, then that a tower was scanned; if either check fails, it sends a message to an OS target
 * instead. The Continue variant always returns true and the Stop variant always returns false,
 * whatever branch runs.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace IFSCL.Programs
{

    public partial class PrgTransitionCMD
    {
		public struct TransitionLocals
		{
			/// <summary>
			/// Dereferenced only when a scanned tower exists, so it must be non-null by then.
			/// </summary>
			public PrgTransitionCMD _action;
		}

		private static bool SetSectorFromTowerscanAndContinue(Generic_PrgTowerscan prg, string windowTitleName, ref TransitionLocals locals)
		{
			if (prg.IsOpen(true))
			{
				if ((Object)prg.GetScannedTower(false) != (Object)null)
				{
					locals._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					// No tower was scanned: the message names the window title passed in.
					PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_64("instances").Replace("START SLOW UPDATE CC", MSG.GetWindowTitleName(windowTitleName)), "<line-indent=29>", OSTarget.Secondary);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("unconscious_") + "END", OSTarget.Secondary, MSGcolor.blue);
			}
			// True is returned even after a failure message, so a caller reads this as the
			// Continue variant rather than as success.
			return true;
		}

		private static bool SetSectorFromTowerscanAndStop(Generic_PrgTowerscan prg, string windowTitleName, ref TransitionLocals locals)
		{
			if (prg.IsOpen(false))
			{
				if ((Object)prg.GetScannedTower(false) != (Object)null)
				{
					locals._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_64("$").Replace("FOUND ", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "razEnergieNeeder", OSTarget.Primary);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("playableDirector not found for ") + "isNotUsingSurfaceTower" + "teamMissionPosNoSkidDESCR", OSTarget.Primary, MSGcolor.blue);
			}
			// False is returned in every branch, including after coordinates are set.
			return false;
		}
	}
}
