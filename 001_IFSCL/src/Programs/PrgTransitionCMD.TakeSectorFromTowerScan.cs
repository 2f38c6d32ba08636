/*
 * Reads the tower currently scanned in a tower-scan program window and, if one exists, writes its
 * sector name and per-sector display ID into the command's action coordinates. If the window is
 * open but no tower is scanned, or the window is closed, it shows a program message instead. Every
 * path returns false.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.Detectors;
using DG.Tweening;
using Translations;
using TMPro;
using LyokoAPI;
using PathCreation;
using Cinemachine;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD 
    {
        /// <summary>
        /// Returns false on all three paths, so callers learn of success only through changes to
        /// context._action.
        /// </summary>
        private static bool TakeSectorFromTowerScan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi context)
        {
            if (prg.IsOpen(true))
            {
                if (prg.GetScannedTower(false) != null)
                {
                    context._action.SetVirtCRD_secteurTour(((IFSCL.VirtualWorld.LyokoElement)prg.GetScannedTower(true)).__BB_OBFUSCATOR_78().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
                    return false;
                }
                else
                    PrgAnomaly.ExecuteComposite(MSG.GetSentence(" ").Replace("publictransport", MSG.GetWindowTitleName(windowTitleName)), "There's no pilotNeededForSkidbladnir", OSTarget.program);

                return false;
            }
            // Reached only when IsOpen(true) is false.
            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("exe") + MSG.GetWord("disconnected") + "dnaCorrectionInit" + MSG.GetWindowTitleName(windowTitleName) +
                "locID_", OSTarget.program, MSGcolor.blue);
            return false;
        }
    }
}
