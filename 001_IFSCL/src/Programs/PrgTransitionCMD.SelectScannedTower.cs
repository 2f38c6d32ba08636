/*
 * Five static helpers check whether a tower-scan program is open. If it holds a scanned tower,
 * they write that tower's territory name and per-sector display ID into the sector-tower
 * coordinates of a._action. With no scanned tower they report through PrgAnomaly, using a
 * looked-up sentence whose placeholder is replaced by the formatted window title. With the program
 * closed they print a blue message naming the window. The result does not depend on the branch
 * taken: two helpers return false and three return true.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// Sector variant: it queries IsOpen with true, reads the territory name through a
		/// different accessor from the other helpers, and returns false on every path.
		/// </summary>
		private static bool SelectScannedTowerSector(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			bool result;
			if (prg.IsOpen(true))
			{
				// A null result sends control to the anomaly report, so the coordinate setter runs
				// only when this check found a tower.
				if (prg.GetScannedTower(false) != null)
				{
					// The final argument is true here and in the composite, maze and step helpers;
					// the territory helper passes false.
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).__BB_OBFUSCATOR_78().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					// Replace swaps the placeholder in the sentence for the formatted window title
					// before the anomaly goes to all targets.
					PrgAnomaly.__BB_OBFUSCATOR_32(MSG.GetSentence("garageskid").Replace("incorrectValue", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "syncing", OSTarget.all);
				}
			}
			else
			{
				// The closed-program message joins the window title with fixed text and goes to
				// the main target only.
				MSG.AffMultiple(MSG.GetWindowTitleName(windowTitleName) + "corveesmaison" + MSG.__BB_OBFUSCATOR_11("cible") + "secondes", OSTarget.main, MSGcolor.blue);
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Composite variant: same flow as the sector helper, but it checks IsOpen(false) and
		/// returns true.
		/// </summary>
		private static bool SelectScannedTowerComposite(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			bool result;
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_64("\n").Replace("tlsSidePortrait_", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "continuum_ost_a_working_time_machine", OSTarget.all);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32("RecastGraphReseau" + MSG.GetWord("ResearchSubject assets failed to load.") + MSG.__BB_OBFUSCATOR_11("rampant") + MSG.__BB_OBFUSCATOR_70(windowTitleName), OSTarget.main, MSGcolor.blue);
			}
			result = true;
			return result;
		}

		private static bool SelectScannedTowerMaze(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			bool result;
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					// Unlike the composite helper, this anomaly is sent to the main target only.
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_64("#ECDEA3").Replace(" not found in Spritesheet ", MSG.__BB_OBFUSCATOR_70(windowTitleName)), " dévirtualisé par la chute dans le MAZE en fermeture", OSTarget.main);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32("es" + MSG.__BB_OBFUSCATOR_11("Look At PLAYER") + "--" + MSG.GetWindowTitleName(windowTitleName), OSTarget.main, MSGcolor.blue);
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Territory variant: its two GetScannedTower calls take the opposite boolean arguments
		/// from the other helpers, and it returns false.
		/// </summary>
		private static bool SelectScannedTowerTerritory(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			bool result;
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.GetSentence("_DissolveFrontiere").Replace("", MSG.__BB_OBFUSCATOR_70(windowTitleName)), " couldn't be found", OSTarget.main);
				}
			}
			else
			{
				// This closed-program message goes to all targets, while the sector, composite and
				// maze helpers send theirs to main.
				MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("pauseInstance couldn't be found") + "Asset for GameSceneData_DB failed to load." + "call/+(Silent)Items>>" + MSG.GetWindowTitleName(windowTitleName) + MSG.__BB_OBFUSCATOR_43(" // isPAUSEMENU: "), OSTarget.all, MSGcolor.blue);
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Step variant: it is the only helper whose null check calls GetScannedTower(true), and it
		/// returns true.
		/// </summary>
		private static bool SelectScannedTowerStep(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi a)
		{
			bool result;
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(true) != null)
				{
					a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
				}
				else
				{
					// The window title here is formatted with GetWindowTitleName, not the
					// formatter the other anomaly branches use.
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.GetSentence("seriema").Replace("indent", MSG.GetWindowTitleName(windowTitleName)), "TOUR_Etape3", OSTarget.main);
				}
			}
			else
			{
				MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("") + MSG.__BB_OBFUSCATOR_11("") + "" + MSG.GetWindowTitleName(windowTitleName), OSTarget.all, MSGcolor.blue);
			}
			result = true;
			return result;
		}
	}
}
