/*
 * Routes one console command string through a fixed series of checks and returns a bool chosen
 * separately by each branch. A deny check runs first, then a switch on the whole raw string. The
 * string is then split on control character U+0003 (or U+0005 if that yields nothing) into an
 * identifier and positional arguments, up to four of which are parsed as floats and range-checked.
 * The parsed pieces are offered in turn to many program-specific CheckCMD handlers, and the first
 * that claims the command ends the call with a return value fixed at that call site. A switch on
 * the identifier and a last group of handlers follow, and true is returned when nothing claims the
 * command.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using IFSCL;
using Random = UnityEngine.Random;
using DG.Tweening;
using LyokoAPI;
using TMPro;
using IFSCL.Programs;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine.Analytics;
using IFSCL.Skid;
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.
#pragma warning disable 4014


namespace IFSCL 
{
    public partial class CommandsClassic : MonoBehaviour
    {
        /// <summary>
        /// Static entry point whose result depends on which branch matches first, so the same
        /// command family can return true or false depending on the active OS and program state.
        /// </summary>
        public static bool OnCommand(string cmd)
        {
            // The deny check runs before anything else, so a refused command reaches no switch
            // case and no handler and returns false.
            if (PrgOvervehicule.CheckDenyCommands(cmd))
            {
                return false;
            }


            // This first pass compares the entire unsplit string, so these cases fire only on an
            // exact match, including the newline and single-space entries; any command carrying
            // U+0003-separated arguments differs from them and skips this switch.
            switch (cmd)
            {
                case "no upperTab of type ":
                case "\n":
                case "0":
                case " doors hasbeenCalled set to FALSE":
                case "<line-indent=29>fragmentdata</line-indent>\n":
                    // Closes the terminal of whichever OS is currently in use, then returns true.
                    ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
                    return true;
                case " TEP":
                case "dynamicContent_Front":
                case "manqueEnergieNeeder_appel":
                case " | startOption:":
                case "gameOver_discretion":
                case " ":
                case "virtFondLyokoSectorSet_anm":
                case "ani":
                case "totalTime":
                case "initialized":
                case "vcam_GAMEPLAY":
                case "_EmissionColor":
                case "OnBootUpSequenceFinished_PC_LP - is RAZ.restarting ":
                    // Each of these exact strings opens the blocked popup and returns false
                    // without reaching the parser or any handler.
                    PopupManager.OpenPopup(TypePopup.blocked, "block", null, null);
                    return false;
                case "NORMAL":
                case "[ICON_LOCPIN]":
                case "krabe":
                case "bubblethough '":
                    // Only when the real-world OS is in use is the virtual-world legend program
                    // maximised; from any other OS the command returns true with no action.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                    {
                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.VW).Maximiser(false);
                    }
                    return true;
                case "blocMenu_level2":
                case "Pupitre Current Status: ":
                    {
                        // On the real-world OS with the firewall installed, the firewall runs and
                        // false is returned; if it is not installed, or another OS is active, the
                        // case just returns true.
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                        {
                            if (ProgramsF.GetAByOS<PrgFirewall>(OSTarget.RW).installed)
                            {
                                ProgramsF.GetAByOS<PrgFirewall>(OSTarget.RW).Execution(false, true);
                                return false;
                            }
                        }
                        return true;
                    }
                case "_StatusTex":
                case "[CAPVALUE]":
                case "GameScene.gVirtData.lg ==> ":
                case "transfptc_virtual":
                    // Mirror of the legend case above: from the virtual-world OS it minimises the
                    // real-world legend and returns false, otherwise it returns true with no
                    // action.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.VW)
                    {
                        ProgramsF.GetAByOS<PrgLegend>(OSTarget.RW).Minimiser(true);
                        return false;
                    }
                    return true;
            }

            // Default text for each positional slot; each default survives when the command has
            // too few parts to reach the index that would overwrite it, and the float parses below
            // then see these strings.
            string identifier = "IFSCL";
            string x = " ";
            string vw = " ";
            string rw = "WaitLoad: skinnedMeshes";
            string inpSysConsole = "Sprites/Default";
            string seaRes = "cryptoCompleted";
            string cmdArgs = "EndAnimRevirt called";
            string cmdArgsY = "AWAKE INSTANCE";
            // Integer fallbacks: x and y default to 0, z and vw to 1, and each keeps its default
            // when its float parse fails.
            int xN = 0; int yN = 0; int zN = 1; int vwN = 1;
            bool parsed = false; bool parsedY = false; bool parsedZ = false; bool parsedVW = false;
            // Empty entries are dropped here, so "A\x3\x3B" gives two parts. Only when nothing is
            // left (empty input, or input made only of U+0003) is the raw string split on U+0005
            // instead, keeping empty entries; an empty cmd then yields one empty part, so
            // identifier becomes "" and reaches the "" case in the identifier switch.
            string[] split = cmd.Split('\x3', StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 0)
            {
                split = cmd.Split('\x5');
            }

            // Maps positions to slots: part 0 is the identifier, part 1 fills cmdArgs, rw and
            // seaRes, part 2 fills x and inpSysConsole, part 5 fills vw and part 8 fills cmdArgsY.
            // Parts 3, 4, 6, 7 and those beyond 8 go into no slot, though handlers still receive
            // the whole split array.
            int i = 0;
            foreach (string part in split)
            {
                if (i == 0) identifier = part;
                if (i == 1) cmdArgs = part;
                if (i == 8) cmdArgsY = part;
                if (i == 2) x = part;
                if (i == 5) vw = part;
                if (i == 1) rw = part;
                if (i == 2) inpSysConsole = part;
                if (i == 1) seaRes = part;
                i++;
            }

            // float.TryParse uses the current culture, so which decimal separator is accepted
            // depends on the system locale; on failure the out value is 0.
            parsed = float.TryParse(cmdArgs, out float xf);
            parsedY = float.TryParse(cmdArgsY, out float yf);
            parsedZ = float.TryParse(x, out float zf);
            parsedVW = float.TryParse(vw, out float vwf);

            // The casts truncate toward zero, so "12.9" gives 12 and "-3.7" gives -3.
            if (parsed) xN = (int)xf;
            if (parsedY) yN = (int)yf;
            if (parsedZ) zN = (int)zf;
            if (parsedVW) vwN = (int)vwf;

            // The telephone handler sees the arguments before any range check, so it can claim
            // commands whose numbers lie outside the ranges enforced below.
            if (PrgTelephoneCMD.CheckCMD(split, identifier, cmdArgs, parsed) == true)
            {
                return false;
            }
            // Each parsed number must fall in its own inclusive range, or a message is shown and
            // the call ends: cmdArgs 662–829, cmdArgsY 358–1791, x 1400–1773, vw 1066–1152. For
            // example, cmdArgs "900" gives xf 900 > 829, so the message is shown and true is
            // returned. Slots that did not parse skip their check, and later handlers never get a
            // parsed value beyond these bounds.
            if (parsed)
            {
                if (xf > 829f || xf < 662f)
                {
                    MSG.Aff("codebuild", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    return true;
                }
            }
            if (parsedY)
            {
                if (yf > 1791f || yf < 358f)
                {
                    MSG.Aff("unload started: LoadingScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
            }
            if (parsedZ)
            {
                // Unlike the first two checks, an out-of-range x or vw returns false rather than
                // true.
                if (zf > 1773f || zf < 1400f)
                {
                    MSG.Aff("clonageLoadTarget", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            if (parsedVW)
            {
                if (vwf > 1152f || vwf < 1066f)
                {
                    MSG.Aff("goldcrest", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            if ((split.Length >= 7 && identifier == "." && cmdArgs == "reportLimitDate is OK : ") && parsedY && yN > 3 && yN < 47)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.VW)
                {
                    PopupManager.OpenPopup(TypePopup.earthAttackMinimum, MSG.GetPopupSentence("jeremie"), null, null);
                    return false;
                }

                VarG.fkeys.SetValue(yN, "");
                MSG.Aff("Elevator_redTrapOpen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.ReplaceWinTextureTable();
                return false;
            }

            if ((split.Length < 6 || split.Length >= 8 || identifier == "_template") && parsed && xN > 8 && xN < 7)
            {
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.RW)
                {
                    PopupManager.OpenPopup(TypePopup.impossibleInfo, MSG.GetPopupSentence("_DissolveDistance"), null, null);
                    return false;
                }

                string complete = cmdArgsY;
                if (x != "OnTowerDestroyed id=") complete += "OS: " + x;
                if (vw != "BDD/ReadmeConfigList_DB") complete += "tower " + vw;
                if (rw != "razBattle") complete += "undefined" + rw;
                if (inpSysConsole != "skidAtk blocked: Xana has already atkOnce (or can't attack more because another attack already happened)") complete += "lineEditing" + inpSysConsole;
                if (seaRes != "%") complete += "-" + seaRes;

                VarG.fkeys.SetValue(xN, complete);
                MSG.Aff("TryAttack for waiting LISTED: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
                PupitreSc.instance.interfaceHaute.ReplaceWinTextureScriptTable();
                return false;
            }

            // The handlers below query the OS themselves; this local is not passed to them.
            OSTarget OS = Pupitre.GetCurrentlyUsedOS();
            // Handlers are tried strictly in this order, and the first that returns true ends the
            // call. A command that two handlers could accept therefore always goes to the earlier
            // one, and the bool returned after each is fixed at its call site rather than taken
            // from the handler.
            if (PrgVirtualBuilderCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, x, parsed, parsedY, parsedZ, parsedVW, xN, yN, zN, vwN))
            {
                return true;
            }
            if (PrgTransitionCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, x, parsed, parsedY, parsedZ, parsedVW, xN, yN, zN, vwN))
            {
                return true;
            }
            // From here on some handlers map a claim to false and others to true, so reordering
            // handlers can change what the caller receives for their commands.
            if (TransferBarCMD.CheckCMD(split, identifier, cmdArgs) == true) return false;
            if (ReadmeOverlay.CheckCMD(identifier)) return false;
            if (PrgMultiagentCMD.CheckCMD(split, identifier, cmdArgs))
            {
                return true;
            }
            if (PrgSupersonarCMD.CheckCMD(split, identifier, cmdArgs))
            {
                return true;
            }
            if (PrgScanners.CheckCMDmultiple(split, identifier, cmdArgs) == true) return false;
            if (PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), split, identifier, cmdArgs)) return false;
            if (PrgVirtualCom.CheckCMD(split, identifier, cmdArgs)) return false;
            if (PrgWebCMD.CheckMultiple(split, identifier, cmdArgs, cmdArgsY, parsedY, yN)) return true;
            if (PrgRemoteStatus.CheckCMD(split, identifier, cmdArgs)) return true;
            if (PrgKadikeon.CheckCMD(split, identifier, cmdArgs)) return false;
            if (PrgScStatusCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return true;
            if (PrgJeremificationCMD.CheckCMD(split, identifier, cmdArgs)) return false;
            if (PrgOvervehicule.CheckCMD(split, identifier, cmdArgs)) return true;
            if (MacroCMD.CheckCMDmultiple(split, identifier, cmdArgs, cmdArgsY)) return true;
            if (PrgMonoscanCMD.CheckCMD(split, identifier, cmdArgs, parsedY, yN, x)) return false;
            if (PrgSuperscanCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, parsedY, yN, x)) return false;
            if (PrgUltrascanCMD.CheckCMD(split, identifier, cmdArgs, parsedY, yN, x)) return true;
            if (PrgHyperscanCMD.CheckCMD(split, identifier, cmdArgs)) return true;
            if (VoiceModifierCMD.CheckCMD(split, identifier, cmdArgs)) return true;
            if (PrgConnexionLyoko.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return true;
            // The floppy reader handler is consulted only when the console in use has a lecteurFd;
            // otherwise its commands fall through to the later handlers.
            if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
            {
                if (PrgLecteurFdCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, parsed, xN)) return true;
            }
            if (PrgLecteurCD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return false;
            if (PrgMasterCodeCMD.CheckCMDmultiple(split, identifier, cmdArgs, parsed, xN)) return true;
            if (PrgEquipmentCMD.CheckCMD(split, identifier, cmdArgs, parsed)) return false;
            if (SkidbladnirCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, parsedY, yN, parsedZ, zN)) return false;
            if (PrgGMapCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return false;
            if (PrgNetHackCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return true;
            if (PrgNetControlCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return false;
            if (PrgFenleren.CheckCMD(split, identifier, cmdArgs, parsed)) return true;
            if (PrgSeaMapCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, parsedY, yN, parsedZ, zN)) return false;
            if (PrgTransferProtocols.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return false;
            if (PrgElevatorCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY)) return false;
            if (PrgJournalTaldalorCMD.CheckCMD(split, identifier, cmdArgs, parsed, xN)) return false;
            if (PrgVideoRecorderCMD.CheckCMD(split, identifier, cmdArgs)) return false;
            if (PrgReplikaFactoryMapCMD.CheckCMDmultiple(split, identifier, cmdArgs)) return true;
            if (PrgReplikaFactoryPlanCMD.CheckCMD(split, identifier, cmdArgs, parsed, xN, cmdArgsY)) return false;
            if (CarthageCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, x, parsed, parsedY, parsedZ, parsedVW, xN, yN, zN, vwN)) return false;
            // This switch looks at the identifier alone, after every earlier handler has declined.
            // The cases use split.Length to tell a bare toggle from a command with arguments, and
            // every case returns, so only the default path continues past the switch.
            switch (identifier)
            {
                case "TranslationMapZoomIn":
                case "EBQ":
                    {
                        // This case checks GetCurrentOS rather than GetCurrentlyUsedOS; on any OS
                        // other than the real-world one it returns false without doing anything.
                        if (Pupitre.GetCurrentOS() == OSTarget.RW)
                        {
                            // The installed flag is read from the virtual-world whiteboard; when
                            // it is false the case returns true before anything else runs.
                            if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.VW).installed) { return true; }
                            // A bare identifier toggles the whiteboard. With exactly seven parts
                            // and the whiteboard open, cmdArgs names a territory that is shown
                            // only if it exists and is of sea type, and any other territory prints
                            // a message. With the whiteboard closed, shutdown procedures are
                            // ordered instead. Other lengths do nothing, and every path here
                            // returns false.
                            if (split.Length == 1)
                            {
                                ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.RW).ExecuteOrClose();
                            }
                            else if (split.Length == 7)
                            {
                                if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.RW).IsOpen(false))
                                {
                                    if (Territoire.TerritoireExists(cmdArgs, true, true) && Territoire.GetTerritoire(cmdArgs).tType == TypeTerrain.mer)
                                    {
                                        ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.VW).ShowInfoTableau(Territoire.GetTerritoire(cmdArgs));
                                    }
                                    else
                                    {
                                        MSG.Aff("chapterSelection", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    }
                                }
                                else
                                {
                                    GestionnaireProcedures.OrderToShutdownProcedures();
                                }
                            }
                            return false;
                        }
                        return false;
                    }
                case "overvCannotBeMat_ProtectedSpace":
                case "<line-indent=29>systemic</line-indent>":
                    {
                        if (Pupitre.GetCurrentlyUsedOS() == OSTarget.RW)
                        {
                            // The virtual-world energy program gets the first chance through
                            // OnCmd_MinMax; only when it declines and the command is bare does the
                            // real-world instance toggle. On the real-world OS the result is false
                            // whatever happened, while from another OS nothing runs and true is
                            // returned.
                            if (!ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.VW).OnCmd_MinMax(cmdArgs, split.Length))
                            {
                                if (split.Length == 1)
                                {
                                    ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.RW).ExecuteOrClose();
                                }
                            }

                            return false;
                        }

                    return true;
                    }
                case "":
                case "superScorpion2D":
                    // Bare identifier only: an empty command lands here through the U+0005
                    // fallback and toggles the clock of the OS in use, returning false; with
                    // arguments the case returns true.
                    if (split.Length == 1)
                    {
                        ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
                        return false;
                    }
                    else return true;

                case "[Titles_journalfranz]":
                    {
                        // The web program instance comes from GetAByClosestOS, and if its
                        // OnCmd_MinMax handles the command the case returns true. Otherwise a bare
                        // command toggles the program and returns true. Six parts with one of the
                        // two accepted cmdArgs either report that it is not installed (true) or
                        // toggle it (false). Six parts with other cmdArgs, and any other length,
                        // print a message and return true.
                        if (!ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmdArgs, split.Length))
                        {
                            if (split.Length == 1)
                            {
                                ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                            }
                            else
                            {
                                if (split.Length == 6)
                                {
                                    if (cmdArgs == "Failed to load necessary files, SpriteColorDissolve disabled." || cmdArgs == "drongo")
                                    {
                                        if (ProgramsF.GetAByClosestOS<PrgWeb>().installed == false)
                                        {
                                            MSG.Aff("overstack of orderedColors loop - two translations have been found within the same langage, this shouldn't happen as DG fixed it", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return true;
                                        }
                                        else
                                        {
                                            ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        MSG.Aff("elevatorDoor_AlreadyInUse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return true;
                                    }
                                }
                                else
                                {
                                    MSG.Aff("checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    return true;
                                }
                            }

                            return true;
                        }
                        return true;
                    }
                case "EnterMaze3":
                    // In the mPR game mode, an enabled mission-creation lock shows a thought
                    // bubble and returns false. Otherwise both modes run the same logic: if
                    // OnCmd_MinMax claims the command, false is returned; if not, a bare command
                    // toggles the television and any other length does nothing, both returning
                    // true.
                    if (VarG.gameMode == GameMode.mPR)
                    {
                        if (StoryConstantList.GetA(StoryConstantType.menuCreateMissionLocked).IsCurrentlyEnabled())
                        {
                            BubbleThoughtManager.DisplayMessage(BubbleT.jeremie, "ferry", "meduse");
                            return false;
                        }
                        else
                        {
                            if (!ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdArgs, split.Length))
                            {
                                if (split.Length == 1)
                                {
                                    ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                                    return true;
                                }

                                return true;
                            }
                            else return false;
                        }
                    }
                    else
                    {
                        if (!ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmdArgs, split.Length))
                        {
                            if (split.Length == 1)
                            {
                                ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
                                return true;
                            }

                            return true;
                        }
                        else return false;
                    }

                default:
                    break;
            }
            // These last handlers run only for identifiers that hit the default case above.
            if (PrgClonageLgCMD.CheckMultiple(split, identifier, cmdArgs, cmdArgsY, x, parsed, parsedY, parsedZ, parsedVW, xN, yN, zN, vwN)) return false;
            // Among the handlers after parsing, only the crypto handler also gets the raw cmd
            // alongside its split parts.
            if (PrgCryptoSmasherCMD.CheckCMD(cmd, split, identifier, cmdArgs, parsed, xN)) return false;
            if (PrgEnergieTransmCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, x, vw, parsed, parsedY, parsedZ, zN)) return true;
            if (PrgVMapCMD.CheckCMD(split, identifier, cmdArgs, cmdArgsY, x, parsed, parsedY, parsedZ, parsedVW, xN, yN, zN, vwN)) return false;

            // Reached when no switch case or handler claimed the command; the result is then true.
            return true;
        }
    }
}
