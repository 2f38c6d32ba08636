/*
 * Shows a scanned tower's sector for a console command. When the scan program is open and holds a
 * tower, its sector name and per-sector ID are passed to the command's action. Otherwise a console
 * or red local message naming the window is shown instead.
 */
#region UnityEngine

using IFSCL.VirtualWorld;
using UnityEngine;

#endregion

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        #region PRIVATE METHODS

        /// <summary>
        /// Returns false on every path, so callers get the same result whether coordinates were set
        /// or a message was shown.
        /// </summary>
        private static bool DisplayScannedTowerSector(Generic_PrgTowerscan prg, string windowTitleName, ref CommandContext a)
        {
            if (prg.IsOpen(true))
            {
                // The tower is fetched again for the sector and the ID instead of being held in a
                // local, so each call must return the same tower.
                if (prg.GetScannedTower(false) != null)
                {
                    a._action.SetVirtCRD_secteurTour(((LyokoElement)prg.GetScannedTower(false)).GetSector().GetNom(),
                                                     prg.GetScannedTower(false).GetDisplayableID_perSector(),
                                                     true);
                }
                else
                {
                    // The window title replaces the placeholder token before the sentence goes to
                    // the console.
                    PrgAnomaly.ExecuteComposite(MSG.GetSentence("WaitOneYield").Replace(
                                                    "agrandImpo", MSG.GetWindowTitleName(windowTitleName)),
                                                "player", OSTarget.Console);
                }
            }
            else
            {
                MSG.AffMultiple(
                                MSG.GetWord(
                                              "battleCollide with missing opposant, cancelling...") +
                                " corresponding tile target: " + MSG.GetWindowTitleName(windowTitleName) + " " +
                                MSG.GetWord("readme") + " tour", OSTarget.Local, MSGcolor.red);
            }

            return false;
        }

        #endregion
    }
}
