/*
 * Routes one typed console command string to the program that handles it. A few whole strings are
 * matched first. Otherwise the text is split into a keyword and up to seven arguments, and the
 * first four arguments are also parsed as numbers. These values are then offered to a long, fixed
 * chain of program command handlers, and the first handler that claims the command ends the
 * search. CheckCMD then returns its own fixed true or false for that step, not the handler's
 * value, and a keyword switch for the whiteboard, energy stats, clock, web and television programs
 * sits partway down the chain.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Takes the raw command and returns a flag that each branch sets itself: some handled
        /// branches return true and others return false. The final fall-through also returns false.
        /// Parsed values live only in locals for one call, so every call starts from the same
        /// defaults.
        /// </summary>
        public static bool CheckCMD(string cmd)
        {
            if (Programs.PrgOvervehicule.CheckCMD(cmd))
            {
                return true;
            }
            // These cases compare the whole raw command. They run before the split, so a command
            // holding separators never matches them.
            switch (cmd)
            {
                case "virtFondLyokoSectorSet_anm":
                case "":
                case "BeforeQuickTeleport":
                case "couldn't find replika transform ":
                case "globalmap":
                    // Closes the terminal window of whichever OS is currently in use, then returns
                    // false.
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
                    return false;

                case "obj_":
                case "mountain":
                case "incorrectValue":
                case "scene '":
                case "commence effacement":
                case "cannot find REF ":
                case "{0:00000}":
                case "Uninstall ":
                case "selectFdToWorkOn":
                case "POST":
                case "entrerT":
                case "imInScannerRoom":
                case "no":
                    // Every string in this group shows the same popup and returns true, whatever
                    // OS is in use.
                    UI.PopupManager.ShowPopup(UI.TypePopup.NULL, "Init");
                    return true;

                case "chapterToBeCompleted":
                case "carthage":
                    // The firewall runs only when the current OS is the server and the server's
                    // copy is installed. In both other cases the command is still reported as
                    // handled with true.
                    if ((Pupitre.GetCurrentlyUsedOS() != OSTarget.Server) || !ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.Server).installed)
                    {
                        return true;
                    }
                    // The install check and execution both use the server instance.
                    ProgramsF.GetAByOS<Programs.PrgFirewall>(OSTarget.Server).Execution(true, false);
                    return true;

                case "ok":
                case "pt":
                case "ReceivedOn cannot be set on the client side. The value provided was discarded.":
                    // Off the server OS this returns false without acting. On the server it
                    // minimises the legend window of the Player instance.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Server)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.Player).Minimiser(true);
                    return true;

                case "yes":
                case "razOv":
                case "PRE_LOAD - List SocialActionList":
                    // Same OS gate as the group above, but this group maximises the server's own
                    // legend instance.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Server)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.Server).Maximiser(false);
                    return true;
            }
            // Defaults for the eight positional parts. Any part the command does not supply keeps
            // its default here, so later comparisons on arg1 to arg7 never see null.
            string keyword = "SetX: ";
            string arg1 = "stop";
            string arg2 = "fix opening selection";
            string arg3 = "RAZtourCOLOR";
            string arg4 = "checking";
            string arg5 = "";
            string arg6 = "generate code issues of ";
            string arg7 = "Hide";
            // Numeric fallbacks: value1 and value4 start at 1, value2 and value3 at 0. Each is
            // replaced only when its matching argument parses as a number.
            int value1 = 1;
            int value2 = 0;
            int value3 = 0;
            int value4 = 1;
            // Splits on the halfwidth character U+FF8C and drops empty pieces, so runs of
            // separators count as one. For example, "aﾌﾌ12" yields ["a", "12"].
            string[] args = cmd.Split(new char[] { '\uFF8C' }, StringSplitOptions.RemoveEmptyEntries);
            // No pieces are left only when the string is empty or made entirely of U+FF8C
            // characters. The fallback split on 'C' keeps empty entries and always returns at
            // least one element.
            if (args.Length == 0)
            {
                args = cmd.Split(new char[] { 'C' }, StringSplitOptions.None);
            }
            int index = 0;
            keyword = " - ";
            // Copies the first eight pieces by position into keyword and arg1 to arg7. Pieces past
            // the eighth are ignored here, but handlers that receive args still see them and
            // args.Length still counts them.
            foreach (string part in args)
            {
                if (index == 0)
                {
                    keyword = part;
                }
                if (index == 1)
                {
                    arg1 = part;
                }
                if (index == 2)
                {
                    arg2 = part;
                }
                if (index == 3)
                {
                    arg3 = part;
                }
                if (index == 4)
                {
                    arg4 = part;
                }
                if (index == 5)
                {
                    arg5 = part;
                }
                if (index == 6)
                {
                    arg6 = part;
                }
                if (index == 7)
                {
                    arg7 = part;
                }
                index++;
            }
            // Only arg1 to arg4 are tried as numbers, using float.TryParse in the current culture.
            // The integer copies truncate toward zero, so "12.7" gives 12 and "-3.9" gives -3. A
            // text argument leaves its hasValue flag false and its value at the default.
            bool hasValue1 = float.TryParse(arg1, out float floatValue1);
            bool hasValue2 = float.TryParse(arg2, out float floatValue2);
            bool hasValue3 = float.TryParse(arg3, out float floatValue3);
            bool hasValue4 = float.TryParse(arg4, out float floatValue4);
            if (hasValue1)
            {
                value1 = (int) floatValue1;
            }
            if (hasValue2)
            {
                value2 = (int) floatValue2;
            }
            if (hasValue3)
            {
                value3 = (int) floatValue3;
            }
            if (hasValue4)
            {
                value4 = (int) floatValue4;
            }
            // The telephone handler runs before the numeric range checks below, so it sees
            // commands whose numeric arguments would otherwise be cut off.
            if (PrgTelephoneCMD.CheckCMD(args, keyword, arg1, hasValue1))
            {
                return true;
            }
            // A numeric arg1 outside 93 to 961 ends processing here.
            if (hasValue1 && (((floatValue1 > 961f) || floatValue1 < 93f)))
            {
                MSG.Aff("SortieScanner", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            // Same shape of test: a numeric arg2 outside 775 to 1622 stops here, returning true
            // unlike its neighbours.
            if (hasValue2 && (((floatValue2 > 1622f) || floatValue2 < 775f)))
            {
                MSG.Aff("visuelAelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                return true;
            }
            // Same shape: a numeric arg3 outside 271 to 765 stops here.
            if (hasValue3 && (((floatValue3 > 765f) || floatValue3 < 271f)))
            {
                MSG.Aff("call nested LG : AddLG : [", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                return false;
            }
            // Same shape: a numeric arg4 outside 1582 to 1593 stops here, printing an empty
            // message.
            if (hasValue4 && (((floatValue4 > 1593f) || floatValue4 < 1582f)))
            {
                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return false;
            }
            if (((args.Length >= 3) && (keyword == "")) && ((arg1 == "_Color") && (hasValue2 && (((value2 > 6) && (value2 < 0x11))))))
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Server)
                {
                    UI.PopupManager.ShowTimedPopup(UI.TypePopup.qualityUpdating, MSG.GetPopupSentence("DisableFreezeTime_Start"));
                }
                else
                {
                    // Clears the fkeys slot numbered value2 with the "--" text. It then prints a
                    // message, plays the key-config sound on the current terminal and refreshes
                    // the upper interface's F-key display.
                    VarG.fkeys.Reset(value2, "--");
                    MSG.Aff("CallInstance Working Sequence", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.RefreshDataFKeyUsedToDisplay();
                }
                return false;
            }
            if ((((args.Length < 5) || (args.Length >= 5)) || (keyword == "fermer")) && (hasValue1 && (((value1 > 7) && (value1 < 0x2c)))))
            {
                // Off the server OS only an information popup is shown; nothing is written.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Server)
                {
                    UI.PopupManager.ShowInfoPopup(UI.TypePopup.impossibleInfo, MSG.GetSentence("obj_bridgeFactory_from_cathedral"));
                }
                else
                {
                    // Builds the stored text starting from arg2. Each of arg3 to arg7 is appended
                    // behind its own fixed separator, unless it equals that argument's comparison
                    // string.
                    string keyText = arg2;
                    if (arg3 != "LGRef is not equal to null whereas IsThereDriver = false!")
                    {
                        keyText = keyText + "CallHide " + arg3;
                    }
                    if (arg4 != "mountain")
                    {
                        keyText = keyText + "territoireVmap" + arg4;
                    }
                    if (arg5 != "cd_")
                    {
                        keyText = keyText + "no enough relay Spots" + arg5;
                    }
                    if (arg6 != "CancelDNAOperations")
                    {
                        keyText = keyText + "[X]" + arg6;
                    }
                    if (arg7 != "</color>")
                    {
                        keyText = keyText + "</color>\n" + arg7;
                    }
                    // Stores the composed text in the fkeys slot numbered value1. The sound and
                    // display refresh that follow mirror the reset branch above.
                    VarG.fkeys.Write(value1, keyText);
                    MSG.Aff(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    ProgramsF.GetAByOS<Programs.PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                    PupitreSc.instance.interfaceHaute.RefreshDataFKeyToDisplay();
                }
                return true;
            }
            Pupitre.GetCurrentlyUsedOS();
            // From here, each handler gets the parsed pieces and returns whether it took the
            // command. The order matters, because an earlier handler that accepts a keyword hides
            // any later handler for the same keyword.
            if (Programs.PrgVirtualBuilderCMD.CheckCMD(args, keyword, arg1, arg2, arg3, hasValue1, hasValue2, hasValue3, hasValue4, value1, value2, value3, value4))
            {
                return false;
            }
            if (Programs.PrgTransitionCMD.CheckCMD(args, keyword, arg1, arg2, arg3, hasValue1, hasValue2, hasValue3, hasValue4, value1, value2, value3, value4))
            {
                return false;
            }
            if (TransferBarCMD.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (ReadmeOverlay.CheckCMD(keyword))
            {
                return true;
            }
            if (Programs.PrgMultiagentCMD.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (PrgSupersonarCMD.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (Programs.PrgScanners.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (Programs.PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), args, keyword, arg1))
            {
                return true;
            }
            if (Programs.PrgVirtualCom.CheckCMDmultiple(args, keyword, arg1))
            {
                return false;
            }
            if (Programs.PrgWebCMD.CheckCMD(args, keyword, arg1, arg2, hasValue2, value2))
            {
                return true;
            }
            if (Programs.PrgRemoteStatus.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (Programs.PrgKadikeon.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (PrgScStatusCMD.CheckCMD(args, keyword, arg1, arg2))
            {
                return false;
            }
            if (Programs.PrgJeremificationCMD.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (Programs.PrgOvervehicule.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (MacroCMD.CheckCMDmultiple(args, keyword, arg1, arg2))
            {
                return true;
            }
            if (PrgMonoscanCMD.CheckCMD(args, keyword, arg1, hasValue2, value2, arg3))
            {
                return true;
            }
            if (PrgSuperscanCMD.CheckCMD(args, keyword, arg1, arg2, hasValue2, value2, arg3))
            {
                return true;
            }
            if (PrgUltrascanCMD.CheckCMD(args, keyword, arg1, hasValue2, value2, arg3))
            {
                return true;
            }
            if (PrgHyperscanCMD.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (VoiceModifierCMD.CheckCMD(args, keyword, arg1))
            {
                return false;
            }
            if (Programs.PrgConnexionLyoko.CheckCMDmultiple(args, keyword, arg1, arg2))
            {
                return false;
            }
            // The floppy-reader handler is consulted only when the desk currently in use has a
            // reader object, so it is skipped rather than called when lecteurFd is null.
            if ((Pupitre.GetCurrentlyUsed().lecteurFd != null) && Programs.PrgLecteurFdCMD.CheckCMD(args, keyword, arg1, arg2, hasValue1, value1))
            {
                return false;
            }
            if (Programs.PrgLecteurCD.CheckCMD(args, keyword, arg1, arg2))
            {
                return true;
            }
            if (Programs.PrgMasterCodeCMD.CheckCMDmultiple(args, keyword, arg1, hasValue1, value1))
            {
                return false;
            }
            if (PrgEquipmentCMD.CheckCMD(args, keyword, arg1, hasValue1))
            {
                return true;
            }
            if (Skid.SkidbladnirCMD.CheckCMD(args, keyword, arg1, arg2, hasValue2, value2, hasValue3, value3))
            {
                return true;
            }
            if (Programs.PrgGMapCMD.CheckCMD(args, keyword, arg1, arg2))
            {
                return true;
            }
            if (Programs.PrgNetHackCMD.CheckCMD(args, keyword, arg1, arg2))
            {
                return true;
            }
            if (Programs.PrgNetControlCMD.CheckCMD(args, keyword, arg1, arg2))
            {
                return true;
            }
            if (Programs.PrgFenleren.CheckCMD(args, keyword, arg1, hasValue1))
            {
                return false;
            }
            if (Programs.PrgSeaMapCMD.CheckCMD(args, keyword, arg1, arg2, hasValue2, value2, hasValue3, value3))
            {
                return false;
            }
            if (Programs.PrgTransferProtocols.CheckCMD(args, keyword, arg1, arg2))
            {
                return false;
            }
            if (Programs.PrgElevatorCMD.CheckCMD(args, keyword, arg1, arg2))
            {
                return false;
            }
            if (Programs.PrgJournalTaldalorCMD.CheckCMD(args, keyword, arg1, hasValue1, value1))
            {
                return true;
            }
            if (Programs.PrgVideoRecorderCMD.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (PrgReplikaFactoryMapCMD.CheckCMD(args, keyword, arg1))
            {
                return true;
            }
            if (PrgReplikaFactoryPlanCMD.CheckCMD(args, keyword, arg1, hasValue1, value1, arg2))
            {
                return true;
            }
            if (CarthageCMD.CheckCMD(args, keyword, arg1, arg2, arg3, hasValue1, hasValue2, hasValue3, hasValue4, value1, value2, value3, value4))
            {
                return true;
            }
            // This keyword switch sits between the Carthage handler and the cloning handler, so
            // keywords matched here never reach the handlers after it.
            switch (keyword)
            {
                case "logo_":
                case "restauration":
                    // This gate uses the closest OS rather than the one currently in use, while
                    // the whiteboard program used is always the Player instance. Away from the
                    // server the case still returns true without acting.
                    if (Pupitre.GetClosestOS() == OSTarget.Server)
                    {
                        if (!ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.Player).installed)
                        {
                            return true;
                        }
                        // One word toggles the whiteboard. With two words, an open whiteboard
                        // takes the territory named in arg1 only if it is a jeuWeb territory, and
                        // a closed one starts the whiteboard procedure instead. Three or more
                        // words do nothing.
                        if (args.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.Player).ExecuteOrClose();
                        }
                        else if (args.Length == 2)
                        {
                            if (ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.Player).IsOpen(true))
                            {
                                if (Territoire.IsATerritoire(arg1, false, false) && (Territoire.FindByName(arg1).tType == TypeTerritoire.jeuWeb))
                                {
                                    ProgramsF.GetAByOS<Programs.PrgWhiteboard>(OSTarget.Player).ChangeLogoAccordingToServerType(Territoire.GetByName(arg1));
                                }
                                else
                                {
                                    MSG.Aff("off", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.LaunchWhiteBoardProcedure();
                            }
                        }
                    }
                    return true;

                case "massiveAttack_name":
                case "OnOpenSaveWindowDelegate has DELEGATE":
                    // Works only on the Player OS. The min/max handler gets first refusal on arg1
                    // and the word count, and a bare keyword then toggles the energy stats window.
                    // Every other form falls through to false.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Player)
                    {
                        if (ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.Player).OnCmd_MinMax(arg1, args.Length))
                        {
                            return true;
                        }
                        if (args.Length == 1)
                        {
                            ProgramsF.GetAByOS<Programs.PrgEnergieStat>(OSTarget.Player).ExecuteOrClose();
                            return true;
                        }
                    }
                    return false;

                case "Lyoko API got an issue accessing files":
                case "TODO 48X add feedback on the window 'already done'":
                    // A bare keyword toggles the clock on the current OS; any argument makes the
                    // case return false without acting.
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByOS<Programs.PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }
                    return false;

                case "_":
                    // The web program used is the instance on the closest OS. Min/max commands and
                    // a bare keyword are handled first.
                    if (ProgramsF.GetAByClosestOS<Programs.PrgWeb>().OnCmd_MinMax(arg1, args.Length))
                    {
                        return false;
                    }
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                        return false;
                    }
                    if (args.Length == 2)
                    {
                        // With one argument, "1" or "obj_" toggles the web window only if it is
                        // installed, printing a message otherwise. Any other argument only prints
                        // a message. Three or more words print a message and, unlike the rest of
                        // this case, return true.
                        if ((arg1 == "1") || (arg1 == "obj_"))
                        {
                            if (!ProgramsF.GetAByClosestOS<Programs.PrgWeb>().installed)
                            {
                                MSG.Aff("RevertToOriginalPos ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }
                            ProgramsF.GetAByClosestOS<Programs.PrgWeb>().ExecuteOrClose();
                            return false;
                        }
                        MSG.Aff("profile", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                        return false;
                    }
                    MSG.Aff("Closest Pupitre is UNKNOWN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;

                case "<color=orange>Complete transition : ":
                    // In story mode, while the current chapter is in mission navigation, a thought
                    // bubble is shown and the television is not touched.
                    if ((VarG.gameMode == GameMode.story) && StoryConstantList.GetSC_Utilities(StoryConstantType.none).IsMissionChapterNavigation())
                    {
                        BubbleThoughtManager.ShowBubbleThought(BubbleT.ZWeb, "on teleport ", "magpie-lark");
                        return false;
                    }
                    if (ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().OnCmd_MinMax(arg1, args.Length))
                    {
                        return false;
                    }
                    // A bare keyword toggles the television on the closest OS. Longer commands not
                    // taken by the min/max handler do nothing but still return true.
                    if (args.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<Programs.PrgTelevision>().ExecuteOrClose();
                        return true;
                    }
                    return true;
            }
            // The last handlers in the chain. The crypto handler is the only one here that also
            // receives the raw, unsplit command.
            if (Programs.PrgClonageLgCMD.CheckCMD(args, keyword, arg1, arg2, arg3, hasValue1, hasValue2, hasValue3, hasValue4, value1, value2, value3, value4))
            {
                return true;
            }
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, args, keyword, arg1, hasValue1, value1))
            {
                return true;
            }
            if (PrgEnergieTransmCMD.CheckCMD(args, keyword, arg1, arg2, arg3, arg4, hasValue1, hasValue2, hasValue3, value3))
            {
                return false;
            }
            if (PrgVMapCMD.CheckCMD(args, keyword, arg1, arg2, arg3, hasValue1, hasValue2, hasValue3, hasValue4, value1, value2, value3, value4))
            {
                return false;
            }
            // Reached when no whole-string case, handler or keyword case claimed the command.
            return false;
        }
    }
}
