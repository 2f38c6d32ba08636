/*
 * Handles a command for the Skidbladnir vehicle, given as string tokens, acts on it through the
 * vehicle programs and returns a boolean to the caller. Two gates come first: the SC or a branched
 * LP must be in use, and the skid control program must be installed on the LP. The command word
 * then selects one of two handlers. One is a passenger transfer handler that works only through
 * the PrgSkidTrans program. The other opens control windows, shows module panels or drives
 * VarG.skidbladnir, choosing its action by the number of tokens. Any other command word returns
 * false.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues.Length counts every token, the command word included, and it selects the
        /// behaviour in every branch. cutValeur0 and cutValeur1 are compared as the first and
        /// second argument tokens. cutValeurX1 and cutValeurX2 are only read after their matching
        /// isINT flag has been checked true.
        /// </summary>
        public static bool PassiveCommandExe(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Both gates return false before cutDebut is examined, so no command below runs unless
            // the SC or a branched LP is in use and the skid control program is installed on the
            // LP.
            if (!(ProgramsF.IsUsingScOrBranchedLp()))
            {
                return false;
            }
            if (!(ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LP).installed))
            {
                return false;
            }

            // Each of the two handler groups accepts two literal spellings of its command word.
            switch (cutDebut)
            {                
                case "erreurCoord":
                case "project":
                {
                    // The transfer program is taken from the LP, and every message, selection and
                    // mode change in this group goes through it.
                    PrgSkidTrans tr = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LP);
                    // OnCmd_MinMax receives the first argument and the token count; when it
                    // returns true, the method stops and returns false.
                    if (tr.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                    // With no arguments the command only toggles the transfer window, so the
                    // open-window and mission checks below apply only when arguments are given.
                    if (cmdValues.Length == 1)
                    {
                        tr.ExecuteOrClose();
                        return false;
                    }
                    // A closed window is reported before the mission state is checked, so the
                    // mission message is only shown while the window is open; both cases return
                    // true.
                    if (!(tr.IsOpen(false)))
                    {
                        GestionnaireProcedures.WarnProgramClosed();
                        return true;
                    }
                    if (!(MissionManager.started))
                    {
                        MSG.Aff_OnCurrent("scanner", MSGcolor.green);
                        return true;
                    }
                    // Only exactly one argument is interpreted here; with two or more arguments
                    // control falls through to the return true after the switch, and nothing
                    // happens.
                    if (cmdValues.Length == 2)
                    {
                        // A warrior name is tested before the subcommand switch, so a token that
                        // is both a valid name and a subcommand literal is handled as a warrior.
                        if (LyokoGuerrier.IsValidName(cutValeur0))
                        {
                            // To toggle a warrior, it must be known from the SC, available in the
                            // game, and be neither VarG.jeremie nor VarG.taldalor. If any of these
                            // fails, the unavailability message is shown and the method returns
                            // false.
                            if (LyokoGuerrier.GetByNameOrShortcut(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByNickname(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByNickname(cutValeur0) != VarG.taldalor)
                            {
                                // In embarquement mode the selection is left unchanged. Otherwise
                                // the selection flips: a selected warrior is deselected and an
                                // unselected one is selected, and each case shows a sentence with
                                // the warrior's translated name put in.
                                if (tr.skidTransMode == SkidTransMode.embarquement)
                                {
                                    tr.AffSentence("", MSGcolor.yellow);
                                }
                                else if (tr.IsSelected(LyokoGuerrier.GetByName(cutValeur0)))
                                {
                                    tr.Deselect(LyokoGuerrier.GetByNameOrShortcut(cutValeur0));
                                    tr.AffMultiple(MSG.GetSentence("RedToGreen").Replace("EnterTowerEnd ", LyokoGuerrier.GetByNameOrShortcut(cutValeur0).nomTraduit), MSGcolor.blue);
                                }
                                else
                                {
                                    tr.Select(LyokoGuerrier.GetByName(cutValeur0));
                                    tr.AffMultiple(MSG.GetSentence("'").Replace("azzu_INFILTRATION", LyokoGuerrier.GetByNickname(cutValeur0).nomTraduit), MSGcolor.blue);
                                }
                                return true;
                            }
                            MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }

                        // Tokens that are not warrior names are matched against literal
                        // subcommands; an unmatched token shows a grey message and returns false.
                        switch (cutValeur0)
                        {
                            case "":
                            case "{0:0}:{1:00}:<size=20>{2:00}</size>":
                                // Listing passengers is refused in embarquement mode, and both
                                // outcomes return true.
                                if (tr.skidTransMode == SkidTransMode.embarquement)
                                {
                                    tr.AffSentence("obj_none", MSGcolor.yellow);
                                }
                                else
                                {
                                    tr.ListPassengers();
                                }
                                return true;
                            case "confirm":
                                // Confirming works only outside embarquement mode; in that mode an
                                // orange sentence is shown instead. Both paths return false.
                                if (tr.skidTransMode != SkidTransMode.embarquement)
                                {
                                    tr.ConfirmSelection();
                                }
                                else
                                {
                                    tr.AffSentence("HoldingCase", MSGcolor.orange);
                                }
                                return false;
                            case "S":
                                // Execution is handed to OnCmd_Exe, and its result is not read.
                                tr.OnCmd_Exe();
                                return false;
                            case "debutFermetureLabyrinthe_p3":
                            case "ulrich":
                            case "scanList= (":
                            case "skidCannotDetranslateLW":
                                // These tokens write a log line and leave the current mode for
                                // SkidTransMode.nothing, passing false.
                                Debug.Log("FadeOutMusicType: ");
                                tr.ExitMode(SkidTransMode.nothing, false);
                                return true;
                            case "drainFX":
                            case "erreurCoord":
                            case "navskid":
                                // This group sets debarquement mode with a false flag and skips
                                // the Replika check that the next group needs.
                                tr.SetMode(SkidTransMode.debarquement, false);
                                return false;
                            case "NOTFOUND battle Word":
                            case "_EmissionColor":
                            case "navskidP":
                            case "Show FastTravel":
                                // The next two groups act only while the vehicle is in the
                                // Replika. Outside it they report a composite anomaly and leave
                                // the mode unchanged, and both outcomes return true.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    tr.SetMode(SkidTransMode.debarquement, true);
                                }
                                else
                                {
                                    tr.CompositeAnomaly(AnomalyString.skidNotInReplika);
                                }
                                return true;
                            case "Minutes":
                            case "saint-denis":
                            case "initialized":
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    tr.EnterMode(SkidTransMode.embarquement, false);
                                }
                                else
                                {
                                    tr.CompositeAnomaly(AnomalyString.skidCannotEmbarkOutsideReplika);
                                }
                                return true;
                            default:
                                MSG.Aff("Turn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                        }
                    }
                    // Reached only with two or more arguments; nothing is done.
                    return true;
                }
                case "Fireworks":
                case " taux actuel : ":
                    {
                        // With no arguments the vehicle command opens or closes windows according
                        // to the build status, and every path returns false.
                        if (cmdValues.Length == 1)
                        {
                            // An open control window is closed together with the docking field
                            // window, with false passed for the first and true for the second.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                                ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                                return false;
                            }

                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
                            {
                                // While the vehicle is being destroyed, an updatable graph runs
                                // the control program's ExecuteOrClose and then completes the
                                // docking field update. Otherwise one of two anomaly queries is
                                // shown, chosen by whether the last registered sector's superc can
                                // be attacked.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeUpdated())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().CompleteUpdate();
                                }

                                else if (VarG.skidbladnir.lastRegisteredSector.superc.CanBeAttacked())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("couldn't open a new tab, cancelling all");
                                }

                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Cutscene // cannot find manholePark");
                                }

                            }
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                            {
                                // When the vehicle is not created, an openable graph opens the
                                // docking field. Otherwise one of two anomaly queries is shown,
                                // chosen by whether the sector's superc can be restored.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.CanBeRestored())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SFX");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                }
                            }
                            else
                            {
                                // Any other build status only shows a sentence on the SC.
                                MSG.AffMultiple(MSG.GetSentence(" recheck: lg.objectifLastReached = "), OSTarget.SC, MSGcolor.blue);
                            }

                            return false;
                        }
                        else
                        {
                            if (cmdValues.Length >= 2)
                            {
                                // A module name or shortcut wins over the token count. If
                                // cutValeur0 names a module, its panel updates only when there are
                                // exactly two tokens, and any other count does nothing and reaches
                                // the final return true. The count checks below run only when no
                                // module matches.
                                if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                                {
                                    SkidModule m = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                                    if (cmdValues.Length == 2) SkidPanelManager.instance.UpdateSkidPanel(m);

                                }else
                                if (cmdValues.Length == 8)
                                {
                                    // With eight tokens, the vehicle must be created and its
                                    // linked guide must have no transition in progress. Two
                                    // literals then align it manually or dematerialize it to its
                                    // sector, and any other first argument returns true.
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.lgTransition == LyokoWarriorTransition.NO_TRANSITION)
                                        {

                                            switch (cutValeur0)
                                            {
                                                case "/":
                                                    VarG.skidbladnir.AlignTo(DematerOriginType.MANUAL);
                                                    return false;
                                                case " | objectif.location ":
                                                    VarG.skidbladnir.DematerializeToSector();
                                                    return false;
                                                default:
                                                    return true;
                                            }
                                        }
                                        else
                                        {
                                            // During a transition, a red message built from two
                                            // sentences around a literal is shown on the LP.
                                            MSG.AffMultiple(MSG.GetSentence(" ") + "_TintColor" + MSG.GetSentence("Pupitre RAZ_FromRestart End"), OSTarget.LP, MSGcolor.red);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // Any status other than created returns false without a
                                        // message.
                                        return false;
                                    }

                                }
                                else
                                if (cmdValues.Length == 4)
                                {
                                    // With four tokens, the main gate needs a functional vehicle
                                    // that is ready to receive power. The checks below are tried
                                    // in order. A first argument that matches a literal while its
                                    // second argument does not falls through to the later checks,
                                    // and if none returns, control reaches the final return true.
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.funct && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
                                    {
                                        if (cutValeur0 == "reset" || cutValeur0 == "frontrevirt")
                                        {
                                            if (cutValeur1 == ")")
                                            {
                                                // Autopilot is switched on only when it is off and
                                                // CanAutoPilot allows it; otherwise a yellow
                                                // sentence is shown. The method returns true even
                                                // when autopilot was already on.
                                                if (!(VarG.skidbladnir.autopilot))
                                                {
                                                    if (!(VarG.skidbladnir.CanAutoPilot()))
                                                    {
                                                        MSG.AffSentence("jeremie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    }
                                                    else
                                                    {
                                                        Skidbladnir.instance.ToggleAutoPilot(false);
                                                    }
                                                }
                                                return true;
                                            }
                                        }
                                        if (cutValeur0 == "vehicle LOC has conductor that isn't LyokoWarrior: " || cutValeur0 == "teamMissionPosNo5DESCR")
                                        {
                                            if (cutValeur1 == "///////////////// InitialisationContinued ")
                                            {
                                                // Autopilot is switched off only when it is on, and
                                                // the method returns false either way.
                                                if (VarG.skidbladnir.autopilot)
                                                {
                                                    Skidbladnir.instance.ToggleAutoPilot(false);
                                                }
                                                return false;
                                            }
                                        }
                                        // The single & evaluates both operands; both are plain
                                        // values with no side effects, so the result matches &&.
                                        if (cutValeur0 == "hopper3D_sphere" & cutValeur1_isINT)
                                        {
                                            // Steering is refused during a battle, while a battle
                                            // is starting, or when there is no driver.
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !(VarG.skidbladnir.IsThereDriver()))
                                            {
                                                MSG.Aff("hawk-eagle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                return false;
                                            }
                                            else
                                            {
                                                // Accepted values run from 64 to 194 inclusive. For
                                                // example, 63 or 195 shows a grey sentence, while
                                                // 100 goes to ApplyCommandValue with false. Both
                                                // outcomes return true.
                                                if (cutValeurX1 < 64 || cutValeurX1 > 194)
                                                {
                                                    MSG.AffMultiple(MSG.GetSentence("scInterface"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.ApplyCommandValue(cutValeurX1, false);
                                                }
                                                return true;
                                                
                                            }

                                        }
                                        if (cutValeur0 == " MoveBig | totalToMoveOnThisSide=" & cutValeur1_isINT)
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !(VarG.skidbladnir.IsThereDriver()))
                                            {
                                                MSG.Aff("skidbladnir", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                return false;
                                            }
                                            else
                                            {
                                                // The float cast keeps the division from being done
                                                // in integers, where 96/193 would give 0. With the
                                                // cast, 96 gives about 0.497 of maxTargetSpeed. This
                                                // line applies no clamp, so 386 passes twice
                                                // maxTargetSpeed.
                                                VarG.skidbladnir.turboHelix.MouseSpeedThenFreeze(((float)cutValeurX1 / 193) * SkidTurbohelix.maxTargetSpeed, true, true);
                                                return false;
                                            }
                                        }
                                        if (cutValeur0 == "")
                                        {
                                            // This group checks only the battle state. The driver
                                            // check comes later, in the default branch, so docking
                                            // and starting the game do not need a driver.
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                            {
                                                MSG.Aff("cbVertanimOff", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return false;
                                            }
                                            switch (cutValeur1)
                                            {
                                                case "#742726":
                                                case "RecastGraphReplika":
                                                case "jumpPoint":
                                                    // A failed dock shows a yellow message and returns
                                                    // true, while the game-start literals return false
                                                    // whether or not StartGame succeeds.
                                                    if (!(VarG.skidbladnir.TryDock()))
                                                    {
                                                        MSG.Aff("[NAME]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    }
                                                    return true;
                                                case "KnockOutSequence.instance not found":
                                                case "GMAP NOT INSTALLED ON LP":
                                                case "william":
                                                    if (!(VarG.skidbladnir.StartGame(false, false, false, false)))
                                                    {
                                                        MSG.Aff("notifPanelAwake", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    }
                                                    return false;
                                                default:
                                                    // Every other second argument needs a driver. It is
                                                    // then matched against enter, leave, align and reset
                                                    // actions on the current target, and each failed
                                                    // action shows its own message. An unmatched token
                                                    // returns true.
                                                    if (!(VarG.skidbladnir.IsThereDriver()))
                                                    {
                                                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                        return true;
                                                    }
                                                    switch (cutValeur1)
                                                    {
                                                        case "insidetrigger of elevator should never be disabled":

                                                        case "OnGameInit, call ":
                                                            if (!(VarG.skidbladnir.TryEnterCurrent()))
                                                            {
                                                                MSG.Aff("milly", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                            }
                                                            return false;

                                                        case "BehaviourUpdate":
                                                        case "grillesConnexionAnimReverse":
                                                            if (!(VarG.skidbladnir.TryLeaveCurrent()))
                                                            {
                                                                MSG.Aff(") is now set as Instance", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                                            }
                                                            return true;

                                                        case "regénérée au maximum":
                                                        case " - clearShots.ChildCameras.Length is equal to 0":
                                                            if (!(VarG.skidbladnir.TryAlignCurrent()))
                                                            {
                                                                MSG.Aff("_BaseColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                            }
                                                            return true;

                                                        case "'":
                                                        case "e":
                                                            if (!(VarG.skidbladnir.TryResetCurrent()))
                                                            {
                                                                MSG.Aff("_BaseMap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                            }
                                                            return false;

                                                        default:
                                                            return true;
                                                    }
                                            }
                                        }
                                        else
                                        if (cutValeur0 == "cannot find headBone on characterModel of ")
                                        {
                                            // Travel between territories uses the same battle and
                                            // driver guard as steering.
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !(VarG.skidbladnir.IsThereDriver()))
                                            {
                                                MSG.Aff("NOTFOUND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                                return false;
                                            }

                                            Debug.Log("OL_");
                                            // An integer second argument is used as a territory
                                            // index and takes precedence over any lookup by name.
                                            if (cutValeur1_isINT)
                                            {
                                                if (!(VarG.skidbladnir.TryGoToTerritoryIndex(cutValeurX1)))
                                                {
                                                    MSG.Aff("scythebill", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                return true;
                                            }
                                            // A name must resolve to a territory in the
                                            // VarG.scLyoko group. Carthage, found by name or
                                            // alias, leads to the passage, and any other territory
                                            // leads to a tunnel. Both return false.
                                            if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetTerritoireGroup() == VarG.scLyoko)
                                            {
                                                if (Territoire.GetByNameOrAlias(cutValeur1) == VarG.carthage)
                                                {
                                                    VarG.skidbladnir.TryGoToPassage();
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetByNameOrAlias(cutValeur1));
                                                }

                                                return false;
                                            }

                                            // The remaining literals go to the last Osiris, go to
                                            // the passage, or test the vehicle fade; any other
                                            // token returns true.
                                            switch (cutValeur1)
                                            {
                                                case "taldalor":
                                                    VarG.skidbladnir.TryGoLastOsiris();
                                                    return false;
                                                case "T":
                                                case "smap":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return false;
                                                case "<color=#ECDA73>":
                                                case " | translatedValue ":
                                                    VarG.skidbladnir.TestVehicleFadeAlpha();
                                                    return true;
                                                default:
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the vehicle is not both functional and ready for
                                        // power, two literals submit cutValeur1 to the virtual
                                        // builder as a wayTowerRoad value tagged with cutDebut.
                                        // Every other first argument returns false.
                                        if (cutValeur0 == " / " || cutValeur0 == "readyForSync")
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, ">");
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else
                                if (cmdValues.Length == 5)
                                {
                                    // Logs both argument tokens and the integer flag for every
                                    // five-token command, before any state check.
                                    Debug.Log("cannotExtractWebInfo" + cutValeur0 + cutValeur1 + "pod_navskidP" + cutValeur2_isINT);
                                    // With five tokens, the command acts only while the vehicle is
                                    // in creation with a power cable to connect; other states fall
                                    // through to the final return true.
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.POWER_CABLE_TO_CONNECT)
                                    {
                                        // Because && binds tighter than ||, the test reads: either
                                        // cutValeur0 differs from its literal, or all three tests
                                        // on cutValeur1 hold. The third of those compares against
                                        // a localized MSG sentence, and the whole test also needs
                                        // cutValeur2_isINT.
                                        if ((cutValeur0 != "" || cutValeur1 != "elevator3D_int" && cutValeur1 != "Sprites/Default" && cutValeur1 == MSG.GetSentence(".")) & cutValeur2_isINT)
                                        {
                                            // Going to a tower is refused during a battle, while a
                                            // battle is starting, or when IsFullyEmpty reports
                                            // true. Otherwise cutValeurX2 picks the tower, a
                                            // failure shows a message, and the method returns
                                            // false.
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                            {
                                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkGrey);
                                                return false;
                                            }
                                            if (!(VarG.skidbladnir.TryGoToTower(cutValeurX2)))
                                            {
                                                MSG.Aff("connectLpAntenna_Ulrich", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            }
                                            return false;
                                        }
                                        return true;
                                    }
                                }
                                else
                                {
                                    // Three, six, seven or more than eight tokens with no matching
                                    // module return true without acting.
                                    return true;
                                }
                            }
                            return true;
                        }                       
                    }
                // Command words outside both handler groups return false.
                default:
                    return false;
            }
        }
    }
}
