/*
 * Routes one parsed console command to the virtual-builder program and returns a bool to the
 * caller. It exits early with true unless the default OS target is in use and the builder is
 * installed. Section A handles commands whose leading word names a buildable. The first argument
 * picks a group of labels; each group either acts on the builder window or starts a request
 * procedure, depending on whether the window is open, and submits a value only when the argument
 * count matches what that group expects. Section B handles the builder's own command word: a story
 * lock, open/close, MinMax, fixed subcommands, then a free-form value. Anything not handled falls
 * through to true.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Beebyte.Obfuscator;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {

        #region Public Methods

        /// <summary>
        /// cutDebut is matched against buildable names and the builder's command word, cutValeur0
        /// selects the action, cutValeur1 and cutValeur2 are the values passed on, and
        /// cmdValues.Length is the argument count that every arity check reads; every path returns
        /// true or false.
        /// </summary>
        public static bool CommandController(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any target other than default(OSTarget) ends the command here with true, before the
            // builder instance is even fetched, so all builder commands need the default target.
            if (Pupitre.GetCurrentlyUsedOS() != default(OSTarget))
            {
                return true;
            }

            // Section A uses this instance; section B fetches the instance again through
            // ProgramsF.GetA_SC at each use.
            PrgVirtualBuilder Lib = ProgramsF.GetA_SC<PrgVirtualBuilder>();


            // VALIDATE
            if (!Lib.installed)
                return true;

            //##################################################################
            //############ A # LOAD APP-CMD ... #################################
            //##################################################################
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                // Stacked labels share one body, and matching is exact string equality. If no
                // label matches, execution leaves the switch and goes on to the section B check
                // with the same cutDebut.
                switch (cutValeur0)
                {
                    case "\n**** AUTHORIZATION GRANTED ******* ******* *******":
                    case "grey":
                    case "Fx_MantaBirth_Prefab":
                        {
                            // This group passes true to IsOpen, as does the group at the
                            // "DoBlinkCartoucheRed" labels and the one that follows it; the other
                            // groups pass false, so the flag changes which window state counts as
                            // open.
                            if (Lib.IsOpen(true))
                            {
                                // An open window is closed and the command returns false; a closed
                                // one is handed to the toggle procedure and returns true, so the
                                // same command alternates between the two.
                                Lib.CloseWin(false);
                                return false;
                            }
                            else
                            {
                                GestionnaireProcedures.OnVirtualBuilderToggle();
                                return true;
                            }

                        }

                    case "init":
                    case "ejection":
                    case "OnNavskid demater":
                    case "apply change, line => ":
                        {
                            if (Lib.IsOpen(false))
                            {
                                // Only exactly two values submit a bipolar coordinate, for example
                                // a count of 3 shows the grey message instead; either way this
                                // branch returns true.
                                if (cmdValues.Length == 2)
                                    Lib.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd,
                                    cutValeur1,
                                    "SURFACE HIT POINT from Above");

                                else
                                    MSG.AffMultiple("laptopSpawnPos is NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                                return true;

                            }
                            else
                            {
                                // While the window is closed nothing is submitted; the bipolar
                                // request procedure is started and the command returns false.
                                GestionnaireProcedures.OnVirtualBuilderBipolarRequest();
                                return false;
                            }

                        }
                    case "this.transform.localPosition après disable/enables":
                    case "navskid":
                    case "obj_none":
                    case "\ninteger, parameter::chunk_size = 64! Size of each chunk":
                    case "CREATUREUNIQUE/":
                        {

                            if (Lib.IsOpen(false))
                            {
                                // This group needs exactly four values and uses TrySubmitValue4
                                // with the build-code kind; a mismatch shows an orange message,
                                // and both outcomes return false.
                                if (cmdValues.Length == 4)
                                    Lib.TrySubmitValue4(cutDebut, VirtualBuildValue.buildCode,
                                    cutValeur1, "actionAlreadyPerformed");

                                else
                                    MSG.Aff("OnWhiteScreen_1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

                                return false;

                            }
                            else
                            {
                                // A closed window starts the build-code request procedure and
                                // returns true, the opposite result from the open branch above.
                                GestionnaireProcedures.OnVirtualBuilderBuildCodeRequest();
                                return true;
                            }


                        }

                    case "Sending user report failed: {0}":
                    case "\n<line-indent=58>":
                    case "StoryDateREF assets failed to load.":
                    case "sps_AelitaPapers_carteVitale":
                    case "Grounded":
                        {
                            if (Lib.IsOpen(false))
                            {
                                // Exactly five values are needed, and this group goes through
                                // OnCmd_Load rather than a submit method; a wrong count shows a
                                // red message.
                                if (cmdValues.Length == 5)
                                    Lib.OnCmd_Load(cutDebut, VirtualBuildValue.bipolarCrd,
                                    cutValeur1, "connexionLyoko");

                                else
                                    MSG.Aff("Mouse X", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                                return true;

                            }
                            else
                            {
                                // The closed-window path starts the coordinate request procedure
                                // and, like the open path, returns true.
                                GestionnaireProcedures.OnVirtualBuilderCoordRequest();
                                return true;
                            }

                        }
                    case "DoBlinkCartoucheRed":
                    case "teamMissionPosDESCR":
                    case "pt":
                    case "Open":
                    case " has terrainSurvol component so should have the same named layer mask":
                    case "Fail to UpdateText of countdown '":
                        {
                            if (Lib.IsOpen(true))
                            {
                                // Exactly one value is needed here, and the submission goes
                                // through TrySubmitValueDirect with the tower-access kind.
                                if (cmdValues.Length == 1)
                                    Lib.TrySubmitValueDirect(cutDebut, VirtualBuildValue.wayTowerAccess,
                                     cutValeur1, "_0");

                                else
                                    MSG.AffMultiple("Camera.Render", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

                                return true;
                            }
                            else
                            {
                                // A closed window starts the sector request procedure and returns
                                // false.
                                GestionnaireProcedures.OnVirtualBuilderSectorRequest();
                                return false;
                            }

                        }
                    case "  /  ":
                    case "send":
                    case "[X]":
                    case "opened":
                    case "core":
                    case "locked":
                    case "ń":
                    case "indispo":
                        {
                            if (Lib.IsOpen(true))
                            {
                                // The count and cutValeur1 are logged before the arity check, so
                                // the log appears whether or not the submission happens; seven
                                // values are needed.
                                Debug.Log("DestinationComplete" + cmdValues.Length + "supersonar" + cutValeur1);
                                if (cmdValues.Length == 7)
                                    Lib.TrySubmitValueDirect(cutDebut, VirtualBuildValue.bipolarCrd,
                                    cutValeur1, " !");

                                else
                                    MSG.Aff("scanCamAlphaAnim", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

                                return false;
                            }
                            else
                            {
                                // A closed window starts the tile request procedure and returns
                                // true.
                                GestionnaireProcedures.OnVirtualBuilderTileRequest();
                                return true;
                            }

                        }
                    case "bernieria":
                    case "":
                    case "UpdatePlanningBars | onShow= ":
                    case "OnButtonModuleClick ":
                    case "Shrink":
                    case "isHub":
                    case "reload originSavedValue: ":
                    case ".":
                    case "Call Holovis Sequence":
                    case "skidHasNoPreviousDockedTower":
                    case "found destinationMarker ":
                        {
                            if (Lib.IsOpen(false))
                            {
                                // This group is the only one that forwards both cutValeur1 and
                                // cutValeur2, loading them as a build code when exactly one value
                                // is present.
                                if (cmdValues.Length == 1)
                                {
                                    Debug.Log(" isn't ready for transporter" + cutValeur1 + "UNKNOWN DATA" + cutValeur2);
                                    Lib.OnCmd_Load(cutDebut, VirtualBuildValue.buildCode, // buildCode
                                    cutValeur1, cutValeur2);
                                }
                                else
                                    MSG.Aff("AP_PV_AnimBitmap_32", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

                                return true;
                            }
                            else
                            {
                                // A closed window starts the value request procedure and returns
                                // false.
                                GestionnaireProcedures.OnVirtualBuilderValueRequest();
                                return false;
                            }

                        }
                }
            }

            //##################################################################
            //############ B # CLOSED APP-CMD ... ##############################
            //##################################################################
            if (cutDebut == "_RampGreenIdx" || cutDebut == "")
            {
                // The sectorLimitsLocked story constant blocks every section B command, including
                // plain open/close: a bubble thought is sent and true is returned.
                if (StoryConstantList.Get(StoryConstantType.sectorLimitsLocked).IsTrue())
                {
                    BubbleThoughtManager.Send(BubbleT.nocompil, "", "obj_none");
                    return true;
                }

                // VALIDATE : Open/Close
                if (cmdValues.Length == 0)
                {
                    // No arguments means the bare command word, which runs or closes the builder.
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                else
                {
                    // A CONDITION : !IsOpen()
                    if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                    {
                        // Arguments given while the window is closed are dropped; only the open
                        // request procedure runs.
                        GestionnaireProcedures.OnVirtualBuilderOpenRequest();
                        return true;
                    }
                    else
                    {

                        // CONDITION : VALIDATE MinMax()
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            // OnCmd_MinMax gets the first argument and the count; when it reports
                            // true the command counts as handled and nothing below runs.
                            return false;
                        }
                        else
                        {

                            // The subcommand switch and the free-form load run only with exactly
                            // two values; any other count skips to the final return true.
                            if (cmdValues.Length == 2)
                            {
                                Debug.Log("ms");
                                // Each listed subcommand calls one builder method and returns
                                // false, so the free-form handling below is never reached for
                                // these labels.
                                switch (cutValeur0)
                                {
                                    case "printcrd":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                                        return false;
                                    case " | asOpened=":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                        return false;
                                    case "<color=orange>check</color>":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                        return false;
                                    case "limpkin":
                                    case "cannotSaveWhileFdUsed":
                                    case "splash":
                                    case "tultrascan":
                                    case "\n------------":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                                        return false;
                                    case "filter":
                                    case "haut":
                                        {
                                            // The map is loaded under the maze manager's
                                            // translated name with the tower-access kind.
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_LoadMap(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess,
                                            "fullscreen", "couldn't find planningBar of _dayOfWeek");

                                            // Only when the last modified build is the garage skid
                                            // is the maze manager's build code also sent through
                                            // OnCmd_MAP.
                                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MAP(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, // buildCode
                                                VarG.scLyoko.mazeManager.buildCode, "attaque trop faible sur ");

                                            return false;
                                        }
                                    case "usemap ":
                                    case "en":
                                    case "rebootInProgress":
                                    case ".json":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Usemap();
                                        return false;

                                }

                                // VALIDATE : cmdArgs[0] != ""
                                if (cutValeur0 != "")
                                {
                                    // A value containing ">" and neither excluded substring is
                                    // submitted as a sea-vehicle value. For example, "a>b" goes to
                                    // TrySubmitValue, while "ab" has no ">" and is loaded with the
                                    // tower-access kind through OnCmd_Load.
                                    if ((cutValeur0.Contains(">") && !cutValeur0.Contains("InstallerName") && !cutValeur0.Contains("ASSIGN BINDINGS ")))
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.seaVehicle, "incorrectValue", "enterSecurityDisk");
                                    else
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Load(cutValeur0, VirtualBuildValue.wayTowerAccess,
                                        "%\n", "Task_LOAD - StoryDateREF COMPLETE: ");

                                    return false;
                                }

                            }
                        }
                    }
                }

            }

            // Reached when section A found no matching label and cutDebut is not a section B word,
            // or when section B had an argument count other than two, or an empty first argument.
            return true;
        }

        #endregion




    }
}
