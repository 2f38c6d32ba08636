/*
 * Routes one parsed console command to the Skidbladnir vehicle and its transport program. Two
 * gates come first: the SC or a branched LP must be in use, and the Skidbladnir control program
 * must be installed on the SC. The first word then selects one of two command families. One family
 * runs the transport program on the LM, which picks which warriors ride and in what mode. The
 * other opens the control and docking windows, launches vehicle modules and, depending on token
 * count and vehicle status, drives autopilot, orientation, speed, docking and travel on the shared
 * VarG.skidbladnir state. Every path ends in an explicit boolean return to the caller.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using Translations;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues holds all tokens, and its Length chooses the sub-branch. cutDebut is switched
        /// on to pick the family, and cutValeur0 and cutValeur1 are compared as the following
        /// words. cutValeurX1 and cutValeurX2 are only read where the matching isINT flag is also
        /// checked, or, for the transport-speed and orientation paths, inside such a check.
        /// </summary>
        public static bool CMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Without the SC or a branched LP in use, the command is not examined at all and the
            // method returns false.
            if (!ProgramsF.IsUsingScOrBranchedLp())
                return false;

            // With the control program missing from the SC, every command reaching here is
            // swallowed with true and nothing is displayed.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).installed)
                return true;

            switch (cutDebut)
            {
                case "<mspace=.65em>{0:0000}</mspace>":
                case "inversClim":
                    {
                        // The transport program is fetched from the LM, even though the
                        // installation gate above checks the control program on the SC.
                        PrgSkidTrans prg = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LM);
                        // OnCmd_MinMax receives the first word and the token count; when it
                        // reports having handled them, nothing below runs.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                            return false;

                        // The bare family word on its own opens or closes the transport window.
                        if (cmdValues.Length == 1)
                        {
                            prg.ExecuteOrClose();
                            return false;
                        }

                        // All remaining transport sub-commands need the window already open;
                        // otherwise the input is reported as an unknown command.
                        if (!prg.IsOpen(true))
                        {
                            GestionnaireProcedures.AffUnknownCommand();
                            return true;
                        }

                        // Transport changes are refused with a red message until the mission
                        // manager reports started.
                        if (!MissionManager.started)
                        {
                            MSG.Aff_OnCurrent("CutscenePlayer", MSGcolor.red);
                            return true;
                        }

                        // From here on exactly seven tokens are required, and any other count
                        // returns true with no message. This applies to the warrior toggle and to
                        // every sub-command label below, including the empty-word case.
                        if (cmdValues.Length != 7)
                            return true;

                        // A first word that resolves to a warrior is treated as a seat toggle
                        // before the sub-command switch is consulted, so a warrior name always
                        // takes precedence over those labels.
                        if (LyokoGuerrier.Exists(cutValeur0))
                        {
                            // A warrior can be toggled only if known from the SC, available in the
                            // game, and neither VarG.jeremie nor VarG.taldalor.
                            if (LyokoGuerrier.GetByNameOrAlias(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByNameOrAlias(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
                            {
                                // With no transport mode chosen, the toggle only prints a hint;
                                // warriors can be added or removed only after a mode is set.
                                if (prg.skidTransMode == SkidTransMode.nothing)
                                {
                                    prg.AffSentence("_RampBlueIdx", MSGcolor.cyan);
                                }
                                else if (prg.IsInTransport(LyokoGuerrier.FindByName(cutValeur0)))
                                {
                                    // The membership test makes this a toggle: naming a warrior
                                    // already in the transport removes it. The message is built by
                                    // replacing a placeholder in a translated sentence with the
                                    // warrior's translated name.
                                    prg.RemoveFromTransport(LyokoGuerrier.GetByNameOrAlias(cutValeur0));
                                    prg.AffMultiple(MSG.GetSentence("appelEnergie ignored as we are doing a raz").Replace("{0:0000}.{1:0000}", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                }
                                else
                                {
                                    // A warrior not yet in the transport is added, and its
                                    // translated name is inserted into the red confirmation
                                    // message the same way.
                                    prg.AddToTransport(LyokoGuerrier.FindByName(cutValeur0));
                                    prg.AffMultiple(MSG.GetSentence("[Readme_CMD/monoscan]").Replace("doorAreOpened", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.red);
                                }
                                return false;
                            }

                            // A warrior that fails the eligibility test above gets a blue message
                            // on the console currently in use, and the transport is left
                            // unchanged.
                            MSG.Aff("-(idAttaquant:", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return false;
                        }

                        switch (cutValeur0)
                        {
                            case "bugReport":
                            case "":
                                // Launching only happens once a mode is set; in the nothing mode a
                                // cyan hint is shown instead.
                                if (prg.skidTransMode == SkidTransMode.nothing)
                                    prg.AffSentence("InteractiveElement OnClickOverridden", MSGcolor.cyan);
                                else
                                    prg.LaunchTransport();
                                return false;
                            case "to":
                                // Confirming a destination follows the same rule: a grey hint in
                                // the nothing mode, otherwise ConfirmDestination.
                                if (prg.skidTransMode == SkidTransMode.nothing)
                                    prg.AffSentence("avatarshell", MSGcolor.grey);
                                else
                                    prg.ConfirmDestination();
                                return false;
                            case "bluethroat":
                                // OnCmd_Exe runs whatever the current mode is, with no mode check
                                // here.
                                prg.OnCmd_Exe();
                                return false;
                            case "</color>":
                            case "_Color":
                            case " SetTimeTillReuse from save":
                                // These labels log a line and reset the mode back to nothing;
                                // unlike most transport sub-commands they return true.
                                Debug.Log("Signal_ReadyToLogin");
                                prg.ResetMode(SkidTransMode.nothing, true);
                                return true;
                            case "_":
                            case "pcInterface":
                            case "/":
                            case "indispo":
                                // Disembark mode is requested with no location check on the
                                // vehicle.
                                prg.TrySetMode(SkidTransMode.debarquement, false);
                                return false;
                            case "notifPanelAwake":
                            case " : <color=white>":
                            case "fillToileReverse":
                                // Replika mode is only attempted while the Skidbladnir is inside a
                                // Replika; otherwise the notInReplika anomaly is composed.
                                if (VarG.skidbladnir.IsInReplika())
                                    prg.TrySetMode(SkidTransMode.replika, false);
                                else
                                    prg.CompositeAnomaly(AnomalyString.notInReplika);
                                return false;
                            case "bipolarCoordinates":
                            case "DoFadeOut from cutsceneContainer ":
                            case "clone":
                            case "Fly":
                            case "recomp":
                                // This group makes the same location check but calls SetMode
                                // instead of TrySetMode, reports notInReplikaZone on failure and
                                // returns true rather than false.
                                if (VarG.skidbladnir.IsInReplika())
                                    prg.SetMode(SkidTransMode.replika, true);
                                else
                                    prg.CompositeAnomaly(AnomalyString.notInReplikaZone);
                                return true;
                            default:
                                // A seven-token line whose word matches neither a warrior nor a
                                // label gets a yellow message on the current console.
                                MSG.Aff(" etp from ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                        }
                    }

                case "TOUR_Etape1":
                case "gardien":
                    // The bare vehicle family word acts as a window toggle whose effect depends on
                    // build and dock state.
                    if (cmdValues.Length == 1)
                    {
                        // When the control window is open, it and the docking field window are
                        // both closed, and no status is checked.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                            return false;
                        }

                        // Before the vehicle is built, the control window opens only if the
                        // Replika tower has been visited, followed by a sensors query on the
                        // docking field. Otherwise an anomaly query is raised, and its text
                        // depends on whether the last registered sector's supercomputer is a
                        // Replika.
                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReplikaTowerVisited())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().Execute_SensorsQuery();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("BootUpSequence error");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(".");
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            // When the build exists but GetStatus still reports notCreated, the
                            // docking field toggles only if the graph shows the vehicle docked.
                            // Otherwise the anomaly text depends on whether the last registered
                            // sector belongs to Lyoko.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsSkidbladnirDocked())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsLyoko())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("yumi");
                            }
                        }
                        else
                        {
                            // Any other status ends with a red message on the LM.
                            MSG.AffMultiple(MSG.GetWord("tinkerbird"), OSTarget.LM, MSGcolor.red);
                        }
                        // The bare family word returns false on every one of the paths above.
                        return false;
                    }

                    //Lancement des applications basiques du skidbladnir
                    if (cmdValues.Length >= 1)
                    {
                        // Commande pour executer les applies du Skidbladnir
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            //Commande valide
                            SkidModule skidApp = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                            // A first word naming a Skidbladnir module, by name or by shortcut,
                            // takes precedence over every length-based branch below. When it
                            // matches, none of those branches run and control reaches the final
                            // return true.
                            if (cmdValues.Length == 1)
                            {
                                SkidPanelManager.instance.ExecuteOrClose(skidApp);
                            }
                        }
                        else if (cmdValues.Length == 3)
                        {
                            // Three-token commands act only while the build is inCreation; any
                            // other build status returns true silently.
                            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation)
                            {
                                // The two actions run only while the linked guide's lgTransition
                                // is at its default value. Otherwise a red message built from two
                                // translated parts is shown. Unlisted words return false without a
                                // message.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == default)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "skidCannotBeLocated":
                                            // Manual dematerialization returns true; the overall
                                            // checkup on the next label returns false.
                                            VarG.skidbladnir.DematerializeHypno(DematerOriginType.MANUAL);
                                            return true;
                                        case "_":
                                            VarG.skidbladnir.DoOverallCheckup();
                                            return false;
                                        default:
                                            return false;
                                    }
                                }

                                MSG.AffMultiple(MSG.GetWord("noTowerSelected") + "save" + MSG.GetSentence("UnlockHoloscanPanel"), OSTarget.LM, MSGcolor.red);
                                return true;
                            }
                            return true;
                        }
                        else if (cmdValues.Length == 1)
                        {
                            // The driving commands in this block need the vehicle docked with raw
                            // power connected. Otherwise control moves to the sea-vehicle
                            // submission check that follows the block.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.docked && VarG.skidbladnir.rawPowerState == RawPowerState.PowerConnected)
                            {
                                // Autopilot is switched on only when the second word is empty. If
                                // autopilot is already on, nothing happens and the result is still
                                // true.
                                if ((cutValeur0 == "land" || cutValeur0 == "Mouse X") && cutValeur1 == "")
                                {
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        // Engaging autopilot also requires the vehicle to be in
                                        // the take-off zone; outside it, an orange sentence about
                                        // hub proximity is shown.
                                        if (!VarG.skidbladnir.IsLocInDecollageZone())
                                        {
                                            MSG.AffSentence("hubProximityIsNecessary", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        }
                                        else
                                            Skidbladnir.instance.ToggleAutopilot(true);
                                    }
                                    return true;
                                }
                                else if ((cutValeur0 == "meduse" || cutValeur0 == "[load] ") && cutValeur1 == "deactivated")
                                {
                                    // ToggleAutopilot flips the flag, so each direction checks the
                                    // current value first and calls it only when a change is
                                    // wanted.
                                    if (VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.ToggleAutopilot(true);
                                    }
                                    return true;
                                }
                                else if (cutValeur0 == "btValue" && cutValeur1_isINT)
                                {
                                    // Orientation changes are refused during a battle, while one
                                    // is starting, or when no driver is aboard.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("Inventory // AddItem : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        return true;
                                    }

                                    // The accepted angle runs from -72 to 169 inclusive. For
                                    // example, 169 is applied, while 170 or -73 only shows the
                                    // green message and leaves the orientation unchanged.
                                    if (cutValeurX1 <= 169 && cutValeurX1 >= -72)
                                    {
                                        VarG.skidbladnir.SetOrientation(cutValeurX1, true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("manta"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    return true;
                                }
                                else if (cutValeur0 == ")" && cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("lineSelection", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return true;
                                    }

                                    // The number is scaled linearly by float division: 1951 maps
                                    // to maxTargetSpeed, and 975 maps to about 0.4997 of it.
                                    VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1951f * SkidTurbohelix.maxTargetSpeed, false, false);

                                    return true;
                                }
                                else if (cutValeur0 == ":")
                                {
                                    // Docking commands are refused only during a battle or while
                                    // one is starting. Dock and undock below need no driver; the
                                    // driver check appears only in the default branch.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff(">>>>>>>>>>>>>>>>>>>>>>>>TOUR de ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return false;
                                    }

                                    switch (cutValeur1)
                                    {
                                        case "blue":
                                        case " ":
                                        case "coreLyoko":
                                            {
                                                // TryDock reports failure through its return value,
                                                // which is shown as a grey message.
                                                if (!VarG.skidbladnir.TryDock())
                                                    MSG.Aff("hololine", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return true;
                                            }
                                        case "reculerx":
                                        case ") for the total of issues requested (":
                                        case "TestScene_AnyLOC":
                                            {
                                                // Undocking failure is likewise reported in grey,
                                                // but this branch returns false where docking
                                                // returns true.
                                                if (!VarG.skidbladnir.UnDock(true, true, false, false))
                                                    MSG.Aff("[LOCALPOS] AFTER ChangerTerritoireEnd ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return false;
                                            }
                                        default:
                                            {
                                                // Every current manoeuvre below needs a driver
                                                // aboard; without one, a white message is shown and
                                                // false is returned.
                                                if (!VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.Aff("Physics.UpdateBodies", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                                    return false;
                                                }

                                                switch (cutValeur1)
                                                {
                                                    case "...":
                                                    case "Awake":
                                                        {
                                                            // Entering the current is the only manoeuvre here
                                                            // that returns true; leave, align and dive return
                                                            // false whether or not they succeed.
                                                            if (!VarG.skidbladnir.TryEnterCurrent())
                                                                MSG.Aff("_4_place", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                            return true;
                                                        }
                                                    case ", related scanographe couldn't be found":
                                                    case "notAvailableViaRemote":
                                                        {
                                                            if (!VarG.skidbladnir.TryLeaveCurrent())
                                                                MSG.Aff(": ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                            return false;
                                                        }
                                                    case "SetSpeedTarget ":
                                                    case "query_replikaTowerActivation":
                                                        {
                                                            if (!VarG.skidbladnir.TryAlignCurrent())
                                                                MSG.Aff("nuthatch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                            return false;
                                                        }
                                                    case "blackeye":
                                                    case "<img>":
                                                        {
                                                            if (!VarG.skidbladnir.TryDive())
                                                                MSG.Aff("spatuletail", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                            return false;
                                                        }
                                                    default:
                                                        // An unlisted second word after a driver check
                                                        // returns true without any message.
                                                        return true;
                                                }
                                            }
                                    }
                                }
                                else if (cutValeur0 == "")
                                {
                                    // Travel commands need no battle in progress or starting and a
                                    // driver aboard.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("overwing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return true;
                                    }

                                    Debug.Log("RealWorld");
                                    // A numeric second word is taken as a tower number for
                                    // TryGoToTower, and failure shows an orange sentence.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                            MSG.AffSentence("Animal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return false;
                                    }

                                    // A territory name whose supercomputer is the Lyoko one is
                                    // handled by territory. Carthage is reached through the
                                    // passage, and any other territory through a tunnel to it.
                                    // Territories on other supercomputers fall through to the
                                    // named destinations below.
                                    if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetSupercalculateur() == VarG.scLyoko)
                                    {
                                        if (Territoire.FindByName(cutValeur1) == VarG.carthage)
                                            VarG.skidbladnir.TryGoToPassage();
                                        else
                                            VarG.skidbladnir.TryGoToTunnel(Territoire.FindByName(cutValeur1));
                                        return false;
                                    }

                                    // The remaining named destinations are the hub, the passage
                                    // and the sea; any other word returns false.
                                    switch (cutValeur1)
                                    {
                                        case " for ":
                                            VarG.skidbladnir.TryReturnToHub();
                                            return true;
                                        case "forktail":
                                        case "isLocating = ":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return true;
                                        case "Asset for StringValue_DB failed to load.":
                                        case "pilotbird":
                                            VarG.skidbladnir.TryGoToSea();
                                            return true;
                                        default:
                                            return false;
                                    }
                                }
                                // Any other first word in the docked-and-powered block returns
                                // false.
                                return false;
                            }

                            // When the vehicle is not docked with connected power, these words
                            // submit the second word to the SC virtual builder as the sea-vehicle
                            // value, along with the family word.
                            if (cutValeur0 == "autopilot" || cutValeur0 == "list BattleActions scriptableObject not found")
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, global::VirtualBuildValue.seaVehicle, cutValeur1, "antarctica_UN");
                                return true;
                            }
                            return false;
                        }
                        else if (cmdValues.Length == 6)
                        {
                            // The three words and the integer flag are logged before any state
                            // check.
                            Debug.Log("\n" + cutValeur0 + "megatank" + cutValeur1 + cutValeur2_isINT + "\nend program data_division");

                            // Six-token tower travel needs status operative with power received,
                            // which are different conditions from the docked and connected block
                            // above. If either check fails, control reaches the final return true.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.operative && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                            {
                                // The third word must always parse as a number. In addition,
                                // either the first word differs from the compared label, or the
                                // second word is one of the listed values, including the
                                // translated razBattle word.
                                if ((cutValeur0 != "error on closing for reboot window " || cutValeur1 == "scstat" || cutValeur1 == "" || cutValeur1 == MSG.GetWord("razBattle")) && cutValeur2_isINT)
                                {
                                    // The move is refused during a battle, while one is starting,
                                    // or when the vehicle is fully empty.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("OnOpenSaveWindowDelegate has DELEGATE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    }

                                    // The tower number here comes from cutValeurX2, the third
                                    // word, not from cutValeurX1 as in the shorter travel form.
                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Token counts other than those handled above return false.
                            return false;
                        }
                    }
                    // This is reached after a module match, after a six-token line whose status
                    // check failed, or when the token array is empty.
                    return true;

                default:
                    // A first word outside both families returns false, but only once both gates
                    // at the top have passed.
                    return false;
            }
        }
    }
}
