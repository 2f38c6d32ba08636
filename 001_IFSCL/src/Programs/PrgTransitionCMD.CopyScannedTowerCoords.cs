/*
 * Copies the sector name and per-sector display ID of a tower-scan program's scanned tower into
 * the ref transition's _action through SetVirtCRD_secteurTour. Each variant first checks that the
 * program is open, then that a scanned tower exists, and otherwise reports a message built with
 * the window title. The variants differ in the booleans passed to IsOpen, GetScannedTower and
 * SetVirtCRD_secteurTour, and in how the sector name is read.
 */
using UnityEngine;

namespace IFSCL.Programs {
    public partial class PrgTransitionCMD {
        /// <summary>
        /// Reads both the name and the ID through GetScannedTower(true) and passes false as the
        /// last argument to SetVirtCRD_secteurTour.
        /// </summary>
        static bool CopyScannedTowerCoords(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi transition) {
            if (prg.IsOpen(true)) {
                if (prg.GetScannedTower(true) != null) {
                    transition._action.SetVirtCRD_secteurTour(prg.GetScannedTower(true).GetTerritoire().GetNom(), prg.GetScannedTower(true).GetDisplayableID_perSector(), false);
                }
                else {
                    // With no scanned tower, Replace splices the window title into a looked-up
                    // message before it is reported.
                    PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("overboard").Replace(" n'a pas pour contrevoix ", MSG.GetWindowTitleName(windowTitleName)), " potentially already loaded", OSTarget.ShellInteraction);
                }
            }
            else {
                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("fruiteater") + "F" + "montagne" + MSG.GetWord("fireback") + MSG.GetWindowTitleName(windowTitleName), OSTarget.ShellInteraction, MSGcolor.blue);
            }
            // Every branch reaches this return, so the result is false whether or not the
            // coordinates were set.
            return false;
        }

        static bool CopyScannedTowerCoordsMixed(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi transition) {
            if (prg.IsOpen(true)) {
                if (prg.GetScannedTower(true) != null) {
                    // The sector name comes from GetScannedTower(false), while the null check and
                    // the ID use GetScannedTower(true); the last argument is true.
                    transition._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(),
                                                     prg.GetScannedTower(true).GetDisplayableID_perSector(), true);
                }
                else {
                    PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("ulrich").Replace("MouseLook set to TRUE", MSG.GetWindowTitleName(windowTitleName)),
                                                  "cannot find lookAt component on characterModel", OSTarget.ShellInteraction);
                }
            }
            else {
                MSG.__BB_OBFUSCATOR_32(")" + MSG.GetWord("k") + MSG.__BB_OBFUSCATOR_11("masterc") + MSG.__BB_OBFUSCATOR_70(windowTitleName) + " ", OSTarget.ShellInteraction, MSGcolor.blue);
            }
            return false;
        }

        static bool CopyScannedTowerCoordsComposite(Generic_PrgTowerscan prg, string windowTitleName, ref xi transition) {
            // Only this variant passes false to IsOpen, and it reads both values through
            // GetScannedTower(false).
            if (prg.IsOpen(false)) {
                if (prg.GetScannedTower(true) != null) {
                    transition._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
                }
                else {
                    // This failure goes through ExecuteComposite with an empty second argument and
                    // InternetBrowser as target.
                    PrgAnomaly.ExecuteComposite(MSG.GetSentence("-1")
                                                   .Replace(MSGid.ANGLE_OFFSET.__BB_OBFUSCATOR_2(), MSG.GetWindowTitleName(windowTitleName))
                                                , "", OSTarget.InternetBrowser);
                }
            }
            else {
                // The closed-program message here is shown in red rather than blue.
                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("incorrectValue")
                                       + MSG.__BB_OBFUSCATOR_43("\ncmd: ")
                                       + "" + MSG.__BB_OBFUSCATOR_70(windowTitleName), OSTarget.ShellInteraction, MSGcolor.red);
            }
            return false;
        }


        static bool CopyScannedTowerCoordsFromElement(Generic_PrgTowerscan prg, string windowTitleName, ref PrgTransitionCMD.xi transition) {
            if (prg.IsOpen(true)) {
                if (prg.GetScannedTower(true) != null) {
                    // The sector name comes from a different accessor on the tower instead of
                    // GetTerritoire().
                    transition._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).__BB_OBFUSCATOR_78().GetNom(),
                                                     prg.GetScannedTower(false).GetDisplayableID_perSector(), true);
                }
                else {
                    PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_64("newAgendaMarker").Replace("Physics.Processing",
                                                                                                    MSG.__BB_OBFUSCATOR_70(windowTitleName)), "taldalor", OSTarget.ShellInteraction);
                }
            }
            else {
                // This closed-program message targets InternetBrowser, where the other variants
                // target ShellInteraction.
                MSG.__BB_OBFUSCATOR_32("play" + "noTime" + MSG.__BB_OBFUSCATOR_43("sktransf") + MSG.GetWindowTitleName(windowTitleName), OSTarget.InternetBrowser, MSGcolor.blue);
            }
            return false;
        }
    }
}
