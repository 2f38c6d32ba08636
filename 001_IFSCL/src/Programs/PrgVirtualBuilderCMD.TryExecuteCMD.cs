/*
 * Routes one parsed console command to the virtual builder program. Commands are ignored with true
 * when the current console is not the Lyoko one, and they fail with false when the builder is not
 * installed. When the first word names an existing virtual build, the second word picks a group of
 * actions. If the builder window is open, each group writes a value into that build; otherwise it
 * hands the command to a GestionnaireProcedures handler. A second path, keyed on two fixed first
 * words, toggles, resizes or drives the builder window itself, and anything unmatched ends in
 * false.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System.Linq;
using UnityEngine;
using System;

namespace IFSCL.Programs {
    /// <summary>
    /// VBuilder_cmd
    /// </summary>
    public partial class PrgVirtualBuilderCMD {

        /// <summary>
        /// The cut strings hold words of cmdValues: cutDebut is the first word and cutValeur0 to
        /// cutValeur2 the ones after it. Only these strings and the array length decide the outcome
        /// here.
        /// </summary>
        public static bool TryExecuteCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3) {
            // This check comes before the installation test, so on any other console the method
            // reports true even if the builder was never installed.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko) {
                return true;
            }
            // The builder instance fetched here serves the whole first switch; the later
            // window-command path fetches it again at each use.
            var vbuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!vbuilder.installed) {
                return false;
            }

            // The build lookup runs first, then the length test. A build name followed by a word
            // that matches no case below leaves the switch silently and falls through to the
            // first-word checks further down.
            if (VirtualBuild.GetByName(cutDebut) != null && cmdValues.Length >= 1) {
                // commands sorted by cutValeur0
                switch (cutValeur0) {
                    #region cacique
                    case "cacique":
                    case "succeded":
                    case "cannotSaveWhileLwFalling": {
                            // With the window open, these words close it with CloseWin(false) and
                            // return true. With the window shut there is nothing to close, so a
                            // not-initialised message is shown and false is returned.
                            if (vbuilder.IsOpen(true)) {
                                vbuilder.CloseWin(false);
                                return true;
                            }
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return false;
                        }
                    #endregion
                    #region VB_ACTION_BUILD
                    case "(virtual_tower)\n":
                    case "ccs.spawned ":
                    case "Fx_TowerAnalyzedOn_Prefab":
                    case "\n": {
                            if (vbuilder.IsOpen(true)) {
                                // Each group insists on an exact word count (6, 5, 7, 3, 3 or 4).
                                // Any other count only prints a message, and the open-branch
                                // return value is kept either way.
                                if (cmdValues.Length == 6) {
                                    // For example, a six-word command whose first word names a
                                    // build and whose second word is one of this group's labels
                                    // writes cutValeur1 into that build's buildCode slot.
                                    vbuilder.VBITZ_writeAssignVal(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "manta");
                                } else {
                                    MSG.AffMultiple(" CANCELLED because chances are too low", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                return false;
                            }

                            // redirect to the appropriate procedure
                            GestionnaireProcedures.ProcessVBuilderBuildCommand();
                            return true;
                        }
                    #endregion
                    #region VB_ACTION_SCORE
                    case "no enough methods (":
                    case "frp: ":
                    case "lyokog":
                    case "self_start":
                    case "currentMainBlockLine_listID ": {
                            // Unlike the other groups, this one passes false to IsOpen.
                            if (vbuilder.IsOpen(false)) {
                                if (cmdValues.Length == 5) {
                                    // Five words are needed: the rate goes to the bipolarCrd slot
                                    // of the named build, taken from cutValeur1.
                                    vbuilder.VBITZ_writeRate(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "incorrectValue");
                                } else {
                                    MSG.AffMultiple("parula", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                return false;
                            }

                            GestionnaireProcedures.ProcessVBuilderScoreCommand();
                            return true;
                        }
                    #endregion
                    #region VB_ACTION_ALERT
                    case "Failed to load necessary files, SpriteColorDissolve disabled.":
                    case "shortcut12":
                    case "bare-eye":
                    case "navskidS":
                    case "Hyperscan3D_Rot": {
                            if (vbuilder.IsOpen(true)) {
                                if (cmdValues.Length == 7) {
                                    // Seven words are needed: cutValeur1 is assigned to the
                                    // wayTowerAccess slot of the build named by cutDebut.
                                    vbuilder.VBITZ_writeAssignVal(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "StandingTrapWall");
                                } else {
                                    MSG.AffMultiple("\nenergy alloc.: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                }
                                return true;
                            }

                            GestionnaireProcedures.ProcessVBuilderAlertCommand();
                            // Closed-window alert commands go to the alert procedure but still
                            // return false.
                            return false;
                        }
                    #endregion
                    #region VB_ACTION_LESSALERT
                    case " (inNavskid!)":
                    case " ":
                    case "alertDESCR_":
                    case "aelita":
                    case "pl"
                        : {
                            if (vbuilder.IsOpen(true)) {
                                if (cmdValues.Length == 3) {
                                    // cutValeur1 becomes the seaLevel value of the named build,
                                    // and only three-word commands reach this call.
                                    vbuilder.VBITZ_writeValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "cannotBeScanned");
                                } else {
                                    MSG.AffMultiple(": ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                }
                                return false;
                            }

                            GestionnaireProcedures.ProcessVBuilderlessAlertCommand();
                            return false;
                        }
                    #endregion
                    #region VB_ACTION_STRUCTURE
                    case "activated":
                    case "is sliding down a":
                    case "<line-indent=29>":
                    case " _playable in linkedPlayables not assigned":
                    case "LINE Cible is Lost":
                    case "OnBootUpSequence coupée en cours de route":
                    case "ZETA":
                    case "/": {
                            if (vbuilder.IsOpen(true)) {
                                // Logs the word count and the first argument before the length
                                // check, so rejected structure commands are logged too.
                                UnityEngine.Debug.Log("carthage" + cmdValues.Length.ToString() + "sparrowhawk" + cutValeur1);
                                // A length of 3 means one word follows the subcommand, and that
                                // word is passed as cutValeur1.
                                if (cmdValues.Length == 3) {
                                    vbuilder.VBITZ_writeStructure(cutDebut, VirtualBuildValue.structure, cutValeur1, "\nend type virtual_structure");
                                } else {
                                    MSG.AffMultiple(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return false;
                            }

                            GestionnaireProcedures.ProcessVBuilderStructureCommand();
                            return true;
                        }
                    #endregion
                    #region VB_ACTION_CORRUPT
                    case "<size=80%>":
                    case "QA-cd-fd":
                    case "\n[**]":
                    case "CallVideo":
                    case "skidbladnir":
                    case "shellNotConnected":
                    case " not found":
                    case "locatorLargeBarError":
                    case "sps_AelitaPapers_france":
                    case "cd-fd":
                    case "cartescann - AffToScan for NULL LW": {
                            if (vbuilder.IsOpen(true)) {
                                // A length of 4 is required here, and cutValeur1 and
                                // cutValeur2 are handed to TrySubmitValue.
                                if (cmdValues.Length == 4) {
                                    UnityEngine.Debug.Log("classified" + cutValeur1 + "[SHORTCUT_BACKHELP]" + cutValeur2);
                                    // TrySubmitValue receives two words, cutValeur1 and
                                    // cutValeur2, so this is the only group that passes a second
                                    // argument into the build.
                                    vbuilder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                                } else {
                                    MSG.AffMultiple("CutsceneManager is already playing cutscene '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                return true;
                            }

                            GestionnaireProcedures.ProcessVBuilderCorruptCommand();
                            return true;
                        }
                        #endregion
                }
            }

            // Second path: the two first words that address the builder window itself rather than
            // a named build.
            if (cutDebut == "INITIATE SOURCECODE\n" || cutDebut == "kadikeon_btn2") {
                // While the skid-upgrading story lock is set, every form of this command is
                // refused with a thought bubble, including the plain toggle.
                if (StoryConstantList.GetConstant(StoryConstantType.skidUpgradingLock).GetValue())

                {
                    BubbleThoughtManager.Show(BubbleT.jeremie, "navskidS", "mark");
                    return false;
                }

                // toggle
                if (cmdValues.Length == 1) {
                    // no other command
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    // A lone first word with no arguments opens the builder if it is closed, or
                    // closes it if it is open.
                    return true;
                } else if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true)) {
                    // MinimizeWin and MaximizeWin
                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                        return true;
                    }

                    // Only seven-word commands reach the subcommand table. Any other length with
                    // the window open skips it and ends in the final false.
                    if (cmdValues.Length == 7) {
                        UnityEngine.Debug.Log("[C_AFRICA]");
                        switch (cutValeur0) {
                            case "storyMode":
                            case "setPilot":
                            case " isn't supported through this method":
                            case "ManageLyokoGuides_OnMazeClosing":
                            case "obj_factory": {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().HAVE_DONE_REFRESH();
                                    return false;
                                }
                            case "multiagent_onVirt":
                            case "RTCam_SkidControl": {
                                    // Refreshes the display for the maze manager's current build
                                    // under its translated name, using the seaVehicle slot.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SHOULD_TRY_DISPLAY(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaVehicle, " | futureOnly = ", "");
                                    // Only when the last modified build is the garage skid is the
                                    // maze manager's own buildCode written back into the builder
                                    // under the same name.
                                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) {
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().VBITZ_writeValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, ":00 : **************");
                                    }
                                    return true;
                                }
                            case ":":
                            case "fermetureIndispo":
                            case "dLight_nightRain":
                            case "CutsceneManager is already playing cutscene '":
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().YEAH_SAVED();
                                    return true;
                                }
                            case "lab": {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().DELETE_ITEM();
                                    return true;
                                }
                            // Stop and execute subcommands report false, although they do act on
                            // the builder.
                            case "megatank": {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                    return false;
                                }
                            case "randomVirt found after ": {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                    return false;
                                }
                        }

                        // A seven-word command whose word matches no case is treated as a value
                        // name, except the literal "<<", which falls through to the final false.
                        if (cutValeur0 != "<<") {
                            // A name containing the first marker but neither excluded marker is
                            // displayed through the bipolarCrd slot; every other name is written
                            // to wayTowerAccess.
                            if (cutValeur0.Contains("openInv") && !cutValeur0.Contains("PhoneHoverBipping") && !cutValeur0.Contains("replikaMonsterSpot")) {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SHOULD_TRY_DISPLAY(cutValeur0, VirtualBuildValue.bipolarCrd, "VirtualCom3D", "cancelled");
                            } else {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().VBITZ_writeValue(cutValeur0, VirtualBuildValue.wayTowerAccess, " : ", "implicit");
                            }
                            return true;
                        }
                    }
                } else {
                    // Any command with arguments while the window is closed only reports that the
                    // builder is not open, yet still returns true.
                    GestionnaireProcedures.Msg_VBuilderNotOpen();
                    return true;
                }
            }

            // Reached when no route above matched: an unknown first word, a window command with
            // the wrong length, or "<<".
            return false;
        }
    }
}
