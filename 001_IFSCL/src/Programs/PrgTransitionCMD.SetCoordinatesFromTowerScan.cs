/*
 * Two static helpers set a command's virtual coordinates from a tower-scan program. If the program
 * is open and holds a scanned tower, they pass that tower's territory name and per-sector ID to
 * the command's action. Otherwise they show a message naming the window. The two helpers differ in
 * the flags they pass, in the messages they show and in their return value, which is constant in
 * each.
 */
using UnityEngine;


namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        static bool TrySetCoordinatesFromTowerScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi command)
        {
            if (prg.IsOpen(true))
            {
                if (prg.GetScannedTower(true) != null)
                {
                    // The territory name comes from GetScannedTower(false), while the null check
                    // and the ID both use GetScannedTower(true).
                    command._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
                }
                else
                {
                    PrgAnomaly.__BB_OBFUSCATOR_32(MSG.GetSentence("erreurCoord").Replace("tabAnmIdle", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "{0:00}", OSTarget.External);
                }
            }
            else
            {
                MSGcolor mSGColor = MSGcolor.red;
                // Slot 4 stays null, and string.Concat treats null as empty, so the five other
                // pieces are joined with no separator.
                string[] key = new string[] { MSG.GetWord("Hide MiniPopCard"), "elevator", null, null, null, null };
                key[2] = MSG.GetWindowTitleName(windowTitleName);
                key[3] = "Waiting for characters to be loaded";
                key[5] = MSG.__BB_OBFUSCATOR_11("Task_LOAD - List VideoDiaryFiles");
                MSG.AffMultiple(string.Concat(key), OSTarget.Both, mSGColor);
            }
            // Returns false on every path, so the result doesn't say whether coordinates were set.
            return false;
        }

        static bool SetCoordinatesFromTowerScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi command)
        {
            if (prg.IsOpen(false))
            {
                if (prg.GetScannedTower(true) != null)
                {
                    command._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), false);
                }
                else
                {
                    PrgAnomaly.ExecuteComposite(MSG.GetSentence("indispoTourX").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.Both);
                }
            }
            else
            {
                MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("deactivated"), OSTarget.Both, MSGcolor.blue);
            }
            // Returns true even when only the unavailable message was shown.
            return true;
        }
    }
}
