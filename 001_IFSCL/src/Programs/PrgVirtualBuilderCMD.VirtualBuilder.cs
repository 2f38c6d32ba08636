/*
 * Routes a console command to the virtual builder program, and only when the virtual OS is the one
 * in use and the program is installed. A first switch on the first argument handles commands whose
 * leading word names a buildable. It checks that the builder window is open and that the argument
 * count is right, then runs one of the builder's ExecuteCMD methods or shows a coloured message.
 * Commands led by "tour" or a single space go to a second chain that toggles the window, handles
 * min/max, and runs eight-argument subcommands. Every path returns a bool chosen case by case.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Of the parameters, only cmdValues, cutDebut, cutValeur0, cutValeur1 and cutValeur2 are
        /// read; the isINT flags and cutValeurX values never affect the result. cutDebut is the
        /// leading word, and cutValeur0 picks the subcommand in both switches.
        /// </summary>
        public static bool VirtualBuilder(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1,
            string cutValeur2, bool cutValeur0_isINT,
            bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1,
            int cutValeurX2, int cutValeurX3)
        {
            // Leaves with true before any lookup whenever another OS is active, so neither switch
            // runs outside the virtual OS.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_)
            {
                return true;
            }
            // Fetches the builder program through the generic lookup; the first switch reaches it
            // only through _sc, after the install check below.
            PrgVirtualBuilder _sc = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (_sc.installed == false)
            {
                return true;
            }
            // The first switch is entered only when cutDebut resolves to a buildable. If it does
            // not, control falls through to the "tour" check below.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && 0 <= cmdValues.Length)
            {
                // Each of the seven case groups first tests whether the window is open. Every
                // group except the first then compares cmdValues.Length with one exact count (1,
                // 1, 4, 0, 2 or 1) before it calls the builder.
                switch (cutValeur0)
                {
                    case "TODO 46X display warning there's no software":
                    case "movealong":
                    case "[X]":
                        // The first group only closes an open window; if the window is shut it
                        // reports that and returns false.
                        if (_sc.IsOpen(false))
                        {
                            _sc.CloseWin(true);
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_WinSansOuverture();
                            return false;
                        }

                    case "SkidFenleren_02":
                    case "Uninstall Through Remote ":
                    case "couldn't find locScene":
                    case "meduse":
                        if (_sc.IsOpen(false))
                        {
                            // With exactly one argument, the buildCode value for buildable
                            // cutDebut is set from cutValeur1; any other count shows a red
                            // message, and the result is false either way.
                            if (cmdValues.Length == 1)
                            {
                                _sc.ExecuteCMD_buildCode(cutDebut, global::VirtualBuildValue.buildCode, cutValeur1, "");
                            }
                            else
                            {
                                MSG.Aff("_trueOrFakeBuildCode3",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_WinSansOuverture();
                            return false;
                        }

                    case "skidbladnir":
                    case "KbCameraRotate":
                    case "FutureSport":
                    case "":
                        // Unlike most groups, this one returns true whether or not the window is
                        // open and whether or not the count matched.
                        if (_sc.IsOpen(false))
                        {
                            if (cmdValues.Length == 1)
                            {
                                _sc.ExecuteCMD_selfBuild(cutDebut, global::VirtualBuildValue.wayTowerRoad, cutValeur1,
                                    "cartescann - OnOpenFinished for NULL LW");
                            }
                            else
                            {
                                MSG.Aff("m", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_winNotShouldBeOpen();
                            return true;
                        }

                    case "costume loading ":
                    case "DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>":
                    case "/":
                    case "incorrectValue":
                        if (_sc.IsOpen(false))
                        {
                            // Needs exactly four arguments to modify the structure value; for
                            // example, a three-argument call only shows the green message and
                            // returns false.
                            if (cmdValues.Length == 4)
                            {
                                _sc.ExecuteCMD_modifyBuild(cutDebut, global::VirtualBuildValue.structure,
                                    cutValeur1, "is Null, most likely due to restaart");
                            }
                            else
                            {
                                MSG.Aff("_currentVehicule indispo alors que GetOut_SeaVehicle",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_WinPasOuverte();
                            return false;
                        }

                    case "voix":
                    case "ś":
                    case "/paramsPresets":
                    case "InteractiveElement action overriden":
                    case " ":
                        if (_sc.IsOpen(false))
                        {
                            // Needs an empty cmdValues. Any argument at all gives the grey message
                            // instead of the seaLevel build.
                            if (cmdValues.Length == 0)
                            {
                                _sc.ExecuteCMD_selfBuild(cutDebut, global::VirtualBuildValue.seaLevel, cutValeur1,
                                    "CHANGE LEVEL upDown=> ");
                            }
                            else
                            {
                                MSG.Aff("playbackAction not supported on this window content type",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_winMissingAndCannotOpen();
                            return false;
                        }

                    case "confirmed over domeBridge":
                    case "failed":
                    case "gatherTeam":
                    case "setPilot":
                    case " ( ":
                    case "seaV ne devrait pas utiliser SetInTunnel":
                        // Checks in the opposite order from the earlier groups: if the window is
                        // closed it returns true at once, and the debug log runs only when the
                        // window is open.
                        if (!_sc.IsOpen(showOrHide: false))
                        {
                            GestionnaireProcedures.Msg_WinPasOuverte();
                            return true;
                        }
                        Debug.Log("" + cmdValues.Length + "<color=red>TEMP</color> " + cutValeur1);
                        // Two arguments give a structure build; any other count gives a purple
                        // message, and the result is false in both cases.
                        if (cmdValues.Length == 2)
                        {
                            _sc.ExecuteCMD_selfBuild(cutDebut, global::VirtualBuildValue.structure, cutValeur1, "--");
                        }
                        else
                        {
                            MSG.Aff("skidbladnir", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                        }
                        return false;

                    case "demater":
                    case "monjita":
                    case "redimensionneIndispo":
                    case "no hub proximity and shouldn't have offered this possibility":
                    case "drain":
                    case "ready":
                    case "fermer":
                    case "</color>":
                    case "json":
                    case "lgToCarthage.count ":
                    case "cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?":
                        // The largest group reports the missing window and returns false;
                        // otherwise it returns true however many arguments there are.
                        if (!_sc.IsOpen(false))
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return false;
                        }
                        if (cmdValues.Length == 1)
                        {
                            Debug.Log("_BaseColor" + cutValeur1 + "Shaders/Dissolve/SpriteColorDissolveBorderTextureDivide" + cutValeur2);
                            // It is the only group that passes cutValeur2 to the builder, here as
                            // the fourth argument of the bipolarCrd build.
                            _sc.ExecuteCMD_selfBuild(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                        }
                        else
                        {
                            MSG.Aff("\nend type virtual_structure",
                                Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        }
                        return true;

                    // An unlisted cutValeur0 leaves the switch without returning, so the "tour"
                    // branch below still gets a chance at the command.
                    default:
                        break;
                }
            }

            // This branch is reached only when the first switch did not return, either because
            // cutDebut named no buildable or because cutValeur0 matched none of its cases.
            if (cutDebut == "tour" || cutDebut == " ")
            {
                // While the hasPilotedSkid story flag is set, every command in this branch is
                // refused with a thought bubble, before the window state is even checked.
                if (StoryConstantList.GetByEnum(StoryConstantType.hasPilotedSkid).GetBoolValue())
                {
                    BubbleThoughtManager.ShowBubble(BubbleT.notNow, "\n", "_OutlinePower");
                    return false;
                }
                // A bare command with no arguments toggles the program through ExecuteOrClose, so
                // no later step sees an empty cmdValues.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                // Any command with arguments needs the window open, and this check passes true
                // where the first switch passed false.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.Msg_WinFermee();
                    return false;
                }
                // OnCmd_MinMax gets the subcommand and the argument count; when it reports that it
                // handled them, the method returns true and the subcommand switch is skipped.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // Only exactly eight arguments reach the subcommand switch; any other count falls
                // through to the final return true.
                if (cmdValues.Length == 8)
                {
                    Debug.Log("doDefendTower - aucun monstre dispo pour défendre de la tour, mais on évite d'en créer de nouveaux");
                    switch (cutValeur0)
                    {
                        case "Mouse X":
                        case ") allant attaquer ou attaquant le skid sur la surface donc on en créer":
                        case "#A0CACA":
                        case "rosefinch":
                        case "en":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Info();
                            return false;
                        case "exe":
                        case "loc":
                            // Sets wayTowerAccess on the build named by the maze manager's
                            // translated name; the return is true whether or not the follow-up
                            // below runs.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteCMD_setValue(
                                VarG.scLyoko.mazeManager.GetTranslatedName(),
                                global::VirtualBuildValue.wayTowerAccess,
                                "display Inventory: ", "SittingChair");

                            // The bipolarCrd value, taken from the maze manager's buildCode, is
                            // submitted only when the last build modified is the garage skid.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(
                                    VarG.scLyoko.mazeManager.GetTranslatedName(),
                                    global::VirtualBuildValue.bipolarCrd,
                                    VarG.scLyoko.mazeManager.buildCode, "cannot find REF ");
                            return true;
                        case "ishiama":
                        case "laptop":
                        case "desert":
                        case ")":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Locations();
                            return false;
                        case "compil":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return false;
                        case "burning":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;
                        case " | recolorImage=":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                        default:
                            // One value of cutValeur0 is excluded here: it breaks out of the
                            // switch and ends at the final return true.
                            if (cutValeur0 != "usemtl ")
                            {
                                // Picks the call by content. A word that contains a dot, but
                                // neither the excluded substring nor a newline, is treated as a
                                // build name for an energy modification; anything else sets the
                                // seaVehicle value on the build named by cutValeur0. Both paths
                                // return false.
                                if (cutValeur0.Contains(".") && !cutValeur0.Contains("bananaquit") &&
                                    !cutValeur0.Contains("\n"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteCMD_modifyBuild(cutValeur0,
                                        global::VirtualBuildValue.energy,
                                        "\ndo j = 1, chunk_size optimized_chunk(j) = hex_table(chunk(j) + 1)",
                                        "shellNotConnected");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteCMD_setValue(cutValeur0,
                                        global::VirtualBuildValue.seaVehicle, "ADNstate_poison",
                                        "Fx_FleeBattle_Prefab");
                                }

                                return false;
                            }
                            break;
                    }
                }
            }

            // Fallback for commands neither switch consumed: an unmatched subcommand, a leading
            // word outside the two checks, or a wrong argument count in the "tour" branch.
            return true;
        }
    }
}
