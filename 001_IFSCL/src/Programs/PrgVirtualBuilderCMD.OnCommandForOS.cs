/*
 * Handles one typed console command for the virtual build program on the OS console, returning a
 * bool to the caller on every path. After checking the active console and that the program is
 * installed, it takes one of two routes. On the first, the first token names an existing
 * VirtualBuild and a keyword picks one value to write into that build: build code, route,
 * coordinates or energy. On the second, the first token is one of two fixed command names and the
 * code opens, closes or drives the program's own subcommands. Both routes read the program through
 * ProgramsF.GetA_SC, and a first-route keyword that matches no case drops through to the second
 * check and then to the final false.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Dispatch reads cmdValues only for its length, cutDebut as the build name or command
        /// name, cutValeur0 as the keyword or subcommand, and cutValeur1 and cutValeur2 as the
        /// values written into a build.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands typed on any other console are not handled here and return false at once.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS)
            {
                return false;
            }
            PrgVirtualBuilder prgVirtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // With the program not installed, the command returns true without printing anything
            // or touching any build.
            if (!prgVirtualBuilder.installed)
            {
                return true;
            }
            // Value-setting route: cutDebut must match an existing build by name and at least one
            // argument must be present so that cutValeur0 can select the field; a keyword matching
            // none of the cases leaves the switch and continues to the check below.
            if (VirtualBuild.FindByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    // Keywords in this group close the window when it is open and return false;
                    // when it is closed only the not-open message is shown and the result is true.
                    case "QuickRigCharacter_Reference":
                    case "\n":
                    case "cEX_fqNevermind":
                        if (prgVirtualBuilder.IsOpen())
                        {
                            prgVirtualBuilder.CloseWin();
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_ouvert();
                        }
                        return true;
                    // Build-code group: with the window open the result is false whatever the
                    // argument count, e.g. 8 tokens submit cutValeur1 as the build code while 7
                    // tokens only print the status message; with the window closed the
                    // not-initialised message is shown and the result is true.
                    case "couldn't find contractCarthage file for langage ":
                    case "anyActivity":
                    case "brushturkey":
                    case "clonesForbidCarthage":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            // Each branch accepts exactly one argument count: 8 here, 6, 3, 3, 2
                            // and 5 below. Any other count only prints the syntax or error
                            // message.
                            if (cmdValues.Length == 8)
                            {
                                prgVirtualBuilder.TrySubmitValue(cutDebut, global::VirtualBuildValue.buildCode, cutValeur1, "GUI.Repaint");
                            }
                            else
                            {
                                MSG.Aff("_StatusTex", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init();
                        }
                        return true;
                    // Unlike its neighbours, this group calls IsOpen without the true argument and
                    // returns true on every path, so the caller gets the same result for a
                    // submission and for an error message.
                    case "Task_LOAD - ResearchSubject COMPLETE: ":
                    case "ShinySSR":
                    case "[":
                    case "noMoreInfo":
                    case ".":
                        if (prgVirtualBuilder.IsOpen())
                        {
                            if (cmdValues.Length == 6)
                            {
                                prgVirtualBuilder.TrySubmitValue(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, "[X]");
                            }
                            else
                            {
                                MSG.AffMultiple("rampant", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init();
                        }
                        return true;
                    // Route group: a closed window gets the route-specific not-initialised message
                    // and true, an open one false.
                    case "tileLocalPos ":
                    case "_EmissionColor":
                    case "Unity":
                    case " | is variation = ":
                    case "Unconscious":
                        if (prgVirtualBuilder.IsOpen())
                        {
                            // A count of 3 is the only one that reaches SetWayValue, with
                            // cutValeur1 passed as the route.
                            if (cmdValues.Length == 3)
                            {
                                prgVirtualBuilder.SetWayValue(cutDebut, global::VirtualBuildValue.wayTowerRoad, cutValeur1, "taldalor");
                            }
                            else
                            {
                                MSG.AffMultiple("/$", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_route();
                        }
                        return true;
                    // Coordinate group with a single value: 3 tokens pass cutValeur1 to
                    // SetCoordValue as the bipolar coordinate, and the empty-string label matches
                    // when the keyword token itself is empty.
                    case " set RecoverStatus":
                    case "tmonoscan":
                    case "pink":
                    case "":
                    case "S":
                    case "_mini":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 3)
                            {
                                prgVirtualBuilder.SetCoordValue(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, "$");
                            }
                            else
                            {
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_coord();
                        }
                        return true;
                    case "StoryDateREF assets failed to load.":
                    case "erreurCoord":
                    case "Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten":
                    case "book_redOctober":
                    case "call FD SwitchProgram ":
                    case "Carthage":
                    case ">>>>>>>>>STAY ON LYOKO":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            // The log runs before the count check, so it records every attempt,
                            // including ones rejected below.
                            Debug.Log("territoireVmap" + cmdValues.Length + "W" + cutValeur1);
                            // Exactly 2 tokens reach SetEnergyValue with cutValeur1 as the energy
                            // value; 3 tokens, for example, print the magenta message instead.
                            if (cmdValues.Length == 2)
                            {
                                prgVirtualBuilder.SetEnergyValue(cutDebut, global::VirtualBuildValue.energy, cutValeur1, "replikaMonsterSpot");
                            }
                            else
                            {
                                MSG.Aff("obj_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                        }
                        return true;
                    // Two-value coordinate group: its results are the reverse of the other groups,
                    // true when the window is open and false when it is closed.
                    case "missingMatercodesBypassedWithSkid":
                    case "RTTP white screen didn't disappeared on time":
                    case "nanterre":
                    case "_Color":
                    case "rouge":
                    case "cut dynamic talk, elevator close doors in between":
                    case "replika":
                    case "RightShift":
                    case "en-US":
                    case "analysis_exchange_repair":
                    case "laptopOpenClose_Interact":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            // With 5 tokens, cutValeur1 and cutValeur2 are passed together to
                            // SetCoordValue in a single call.
                            if (cmdValues.Length == 5)
                            {
                                Debug.Log("over" + cutValeur1 + " RAZ" + cutValeur2);
                                prgVirtualBuilder.SetCoordValue(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("aelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_bipolaire();
                        }
                        return false;
                }
            }
            // Program-command route, reached either when the first route did not match or when
            // cutDebut is not a build name at all.
            if (cutDebut == "playerPlayer-prev.logLog file does not exists" || cutDebut == "Install_fullRemote ")
            {
                // While this story constant is active the command is refused with a locked thought
                // bubble before any argument is looked at, and returns true.
                if (StoryConstantList.GetConstant(StoryConstantType.ALLOW_BACK_WEBDRONE_DELIVERY).IsValueActive())
                {
                    BubbleThoughtManager.Show(BubbleT.locked, "", "finished");
                    return true;
                }
                // With no arguments, the bare command toggles the program through ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                // Any argument needs the program open; otherwise the not-launched message is shown
                // and false is returned.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.Msg_pas_lance();
                    return false;
                }
                // OnCmd_MinMax is given the first token and the count before anything else; when
                // it reports true, nothing below runs and the result is false.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Subcommands are dispatched only for exactly 5 tokens; any other count falls
                // through to the final false without a message.
                if (cmdValues.Length == 5)
                {
                    Debug.Log("Look At NULL");
                    switch (cutValeur0)
                    {
                        case "phoneJeremy":
                        case "COLORVARIATION2_DAY":
                        case "There's no pilotNeededForSkidbladnir":
                        case "ciblePlural":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
                            break;
                        case "web":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Refresh();
                            break;
                        case " ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            break;
                        case ".psd[":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            break;
                        case "rk":
                        case "open":
                        case "":
                        case "_":
                        case "videoPlaybackStopped":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_List();
                            break;
                        case "bookStudyCompleted":
                            // This keyword targets the maze manager's build by its translated
                            // name, with an empty value for the tower-access route.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SetWayValue(VarG.scLyoko.mazeManager.GetTranslatedName(), global::VirtualBuildValue.wayTowerAccess, "", "pochard");
                            // Only when the last modified build is VarG.garageSkid is the maze
                            // build's bipolar coordinate also set, to the maze manager's
                            // buildCode, so one command then writes two fields.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetCoordValue(VarG.scLyoko.mazeManager.GetTranslatedName(), global::VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "restore submits ");
                            }
                            break;
                        default:
                            // Any other keyword except a lone ":" is treated as a build name; ":"
                            // matches nothing and does nothing.
                            if (cutValeur0 != ":")
                            {
                                // Substring tests pick the field: a token containing "SetRealUnit
                                // " but also "no" anywhere, for example, fails the third test and
                                // goes to SetWayValue instead of SubmitBuildCode.
                                if (cutValeur0.Contains("SetRealUnit ") && !cutValeur0.Contains("doubleActivation Hopper Impossible") && !cutValeur0.Contains("no"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitBuildCode(cutValeur0, global::VirtualBuildValue.buildCode, "add: ", "refPrgCarteScan not set");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SetWayValue(cutValeur0, global::VirtualBuildValue.wayTowerAccess, "EndAnimVirt Step Alternatif 1/2 OK", "2D_doorLock");
                                }
                            }
                            break;
                    }
                }
            }
            // Reached by a program command with a count other than 0 or 5, after any 5-token
            // subcommand, and by any command that matched neither route.
            return false;
        }
    }
}
