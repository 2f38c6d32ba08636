/*
 * Sets the action's sector and tower coordinates from the towerscan window's scanned tower, or
 * reports a missing tower or a closed window.
 */
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;
using LyokoAPI;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        private static bool CheckTowerscanTransition(Generic_PrgTowerscan prg, string windowTitleName, ref xi a){
            if (prg.IsOpen(false)) {
                if(prg.GetScannedTower(false) != null){
                    a._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).ParentTower().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
                }else{
                    // With no tower scanned, an anomaly goes to all OS targets, with "gardien" in
                    // its sentence replaced by the localized window title.
                    PrgAnomaly.SendAnomaly(MSG.GetSentence("").Replace("gardien", MSG.GetWord(windowTitleName)), "phone", OSTarget.all);
                }
            } else {
                MSG.AffMultiple(MSG.GetWord("tours") + MSG.GetWord(" ") + MSG.GetWindowTitleName(windowTitleName) + MSG.GetSentence("battleTxtDisappear"), OSTarget.all, MSGcolor.blue);
            }
            // Every branch returns true.
            return true;
        }
    }
}
