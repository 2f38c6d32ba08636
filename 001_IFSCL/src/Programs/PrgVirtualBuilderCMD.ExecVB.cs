/*
 * Routes a console command to the virtual builder program on the supercomputer terminal and
 * reports back with a boolean. Exec_VB first checks the active OS and whether the program is
 * installed. When a builder is active for the command head, it dispatches on the first token.
 * Otherwise it handles the generic program command for two accepted heads. The first block works
 * through the local pa instance, while the second fetches the program through GetA_SC at each
 * call. Each branch checks the argument count before any value reaches the program.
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
        /// Returns true early when the command cannot apply here; every other path returns the
        /// value chosen by the branch that handled it.
        /// </summary>
        public static bool Exec_VB(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands typed on any other OS exit here before any program lookup.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.superCalculator)
            {
                return true;
            }

            PrgVirtualBuilder pa = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled program ignores the command and returns true, so the generic handling
            // below is never reached either.
            if (!pa.installed)
            {
                return true;
            }

            // Requires both an active builder for cutDebut and at least one argument. If
            // cutValeur0 matches no case below, control falls out of the switch into the generic
            // handling that follows.
            if (VirtualBuild.GetVirtualBuilderActive(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    case "dock":
                    case "DockingFieldFail":
                    case "finishMater ":
                        // Close group: closes the window and returns true when it is open;
                        // otherwise it shows an error and returns false.
                        if (pa.IsOpen(true))
                        {
                            pa.CloseWin(true);
                            return true;
                        }
                        GestionnaireProcedures.Err_CannotClose();
                        return false;
                    case "...":
                    case "avocetbill":
                    case "{0:0000}":
                    case "rampant":
                        // Each submit group has the same shape. It checks that the window is open,
                        // checks for an exact argument count, then makes one program call with
                        // that group's VirtualBuildValue kind. A wrong count prints a coloured
                        // message instead. Example: with four tokens, cutValeur1 goes to
                        // TrySubmitValue as a buildCode; with three, the grey message appears and
                        // false is still returned.
                        if (pa.IsOpen(true))
                        {
                            if (cmdValues.Length == 4)
                            {
                                pa.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "dd.MM.yyyy");
                            }
                            else
                            {
                                MSG.Aff("kankrelat2D", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Err_CannotSubmitCode();
                        return false;
                    case "</size>\n ":
                    case "materCodesObtained":
                    case "cannotSaveWhileProgramXOpen":
                    // An empty first token lands in this group.
                    case "":
                    case "ZE_":
                        // This group checks IsOpen(false) rather than IsOpen(true), and needs
                        // exactly three tokens before forcing a skidbladnirCommand value.
                        if (pa.IsOpen(false))
                        {
                            if (cmdValues.Length == 3)
                            {
                                pa.ForceSubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, " - ");
                            }
                            else
                            {
                                MSG.Aff("e ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return true;
                        }
                        GestionnaireProcedures.Err_CannotSetCommand();
                        return false;
                    case "manta":
                    case "drain":
                    case "couldn't find monoscaan tower group for sector ":
                    case "selectBookToStudy":
                    case "godwit":
                        if (pa.IsOpen(true))
                        {
                            // Seven tokens are required here, and the call opens the builder on
                            // the wayTowerAccess kind rather than submitting a value.
                            if (cmdValues.Length == 7)
                            {
                                pa.OpenVirtualBuilder(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "</color> delayed: CUTSCENE is currently playing");
                            }
                            else
                            {
                                MSG.Aff("locEnCours", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Err_CannotSetAccess();
                        return false;
                    case "osToolbarScaleUp":
                    case "initP2":
                    case " activée par ":
                    case "devirtImpoParalyser":
                    case "annexeCarteClose":
                        if (pa.IsOpen(false))
                        {
                            if (cmdValues.Length == 3)
                            {
                                pa.EditValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "ice");
                            }
                            else
                            {
                                MSG.Aff("objLastChanceRTTP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Err_CannotSetRoad();
                        // This error path, like the coordinate group's, returns true after
                        // reporting; the other groups return false after their errors.
                        return true;
                    case "Uninstall Through Remote (multiple) ":
                    case "surveillance":
                    case "CreateMonsters_TYPE3":
                    case "EndAnimMater":
                    case "interrupted":
                    case "sps_AelitaPapers_canada":
                    case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDifference":
                    case "diffVirtInterrupted":
                        if (pa.IsOpen(true))
                        {
                            // Logs the token count and value before the count check, so mismatched
                            // counts still show up in the Unity console.
                            Debug.Log("found button " + cmdValues.Length + ", it might be out of the build" + cutValeur1);
                            // Only a single token is accepted here; any other count prints the red
                            // message and still returns true.
                            if (cmdValues.Length == 1)
                            {
                                pa.OpenVirtualBuilder(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "memorySelected");
                            }
                            else
                            {
                                MSG.Aff("Prob decalag", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return true;
                        }
                        GestionnaireProcedures.Err_CannotPlaceButton();
                        return false;
                    case "\n<color=red>":
                    case "_SpeedXY":
                    case "Physics.Simulate":
                    case "Task_LOAD - List FlagSprite":
                    case "buildcodes":
                    case "tower ":
                    case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
                    case "insertFDtoLoad":
                    case "circuitsRecalibrationRequired":
                    case "continentSelected":
                        if (pa.IsOpen(false))
                        {
                            // Four tokens carry two values, cutValeur1 and cutValeur2, which
                            // SubmitPair receives together as a bipolarCrd entry.
                            if (cmdValues.Length == 4)
                            {
                                Debug.Log("symbole_" + cutValeur1 + "startMissionAlone" + cutValeur2);
                                pa.SubmitPair(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("_OutlinePower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Err_CannotSetCoords();
                        return true;
                }
            }

            // Generic program commands are reached when the first block did not return. That
            // happens when no builder is active, when there are no arguments, or when the first
            // token is unmatched.
            if (cutDebut == "fr-FR" || cutDebut == "build")
            {
                // The story lock takes priority. While it is set, a thought bubble is shown, no
                // command runs, and control ends at the final return false.
                if (StoryConstantList.GetStoryConstant(StoryConstantType.needForVB_Lock).GetBool())
                {
                    BubbleThoughtManager.AccessDirectories(BubbleT.vbLocked, "Set LatitudeLongitude ", "");
                }
                else if (cmdValues.Length == 0)
                {
                    // With no arguments, the command goes to ExecuteOrClose.
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                }
                else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.Err_ProgramNotOpen();
                    return false;
                }
                else
                {
                    // OnCmd_MinMax gets the first chance at the token and count; when it returns
                    // true, nothing else runs.
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }

                    // Only single-token commands are dispatched further; longer commands reach the
                    // final return false without any other call.
                    if (cmdValues.Length == 1)
                    {
                        Debug.Log("redimensionneIndispo");
                        switch (cutValeur0)
                        {
                            case "[HIDENAME]":
                            case "":
                            case "Asset for ":
                            case "DatabaseCH/":
                            case "dataD.dat":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Info();
                                return false;
                            case "RealWorld":
                            case "adnBlueAnim":
                                // Submits a fixed buildCode pair under the maze manager's
                                // translated name. Then, if the program's latest modified build is
                                // the garage skid, it also force-submits the maze manager's own
                                // buildCode.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitPair(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, "_Color", "selectAction");
                                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceSubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "/");
                                }
                                return false;
                            case "raynouard":
                            case "saveImportInfo":
                            case "text/plain":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                                return false;
                            case "voicem":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Reset();
                                // Reset, stop and execute return true, while info, simulate and
                                // the pair submission return false.
                                return true;
                            case "_":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                return true;
                            case "versusDisappear":
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                return true;
                            default:
                                break;
                        }

                        // A token equal to this literal skips both calls below and falls through
                        // to return false.
                        if (cutValeur0 != "\nChemical Memory Saving Configuration enabled")
                        {
                            // A token that contains "no" but neither of the other two substrings
                            // opens the builder on wayTowerRoad; any other token is tried as a
                            // skidbladnirCommand submission. For example, "node" takes the first
                            // call and "abc" takes the second.
                            if (cutValeur0.Contains("no") && !cutValeur0.Contains("fastTravel") && !cutValeur0.Contains("-> "))
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OpenVirtualBuilder(cutValeur0, VirtualBuildValue.wayTowerRoad, "_EmissionColor", "");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.skidbladnirCommand, "EyeCatchScreenOverriden", "tabSelectON");
                            }
                            return false;
                        }
                    }
                }
            }
            // Reached when the head matched neither literal, after the lock or ExecuteOrClose ran,
            // or when no branch above returned.
            return false;
        }

    }

}
