/*
 * Routes a console command to the virtual builder program, acting only while the virtual computer
 * OS is in use and the builder is installed. When the first token names a known VirtualBuild, the
 * second token picks a group of case labels. Each group either passes a value to the open builder,
 * once the token count matches that group's count, or opens a matching helper procedure when the
 * builder is closed. Otherwise, an empty first token or one specific first token reaches the
 * builder's own subcommands. The builder instance is fetched through ProgramsF.GetA_SC each time
 * it is needed.
 */
using System;
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Reads only cmdValues, cutDebut and cutValeur0 to cutValeur2; cmdValues.Length is the
        /// token count that decides which branch runs.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any OS other than the virtual computer returns false here, before the builder is
            // looked up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_computer)
                return false;

            PrgVirtualBuilder virtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();

            // A builder that is not installed ends handling with true and no message or action.
            if (!virtualBuilder.installed)
                return true;

            // Build-specific commands: cutDebut must resolve to a VirtualBuild. A cutValeur0 that
            // matches no case leaves the switch and continues to the generic checks below.
            if (VirtualBuild.GetByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                // Every group below returns in both branches, so the cases never fall through into
                // the code after the switch.
                switch (cutValeur0)
                {
                    case "TowerInterface":
                    case "carthage countdown to reopen ADDED":
                    case "FutureCity":
                        // This group only toggles: it closes an open builder or opens the virtual
                        // tower procedure, without checking the token count.
                        if (virtualBuilder.IsOpen())
                            virtualBuilder.CloseWin();
                        else
                            GestionnaireProcedures.OpenVirtualTower();

                        return true;

                    case "cinemorphique_THE_BOMBASTIC_TALE_OF_IFSCL":
                    case "notResponding":
                    case "FlagSprite assets failed to load.":
                    case "SimpleTeleportTrigger OnTriggerEnter: ":
                        // This group tests IsOpen(true) rather than IsOpen(). Only a command of
                        // exactly 8 tokens submits cutValeur1 as bipolarCrd; any other count
                        // prints the grey multi-line message.
                        if (virtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 8)
                                virtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "annexeCarteOpen");
                            else
                                MSG.AffMultiple("revirtfront", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                            return false;
                        }
                        else
                        { 
                            GestionnaireProcedures.Open_FrontDoorBuildHelper();
                            return false;
                        }

                    case "dna_Repaired":
                    case "memoryBrainGaugeFill":
                    case "osToolbarScaleUp":
                    case "":
                    case "impoVirtInProgress":
                        if (virtualBuilder.IsOpen())
                        {
                            // Uses TrySubmitValue rather than SubmitValue for wayTowerAccess, and
                            // requires exactly 2 tokens; a wrong count prints a red message.
                            if (cmdValues.Length == 2)
                                virtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "virtualmap");
                            else
                                MSG.Aff("DisplayFooter", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.Open_TowerAccessBuildHelper();
                            return false;
                        }

                    case "netcontrolSlowdownStarted":
                    case "loading Scenes/":
                    case "bleu":
                    case "cannot yet move, already isMoving true for ":
                        if (virtualBuilder.IsOpen())
                        {
                            // Exactly 5 tokens submit cutValeur1 as seaVehicle; when the builder
                            // is closed, the sea helper opens and true is returned.
                            if (cmdValues.Length == 5)
                                virtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "DisablePotentialSeaFall");
                            else
                                MSG.AffMultiple("controle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Open_SeaEnabledBuilderHelper();
                            return true;
                        }

                    case "call/+(Silent)Items>>":
                    case "reset":
                    case "notAvailableViaRemote":
                    case "Animal":
                    case "[SHORTCUT_TRIGGERHELP]":
                    case " - ":
                        if (virtualBuilder.IsOpen())
                        {
                            // Unlike the other groups, this one calls ApplyValue, writing
                            // cutValeur1 into the energy value when exactly 4 tokens are given.
                            if (cmdValues.Length == 4)
                                virtualBuilder.ApplyValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "\n#[W1]TESTING DATA*****************");
                            else
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.Open_EnergyBuildHelper();
                            return true;
                        }

                    case "\n**** AUTHORIZATION GRANTED ******* ******* *******":
                    case "decypherDiary":
                    case "error on elevator SetIsMoving ":
                    case "transBarreFill":
                    case "actionInterfaceCalled without tower ID registered":
                    case "exe":
                    case " not found":
                    case "visible":
                        if (virtualBuilder.IsOpen(true))
                        {
                            // Logs the token count and cutValeur1 before the count check, so the
                            // log appears even when the count is wrong.
                            Debug.Log("UpdateDynamicPos" + cmdValues.Length + "should be able to call spawn without seaVehicle assigned manually" + cutValeur1);

                            // Exactly 6 tokens submit cutValeur1 as seaLevel; otherwise a grey
                            // message is printed and false is returned.
                            if (cmdValues.Length == 6)
                                virtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "AstarPath not found / not yet initialized");
                            else
                                MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);

                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.OpenTest_06_22_09();
                            return true;
                        }

                    case "TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active":
                    case "cannot continue route to tower - it is not accessible anymore, back to origin":
                    case "scstatus":
                    case "puzzleHook_":
                    case "isIndispo":
                    case "devirtStep1 ":
                    case "fadeEnd= ":
                    case "rhea":
                    case " : OnOpenDoorEnded":
                    case "Fx_TowerAttacked_Prefab":
                        if (virtualBuilder.IsOpen())
                        {
                            // The only group that forwards two arguments: with 4 tokens, both
                            // cutValeur1 and cutValeur2 go to SetValue for buildCode.
                            if (cmdValues.Length == 4)
                            {
                                Debug.Log("desert" + cutValeur1 + "" + cutValeur2);
                                virtualBuilder.SetValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                                MSG.Aff("reorder", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.Open_BuildCodeHelper();
                            return true;
                        }
                }
            }

            // Reached when cutDebut is not a build name, or when it is one but cutValeur0 matched
            // no group. Any other cutDebut goes straight to the final return true.
            if (cutDebut == "" || cutDebut == "LOAD INTRO VIDEO SCENE")
            {
                // Once the story constant is reached, the command only queues a usage bubble and
                // returns false, whatever its arguments are.
                if (StoryConstantList.Get(StoryConstantType.virtualBuilderDisabled).IsReached())
                {
                    BubbleThoughtManager.EnqueueBubbleText(BubbleT.cmdUsage, "superscan", "ultrascan");
                    return false;
                }
                else
                {
                    // A lone command toggles the builder through ExecuteOrClose.
                    if (cmdValues.Length == 1)
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                        return false;
                    }
                    else
                    {
                        // Commands with arguments need the builder open under IsOpen(true);
                        // otherwise the future-command procedure is queued and true is returned.
                        if (!(ProgramsF.GetA_SC<PrgVirtualBuilder>()).IsOpen(true))
                        {
                            GestionnaireProcedures.EnqueueVirtualFutureCmd();
                            return true;
                        }

                        // OnCmd_MinMax sees the command first; when it returns true, no later
                        // subcommand is tried.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                            return true;

                        // Only two-token commands reach the subcommand switch; other counts fall
                        // through to the final return true.
                        if (cmdValues.Length == 2)
                        {
                            Debug.Log("onMouseOverC");

                            switch (cutValeur0)
                            {
                                case "navskidY":
                                case "affichage":
                                case "borderWarn":
                                case "eider":
                                case "no dna problem to solve for ": 
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                                    return true;

                                case ":":
                                case "-1":
                                    // Forces energy on the build named by the maze manager's
                                    // translated name. Only when the latest modified build is the
                                    // garage skid is that build's buildCode also forced from
                                    // mazeManager.buildCode.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.energy, "SkidFenleren_01", "</color>");
                                    if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().ForceValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "tentative de minimisation de la fenetre");
                                    return true;

                                case "raz navskidV":
                                case "":
                                case "ON DISABLE ":
                                case "BitmapContent/Spritesheet/sps_dnaPortrait":
                                    // Several labels share the reset handler, and true is returned
                                    // after it runs.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Reset();
                                    return true;

                                case "\nEXCHANGE = ":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                                    return true;

                                case "SetLookHeight to ":
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                    return true;

                                case "$":
                                    // The exe subcommand is the only one in this switch that
                                    // returns false.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                    return false;
                            }

                            // Any other second token except this exact string is treated as a
                            // build name. A value that contains "FxNoVirtanmEnd" but neither
                            // "kite" nor "_EmissionColor" gets ApplyValue on buildCode. Every
                            // other value, including one that contains "kite", goes to
                            // TrySubmitValue on wayTowerAccess.
                            if (cutValeur0 != " | current = ")
                            {
                                if (cutValeur0.Contains("FxNoVirtanmEnd") && !cutValeur0.Contains("kite") && !cutValeur0.Contains("_EmissionColor"))
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(cutValeur0, VirtualBuildValue.buildCode, "maze", "open");
                                else
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.wayTowerAccess, "aelitaPapers_sp", "gardien");

                                return false;
                            }
                        }
                    }                 
                }
            }

            // Default result for every path not handled above, such as a first token that is
            // neither a build name nor one of the two generic triggers.
            return true;
        }
    }
}
