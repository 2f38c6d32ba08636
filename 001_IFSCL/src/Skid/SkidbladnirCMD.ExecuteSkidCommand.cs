/*
 * Handles one split console command for the Skidbladnir vessel and reports the outcome as a bool.
 * It runs only while the supercalculator or a branched lap is in use, and only if the Skid control
 * program is installed. The first token chooses between two branches. One branch drives the Skid
 * translator program: window toggling, calling out warriors, syncing and unsyncing. The other
 * drives the ship itself through the control and docking programs and VarG.skidbladnir: windows,
 * modules, materialization, autopilot, heading, speed, docking, currents and travel targets. The
 * number of values in cmdValues picks the sub-case, and cutValeur0 and cutValeur1 are read as the
 * first and second values.
 */
using UnityEngine;
using System;
using UnityEngine.Rendering;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cutValeurX1 is trusted only where cutValeur1_isINT is checked first. Each return inside
        /// a case ends the whole command, so a case that matches never falls through to a later
        /// check.
        /// </summary>
        public static bool ExecuteSkidCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Outside the supercalculator or a branched lap, the command is accepted here and
            // nothing else runs.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }

            // The installed check is made on the sc OS program even for the translator branch,
            // which then works on the program of the current OS.
            if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidControl>(OSTarget.sc).installed)
            {
                return false;
            }

            // Dispatch on the command word; any word not listed reaches the default and returns
            // false.
            switch (cutDebut)
            {
                case "Skid":
                case "Food":
                    // SKID TRANSLATOR STYLE
                    IFSCL.Programs.PrgSkidTrans scP = ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidTrans>(OSTarget.current);

                    // OnCmd_MinMax gets first chance at the first value. When it reports the
                    // command as consumed, none of the translator logic below runs.
                    if (scP.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }

                    // With no values, the bare command toggles the translator window and does
                    // nothing more.
                    if (cmdValues.Length == 0)
                    {
                        scP.ExecuteOrClose();
                        return true;
                    }

                    // While the translator window is closed, any value just shows the CC menu, so
                    // a closed window never reaches the mission or warrior checks.
                    if (!scP.IsOpen(false))
                    {
                        GestionnaireProcedures.AfficherMenuCC();
                        return true;
                    }

                    // Every warrior or keyword action below needs a started mission. Before that,
                    // the command is rejected with a red message.
                    if (!MissionManager.started)
                    {
                        MSG.Aff_OnCurrent("marabounta", MSGcolor.red);
                        return false;
                    }

                    if (cmdValues.Length == 1)
                    {
                        // A single value naming a known warrior, Frank or Jeremie is handled here.
                        // Every other single value goes to the keyword switch.
                        if (LyokoGuerrier.IsKnownOrFrankOrJeremie(cutValeur0))
                        {
                            // All four conditions must hold: the warrior is known from the sc, is
                            // available in the game, and is neither Jeremie nor Taldalor. Failing
                            // any one of them gives the orange message below.
                            if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetGuyIdByAlias(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetGuyIdByName(cutValeur0) != VarG.taldalor)
                            {
                                // The translator mode picks the result. The nothing mode only
                                // prints a sentence. A fully digitalized warrior gets a direct
                                // call-out. Anyone else gets a recon call-out plus a red message
                                // naming them.
                                if (scP.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
                                {
                                    scP.AffSentence("UTF-8", MSGcolor.white);
                                }
                                else if (scP.IsFullyDigitalized(LyokoGuerrier.GetByName(cutValeur0)))
                                {
                                    scP.CallOut(LyokoGuerrier.GetGuyIdByName(cutValeur0));
                                    // The sentence template has its placeholder replaced by the
                                    // warrior's translated name before it is shown.
                                    scP.AffMultiple(MSG.GetSentence("jeremy").Replace("_EmissionColor", LyokoGuerrier.GetGuyIdByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                }
                                else
                                {
                                    scP.CallOutForRecon(LyokoGuerrier.GetGuyIdByAlias(cutValeur0));
                                    scP.AffMultiple(MSG.GetSentence("reconDataRequired").Replace("meduse", LyokoGuerrier.GetGuyIdByName(cutValeur0).nomTraduit), MSGcolor.red);
                                }

                                return true;
                            }
                            else
                            {
                                // Reached when the value names a warrior who fails one of the four
                                // conditions above.
                                MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;
                            }
                        }

                        // Single values that are not warrior names are matched against fixed
                        // keywords. Each group maps to one translator action.
                        switch (cutValeur0)
                        {
                            case " desaffichageMenu ":
                            case "enteringCorePassage on a replika that isn't carthage type":
                                // The Lyoko menu needs an active translator mode. In the nothing
                                // mode only a red sentence is shown.
                                if (scP.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
                                {
                                    scP.AffSentence("dLight_dusk", MSGcolor.red);
                                }
                                else
                                {
                                    scP.DisplayLyokoMenu();
                                }
                                return true;
                            case "TAG_aerianPaths All SURVOL Graphs":
                                // Translation is refused while the mode is embarquement, which the
                                // sync case below sets.
                                if (scP.skidTransMode == IFSCL.Programs.SkidTransMode.embarquement)
                                {
                                    scP.AffSentence("Fx_Supersmoke_Prefab", MSGcolor.green);
                                }
                                else
                                {
                                    scP.Translate();
                                }
                                return false;
                            // This keyword runs the translator's execute step directly, with no
                            // mode or location check.
                            case "[^\\u0009\\u000A\\u000D\\u0020-\\u007E]":
                                scP.OnCmd_Exe();
                                return true;
                            case "rmap onZoomCompleted":
                            case "lineConnector_":
                            case "KRAKOWSKI":
                            case " no costume has been found, fallback on template":
                                Debug.Log("syncing");
                                // Switches the translator to embarquement. After that, the
                                // translation keyword above is refused until the mode changes.
                                scP.Sync(IFSCL.Programs.SkidTransMode.embarquement, true);
                                return false;
                            case "toulon":
                            case "continuum_ost_a_working_time_machine":
                            case "TEMP":
                            case " ":
                                // Syncs to the doru mode with no Replika check, unlike the candt
                                // sync below.
                                scP.Sync(IFSCL.Programs.SkidTransMode.doru, true);
                                return true;
                            case "supersonarSetToX":
                            case "accessDenied":
                            case "No implementation of CryptoCancelled on: ":
                            case "leadType ":
                                // The candt sync is allowed only while the Skidbladnir is inside a
                                // Replika. Elsewhere an anomaly message is composed.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    scP.Sync(IFSCL.Programs.SkidTransMode.candt, false);
                                }
                                else
                                {
                                    scP.CompositeAnomaly(AnomalyString.syncOutsideReplika);
                                }

                                return false;
                            case "ZoomedMode":
                            case "cameras":
                            case "ok":
                            case "END SLOW UPDATE CC":
                            case "specialAttack_name":
                                // Unsyncing follows the same Replika rule as syncing, using the
                                // unsync anomaly string when outside one.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    scP.UnSync(IFSCL.Programs.SkidTransMode.detranslation, true);
                                }
                                else
                                {
                                    scP.CompositeAnomaly(AnomalyString.unsyncOutsideReplika);
                                }

                                return true;
                            default:
                                // Any other single value prints a grey message and still returns
                                // true.
                                MSG.Aff("HoldingCase", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                        }
                    }

                    // Two or more values with an open window and a started mission end here with
                    // no action.
                    return true;
                // The ship-control branch is shared by both command words.
                case "Sequences/WakeUpSequence":
                case "navskidS":
                    // With no values, the command toggles the control window. When it is closed,
                    // the ship's build status decides what opens or which anomaly is reported.
                    if (cmdValues.Length == 0)
                    {
                        if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().IsOpen(false))
                        {
                            // For inDestruction, the control window opens together with the
                            // docking menu when the graph allows it. Otherwise the anomaly depends
                            // on whether the last registered sector's supercalculator is a
                            // Replika.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
                            {
                                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.IsWindowOpenable())
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().OpenDockingMenu();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery(" called over another one - KILL CURRENT");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("virtualBuilder_Ready");
                                }
                            }
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // For inCreation, only the docking field program is toggled. When
                                // docking cannot open, the anomaly depends on whether the sector's
                                // supercalculator is virtualized.
                                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.IsDockingOpenable())
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsVirtualized())
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("sps_dnaPortrait_");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("MONTE SUR");
                                }
                            }
                            else
                            {
                                // Any other status shows only the translated word for the ship.
                                MSG.AffMultiple(MSG.GetWord("skid"), OSTarget.current, MSGcolor.blue);
                            }

                            return false;
                        }

                        // When the control window is already open, the bare command closes both it
                        // and the docking field window.
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CloseWin(true);
                        ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().CloseWin(true);
                        return false;
                    }

                    if (cmdValues.Length >= 2)
                    {
                        // A first value naming a module by name or shortcut takes precedence over
                        // every count-based case. The module is called only when exactly eight
                        // values are given; any other count skips the later checks and returns
                        // false at the end.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule m = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                            if (cmdValues.Length == 8)
                            {
                                SkidPanelManager.instance.CallModule(m);
                            }
                        }
                        else if (cmdValues.Length == 4)
                        {
                            // With four values, actions need the ship materialized. When it is
                            // not, the command returns false without a message.
                            if (VarG.skidbladnir.GetVirtualBuildStatus() == VirtualBuildStatus.materialized)
                            {
                                // An lgTransition of 0 is required before materializing or
                                // dematerializing. While a transition is underway, a blue message
                                // is shown instead.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == 0)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDifference":
                                            // Dematerialization is tagged with the RTTP origin
                                            // type.
                                            VarG.skidbladnir.Dematerialize(IFSCL.VirtualWorld.DematerOriginType.RTTP);
                                            return false;
                                        case "":
                                            VarG.skidbladnir.Materialize();
                                            return true;
                                        default:
                                            return false;
                                    }
                                }

                                MSG.AffMultiple(MSG.GetWord("Memory") + "frontiere" + MSG.GetWord(""), OSTarget.sc, MSGcolor.blue);
                                return true;
                            }

                            return false;
                        }
                        else if (cmdValues.Length == 2)
                        {
                            // The two-value commands below need both the inUnderProtection build
                            // status and the Cruize power state. When either fails, control skips
                            // to the structure check after this block.
                            if (VarG.skidbladnir.GetVirtualBuildStatus() == VirtualBuildStatus.inUnderProtection && VarG.skidbladnir.rawPowerState == RawPowerState.Cruize)
                            {
                                // These autopilot checks run before the empty-first-value block,
                                // so an empty first value paired with these second values is
                                // claimed here. Autopilot is switched on only when it is off and
                                // CanUseAutoPilot allows it.
                                if ((cutValeur0 == "controle" || cutValeur0 == "") && cutValeur1 == "ACCESS")
                                {
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (!VarG.skidbladnir.CanUseAutoPilot())
                                        {
                                            MSG.AffSentence("3", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        }
                                        else
                                        {
                                            Skidbladnir.instance.SetAutoPilot(true);
                                        }
                                    }

                                    return false;
                                }

                                if ((cutValeur0 == "blue" || cutValeur0 == "") && cutValeur1 == "$presetDefault")
                                {
                                    // Stopping is requested only while autopilot is on, and the
                                    // command returns true either way.
                                    if (VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.StopAutoPilot(true);
                                    }

                                    return true;
                                }

                                // Setting a heading needs an integer second value, no battle in
                                // progress or starting, and a driver aboard.
                                if (cutValeur0 == " | futureOnly = " && cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("forest", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        return false;
                                    }

                                    // Only 16 to 21 inclusive is accepted. For example, 15 or 22
                                    // prints a yellow message, while 18 is passed to SetCapTarget.
                                    if (cutValeurX1 < 16 || cutValeurX1 > 21)
                                    {
                                        MSG.AffMultiple(MSG.GetWord("_EmissionColor"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    }
                                    else
                                    {
                                        VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
                                    }

                                    return true;
                                }

                                if (cutValeur0 == "lyoko" && cutValeur1_isINT)
                                {
                                    // Speed changes are blocked under the same battle and driver
                                    // conditions as the heading.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("xanafied", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }

                                    // The integer is scaled so that 1855 maps to
                                    // SkidTurbohelix.maxTargetSpeed. For example, 927 gives about
                                    // 0.4997 of the maximum, and 0 gives zero speed.
                                    VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1855f * SkidTurbohelix.maxTargetSpeed, false, true);
                                    return true;
                                }

                                // An empty first value selects a manoeuvre named by the second
                                // value, blocked during any battle.
                                if (cutValeur0 == "")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff("common", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                        return false;
                                    }

                                    // Docking and undocking are checked before the driver test, so
                                    // they work with no driver aboard. A failed attempt prints a
                                    // message.
                                    switch (cutValeur1)
                                    {
                                        case "":
                                        case "transfimpo":
                                        case "Camera.Render":
                                            if (!VarG.skidbladnir.TryDock())
                                            {
                                                MSG.Aff("line with NoIssue ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            }
                                            return true;
                                        case "scCircuit":
                                        case "Platform":
                                        case "navskid":
                                            if (!VarG.skidbladnir.UnDock(false, true, false, false))
                                            {
                                                MSG.Aff("ą", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            }
                                            return false;
                                    }

                                    // The current, alignment and dive manoeuvres below all need a
                                    // driver.
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("Category", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                        return true;
                                    }

                                    // Each Try call reports failure with a message. Unknown second
                                    // values return true silently.
                                    switch (cutValeur1)
                                    {
                                        case "taldalor":
                                        case "</color>":
                                            if (!VarG.skidbladnir.TryEnterCurrent())
                                            {
                                                MSG.Aff("HIDE : ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            }
                                            return false;
                                        case "/":
                                        case "Cutscene // there's a fadeMarker on ":
                                            if (!VarG.skidbladnir.TryLeaveCurrent())
                                            {
                                                MSG.Aff("PlayerModele", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            }
                                            return true;
                                        case "BattleGuide recyclable":
                                        case "":
                                            if (!VarG.skidbladnir.TryAlignCurrent())
                                            {
                                                MSG.Aff("picathartes", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            }
                                            return true;
                                        case "clone":
                                        case "X":
                                            if (!VarG.skidbladnir.TryDive())
                                            {
                                                MSG.Aff("_EmissionColor", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            }
                                            return false;
                                        default:
                                            return true;
                                    }
                                }

                                // Apart from the empty value handled above, only this one first
                                // value leads on to the travel commands. Every other first value
                                // returns false.
                                if (cutValeur0 != "realXanaAI : setAction ")
                                {
                                    return false;
                                }

                                // Travel is blocked during battle or without a driver.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                {
                                    MSG.Aff("_Interpolation", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    return false;
                                }

                                Debug.Log("totalSave");

                                // An integer second value is taken as a tower number for
                                // TryGoToTower.
                                if (cutValeur1_isINT)
                                {
                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                    {
                                        MSG.AffSentence("_Interpolation", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                    }
                                    return false;
                                }

                                // A second value naming a territory on the Lyoko supercalculator
                                // sets a course. Carthage routes through the passage and any other
                                // territory through its tunnel.
                                if (IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).GetSuperCalculator() == VarG.scLyoko)
                                {
                                    if (IFSCL.VirtualWorld.Territoire.FindByName(cutValeur1) == VarG.carthage)
                                    {
                                        VarG.skidbladnir.TryGoToPassage();
                                    }
                                    else
                                    {
                                        VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
                                    }
                                    return false;
                                }

                                // The remaining names map to the garage, the passage or home.
                                // Unknown names return false.
                                switch (cutValeur1)
                                {
                                    case "IsItemInstance ":
                                        VarG.skidbladnir.TryGoToGarage();
                                        return false;
                                    case "keyboardInput_Up":
                                    case "STOPLOOK - cannot find lookActor: ":
                                        VarG.skidbladnir.TryGoToPassage();
                                        return true;
                                    case "undefined":
                                    case "saveInfo":
                                        VarG.skidbladnir.TryGoToHome();
                                        return true;
                                    default:
                                        return false;
                                }
                            }

                            // Reached by two-value commands when the protection and cruise
                            // conditions fail. These first values forward the second value to the
                            // virtual builder as a structure setting, passing the command word as
                            // well.
                            if (cutValeur0 == "lyokog" || cutValeur0 == "ę")
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().SetValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "skidSetCap");
                                return true;
                            }

                            // Any other two-value command outside protection or cruise returns
                            // true without acting.
                            return true;
                        }
                    }

                    // Reached by one value, by three or more values other than four, and by a
                    // module name given with a count other than eight.
                    return false;
                default:
                    // Unrecognized command words are reported as not handled.
                    return false;
            }
        }
    }
}
