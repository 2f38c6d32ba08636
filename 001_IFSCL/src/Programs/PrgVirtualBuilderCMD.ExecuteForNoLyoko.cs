/*
 * Runs a console command for the virtual builder program while the noLyoko OS is active. It does
 * nothing unless that OS is in use and the builder is installed. When the command head names a
 * buildable, the first argument picks a group, and that group submits, sets, tries or previews a
 * value, or shows a coloured message or notice, depending on whether the builder window is open
 * and how many arguments there are. Otherwise two fixed heads send their arguments to builder
 * actions such as refresh, command list, territory reset, stop, execute, or queueing or previewing
 * a value. Each branch picks its own bool result, and unhandled input returns false.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Linq;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Branches are chosen by cmdValues.Length and the text in cutDebut, cutValeur0 and
        /// cutValeur1, plus cutValeur2 in the five-argument case. Inside a group the return value
        /// does not depend on whether the builder call did anything.
        /// </summary>
        public static bool Execute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.noLyoko) return false;

            // The builder instance fetched here serves the whole first block, while the second
            // block fetches it again for each call.
            PrgVirtualBuilder a_prgVirtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // A builder that is not installed makes the command return false even when the OS
            // matches.
            if (!a_prgVirtualBuilder.installed) return false;

            // The head must resolve to a buildable and there must be at least one argument. If no
            // case matches, control falls through to the head check further down.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    case "deactivated":
                    case "' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered":
                    case "fd_securityBoot":
                        // In this group an open window is closed and true is returned. A closed
                        // window shows the program-closed notice and returns false.
                        if (a_prgVirtualBuilder.IsOpen(false))
                        {
                            a_prgVirtualBuilder.CloseWin(true);
                            return true;
                        }
                        GestionnaireProcedures.ShowProgramClosed();return false;
                    case "activity":
                    case "SupersmokeAelita":
                    case "DoFxExit":
                    case "overv: graph NOT SET!":
                        // With exactly three values the group submits a bipolarCrd value, and any
                        // other count shows an empty orange message. Both paths return false, but
                        // the not-open path returns true after the not-connected notice.
                        if (a_prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 3) a_prgVirtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, " => needs lyokoConnexion");
                            else MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                        GestionnaireProcedures.ShowNotConnected();return true;
                    case "? SWALLOWABLE BY BLASTS !!":
                    case "fx_BlipCarthageKey":
                    case "OnGameEvent CheckResolve started for ":
                    case "cg couldn't spawn":
                    case "TryUnSelect ":
                        if (a_prgVirtualBuilder.IsOpen(true))
                        {
                            // Works like the group above, but calls TrySubmitValue on the
                            // structure field and uses a red message when the count is wrong.
                            if (cmdValues.Length == 3) a_prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "accessibleTowerSet to -1");
                            else MSG.Aff("onEndDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return false;
                        }
                        GestionnaireProcedures.ShowNoEnergy();return true;
                    case ") n'est pas égales aux coordonnées Vmap (":
                    case "dd.MM.yyyy":
                    case "unload ended: ":
                    case "ALPHA":
                    case "behaviour, on scPanneauManetteCloseEnded":
                        if (a_prgVirtualBuilder.IsOpen(true))
                        {
                            // SetValue on energy needs exactly four values. An open window returns
                            // true whether or not the value was set.
                            if (cmdValues.Length == 4) a_prgVirtualBuilder.SetValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "common");
                            else MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        GestionnaireProcedures.ShowNoEnergy();return true;
                    case "energyProfile.GetCampDominant_name() ":
                    case "carthageSensorsPulseLoop":
                    case "start wrapped_up":
                    case "decryptIncomplete":
                    case "character":
                    case "off":
                        // This group checks IsOpen with false, not true, and submits a
                        // skidbladnirCommand only when there are exactly two values.
                        if (a_prgVirtualBuilder.IsOpen(false))
                        {
                            if (cmdValues.Length == 2) a_prgVirtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "carthage");
                            else MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        GestionnaireProcedures.ShowSkidUnavailable();return false;
                    case "laptop":
                    case "_ColorCurrent":
                    case "evirt":
                    case "code":
                    case "head":
                    case " not found":
                    case "activated":
                    case "objectif_BeforeBattle is empty":
                        if (a_prgVirtualBuilder.IsOpen(true))
                        {
                            // The argument count and first value are logged before the seaLevel
                            // preview, which needs three values.
                            UnityEngine.Debug.Log("skidbladnir" + cmdValues.Length + "[Titles_terminal]" + cutValeur1);
                            if (cmdValues.Length == 3) a_prgVirtualBuilder.PreviewValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "Create Atk: ");
                            else MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                        GestionnaireProcedures.ShowNotConnected();return false;
                    case "recomp":
                    case "Set LatitudeLongitude ":
                    case "notAddedToList":
                    case "fx_SelectionRmap":
                    case "overboard_alpha":
                    case "rampant":
                    case "bokmakierie":
                    case "reset":
                    case "[X]":
                    case "activation ":
                        if (a_prgVirtualBuilder.IsOpen(true))
                        {
                            // Five values are needed here. Instead of a fixed string, cutValeur2
                            // is passed as the last argument of SetValue.
                            if (cmdValues.Length == 5)
                            {
                                UnityEngine.Debug.Log("overboard" + cutValeur1 + "{0}\n{1:00}:{2:00}:{3:00}" + cutValeur2);
                                a_prgVirtualBuilder.SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else MSG.Aff("visual_notOnCarthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                        GestionnaireProcedures.ShowProgramClosed();return false;
                    }
            }

            // Only these two heads reach the subcommand handling, and only if the buildable block
            // did not return first.
            if (cutDebut == "anyActivity" || cutDebut == "ProcessFrame ")
            {
                // While the evilSkidCanAttack story constant is on, the builder is locked behind a
                // thought bubble and every subcommand is refused.
                if (StoryConstantList.Get(StoryConstantType.evilSkidCanAttack).IsOn())
                {
                    BubbleThoughtManager.Show(BubbleT.virtualBuilderLocked, "yes", "");
                    return true;
                }

                // A bare command opens or closes the builder through ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }

                // Every command that has arguments needs the builder window to be open.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.ShowBuilderNotOpen();
                    return false;
                }

                // OnCmd_MinMax gets the first argument and the count first. If it returns true,
                // the command is treated as handled and false is returned.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                // Zero-length input has already returned above, so this condition holds every time
                // execution reaches it.
                if (cmdValues.Length >= 1)
                {
                    UnityEngine.Debug.Log("hasDrainSkidAtkOnce should be false");
                    switch (cutValeur0)
                    {
                        case "START UPDATING":
                        case "obj_superc_shaft":
                        case "MainCameraPosition":
                        case "Raz program ":
                        case "_trueOrFakeBuildCode3":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RefreshBuild();
                            return false;
                        case "sps_cryptoNumbers_o":
                        case " | weather= ":
                            // A seaVehicle value is always submitted for the maze manager's build.
                            // Its build code is submitted as well only when the latest modified
                            // build is the garage skid.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaVehicle, "kestrel", "cannotSaveWhileLwInTransporter");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "ost_usine");
                            return false;
                        case "...":
                        case "choose manta_noire action after battle, savedOrder = ":
                        case " for corresponding virtualShell ":
                        case "devImpo_Info":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ShowCommands();
                            return false;
                        case "GameScene.gVirtData.territoire ==> ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetTerritory();
                            return false;
                        case "port_isTyping":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        case "JE SAIS PAS ET JSUI PAS LA":
                            // Of the named cases, only this execute path returns true.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                        default:
                            {
                                // The excluded value breaks out of the switch and ends at the
                                // final return false.
                                if (cutValeur0 != "mais on attends encore")
                                {
                                    // A first argument that contains "J" and neither excluded
                                    // substring is queued as an energy value, for example "J12".
                                    // Anything else is previewed as a wayTowerRoad with an empty
                                    // value, for example "J-0000" or "X5". Both paths return true.
                                    if (cutValeur0.Contains("J") && !cutValeur0.Contains("-0000") && !cutValeur0.Contains("toile non complétée, on n'essaie donc pas de la vider"))
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().QueueValue(cutValeur0, VirtualBuildValue.energy, "Memory.TotalReservedMemoryInBytes", "PortesPivot MC");
                                    else
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().PreviewValue(cutValeur0, VirtualBuildValue.wayTowerRoad, "", "OnWhiteScreen_4");
                                    return true;
                                }
                                break;
                            }
                    }
                }
            }

            // This line is reached when the OS and install checks pass but no group, head or
            // subcommand branch returned.
            return false;
        }
    }
}
