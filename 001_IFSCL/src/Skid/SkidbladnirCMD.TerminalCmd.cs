/*
 * Routes Skidbladnir terminal commands through one static method, TerminalCMD, which returns a
 * bool on every path. It acts only when the SC or a branched LP is in use and the skid control
 * program is installed, then switches on the command head cutDebut. One pair of heads is handled
 * by the transfer program and continues into shared code after the switch. Another pair toggles
 * the control window, scrolls module panels and runs three-argument piloting subcommands, each
 * returning directly. The second argument is read through cutValeurX1 only after cutValeur1_isINT
 * has been checked.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;

namespace IFSCL.Skid
{
    /// <summary>
    /// Manage Skidbladnir inputs
    /// </summary>
	public partial class SkidbladnirCMD
	{
        /// <summary>
        /// Globally manage Skidbladnir UI and physical behaviour, in parallel of a lot of other scripts
        /// </summary>
        public static bool TerminalCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
            //go in SC and see if sbld is installed
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                // Both guards run before any head is inspected, so no head, including unknown
                // ones, gets past them, and each failed guard returns false.
                return false;
            }
            if (!ProgramsF.GetAByOS<PrgSkidControl>().installed)
            {
                return false;
            }
            // prog is assigned only by the first case pair, which is the only one that leaves the
            // switch with break. Every other path returns inside the switch, so the code after it
            // always sees an assigned prog.
            PrgSkidTrans prog;
            switch (cutDebut)
            {
                case " ":
                case "connectionInProgress":
                    prog = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.os3);
                    // OnCmd_MinMax gets first refusal on the first argument, given the total
                    // argument count. When it reports true, the method returns false at once and
                    // none of the shared transfer handling below runs.
                    if (prog.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    break;
                // Heads in this pair never reach the code after the switch. The zero-argument form
                // toggles the control window, and forms with arguments are split by count: 6 or
                // more, exactly 3, and everything else falling to the final return true.
                case "supersonarCardDisappear":
                case "addVFX to skinnedMesh":
                    if (cmdValues.Length == 0)
                    {
                        //toggle prog in SC
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen())
                        {
                            // Closing the control window also closes the docking field window, so
                            // this toggle shuts both.
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin();
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
                            return false;
                        }
                        else
                        {
                            // When the window is closed, the reaction depends on the Skidbladnir
                            // build status. bodyOpenedOn and inCreation each check a restart page
                            // first, then fall back to an anomaly query whose text depends on
                            // whether the last registered sector's supercomputer is a replika. Any
                            // other status only shows a red message.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.bodyOpenedOn)
                            {
                                // On the current restart page, the control program is run or
                                // closed, and then the docking field is reset to its step 0 and
                                // opened, in that order.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsOnActualRestartPage())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().SetStep0_AndOpen();
                                }
                                //in replika
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("load replika _scMorph found of name ");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("{0}: {1}%");
                                }
                            }
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // In the inCreation branch the restart-page check drives only the
                                // docking field, not the control program as in the bodyOpenedOn
                                // branch.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsNextRestartPage())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                //in replika
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SAVEGAME LOAD STARTED");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("cannotAccelerateTime");
                                }
                            }
                            //not installed -> suggest gdisp command
                            else
                            {
                                MSG.AffMultiple(MSG.GetSentence("monoscan"), OSTarget.os3, MSGcolor.red);
                            }
                        }
                        // Every zero-argument path of this pair returns true except closing an
                        // already open window, which returns false.
                        return true;
                    }
                    else
                    {
                        // With 6 or more arguments the first argument must name a module or
                        // shortcut, or the method returns false. The panel scrolls to it only at
                        // exactly 6, so 7 or more arguments with a valid module do nothing and end
                        // at the return true below.
                        if (cmdValues.Length >= 6)
                        {
                            if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                            {
                                SkidModule tmpModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                                if (cmdValues.Length == 6)
                                {
                                    SkidPanelManager.instance.ScrollToPanel(tmpModule);
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (cmdValues.Length == 3)
                        {
                            // Three-argument piloting subcommands need the ship to be both
                            // inCreation and with power received. If either is missing, only the
                            // two literals checked further below still act, and anything else ends
                            // at return true.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && (VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived))
                            {
                                // Several labels carry when guards on cutValeur1 or
                                // cutValeur1_isINT. A label whose guard fails does not match, so
                                // the value is tested against the remaining labels and otherwise
                                // drops to default, returning false.
                                switch (cutValeur0)
                                {
                                    case "This realunit is: " when cutValeur1 == "carthageCoreCardDisappear":
                                    case "" when cutValeur1 == "carthageCoreCardDisappear":
                                        // This pair only engages autopilot: if autopilot is
                                        // already on, nothing happens. Otherwise
                                        // CanEngageAutopilot decides between a warning and
                                        // ToggleAutopilot(false), and both outcomes return true.
                                        if (!VarG.skidbladnir.autopilot)
                                        {
                                            if (!VarG.skidbladnir.CanEngageAutopilot())
                                            {
                                                MSG.AffMultiple("teleport on a location called before gameScene was loaded", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            }
                                            else
                                            {
                                                Skidbladnir.instance.ToggleAutopilot(false);
                                            }
                                        }
                                        return true;
                                    case "GraphicsMemorySize" when cutValeur1 == "valuesError":
                                    case "carthage" when cutValeur1 == "valuesError":
                                        // ToggleAutopilot(true) is called only while autopilot is
                                        // on, so repeating this command does nothing further.
                                        if (VarG.skidbladnir.autopilot)
                                        {
                                            Skidbladnir.instance.ToggleAutopilot(true);
                                        }
                                        return false;
                                    case "CutsceneManager is already playing cutscene '" when cutValeur1_isINT:
                                        // The cap command needs a numeric second argument, then
                                        // rejects it during a battle, while a battle is starting,
                                        // or when there is no driver.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("_DissolveAmount", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        }
                                        else if (cutValeurX1 > -42 || cutValeurX1 < -176)
                                        {
                                            // The accepted cap range is -176 to -42 inclusive. For
                                            // example, -100 and -42 go to SetCapTarget, while -41
                                            // or -177 only show this warning.
                                            MSG.AffMultiple(MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderTextureSubtract"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
                                        }
                                        return false;
                                    case "towerNeutralDetected" when cutValeur1_isINT:
                                        // Same battle and driver gate as the cap command, with a
                                        // different message.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("found _sc to load ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        else
                                        {
                                            // The integer is scaled with 49 as full scale: 49
                                            // gives SkidTurbohelix.maxTargetSpeed and 0 gives 0.
                                            // The 49f literal forces float division, so 24 gives
                                            // about 0.49 of the maximum rather than 0.
                                            VarG.skidbladnir.turboHelix.SetHelixScanSpeed(cutValeurX1 / 49f * SkidTurbohelix.maxTargetSpeed, false, false);
                                        }
                                        return false;
                                    case "on teleport ":
                                        // Docking, repositioning and current actions are refused
                                        // only during a battle or while one starts. A missing
                                        // driver is checked later, and only for the actions under
                                        // the default label.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                        {
                                            MSG.AffSentence("tourTerritoire ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return false;
                                        }
                                        switch (cutValeur1)
                                        {
                                            case "":
                                            case "CUMAE":
                                            case "normal":
                                                // A failed TryDock shows a grey message but still
                                                // returns true, unlike the repositioning case below,
                                                // which returns false in both outcomes.
                                                if (!VarG.skidbladnir.TryDock())
                                                {
                                                    MSG.Aff("megatank", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                }
                                                return true;
                                            case " ":
                                            case "gallinule":
                                                if (!VarG.skidbladnir.TrySetRandomPosition(true, true, false, true))
                                                {
                                                    MSG.AffSentence("SetMazeMove ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                }
                                                return false;
                                            default:
                                                // Only these current-related actions require a
                                                // driver; docking and random repositioning above
                                                // work without one.
                                                if (!VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.Aff("Elevator3D.Instance.doorPressure >= 100", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    return false;
                                                }
                                                // cutValeur1 is switched on a second time, after the
                                                // driver check, to pick the current action.
                                                switch (cutValeur1)
                                                {
                                                    case "carteGraphVirt_appearDevirt":
                                                    case "submit":
                                                        if (!VarG.skidbladnir.TryEnterCurrent())
                                                        {
                                                            MSG.AffSentence("{0:00}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                        }
                                                        return true;
                                                    case "evirt":
                                                    case "megatank":
                                                        if (!VarG.skidbladnir.TryLeaveCurrent())
                                                        {
                                                            MSG.AffSentence("agenda", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                        }
                                                        return false;
                                                    case " origin = ":
                                                    case "%":
                                                        if (!VarG.skidbladnir.TryAlignCurrent())
                                                        {
                                                            MSG.Aff("</line-indent>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                        }
                                                        return true;
                                                    case "indispo":
                                                    case "skidbladnir":
                                                        if (!VarG.skidbladnir.TryDive())
                                                        {
                                                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                        }
                                                        return false;
                                                    // A second argument matching none of the labels
                                                    // still returns true, with no action or message.
                                                    default:
                                                        return true;
                                                }
                                        }
                                    // Travel requests pass the same battle and driver gate, then
                                    // try three readings of cutValeur1 in order: a tower number, a
                                    // territory name on the current SC Lyoko, then a few fixed
                                    // literals.
                                    case "meduse":
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("checkCut=true!=false", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return true;
                                        }
                                        Debug.Log("_");

                                        // A numeric second argument is always taken as a tower
                                        // index, and the name lookups below are skipped.
                                        if (cutValeur1_isINT)
                                        {
                                            if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                            {
                                                MSG.Aff("logoTerritoireWait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            }
                                            return false;
                                        }
                                        // Territory names are accepted only if the territory
                                        // belongs to the SC Lyoko in VarG.scLyoko, so names from
                                        // another supercomputer fall through to the literal switch
                                        // below.
                                        if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetScLyoko() == VarG.scLyoko)
                                        {
                                            // VarG.carthage is routed through TryGoToPassage
                                            // instead of a tunnel, and every other matching
                                            // territory goes to TryGoToTunnel. Both return true
                                            // without checking the Try result.
                                            if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                            {
                                                VarG.skidbladnir.TryGoToPassage();
                                            }
                                            else
                                            {
                                                VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
                                            }
                                            return true;
                                        }
                                        // Names that are neither numbers nor current territories
                                        // reach these literals, and anything else returns false
                                        // silently.
                                        switch (cutValeur1)
                                        {
                                            case "fenleren":
                                                VarG.skidbladnir.TZP_WaterMemorySequence();
                                                return true;
                                            case "ae.cv":
                                            case "clapsLeft":
                                                VarG.skidbladnir.TryGoToPassage();
                                                return true;
                                            case "Crypto3D":
                                            case "fr":
                                                VarG.skidbladnir.TryGoToReverie();
                                                return false;
                                            default:
                                                return false;
                                        }
                                    default:
                                        return false;
                                }
                            }
                            else if (cutValeur0 == "osToolbarScaleDown" || cutValeur0 == "RAZcombat")
                            {
                                // Outside the inCreation-with-power state, these two
                                // first-argument literals print shapes from the virtual builder,
                                // passing the head cutDebut and cutValeur1 with
                                // VirtualBuildValue.seaLevel.
                                PrgVirtualBuilder virtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                                virtualBuilder.PrintShapes(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "Fireworks");
                                return false;
                            }
                        }
                        // All remaining argument counts of this pair end here with true, as does
                        // unmatched three-argument input outside the piloting state.
                        return true;
                    }
                default:
                    // Heads not handled above return true without any action once the two guards
                    // have passed.
                    return true;
            }

            // Shared transfer handling: with no arguments, the transfer program is run or closed
            // and nothing else is checked.
            if (cmdValues.Length == 0)
            {
                prog.ExecuteOrClose();
                return true;
            }
            // Every argument form requires the transfer program to be open and then a started
            // mission, checked in that order, and each failure returns false.
            if (!prog.IsOpen())
            {
                GestionnaireProcedures.WarnProgramClosed();
                return false;
            }
            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("SetCameraType ", MSGcolor.blue);
                return false;
            }
            // Only two-argument commands are handled; any other count returns false at the end.
            if (cmdValues.Length == 2)
            {
                // A first argument that names a character toggles that character's selection.
                // Characters not known from the SC, not available in the game, or set to jeremie
                // or taldalor are refused with a message.
                if (LyokoGuerrier.Exists(cutValeur0))
                {
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                    {
                        // Crew selection is locked while the program is in embarquement mode, so
                        // the member is neither selected nor unselected then.
                        if (prog.skidTransMode == SkidTransMode.embarquement)
                        {
                            prog.AffSentence(" | onlyFromBattle = ", MSGcolor.red);
                        }
                        else if (prog.IsSelected(LyokoGuerrier.GetByName(cutValeur0)))
                        {
                            // The same command toggles: a selected member is unselected, otherwise
                            // selected, and the translated name nomTraduit is substituted into the
                            // message in both cases.
                            prog.UnSelect(LyokoGuerrier.GetByName(cutValeur0));
                            prog.AffMultiple(MSG.GetSentence("").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        else
                        {
                            prog.Select(LyokoGuerrier.GetByName(cutValeur0));
                            prog.AffMultiple(MSG.GetSentence("correction ").Replace("\ninteger ::data(chunk_size)", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        return true;
                    }
                    // Names that exist but fail any of the filters fall here and return false.
                    MSG.AffSentence("mc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
                // Arguments that are not crew names pick a transfer-mode action.
                switch (cutValeur0)
                {
                    case "indispo":
                    case "annexeCarteClose":
                        // Clearing every selection is refused in embarquement mode, matching the
                        // single-member lock above.
                        if (prog.skidTransMode == SkidTransMode.embarquement)
                        {
                            prog.AffSentence("LoadingScene", MSGcolor.red);
                        }
                        else
                        {
                            prog.UnSelectAll();
                        }
                        return false;
                    case "couldn't find enough SC":
                        // This cancels whatever transfer mode is active; only when the mode is
                        // already nothing is a message shown instead.
                        if (prog.skidTransMode != SkidTransMode.nothing)
                        {
                            prog.CancelTransMode();
                        }
                        else
                        {
                            prog.AffSentence("TryFastConnexion ", MSGcolor.green);
                        }
                        return false;
                    case "incorrectValue":
                        prog.OnCmd_Exe();
                        return false;
                    case "anomalieCALLED ":
                    case "ProcessZoomStack":
                    case "":
                    case "font":
                        Debug.Log("methodType");
                        // These labels reset the mode to nothing with true as the second argument,
                        // while embarquement below is set with false.
                        prog.SetTransMode(SkidTransMode.nothing, true);
                        return false;
                    case "mockingbird":
                    case "coquette":
                    case "couldn't find supercomputer ":
                    case "taldalor":
                        // Entering embarquement has no replika check, unlike transfert and
                        // debarquement.
                        prog.SetTransMode(SkidTransMode.embarquement, false);
                        return true;
                    case "tour":
                    case "subtitleManager error : _cineExchange is empty":
                    case "overwing":
                    case "deja":
                        // transfert is set only while the Skidbladnir is in a replika; outside
                        // one, the program raises the transfertOutsideReplika anomaly instead of
                        // setting the mode.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            prog.SetTransMode(SkidTransMode.transfert, true);
                        }
                        else
                        {
                            prog.CompositeAnomaly(AnomalyString.transfertOutsideReplika);
                        }
                        return false;
                    case "controlUp":
                    case "terrestrial":
                    case "|":
                        // Same replika rule for debarquement, with its own anomaly. This case
                        // returns true in both outcomes, where the transfert case returns false.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            prog.SetTransMode(SkidTransMode.debarquement, true);
                        }
                        else
                        {
                            prog.CompositeAnomaly(AnomalyString.debarquementOutsideReplika);
                        }
                        return true;
                    default:
                        // Unrecognised two-argument words show a grey message and return false.
                        MSG.AffSentence("totalSave", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return false;
                }
            }
            // Reached for argument counts other than 0 or 2, once the program is open and the
            // mission has started.
            return false;
        }
    }
}
