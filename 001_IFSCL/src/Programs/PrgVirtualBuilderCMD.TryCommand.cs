/*
 * Routes one parsed console command to the PrgVirtualBuilder program, and only when the current
 * console OS is analogV1 and that program is installed. A command can reach the builder by two
 * routes. In the first, the leading word names a buildable object, and the sub-command word picks
 * which VirtualBuildValue kind is submitted for that object. In the second, the leading word is
 * one of two fixed literals, and the command drives the program itself: opening, closing,
 * clearing, compiling, resetting or simulating. Each path ends with a fixed true or false literal,
 * after showing a message, submitting a value or calling a program action.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{

    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues is only read for its Length, which is checked against exact argument counts.
        /// cutDebut selects the target, cutValeur0 selects the sub-command, and cutValeur1 and
        /// cutValeur2 carry the submitted values. Any command that matches neither route returns
        /// false at the end without side effects.
        /// </summary>
        public static bool TryCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // On any other OS the builder ignores the command entirely and reports true, so this
            // check must stay ahead of every program lookup.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.analogV1)
            {
                return true;
            }
            PrgVirtualBuilder a_SC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // When the program is not installed, the method also returns true without showing a
            // message.
            if (!a_SC.installed)
            {
                return true;
            }
            // The cast to UnityEngine.Object uses Unity's implicit bool, so a null or destroyed
            // buildable counts as not found and skips the whole switch.
            if ((Object)VirtualBuild.GetBuildableByName(cutDebut) && cmdValues.Length >= 1)
            {
                // A sub-command that matches no case falls out of the switch to the fixed-literal
                // check below, which still compares cutDebut and not cutValeur0.
                switch (cutValeur0)
                {
                    case "adnOff":
                     case "accessibleTowerSet to ":
                     case "nameTranslation_":
                        // In this group the command only closes an open window; if the window is
                        // not open, a message is shown and the method returns false.
                        if (a_SC.IsOpen())
                        {
                            a_SC.CloseWin();
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_ouvert();
                        return false;
                    case "_Color":
                     case "font":
                     case "elevatorPasswordBox":
                     case "sps_AelitaPapers_djRelax":
                        if (a_SC.IsOpen())
                        {
                            // Each group below needs an exact argument count before it submits
                            // anything; any other count shows a warning through MSG.Aff with the
                            // current OS and a colour, and nothing is submitted.
                            if (cmdValues.Length == 1)
                            {
                                // A buildCode value is submitted for the named buildable, with
                                // cutValeur1 as the value.
                                a_SC.SubmitValue(cutDebut, global::VirtualBuildValue.buildCode, cutValeur1, "Update_LoopSound to OFF");
                            }
                            else
                            {
                                MSG.Aff("manholePark", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return false;
                    case "currentChapter not found whereas story is enabled":
                     case "content":
                     case "TryTowerTakeControl ":
                     case "S":
                     case "Tour : ":
                        // This group asks IsOpen with closeIfWrongFactory set. If that check
                        // fails, the method shows the wrong-factory message and returns true,
                        // unlike the groups that return false.
                        if (a_SC.IsOpen(closeIfWrongFactory: true))
                        {
                            if (cmdValues.Length == 2)
                            {
                                // This group uses TrySubmitValue, not SubmitValue, with the
                                // wayTowerRoad kind and cutValeur1.
                                a_SC.TrySubmitValue(cutDebut, global::VirtualBuildValue.wayTowerRoad, cutValeur1, "accessDenied");
                            }
                            else
                            {
                                MSG.Aff("factory", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Msg_mauvaise_usine();
                        return true;
                    case "DUILIUS":
                     case "":
                     case " error":
                     case "END\n":
                     case "Checking Appear points - none":
                        if (a_SC.IsOpen(closeIfWrongFactory: true))
                        {
                            // Six values are required here, and a successful submit returns true.
                            if (cmdValues.Length == 6)
                            {
                                a_SC.TrySubmitValue(cutDebut, global::VirtualBuildValue.seaLevel, cutValeur1, "LoadInventoryPreviews - no additionalGainItem ");
                            }
                            else
                            {
                                MSG.Aff("</img>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init();
                        return false;
                    case "tropicbird":
                     case "recompiled":
                     case " ":
                     case "no":
                        if (a_SC.IsOpen())
                        {
                            if (cmdValues.Length == 7)
                            {
                                // The seaVehicle kind is submitted only when exactly seven values
                                // were given.
                                a_SC.SubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, " from collider ");
                            }
                            else
                            {
                                MSG.Aff(" turned to XanaAI", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Msg_pas_ouvert();
                        return false;
                    case "rampant_taldalor":
                     case "imNotInFactory":
                     case "allocate":
                     case "gardien":
                     case " | menuOrigin ":
                     case "skidbladnir":
                     case "[X]":
                        if (a_SC.IsOpen())
                        {
                            // This log line has no effect on the result; the energy submit below
                            // is taken only when exactly one value is present.
                            Debug.Log((object)("_FadeCharacter" + cmdValues.Length + ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket" + cutValeur1));
                            if (cmdValues.Length == 1)
                            {
                                // SubmitEnergy is the only energy-specific call in the switch. The
                                // group returns true whether or not the window is open.
                                a_SC.SubmitEnergy(cutDebut, global::VirtualBuildValue.energy, cutValeur1, "_DissolveDistance");
                            }
                            else
                            {
                                MSG.Aff("----", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return true;
                        }
                        GestionnaireProcedures.Msg_pas_init();
                        return true;
                    case "manta":
                     case "fastdevirt":
                     case "PRE_LOAD - List BattleActions":
                     case "no sector found for randomDirectVirt of ":
                     case "III":
                     case "pt":
                     case " on ":
                     case "transfimpo":
                     case "missingNavskids":
                     case "shellNotConnected":
                     case "LWlockedInsideScRoom":
                        if (a_SC.IsOpen())
                        {
                            // The coordinate group needs six values but forwards only cutValeur1
                            // and cutValeur2 to SubmitCoordinates as the bipolarCrd pair.
                            if (cmdValues.Length == 6)
                            {
                                Debug.Log((object)("aelita" + cutValeur1 + "incorrectValue" + cutValeur2));
                                a_SC.SubmitCoordinates(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("RealWorld", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.Msg_mauvaise_usine();
                        return true;
                }
            }
            // This second route also runs after a buildable command whose sub-command matched no
            // case, but only if cutDebut equals one of these two literals.
            if (cutDebut == "CameraBrain.instance.latestCamLocation = " || cutDebut == "\ncmd: ")
            {
                // While this story constant is active, every program command is refused with a
                // thought bubble, even a bare open or close.
                if (StoryConstantList.GetConstant(StoryConstantType.prgElevatorBroken).IsActive())
                {
                    BubbleThoughtManager.Call(BubbleT.d, " GetOutTransporteur", "</color>\n");
                    return false;
                }
                // With no arguments, the command toggles the program through ExecuteOrClose
                // instead of requiring the window to be open.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                // Every argument-bearing command below needs the program window to be open.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.Msg_pas_lance();
                    return false;
                }
                // OnCmd_MinMax gets the first look at the sub-command and argument count. When it
                // reports true, the command is treated as consumed, and false is returned before
                // any other sub-command is tried.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Sub-commands are dispatched only when exactly seven values are present; any
                // other count falls through to the final false.
                if (cmdValues.Length == 7)
                {
                    Debug.Log((object)"firewood-gatherer");
                    switch (cutValeur0)
                    {
                        case "c":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
                            return true;
                        case "combine":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return false;
                        default:
                            if (cutValeur0 == "DisableFreezeTime_Start")
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                return false;
                            }
                            if (cutValeur0 == "greyedPulse")
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                return true;
                            }
                            if (cutValeur0 == "SetRealUnit " || cutValeur0 == "jeremie" || cutValeur0 == "xana_spectreAnmEnd" || cutValeur0 == " for replikaGuideObjective ")
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Clear();
                                return true;
                            }
                            if (cutValeur0 == "towerBeingActivatedByXana" || cutValeur0 == "CANVAS GROUP DIRECT-TO 0")
                            {
                                // The wayTowerRoad value is reset for the maze manager's
                                // translated name. If the last modified build is the garage skid,
                                // compared with Unity's Object equality, its bipolarCrd value is
                                // then resubmitted with the maze manager's buildCode.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerRoad);
                                if ((Object)ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == (Object)VarG.garageSkid)
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), global::VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode);
                                }
                                return true;
                            }
                            if (cutValeur0 == " / is fakeDepart: " || cutValeur0 == "_EmissionColor" || cutValeur0 == "_" || cutValeur0 == "autopilot")
                            {
                                // These four literals all lead to the same SimulateValues call.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                                return true;
                            }
                            // Only this one literal breaks out to the final false. Any other
                            // remaining sub-command is taken as a raw value and submitted below,
                            // still returning false.
                            if (cutValeur0 != "\nVIRTUAL BUILD CODE ? :.")
                            {
                                // For example, "a;b" has a semicolon but no underscore and no
                                // "Jump", so it is submitted as an energy value. "a;b_c" contains
                                // an underscore and goes through TrySubmitValue as a
                                // skidbladnirCommand value.
                                if (cutValeur0.Contains(";") && !cutValeur0.Contains("_") && !cutValeur0.Contains("Jump"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0, global::VirtualBuildValue.energy, "' without imageUI, SpriteColorShiftRadial disabled.", "MESSANA");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, global::VirtualBuildValue.skidbladnirCommand, "incorrectValue", "cannotStartSessionBcMissionWarning");
                                }
                                return false;
                            }
                            break;
                    }
                }
            }
            // Reached by unknown leading words, by the wrong argument count in the program route,
            // and by the break above.
            return false;
        }
    }

}
