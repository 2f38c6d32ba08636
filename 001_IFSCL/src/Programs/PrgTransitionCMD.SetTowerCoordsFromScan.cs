/*
 * Copies the sector name and per-sector ID of a tower-scan program's scanned tower into
 * a._action's coordinates, or reports through MSG and PrgAnomaly when the program is closed or
 * holds no tower. Both methods share this path, differing in call arguments and message colour.
 */
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// Returns false on every path, so callers see the outcome only through a._action or the
		/// messages.
		/// </summary>
		private static bool SetTowerCoordsFromOpenScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(false) != null)
				{
					// Territory name and displayable ID come from separate GetScannedTower calls.
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), false);
				}
				else
				{
					// The window title replaces placeholder text in the fetched message.
					PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("vmap.").Replace("clothesFuture", MSG.GetWindowTitleName(windowTitleName)), "OnHullOrShield_Changed", OSTarget.__BB_OBFUSCATOR_12);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(string.Concat(new string[]{"aelita", MSG.__BB_OBFUSCATOR_11("trying tower attack on tower of ID -1, targetted LG doesn't have the right univID proximity"), MSG.__BB_OBFUSCATOR_70(windowTitleName), "cartescann - doEmptyAnm", MSG.__BB_OBFUSCATOR_43("\nwt. road: ")}), OSTarget.__BB_OBFUSCATOR_12, MSGcolor.blue);
			}
			return false;
		}
		private static bool SetTowerCoordsFromScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_64("sMapWorld_Destroying").Replace("Awake", MSG.GetWindowTitleName(windowTitleName)), "', cannot play '", OSTarget.__BB_OBFUSCATOR_12);
				}
			}
			else
			{
				// Closed program: reported in red here, blue in the first variant.
				MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("letter") + MSG.__BB_OBFUSCATOR_70(windowTitleName) + "ID: {0:00}, " + "[X]" + MSG.__BB_OBFUSCATOR_43("SetupSkidBtn"), OSTarget.__BB_OBFUSCATOR_12, MSGcolor.red);
			}
			return false;
		}
	}
}
