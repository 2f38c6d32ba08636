/*
 * Routes one typed console command to the Skidbladnir programs on the ulrich OS. After two gating
 * checks, the prefix in cutDebut picks one of two groups. One group drives PrgSkidTrans: it
 * toggles warriors in a transfer list and picks or confirms a transfer mode. The other drives
 * PrgSkidControl, PrgSkidDockingField and VarG.skidbladnir itself, covering window toggling,
 * dematerialising, checkup, autopilot, heading, speed, docking, navigation and a creation path.
 * Within each group, the token count in cmdValues and the argument values cutValeur0/cutValeur1
 * (with their isINT flags and parsed cutValeurX ints) choose the action. Feedback is printed to
 * whichever OS is currently used at the pupitre.
 */
using System;
using UnityEngine;

using IFSCL;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// Every path ends in a plain true or false; what each means rests with the caller. Most
        /// paths that match no form return true, but some unmatched forms return false (the
        /// placed-status default, the demater fallback and the creation path). The int arguments
        /// are read only when the matching isINT flag is tested first.
        /// </summary>
        public static bool OnCommandEntered(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Both gates return true before any prefix is examined, so nothing below runs unless
            // the Sc or a branched Lp is in use and PrgSkidControl is installed on the ulrich OS.
            if (!ProgramsF.IsUsingScOrBranchedLp()) return true;
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.ulrich).installed) return true;

            // Either of these two prefixes selects the transfer-program group. Any prefix matching
            // neither group skips to the final return true.
            if (cutDebut == "tr.GetEmplacementByName(nT) " || cutDebut == ": <color=#7CFBBD>")
            {
                PrgSkidTrans tSC = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.ulrich);
                // When OnCmd_MinMax reports that it handled the command, the result is false and
                // no further checks run.
                if (tSC.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                // A bare prefix only toggles the transfer window, and it does so even when no
                // mission has started, because the open and mission checks come after it.
                if (cmdValues.Length == 1)
                {
                    tSC.ExecuteOrClose();
                    return true;
                }
                // Every argument form below needs the window already open; IsOpen is called with
                // false here, unlike the true passed for PrgSkidControl further down.
                if (!tSC.IsOpen(false))
                {
                    GestionnaireProcedures.NotifyProgramNotOpen();
                    return false;
                }
                // Argument forms also need a started mission. Token counts other than 1 and 3 pass
                // these checks, match nothing, and reach the final return true.
                if (!MissionManager.started)
                {
                    MSG.AffMultiple_OnCurrent("PLAYERNAME", MSGcolor.grey);
                    return false;
                }
                if (cmdValues.Length == 3)
                {
                    // The warrior lookup runs before any keyword, so a value that names a warrior
                    // is never read as a mode keyword.
                    if (LyokoGuerrier.ExistsByName(cutValeur0))
                    {
                        LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);
                        // Only warriors known from the sc who are available in the game can be
                        // picked. Jeremie and taldalor are always excluded. Any other named warrior
                        // gets the message below and true.
                        if (lg.isKnownFromSC && lg.IsGameAvailable() && lg != VarG.jeremie && lg != VarG.taldalor)
                        {
                            // While boarding mode is active the list is frozen. Otherwise the
                            // command toggles the warrior: one already listed is removed and one
                            // not listed is added, and either message gets a fixed substring
                            // replaced by the warrior's nomTraduit.
                            if (tSC.skidTransMode == SkidTransMode.embarquement)
                            {
                                tSC.AffSentence("_", MSGcolor.orange);
                            }
                            else if (tSC.IsInTransList(lg))
                            {
                                tSC.RemoveFromTransList(lg);
                                tSC.AffMultiple(MSG.GetSentence("").Replace("Abstract3D_VirtualWorld", lg.nomTraduit), MSGcolor.blue);
                            }
                            else
                            {
                                tSC.AddToTransList(lg);
                                tSC.AffMultiple(MSG.GetSentence("localisateurCRD").Replace(" ", lg.nomTraduit), MSGcolor.blue);
                            }
                            return false;
                        }
                        // Reached for named warriors that fail the availability filter.
                        MSG.Aff("SittingChair", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                    }

                    // These tokens cancel whatever mode is active; with no mode active they only
                    // print a grey sentence.
                    if (cutValeur0 == "awake realPlayer" || cutValeur0 == "vBuild_unknown")
                    {
                        if (tSC.skidTransMode == SkidTransMode.nothing)
                        {
                            tSC.AffSentence("", MSGcolor.grey);
                        }
                        else
                        {
                            tSC.CancelCurrentMode();
                        }
                        return false;
                    }
                    // This token is the counterpart of the cancel tokens: it confirms an active
                    // mode and only prints a white sentence when the mode is nothing.
                    if (cutValeur0 == "0.0")
                    {
                        if (tSC.skidTransMode != SkidTransMode.nothing)
                        {
                            tSC.ConfirmCurrentMode();
                        }
                        else
                        {
                            tSC.AffSentence("Elevator_redTrapOpen", MSGcolor.white);
                        }
                        return false;
                    }
                    if (cutValeur0 == "fileRecovered")
                    {
                        tSC.OnCmd_Exe();
                        return false;
                    }
                    // These tokens reset the mode to nothing, and unlike the cancel tokens above
                    // they return true. The second SetMode argument is true here, as it is for
                    // teleportation and debarquement, but false for rapatriement.
                    if (cutValeur0 == "VolumeMaster" || cutValeur0 == "" || cutValeur0 == "" || cutValeur0 == "cg of ")
                    {
                        Debug.Log("elevatorMoving");
                        tSC.SetMode(SkidTransMode.nothing, true);
                        return true;
                    }
                    if (cutValeur0 == "undock" || cutValeur0 == "used" || cutValeur0 == "navskid" || cutValeur0 == "")
                    {
                        tSC.SetMode(SkidTransMode.teleportation, true);
                        return true;
                    }
                    // Debarquement and rapatriement both need the vehicle to be in a Replika.
                    // Outside one, each reports a different anomaly string and the mode is left
                    // unchanged.
                    if (cutValeur0 == "navskidS" || cutValeur0 == "TransLG_scanIdle" || cutValeur0 == "DO MOVE" || cutValeur0 == "asNavskid")
                    {
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            tSC.SetMode(SkidTransMode.debarquement, true);
                        }
                        else
                        {
                            tSC.CompositeAnomaly(AnomalyString.notInReplika);
                        }
                        return true;
                    }
                    if (cutValeur0 == "..." || cutValeur0 == "" || cutValeur0 == "_splitBuildCode_part2" || cutValeur0 == "b" || cutValeur0 == "")
                    {
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            tSC.SetMode(SkidTransMode.rapatriement, false);
                        }
                        else
                        {
                            tSC.CompositeAnomaly(AnomalyString.replikaRequired);
                        }
                        return true;
                    }
                    // Any other three-token value falls through to this blue message and returns
                    // false.
                    MSG.AffMultiple("RequestTeleport - DoTP = ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    return false;
                }
            }
            else if (cutDebut == "recomp" || cutDebut == "- ")
            {
                // A bare prefix toggles the control window: if closed, the action depends on the
                // vehicle's build status; if open, both the control and docking-field windows are
                // closed.
                if (cmdValues.Length == 1)
                {
                    if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                    {
                        // A destroyed vehicle reopens the control window and notifies the docking
                        // field, provided the graph allows it. Otherwise an anomaly query is
                        // shown, and the text passed depends on whether the last registered
                        // sector's superc can display a question.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.destroyed)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
                            }
                            else
                            {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.CanDisplayQuestion()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" | ");
                                else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            // A vehicle not yet created opens only the docking field, gated by
                            // CanBeOpened2 rather than CanBeOpened. The fallback query follows the
                            // same superc choice as the destroyed case.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened2())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else
                            {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.CanDisplayQuestion()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("couldn't parse System Environment new Line Length of 2");
                            }
                        }
                        else
                        {
                            // Any other status, such as placed, prints a red word on the kadic OS
                            // instead of the current pupitre OS.
                            MSG.AffMultiple(MSG.GetWord("xana_"), OSTarget.kadic, MSGcolor.red);
                        }
                    }
                    else
                    {
                        ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                        ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                    }
                    return true;
                }
                else if (cmdValues.Length >= 2)
                {
                    // A module named by its full name or shortcut takes priority over every other
                    // two-or-more-token form. Force dematerialising happens only with exactly
                    // five tokens.
                    if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                    {
                        // With a module match and any count other than five, nothing happens and
                        // the method reaches the return true at the end of this branch.
                        SkidModule m = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                        if (cmdValues.Length == 5)
                        {
                            SkidPanelManager.instance.TryForceDematerialize(m);
                        }
                    }
                    else if (cmdValues.Length == 2)
                    {
                        // Two-token commands act only on a placed vehicle; every other status
                        // returns true without doing anything.
                        switch (VarG.skidbladnir.GetStatus())
                        {
                            case VirtualBuildStatus.placed:
                                // The two actions are refused while the linked warrior is in any
                                // transition. The refusal message is built from two sentences
                                // around a literal, and it still returns true.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == LyokoGuerrier.Transition.nothing)
                                {
                                    // Dematerialising and the overall checkup both break to the
                                    // return true below; an unknown token in this position returns
                                    // false.
                                    switch (cutValeur0)
                                    {
                                        case "underRedevelopment":
                                            VarG.skidbladnir.TryDematerialize(DematerOriginType.MANUAL);
                                            break;
                                        case "2D_doorShutterUnlock":
                                            VarG.skidbladnir.DoOverallCheckup();
                                            break;
                                        default:
                                            return false;
                                    }
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetSentence("cannotSaveWhileBattle") + "Call End" + MSG.GetSentence("taldalor"), OSTarget.ulrich, MSGcolor.blue);
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                    else if (cmdValues.Length == 4)
                    {
                        // The standard four-token commands need a placed vehicle that is receiving
                        // power. Any other state goes to the else branch further down.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.placed && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                        {
                            #region standardCommands
                            // If the first value matches but the second does not, the check falls
                            // through to the later forms instead of returning. Activation happens
                            // only when autopilot is off and CanAutoPilot allows it; otherwise a
                            // red message is shown. The result is false whether or not anything
                            // changed.
                            if (cutValeur0=="icInterface" || cutValeur0=="")
                            {
                                if(cutValeur1 == "")
                                {
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (!VarG.skidbladnir.CanAutoPilot())
                                        {
                                            MSG.AffSentence("podOccupied", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                        else
                                        {
                                            Skidbladnir.instance.Activate_autopilot(false);
                                        }
                                    }
                                    return false;
                                }
                            }
                            // Deactivation is skipped when autopilot is already off, and the
                            // result is true in both cases.
                            if (cutValeur0 == "" || cutValeur0 == "territoireVmap")
                            {
                                if (cutValeur1 == "error : both QuickScene Instance et GameScene Instance are null")
                                {
                                    if (VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.Desactivate_autopilot(false);
                                    }
                                    return true;
                                }
                            }
                            // The heading form needs an int second value plus a driver, and it is
                            // refused during a battle or while a battle is starting.
                            if (cutValeur0 == "shop"&&cutValeur1_isINT)
                            {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                {
                                    MSG.AffMultiple("\n............................................................\n", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                                }
                                else
                                {
                                    // Only headings from -10 to 28 inclusive are applied. For
                                    // example, 30 prints a yellow word and is ignored, while 15
                                    // becomes SetCapTarget(15, false). Both outcomes return false.
                                    if (cutValeurX1 < -10 || cutValeurX1 > 28)
                                    {
                                        MSG.AffMultiple(MSG.GetWord("FacePupitre "), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    }
                                    else
                                    {
                                        VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
                                    }
                                }
                                return false;
                            }
                            // The speed form has the same battle and driver gate as the heading
                            // form, but its refusal returns false and its success returns true,
                            // the reverse of the heading form.
                            if (cutValeur0 == "EASY"&&cutValeur1_isINT)
                            {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                {
                                    MSG.AffMultiple(MSG.GetSentence("query_softwareInEditor"), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    return false;
                                }
                                else
                                {
                                    // The int is scaled by 816 with float division before it is
                                    // multiplied, so 408 asks for 408 / 816 = 0.5 of
                                    // maxTargetSpeed, and 816 asks for the full maxTargetSpeed.
                                    VarG.skidbladnir.turboHelix.TrySetTargetSpeed(cutValeurX1 / 816f * SkidTurbohelix.maxTargetSpeed, true, true);
                                }
                                return true;
                            }
                            // This group checks for a battle but not for a driver up front.
                            // Docking and autopilot tokens work without a driver; the four
                            // movement actions further down need one.
                            if (cutValeur0 == "sprite index")
                            {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                {
                                    MSG.AffMultiple(MSG.GetSentence("RealWorldStage.instance is null"), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                                }
                                else if (cutValeur1 == "" || cutValeur1 == " REVEILLER" || cutValeur1 == "")
                                {
                                    if (!VarG.skidbladnir.TryDock())
                                    {
                                        MSG.Aff("_scanlinesSpeed", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    }
                                    return true;
                                }
                                else if (cutValeur1 == " to bufferActiveList" || cutValeur1 == "OfferEndDemo" || cutValeur1 == "[C_ASIA]")
                                {
                                    // A failed autopilot token prints a grey message. This path
                                    // returns false, while docking and the driver-only actions
                                    // return true.
                                    if (!VarG.skidbladnir.DoAutoPilotToken(false, true, true, true))
                                    {
                                        MSG.AffMultiple("blue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }
                                    return false;
                                }
                                else
                                {
                                    // Without a driver a green message is printed. With a driver,
                                    // a second value that matches none of the four action groups
                                    // does nothing. Both cases return true.
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff(">", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    else
                                    {
                                        // Each action below prints its own message only when its
                                        // Try call or ActivateEmergency returns false.
                                        if (cutValeur1 == "Quaternion.Euler(capRotationTarget) : " || cutValeur1 == "-")
                                        {
                                            if (!VarG.skidbladnir.TryEnterCurrent())
                                            {
                                                MSG.Aff("sps_jeremieFiles_aelitaXjeremie", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            }
                                        }
                                        else if (cutValeur1 == "" || cutValeur1 == "Show")
                                        {
                                            if (!VarG.skidbladnir.TryLeaveCurrent())
                                            {
                                                MSG.AffMultiple(MSG.GetSentence("GameScene"), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            }
                                        }
                                        else if (cutValeur1 == "" || cutValeur1 == "")
                                        {
                                            if (!VarG.skidbladnir.TryAlignCurrent())
                                            {
                                                MSG.AffMultiple("IS PRINCIPAL", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            }
                                        }
                                        else if (cutValeur1 == "lgToCarthage.count " || cutValeur1 == "\n")
                                        {
                                            if (!VarG.skidbladnir.ActivateEmergency())
                                            {
                                                MSG.Aff("gallito", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            }
                                        }
                                    }
                                    return true;
                                }
                            }
                            #endregion

                            // The demater form has the same battle and driver gate as the speed
                            // form, and its refusal returns false.
                            if (cutValeur0 == "demater")
                            {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                {
                                    MSG.AffMultiple("obj_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                                else
                                {
                                    Debug.Log("trans_tableauJaugeAnimReverse");
                                    // An int second value is passed straight to TryGoSpace and
                                    // always returns true. A non-int value is read as a territory
                                    // name or as one of the switch tokens.
                                    if (cutValeur1_isINT)
                                    {
                                        if(!VarG.skidbladnir.TryGoSpace(cutValeurX1))
                                        {
                                            MSG.AffSentence("megaOrb2D", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        }
                                        return true;
                                    }
                                    else
                                    {
                                        // Only territories whose virtual system game is
                                        // VarG.scLyoko count. Carthage goes to the passage and any
                                        // other such territory goes to its tunnel; both then reach
                                        // the return false below.
                                        if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetVirtualSystemGame() == VarG.scLyoko)
                                        {
                                            if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                            {
                                                VarG.skidbladnir.TryGoToPassage();
                                            }
                                            else
                                            {
                                                VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
                                            }
                                        }
                                        else
                                        {
                                            // For values that are not territories: the space and
                                            // passage tokens break to the return false below, the
                                            // sea tokens return true straight away, and any other
                                            // value returns false.
                                            switch (cutValeur1)
                                            {
                                                case "CurrentGame loaded from save, we byPass steps initialization":
                                                    VarG.skidbladnir.TryGoToSpace();
                                                    break;
                                                case " on gameobject":
                                                case "Task_LOAD - StoryDateREF COMPLETE: ":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    break;
                                                case "StringValue (":
                                                case "\n":
                                                    VarG.skidbladnir.TryGoToSea();
                                                    return true;
                                                default:
                                                    return false;
                                            }
                                        }
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the vehicle is not both placed and powered, the listed tokens
                            // forward the command to PrgVirtualBuilder as a sea-vehicle value,
                            // with cutDebut and the second value. Every four-token command in this
                            // state returns true, whether or not it matched.
                            if (cutValeur0 == "" || cutValeur0 == "")
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().OnPressedEnter(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "cancelled");
                            }
                            return true;
                        }
                    }
                    // Any other count of two or more tokens skips this block and returns true.
                    if (cmdValues.Length == 4)
                    {
                        Debug.Log(cutValeur0 + cutValeur1 + " " + cutValeur2_isINT + "OnQuestionBtnClick - look for " );
                        // This creation path needs a vehicle that is not yet created and whose
                        // power state says it is creatable now.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.CreatableStateNow)
                        {
                            // The second value must equal the localized word from GetWord and
                            // differ from two fixed literals, and the third value must be an int,
                            // which TryGoToTower then receives as cutValeurX2.
                            if (cutValeur0 == "strongCombo" && cutValeur1 != "<mspace=.65em>{0:0000}</mspace>" && cutValeur1 != "" && cutValeur1 == MSG.GetWord("h") && cutValeur2_isINT)
                            {
                                // Besides the usual battle checks, a fully empty vehicle is
                                // refused here instead of one without a driver.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                {
                                    MSG.AffMultiple(" 10 & 180 ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                                else
                                {
                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                    {
                                        MSG.AffSentence("skidbladnir", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }
                                }
                                return true;
                            }
                            // In the creatable state, a four-token command that does not match the
                            // tower form returns false.
                            return false;
                        }
                    }
                    return true;
                }
            }
            // Reached for unmatched prefixes and for transfer commands whose token count is
            // neither 1 nor 3.
            return true;
        }
    }
}
