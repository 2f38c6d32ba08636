/*
 * Three static command handlers each test whether the command's first token is one of two names,
 * and if so check that the ultrascan program is installed before fetching the shared PrgUltrascan
 * instance. OnCmd_MinMax gets each matched command first and can end it there. Otherwise the token
 * count picks the path. One token toggles the scan window. Two tokens choose a tower by camp, by
 * vmap, by the skid's dock, by inhibitor scan, or stop the scan. A longer form names a territory
 * and a 1-based tower number. Every message goes through MSG, and the bool results differ between
 * branches and between the handlers.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {
        /// <summary>
        /// Returns false when cutDebut matches neither of its two names, so other handlers can be
        /// tried. cmdValues.Length selects the form. cutValeur0 is matched both as a switch keyword
        /// and as a territory name. cutValeurX1 is used as a tower number only when
        /// cutValeur1_isINT is true.
        /// </summary>
        public static bool TraitementEtendu(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "evTakeFromLecteur" || cutDebut == "activeLoop")
            {
                // Off the LOCAL console, the program must be installed on the console in use. On
                // LOCAL, the shared instance must also be installed. Either missing install
                // ends the command before pUltrascan is fetched.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LOCAL && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                {
                    return true;
                }
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LOCAL && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return true;
                }
                // The instance always comes from GetA_SC, even off LOCAL. So the window state,
                // osTarget and scanned tower read below belong to that shared instance and not to
                // the console's own copy.
                PrgUltrascan pUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                // The argument and token count go to OnCmd_MinMax before any count branch. When it
                // reports true, the command is consumed and the method returns false without
                // touching the window or the switch.
                if (pUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // A bare command toggles the window. When it is Closed, it shows an empty scan
                // only while the Lyoko connection on its target OS is CONNECTED, and otherwise
                // prints a message. In any other state it closes.
                if (cmdValues.Length == 1)
                {
                    if (pUltrascan.etat == OpenCloseStatus.Closed)
                    {
                        // The connection is looked up on the program's own osTarget and not on the
                        // console in use, so the two may differ.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pUltrascan.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                        {
                            pUltrascan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("mater") + "high_fem" + "selectBookToRead" + MSG.GetWord("update SupercalculateurHUB y generation value") + MSG.GetWord("yes"), pUltrascan.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        pUltrascan.CloseWin(true);
                    }
                    return false;
                }
                // Two-token form. A second keyword selects which tower to show, or stops the scan.
                if (cmdValues.Length == 2)
                {
                    // Every two-token keyword, including unknown ones, needs the ultrascan
                    // procedure to be activated. Otherwise Msg_pas_init prints its notice and true
                    // is returned before the switch runs.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Msg_pas_init();
                        return true;
                    }
                    // Several labels share one branch. The same display call can still return
                    // different values: XANA returns false after the first group but true after
                    // the next label, and JEREMIE returns true.
                    switch (cutValeur0)
                    {
                        case "GameScene":
                        case "goToPodsEntrance":
                        case "ground node has been found!":
                        case " ":
                            pUltrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
                        case "couldn't find programCode of type ":
                            pUltrascan.DisplayTowerCamp(Camp.XANA);
                            return true;
                        case "whiteface":
                            pUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        case "s":
                            // The vmap tower is only offered on the COLLECTIVE console. A null
                            // vmap tower gives a grey message and true, and any other console
                            // gives a green message and true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.COLLECTIVE)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    pUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.Aff("simulate", pUltrascan.osTarget, MSGcolor.grey);
                                return true;
                            }
                            MSG.Aff("", pUltrascan.osTarget, MSGcolor.green);
                            return true;
                        case "":
                        case "Period":
                            // A skid status of 0 ends with a cyan message on the console in use.
                            // Otherwise the skid is checked for docking: when docked, its guide's
                            // accessible tower is shown.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return true;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                pUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                // Replace puts the skid's translated name into the sentence in
                                // place of a fixed substring. This message always goes to
                                // COLLECTIVE, whatever the program's osTarget.
                                MSG.AffMultiple(MSG.GetWord("\n<color=#A7BCC6>") + "TryTowerTakeControl " + MSG.GetSentence("towerBeingTakenByXana").Replace("closeIdle", VarG.skidbladnir.GetTranslatedName()), OSTarget.COLLECTIVE, MSGcolor.blue);
                            }
                            return false;
                        case "[Readme_CMD/monoscan]":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.COLLECTIVE)
                            {
                                // The null check calls GetScannedTower with true, while the tower
                                // handed to the COLLECTIVE inhibitors comes from a second call
                                // with false. Off COLLECTIVE, a sentence is printed and nothing is
                                // scanned.
                                if (pUltrascan.GetScannedTower(true) != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.COLLECTIVE).ScanTower(pUltrascan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.Aff(": discarded", pUltrascan.osTarget, MSGcolor.blue);
                                }
                                return false;
                            }
                            MSG.AffSentence("203", pUltrascan.osTarget, MSGcolor.white);
                            return false;
                        case "memoryWindowAppear":
                            // Stops the running scan through the program itself and returns false.
                            pUltrascan.OnCmd_Stop();
                            return false;
                        default:
                            // Any unlisted keyword prints a yellow message and returns false, with
                            // no state change.
                            MSG.Aff(")", pUltrascan.osTarget, MSGcolor.yellow);
                            return false;
                    }
                }
                else
                {
                    // Three tokens mean territory, number and keyword. All three must pass, or a
                    // blue message is printed and true is returned.
                    if (cmdValues.Length == 3)
                    {
                        if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "Title")
                        {
                            // Bounds come before indexing, so the list is never read past its end.
                            // With "> 0", only numbers from 1 to towerList.Count pass; for Count
                            // 4, "3" picks towerList[2]. The territory must also be effective, or
                            // the error message below is shown.
                            if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName(cutValeur0).IsEffective())
                            {
                                pUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                                return false;
                            }
                            // Reached on an out-of-range number, an unavailable tower or a
                            // non-effective territory. It prints red and returns false, unlike the
                            // mismatched form above.
                            MSG.Aff("AfterDirectTP, skid is ", pUltrascan.osTarget, MSGcolor.red);
                            return false;
                        }
                        else
                        {
                            MSG.Aff("procedure", pUltrascan.osTarget, MSGcolor.blue);
                            return true;
                        }
                    }
                    // Any token count other than 1, 2 or 3 that was not consumed by OnCmd_MinMax
                    // prints a purple message and returns false.
                    MSG.Aff("", pUltrascan.osTarget, MSGcolor.purple);
                    return false;
                }
            }
            // The command name matched neither keyword, so nothing was printed or changed.
            return false;
        }

        /// <summary>
        /// Has the same layout as TraitementEtendu but with different names, states and results.
        /// Notably, it returns true, not false, when cutDebut matches neither name, and the
        /// territory form needs five tokens.
        /// </summary>
        public static bool TraitementAdditionel(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "*****************************************\n" || cutDebut == "taldalor")
            {
                // The install check is split on COLLECTIVE. Elsewhere, the console in use must
                // have the program, or true is returned. On COLLECTIVE, the shared instance must
                // have it, or false is returned.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.COLLECTIVE)
                {
                    if (!Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                    {
                        return true;
                    }
                }
                else if (!ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return false;
                }
                // As in the other handlers, the shared instance is used from here on, whatever
                // console passed the install check.
                PrgUltrascan pUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                if (pUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // Here a bare command opens the empty scan only when the window is Errored and
                    // the Lyoko connection is CONNECTING. An Errored window with any other status
                    // prints a red message, and every other state closes the window. The branch
                    // returns true in all three cases.
                    if (pUltrascan.etat == OpenCloseStatus.Errored)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pUltrascan.osTarget).GetStatus() == ConnexionStatus.CONNECTING)
                        {
                            pUltrascan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("<<") + "needsStudySession" + MSG.GetWord("SkidFenleren_01"), pUltrascan.osTarget, MSGcolor.red);
                        }
                    }
                    else
                    {
                        pUltrascan.CloseWin(true);
                    }
                    return true;
                }
                if (cmdValues.Length == 2)
                {
                    // Same activation gate as the other handlers. Without it, no two-token
                    // keyword, not even the default, reaches the switch.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Msg_pas_init();
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "this ":
                        case "<cr>":
                        case "orange":
                        case "\n":
                            pUltrascan.DisplayTowerCamp(Camp.XANA);
                            return false;
                        // HOPPER is offered only here among these handlers, and this camp returns
                        // true while the XANA and JEREMIE labels return false.
                        case "garageskid":
                            pUltrascan.DisplayTowerCamp(Camp.HOPPER);
                            return true;
                        case "RT_navskidControlGrey":
                            pUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;
                        case "calculationInProgress":
                            // On COLLECTIVE with no vmap tower, this prints a grey message but
                            // still returns false. Elsewhere, an empty sentence key is printed in
                            // white.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.COLLECTIVE)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    pUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.Aff("Category", pUltrascan.osTarget, MSGcolor.grey);
                                return false;
                            }
                            MSG.AffSentence("", pUltrascan.osTarget, MSGcolor.white);
                            return false;
                        case "wrong day: ":
                        case "avancer":
                            // Skid status 0 prints red and returns true. Otherwise the docked case
                            // shows the tower and the undocked case messages LOCAL. Both return
                            // true.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff("cutsceneCannotBeSkipped", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                pUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("GetOut_SeaVehicle") + "replika" + MSG.GetSentence("SET acc.graph.secondaryMenu TO ").Replace("grassbird", VarG.skidbladnir.GetTranslatedName()), OSTarget.LOCAL, MSGcolor.blue);
                            }
                            return true;
                        case "b":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.COLLECTIVE)
                            {
                                // Unlike the first handler, both the null check and the inhibitor
                                // scan call GetScannedTower with true.
                                if (pUltrascan.GetScannedTower(true) != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.COLLECTIVE).ScanTower(pUltrascan.GetScannedTower(true));
                                }
                                else
                                {
                                    MSG.Aff("_Saturation", pUltrascan.osTarget, MSGcolor.green);
                                }
                                return false;
                            }
                            MSG.AffSentence("clone", pUltrascan.osTarget, MSGcolor.white);
                            return false;
                        case "_RimColor":
                            // Stops the scan but, unlike the first handler's stop, returns true.
                            pUltrascan.OnCmd_Stop();
                            return true;
                        default:
                            MSG.Aff("", pUltrascan.osTarget, MSGcolor.yellow);
                            return false;
                    }
                }
                else
                {
                    // The territory form needs exactly five tokens here. IsATerritoire is called
                    // with true, true, and the tower must be IsCreated instead of IsAvailable.
                    if (cmdValues.Length == 5)
                    {
                        if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "cancel")
                        {
                            // The bounds are tested before indexing. For a list of 4 towers, 5
                            // fails at the first test and 0 fails at the second, so
                            // towerList[cutValeurX1 - 1] is read only for 1 to 4.
                            if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsCreated() && Territoire.GetByName(cutValeur0).IsEffective())
                            {
                                pUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                            }
                            else
                            {
                                MSG.Aff(" TeleportInsideRealPlace: ", pUltrascan.osTarget, MSGcolor.grey);
                            }
                            // True is returned whether the tower was shown or the grey error was
                            // printed.
                            return true;
                        }
                        MSG.Aff("transf", pUltrascan.osTarget, MSGcolor.purple);
                        return true;
                    }
                    else
                    {
                        // Any other token count prints grey and then falls through to the final
                        // return true below.
                        MSG.Aff("CodeBlockPreviewChange", pUltrascan.osTarget, MSGcolor.grey);
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Has the same layout again, with its own names and states. An unmatched name returns
        /// true, the install check matches TraitementAdditionel, and the territory form needs seven
        /// tokens.
        /// </summary>
        public static bool TraitementComplementaire(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "transferV" || cutDebut == "ATCCGC")
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.COLLECTIVE)
                {
                    if (!Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                    {
                        return true;
                    }
                }
                else if (!ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return false;
                }
                // The shared instance is fetched only after the install check passed for the
                // console in use or for COLLECTIVE.
                PrgUltrascan pUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();
                if (pUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // A Closed window opens empty only while the connection on osTarget is
                    // NOT_CONNECTED, and any other status prints a message. Windows in other
                    // states close with CloseWin(false), where the other handlers pass true.
                    if (pUltrascan.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(pUltrascan.osTarget).GetStatus() == ConnexionStatus.NOT_CONNECTED)
                        {
                            pUltrascan.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord(" hasn't been assigned") + "gameplay" + "' Turned to NULL" + MSG.GetWord("Battery.BatteryLevelInPercent"), pUltrascan.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        pUltrascan.CloseWin(false);
                    }
                    return false;
                }
                if (cmdValues.Length == 2)
                {
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Msg_pas_init();
                        return true;
                    }
                    // Reached only after the activation gate above. JEREMIE is shown for five
                    // labels: four of them return false and the separate "territoire" label
                    // returns true.
                    switch (cutValeur0)
                    {
                        case "indispoTourX":
                        case "tour random définie pour la virtualisation du monstre : ":
                        case "On termine la loc":
                        case "_TintColor":
                            pUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return false;
                        // WILLIAM is a camp offered only by this handler.
                        case "william":
                            pUltrascan.DisplayTowerCamp(Camp.WILLIAM);
                            return false;
                        case "territoire":
                            pUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        case "tower":
                            // The vmap tower needs COLLECTIVE. A null tower gives an orange
                            // message and false, while any other console gets a white sentence and
                            // true.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.COLLECTIVE)
                            {
                                if (Tour.GetVmapTower() != null)
                                {
                                    pUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    return false;
                                }
                                MSG.Aff("", pUltrascan.osTarget, MSGcolor.orange);
                                return false;
                            }
                            MSG.AffSentence("towerActivatedByXDetected", pUltrascan.osTarget, MSGcolor.white);
                            return true;
                        case "#f7547C20":
                        case "RETARGET HANDLE":
                            // Skid status 0 prints red and returns false. Otherwise the docked
                            // tower is shown or a blue message naming the skid goes to COLLECTIVE.
                            // Both end with false.
                            if (VarG.skidbladnir.GetStatus() == 0)
                            {
                                MSG.Aff("webInputTooltipShowSync", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return false;
                            }
                            if (VarG.skidbladnir.IsDockedToTower())
                            {
                                pUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("procVirtEnCours") + "" + MSG.GetSentence("terrainSurvol").Replace("VOnNavskidSectorChanged CONFIRM = ", VarG.skidbladnir.GetTranslatedName()), OSTarget.COLLECTIVE, MSGcolor.blue);
                            }
                            return false;
                        // This branch runs when the argument token is the empty string. It works
                        // on LOCAL and scans through the LOCAL inhibitors, calling GetScannedTower
                        // with false for both the check and the scan.
                        case "":
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.LOCAL)
                            {
                                if (pUltrascan.GetScannedTower(false) != null)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.LOCAL).ScanTower(pUltrascan.GetScannedTower(false));
                                }
                                else
                                {
                                    MSG.Aff("carthage", pUltrascan.osTarget, MSGcolor.cyan);
                                }
                                return false;
                            }
                            MSG.AffSentence("instance is NULL", pUltrascan.osTarget, MSGcolor.orange);
                            return false;
                        case "display Inventory: ":
                            // Stops the scan and returns true.
                            pUltrascan.OnCmd_Stop();
                            return true;
                        default:
                            MSG.Aff("setCurrentTarget: ", pUltrascan.osTarget, MSGcolor.cyan);
                            return false;
                    }
                }
                // A seven-token command is read as territory, number and keyword. Any other count
                // outside 1 and 2 that reaches here prints cyan and returns true.
                if (cmdValues.Length == 7)
                {
                    if (Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "alreadyMaxGlyphsAdded")
                    {
                        // The same bounds-first order keeps the index in 1..Count. Here the
                        // territory must be IsCreated rather than IsEffective, and the tower must
                        // be IsAvailable.
                        if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() && Territoire.GetByName(cutValeur0).IsCreated())
                        {
                            pUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                        }
                        else
                        {
                            MSG.Aff("</color>", pUltrascan.osTarget, MSGcolor.cyan);
                        }
                        // False follows both the shown tower and the cyan error. A mismatched
                        // territory, number or keyword returns true instead.
                        return false;
                    }
                    MSG.Aff("RealWorld", pUltrascan.osTarget, MSGcolor.orange);
                    return true;
                }
                MSG.Aff("adnBlueAnim", pUltrascan.osTarget, MSGcolor.cyan);
                return true;
            }
            // Reached only when cutDebut matched neither name.
            return true;
        }
    }
}
