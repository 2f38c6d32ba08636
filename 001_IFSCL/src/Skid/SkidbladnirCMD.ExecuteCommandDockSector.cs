/*
 * Runs one parsed console command for the Skidbladnir vehicle and returns a bool to the caller on
 * every path. The caller passes the raw token array along with split pieces: a leading keyword,
 * two string values, and two integers, each paired with a flag saying whether that value parsed as
 * an int. The keyword picks one of two groups. The first group continues into the transfer-program
 * handling after the switch. The second group handles windows, module power, altitude, speed,
 * docking and travel, and always returns from inside the switch. Most branches read or change the
 * shared VarG.skidbladnir state and report results through MSG on the console OS in use.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    /// <summary>
    /// The class keeps no state of its own, so every effect goes through ProgramsF, VarG, the
    /// vehicle objects and the message helpers.
    /// </summary>
    public class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues is read only for its Length, which selects the shape of the sub-command.
        /// cutValeur0 and cutValeur1 are the words tested against the fixed cases. cutValeurX1 is
        /// read only where cutValeur1_isINT holds, for altitude, speed and sector index.
        /// cutValeurX2 is read only together with cutValeur2_isINT, for the tower target.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Both gates return true before any keyword is examined. Nothing below runs unless
            // ProgramsF.IsUsingScOrBranchedLp() is true and PrgSkidControl is installed on the
            // current OS.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            if (!ProgramsF.GetAByOS<PrgSkidControl>().installed)
            {
                return true;
            }
            // skidTrans is assigned only in the first case group. The second group and the default
            // both return inside the switch, so the code after the switch always runs with
            // skidTrans set.
            PrgSkidTrans skidTrans;
            switch (cutDebut)
            {
                case "keyboardInput_Down":
                case "phone":
                    skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>();
                    // OnCmd_MinMax receives the first value and the token count. If it returns
                    // true, the method returns false without reaching the transfer handling after
                    // the switch. Otherwise control breaks out to that handling.
                    if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    break;
                case "enableDisableTransfBar":
                case "carteGraphVirt_appearDevirt":
                    {
                        // With no values, the command toggles the control window. If the window is
                        // open, it closes and the docking field closes too. If it is closed, what
                        // opens depends on the vehicle status.
                        if (cmdValues.Length == 0)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                                ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                                return false;
                            }
                            // At the bridge, the control window and the docking field open
                            // together when graph.CanBeOpened() allows it. Otherwise an anomaly
                            // query is raised, and its key depends on whether
                            // lastRegisteredSector.superc reports IsReplika.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.bridge)
                            {
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().Open();
                                }
                                else
                                {
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("50");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("MenuScene");
                                    }
                                }
                            }
                            else if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.notCreated)
                            {
                                // When the build is notCreated, only the docking field is toggled.
                                // This path is gated by CanBeOpenedOutside rather than CanBeOpened
                                // and has its own pair of anomaly keys, chosen by the same
                                // IsReplika test.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpenedOutside())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else
                                {
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("GoOrWaitForElevator");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("territoire");
                                    }
                                }
                            }
                            else
                            {
                                // Any other status opens nothing and only prints a message. Every
                                // no-value path ends with the return false below.
                                MSG.AffMultiple(MSG.GetWord("energyProfile.GetCampDominant_name() "), OSTarget.current, MSGcolor.blue);
                            }
                            return false;
                        }
                        // Because the zero-length case has already returned, the command here
                        // carries at least one value.
                        if (cmdValues.Length >= 0)
                        {
                            // A first value that matches a module name or shortcut is treated as a
                            // module command. Only a six-token command calls OnTogglePower; any
                            // other length skips it. Either way, control reaches the return true
                            // at the end of this block.
                            if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                            {
                                SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                                if (cmdValues.Length == 6)
                                {
                                    SkidPanelManager.instance.OnTogglePower(skidModule);
                                }
                            }
                            else
                            {
                                // A single value that names no module acts only at the bridge
                                // while linkedLGuide.lgTransition is CHANGING_POSITION. In that
                                // state, one word devirtualizes with origin RTTP and returns true,
                                // another runs TryDebugFastFullScan, and any other word does
                                // nothing.
                                if (cmdValues.Length == 1)
                                {
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.bridge)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.lgTransition == LifeGuideTransitionStatus.CHANGING_POSITION)
                                        {
                                            switch (cutValeur0)
                                            {
                                                case " failed to load.":
                                                    VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
                                                    return true;
                                                case "ulrich":
                                                    VarG.skidbladnir.TryDebugFastFullScan();
                                                    return false;
                                                default:
                                                    return false;
                                            }
                                        }
                                        // At the bridge but outside that transition, a message is
                                        // shown and true is returned. Away from the bridge, the
                                        // single-value form returns false silently.
                                        MSG.AffMultiple(MSG.GetWord("tody") + "clonesForbidCarthage" + MSG.GetSentence("meduse"), OSTarget.sc, MSGcolor.blue);
                                        return true;
                                    }
                                    return false;
                                }
                                // Two-value commands first need status inRestructuring and
                                // rawPowerState electricGroundToolItsReceived. The keyword checks
                                // below run in order, and each one either returns or lets control
                                // fall to the next. For example, an empty first value is tested
                                // against both the battle word and the autopilot word.
                                if (cmdValues.Length == 2)
                                {
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inRestructuring && VarG.skidbladnir.rawPowerState == RawPowerState.electricGroundToolItsReceived)
                                    {
                                        // When the second value matches, this starts a battle, but
                                        // only if autopilot is off. A failed TryStartBattle shows
                                        // a refusal sentence. A successful one calls
                                        // TryActivationProcedure(false). The branch returns true
                                        // whether or not autopilot was on.
                                        if ((cutValeur0 == "" || cutValeur0 == "hawk"))
                                        {
                                            if (cutValeur1 == "[X]")
                                            {
                                                if (!VarG.skidbladnir.autopilot)
                                                {
                                                    if (!VarG.skidbladnir.TryStartBattle())
                                                    {
                                                        MSG.AffSentence("blocRunningAway", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                    }
                                                    else
                                                    {
                                                        Skidbladnir.instance.TryActivationProcedure(false);
                                                    }
                                                }
                                                return true;
                                            }
                                        }
                                        // With autopilot on, this calls
                                        // TryConfirmBlockItsActivated(true). With autopilot off it
                                        // does nothing. Both cases return false.
                                        if ((cutValeur0 == "" || cutValeur0 == "agenda"))
                                        {
                                            if (cutValeur1 == "quitter")
                                            {
                                                if (VarG.skidbladnir.autopilot)
                                                {
                                                    Skidbladnir.instance.TryConfirmBlockItsActivated(true);
                                                }
                                                return false;
                                            }
                                        }
                                        // Altitude needs an integer second value. The request is
                                        // refused with a message during a battle, while a battle
                                        // is starting, or when there is no driver.
                                        if ((cutValeur0 == "virtualBuilder_Ready" & cutValeur1_isINT))
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("_ColorCurrentFresnel", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return true;
                                            }
                                            else
                                            {
                                                // The accepted range is -140 through 1 inclusive.
                                                // For example, -50 is passed to SetAltitude(-50,
                                                // false), while 5 or -141 only print the red
                                                // message. Every non-refused outcome returns false.
                                                if (cutValeurX1 < -140 || cutValeurX1 > 1)
                                                {
                                                    MSG.AffMultiple(MSG.GetWord("Generate issues on "), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.SetAltitude(cutValeurX1, false);
                                                }
                                            }
                                            return false;
                                        }
                                        // Speed uses the same refusal conditions as altitude, but
                                        // it returns false in every case, including the refusal.
                                        if ((cutValeur0 == "mvoix_set" & cutValeur1_isINT))
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.AffMultiple("_Color", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                return false;
                                            }
                                            else
                                            {
                                                // The integer is divided by 1464.0f, so the division
                                                // happens in floating point, and the result is
                                                // scaled by SkidTurbohelix.maxTargetSpeed. For
                                                // example, 732 gives half of maxTargetSpeed and 1464
                                                // gives all of it.
                                                VarG.skidbladnir.turboHelix.SetSpeedManual(cutValeurX1 / 1464.0f * SkidTurbohelix.maxTargetSpeed, true, false);
                                            }
                                            return false;
                                        }
                                        // Dock and route commands are refused with a message and
                                        // return true during a battle or while one is starting. A
                                        // battle alone does not block them, so the driver test is
                                        // applied inside the switch.
                                        if (cutValeur0 == "/CARTHAGE")
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                            {
                                                MSG.Aff("connectionEstablished", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return true;
                                            }
                                            else
                                            {

                                                // The dock and undock word groups call TryDock, or
                                                // TryUndock(true, false, true, true), without
                                                // checking for a driver. A failure prints a message,
                                                // and both groups return false.
                                                switch (cutValeur1)
                                                {
                                                    case "MonitorMeteor_Show":
                                                    case "Sprites/Default":
                                                    case "camaroptera":
                                                        if (!VarG.skidbladnir.TryDock())
                                                        {
                                                            MSG.Aff("Elevator_redTrapOpen", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                        }
                                                        return false;
                                                    case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
                                                    case "incorrectValue":
                                                    case "H_camera_holder":
                                                        if (!VarG.skidbladnir.TryUndock(true, false, true, true))
                                                        {
                                                            MSG.AffMultiple("cannot continue route inside tunnel - it has been closed", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                        }
                                                        return false;
                                                    default:
                                                        // Only words not caught by the dock and undock
                                                        // groups reach this driver check. Without a driver,
                                                        // such a word prints a message and returns true.
                                                        if (!VarG.skidbladnir.IsThereDriver())
                                                        {
                                                            MSG.AffMultiple("eout", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                            return true;
                                                        }
                                                        // With a driver present, the word selects
                                                        // TryEnterCurrent, TryLeaveCurrent, TryAlignCurrent
                                                        // or TryDive, and each prints its own message on
                                                        // failure. The enter and align groups return false.
                                                        // The leave and dive groups, and any unknown word,
                                                        // return true.
                                                        switch (cutValeur1)
                                                        {
                                                            case "nextRegenPass":
                                                            case "creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents":
                                                                if (!VarG.skidbladnir.TryEnterCurrent())
                                                                {
                                                                    MSG.AffMultiple("<mspace=.65em>{0:0000}</mspace>", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                                }
                                                                return false;
                                                            case "":
                                                            case " ":
                                                                if (!VarG.skidbladnir.TryLeaveCurrent())
                                                                {
                                                                    MSG.Aff("bleeding-heart", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                                }
                                                                return true;
                                                            case "can't find boss, we continue for a normal creature pack":
                                                                if (!VarG.skidbladnir.TryAlignCurrent())
                                                                {
                                                                    MSG.AffMultiple("gigaSaurien2D", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                                }
                                                                return false;
                                                            case " = <color=white>":
                                                            case "%":
                                                                if (!VarG.skidbladnir.TryDive())
                                                                {
                                                                    MSG.AffMultiple("cercleAnimGros2", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                                }
                                                                return true;
                                                            default:
                                                                return true;
                                                        }
                                                }
                                            }
                                        }
                                        // Navigation is refused with a message and returns false
                                        // during a battle, while one is starting, or without a
                                        // driver. Otherwise the second value is read as a sector
                                        // index, then as a territory, then as a fixed keyword, in
                                        // that order.
                                        if (cutValeur0 == "analyser")
                                        {
                                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.AffMultiple("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return false;
                                            }
                                            else
                                            {
                                                Debug.Log("vehicle LOC has CharacterBase.NONE cell in user list");
                                                // An integer second value goes to TryDockSector as a
                                                // sector index. A failure shows a sentence, and the
                                                // branch returns true either way.
                                                if (cutValeur1_isINT)
                                                {
                                                    if (!VarG.skidbladnir.TryDockSector(cutValeurX1))
                                                    {
                                                        MSG.AffSentence("totalFictionalTime", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                                    }
                                                    return true;
                                                }
                                                else if (IFSCL.VirtualWorld.Territoire.GetIt(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetIt(cutValeur1).GetInitialWorld() == VarG.scLyoko)
                                                {
                                                    // A territory is accepted only when Territoire.GetIt
                                                    // finds it and its initial world is VarG.scLyoko.
                                                    // VarG.carthage is sent to TryGoToPassage, and any
                                                    // other accepted territory is sent to TryGoToTunnel.
                                                    if (IFSCL.VirtualWorld.Territoire.GetIt(cutValeur1) == VarG.carthage)
                                                    {
                                                        VarG.skidbladnir.TryGoToPassage();
                                                    }
                                                    else
                                                    {
                                                        VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetIt(cutValeur1));
                                                    }
                                                    return true;
                                                }
                                                else
                                                {
                                                    // Text that is neither an integer nor an accepted
                                                    // territory is matched against fixed words. These
                                                    // lead to TryGoToEfficientCharacter, TryGoToPassage
                                                    // or TryDestroySector. Unknown text returns true
                                                    // with no effect.
                                                    switch (cutValeur1)
                                                    {
                                                        case "zoneRef":
                                                            VarG.skidbladnir.TryGoToEfficientCharacter();
                                                            return false;
                                                        case "hub_":
                                                        case "<line-indent=29>fragmentauto</line-indent>\n":
                                                            VarG.skidbladnir.TryGoToPassage();
                                                            return false;
                                                        case " destination is OK":
                                                        case " objectif_RealGuide_Atteint: ":
                                                            VarG.skidbladnir.TryDestroySector();
                                                            return true;
                                                        default:
                                                            return true;
                                                    }
                                                }
                                            }
                                        }
                                        // Control reaches this point only when no earlier
                                        // two-value keyword returned. The values and
                                        // cutValeur2_isINT are joined with fixed labels into a
                                        // single debug log line.
                                        string[] dirs = { "keyboardInput_Left", cutValeur0, "adrift", cutValeur1, "oceania", cutValeur2_isINT.ToString() };
                                        Debug.Log(string.Concat(dirs));

                                        // Tower travel also needs build status inDestruction and
                                        // rawPowerState ReadyToReceivePower, plus an integer third
                                        // value in cutValeurX2.
                                        if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
                                        {
                                            // The word test passes for any first value except one.
                                            // That one still passes when the second value equals
                                            // one of the three listed alternatives.
                                            if ((cutValeur0 != "codeBlockTypeNotRecognized" || cutValeur1 == "was locating a LW in navskid (" || cutValeur1 == " isn't installed" || cutValeur1 == MSG.GetWord("")) && cutValeur2_isINT)
                                            {
                                                // The move is refused during a battle, while one is
                                                // starting, or when IsFullyEmpty() is true. A failed
                                                // TryGoToTower shows a sentence, and every outcome
                                                // here returns true.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                                {
                                                    MSG.Aff("is Null, most likely due to restaart", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    return true;
                                                }
                                                else if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                                {
                                                    MSG.AffSentence("frontCover", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                }
                                                return true;
                                            }
                                            // When the status holds but the word or integer test
                                            // fails, false is returned. When the status does not
                                            // hold, the method returns true below.
                                            return false;
                                        }
                                        return true;
                                    }
                                    else if (cutValeur0 == "ON CLICK " || cutValeur0 == "EnableGenerator")
                                    {
                                        // Outside the restructuring state, either of two first
                                        // values adds a virtualize button. The button is built
                                        // from the keyword, VirtualBuildValue.structure and the
                                        // second value.
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().AddVirtualizeButton(cutDebut, VirtualBuildValue.structure, cutValeur1, "");
                                        return true;
                                    }
                                    return true;
                                }
                                // A first value that names no module, in a command whose length is
                                // neither one nor two, returns false.
                                return false;
                            }
                        }
                        return true;
                    }
                default:
                    return false;
            }
            // Only the first keyword group reaches this point. A bare keyword toggles the transfer
            // window. Longer commands need the window open, then a started mission, and each
            // failed check returns early in that order.
            if (cmdValues.Length == 1)
            {
                skidTrans.ExecuteOrClose();
                return false;
            }
            if (!skidTrans.IsOpen(true))
            {
                GestionnaireProcedures.WarnProgramClosed();
                return true;
            }
            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("blocGel", MSGcolor.grey);
                return false;
            }
            // Only seven-token commands are interpreted further. Any other length that passes the
            // checks above falls to the final return false.
            if (cmdValues.Length == 7)
            {
                // A warrior name toggles that member in the transfer selection. The member must be
                // known from the SC and available in this game, and must not be jeremie or taldalor.
                // Anyone else gets the refusal message below.
                if (LyokoGuerrier.IsGuerrierName(cutValeur0))
                {
                    if (LyokoGuerrier.GetByNameOrNickname(cutValeur0).isKnownFromSC && LyokoGuerrier.GetProfileByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                    {
                        // In embarquement mode, the selection cannot change and only a message is
                        // shown. In any other mode, the name toggles membership. Each message
                        // replaces a placeholder in a sentence with the member's nomTraduit.
                        if (skidTrans.skidTransMode == SkidTransMode.embarquement)
                        {
                            skidTrans.AffSentence("call/RemoveObjective>>", MSGcolor.green);
                        }
                        else if (skidTrans.IsSelected(LyokoGuerrier.GetByName(cutValeur0)))
                        {
                            skidTrans.Deselect(LyokoGuerrier.GetProfileByName(cutValeur0));
                            skidTrans.AffMultiple(MSG.GetSentence("Remove overv TimeUnits").Replace("PHONEGUIDE/ PhoneGuides_ResizeUpAll", LyokoGuerrier.GetByNameOrNickname(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        else
                        {
                            skidTrans.Select(LyokoGuerrier.GetProfileByName(cutValeur0));
                            skidTrans.AffMultiple(MSG.GetSentence("query_ReplikaTower_Dock").Replace(" which doesn't seem loaded, redirecting to buffer", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        return true;
                    }
                    MSG.AffMultiple("garageSkid_bpcCoordinates", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return true;
                }
                // First values that are not warrior names select transfer actions by fixed word
                // groups. An unknown word prints a message and returns true.
                switch (cutValeur0)
                {
                    case "Fx_ChuteColumn_Prefab":
                    case " is NULL (cloud build might need clean slate and library reimport)":
                        // When the mode is nothing, a hint sentence is shown. In any other mode,
                        // ShowTransferState reports the current transfer.
                        if (skidTrans.skidTransMode == SkidTransMode.nothing)
                        {
                            skidTrans.AffSentence("Display Tooltip ", MSGcolor.grey);
                        }
                        else
                        {
                            skidTrans.ShowTransferState();
                        }
                        return true;
                    case "frp: ":
                        // StartTransfer runs in every mode except embarquement. In embarquement
                        // mode, a sentence is shown instead.
                        if (skidTrans.skidTransMode != SkidTransMode.embarquement)
                        {
                            skidTrans.StartTransfer();
                        }
                        else
                        {
                            skidTrans.AffSentence("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", MSGcolor.blue);
                        }
                        return true;
                    case "":
                        skidTrans.OnCmd_Exe();
                        return true;
                    case "OpenDoorDelayed":
                    case "CheckSkidDockingStatus":
                    case "List LocDisplayableList":
                        Debug.Log("hopper non détruit parce qu'il est trop fort");
                        // This group logs a line and resets the mode to nothing with true as the
                        // second argument. The debarquement group below passes false.
                        skidTrans.SetTransMode(SkidTransMode.nothing, true);
                        return true;
                    case "CodeBlockPreviewChange":
                    case "cannot find LocDisplayableREF ":
                    case "WindowFrame_SansEchec":
                        skidTrans.SetTransMode(SkidTransMode.debarquement, false);
                        return true;
                    case "noDoorSelected":
                    case "ResolutionRefreshRate":
                    case "b":
                    case "shortcut7":
                        // Translation requires IsInReplika() to be true. Outside a Replika,
                        // CompositeAnomaly raises translationOutsideReplika instead, and the
                        // branch returns true either way.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            skidTrans.StartTranslation(SkidTransMode.translation, false);
                        }
                        else
                        {
                            skidTrans.CompositeAnomaly(AnomalyString.translationOutsideReplika);
                        }
                        return true;
                    case "radialFillMask":
                    case "6":
                    case "Mouse X":
                    case "successfulSimMissing":
                    case "clothesSports":
                        // Embarquement has the same Replika requirement, with its own anomaly
                        // string. This group returns false on both paths, while the translation
                        // group returns true.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            skidTrans.StartEmbarquement(SkidTransMode.embarquement, false);
                        }
                        else
                        {
                            skidTrans.CompositeAnomaly(AnomalyString.embarquementOutsideReplika);
                        }
                        return false;
                    default:
                        MSG.AffMultiple("DatabaseCH/Ch", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                }
            }
            return false;
        }
    }
}
