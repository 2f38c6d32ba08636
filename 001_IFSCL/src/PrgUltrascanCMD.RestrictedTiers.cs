/*
 * Routes console commands for the ultrascan program through three static handlers with the same
 * shape. Each one reacts only when the first token matches one of its two prefixes, and refuses
 * when the program is not installed for the console in use. Otherwise it lets the shared
 * PrgUltrascan instance try OnCmd_MinMax first, then branches on the token count. One token either
 * closes the window or shows an empty view; a middle count opens the procedure gate and then
 * switches on the first argument; a larger count looks up a numbered tower inside a named
 * territory.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {
        /// <summary>
        /// Handles token counts of one, three and eight. cutValeur0 serves as the switch key and
        /// territory name, cutValeurX1 as a one-based tower number that is read only when
        /// cutValeur1_isINT is true, and cutValeur2 as a required keyword.
        /// </summary>
        public static bool OnRestrictedCMD_Tier0(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Any other prefix skips everything below and returns false without touching program
            // state.
            if (cutDebut == "O" || cutDebut == " ")
            {
                // A console other than the main OS needs its own copy of the program installed,
                // and the shared copy is checked separately for the main OS. Either missing
                // install stops the command before any window state changes.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                {
                    return false;
                }
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return false;
                }
                // From here on the shared instance from ProgramsF is used even on other consoles,
                // and its osTarget decides which console receives most of the messages.
                PrgUltrascan a = ProgramsF.GetA_SC<PrgUltrascan>();
                // OnCmd_MinMax gets the first argument and the token count and has first claim on
                // the command; when it returns true nothing below runs, so an argument it consumes
                // never reaches the switch.
                if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // A bare prefix with no arguments: when etat is Closing, the connection status
                // decides between an empty display and a message; in any other state the window is
                // closed.
                if (cmdValues.Length == 1)
                {
                    if (a.etat == OpenCloseStatus.Closing)
                    {
                        // GetAByOS picks the connection program of a.osTarget, so the status
                        // checked belongs to the scanner's console rather than to whichever
                        // console typed the command.
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetStatus() == ConnexionStatus.PV_INF_0)
                        {
                            a.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.GetWord("\n<color=#82AFD9>// ") + MSG.GetWord("tvPresentationIdle") + " should attack core but is falling or is fighting", a.osTarget, MSGcolor.grey);
                        }
                    }
                    else
                    {
                        a.CloseWin(true);
                    }
                    return false;
                }
                if (cmdValues.Length == 3)
                {
                    // Procedure gate: while the ultrascan procedure is not activated, the call
                    // only runs TriggerAction and returns, so the switch runs only when
                    // IsActivated already reports true.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.TriggerAction();
                        return true;
                    }
                    // Several labels share one branch, and any value not listed falls out of the
                    // switch to the generic message after it; the camp branches pass a Camp to
                    // DisplayTowerCamp.
                    switch (cutValeur0)
                    {
                        case "VarG n'a pas eu le temps d'être initialisé":
                        case "annexeCarteOpen":
                        case "wasInPupitre = ":
                        case "cameras":
                            a.DisplayTowerCamp(Camp.XANA);
                            return true;
                        case "OperatingSystem":
                            a.DisplayTowerCamp(Camp.SYSTEM);
                            return true;
                        case "inconnu":
                            a.DisplayTowerCamp(Camp.XANA);
                            return false;
                        case "unknown":
                            // The virtual-map tower lookup is tried only from the main OS; other
                            // consoles just get a message and false.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS)
                            {
                                MSG.Aff("KbCameraTilt", a.osTarget, MSGcolor.green);
                            }
                            else
                            {
                                var fzc = VirtualWorld.Tour.GetVmapTower();
                                // fzc is tested through its conversion to bool, so a missing
                                // lookup result goes to the message branch instead of being
                                // dereferenced.
                                if (fzc)
                                {
                                    // DisplayTower takes the tower's inUniverseID, the same kind
                                    // of identifier used by the skid and territory branches.
                                    a.DisplayTower(fzc.inUniverseID);
                                    return true;
                                }
                                else
                                {
                                    MSG.Aff("bateleur", a.osTarget, MSGcolor.blue);
                                }
                            }
                            return false;
                        case "index":
                            a.OnCmd_Stop();
                            return false;
                        case " ":
                        case "foreach":
                            // Three outcomes: no skid status prints a message on the console in
                            // use, a skid docked to a tower shows the tower reachable from its
                            // linked guide, and an undocked skid gets a sentence with its
                            // translated name put in by Replace.
                            if (VarG.skidbladnir.GetStatus() != SkidPossibleStatus.NONE)
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                }
                                else
                                {
                                    // This message goes to OSTarget.two whatever console issued
                                    // the command.
                                    MSG.AffMultiple(MSG.GetWord("plusSign") + "Add " + MSG.GetSentence("resultats").Replace("ultrascan", VarG.skidbladnir.GetTranslatedName()), OSTarget.two, MSGcolor.red);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("GameSceneData.instance is NULL, can't load battleActionList", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        case "SET FALSE | enm=":
                            // Only console two runs this branch: it hands the scanned tower to
                            // console two's PrgInhibiteurs through SetAutoScript, and a null scan
                            // or another console gets a message instead.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.two)
                            {
                                var fzc = a.GetScannedTower(false);
                                if (fzc)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.two).SetAutoScript(fzc);
                                }
                                else
                                {
                                    MSG.Aff("' playing so we skip it", a.osTarget, MSGcolor.orange);
                                }
                            }
                            else
                            {
                                MSG.AffSentence("emplacements", a.osTarget, MSGcolor.yellow);
                            }
                            return false;
                    }
                    MSG.AffSentence("exe", a.osTarget, MSGcolor.blue);
                    return true;
                }
                // Eight tokens: a recognised territory name, an integer tower number and the exact
                // keyword must all be present before any tower is looked up; any other shape gets
                // the message after this if.
                if (cmdValues.Length == 8)
                {
                    if (VirtualWorld.Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "camShakeElevator")
                    {
                        // The bounds test comes before indexing and && stops at the first false,
                        // so towerList is never read out of range: with five towers, cutValeurX1 =
                        // 3 passes 3 <= 5 and 3 > 0 and reads towerList[2], while 0 or 6 stops
                        // before the list is read.
                        if (cutValeurX1 <= VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList[cutValeurX1 - 1].IsCreated())
                        {
                            // The territory's built state is checked only after the tower check,
                            // and both failures print the same message key.
                            if (VirtualWorld.Territoire.FindByName(cutValeur0).IsBuilt())
                            {
                                // Tower numbers are one-based for the user, so number 1 is
                                // towerList[0].
                                a.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                            }
                            else
                            {
                                MSG.Aff("transBarreAlphaInOut", a.osTarget, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            MSG.Aff("transBarreAlphaInOut", a.osTarget, MSGcolor.blue);
                        }
                        return true;
                    }
                    MSG.Aff("Pause_AndRealWorldCanvas", a.osTarget, MSGcolor.white);
                    return true;
                }
                // Any token count not handled above gets this message.
                MSG.Aff("xanafied", a.osTarget, MSGcolor.purple);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same shape as the first handler for a different prefix pair, with token counts of one,
        /// two and four; the tower check here uses IsKnownTerritoire and IsAvailable.
        /// </summary>
        public static bool OnRestrictedCMD_Tier1(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "cinemorphique_KADIC_TWILIGHT_BASE" || cutDebut == ".")
            {
                // For consoles other than the main OS the install flag is read from
                // Pupitre.GetActive() here, while the other two handlers read
                // Pupitre.GetCurrentlyUsed().
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS && !Pupitre.GetActive().GetProgramFRP<PrgUltrascan>().installed)
                {
                    return true;
                }
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return false;
                }
                PrgUltrascan a = ProgramsF.GetA_SC<PrgUltrascan>();
                if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // The empty display needs the window to be Opening and the console's
                    // connection status to be PV_OK; a non-Opening window is closed with
                    // CloseWin(false).
                    if (a.etat == OpenCloseStatus.Opening)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetCurrentStatus() == ConnexionStatus.PV_OK)
                        {
                            a.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple("TAG_aerianPaths All SURVOL Graphs" + "CarteJeuFond_seaV" + MSG.GetWord("territoire") + MSG.GetWord(" | "), a.osTarget, MSGcolor.red);
                        }
                    }
                    else
                    {
                        a.CloseWin(false);
                    }
                    return false;
                }
                if (cmdValues.Length == 2)
                {
                    // Same gate as before, opened with Trigger; the switch runs only once the
                    // procedure already reports activated.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Trigger();
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        // Only the main OS looks up the virtual-map tower; a found tower is
                        // displayed and false returned, while a missing one prints a message and
                        // the branch returns true.
                        case "navskid":
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS)
                            {
                                MSG.Aff(" error", a.osTarget, MSGcolor.grey);
                                return false;
                            }
                            else
                            {
                                var fzc = VirtualWorld.Tour.GetVmapTower();
                                if (fzc)
                                {
                                    a.DisplayTower(fzc.inUniverseID);
                                    return false;
                                }
                                else
                                {
                                    MSG.AffSentence("<color=cyan>AFTERSTART</color>", a.osTarget, MSGcolor.red);
                                }
                            }
                            return true;
                        case "jérémie":
                        case "modifvoix":
                        case "tryopenNS for":
                        case "|":
                            a.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        case " loc: ":
                            a.DisplayTowerCamp(Camp.NEUTRAL);
                            return false;
                        case "\n":
                            a.DisplayTowerCamp(Camp.XANA);
                            return false;
                        case "gameOver_skidbladnir":
                        case "_Color":
                            // Same three-way skid logic as in the first handler, but the undocked
                            // message is sent to OSTarget.OS.
                            if (VarG.skidbladnir.GetStatus() != SkidPossibleStatus.NONE)
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("") + "_4_place" + MSG.GetSentence("nene").Replace("{0:00000}", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS, MSGcolor.red);
                                }
                            }
                            else
                            {
                                MSG.Aff("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return true;
                        case "query_masterCtypeCD":
                            // Runs only from the main OS yet addresses console two's
                            // PrgInhibiteurs, passing the scanned tower to SetFake.
                            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS)
                            {
                                var fzc = a.GetScannedTower(true);
                                if (fzc)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.two).SetFake(fzc);
                                }
                                else
                                {
                                    MSG.Aff("possessedItems_A - hadInventoryItemInstance ", a.osTarget, MSGcolor.white);
                                }
                            }
                            else
                            {
                                MSG.Aff("feedlibrary", a.osTarget, MSGcolor.cyan);
                            }
                            return true;
                        case "noddy":
                            a.OnCmd_Stop();
                            return false;
                    }
                    MSG.Aff("", a.osTarget, MSGcolor.cyan);
                    return false;
                }
                if (cmdValues.Length == 4)
                {
                    // Four tokens: the name must pass IsKnownTerritoire, the selected tower must
                    // report IsAvailable, and the territory must report IsCreated before the tower
                    // is shown.
                    if (VirtualWorld.Territoire.IsKnownTerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "Memory.MonoUsedSizeInBytes")
                    {
                        // With an empty towerList, cutValeurX1 = 1 already fails 1 <= 0, so the
                        // list is never indexed.
                        if (cutValeurX1 <= VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable())
                        {
                            if (VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).IsCreated())
                            {
                                a.DisplayTower(VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                            }
                            else
                            {
                                MSG.AffSentence("EDIT", a.osTarget, MSGcolor.white);
                            }
                        }
                        else
                        {
                            MSG.AffSentence("EDIT", a.osTarget, MSGcolor.white);
                        }
                        // Both failure paths print the same sentence, and the branch returns false
                        // whether or not a tower was displayed.
                        return false;
                    }
                    MSG.Aff("tour", a.osTarget, MSGcolor.white);
                    return true;
                }
                MSG.Aff("[X]", a.osTarget, MSGcolor.cyan);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Third variant, with token counts one, six and seven; unlike the other two handlers, it
        /// returns true when the prefix does not match.
        /// </summary>
        public static bool OnRestrictedCMD_Tier2(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "carthage" || cutDebut == "navskidR")
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                {
                    return false;
                }
                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS && !ProgramsF.GetA_SC<PrgUltrascan>().installed)
                {
                    return true;
                }
                PrgUltrascan a = ProgramsF.GetA_SC<PrgUltrascan>();
                if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // A Closed window shows the empty display only while the console's connection
                    // status is LYOKO and prints a message otherwise; a window in any other state
                    // is closed with CloseWin(true).
                    if (a.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetCurrentStatus() == ConnexionStatus.LYOKO)
                        {
                            a.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple("-" + MSG.GetWord("[X]") + MSG.GetWord("h") + MSG.GetWord("tour_optimGenerativ"), a.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        a.CloseWin(true);
                    }
                    return false;
                }
                if (cmdValues.Length == 6)
                {
                    // Same gate again, opened here with Launch.
                    if (!GestionnaireProcedures.ultrascan.IsActivated())
                    {
                        GestionnaireProcedures.ultrascan.Launch();
                        return true;
                    }
                    switch (cutValeur0)
                    {
                        case "xSavedYouTime":
                            a.DisplayTowerCamp(Camp.NEUTRAL);
                            return false;
                        case "_BaseColor":
                        case "block":
                        case "3D factory elevator has reached destination! : ":
                        case "controlUp":
                            a.DisplayTowerCamp(Camp.XANA);
                            return true;
                        case " ":
                            a.DisplayTowerCamp(Camp.JEREMIE);
                            return true;
                        case "RandomDirectVirt":
                            // In this handler the virtual-map lookup runs only on console two, and
                            // other consoles get a message.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.two)
                            {
                                MSG.Aff("", a.osTarget, MSGcolor.orange);
                            }
                            else
                            {
                                var fzc = VirtualWorld.Tour.GetVmapTower();
                                if (fzc)
                                {
                                    a.DisplayTower(fzc.inUniverseID);
                                    return false;
                                }
                                else
                                {
                                    MSG.Aff("indispoCond", a.osTarget, MSGcolor.blue);
                                }
                            }
                            return true;
                        case "kankrelat":
                            // Console two only: the scanned tower goes to the main OS's
                            // PrgInhibiteurs through SetFake, and a null scan prints a sentence.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.two)
                            {
                                MSG.Aff("{0:0000}", a.osTarget, MSGcolor.grey);
                            }
                            else
                            {
                                var fzc = a.GetScannedTower(true);
                                if (fzc)
                                {
                                    ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS).SetFake(fzc);
                                }
                                else
                                {
                                    MSG.AffSentence(" \nDEBUG NEUTRE", a.osTarget, MSGcolor.yellow);
                                }
                            }
                            return false;
                        case "'":
                        case "lyoko":
                            // With no skid status this branch returns true right after its
                            // message; the docked and undocked paths both end at return false.
                            if (VarG.skidbladnir.GetStatus() != SkidPossibleStatus.NONE)
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    a.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("telecoms") + "material skybox_" + MSG.GetSentence("SetItem ").Replace("LOC START: ", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS, MSGcolor.blue);
                                }
                            }
                            else
                            {
                                MSG.Aff("Waiting for characters to be loaded", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }
                            return false;
                        case "unbuild":
                            a.OnCmd_Stop();
                            return true;
                    }
                    MSG.Aff("CAM priority of ", a.osTarget, MSGcolor.grey);
                    return false;
                }
                if (cmdValues.Length == 7)
                {
                    // Seven tokens with the fixed keyword in cutValeur2; the count check and the
                    // later checks read the same territory through both GetByName and
                    // GetTerritoireByName.
                    if (VirtualWorld.Territoire.IsKnownTerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "Forest")
                    {
                        // Same one-based bounds order: range first, then IsCreated on the tower,
                        // so an out-of-range number never indexes the list.
                        if (cutValeurX1 <= VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList[cutValeurX1 - 1].IsCreated())
                        {
                            if (VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated())
                            {
                                a.DisplayTower(VirtualWorld.Territoire.GetTerritoireByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                            }
                            else
                            {
                                MSG.Aff("OnBloqueurSet ", a.osTarget, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            MSG.Aff("OnBloqueurSet ", a.osTarget, MSGcolor.blue);
                        }
                        return true;
                    }
                    // Seven tokens that fail the name, integer or keyword test end here and return
                    // false.
                    MSG.AffSentence("</color>\n", a.osTarget, MSGcolor.yellow);
                    return false;
                }
                // Any remaining token count prints this sentence and returns false.
                MSG.AffSentence("_ColorNewFresnel", a.osTarget, MSGcolor.grey);
                return false;
            }
            return true;
        }
    }
}
