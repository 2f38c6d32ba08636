/*
 * Parses one console command line and routes it to the program or feature that handles it. First,
 * a handler gets the raw string, and a switch matches a few whole strings exactly. Otherwise the
 * string is split on the U+001D separator. Part 0 becomes the command word, and later parts fill
 * argument slots, some of which are parsed as floats and truncated to ints. Numeric arguments must
 * pass range checks before the parsed values go to a long chain of handlers in a fixed order. The
 * first handler that claims the command ends the search. A second switch on the command word and
 * four more handlers follow, and false is returned when nothing matches.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Each branch returns its own fixed bool, so the result cannot be read as a plain success
        /// flag. For example, several branches that act return false, and several that do nothing
        /// return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_31(string cmd)
        {
            // This check runs before any parsing. When the handler claims the raw string, no other
            // handler ever sees it.
            if (PrgOvervehicule.__BB_OBFUSCATOR_64(cmd))
            {
                return false;
            }
            // The match is on the whole raw string before splitting. These cases fire only when
            // the input equals a label exactly, with no separator or extra arguments.
            switch (cmd)
            {
                case "query_FifthSector_Co":
                // An empty input line ends up here and closes the terminal. An empty command word
                // can still reach the second switch below, through a different route.
                case "":
                case "Shaders/Ramp/SpriteColorRamp":
                case "milly":
                case " cannot be completed. Not in currentGame":
                    // The terminal closed here is the one belonging to whichever OS is currently
                    // in use.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
                    return true;
                case "Game Over sequence - offerRestart":
                case "factory":
                case "............................................................\n":
                case "quail":
                case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
                case " standart devirt - was in skidbladnir being destroyed":
                case "transfptc_virtual":
                case "accesRoom":
                case "_DissolveAmount":
                case "currentStep = ":
                case " enable cam":
                case "Ouverturesuite ":
                case "cooldown":
                    PopupManager.__BB_OBFUSCATOR_49(TypePopup.graphicsQuality, "HIGH", null, null);
                    return true;
                case "tskid":
                case "Asset for ":
                    // This branch acts only when the current OS is Lyoko and the XANA-side
                    // firewall is installed. Both exits return false, so the result does not show
                    // whether the firewall ran.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.XANA).installed)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<PrgFirewall>(OSTarget.XANA).Execution(false, false);
                    return false;
                case "scannerIndiv_Idle":
                case "\n":
                case "puffleg":
                case "undefined":
                    // Nothing happens unless the current OS is XANA. When it is, the Lyoko-side
                    // legend instance is the one minimised.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.XANA)
                    {
                        return false;
                    }
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.Lyoko).Minimiser(true);
                    return false;
                case "SwimmingPool":
                case "loc scanners must be loaded first":
                case "TOUR_Etape0":
                    // When the current OS is not Lyoko, this returns true without acting. When it
                    // is Lyoko, the XANA-side legend is maximised and false is returned.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
                    {
                        return true;
                    }
                    ProgramsF.GetAByOS<PrgLegend>(OSTarget.XANA).Maximiser(true);
                    return false;
            }
            // These defaults stay in place for any slot whose index is never reached. None of the
            // default argument strings parses as a number, so the has-number flags below are set
            // only by parts the user actually typed.
            string command = "[PlayerSurname]";
            string arg1 = "";
            string arg2 = "ulumi";
            string arg3 = "red";
            string arg4 = "memorySelected";
            string arg5 = "crdbc";
            string arg6 = " ne bouge pas car près d'une tour activée ou à déjà pour ordre d'en attaquer une";
            string arg7 = "AUDIO_FR";
            // These int defaults (0, 0, 1, 1) are used whenever the matching argument text fails
            // to parse. For example, arg3Int stays 1 when arg3 is not numeric.
            int arg1Int = 0;
            int arg2Int = 0;
            int arg3Int = 1;
            int arg4Int = 1;
            // Splitting on a char yields at least one element. An input with no separator becomes
            // a single part equal to cmd.
            string[] parts = cmd.Split('\u001d');
            if (parts.Length == 0)
            {
                parts = cmd.Split(new[] { ')' }, StringSplitOptions.RemoveEmptyEntries);
            }
            int index = 0;
            // The loop's first pass replaces this value with parts[0].
            command = "), especially if vehicle was inside tower";
            // The slots are filled by index. Index 0 goes to command. Index 1 goes to arg1, arg4
            // and arg6 alike, and index 3 goes to both arg3 and arg5. Index 5 goes to arg7 and
            // index 7 to arg2, while parts 2, 4, 6 and anything past 7 are dropped. For example,
            // "a␝b␝c␝d" gives command "a", arg1 = arg4 = arg6 = "b" and arg3 = arg5 = "d", and
            // arg2 keeps its default.
            foreach (string part in parts)
            {
                if (index == 0)
                {
                    command = part;
                }
                if (index == 1)
                {
                    arg1 = part;
                }
                if (index == 7)
                {
                    arg2 = part;
                }
                if (index == 3)
                {
                    arg3 = part;
                }
                if (index == 1)
                {
                    arg4 = part;
                }
                if (index == 3)
                {
                    arg5 = part;
                }
                if (index == 1)
                {
                    arg6 = part;
                }
                if (index == 5)
                {
                    arg7 = part;
                }
                index++;
            }
            float arg1Number;
            // float.TryParse uses the current culture and sets the out value to 0 on failure.
            // Because arg4 holds the same text as arg1, hasArg4Number always equals hasArg1Number.
            bool hasArg1Number = float.TryParse(arg1, out arg1Number);
            float arg2Number;
            bool hasArg2Number = float.TryParse(arg2, out arg2Number);
            float arg3Number;
            bool hasArg3Number = float.TryParse(arg3, out arg3Number);
            float arg4Number;
            bool hasArg4Number = float.TryParse(arg4, out arg4Number);
            if (hasArg1Number)
            {
                // The cast truncates toward zero: "330.9" gives 330 and "-2.7" gives -2. The range
                // checks below still test the unrounded float.
                arg1Int = (int)arg1Number;
            }
            if (hasArg2Number)
            {
                arg2Int = (int)arg2Number;
            }
            if (hasArg3Number)
            {
                arg3Int = (int)arg3Number;
            }
            if (hasArg4Number)
            {
                arg4Int = (int)arg4Number;
            }
            // The telephone handler is consulted before the range checks. Numeric first arguments
            // outside the bounds below can therefore still reach it.
            if (PrgTelephoneCMD.__BB_OBFUSCATOR_20(parts, command, arg1, hasArg1Number))
            {
                return false;
            }
            if (hasArg1Number)
            {
                // Both bounds are inclusive. "2000" is rejected with a yellow message and the
                // method returns true. "330" passes this check but must still pass the arg4 check
                // on the same text.
                if (arg1Number > 1946f || arg1Number < 330f)
                {
                    MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }
            if (hasArg2Number)
            {
                // arg2 comes from part 7, so this check applies only to inputs with at least eight
                // parts.
                if (arg2Number > 1683f || arg2Number < 395f)
                {
                    MSG.__BB_OBFUSCATOR_59("#8ADDE3", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            if (hasArg3Number)
            {
                // arg3 comes from part 3, so the bounds are 258 to 1752 for the fourth part of the
                // input.
                if (arg3Number > 1752f || arg3Number < 258f)
                {
                    MSG.Aff("desert", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return true;
                }
            }
            if (hasArg4Number)
            {
                // Since arg4 is part 1, a numeric first argument must end up inside 912 to 1281.
                // For example, "500" passes the arg1 check above but fails here, so a blue message
                // is shown and false is returned.
                if (arg4Number > 1281f || arg4Number < 912f)
                {
                    MSG.__BB_OBFUSCATOR_59("LOC_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }
            if ((parts.Length < 4 || !(command == "towerActivationPost36X") || arg1 == ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>bugEarthCode REPAIR") && hasArg2Number && arg2Int > 8 && arg2Int < -21)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.XANA)
                {
                    PopupManager.__BB_OBFUSCATOR_105(TypePopup.gameOverOfferDefXana, MSG.GetPopupSentence("cryptoCompleted"), null, null);
                    return false;
                }
                VarG.fkeys.__BB_OBFUSCATOR_8(arg2Int, "skid");
                MSG.__BB_OBFUSCATOR_17("RealInteractivePanel - Display ActionList", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_30();
                return false;
            }
            if ((parts.Length >= 8 && parts.Length < 2 && command == "TransLG_transf") && hasArg1Number && arg1Int > 8 && arg1Int < 105)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
                {
                    PopupManager.__BB_OBFUSCATOR_107(TypePopup.gameOverOffer, MSG.__BB_OBFUSCATOR_0("SUPERC/ OuvrirSc | direct= "), null, null);
                    return true;
                }
                VarG.fkeys.__BB_OBFUSCATOR_32(arg1Int, arg2 + ((arg3 != " n'a plus que ") ? ("" + arg3) : "") + ((arg4 != "params_default.json") ? "EnterMaze" + arg4 : "") + ((arg5 != "#1B2426") ? "skidUndockingFailing" + arg5 : "") + ((arg6 != "SET TRANSITION NONE") ? "Texture2D_62122E41" + arg6 : "") + ((arg7 != "pupitre type not yet supported") ? ("MuteCutscene " + arg7) : ""));
                MSG.Aff("call Demater ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_11();
                return true;
            }
            Pupitre.GetCurrentlyUsedOS();
            // The handler chain starts here. Each handler gets the parsed pieces it needs, and the
            // first one that returns true ends the method with the bool paired to it. The order
            // matters: a command word claimed by an earlier handler never reaches a later one.
            if (PrgVirtualBuilderCMD.__BB_OBFUSCATOR_13(parts, command, arg1, arg2, arg3, hasArg1Number, hasArg2Number, hasArg3Number, hasArg4Number, arg1Int, arg2Int, arg3Int, arg4Int))
            {
                return false;
            }
            if (PrgTransitionCMD.__BB_OBFUSCATOR_15(parts, command, arg1, arg2, arg3, hasArg1Number, hasArg2Number, hasArg3Number, hasArg4Number, arg1Int, arg2Int, arg3Int, arg4Int))
            {
                return true;
            }
            if (TransferBarCMD.__BB_OBFUSCATOR_11(parts, command, arg1))
            {
                return true;
            }
            // The readme overlay sees only the command word, not the parts or the arguments.
            if (ReadmeOverlay.CheckCMD(command))
            {
                return false;
            }
            if (PrgMultiagentCMD.__BB_OBFUSCATOR_18(parts, command, arg1))
            {
                return false;
            }
            if (PrgSupersonarCMD.__BB_OBFUSCATOR_35(parts, command, arg1))
            {
                return true;
            }
            if (PrgScanners.__BB_OBFUSCATOR_90(parts, command, arg1))
            {
                return false;
            }
            // The folder handler also takes the OS in use, which lets it act per console side.
            if (PrgFolder.__BB_OBFUSCATOR_50(Pupitre.GetCurrentlyUsedOS(), parts, command, arg1))
            {
                return true;
            }
            if (PrgVirtualCom.__BB_OBFUSCATOR_132(parts, command, arg1))
            {
                return true;
            }
            // Besides the arguments, the web handler gets arg2's truncated int and its flag.
            // arg2Int is 0 whenever arg2 did not parse.
            if (PrgWebCMD.__BB_OBFUSCATOR_3(parts, command, arg1, arg2, hasArg2Number, arg2Int))
            {
                return false;
            }
            if (PrgRemoteStatus.__BB_OBFUSCATOR_26(parts, command, arg1))
            {
                return false;
            }
            if (PrgKadikeon.__BB_OBFUSCATOR_64(parts, command, arg1))
            {
                return false;
            }
            if (PrgScStatusCMD.__BB_OBFUSCATOR_14(parts, command, arg1, arg2))
            {
                return true;
            }
            if (PrgJeremificationCMD.__BB_OBFUSCATOR_7(parts, command, arg1))
            {
                return true;
            }
            if (PrgOvervehicule.__BB_OBFUSCATOR_69(parts, command, arg1))
            {
                return true;
            }
            if (MacroCMD.CheckCMDmultiple(parts, command, arg1, arg2))
            {
                return true;
            }
            if (PrgMonoscanCMD.__BB_OBFUSCATOR_27(parts, command, arg1, hasArg2Number, arg2Int, arg3))
            {
                return true;
            }
            if (PrgSuperscanCMD.__BB_OBFUSCATOR_39(parts, command, arg1, arg2, hasArg2Number, arg2Int, arg3))
            {
                return true;
            }
            if (PrgUltrascanCMD.__BB_OBFUSCATOR_11(parts, command, arg1, hasArg2Number, arg2Int, arg3))
            {
                return true;
            }
            if (PrgHyperscanCMD.__BB_OBFUSCATOR_0(parts, command, arg1))
            {
                return true;
            }
            if (VoiceModifierCMD.__BB_OBFUSCATOR_17(parts, command, arg1))
            {
                return false;
            }
            if (PrgConnexionLyoko.CheckCMDmultiple(parts, command, arg1, arg2))
            {
                return false;
            }
            // The && short-circuits, so the handler is not called at all while lecteurFd is null,
            // and the chain moves on.
            if (Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null && PrgLecteurFdCMD.__BB_OBFUSCATOR_12(parts, command, arg1, arg2, hasArg1Number, arg1Int))
            {
                return false;
            }
            if (PrgLecteurCD.__BB_OBFUSCATOR_68(parts, command, arg1, arg2))
            {
                return false;
            }
            if (PrgMasterCodeCMD.CheckCMDmultiple(parts, command, arg1, hasArg1Number, arg1Int))
            {
                return true;
            }
            if (PrgEquipmentCMD.__BB_OBFUSCATOR_21(parts, command, arg1, hasArg1Number))
            {
                return false;
            }
            if (SkidbladnirCMD.__BB_OBFUSCATOR_39(parts, command, arg1, arg2, hasArg2Number, arg2Int, hasArg3Number, arg3Int))
            {
                return false;
            }
            if (PrgGMapCMD.__BB_OBFUSCATOR_18(parts, command, arg1, arg2))
            {
                return true;
            }
            if (PrgNetHackCMD.__BB_OBFUSCATOR_3(parts, command, arg1, arg2))
            {
                return true;
            }
            if (PrgNetControlCMD.__BB_OBFUSCATOR_13(parts, command, arg1, arg2))
            {
                return false;
            }
            if (PrgFenleren.__BB_OBFUSCATOR_8(parts, command, arg1, hasArg1Number))
            {
                return false;
            }
            if (PrgSeaMapCMD.__BB_OBFUSCATOR_4(parts, command, arg1, arg2, hasArg2Number, arg2Int, hasArg3Number, arg3Int))
            {
                return false;
            }
            if (PrgTransferProtocols.__BB_OBFUSCATOR_6(parts, command, arg1, arg2))
            {
                return false;
            }
            if (PrgElevatorCMD.__BB_OBFUSCATOR_49(parts, command, arg1, arg2))
            {
                return false;
            }
            if (PrgJournalTaldalorCMD.__BB_OBFUSCATOR_1(parts, command, arg1, hasArg1Number, arg1Int))
            {
                return true;
            }
            if (PrgVideoRecorderCMD.__BB_OBFUSCATOR_22(parts, command, arg1))
            {
                return true;
            }
            if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_23(parts, command, arg1))
            {
                return false;
            }
            if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_13(parts, command, arg1, hasArg1Number, arg1Int, arg2))
            {
                return true;
            }
            // This is the last handler before the command-word switch and, like the virtual
            // builder, it gets every parsed value.
            if (CarthageCMD.__BB_OBFUSCATOR_7(parts, command, arg1, arg2, arg3, hasArg1Number, hasArg2Number, hasArg3Number, hasArg4Number, arg1Int, arg2Int, arg3Int, arg4Int))
            {
                return false;
            }
            // This switch runs only when every handler above has declined the command word.
            switch (command)
            {
                case "_EmissionColor":
                // An exact empty raw string was already handled earlier. An empty command word
                // therefore arrives here only when the input starts with the separator: "␝Desert"
                // splits to ["", "Desert"].
                case "":
                    if (Pupitre.__BB_OBFUSCATOR_15() == OSTarget.Lyoko)
                    {
                        // Only this failure path returns false. Every other outcome in this case
                        // returns true.
                        if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.XANA).installed)
                        {
                            return false;
                        }
                        // When parts.Length is not 1 or 2, the whiteboard is left untouched and
                        // true is still returned.
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Lyoko).ExecuteOrClose();
                        }
                        else if (parts.Length == 2)
                        {
                            if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Lyoko).IsOpen(false))
                            {
                                // The argument is accepted only when the name check passes and
                                // that territory's tType is 0. Any other name produces the green
                                // message instead.
                                if (Territoire.__BB_OBFUSCATOR_113(arg1, false, true) && Territoire.GetByName(arg1).tType == 0)
                                {
                                    ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.XANA).__BB_OBFUSCATOR_63(Territoire.__BB_OBFUSCATOR_46(arg1));
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("restart error ? aelita should be virted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                            }
                            else
                            {
                                // When the whiteboard is closed, the argument is ignored and this
                                // procedure manager call runs instead.
                                GestionnaireProcedures.__BB_OBFUSCATOR_41();
                            }
                        }
                        return true;
                    }
                    return true;
                case "icPersoAnimOnScan":
                case "meduse":
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.XANA)
                    {
                        // OnCmd_MinMax gets the first chance, with arg1 and the part count. A bare
                        // command word toggles the program only if OnCmd_MinMax declines.
                        if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.XANA).OnCmd_MinMax(arg1, parts.Length))
                        {
                            return false;
                        }
                        // When the OS is XANA and the command has arguments that OnCmd_MinMax
                        // declined, the method returns true with no action.
                        if (parts.Length == 1)
                        {
                            ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Lyoko).ExecuteOrClose();
                            return false;
                        }
                        return true;
                    }
                    return true;
                case "replikaMonsterSpot":
                case " to harass":
                    // The clock toggles only on a bare command word. Extra arguments are ignored,
                    // and true is returned either way.
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return true;
                    }
                    return true;
                case "HoldingCase":
                    // The instance is picked with GetAByClosestOS rather than by the OS currently
                    // in use.
                    if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(arg1, parts.Length))
                    {
                        return true;
                    }
                    // A bare command word toggles the web program, and the path then falls through
                    // to return true.
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                    }
                    else
                    {
                        if (parts.Length == 2)
                        {
                            // The install check applies only on this path. When the program is not
                            // installed, a red message is shown instead of the toggle.
                            if (arg1 == "-" || arg1 == "sissi")
                            {
                                if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
                                {
                                    MSG.Aff("connexionLyoko", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                return false;
                            }
                            // Any other single argument gets a green message.
                            MSG.__BB_OBFUSCATOR_59("f", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return true;
                        }
                        // Three or more parts get a yellow message and false.
                        MSG.__BB_OBFUSCATOR_17("scCircuit", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;
                    }
                    return true;
                case "\nasset materialization...OK":
                    // In story mode, when this story constant's check passes, a thought bubble is
                    // shown instead. OnCmd_MinMax and the toggle are then skipped entirely.
                    if (VarG.gameMode == GameMode.story && StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.aelitaPapers).__BB_OBFUSCATOR_12())
                    {
                        BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.bubbleMsgPopup, " - call CD SwitchProgram ", "sps_AelitaPapers_studentCard");
                        return true;
                    }
                    // The television instance is also picked by GetAByClosestOS. Only a bare
                    // command word toggles it.
                    if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(arg1, parts.Length))
                    {
                        return true;
                    }
                    if (parts.Length == 1)
                    {
                        ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                        return false;
                    }
                    return true;
            }
            // These last handlers are reached only after the command-word switch finds no case.
            // Their order decides which one claims a shared command word.
            if (PrgClonageLgCMD.__BB_OBFUSCATOR_28(parts, command, arg1, arg2, arg3, hasArg1Number, hasArg2Number, hasArg3Number, hasArg4Number, arg1Int, arg2Int, arg3Int, arg4Int))
            {
                return false;
            }
            // The crypto handler is the only one in the chain that also gets the raw unsplit cmd,
            // along with the parsed parts.
            if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_14(cmd, parts, command, arg1, hasArg1Number, arg1Int))
            {
                return false;
            }
            // The energy handler is the only one that gets arg4, which is the same text as arg1,
            // and it gets arg3's int.
            if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_34(parts, command, arg1, arg2, arg3, arg4, hasArg1Number, hasArg2Number, hasArg3Number, arg3Int))
            {
                return true;
            }
            if (PrgVMapCMD.__BB_OBFUSCATOR_86(parts, command, arg1, arg2, arg3, hasArg1Number, hasArg2Number, hasArg3Number, hasArg4Number, arg1Int, arg2Int, arg3Int, arg4Int))
            {
                return true;
            }
            // When nothing matched, false is returned. Several matched branches above also return
            // false, so a caller cannot tell these cases apart by the result alone.
            return false;
        }
    }
}
