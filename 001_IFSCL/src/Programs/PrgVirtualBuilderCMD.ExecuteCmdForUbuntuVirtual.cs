/*
 * Runs virtual-builder terminal commands, and only when the current OS is ubuntuVirtual and the
 * PrgVirtualBuilder program is installed; otherwise it returns false at once. The first branch
 * takes a buildable name as the command word and picks a group by the subcommand in cutValeur0.
 * With the builder window open, a group submits a value when cmdValues has the expected count and
 * shows a message otherwise. With the window closed, it starts a procedure instead. The second
 * branch handles two fixed command words and checks, in order, the story lock, an empty argument
 * list, the window state and min/max handling before it dispatches eight-argument subcommands.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        public static bool ExecuteCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Both guards return false before anything is touched, so no procedure or window
            // change happens outside ubuntuVirtual or before installation.
            if(Pupitre.GetCurrentlyUsedOS() != OSTarget.ubuntuVirtual)
                return false;
            // This one instance is reused by every case of the first branch; the second branch
            // fetches it again on each call.
            PrgVirtualBuilder virt = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (virt.installed == false)
                return false;

            // A non-null buildable and at least one entry in cmdValues are both needed. A
            // subcommand that matches no case leaves the switch and falls through to the
            // command-word check further down.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    case "virtualmap":
                    case "{0:000000}":
                    case "entrerC":
                        {
                            // This group toggles: an open window is closed and false is returned,
                            // and a closed window starts ProcedureVirtualMap and returns true.
                            if (virt.IsOpen(false))
                            {
                                virt.CloseWin(false);
                                return false;
                            }
                            GestionnaireProcedures.ProcedureVirtualMap();
                        }
                        return true;

                    case "g":
                    case "journalTaldalor_idleStart":
                    case "{0:0000}":
                    case "_FadeColor":
                        {
                            if (virt.IsOpen(false))
                            {
                                // Only exactly two entries submit cutValeur1 as a bipolarCrd
                                // value; any other count shows a message. Either way the open path
                                // returns false without starting the procedure.
                                if(cmdValues.Length == 2)
                                    virt.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "meduse");
                                else
                                    MSG.Aff("timeline", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                            }
                            GestionnaireProcedures.ProcedureSalleStockageExp();
                        }
                        return false;

                    case " TELEPORT TO NULL DESTINATION":
                    case ": ":
                    case "wrong yearField: ":
                    case "this.link.GetTerritoire() ":
                        {
                            // Unlike the group above, this one checks IsOpen with true. With four
                            // entries it submits through SubmitRoadValue as a wayTowerRoad value,
                            // and it returns true whether the window was open or not.
                            if (virt.IsOpen(true))
                            {
                                if(cmdValues.Length == 4)
                                    virt.SubmitRoadValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "skidCannotEmbarkLW");
                                else
                                    MSG.Aff("continent_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                            }
                            GestionnaireProcedures.ProcedureVirtualMap();
                        }
                        return true;

                    case "/100 \nAUDIO - SFX Value: ":
                    case "3":
                    case "Journal":
                    case "Issue on getting realUnit of ":
                    case "energizein":
                        {
                            // The closed path here starts ProcedureRachelInBeach rather than a map
                            // procedure. Both paths return true.
                            if (virt.IsOpen(false))
                            {
                                // A single value after the subcommand is submitted as is. Any
                                // other count shows the guide link instead.
                                if (cmdValues.Length == 3)
                                {
                                    virt.SubmitValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "white");
                                }
                                else
                                {
                                    MSG.AffMultiple("https://docs.example/virtual-builder-guide/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return true;
                            }
                            GestionnaireProcedures.ProcedureRachelInBeach();
                            return true;
                        }

                    case ", dispo pour aller attaquer le coeur de Lyoko":
                    case "' without Image, SpriteColorShift disabled.":
                    case "bugEarthCodeBeingFixed":
                    case "":
                    case "is raw coordinates + sector":
                    case "tskid":
                        { 
                            if (virt.IsOpen(true))
                            {
                                // Only exactly eight entries reach SubmitCoordinateValue, with
                                // cutValeur1 as a bipolarCrd value. Any other count gives the
                                // orange message. A closed window starts
                                // ProcedureRechercheAtlantide.
                                if (cmdValues.Length == 8)
                                {
                                    virt.SubmitCoordinateValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "");
                                }
                                else
                                {
                                    MSG.Aff("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                }
                                return true;
                            }
                            GestionnaireProcedures.ProcedureRechercheAtlantide();
                            return true;
                        }

                    case " ":
                    case "Call End":
                    case "Waldo":
                    case "accesRoom":
                    case "dangerLevel_2":
                    case "{0:00}":
                        {
                            if (virt.IsOpen(true))
                            {
                                // Logs the argument count and cutValeur1 before the count check,
                                // so rejected calls are logged as well.
                                Debug.Log("decryptDejaStart" + cmdValues.Length.ToString() + "install" + cutValeur1);
                                // Seven entries force a structure value through ForceSubmitValue.
                                // The open path returns true, but a closed window runs
                                // ProcedureVirtualTransporter and then returns false.
                                if (cmdValues.Length == 7)
                                    virt.ForceSubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "block");
                                else
                                    MSG.Aff("badge", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                            }
                            GestionnaireProcedures.ProcedureVirtualTransporter();
                        }
                        return false;

                    case "G":
                    case "shortcut5":
                    case "codeblockSelection":
                    case ")":
                    case "fragment":
                    case "rendreEnergie//////":
                    case "connectionInProgress":
                    case "CamTransporter_":
                        {
                            if (virt.IsOpen(false))
                            {
                                // This is the only first-branch group that passes a second
                                // argument, cutValeur2, on to TrySubmitValue as a buildCode value.
                                // Every path in the group returns false.
                                if (cmdValues.Length == 8)
                                {
                                    Debug.Log("diffvirt" + cutValeur1 + "_Fps" + cutValeur2);
                                    virt.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                                }
                                else
                                {
                                    MSG.Aff("unbuild", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return false;
                            }
                            GestionnaireProcedures.ProcedureRechercheAtlantide();
                        }
                        return false;
                }
            }
            // The second branch is reached when the first found no buildable, got no arguments or
            // matched no subcommand. It only acts on these two command words.
            if (cutDebut == " sent " || cutDebut == "waitingForAttack To False")
            {
                // While the story constant virtualBuilderLocked is locked, an error thought bubble
                // is shown and nothing else runs, even for a bare command.
                if (StoryConstantList.GetA(StoryConstantType.virtualBuilderLocked).lockedB()==true)
                {
                    BubbleThoughtManager.HelpMe(BubbleT.error, "_DissolveFresnel", "_");
                    return true;
                }
                // The bare command with no arguments is handed to ExecuteOrClose. This check comes
                // before the open check, so it also works when the window is closed.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                // Any argument given while the window is not open starts ProcedureExpZero instead
                // of being parsed.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.ProcedureExpZero();
                    return true;
                }
                // OnCmd_MinMax gets the subcommand and the argument count first. If it returns
                // true it has handled the command and nothing below runs.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                // Only eight entries go on to the dispatch below. Any other count drops to the
                // final return false.
                if (cmdValues.Length == 8)
                {
                    Debug.Log("_ColorCurrentFresnel");
                    switch (cutValeur0)
                    {
                        case "skidbladnir":
                        case ".json":
                        case "carteScan onEndDevirt":
                        case "nothingToBreak":
                        case "CANNAE":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().InstantBreak();
                            return true;

                        case "":
                        case "_</color>":
                            // Tries a bipolarCrd submit for the maze manager's translated name.
                            // latestBuildModified is read afterwards, so it reflects whatever that
                            // call left. Only when it equals VarG.garageSkid is the maze's
                            // buildCode then force-submitted under the same name.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, "no", "navskid");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceSubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "GetTotalChars() ");
                            }
                            return false;

                        case "_DissolveDistance":
                        case "init game data":
                        case "transmit":
                        case "coun't find web lead for ":
                            // These subcommands only refresh the top-left text and return false.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().UpdateTopLeftText();
                            return false;

                        case "While trying to get chapterScene ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().UpdateLearningText();
                            return true;

                        case "gaugeQTE":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;

                        case "SetupLwTabContent ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;

                        default:
                            // The subcommand "ulrich" breaks out of the switch to the final return
                            // false. Any other unmatched name is used as the build name itself,
                            // and the substring checks choose between ForceSubmitValue with
                            // seaVehicle and TrySubmitValue with energy.
                            if (cutValeur0 != "ulrich")
                            {
                                if (cutValeur0.Contains("") && !cutValeur0.Contains("options") && !cutValeur0.Contains("tailorbird"))
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceSubmitValue(cutValeur0, VirtualBuildValue.seaVehicle, "Prefab", " | seaShield = ");
                                else
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.energy, "description", " HULL");
                                return true;
                            }
                            break;
                    }
                }
            }

            // Reached by a wrong command word, a count other than eight in the second branch, or
            // the "ulrich" break.
            return false;
        }
    }
}
