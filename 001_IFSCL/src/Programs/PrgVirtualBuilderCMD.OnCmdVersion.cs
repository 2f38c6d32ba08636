/*
 * Handles one console command for the virtual builder program by first gating on the active OS and
 * on the program being installed, then dispatching on the parsed command pieces. When cutDebut
 * names a buildable, cutValeur0 picks a group of aliases. Each group checks whether the builder
 * window is open and whether the argument count matches, then calls a PrgVirtualBuilder method or
 * prints a message; a closed window falls back to a GestionnaireProcedures routine. Two fixed
 * values of cutDebut lead to a second path covering a story lock, the zero-argument toggle,
 * min/max handling and single-argument subcommands. Each branch returns its own fixed bool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Beebyte.Obfuscator;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using static UnityEngine.Input;

namespace IFSCL.Programs {
    public partial class PrgVirtualBuilderCMD {

        /// <summary>
        /// cutDebut selects the command path and cutValeur0 the subcommand, while cmdValues.Length
        /// is the argument count that the branches compare against fixed numbers.
        /// </summary>
        public static bool OnCmd_Version(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3) {
            // Any OS other than LyokOS ends the command at once with true, before the installed
            // check or any window call.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.LyokOS) {
                return true;
            }
            // One builder instance is fetched here and shared by every branch below; when it is
            // not installed the method returns false without using it further.
            PrgVirtualBuilder pvb = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!pvb.installed) {
                return false;
            }
            // GetBuildableByName is called before the length check, so it runs even when cmdValues
            // is empty. The switch below has no default, so a cutValeur0 matching no case label
            // falls through to the fixed-word check further down.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1) {
                switch (cutValeur0) {
                    case "":
                    case "DisableTowerParticles":
                    case "propulsionEnabled":
                        // An empty subcommand also lands in this group: an open window is closed
                        // and true is returned, while a closed window runs a generic procedure and
                        // returns false.
                        if (pvb.IsOpen(false)) {
                            pvb.CloseWin(false);
                            return true;
                        } else {
                            GestionnaireProcedures.GenericProcedure1();
                            return false;
                        }
                    case "load started: Room":
                    case "</color> //<size=90%> <mark=#269EFf40><color=white>":
                    case "R":
                    case "AddVirtualBuild ":
                        if (pvb.IsOpen(false)) {
                            // Only exactly three arguments run the command; two or four, for
                            // example, print the yellow multi-line message instead.
                            if (cmdValues.Length == 3) {
                                pvb.ExecuteCommand(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "cancel debug TP");
                            } else {
                                MSG.AffMultiple("cinclodes", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        } else {
                            GestionnaireProcedures.GenericProcedure3();
                            return false;
                        }
                    case "forest":
                    case "(":
                    case "picto":
                    case "petrochimical":
                    case "scanPasses":
                        // Unlike every other group, this one calls IsOpen with true, and it needs
                        // exactly eight arguments before submitting a bipolarCrd value.
                        if (pvb.IsOpen(true)) {
                            if (cmdValues.Length == 8) {
                                pvb.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "isIndispoFactoryScanners");
                            } else {
                                MSG.Aff("_Config", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return true;
                        } else {
                            GestionnaireProcedures.GenericProcedure2();
                            return false;
                        }
                    case "TriggerNoResult set to FALSE":
                    case " not active in hierarchy":
                    case "es":
                    case "diaryfranz":
                    case "TLI":
                        // Exactly one argument submits a seaVehicle value; both the open-window
                        // and closed-window paths of this group return true.
                        if (pvb.IsOpen(false)) {
                            if (cmdValues.Length == 1) {
                                pvb.SubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "restart error ? aelita should be virted");
                            } else {
                                MSG.Aff("tryopenNS for", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return true;
                        } else {
                            GestionnaireProcedures.GenericProcedure4();
                            return true;
                        }
                    case "IntroVideoScene":
                    case "recomp":
                    case "tour":
                    case "compilationFailed":
                    case "incorrectValue":
                    case "open":
                        // Submits the same seaVehicle kind as the previous group but needs eight
                        // arguments. A mismatch prints in red, and every outcome here returns
                        // false.
                        if (pvb.IsOpen(false)) {
                            if (cmdValues.Length == 8) {
                                pvb.SubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "goshawk");
                            } else {
                                MSG.AffMultiple("ResourcesLoadReplacement_DB couldn't find ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        } else {
                            GestionnaireProcedures.OpenOncePerVersion();
                            return false;
                        }
                    case "[X]":
                    case "aidezmoi":
                    case "{0:0000}":
                    case "virtuel":
                    case "CLICK actionType - 1 - ":
                    case "normal":
                    case "realGuide of ":
                    case "skidModules":
                        if (pvb.IsOpen(false)) {
                            // The argument count and cutValeur1 are logged before the count is
                            // checked, so the log line appears even when the count is not six.
                            Debug.Log("rennes" + cmdValues.Length.ToString() + "ConsoleCodeAnm" + cutValeur1);
                            if (cmdValues.Length == 6) {
                                pvb.ApplyValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "scanner");
                            } else {
                                MSG.AffMultiple(" to ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        } else {
                            GestionnaireProcedures.GenericProcedure3();
                            return false;
                        }
                    case "ta":
                    case " target ":
                    case "head":
                    case "baseCollider not found for ":
                    case "non affichage - aucune fenêtre d'anomalie libre trouvée":
                    case "PRE_LOAD - List GameplayAlertList":
                    case "fermetureIndispo":
                    case "mainAxis":
                    case "table":
                    case " that is higher than lineCount: ":
                    case "sabrewing":
                        // This is the only group that forwards cutValeur2, and it needs exactly
                        // two arguments; a closed window returns true here while the open path
                        // returns false.
                        if (pvb.IsOpen(false)) {
                            if (cmdValues.Length == 2) {
                                Debug.Log("\n" + cutValeur1 + " - call CD SwitchProgram " + cutValeur2);
                                pvb.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            } else {
                                MSG.AffMultiple("container has more than 1 children!", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        } else {
                            GestionnaireProcedures.ChatOpenIndispo();
                            return true;
                        }
                }
            }
            // Either literal first word reaches this second path, including after a buildable
            // match above found no case for cutValeur0.
            if (cutDebut == "ultrascan" || cutDebut == "{0:000}") {
                // A registered lock constant blocks the command with a thought bubble and true,
                // before the zero-argument toggle is considered.
                if (StoryConstantList.GetValue(StoryConstantType.connexionLyokoLocked).IsRegistered()) {
                    BubbleThoughtManager.SendBubbleThought(BubbleT.sad, "reseau", "b");
                    return true;
                }
                // With no arguments the builder opens or closes itself, so the open-window check
                // below applies only when arguments are present.
                if (cmdValues.Length == 0) {
                    pvb.ExecuteOrClose();
                    return false;
                }
                if (!pvb.IsOpen(false)) {
                    GestionnaireProcedures.ChatOpenIndispo();
                    return false;
                }
                // OnCmd_MinMax gets first pick of the subcommand, and when it reports handling it
                // nothing else runs.
                if (pvb.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return false;
                }
                // Only single-argument commands reach this switch; two or more arguments that
                // OnCmd_MinMax does not take fall out to the final false.
                if (cmdValues.Length == 1) {
                    Debug.Log(") ( portes de ");
                    switch (cutValeur0) {
                        case "petronia":
                        case "noName":
                        case "to ":
                        case "_RECYCLABLE":
                        case "aelita":
                            {
                                pvb.RestoreBuildParameters();
                                return true;
                            }
                        case "OnSceneLoaded: ":
                        case "unknownIdentifier":
                            {
                                // The maze's translated name is the target for both calls.
                                // latestBuildModified is read after ApplyValue, so it reflects
                                // whatever state that call leaves.
                                pvb.ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, "onSkidDemater: devirtualize LW that are on replikas or network", "TransferAdriftToReconZone");
                                if (pvb.latestBuildModified == VarG.garageSkid)
                                {
                                    pvb.ExecuteCommand(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "unknowncommand");
                                }
                                return false;
                            }
                        case " / groundDistance ":
                        case "_DissolveShadows":
                        case " - ":
                        case "EnableMaze":
                            {
                                pvb.ExecuteCommand();
                                return false;
                            }
                        case "tutoTitle":
                            {
                                pvb.OnCmd_LastClosedOrDstNS();
                                return true;
                            }
                        case "ice":
                            {
                                pvb.OnCmd_Stop();
                                return false;
                            }
                        case "_Interpolation":
                            {
                                pvb.OnCmd_Exe();
                                return false;
                            }
                        // Any other single argument is treated as a value: one literal word is
                        // ignored outright, and the rest are split by their content.
                        default:
                            {
                                if (cutValeur0 == "dnaExchangeLimit")
                                {
                                    return false;
                                }
                                // A value that contains three dots and no newline is sent as a
                                // skidbladnir command. For example, "a...b" is executed, while
                                // "a...\nb" or "abc" is set as an energy value instead.
                                if (cutValeur0.Contains("...") && (!cutValeur0.Contains("\nbuildCode: ")) && (!cutValeur0.Contains("\n")))
                                {
                                    pvb.ExecuteCommand(cutValeur0, VirtualBuildValue.skidbladnirCommand, "ça devrait être appellé uniquement par le fictionalTime que l'on change", "transporteurDotToCarthage");
                                }
                                else
                                {
                                    pvb.SetValue(cutValeur0, VirtualBuildValue.energy, "Unity", "megatank");
                                }
                                return false;
                            }
                    }
                }
            }
            // Reached when cutDebut is neither a buildable with a handled subcommand nor one of
            // the two fixed words, or when the second path received two or more arguments.
            return false;
        }
    }
}
