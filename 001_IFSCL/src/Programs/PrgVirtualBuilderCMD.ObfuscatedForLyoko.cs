/*
 * Routes one console command for the virtual builder program while the Lyoko OS is in use, and
 * reports a bool to the caller. It exits early outside Lyoko, then fetches the builder program and
 * stops if it is not installed. A first block matches cutValeur0 against groups of labels. Each
 * group checks whether the program window is open, then either submits a value of one
 * VirtualBuildValue kind when the argument count matches, or prints a coloured message; with the
 * window closed it runs a GestionnaireProcedures call instead. A second block handles heads "back"
 * and "init": it toggles the program, gives min/max handling first refusal, and with exactly four
 * values dispatches sub-commands.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues is the split command, cutDebut its head and cutValeur0 to cutValeur2 the
        /// following pieces. The four isINT flags and the four cutValeurX integers are never read
        /// in this method. True and false are returned per branch rather than by one rule, so
        /// callers must not read either value as plain success.
        /// </summary>
        public static bool TryTreatCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any other OS returns false here, before the program is even looked up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
            {   //not available on earth
                return false;
            }
            // prg is fetched once and reused by most branches. Later lines that call
            // ProgramsF.GetA_SC again reach the same program type.
            PrgVirtualBuilder prg = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!prg.installed)
            {
                return true;//let other be tested too
            }

            // The label switch runs only when the check on cutDebut gives non-null and at least
            // one value exists. A label that matches no case falls out of this block into the
            // "back"/"init" test below.
            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    // This group takes no argument count. An open window is closed with
                    // CloseWin(true) and the method returns false; a closed one runs a procedure
                    // and returns true.
                    case "OnLanding_ReloadOrder":
                    case "Speed":
                    case "couldn't PushFront window of program ":
                        {
                            if (prg.IsOpen(false))
                            {
                                prg.CloseWin(true);
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_9();
                            return true;
                        }
                    case "indispoTourX":
                    case "shoebill":
                    case "activTableauBleu":
                    case "Invalid JSON string":
                        {
                            // With exactly one value, cutValeur1 is submitted as a buildCode. Any
                            // other count prints a pink message. The group returns true whether
                            // the window is open or not.
                            if (prg.IsOpen(true))
                            {
                                if (cmdValues.Length == 1)
                                {
                                    prg.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "#FF7575");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59(" + ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_28();
                            return true;
                        }
                    case "":
                    case " is NULL (cloud build might need clean slate and library reimport)":
                    case ", it might be out of the build":
                    case "played Unit is Null, realUnit didn't got time to initialize ?":
                    case "webInputTooltipShowSync":
                        {
                            // Submits a seaVehicle value only when exactly two values were given.
                            // Both the open and closed paths return false.
                            if (prg.IsOpen(true))
                            {
                                if (cmdValues.Length == 2)
                                {
                                    prg.TrySubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, " n'est plus bloqué par sa confusion pour ce combat");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                }
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_4();
                            return false;
                        }
                    case "...":
                    case "_Saturation":
                    case "CODEGLYPHS: ":
                    case "QueueDiaryFile":
                    case " ":
                        {
                            // This group calls IsOpen with false, where the previous two pass
                            // true. It submits seaLevel when exactly five values were given, and
                            // returns true only when the window was open.
                            if (prg.IsOpen(false))
                            {
                                if (cmdValues.Length == 5)
                                {
                                    prg.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "pt");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.dev);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_24();
                            return false;
                        }
                    case "[":
                    case "[ICON_ENDMISSION]":
                    case "dnaAnalysisIdle":
                    case "timeSpan.Hours ":
                    case "phoneNotOpen":
                        {
                            // Submits energy only when exactly four values were given. It returns
                            // true when open and false when closed.
                            if (prg.IsOpen(true))
                            {
                                if (cmdValues.Length == 4)
                                {
                                    prg.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "suggest");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("back", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            return false;
                        }
                    case "TotalCheckMoveOrders: ":
                    case "icPersoAnimOn_front":
                    case "trop d'utilisateurs":
                    case "onTeleport, collide with ":
                    case "skidbladnir":
                    case "_MainColor":
                    case "analysis_melange_repair":
                    case "cancelled":
                        {
                            if (prg.IsOpen(false))
                            {
                                // Logs the value count and cutValeur1 before the count is checked,
                                // so wrong counts are logged too.
                                Debug.Log("CameraBrain" + cmdValues.Length + "icPersoAnimOnScan" + cutValeur1);
                                if (cmdValues.Length == 3)
                                {
                                    // Submits bipolarCrd when exactly three values were given. The
                                    // open path returns true, and so does the closed path.
                                    prg.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "TP NOT IN MAZE");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17("cartemernumerique", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_69();
                            return true;
                        }
                    case "GetTerritoireMontagne":
                    case "\n":
                    case "overwing":
                    case "VirtualBuild.buildsCalled TOTAL ":
                    case "transLG SET VIRT mode":
                    case "_DissolveFrontiere":
                    case "buildParametersNotFound":
                    case "_TargetSeaV ":
                    case "LIPARA":
                        {
                            if (prg.IsOpen(true))
                            {
                                // Also submits bipolarCrd, but needs five values and passes
                                // cutValeur2 as the last argument in place of a fixed string. Both
                                // paths return false.
                                if (cmdValues.Length == 5)
                                {
                                    Debug.Log("</color>\n" + cutValeur1 + "Scanner initiated, id " + cutValeur2);
                                    prg.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                            return false;
                        }
                }
            }

            // Reached when the first block was skipped or matched no label. For example, head
            // "init" with one value and a label unknown to the first switch ends in
            // ExecuteOrClose.
            if (cutDebut == "back" || cutDebut == "init")
            {
                // When the story constant check passes, the command only shows a bubble thought
                // and returns true. Nothing below runs.
                if (StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.GetDDVirtualBuildMAJ).__BB_OBFUSCATOR_11())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.playerServerError, "\n", "night");
                    return true;
                }
                // A bare "back" or "init" toggles the program through ExecuteOrClose.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                // When arguments are present but the window is not open, the closed-window
                // procedure runs instead of any sub-command.
                if (!prg.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_75();
                    return true;
                }

                // OnCmd_MinMax gets first refusal on cutValeur0 and the value count. If it handles
                // the command, this returns false.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                // Only exactly four values reach the sub-command switch. Any other count falls
                // through to the final return true with no effect.
                if (cmdValues.Length == 4)
                {
                    Debug.Log("\n*******************************************************");
                    switch ( cutValeur0)
                    {
                        case " hasn't been set properly when previously sent to front":
                        case "navskid":
                        // "skidbladnir" is also a label in the first switch. It arrives here only
                        // when that first block was skipped.
                        case "skidbladnir":
                        case "DEBUGMAT":
                        case "albatross":
                            {
                                prg.__BB_OBFUSCATOR_40();
                                return true;
                            }
                        case ") manually":
                        case "mazeResolved":
                                {
                                    // Submits an empty seaVehicle value under the maze manager's
                                    // translated name. If the latest modified build is
                                    // VarG.garageSkid, the maze manager's buildCode is then
                                    // submitted as well.
                                    prg.__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaVehicle, "", "cloneSelect");
                                    if (prg.latestBuildModified == VarG.garageSkid)
                                    {
                                        prg.__BB_OBFUSCATOR_61(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "this.transform.localPosition après disable/enables");
                                    }
                                    return false;
                                }
                        case "clear latest exchange":
                        case "Replika":
                        case "-":
                        case "GetAddRandomTotalSleep = ":
                            {
                                prg.__BB_OBFUSCATOR_58();
                                return false;
                            }

                        case "cloneErreur2":
                            {
                                prg.__BB_OBFUSCATOR_8();
                                return true;
                            }
                        
                        case "- ":
                            {
                                // The "- " label stops through OnCmd_Stop and returns true, while
                                // "L" executes through OnCmd_Exe and returns false.
                                prg.OnCmd_Stop();
                                return true;
                            }
                        case "L":
                            {
                                prg.OnCmd_Exe();
                                return false;
                            }
                        default:
                            // cutValeur0 equal to "cannotSaveWhileSneaking" breaks out with no
                            // side effect, but still ends in the final return true.
                            if (cutValeur0 != "cannotSaveWhileSneaking")
                            {
                                // string.Contains here is ordinal and case-sensitive. For example,
                                // "xanaA" goes to wayTowerAccess, while "XANA" or any value that
                                // also holds one of the two excluded substrings goes to structure.
                                if (cutValeur0.Contains("xana") && !cutValeur0.Contains("cannotSaveWhileBattle") && !cutValeur0.Contains("4MOONnoCrash"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutValeur0, VirtualBuildValue.wayTowerAccess, "init game data","");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutValeur0, VirtualBuildValue.structure, @"\u", "");
                                }
                                return true;
                            }
                            break;
                    }
                }
            }
            // The default result for any command no branch returned from, including unmatched
            // counts and unknown heads.
            return true;
        }
    }
}
