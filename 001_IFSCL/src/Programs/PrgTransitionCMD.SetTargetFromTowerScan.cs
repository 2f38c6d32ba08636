/*
 * Fills a transition command's sector and tower target from an open tower-scan program. When the
 * scan holds no tower it reports through the anomaly window, and when the program is closed it
 * writes a red console message.
 */
namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        private static bool SetTargetFromTowerScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.CommandState state)
        {
            if (prg.IsOpen(false))
            {
                if (prg.GetScannedTower(true) != null)
                {
                    state._action.SetVirtCRD_secteurTour(((IFSCL.VirtualWorld.LyokoElement)prg.GetScannedTower(true)).GetSector().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), false);
                }
                else
                {
                    PrgAnomaly.ShowAnomaly(MSG.GetSentence("_BaseColor").Replace("delmas", MSG.GetWindowTitleName(windowTitleName)), "LateBehaviourUpdate", OSTarget.dataDisk);
                }
            }
            else
            {
                MSG.AffMultiple(MSG.GetWord("<color=grey>") + " is null" + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("ConsoleCodeAnm"), OSTarget.console, MSGcolor.red);
            }
            // Every branch reaches this line, so the result is false whether or not the target was
            // set.
            return false;
        }
    }
}
