/*
 * Handles a console command typed while the current OS is trueWindows and routes it to the
 * PrgVirtualBuilder program. The method first makes sure the program is installed. When cutDebut
 * names a buildable, it dispatches on cutValeur0 to submit or apply a build value, but only if the
 * window is open and cmdValues has the exact length that group expects; otherwise it prints a
 * message. A second path, for cutDebut "retrieveData" or "N", handles window control:
 * execute-or-close, min/max, and single-argument sub-commands. For any other OS the method returns
 * false without doing anything.
 */
using UnityEngine;
using System.Linq;

using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using System;

namespace IFSCL.Programs
{
public partial class PrgVirtualBuilderCMD
{
    /// <summary>
    /// As used here, cutDebut selects the target, cutValeur0 the sub-command and
    /// cutValeur1/cutValeur2 its arguments, while cmdValues.Length decides which argument count a
    /// sub-command accepts.
    /// </summary>
    public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2
    , bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT
    , int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
    {
        // Everything below is gated on the trueWindows OS; the final return false covers every
        // other OS.
        if(Pupitre.GetCurrentlyUsedOS() == OSTarget.trueWindows)
        {
            #region verrouillage en realWorld
            // GetA_SC returns the PrgVirtualBuilder instance; s serves the first dispatch, while
            // the window-control path fetches it again on each call.
            PrgVirtualBuilder s = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // When the program is not installed, the command is swallowed with true before any
            // parsing.
            if(!s.installed)
            {
                return true;
            }

            // This dispatch runs only when cutDebut matches a buildable by name; if no case of
            // cutValeur0 matches, control falls through to the retrieveData/N check below.
            if(VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch(cutValeur0)
                {
                    case "APPIUS":
                    case "checkingXInProgress":
                    case "\n<color=#82AFD9>// ":
                        // An open window is closed and a closed one gets the exec-command message.
                        // The groups differ in the bool they pass to IsOpen, so keep each as
                        // written when editing.
                        if(s.IsOpen(false))
                        {
                            s.CloseWin(false);
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_ExecCMD();
                        }
                        return false;
                    case "cannot teleport to destination, teleportSave is null":
                    case "SaveCompleteDelegate has DELEGATE":
                    case "data":
                    case "NotificationGraph":
                        if(s.IsOpen(false))
                        {
                            // Each submitting group demands an exact cmdValues.Length. Here it is
                            // 6, so a command split into 5 or 7 pieces prints the blue message
                            // instead of submitting the build code.
                            if(cmdValues.Length == 6)
                            {
                                s.SubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "");
                            }
                            else
                            {
                                MSG.AffMultiple("UserReportIdentifier", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_TransmitValueForSwitch();
                        }
                        return false;
                    case "":
                    case "LoadingScene":
                    case "lecteurBarresAnm":
                        // This group needs length 7 and submits seaVehicle with a fixed extra
                        // argument; unlike the groups above, it returns true whether or not the
                        // window is open.
                        if(s.IsOpen(true))
                        {
                            if(cmdValues.Length == 7)
                            {
                                s.SubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "skidbladnir");
                            }
                            else
                            {
                                MSG.AffMultiple("s.submittedBuildCod: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_NameAProcedure();
                        }
                        return true;
                    case "grasswren":
                    case "Physics.FetchResults":
                    case "Ć":
                    case "_Color":
                        if(s.IsOpen(true))
                        {
                            // This group uses ApplyValue rather than SubmitValue, with the
                            // structure value type, and requires length 6.
                            if(cmdValues.Length == 6)
                            {
                                s.ApplyValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "SwimmingPool");
                            }
                            else
                            {
                                MSG.AffMultiple("anotherActionIsAlreadyInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_WorkOnProcedure();
                        }
                        return false;

                    case " setLW ":
                    case "0.0":
                    case "pt":
                    case "cannotSaveWhileMacroEdit":
                        // Here the return depends on the window. An open window returns false
                        // whether or not the length of 8 matched; a closed one shows the
                        // leave-procedure message and returns true.
                        if(s.IsOpen(true))
                        {
                            if(cmdValues.Length == 8)
                            {
                                s.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "_");
                            }
                            else
                            {
                                MSG.AffMultiple("Shaders/Dissolve/SpriteColorDissolveBorderColorSolid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_LeaveProcedure();
                        }
                        return true;


                    case "crbTXT_run":
                    case "TryOpenCommunication for navskid of ":
                    case "selection":
                    case "battleState ":
                    case "yumi":
                    case ".********************************************SAVING*************************************************\nconfig OK\n Ending GestionnaireProcedures\nOpening New Window\n____Done":
                        if(s.IsOpen(false))
                        {
                            // Logs the argument count and first argument before the length check,
                            // so every attempt in this group is traced even when it is rejected.
                            Debug.Log("TryOpenCommunication for navskid of " + cmdValues.Length.ToString() + "BattleGuide recyclable" + cutValeur1);
                            // A skidbladnirCommand submission goes through TrySubmitValue and
                            // needs exactly 3 pieces.
                            if(cmdValues.Length == 3)
                            {
                                s.TrySubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "_EmissionColor");
                            }
                            else
                            {
                                MSG.AffMultiple("blocageInfo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_criterionIdentifier();
                        }
                        return true;
                    case "selectFdToWorkOn":
                    case "DatabaseCH/":
                    case "lastHoveredObject is now NULL":
                    case "close":
                    case "virtualshell":
                    case "OnNavskid demater":
                    case "dLight_red":
                    case "greenfinch":
                    case "_BaseColor":
                    case "_ColorCurrent":
                        if(s.IsOpen(true))
                        {
                            // This is the only group that forwards cutValeur2. It needs 7 pieces
                            // and applies the buildCode value with both arguments, after logging
                            // them.
                            if(cmdValues.Length == 7)
                            {
                                Debug.Log("systemic" + cutValeur1 + "DisplayTXT portraitEmotion_ToShow = " + cutValeur2);
                                s.ApplyValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.AffMultiple("_quickInfo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_QuickInfoUI();
                        }
                        return false;
                }
            }
            // Window-control path for the builder, also reached when the buildable dispatch above
            // matched nothing or had no matching case.
            if(cutDebut == "retrieveData" || cutDebut == "N")
            {
                // While the CutsceneTargetFPS story constant reports true, the command is refused
                // with an ActionRejected thought bubble and false, before even the empty-argument
                // case is considered.
                if(StoryConstantList.LoadStoryConstant(StoryConstantType.CutsceneTargetFPS).CutsceneTargetFPS())
                {
                    BubbleThoughtManager.TrySpawnBubbleThought(BubbleT.ActionRejected, "Towers that are going to be scanned = ", " called twice (might be due to skipping CT that was also calling nextStep). We cancel second call");
                    return false;
                }
                // With no arguments at all, the builder is executed or closed, and the method
                // returns false.
                if(cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                // Every later step needs the window open; otherwise a not-initialised message is
                // shown and true is returned.
                if(!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.Msg_pas_init_sansNom();
                    return true;
                }
                else if(ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    // Reached when OnCmd_MinMax reports it handled cutValeur0 together with the
                    // argument count, so no single-argument sub-command runs afterwards.
                    return false;
                }
                else if(cmdValues.Length == 1)
                {
                    Debug.Log("showStat");
                    // Single-argument sub-commands map cutValeur0 onto builder actions: down, exe,
                    // stop, continue, a maze submission, or quitting the counter UI. Their return
                    // values differ, with exe, the maze submission and QuitCounterUI returning
                    // true.
                    switch(cutValeur0)
                    {
                        case "cannot find params default file":
                        case "loadAutosave":
                        case "cutsceneCannotBeSkipped":
                        case "\n":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Down();
                            return false;
                        case "ADD CHECK : ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                        case "inFrontier":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        case "endMissionTuto":
                        case "Q":
                        case "dLight_duskRain":
                        case "frolion":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Continue();
                            return false;
                        case "other":
                        case " n'a plus que ":
                            // Submits a wayTowerAccess value for the maze's translated name. Then,
                            // only when the last modified build is the garage skid, it applies a
                            // bipolarCrd value using the maze's build code.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitMazeValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "_BaseColor", "BitmapContent/Spritesheet/sps_tlsPortraitsS4");
                            if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "keyboardInput_Right");
                            }
                            return true;
                        case "":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().QuitCounterUI();
                            return true;

                        default:
                            // Any other single argument except programInstalable is treated as a
                            // name to apply or submit, and the method returns false.
                            // programInstalable breaks out of the switch and ends at the final
                            // true.
                            if(cutValeur0 != "programInstalable")
                            {
                                if (cutValeur0.Contains("Uninstall ") && !cutValeur0.Contains("") && !cutValeur0.Contains(" - realUnit is NULL"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(cutValeur0, VirtualBuildValue.seaVehicle, "NO LW found to debark in : ", "_Color");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.wayTowerRoad, "{0:0000}", ",");
                                }
                                return false;
                            }
                            break;
                    }
                }

            }

            #endregion
            // Reached whenever no branch above returned, for example a buildable command with an
            // unmatched sub-command, or a window-control command with two or more arguments that
            // OnCmd_MinMax did not handle.
            return true;
        }
        return false;
    }
}
}
