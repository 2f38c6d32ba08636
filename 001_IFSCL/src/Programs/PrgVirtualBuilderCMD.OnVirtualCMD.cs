/*
 * Routes one parsed console command for the virtual builder program and returns a bool to its
 * caller. When the command's first token names a build found by VirtualBuild.GetBuild, the keyword
 * in cutValeur0 picks a case group; each group checks the builder window's open state and an exact
 * argument count, then writes cutValeur1 into that build or prints a coloured message. If no group
 * matches, or the first token is not a build, a first token equal to either of two literals drives
 * the builder itself: story gating, open/close toggling, a min/max hook and an eight-argument
 * subcommand switch. Commands that reach none of these return false.
 */
using UnityEngine;
using System;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Of its inputs, only the length of cmdValues, cutDebut, cutValeur0, cutValeur1 and
        /// cutValeur2 are read. cutDebut serves as the build name in the first block and as the
        /// program keyword in the second.
        /// </summary>
        public static bool OnVirtualCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // This check runs before any builder lookup, so on any other OS the command returns
            // true without touching the builder.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.computer) return true;
            // This instance is reused throughout the first block, while the second block fetches
            // the program again through GetA_SC on each use.
            PrgVirtualBuilder vb = ProgramsF.GetA_SC<PrgVirtualBuilder>();

            // When the builder is not installed, neither block runs and the result is true.
            if (!vb.installed) return true;
            // A non-null build means cutDebut names an existing build, so every case below treats
            // cutDebut as the build to change.
            if (IFSCL.VirtualWorld.VirtualBuild.GetBuild(cutDebut) != null && cmdValues.Length >= 0)
            {
                // A keyword that matches no case leaves this switch and falls through to the
                // second check below.
                switch (cutValeur0)
                {
                    case " [<color=white>":
                    case "dd.MM.yyyy":
                    case "TransferAdriftToReconZone":
                        // Unlike most groups, this one calls IsOpen with true. An open window is
                        // closed and the command returns false; a closed one reports an error and
                        // returns true.
                        if (vb.IsOpen(true))
                        {
                            vb.CloseWin(false); return false;
                        }
                        GestionnaireProcedures.ErrorProgramNotOpen();
                        return true;
                    case "":
                    case "common":
                    case "explicit":
                        if (vb.IsOpen(false))
                        {
                            // With exactly zero extra values, bipolarCrd of build cutDebut is set
                            // to cutValeur1. Any other count prints a red message, and both
                            // outcomes return true.
                            if (cmdValues.Length == 0)
                            {
                                vb.SetBuildValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "local");
                            }
                            else MSG.Aff("tui", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        GestionnaireProcedures.ErrorBuilderClosed();
                        return true;
                    case "tryOpening tower for journal decrypt unhandled. tower=NULL":
                    case "tour ":
                    case "sibia":
                    case "Start SkidReplikaAttack":
                    case "_Texture":
                        if (vb.IsOpen(false))
                        {
                            // Only an argument count of exactly 8 applies seaLevel. A closed
                            // window here returns false after its error, where the groups above
                            // return true.
                            if (cmdValues.Length == 8)
                            {
                                vb.ApplyBuildValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "MONTE SUR");
                            }
                            else MSG.Aff("tarentule", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                        GestionnaireProcedures.ErrorWindowClosed();return false;
                    case "pt":
                    case "s.encrypt":
                    case "valuesError":
                    case " | asOpened=":
                    case "teamMissionPos":
                        if (vb.IsOpen(false))
                        {
                            // With exactly 4 values the skidbladnirCommand value is applied. This
                            // group returns false whether the value was applied or rejected.
                            if (cmdValues.Length == 4)
                            {
                                vb.ApplyBuildValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "\n");
                            }
                            else MSG.Aff(" BECAUSE PLAY ON AWAKE ACTIVATED", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                        GestionnaireProcedures.ErrorBuilderClosed();
                        return false;
                    case "params_default.json":
                    case "off":
                    case "_Exposure":
                    case "disable ChuteBlipFX from parent ":
                    case "\ndo j = 1, chunk_size optimized_chunk(j) = hex_table(chunk(j) + 1)":
                    case " to skid cockpit (reclose navskid window)":
                        if (vb.IsOpen(true))
                        {
                            // This group tests IsOpen(true) and uses SubmitBuildValue instead of
                            // ApplyBuildValue, with a required count of 7.
                            if (cmdValues.Length == 7)
                            {
                                vb.SubmitBuildValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "Init");
                            }
                            else MSG.Aff("opening", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        }
                        GestionnaireProcedures.ErrorCommandUnavailable();
                        return true;
                    case "stop":
                    case "alert_":
                    case "Pupitre Current Status: ":
                    case "memoryCacheXlost":
                    case "dLight_day":
                    case "wheatear":
                        if (vb.IsOpen(false))
                        {
                            // The log runs before the count check, so every call with the window
                            // open is logged, including calls that are then rejected.
                            Debug.Log("deactivated" + cmdValues.Length.ToString() + "arena" + cutValeur1);
                            if (cmdValues.Length == 4)
                            {
                                vb.ApplyBuildValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "geniusHelp");
                            }
                            else MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }
                        GestionnaireProcedures.ErrorVirtualBuilderClosed();
                        return true;
                    case "cannot find specific carteScann ":
                    case "query_DataTunnel_Open":
                    case "pauseInstance couldn't be found":
                    case "erreurCoord":
                    case "SetContinent to ":
                    case "BLOUBLOU":
                    case "SET TRUE | enm=":
                    case "audio":
                    case "manta":
                    case "tvImgInfo_":
                        if (vb.IsOpen(false))
                        {
                            // This is the only group in the first block that also passes
                            // cutValeur2, which it logs and uses as the fourth argument when
                            // setting buildCode.
                            if (cmdValues.Length == 7)
                            {
                                Debug.Log("sungem" + cutValeur1 + "DBQ" + cutValeur2);
                                vb.SetBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else MSG.Aff("animate skidTransfer of type ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        GestionnaireProcedures.ErrorWindowClosed();
                        return true;
                }
            }
            // Reached when cutDebut is not a build name, or when it is one but the keyword matched
            // no group above.
            if (cutDebut == "Bubble Thought" || cutDebut == "over")
            {
                // Until the prgVirtualBuilderUsed story constant is set, the command only shows a
                // bubble thought and returns true.
                if (StoryConstantList.GetSC(StoryConstantType.prgVirtualBuilderUsed).IsFalse())
                {
                    BubbleThoughtManager.CreateBubbleThought(BubbleT.mecano, "2", "CamElevator"); return true;
                }
                // A bare command with no values toggles the program through ExecuteOrClose,
                // without first checking whether the window is open.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                {
                    GestionnaireProcedures.ErrorVirtualBuilderClosed();
                    return true;
                }
                // OnCmd_MinMax receives the keyword and the value count; when it returns true, the
                // command stops here with true.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                // Only commands with exactly 8 values reach the subcommand switch. Any other count
                // falls through to the final return false.
                if (cmdValues.Length == 8)
                {
                    Debug.Log("tour ");
                    switch (cutValeur0)
                    {
                        case "analyse":
                        case "enteringCorePassage on a replika that isn't carthage type":
                        case "":
                        case "SittingChair":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return true;
                        case "SeaSensorsAppear":
                        case " _sc.cachedVmapObject of ":
                            // The build name comes from mazeManager.GetTranslatedName. The second
                            // submit runs only if latestBuildModified equals VarG.garageSkid after
                            // the first submit, and it passes mazeManager.buildCode as its value.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, "mountain", "health_");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "megaMech2D");
                            return true;
                        case "   vbv: ":
                        case "Error gvirtData = null":
                        case "sps_phoneLocPortraits_":
                        case "nameTranslation_":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Info();
                            return true;
                        case "BOODES":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Boodes();
                            return false;
                        case "insertion":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        case "_Color":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                        default:
                            // In the default case, the keyword itself becomes the build name: it
                            // is submitted as buildCode when it contains one substring and neither
                            // of two others, and is otherwise set as wayTowerRoad.
                            if (cutValeur0 == "ftTarget_Prefab")
                            {
                            }
                            else if (cutValeur0.Contains("_RimColor") && !(cutValeur0.Contains("Flee failed") || cutValeur0.Contains("energyAllocation")))
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitBuildValue(cutValeur0, VirtualBuildValue.buildCode, "_OutlinePower", "cd non reconnu (");
                            }
                            else ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(cutValeur0, VirtualBuildValue.wayTowerRoad, "{0:00}:{1:00}:{2:00}", "close scanographe ");
                            // Every default path returns false, including the branch that takes no
                            // action.
                            return false;
                    }
                }
            }
            // Reached when cutDebut matched neither literal, or when a bare or open-window command
            // had a count other than 8.
            return false;
        }
    }
}
