/*
 * Routes superscan console commands to the single PrgSuperscan instance, through three handlers
 * that each accept their own pair of command heads in cutDebut. Each handler checks that the
 * program is installed and usable from the calling origin on a fixed target OS, fetches the
 * instance with GetA_SC and lets OnCmd_MinMax consume the command first. It then branches on how
 * many values cmdValues holds. One count toggles the window, and another count first requires the
 * superscan procedure to be activated, then dispatches on cutValeur0 to camp or tower displays,
 * the Skidbladnir's docked tower, inhibitor execution or a stop. Only Cmd_LyOS also has a
 * two-value form for auto-scan and territory towers, and an unmatched head always returns true.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
        /// <summary>
        /// Handles the command with both guards set to LyOS. Only cutValeur0 drives the switches;
        /// cutValeur1, cutValeur1_isINT, cutValeurX1 and cutValeur2 are read only in the two-value
        /// branch.
        /// </summary>
        public static bool Cmd_LyOS(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Any other head skips every check below and reaches the final return true.
            if (cutDebut == "\nChemical Memory Saving Configuration enabled" || cutDebut == ") ( portes de ")
            {
                // Both guards are evaluated for OSTarget.LyOS, and failing either returns true
                // before the instance is fetched.
                if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.LyOS))
                {
                    return(true);
                }
                if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(OSTarget.LyOS))
                {
                    return(true);
                }
                // GetA_SC takes no OS argument, so all three handlers work on the same instance.
                // Its osTarget, not the guard's OS, decides where most messages below are printed.
                IFSCL.Programs.PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                // OnCmd_MinMax receives the first value and the value count. When it reports the
                // command as handled, the method returns false and no later branch runs.
                if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return(false);
                }
                // With no arguments the command toggles the window. Only the Closed state leads
                // to the connection check; every other state closes the window.
                if (cmdValues.Length == 1)
                {
                    if (prgSuperscan.etat == OpenCloseStatus.Closed)
                    {
                        // The empty display is shown only while the connection reports
                        // CONNECTED; in any other connection state a message is printed
                        // instead.
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prgSuperscan.osTarget).GetStatus() == IFSCL.Programs.ConnexionStatus.CONNECTED)
                        {
                            prgSuperscan.DisplayEmpty();
                        }
                        else
                        {
                            // The message is built by concatenating translated words with literal
                            // text and is printed in green on the program's OS. The window stays
                            // closed.
                            MSG.AffMultiple(MSG.GetWord("\\n") + "recapPanelsVisible" + " already loading. new loading discarded" + MSG.GetWord("yellow") + MSG.GetWord("fermeAutoFconnexioncvLink"), prgSuperscan.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        prgSuperscan.CloseWin(false);
                    }
                    return(false);
                }
                // With eight values, nothing in the switch runs until the superscan procedure is
                // activated. Otherwise Msg_pas_init reports it and true is returned.
                if (cmdValues.Length == 8)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.Msg_pas_init();
                        return(true);
                    }
                    // Only the first value is consulted here; the other seven are ignored.
                    switch (cutValeur0)
                    {
                        // Four keys share the XANA camp display and two the JEREMIE one, and both
                        // paths return false.
                        case "incorrectValue":
                        case "commandFalse":
                        case "navskidR":
                        case "- building -":
                            prgSuperscan.DisplayTowerCamp(Camp.XANA);
                            return(false);
                        case "impoVirtInProgress":
                        case " + ":
                            prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
                            return(false);
                        case "creation de monstres par Xana annulée: territoire en destruction":
                            // The vmap tower is shown only when LyOS is the console in use and a
                            // vmap tower exists. GetVmapTower is called twice, once for the null
                            // test and once for its inUniverseID. All three outcomes return false.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LyOS)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                }
                                else
                                {
                                    MSG.Aff("\n[W1]simulation execution.............. TERMINATED", prgSuperscan.osTarget, MSGcolor.yellow);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("shortwing", prgSuperscan.osTarget, MSGcolor.grey);
                            }
                            return(false);
                        case "":
                            // An unbuilt Skidbladnir prints its message on the console in use
                            // rather than on the program's OS, and it returns false. The other
                            // outcomes of this case return true.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.unbuilt)
                            {
                                MSG.Aff("Textures/Dissolve/Horizontal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return(false);
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                // When the Skidbladnir is docked, the tower shown is the one given
                                // by univID_accessibleTower on its linked guide.
                                prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                // A literal marker in the sentence is replaced by the vehicle's
                                // translated name, and the message is always printed on LyOS.
                                MSG.AffMultiple(MSG.GetWord("connexionLyoko") + "FollowOnClick.OnClick - no RtsCamera instance found in this Scene!" + MSG.GetSentence("redimensionneIndispo").Replace("PRE_LOAD - List RkInteractionList", VarG.skidbladnir.GetTranslatedName()), OSTarget.LyOS, MSGcolor.blue);
                            }
                            return(true);
                        case "-\n-":
                            // This case runs only while OS2020 is the console in use, and it hands
                            // the tower to the inhibitor program fetched for LyOS.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2020)
                            {
                                // An IDUniv_tour_aff of -1 is treated as having no tower to hand
                                // over. Otherwise GetScannedTower(false) supplies the tower passed
                                // to SetTowerAndExecute.
                                if (prgSuperscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.LyOS).SetTowerAndExecute(prgSuperscan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.Aff("open", prgSuperscan.osTarget, MSGcolor.grey);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("application/json", prgSuperscan.osTarget, MSGcolor.yellow);
                            }
                            return(true);
                        case "mspace":
                            // OnCmd_Stop is called with no check beyond the activation test above.
                            prgSuperscan.OnCmd_Stop();
                            return(true);
                        // Any first value not listed prints a message and returns true.
                        default:
                            MSG.Aff("aelita", prgSuperscan.osTarget, MSGcolor.blue);
                            return(true);
                    }
                }
                // With two values, the auto-scan form is tried first and then the territory-tower
                // form. Anything else prints a message and returns false.
                if (cmdValues.Length == 2)
                {
                    if (cutValeur0 == "stop order of ")
                    {
                        // Both accepted second values call SetupAutoScan with true as the first
                        // flag; the second flag is false for one and true for the other. Any other
                        // second value drops through to the territory check.
                        if (cutValeur1 == "_")
                        {
                            IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, false, prgSuperscan.osTarget);
                            return(false);
                        }
                        if (cutValeur1 == "")
                        {
                            IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, true, prgSuperscan.osTarget);
                            return(false);
                        }
                    }
                    // The territory form needs three things: the first value must name a
                    // territory, the second must parse as an integer, and cutValeur2 must match a
                    // fixed string.
                    if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "<line-indent=29>")
                    {
                        // cutValeurX1 is a 1-based tower number. For a territory with 4 towers,
                        // values 1 to 4 pass and map to indices 0 to 3, while 0 or 5 print the
                        // refusal. The range tests short-circuit before towerList[cutValeurX1 - 1]
                        // is indexed, so an out-of-range number is refused instead of indexing
                        // past the list. The tower must also be available and the territory
                        // activated.
                        if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsActivated())
                        {
                            MSG.Aff("unbuild", prgSuperscan.osTarget, MSGcolor.grey);
                        }
                        else
                        {
                            // DisplayTower takes the tower's inUniverseID, the same identifier
                            // form used by the vmap and docked-tower cases.
                            prgSuperscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        // Both outcomes of the territory form return true.
                        return(true);
                    }
                    MSG.Aff("LookingAtGameObjectPosition", prgSuperscan.osTarget, MSGcolor.green);
                    return(false);
                }
                // Value counts other than 1, 2 and 8 that get past OnCmd_MinMax print a message
                // and return true.
                MSG.Aff("add alert ", prgSuperscan.osTarget, MSGcolor.blue);
                return(true);
            }
            return(true);
        }
        /// <summary>
        /// Follows the same flow as Cmd_LyOS, with three differences: the guards use OS2020, the
        /// switch runs on four values and there is no two-value form. cutValeur1, cutValeur1_isINT,
        /// cutValeurX1 and cutValeur2 are never read.
        /// </summary>
        public static bool Cmd_OS2020(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == ": " || cutDebut == "normal_fem")
            {
                if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.OS2020))
                {
                    return(true);
                }
                if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(OSTarget.OS2020))
                {
                    return(true);
                }
                IFSCL.Programs.PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return(false);
                }
                if (cmdValues.Length == 1)
                {
                    if (prgSuperscan.etat == OpenCloseStatus.Closed)
                    {
                        // Unlike Cmd_LyOS, the empty display here requires the connection status
                        // to be UNKNOWN. Any other status prints the message and leaves the window
                        // closed.
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prgSuperscan.osTarget).GetStatus() == IFSCL.Programs.ConnexionStatus.UNKNOWN)
                        {
                            prgSuperscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("noname") + "totalEdits" + "//////////////////////////////////////////////////Initialisation " + MSG.GetWord("1") + MSG.GetWord("recomp"), prgSuperscan.osTarget, MSGcolor.cyan);
                        }
                    }
                    else
                    {
                        prgSuperscan.CloseWin(false);
                    }
                    return(false);
                }
                // Four values go through the same activation gate as the eight-value branch of
                // Cmd_LyOS.
                if (cmdValues.Length == 4)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.Msg_pas_init();
                        return(true);
                    }
                    switch (cutValeur0)
                    {
                        // Four keys lead to the JEREMIE camp display, one to MASKED and one to
                        // XANA, and all of them return false.
                        case "dowitcher":
                        case " buggable lines found in method ":
                        case "SURFACE HIT POINT from Above":
                        case "centrage ":
                            prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
                            return(false);
                        case "ouzel":
                            prgSuperscan.DisplayTowerCamp(Camp.MASKED);
                            return(false);
                        case "NOTFOUND":
                            prgSuperscan.DisplayTowerCamp(Camp.XANA);
                            return(false);
                        case "GameScene":
                            // Uses the same vmap-tower logic as Cmd_LyOS, gated on LyOS being the
                            // console in use. Every outcome returns false.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LyOS)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                }
                                else
                                {
                                    MSG.Aff("#00E07E", prgSuperscan.osTarget, MSGcolor.green);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("ResolutionRefreshRate", prgSuperscan.osTarget, MSGcolor.yellow);
                            }
                            return(false);
                        case "UNLOAD LOADING SCENE":
                        case "motmot":
                            // Both keys share this branch. Here the unbuilt case returns true,
                            // like the other outcomes of the case.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.unbuilt)
                            {
                                MSG.Aff(">>>>>>>TargetAllEnemies", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return(true);
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord(", degats reçus divisés car reflectedDamages => ") + "" + MSG.GetSentence("\n*****************************************").Replace("_", VarG.skidbladnir.GetTranslatedName()), OSTarget.LyOS, MSGcolor.blue);
                            }
                            return(true);
                        case "vCam_outPupitreRef":
                            // This case requires LyOS in use and hands the scanned tower to the
                            // inhibitor program fetched for OS2020. Every outcome returns false.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LyOS)
                            {
                                if (prgSuperscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.OS2020).SetTowerAndExecute(prgSuperscan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.Aff("carthage", prgSuperscan.osTarget, MSGcolor.grey);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("hangar", prgSuperscan.osTarget, MSGcolor.green);
                            }
                            return(false);
                        case "Textures/Dissolve/Grow":
                            // OnCmd_Stop runs once the activation gate has passed, and this path
                            // returns true.
                            prgSuperscan.OnCmd_Stop();
                            return(true);
                        default:
                            MSG.Aff("subtitleBanner recycle", prgSuperscan.osTarget, MSGcolor.grey);
                            return(true);
                    }
                }
                // Any count other than 1 and 4 that OnCmd_MinMax did not handle prints a message
                // and returns false.
                MSG.Aff("securityDoor", prgSuperscan.osTarget, MSGcolor.grey);
                return(false);
            }
            return(true);
        }
        /// <summary>
        /// A variant of Cmd_LyOS with its own pair of heads. Failing the install or origin guard
        /// returns false here instead of true. The toggle runs on zero values, the switch runs on
        /// six and there is no two-value form.
        /// </summary>
        public static bool Cmd_LyOS_Alt(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "xOrigin = " || cutDebut == "meduse")
            {
                if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.LyOS))
                {
                    return(false);
                }
                if (!ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(OSTarget.LyOS))
                {
                    return(false);
                }
                IFSCL.Programs.PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return(false);
                }
                // The window toggle here runs for a count of zero values. The connection check is
                // reached only in the Closed state.
                if (cmdValues.Length == 0)
                {
                    if (prgSuperscan.etat == OpenCloseStatus.Closed)
                    {
                        // The empty display here requires NOT_CONNECTED, so the connection state
                        // that opens the window differs in each of the three handlers.
                        if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(prgSuperscan.osTarget).GetStatus() == IFSCL.Programs.ConnexionStatus.NOT_CONNECTED)
                        {
                            prgSuperscan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("fullscreen") + "notEnoughEnergy" + MSG.GetWord("sc") + "Mmater" + MSG.GetWord(""), prgSuperscan.osTarget, MSGcolor.grey);
                        }
                    }
                    else
                    {
                        prgSuperscan.CloseWin(false);
                    }
                    return(false);
                }
                // Six values are gated on the superscan procedure in the same way as the other
                // handlers.
                if (cmdValues.Length == 6)
                {
                    if (!GestionnaireProcedures.superscan.IsActivated())
                    {
                        GestionnaireProcedures.superscan.Msg_pas_init();
                        return(true);
                    }
                    switch (cutValeur0)
                    {
                        case "goldcrest":
                        case "red":
                        case "/100 \nAUDIO - SFX SavedFile: ":
                        case "Cutscene // CallFadeOut_AndStop_FromMarker on ":
                            prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
                            return(false);
                        // Two keys reach the XANA camp display, but only the second one returns
                        // true.
                        case "\n":
                            prgSuperscan.DisplayTowerCamp(Camp.XANA);
                            return(false);
                        case "lyokog":
                            prgSuperscan.DisplayTowerCamp(Camp.XANA);
                            return(true);
                        case "dLight_duskRain":
                            // This case requires OS2020 in use. Both vmap-tower outcomes return
                            // false, while the message for another OS returns true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2020)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return(false);
                                }
                                MSG.Aff("CreateMonsters_TYPE0", prgSuperscan.osTarget, MSGcolor.green);
                                return(false);
                            }
                            MSG.AffSentence("/ playerY =", prgSuperscan.osTarget, MSGcolor.grey);
                            return(true);
                        case "...":
                        case "":
                            // Every outcome of this case returns true, including the unbuilt one,
                            // which is printed on the console in use.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.unbuilt)
                            {
                                MSG.Aff(" >> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return(true);
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("tourZoneVirt") + "AskUseCanvas => " + MSG.GetSentence("dd/MM/yyyy").Replace(" ", VarG.skidbladnir.GetTranslatedName()), OSTarget.LyOS, MSGcolor.blue);
                            }
                            return(true);
                        case " so supersmoke will be deleted":
                            // This case requires OS2020 in use and hands the scanned tower to the
                            // OS2020 inhibitor program. Every outcome returns true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS2020)
                            {
                                if (prgSuperscan.IDUniv_tour_aff != -1)
                                {
                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.OS2020).SetTowerAndExecute(prgSuperscan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.Aff("IX", prgSuperscan.osTarget, MSGcolor.grey);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("Animal", prgSuperscan.osTarget, MSGcolor.green);
                            }
                            return(true);
                        case "clothesPyjamas":
                            prgSuperscan.OnCmd_Stop();
                            return(true);
                        // Any unlisted first value prints a message and returns true.
                        default:
                            MSG.Aff("-3", prgSuperscan.osTarget, MSGcolor.green);
                            return(true);
                    }
                }
                // Counts other than 0 and 6 that OnCmd_MinMax did not take print a message and
                // return false.
                MSG.Aff("Ż", prgSuperscan.osTarget, MSGcolor.blue);
                return(false);
            }
            return(true);
        }
    }
}
