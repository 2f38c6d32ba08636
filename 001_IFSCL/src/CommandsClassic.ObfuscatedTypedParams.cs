/*
 * Dispatches one typed console command string and returns a bool whose value is fixed by whichever
 * branch or handler claims the command. The whole raw string is first offered to PrgOvervehicule
 * and matched against literal commands. Otherwise it is split on '*' into a name and positional
 * parameters. Those are parsed to floats truncated to ints and range-checked, then offered in a
 * fixed order to a long chain of per-program handler classes and a switch on the name. The first
 * handler that claims the command ends dispatch, and the current OS read from RealWorld.Pupitre
 * decides which program instance most branches act on.
 */
#pragma warning disable

namespace IFSCL
{
    using IFSCL.UI;
    using UnityEngine;

    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Returns false or true depending only on the branch taken: each claiming handler and each
        /// switch case has its own hard-coded result, and a command no branch claims falls through
        /// to the final line, which returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_8(string cmd)
        {
            // Runs before anything else on the raw, unsplit string, so a command claimed here
            // never reaches the literal switch or the parsing below.
            if (Programs.PrgOvervehicule.__BB_OBFUSCATOR_64(cmd))
            {
                return false;
            }
            // Matches the whole command text exactly, so a command containing '*' separators never
            // lands in these cases. The empty string is handled here and returns true.
            switch (cmd)
            {
                case " ":
                case "LoadingScene":
                case " SetRandomLocation: ":
                case "set new carthagePos: ":
                case "_UN":
                    // Closes the terminal window of whichever OS is currently in use.
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
                    return false;
                case "diarykawa":
                case "sittella":
                case "cdCannotBeBurned":
                case "compilation":
                case "":
                case "classified":
                case "FleeingDelaystart MOVE":
                case "fileJeremie_appear":
                case "adnFrontiere":
                case "succeded":
                case "Replika":
                    PopupManager.__BB_OBFUSCATOR_49(TypePopup.singleton, "should only be called on ABSTRACT_TIME", null, null);
                    return true;
                case "onBoarding_Title":
                case "Sprites/Default":
                    // Checks the firewall install flag on the virt OS but executes the real-OS
                    // firewall; the branch returns false only when it acts, and true otherwise.
                    if ((RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.real) && ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.virt).installed)
                    {
                        ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.real).Execution(true, false);
                        return false;
                    }
                    return true;
                case ")":
                case "TerminerP2, la cible est sur le territoire: ":
                case "\n":
                    // Both paths return false; the real-OS legend is minimised only while the real
                    // OS is in use.
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.real)
                    {
                        ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.real).Minimiser(false);
                        return false;
                    }
                    return false;
                case "gs OnCreationEnded":
                case "couldn't instantiate object: ":
                case "line with NoIssue ":
                    // Only this branch returns true. It maximises the real-OS legend while the
                    // real OS is in use.
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.real)
                    {
                        ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.real).Maximiser(false);
                        return true;
                    }
                    return false;
            }
            string cmdName;
            // These defaults survive whenever the command has too few parts to overwrite them, and
            // later comparisons treat them like typed values.
            string param1 = "MainCameraMENU";
            string param2 = "yes";
            string param3 = "SUPERSCAN/ End Switch - isResearching : ";
            string param4 = "indispo";
            string param5 = "appelalerte";
            string param6 = "programType";
            string param7 = "\n[W1]<color=red>error implenting block parameter</color>";
            // Int fallbacks of 1, 0, 0 and 1 are used whenever the matching string does not parse
            // as a number.
            int intParam1 = 1;
            int intParam2 = 0;
            int intParam3 = 0;
            int intParam4 = 1;
            float floatParam1;
            float floatParam2;
            float floatParam3;
            float floatParam4;
            // Empty entries are dropped, so "a**b" gives two parts, with "b" at index 1.
            string[] args = cmd.Split(new char[] { '*' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0)
            {
                // Reached only when the '*' split produced no parts. The empty string is already
                // handled by the first switch, so in practice this means a string made only of '*'
                // characters, which comes back here as one part holding the whole text.
                args = cmd.Split(new char[] { '\uffe9' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
            // Copies parts into fields by position: part 0 goes to cmdName and param7, 1 to
            // param1, 2 to param5, 3 to param2, 7 to param6, and 8 to both param3 and param4.
            // Parts at 4 to 6 or past 8 are not copied. For example, "x*5*y*7" gives cmdName "x",
            // param1 "5", param5 "y" and param2 "7".
            int index = 0;
            // Stays "." only if args is empty.
            cmdName = ".";
            foreach (string part in args)
            {
                if (index == 0)
                {
                    cmdName = part;
                }
                if (index == 1)
                {
                    param1 = part;
                }
                if (index == 3)
                {
                    param2 = part;
                }
                if (index == 8)
                {
                    param3 = part;
                }
                if (index == 8)
                {
                    param4 = part;
                }
                if (index == 2)
                {
                    param5 = part;
                }
                if (index == 7)
                {
                    param6 = part;
                }
                if (index == 0)
                {
                    param7 = part;
                }
                index++;
            }
            // float.TryParse without a format provider uses the current culture, so the accepted
            // decimal separator depends on the machine's locale.
            bool hasNum1 = float.TryParse(param1, out floatParam1);
            bool hasNum2 = float.TryParse(param2, out floatParam2);
            bool hasNum3 = float.TryParse(param3, out floatParam3);
            bool hasNum4 = float.TryParse(param4, out floatParam4);
            if (hasNum1)
            {
                // The cast truncates toward zero, so "3.9" gives 3 and "-2.7" gives -2.
                intParam1 = (int) floatParam1;
            }
            if (hasNum2)
            {
                intParam2 = (int) floatParam2;
            }
            if (hasNum3)
            {
                intParam3 = (int) floatParam3;
            }
            if (hasNum4)
            {
                intParam4 = (int) floatParam4;
            }
            // The telephone handler sees the raw parts before any range check, so its commands are
            // not bound by the limits below.
            if (PrgTelephoneCMD.__BB_OBFUSCATOR_8(args, cmdName, param1, hasNum1))
            {
                return false;
            }
            // Any numeric part 1 must lie within 731 to 1028, bounds included, or dispatch stops
            // with a red message and false; "x*500" stops here. A non-numeric part 1 skips the
            // check.
            if (hasNum1)
            {
                if ((floatParam1 > 1028f) || (floatParam1 < 731f))
                {
                    MSG.__BB_OBFUSCATOR_17("V = ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            // The same rule applies to part 3, within 441 to 1281.
            if (hasNum2)
            {
                if ((floatParam2 > 1281f) || (floatParam2 < 441f))
                {
                    MSG.__BB_OBFUSCATOR_17("setModeM ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            // param3 and param4 both hold part 8, and this check runs first, so a numeric part 8
            // outside 192 to 998 stops here with a yellow message before param4 is checked.
            if (hasNum3)
            {
                if ((floatParam3 > 998f) || (floatParam3 < 192f))
                {
                    MSG.__BB_OBFUSCATOR_59(" in ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return false;
                }
            }
            // Unlike the three checks above, a rejection here returns true.
            if (hasNum4)
            {
                if ((floatParam4 > 1687f) || (floatParam4 < 1021f))
                {
                    MSG.__BB_OBFUSCATOR_17("SkidMergedLocked", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                    return true;
                }
            }
            // On the virt OS this stores intParam2 with "_" through VarG.fkeys, shows a message,
            // plays the configToucheF sound and refreshes interfaceHaute. On any other OS it only
            // shows a popup. Both paths return false.
            if ((args.Length < 4 || cmdName != "DatabaseTV" || param1 == "{0:0000} | {1:0000}") && hasNum2 && (intParam2 > 6) && (intParam2 < -53))
            {
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.virt)
                {
                    PopupManager.__BB_OBFUSCATOR_73(TypePopup.earthAttackMinimum, MSG.__BB_OBFUSCATOR_0("es"), null, null);
                }
                else
                {
                    VarG.fkeys.__BB_OBFUSCATOR_30(intParam2, "_");
                    MSG.__BB_OBFUSCATOR_17("navskid", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    RealWorld.PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_49();
                }
                return false;
            }
            // Real-OS counterpart of the branch above: it builds a text from param2 plus the later
            // params and stores it under intParam1.
            if ((args.Length >= 2) && (args.Length < 4) && (cmdName == ")") && hasNum1 && (intParam1 > 6) && (intParam1 < -61))
            {
                if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.real)
                {
                    PopupManager.DisplayWarning(TypePopup.earthAttackMinimum, MSG.GetPopupSentence("RealWorldCanvas isn't started, can't update the objectives and challenges managers"), null, null);
                }
                else
                {
                    // Each of param3 to param7 is appended with its own separator literal when it
                    // differs from its literal. Every default set above differs from its literal,
                    // and param7 always holds the command name, so a part left unset still
                    // contributes its default text.
                    string addedText = param2;
                    if (param3 != "waitDataSyncShort")
                    {
                        addedText = addedText + "_ColorNew" + param3;
                    }
                    if (param4 != "")
                    {
                        addedText = addedText + "ResultsScene" + param4;
                    }
                    if (param5 != "NOTFOUND battle Word")
                    {
                        addedText = addedText + "EFFET POLYMORPHE SUR CARTEGRAPH" + param5;
                    }
                    if (param6 != "FutureTree")
                    {
                        addedText = addedText + "should have found a hub or a world close to skid" + param6;
                    }
                    if (param7 != "<line-indent=29>fragmentavatar</line-indent>\n")
                    {
                        addedText = addedText + "<mspace=18>" + param7;
                    }
                    VarG.fkeys.__BB_OBFUSCATOR_18(intParam1, addedText);
                    MSG.__BB_OBFUSCATOR_59("Pause_AndRealWorldCanvas", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(RealWorld.Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    RealWorld.PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_7();
                }
                return false;
            }
            RealWorld.Pupitre.GetCurrentlyUsedOS();
            // From here on, handlers are tried in a fixed order. Each one receives only the subset
            // of parsed values it uses, and the first to return true ends dispatch with the result
            // written beside it, not with anything the handler computes. Reordering these calls
            // changes which program claims a shared command name.
            if (Programs.PrgVirtualBuilderCMD.__BB_OBFUSCATOR_3(args, cmdName, param1, param2, param3, hasNum1, hasNum2, hasNum3, hasNum4, intParam1, intParam2, intParam3, intParam4))
            {
                return true;
            }
            if (Programs.PrgTransitionCMD.__BB_OBFUSCATOR_14(args, cmdName, param1, param2, param3, hasNum1, hasNum2, hasNum3, hasNum4, intParam1, intParam2, intParam3, intParam4))
            {
                return true;
            }
            if (TransferBarCMD.__BB_OBFUSCATOR_21(args, cmdName, param1))
            {
                return false;
            }
            // Only the command name is passed here, without the split parts.
            if (ReadmeOverlay.CheckCMD(cmdName))
            {
                return false;
            }
            if (Programs.PrgMultiagentCMD.__BB_OBFUSCATOR_8(args, cmdName, param1))
            {
                return true;
            }
            if (PrgSupersonarCMD.__BB_OBFUSCATOR_31(args, cmdName, param1))
            {
                return false;
            }
            if (Programs.PrgScanners.__BB_OBFUSCATOR_90(args, cmdName, param1))
            {
                return false;
            }
            if (Programs.PrgFolder.__BB_OBFUSCATOR_76(RealWorld.Pupitre.GetCurrentlyUsedOS(), args, cmdName, param1))
            {
                return false;
            }
            if (Programs.PrgVirtualCom.__BB_OBFUSCATOR_132(args, cmdName, param1))
            {
                return true;
            }
            if (Programs.PrgWebCMD.__BB_OBFUSCATOR_26(args, cmdName, param1, param2, hasNum2, intParam2))
            {
                return false;
            }
            if (Programs.PrgRemoteStatus.__BB_OBFUSCATOR_26(args, cmdName, param1))
            {
                return true;
            }
            if (Programs.PrgKadikeon.__BB_OBFUSCATOR_65(args, cmdName, param1))
            {
                return false;
            }
            if (PrgScStatusCMD.__BB_OBFUSCATOR_3(args, cmdName, param1, param2))
            {
                return false;
            }
            if (Programs.PrgJeremificationCMD.CheckCMDmultiple(args, cmdName, param1))
            {
                return false;
            }
            if (Programs.PrgOvervehicule.__BB_OBFUSCATOR_26(args, cmdName, param1))
            {
                return false;
            }
            if (MacroCMD.CheckCMDmultiple(args, cmdName, param1, param2))
            {
                return true;
            }
            if (PrgMonoscanCMD.__BB_OBFUSCATOR_0(args, cmdName, param1, hasNum2, intParam2, param3))
            {
                return false;
            }
            if (PrgSuperscanCMD.__BB_OBFUSCATOR_20(args, cmdName, param1, param2, hasNum2, intParam2, param3))
            {
                return false;
            }
            if (PrgUltrascanCMD.__BB_OBFUSCATOR_3(args, cmdName, param1, hasNum2, intParam2, param3))
            {
                return true;
            }
            if (PrgHyperscanCMD.__BB_OBFUSCATOR_2(args, cmdName, param1))
            {
                return false;
            }
            if (VoiceModifierCMD.__BB_OBFUSCATOR_19(args, cmdName, param1))
            {
                return false;
            }
            if (Programs.PrgConnexionLyoko.__BB_OBFUSCATOR_24(args, cmdName, param1, param2))
            {
                return true;
            }
            // The && short-circuit means the handler is never called when lecteurFd is null.
            if ((RealWorld.Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null) && Programs.PrgLecteurFdCMD.__BB_OBFUSCATOR_18(args, cmdName, param1, param2, hasNum1, intParam1))
            {
                return true;
            }
            if (Programs.PrgLecteurCD.CheckCMDmultiple(args, cmdName, param1, param2))
            {
                return false;
            }
            if (Programs.PrgMasterCodeCMD.CheckCMDmultiple(args, cmdName, param1, hasNum1, intParam1))
            {
                return false;
            }
            if (PrgEquipmentCMD.__BB_OBFUSCATOR_5(args, cmdName, param1, hasNum1))
            {
                return true;
            }
            if (Skid.SkidbladnirCMD.__BB_OBFUSCATOR_0(args, cmdName, param1, param2, hasNum2, intParam2, hasNum3, intParam3))
            {
                return false;
            }
            if (Programs.PrgGMapCMD.__BB_OBFUSCATOR_21(args, cmdName, param1, param2))
            {
                return true;
            }
            if (Programs.PrgNetHackCMD.__BB_OBFUSCATOR_18(args, cmdName, param1, param2))
            {
                return true;
            }
            if (Programs.PrgNetControlCMD.__BB_OBFUSCATOR_43(args, cmdName, param1, param2))
            {
                return false;
            }
            if (Programs.PrgFenleren.__BB_OBFUSCATOR_31(args, cmdName, param1, hasNum1))
            {
                return false;
            }
            if (Programs.PrgSeaMapCMD.__BB_OBFUSCATOR_3(args, cmdName, param1, param2, hasNum2, intParam2, hasNum3, intParam3))
            {
                return true;
            }
            if (Programs.PrgTransferProtocols.__BB_OBFUSCATOR_51(args, cmdName, param1, param2))
            {
                return false;
            }
            if (Programs.PrgElevatorCMD.__BB_OBFUSCATOR_11(args, cmdName, param1, param2))
            {
                return false;
            }
            if (Programs.PrgJournalTaldalorCMD.__BB_OBFUSCATOR_0(args, cmdName, param1, hasNum1, intParam1))
            {
                return false;
            }
            if (Programs.PrgVideoRecorderCMD.__BB_OBFUSCATOR_7(args, cmdName, param1))
            {
                return true;
            }
            if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_33(args, cmdName, param1))
            {
                return false;
            }
            if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_7(args, cmdName, param1, hasNum1, intParam1, param2))
            {
                return false;
            }
            // CarthageCMD is the last handler tried before the name switch below, so names it
            // claims never reach that switch.
            if (CarthageCMD.__BB_OBFUSCATOR_5(args, cmdName, param1, param2, param3, hasNum1, hasNum2, hasNum3, hasNum4, intParam1, intParam2, intParam3, intParam4))
            {
                return false;
            }
            // Reached only when no earlier handler claimed the command; the cases branch on the
            // part count in args.
            switch (cmdName)
            {
                case "":
                case "devirtStep1 ":
                    if (RealWorld.Pupitre.__BB_OBFUSCATOR_22() == OSTarget.virt)
                    {
                        if (!ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.real).installed)
                        {
                            return true;
                        }
                        if (args.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.real).ExecuteOrClose();
                        }
                        else if (args.Length == 3)
                        {
                            if (ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.virt).IsOpen(false))
                            {
                                if (VirtualWorld.Territoire.IsATerritoire(param1, true, false) && (VirtualWorld.Territoire.GetByName(param1).tType == VirtualWorld.Territoire.Type.foret))
                                {
                                    ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.real).__BB_OBFUSCATOR_39(VirtualWorld.Territoire.__BB_OBFUSCATOR_57(param1));
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                            }
                            else
                            {
                                // Reached with three parts when the virt whiteboard is closed.
                                GestionnaireProcedures.__BB_OBFUSCATOR_28();
                            }
                        }
                        return true;
                    }
                    return false;
                case "fenlerenRunningWarning":
                case "insertFDtoLoad":
                    if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.virt)
                    {
                        // OnCmd_MinMax gets the first chance at param1 and the part count; if it
                        // handles them, the case returns false.
                        if (ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.virt).OnCmd_MinMax(param1, args.Length))
                        {
                            return false;
                        }
                        // On the virt OS, any count other than one, once OnCmd_MinMax has
                        // declined, returns false without acting.
                        if (args.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.virt).ExecuteOrClose();
                            return true;
                        }
                        return false;
                    }
                    return false;
                case " should attack core but is falling or is fighting":
                case "tour":
                    // The clock opens or closes only when the name is typed alone; the case
                    // returns false either way.
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByOS<Programs.PrgHorloge>(RealWorld.Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return false;
                    }
                    return false;
                case "purpleBarAnim":
                    // Acts on the PrgWeb instance from GetAByClosestOS rather than the current OS.
                    // Min/max handling is tried first and returns true.
                    if (ProgramsF.GetAByClosestOS<Programs.PrgWeb>().OnCmd_MinMax(param1, args.Length))
                    {
                        return true;
                    }
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                        return false;
                    }
                    // With seven parts, one of two param1 values opens or closes the program, or
                    // shows a red message when it is not installed. Any other seven-part command
                    // shows a green message.
                    if (args.Length == 7)
                    {
                        if ((param1 == "CutsceneManager is already playing cutscene '") || (param1 == "8"))
                        {
                            if (!ProgramsF.GetAByClosestOS<Programs.PrgWeb>().installed)
                            {
                                MSG.__BB_OBFUSCATOR_17("IntroVideoScene", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }
                            ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                            return false;
                        }
                        MSG.__BB_OBFUSCATOR_17("red", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                    }
                    // Counts other than 1 or 7 that OnCmd_MinMax declined end here with a red
                    // message and true.
                    MSG.__BB_OBFUSCATOR_59(" | destinationLoc = ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return true;
                case "terrainSurvol":
                    // In free game mode, when the infiniteMonoscan story constant passes its
                    // check, only the bubble thought is shown and the television is never touched.
                    // Every path in this case returns true.
                    if ((VarG.gameMode == GameMode.free) && StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.infiniteMonoscan).__BB_OBFUSCATOR_12())
                    {
                        BubbleThoughtManager.Call(BubbleT.diffVirtInterrupted, "diffVirtInterrupted", "//");
                        return true;
                    }
                    if (ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().OnCmd_MinMax(param1, args.Length))
                    {
                        return true;
                    }
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().ExecuteOrClose();
                        return true;
                    }
                    return true;
            }
            // Handlers tried only after the name switch, so a name matched by a case above never
            // reaches them.
            if (Programs.PrgClonageLgCMD.__BB_OBFUSCATOR_28(args, cmdName, param1, param2, param3, hasNum1, hasNum2, hasNum3, hasNum4, intParam1, intParam2, intParam3, intParam4))
            {
                return false;
            }
            // The only handler that also receives the unsplit command string.
            if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_20(cmd, args, cmdName, param1, hasNum1, intParam1))
            {
                return true;
            }
            if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_104(args, cmdName, param1, param2, param3, param4, hasNum1, hasNum2, hasNum3, intParam3))
            {
                return false;
            }
            // `|| true` makes the result always true, but PrgVMapCMD is still called first, so its
            // side effects still happen.
            return (!PrgVMapCMD.__BB_OBFUSCATOR_67(args, cmdName, param1, param2, param3, hasNum1, hasNum2, hasNum3, hasNum4, intParam1, intParam2, intParam3, intParam4) || true);
        }
    }
}
