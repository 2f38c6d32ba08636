using IFSCL.RealWorld;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {

        /// <summary>
        /// Accepts a count of 1 (toggle) or 4 (dispatch). Any other count reaches the grey message
        /// near the end, and a cutDebut that does not match skips to the final return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_7(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == " présents")
            {
                // The install check targets OrdiNormal while the origin check below targets
                // PocketComputer. Both must pass before the program is fetched, and either failure
                // returns true.
                if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.OrdiNormal))
                {
                    return true;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.PocketComputer))
                {
                    return true;
                }
                // GetA_SC takes no OS argument. Output below goes sometimes to
                // programByCode.osTarget, sometimes to Pupitre.GetCurrentlyUsedOS() and sometimes
                // to a fixed OS, so each message's target has to be read case by case.
                Programs.PrgMonoscan programByCode = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
                // OnCmd_MinMax gets the first value and the token count. A true result ends the
                // handler before any count test, so input it consumes never reaches the toggle or
                // the switch.
                if (programByCode.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // With one token the command toggles. A Closed window shows the empty view or
                // prints a message, depending on connection status, and the case returns true
                // either way.
                if (cmdValues.Length == 1)
                {
                    if (programByCode.etat == OpenCloseStatus.Closed)
                    {
                        // The PrgConnexionLyoko is looked up by the program's osTarget, so the
                        // status checked belongs to the OS the program is on, not the OS in use.
                        // Only CONNECTED leads to DisplayEmpty.
                        if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(programByCode.osTarget).GetStatus() == Programs.ConnexionStatus.CONNECTED)
                        {
                            programByCode.DisplayEmpty();
                        }
                        else
                        {
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("UpdateCircleColors") + string.Empty + "" + string.Empty + "" + MSG.GetWord("lwWillBeLostOnLeavingReplika") + "" + string.Empty + "" + MSG.__BB_OBFUSCATOR_11("escan"), programByCode.osTarget, MSGcolor.green);
                        }
                    }
                    else
                    {
                        programByCode.CloseWin(false);
                    }
                    return true;
                }
                if (cmdValues.Length == 4)
                {
                    if (!programByCode.IsOpen(true))
                    {
                        GestionnaireProcedures.__BB_OBFUSCATOR_5();
                        return false;
                    }
                    // Matching on a string switch is exact and case-sensitive. Labels stacked over
                    // one block share its action, and a null cutValeur0 matches no label and falls
                    // through to the message after the switch.
                    switch (cutValeur0)
                    {
                        case "customModeCreate":
                        case "_ColorCurrentFresnel":
                        case "ZEV_":
                        case "ReadmeScene":
                            {
                                // A true story-constant check blocks the XANA action, and the red
                                // refusal goes to the OS in use rather than to the program's OS.
                                if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.studyBookLocked).__BB_OBFUSCATOR_59())
                                {
                                    MSG.__BB_OBFUSCATOR_59(" / OnEnterMazeTileReached ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }

                                programByCode.__BB_OBFUSCATOR_36(Camp.XANA, true);
                                return true;
                            }

                        case "tarentule":
                            {
                                // The check is negated, so the JEREMIE action runs only when the
                                // constant check is true, the reverse of the group above.
                                if (!StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.studentProgressStatus).__BB_OBFUSCATOR_59())
                                {
                                    MSG.Aff(" (is in status ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkOrange);
                                    return false;
                                }

                                // The action runs, yet this case returns false, while the XANA
                                // group above returns true after acting.
                                programByCode.__BB_OBFUSCATOR_10(Camp.JEREMIE, true);
                                return false;
                            }

                        case "obj_none":
                            {
                                programByCode.SearchTowerCamp(Camp.XANA, true);
                                return false;
                            }

                        case "couldn't find supercomputer ":
                            {
                                // The work is handed to the program's graph object, with no
                                // precondition but the open window, and the case returns true.
                                programByCode.graph.Start_ScanTillFindAny();
                                return true;
                            }

                        case "reportLimitDate is now OUTDATED : ":
                            {
                                // Only OrdiNormal goes on. On any other OS a red sentence is
                                // printed to the program's OS and true is returned.
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OrdiNormal)
                                {
                                    MSG.AffSentence("" + string.Empty + "", programByCode.osTarget, MSGcolor.red);
                                    return true;
                                }
                                else
                                {
                                    // GetVmapTower is called twice, and the non-null test guards
                                    // the second call. DisplayTower is reached through the
                                    // Generic_PrgTowerscan cast and receives the tower's
                                    // inUniverseID, not the tower object.
                                    if (VirtualWorld.Tour.GetVmapTower() != null)
                                    {
                                        ((Programs.Generic_PrgTowerscan)programByCode).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                        return false;
                                    }
                                    else
                                    {
                                        // With no vmap tower, a blue message goes to the program's
                                        // OS and the case returns true, while a successful display
                                        // returns false.
                                        MSG.__BB_OBFUSCATOR_17("_Interpolation", programByCode.osTarget, MSGcolor.blue);
                                        return true;
                                    }
                                }
                            }

                        case "riflebird":
                        case "sandgrouse":
                            {
                                if (((VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0)
                                {
                                    MSG.__BB_OBFUSCATOR_17("isn't superior to 2000 of length", Pupitre.GetCurrentlyUsedOS(), MSGcolor.inactive);
                                    return true;
                                }

                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    programByCode.DisplayTower(VirtualWorld.Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), false, Camp.JEREMIE);
                                }
                                else
                                {
                                    // The literal passed to Replace is swapped in the localized
                                    // sentence for GetTranslatedName(). The message always targets
                                    // OrdiNormal, whatever the program's OS.
                                    MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("confirmCalibrationRequired Set to true") + " taux actuel : " + MSG.GetSentence("woodpecker").Replace(".json", VarG.skidbladnir.GetTranslatedName()), OSTarget.OrdiNormal, MSGcolor.blue);
                                }
                                // Both the docked and the undocked path return false.
                                return false;
                            }

                        case "IFSCL ":
                            {
                                // Off OrdiNormal, a green sentence goes to the OS in use and the
                                // case returns false.
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OrdiNormal)
                                {
                                    MSG.AffSentence("on teleport ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    return false;
                                }
                                else
                                {
                                    if (programByCode.GetScannedTower() != null)
                                    {
                                        ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.OrdiNormal).__BB_OBFUSCATOR_70(programByCode.__BB_OBFUSCATOR_5());
                                        return false;
                                    }
                                    else
                                    {
                                        MSG.Aff("selected", programByCode.osTarget, MSGcolor.yellow);
                                        return false;
                                    }
                                }
                            }

                        case "skidbladnir":
                            {
                                // Of all the cases in this switch, stopping is the only one that
                                // returns true straight after an action with no further condition.
                                programByCode.OnCmd_Stop();
                                return true;
                            }

                    }
                    // Reached when cutValeur0 matches no label, null included. It prints to the
                    // program's OS and returns false.
                    MSG.Aff("item ", programByCode.osTarget, MSGcolor.inactive);
                    return false;
                }
                // Any count other than 1 or 4 ends here, after OnCmd_MinMax has already declined
                // it.
                MSG.__BB_OBFUSCATOR_17("SetupSkidBtn", programByCode.osTarget, MSGcolor.grey);
                return true;
            }
            // A cutDebut that does not match returns true without touching any program.
            return true;
        }

        public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == "")
            {
                if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.OrdiNormal))
                {
                    return false;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.OrdiNormal))
                {
                    return true;
                }
                Programs.PrgMonoscan programByCode = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
                if (programByCode.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cmdValues.Length == 0)
                {
                    if (programByCode.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(programByCode.osTarget).__BB_OBFUSCATOR_25() == Programs.ConnexionStatus.DISCONNECTING)
                        {
                            programByCode.DisplayEmpty();
                        }
                        else
                        {
                            // Literal and localized pieces alternate in one string, sent in orange
                            // to the program's OS.
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("UpdateArmsAndAxis_LockStatus") + "impoInterfaceUtilisation" + MSG.__BB_OBFUSCATOR_11("line count error") + "OnTriggerExit " + MSG.__BB_OBFUSCATOR_11("OnBehaviourPlay"), programByCode.osTarget, MSGcolor.orange);
                        }
                    }
                    else
                    {
                        // This toggle closes with CloseWin(true).
                        programByCode.CloseWin(true);
                    }
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 5)
                    {
                        if (!programByCode.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_4();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case "":
                            case "overv: graph.overvAnm NOT SET!":
                            case " setStatus to: ":
                            case " ":
                                {
                                    // The JEREMIE action runs only when this cooldown check is
                                    // false. A true check prints an orange refusal and returns
                                    // false.
                                    if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_76())
                                    {
                                        MSG.__BB_OBFUSCATOR_17("navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return false;
                                    }

                                    programByCode.__BB_OBFUSCATOR_28(Camp.JEREMIE, false);
                                    return true;
                                }

                            case "2 charas are required":
                                {
                                    // The check is negated, so the NEUTRE action needs the
                                    // customModeCreate check to be true. Both refusal and success
                                    // return true.
                                    if (!StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.customModeCreate).__BB_OBFUSCATOR_28())
                                    {
                                        MSG.__BB_OBFUSCATOR_17("elevatorDoor_AlreadyInUse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return true;
                                    }

                                    programByCode.__BB_OBFUSCATOR_28(Camp.NEUTRE, false);
                                    return true;
                                }

                            case "sps_scanPortraits_":
                                {
                                    // Unlike the matching cases in the other handlers, this one
                                    // needs PocketComputer, not OrdiNormal. Both vmap outcomes
                                    // return false.
                                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PocketComputer)
                                    {
                                        MSG.__BB_OBFUSCATOR_18("M", programByCode.osTarget, MSGcolor.orange);
                                        return true;
                                    }
                                    else
                                    {
                                        if (VirtualWorld.Tour.GetVmapTower() != null)
                                        {
                                            ((Programs.Generic_PrgTowerscan)programByCode).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            return false;
                                        }
                                        else
                                        {
                                            MSG.Aff(" - skid - ", programByCode.osTarget, MSGcolor.blue);
                                            return false;
                                        }
                                    }
                                }

                            // The XANA action runs with false and no gate but the open window.
                            case "\n":
                                {
                                    programByCode.__BB_OBFUSCATOR_36(Camp.XANA, false);
                                    return true;
                                }

                            case "\nwt. road: ":
                            case "foret":
                                {
                                    if (VarG.skidbladnir.GetStatus() == VirtualShell.Status.Garage)
                                    {
                                        MSG.__BB_OBFUSCATOR_17("garageskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkOrange);
                                        return true;
                                    }

                                    if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
                                    {
                                        programByCode.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), true, Camp.RED);
                                    }
                                    else
                                    {
                                        // The literal passed to Replace is swapped in the sentence
                                        // for the skidbladnir's translated name.
                                        MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("ImpoTransporteur") + " " + MSG.GetSentence(string.Empty + " recheck: lg.objectifLastReached = ").Replace(" recheck: lg.objectifLastReached = ", VarG.skidbladnir.GetTranslatedName()), OSTarget.OrdiNormal, MSGcolor.red);
                                    }
                                    return false;
                                }

                            case "coreIsUnderAttack":
                                {
                                    // The case needs OrdiNormal, yet the PrgInhibiteurs fetched
                                    // below is the PocketComputer one.
                                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OrdiNormal)
                                    {
                                        MSG.AffSentence("erreurCoord", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return false;
                                    }
                                    else
                                    {
                                        if (programByCode.__BB_OBFUSCATOR_48() != null)
                                        {
                                            ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.PocketComputer).__BB_OBFUSCATOR_53(programByCode.__BB_OBFUSCATOR_17());
                                            return false;
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_17("s", programByCode.osTarget, MSGcolor.inactive);
                                            return false;
                                        }
                                    }
                                }

                            case "/":
                                {
                                    // Stop has no gate beyond the open window and returns false.
                                    programByCode.OnCmd_Stop();
                                    return false;
                                }

                        }
                        // An unmatched cutValeur0, null included, prints here and returns true.
                        MSG.__BB_OBFUSCATOR_59("<color=white>", programByCode.osTarget, MSGcolor.darkOrange);
                        return true;
                    }
                    else
                    {
                        // Seven tokens pick a tower by territory name and tower number.
                        if (cmdValues.Length == 7)
                        {
                            if (VirtualWorld.Territoire.__BB_OBFUSCATOR_113(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == "Monoscan / OnScanComplete NO SCANNED TOWER")
                            {
                                // The conditions are read left to right and stop at the first true
                                // one, so the two range tests run before the list is indexed. Only
                                // cutValeurX1 from 1 up to the list's Count gets through. For
                                // example, with 5 towers, 1 to 5 pass, while 0 and 6 print the
                                // orange refusal.
                                if (cutValeurX1 > VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList.Count || cutValeurX1 < 1 || !VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() || !VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_39())
                                {
                                    MSG.__BB_OBFUSCATOR_59("MONTE SUR", programByCode.osTarget, MSGcolor.orange);
                                }
                                else
                                {
                                    programByCode.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.RED);
                                }
                                // Whether the tower is refused or shown, the tower path returns
                                // false.
                                return false;
                            }
                            else
                            {
                                // Reached when the territory check, the integer flag or the
                                // third-value test fails.
                                MSG.__BB_OBFUSCATOR_17("replika", programByCode.osTarget, MSGcolor.blue);
                                return false;
                            }
                        }
                        else
                        {
                            // Any count other than 0, 5 or 7 ends here with a red message and
                            // true.
                            MSG.__BB_OBFUSCATOR_59(" couldn't be found for  ", programByCode.osTarget, MSGcolor.red);
                            return true;
                        }
                    }
                }
            }
            // A cutDebut that does not match returns false without touching any program.
            return false;
        }

        /// <summary>
        /// Accepts a count of 1, 6 or 4. The install check targets OrdiNormal and the origin check
        /// PocketComputer. A failed install returns true and a failed origin check returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_8(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            if (cutDebut == " not found")
            {
                if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.OrdiNormal))
                {
                    return true;
                }
                if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.PocketComputer))
                {
                    return false;
                }
                Programs.PrgMonoscan programByCode = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
                if (programByCode.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cmdValues.Length == 1)
                {
                    // Only the Closed state takes the first branch. Other states close
                    // the window.
                    if (programByCode.etat == OpenCloseStatus.Closed)
                    {
                        if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(programByCode.osTarget).__BB_OBFUSCATOR_50() == Programs.ConnexionStatus.RECONNECTING)
                        {
                            programByCode.DisplayEmpty();
                        }
                        else
                        {
                            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("pause") + "DesktopFolderDB.folderDiaryJ IS NULL" + MSG.__BB_OBFUSCATOR_43(" | _loadingDelay = ") + "btnSkidLwAppear" + MSG.__BB_OBFUSCATOR_43("\n"), programByCode.osTarget, MSGcolor.yellow);
                        }
                    }
                    else
                    {
                        // Every branch of the toggle returns true.
                        programByCode.CloseWin(false);
                    }
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 6)
                    {
                        if (!programByCode.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_54();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case "_ColorCurrentFresnel":
                            case "/":
                            case "annexeCarteClose":
                            case " | ":
                                {
                                    // A true studyBookLocked check refuses the JEREMIE search with
                                    // a red message to the OS in use.
                                    if (StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.studyBookLocked).__BB_OBFUSCATOR_18())
                                    {
                                        MSG.__BB_OBFUSCATOR_59("can't find boss, we continue for a normal creature pack", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return false;
                                    }

                                    programByCode.SearchTowerCamp(Camp.JEREMIE, true);
                                    return true;
                                }

                            case "":
                                {
                                    // This gate works the other way round: the RED action runs
                                    // only when the check is true, and otherwise the refusal
                                    // returns false.
                                    if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.exclusiveWorkLocation).__BB_OBFUSCATOR_59())
                                    {
                                        programByCode.__BB_OBFUSCATOR_58(Camp.RED, false);
                                        return true;
                                    }

                                    MSG.Aff("cannotDockNoVirtualShell", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }

                            case "anotherActionIsAlreadyInProgress":
                                {
                                    // The same method runs with JEREMIE, ungated, and returns
                                    // false.
                                    programByCode.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
                                    return false;
                                }

                            case "vbuild issue: line: ":
                                {
                                    // The work is handed to the graph object with no condition and
                                    // returns false.
                                    programByCode.graph.__BB_OBFUSCATOR_18();
                                    return false;
                                }

                            case "<line-indent=29>recompceil</line-indent>\n":
                                {
                                    // Off OrdiNormal, a green sentence goes to the program's OS.
                                    // Every path of this case returns false.
                                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OrdiNormal)
                                    {
                                        MSG.__BB_OBFUSCATOR_18("exchangeDNA", programByCode.osTarget, MSGcolor.green);
                                        return false;
                                    }
                                    else
                                    {
                                        if (VirtualWorld.Tour.GetVmapTower() != null)
                                        {
                                            ((Programs.Generic_PrgTowerscan)programByCode).DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            return false;
                                        }
                                        else
                                        {
                                            MSG.Aff("", programByCode.osTarget, MSGcolor.yellow);
                                            return false;
                                        }
                                    }
                                }

                            case "_TintColor":
                                {
                                    // A skidbladnir in Garage status returns false here, while the
                                    // docked and undocked paths below both return true.
                                    if (VarG.skidbladnir.GetStatus() == VirtualShell.Status.Garage)
                                    {
                                        MSG.__BB_OBFUSCATOR_17("drain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return false;
                                    }
                                    else
                                    {
                                        if (VarG.skidbladnir.IsDockedToTower())
                                        {
                                            programByCode.DisplayTower(VirtualWorld.Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), true, Camp.JEREMIE);
                                        }
                                        else
                                        {
                                            // The undocked message targets PocketComputer, while
                                            // the matching message in the other handlers goes to
                                            // OrdiNormal.
                                            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("carthageSensorsSmaller") + " to " + MSG.GetSentence("red").Replace("slowdown", VarG.skidbladnir.GetTranslatedName()), OSTarget.PocketComputer, MSGcolor.blue);
                                        }
                                        return true;
                                    }
                                }

                            case "open":
                                {
                                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OrdiNormal)
                                    {
                                        MSG.AffSentence("%", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return true;
                                    }
                                    else
                                    {
                                        if (programByCode.__BB_OBFUSCATOR_48() != null)
                                        {
                                            ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.PocketComputer).__BB_OBFUSCATOR_21(programByCode.__BB_OBFUSCATOR_50());
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.__BB_OBFUSCATOR_17("cannotFoundTargetX", programByCode.osTarget, MSGcolor.grey);
                                            return true;
                                        }
                                    }
                                }

                            case "vbuild issue: alreadyAdded":
                                {
                                    // Stop has no gate beyond the open window and returns false.
                                    programByCode.OnCmd_Stop();
                                    return false;
                                }

                        }
                        // An unmatched cutValeur0, null included, prints in orange and returns
                        // false.
                        MSG.__BB_OBFUSCATOR_17("", programByCode.osTarget, MSGcolor.orange);
                        return false;
                    }
                    else
                    {
                        if (cmdValues.Length == 4)
                        {
                            if (VirtualWorld.Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, false) & cutValeur1_isINT && cutValeur2 == "vmap")
                            {
                                // As above, the Count and lower-bound tests come before
                                // towerList[cutValeurX1 - 1], so the index stays within 0 to Count
                                // - 1. With 4 towers, typed values 1 to 4 are shown and anything
                                // else is refused.
                                if (cutValeurX1 > VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 < 1 || !VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() || !VirtualWorld.Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_71())
                                {
                                    MSG.__BB_OBFUSCATOR_59(" ", programByCode.osTarget, MSGcolor.orange);
                                }
                                else
                                {
                                    // The tower is shown with true and Camp.NONE. For example,
                                    // typing 2 shows towerList[1].
                                    programByCode.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], true, Camp.NONE);
                                }
                                return true;
                            }
                            else
                            {
                                // Reached when the territory check, the integer flag or the
                                // third-value test fails, and it returns false.
                                MSG.Aff(" on ", programByCode.osTarget, MSGcolor.green);
                                return false;
                            }
                        }
                        else
                        {
                            // Any count other than 1, 6 or 4 ends here with a grey message.
                            MSG.Aff("vcam_FPS", programByCode.osTarget, MSGcolor.grey);
                            return false;
                        }
                    }
                }
            }
            // A cutDebut that does not match returns false without touching any program.
            return false;
        }

    }
}
