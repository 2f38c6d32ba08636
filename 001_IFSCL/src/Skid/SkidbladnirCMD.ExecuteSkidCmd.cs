/*
 * Routes console commands for the Skidbladnir vehicle, after two gates: a supercomputer or
 * branched console must be in use, and the skid control program must be installed on the wome OS.
 * ExecuteSkidCmd branches on cutDebut. One pair of prefixes drives the PrgSkidTrans transfer
 * window: it opens the window, toggles crew selection and switches transfer modes. The other pair
 * either toggles the skid control and docking-field windows or, when the argument count is not
 * one, passes every parsed value to OnCmd_Navigation. OnCmd_Navigation branches on the argument
 * count (7, 8 or 6) and on the vehicle's build and power state before acting on VarG.skidbladnir.
 * The integers cutValeurX1 and cutValeurX2 are read only after their matching _isINT flag has been
 * tested.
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
        /// Both gates return true before cutDebut is even looked at, so no command in this method
        /// runs while the supercomputer is not in use or the wome OS lacks the skid control
        /// program.
        /// </summary>
        public static bool ExecuteSkidCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }

            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.wome).installed)
            {
                return true;
            }

            PrgSkidTrans prgSkidTrans;
            // Only the first case pair leaves the switch with break, and every other case returns.
            // The code after the switch therefore serves only the transfer window, with
            // prgSkidTrans already assigned.
            switch (cutDebut)
            {
                case "":
                case ".json":
                    prgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.wome);
                    // OnCmd_MinMax gets the first chance at cutValeur0. When it reports a match,
                    // the method stops with false. Otherwise processing continues after the
                    // switch.
                    if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }

                    break;
                case "LyokoGuidePrefab":
                case "inversClim":
                    // A single value toggles the control windows. Any other count, zero included,
                    // goes to OnCmd_Navigation, which acts only from five values upward and
                    // otherwise returns true.
                    if (cmdValues.Length != 1)
                    {
                        return OnCmd_Navigation(cmdValues, cutDebut, cutValeur0, cutValeur1, cutValeur1_isINT, cutValeurX1, cutValeur2_isINT, cutValeurX2);
                    }

                    // If the control window is open, it is closed together with the docking field,
                    // so the two windows never stay half open. This path returns true, while the
                    // opening paths below return false.
                    if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                    {
                        ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                        ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                        return true;
                    }

                    // With the control window closed, the result depends on build status. A
                    // running build opens control plus the docking field, a build in creation
                    // opens only the docking field, and any other status prints the backGame word
                    // in red on the lm OS.
                    if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.running)
                    {
                        // When the graph is not ready, CanDisembark on lastRegisteredSector.superc
                        // decides which of two anomaly texts is queried. Neither window opens in
                        // that case.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                            ProgramsF.GetA_SC<PrgSkidDockingField>().Show();
                        }
                        else if (VarG.skidbladnir.lastRegisteredSector.superc.CanDisembark())
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("EmbarquementCadre_Debarquement");
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("</mspace>");
                        }
                    }
                    else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation)
                    {
                        // This mirrors the running case but toggles only the docking field, and
                        // CanEmbark picks the anomaly text when the graph is not ready.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
                        {
                            ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                        }
                        else if (VarG.skidbladnir.lastRegisteredSector.superc.CanEmbark())
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Signal_ReadyToLogin");
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("actionAlreadyPerformed");
                        }
                    }
                    else
                    {
                        MSG.AffMultiple(MSG.GetWord("backGame"), OSTarget.lm, MSGcolor.red);
                    }

                    return false;
                // Prefixes other than the four listed are not handled here and return false.
                default:
                    return false;
            }

            // With no value, the transfer window just toggles. The open-window and mission checks
            // below apply only when at least one value was given.
            if (cmdValues.Length == 0)
            {
                prgSkidTrans.ExecuteOrClose();
                return false;
            }

            // Order matters here: the window must be open before the mission is checked. A closed
            // window returns false, while a mission that has not started returns true after its
            // purple message.
            if (!prgSkidTrans.IsOpen(true))
            {
                GestionnaireProcedures.AffNotOpen();
                return false;
            }

            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("hscan", MSGcolor.purple);
                return true;
            }

            // Only one-value commands act. Two or more values skip this block and end at the final
            // return false.
            if (cmdValues.Length == 1)
            {
                // A crew name is tested before the keyword switch, so any keyword that is also a
                // crew name never reaches that switch.
                if (LyokoGuerrier.Exists(cutValeur0))
                {
                    // The crew member must be known to this computer and available in the game.
                    // jeremie and taldalor are always excluded, even when both checks pass. Any
                    // failure reports not found.
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByCmdName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                    {
                        // In mode nothing, selection is refused with a grey message. In any other
                        // mode, the crew member's selection toggles, and the printed sentence has
                        // its placeholder replaced by the translated name.
                        if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
                        {
                            prgSkidTrans.AffSentence("arms", MSGcolor.grey);
                        }
                        else if (prgSkidTrans.IsSelected(LyokoGuerrier.GetByName(cutValeur0)))
                        {
                            prgSkidTrans.Unselect(LyokoGuerrier.GetByName(cutValeur0));
                            prgSkidTrans.AffMultiple(MSG.GetSentence("_").Replace("[", LyokoGuerrier.GetByCmdName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        else
                        {
                            prgSkidTrans.Select(LyokoGuerrier.GetByCmdName(cutValeur0));
                            prgSkidTrans.AffMultiple(MSG.GetSentence("potdecolle").Replace("fairy-bluebird", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }

                        return false;
                    }

                    // Reached when the name exists but a check above fails. It returns true,
                    // unlike the successful toggle, which returns false.
                    MSG.Aff("not found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    return true;
                }

                switch (cutValeur0)
                {
                    // These keywords clear every selection in an active mode. In mode nothing they
                    // only print a yellow message.
                    case "{0:0000}":
                    case "identifiant":
                        if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
                        {
                            prgSkidTrans.AffSentence("locked", MSGcolor.yellow);
                        }
                        else
                        {
                            prgSkidTrans.UnSelectAll();
                        }

                        return false;
                    // Only reports: a green sentence in embarquement mode, otherwise the
                    // impossible-transfer message. The mode itself is left unchanged.
                    case "transfimpo":
                        if (prgSkidTrans.skidTransMode == SkidTransMode.embarquement)
                        {
                            prgSkidTrans.AffSentence("<color=magenta>ON DISABLE ", MSGcolor.green);
                        }
                        else
                        {
                            prgSkidTrans.AffTransImpossible();
                        }

                        return true;
                    // Hands the command to OnCmd_Exe on the transfer program and returns true.
                    case "/":
                        prgSkidTrans.OnCmd_Exe();
                        return true;
                    // Logs, then resets the transfer program to mode nothing with the flag false.
                    case "scan":
                    case "2":
                    case "selectFdToWorkOn":
                    case " already displayed & not reset - init stopped":
                        Debug.Log("transfsave");
                        prgSkidTrans.ResetMode(SkidTransMode.nothing, false);
                        return false;
                    // Moves the transfer program into collecting mode through SwitchMode.
                    case "pelican":
                    case " is found crd":
                    case "alocate":
                    case "INITIATE SOURCECODE\n":
                        prgSkidTrans.SwitchMode(SkidTransMode.collecting, false);
                        return true;
                    // Embarquement starts only while the vehicle is in a Replika. Outside one, the
                    // skidNotInReplika anomaly is shown instead. Both outcomes return true.
                    case "EmbarquementCircle_Occupied":
                    case "disquette":
                    case "] ":
                    case "jeremie":
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            prgSkidTrans.StartMode(SkidTransMode.embarquement, true);
                        }
                        else
                        {
                            prgSkidTrans.CompositeAnomaly(AnomalyString.skidNotInReplika);
                        }

                        return true;
                    // Same Replika test as embarquement, but this starts goout through LaunchMode
                    // and reports skidCannotLeave on failure.
                    case "cartescann - OnOpenFinished for LW:":
                    case ") in ":
                    case "leafbird":
                    case " = <color=white>":
                    case "programNotCompiledBefore":
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            prgSkidTrans.LaunchMode(SkidTransMode.goout, true);
                        }
                        else
                        {
                            prgSkidTrans.CompositeAnomaly(AnomalyString.skidCannotLeave);
                        }

                        return true;
                    // An unknown single word prints a white message on the OS currently in use and
                    // returns false.
                    default:
                        MSG.Aff("social", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                        return false;
                }
            }

            // Reached by transfer commands that carry two or more values.
            return false;
        }

        /// <summary>
        /// Handles navigation commands by argument count. With five or more values, a module name
        /// or shortcut in cutValeur0 wins over everything else. Otherwise seven values drive
        /// dematerialize and rematerialize, eight values drive autopilot, heading, speed, docking
        /// and routing, and six values target a tower.
        /// </summary>
        private static bool OnCmd_Navigation(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Fewer than five values skip everything and return true at the end.
            if (cmdValues.Length >= 5)
            {
                // When a module matches, no other branch runs. It is selected only with exactly
                // eight values, and every other count falls to the final return true.
                if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                {
                    SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                    if (cmdValues.Length == 8)
                    {
                        SkidPanelManager.instance.SelectModule(module);
                    }
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven values need a virtualized vehicle, otherwise the method returns true
                    // without acting. While linkedLGuide is in any transition other than none, a
                    // red message is printed and the method returns false.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
                    {
                        if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransition.none)
                        {
                            // One keyword dematerializes with origin MANUAL and returns false.
                            // Another rematerializes and returns true. Any other word returns
                            // false.
                            switch (cutValeur0)
                            {
                                case "NOTFOUND":
                                    VarG.skidbladnir.Dematerialize(DematerOriginType.MANUAL);
                                    return false;
                                case ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour":
                                    VarG.skidbladnir.Rematerialize();
                                    return true;
                                default:
                                    return false;
                            }
                        }

                        MSG.AffMultiple(MSG.GetWord("hasFocus") + "cannot find REF " + MSG.GetSentence("submitValue: "), OSTarget.wome, MSGcolor.red);
                        return false;
                    }

                    return true;
                }
                else if (cmdValues.Length == 8)
                {
                    // These eight-value checks need a vehicle that is not created and is powered.
                    // They run in order, and each returns only when all of its conditions match. A
                    // partial match, such as the right first value with the wrong second, falls
                    // through to the later checks and finally to return true.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.powered)
                    {
                        if (cutValeur0 == "BattleGuide recyclable" || cutValeur0 == "skidOnStartupNoDESCR")
                        {
                            if (cutValeur1 == "skid")
                            {
                                // Autopilot starts only when it is off and CanAutoPilot allows it.
                                // If autopilot is already on, nothing happens and the method
                                // returns true.
                                if (!VarG.skidbladnir.autopilot)
                                {
                                    if (!VarG.skidbladnir.CanAutoPilot())
                                    {
                                        MSG.Aff("ManettePush", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    }
                                    else
                                    {
                                        Skidbladnir.instance.StartAutopilot(false);
                                    }
                                }

                                return true;
                            }
                        }

                        if (cutValeur0 == "" || cutValeur0 == "Fx_DestructionCarthage_Prefab")
                        {
                            if (cutValeur1 == " not found")
                            {
                                // Stops autopilot only when it is running. Both cases return true.
                                if (VarG.skidbladnir.autopilot)
                                {
                                    Skidbladnir.instance.StopAutopilot(false);
                                }

                                return true;
                            }
                        }

                        // The guard used by heading, speed and routing refuses action during a
                        // battle, while a battle is starting, or when there is no driver.
                        if (cutValeur0 == "couldn't find supercomputer " & cutValeur1_isINT)
                        {
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.Aff("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                            }

                            // The accepted heading runs from -79 to 189 inclusive. For example,
                            // 189 is passed to SetCapTarget, while 190 or -80 prints the navskid
                            // word in red. Values are rejected, not clamped.
                            if (cutValeurX1 < -79 || cutValeurX1 > 189)
                            {
                                MSG.AffMultiple(MSG.GetWord("navskid"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            else
                            {
                                VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
                            }

                            return false;
                        }

                        if (cutValeur0 == "le monstre appelle les autres monstres présents sur le territoire" & cutValeur1_isINT)
                        {
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.Aff("needsRevision_Earth", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }

                            // Because 859f is a float, the division is done in floating point, so
                            // 429 gives about 0.4994 of maxTargetSpeed instead of an integer 0.
                            // The value 859 maps to exactly maxTargetSpeed and 0 to zero. No clamp
                            // is applied in this code.
                            VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 859f * SkidTurbohelix.maxTargetSpeed, true, true);
                            return false;
                        }

                        // Unlike the other guards, a battle here returns false, and no driver
                        // check happens yet. Dock and undock run before the driver test, so they
                        // work without a driver, while the manoeuvres further down require one.
                        if (cutValeur0 == "missingBuildCommands")
                        {
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                            {
                                MSG.Aff("PRE_LOAD - List ReadmeConfig", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;
                            }

                            switch (cutValeur1)
                            {
                                case "":
                                case " has been loaded":
                                case " setStatus to: ":
                                    if (!VarG.skidbladnir.TryDock())
                                    {
                                        MSG.Aff("Show Create MissionOverlay", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }

                                    // Docking returns true whether TryDock succeeds or fails. Only
                                    // the failure prints a message.
                                    return true;
                                case "max":
                                case "raz prg Overv":
                                case "0.00":
                                    if (!VarG.skidbladnir.TryUndock(false, false, true, false))
                                    {
                                        MSG.Aff("overvehicule", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    }

                                    return true;
                            }

                            // From here on, every subcommand needs a driver. Without one, an
                            // orange message is printed and the method returns true.
                            if (!VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.Aff("\nend type virtual_structure", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return true;
                            }

                            // Each manoeuvre prints its own message when the Try call fails.
                            // Aligning returns false, while entering, leaving, diving and any
                            // unknown word return true.
                            switch (cutValeur1)
                            {
                                case "SetDate":
                                case "MC::":
                                    if (!VarG.skidbladnir.TryEnterCurrent())
                                    {
                                        MSG.Aff("skidTransMode_ChangePilot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }

                                    return true;
                                case "skimmer":
                                case "virtualShellAccess":
                                    if (!VarG.skidbladnir.TryLeaveCurrent())
                                    {
                                        MSG.Aff("_fxBLIP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    }

                                    return true;
                                case "ça devrait être appellé uniquement par le fictionalTime que l'on change":
                                case " X":
                                    if (!VarG.skidbladnir.TryAlignCurrent())
                                    {
                                        MSG.Aff("clé", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }

                                    return false;
                                case "_RampsTex":
                                case ": ":
                                    if (!VarG.skidbladnir.TryDive())
                                    {
                                        MSG.Aff("graph grille not found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    }

                                    return true;
                                default:
                                    return true;
                            }
                        }

                        // Routing passes the battle and driver guard, logs, then reads cutValeur1
                        // three ways in order: as a waypoint index, as a territory name, and as a
                        // fixed keyword.
                        if (cutValeur0 == "cannot randomDirectRememberVirt if ")
                        {
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.Aff("updateLG ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }

                            Debug.Log("aelita");
                            if (cutValeur1_isINT)
                            {
                                // A numeric cutValeur1 always ends here with true. A failed
                                // TryGoToWaypoint only adds a blue sentence.
                                if (!VarG.skidbladnir.TryGoToWaypoint(cutValeurX1))
                                {
                                    MSG.AffSentence("OnReceiveCombinedRawPower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                }

                                return true;
                            }

                            // The territory must exist and belong to VarG.scLyoko. Names from
                            // other worlds fall through to the keyword switch below.
                            if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByCmdName(cutValeur1).GetVirtualWorld() == VarG.scLyoko)
                            {
                                // VarG.carthage is reached through the passage, and every other
                                // territory through its tunnel. Both return false.
                                if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                {
                                    VarG.skidbladnir.TryGoToPassage();
                                }
                                else
                                {
                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetByCmdName(cutValeur1));
                                }

                                return false;
                            }

                            // Fixed words go to the center, the passage, or back, each returning
                            // true. Anything else returns false.
                            switch (cutValeur1)
                            {
                                case "Y":
                                    VarG.skidbladnir.TryGoToCenter();
                                    return true;
                                case "$presetDefault":
                                case "/CARTHAGE":
                                    VarG.skidbladnir.TryGoToPassage();
                                    return true;
                                case " - 0 slot left in battle, too much monsters, we don't add more to the battle for now":
                                case "":
                                    VarG.skidbladnir.TryGoBack();
                                    return true;
                                default:
                                    return false;
                            }
                        }

                        // Reached when the eight-value command matched none of the first values
                        // above.
                        return true;
                    }

                    // When the not-created-and-powered test fails, two keywords instead set the
                    // structure value on PrgVirtualBuilder, passing cutDebut. Anything else
                    // returns false.
                    if (cutValeur0 == "cryptoIdle" || cutValeur0 == " is NULL")
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "rampant");
                        return true;
                    }

                    return false;
                }
                else if (cmdValues.Length == 6)
                {
                    // Every six-value command is logged before its status is checked.
                    Debug.Log(string.Concat(cutValeur0, "continuer", cutValeur1, cutValeur2_isINT.ToString(), "couldn't find linkedVirtualWorld of vshell ", "set month = "));
                    // Six values act only while the vehicle is in creation and powered. Otherwise
                    // control falls to the final return true.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.powered)
                    {
                        // Because && binds tighter than ||, the three cutValeur1 tests form one
                        // group. The branch runs when cutValeur2_isINT holds and either cutValeur0
                        // differs from the listed word, or cutValeur1 equals MSG.GetWord("Aim")
                        // and is neither of the two listed words.
                        if ((cutValeur0 != "TODO 45X_BETA display warning there's no software" || cutValeur1 != "couldn't find marker DESTINATIONQUIT" && cutValeur1 != "a" && cutValeur1 == MSG.GetWord("Aim")) & cutValeur2_isINT)
                        {
                            // Refused during a battle, while one is starting, or when IsFullyEmpty
                            // reports an empty vehicle. Each of these prints a grey message.
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                            {
                                MSG.Aff(": node has been found but it's not walkable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return true;
                            }

                            // The integer form of the second value picks the tower. A failed
                            // TryGoToTower only prints a yellow sentence, and both outcomes return
                            // true.
                            if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                            {
                                MSG.AffSentence("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }

                            return true;
                        }

                        return true;
                    }
                }
            }

            // This is the default for fewer than five values, exactly five, a module match, and
            // six-value commands outside the in-creation and powered state.
            return true;
        }
    }
}
