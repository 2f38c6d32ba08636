/*
 * Dispatches one parsed console command, selected by cutDebut, to one of two command families once
 * two gates pass: the SC-or-branched check and the installed flag of the PrgSkidControl returned
 * by GetAByOS at 0. The "_ColorCurrent" family acts on VarG.skidbladnir and its programs. It
 * branches on the count of cmdValues and on build status, power state, battle flags and driver
 * presence, and it returns inside the switch on every path. The "_Interpolation" family offers
 * cutValeur0 to PrgSkidTrans.OnCmd_MinMax. If that declines it, control falls to the trailing
 * section, which needs the trans window open and a started mission before its four-value
 * sub-commands run.
 */
namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues is read only for its Length, and the string tests use cutValeur0 and
        /// cutValeur1. cutValeurX1 is read only where cutValeur1_isINT is tested true in the same
        /// condition (cap target, speed and tower number). cutValeurX2 is read only under
        /// cutValeur2_isINT.
        /// </summary>
        public static bool __BB_OBFUSCATOR_26(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Both gates run before cutDebut is looked at. A missing PrgSkidControl install
            // therefore blocks the trans family as well as the skid one, and it returns true
            // rather than false.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidControl>(0).installed)
            {
                return true;
            }
            IFSCL.Programs.PrgSkidTrans skidTrans;
            // skidTrans is assigned only in the first case. Every path of the other cases returns
            // inside the switch, so the code after the switch always sees it set.
            switch (cutDebut)
            {
                case "_Interpolation":
                case "animTerreBleuReverse":
                    skidTrans = ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidTrans>(0);
                    // OnCmd_MinMax gets the first word and the argument count. When it reports
                    // true, the command counts as handled and the method returns false without
                    // reaching the window and mission checks below.
                    if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    break;
                case "_ColorCurrent":
                case "SpawningCircuitConfig: ":
                    // With no arguments the command toggles. An open PrgSkidControl is closed
                    // together with PrgSkidDockingField; otherwise the build status picks what to
                    // open or which anomaly query to raise.
                    if (cmdValues.Length == 0)
                    {
                        if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().CloseWin(true);
                            return false;
                        }
                        if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.inCreation)
                        {
                            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.__BB_OBFUSCATOR_92())
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().OnSkidCmd();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_28())
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("SkidFenleren_04");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("VolumeFenetresOverall");
                            }
                        }
                        else if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.notCreated)
                        {
                            if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.__BB_OBFUSCATOR_36())
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("frolion");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("keyboardInput_Down");
                            }
                        }
                        else
                        {
                            // Any status other than inCreation or notCreated only produces a
                            // message, and the bare command still returns false.
                            MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("player"), (OSTarget)0, MSGcolor.blue);
                        }
                        return false;
                    }
                    // Argument counts from 1 upward are handled here. A module name or shortcut
                    // takes priority over every other sub-command with the same count.
                    if (cmdValues.Length >= 1)
                    {
                        // The module lookup runs before the count checks, so a cutValeur0 that
                        // resolves to a module never reaches the seven-, six- or five-value
                        // commands. Only a seven-value call passes the module to SkidPanelManager;
                        // any other count just returns false.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            if (cmdValues.Length == 7)
                            {
                                SkidPanelManager.instance.__BB_OBFUSCATOR_16(module);
                            }
                            return false;
                        }
                        if (cmdValues.Length == 7)
                        {
                            // Seven-value commands need the inCreation status, and any other
                            // status returns false with no message.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // With lgTransition at 0 the sub-command runs; a non-zero
                                // lgTransition shows the message below and returns true. For
                                // example, "ShowPointer" calls Devirtualiser with MANUAL origin
                                // and returns false, while an unrecognised word returns true and
                                // does nothing.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == 0)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "ShowPointer":
                                            VarG.skidbladnir.Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
                                            break;
                                        case "":
                                            VarG.skidbladnir.__BB_OBFUSCATOR_76();
                                            return true;
                                        default:
                                            return true;
                                    }
                                    return false;
                                }
                                MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43(" DESTINATION :") + "pod_" + MSG.GetSentence("resetProfile"), (OSTarget)1, MSGcolor.blue);
                                return true;
                            }
                            return false;
                        }
                        if (cmdValues.Length == 6)
                        {
                            // Six-value commands act only when the build status and rawPowerState
                            // both equal the values cast from 8. Inside this block, a cutValeur0
                            // that matches no branch returns true. If either value differs, only
                            // the "sensors"/"rouge" forward further down can act.
                            if (VarG.skidbladnir.GetStatus() == (VirtualBuildStatus)8 && VarG.skidbladnir.rawPowerState == (RawPowerState)8)
                            {
                                if (cutValeur0 == "incorrectValue" || cutValeur0 == "tower that was being entered can't be found anymore (probably destroyed while entering it), we get out")
                                {
                                    if (cutValeur1 == "devMortelle")
                                    {
                                        if (!VarG.skidbladnir.autopilot)
                                        {
                                            if (!VarG.skidbladnir.__BB_OBFUSCATOR_17())
                                            {
                                                MSG.__BB_OBFUSCATOR_18("discord", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                                            }
                                            else
                                            {
                                                Skidbladnir.instance.__BB_OBFUSCATOR_40(false);
                                            }
                                        }
                                        return false;
                                    }
                                }
                                if (cutValeur0 == "storyStep called directly without loadingScreen" || cutValeur0 == "BuildFinished stop acceleration")
                                {
                                    // This only clears autopilot. When autopilot is already off,
                                    // the command does nothing and still returns false.
                                    if (cutValeur1 == "vmapToSkid")
                                    {
                                        if (VarG.skidbladnir.autopilot)
                                        {
                                            Skidbladnir.instance.SetAutoPilot(false);
                                        }
                                        return false;
                                    }
                                }
                                // Numeric cap target needs no battle in progress or starting, plus
                                // a driver aboard. The accepted range is -141 to 117 inclusive: 50
                                // calls SetCapTarget(50, false), while 118 or -142 only show a
                                // message.
                                if (cutValeur0 == "" & cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.__BB_OBFUSCATOR_59("--", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return false;
                                    }
                                    if (cutValeurX1 < -141 || cutValeurX1 > 117)
                                    {
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("carteGraphVirt_appearReverse"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    }
                                    else
                                    {
                                        VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
                                    }
                                    return false;
                                }
                                // Speed scales linearly as cutValeurX1 / 1798 of
                                // SkidTurbohelix.maxTargetSpeed, using float division, so nothing
                                // is truncated. 899 gives half of maxTargetSpeed and 1798 gives
                                // all of it. Values outside 0..1798 keep the same ratio; -899
                                // gives minus half.
                                if (cutValeur0 == "Init" & cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.__BB_OBFUSCATOR_17("navskid", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return false;
                                    }
                                    VarG.skidbladnir.turboHelix.__BB_OBFUSCATOR_26(cutValeurX1 / 1798f * SkidTurbohelix.maxTargetSpeed, false, false);
                                    return false;
                                }
                                if (cutValeur0 == "obj_outBed")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.__BB_OBFUSCATOR_17("SetMazeMove ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return false;
                                    }
                                    switch (cutValeur1)
                                    {
                                        case "cubeReseau":
                                        case "monoscan":
                                        case "init":
                                            // Each group shows a message when its Try call returns
                                            // false, but the return value depends on the group,
                                            // not on success. A failed TryDock still returns true,
                                            // and a failed TryLeaveCurrent returns false.
                                            if (!VarG.skidbladnir.TryDock())
                                            {
                                                MSG.__BB_OBFUSCATOR_17("_EmissionColor", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            }
                                            return true;
                                        case "_":
                                        case "prp":
                                        case "): ":
                                            if (!VarG.skidbladnir.__BB_OBFUSCATOR_3(false, true, true, false))
                                            {
                                                MSG.__BB_OBFUSCATOR_17("Unconscious", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                                            }
                                            return true;
                                        default:
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("buildParametersSaved", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return false;
                                            }
                                            // This second switch on the same cutValeur1 runs only
                                            // after the driver check. A word matching none of its
                                            // groups returns false silently.
                                            switch (cutValeur1)
                                            {
                                                case "_from_":
                                                case " shouldn't be created on other OS than SC":
                                                    if (!VarG.skidbladnir.TryEnterCurrent())
                                                    {
                                                        MSG.__BB_OBFUSCATOR_59("devirtImpoParalyser", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }
                                                    return true;
                                                case " - ":
                                                case "fenlerenInUse":
                                                    if (!VarG.skidbladnir.TryLeaveCurrent())
                                                    {
                                                        MSG.__BB_OBFUSCATOR_59("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)5);
                                                    }
                                                    return false;
                                                case "POPUP/ Display  ":
                                                case "carthage":
                                                    if (!VarG.skidbladnir.TryAlignCurrent())
                                                    {
                                                        MSG.Aff("memorySelected", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                                                    }
                                                    return true;
                                                case "HU":
                                                case "odd":
                                                    if (!VarG.skidbladnir.TryDive())
                                                    {
                                                        MSG.__BB_OBFUSCATOR_17("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
                                                    }
                                                    return false;
                                            }
                                            return false;
                                    }
                                }
                                if (cutValeur0 == "Hospital")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("OnLocAnimEnded", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return false;
                                    }
                                    UnityEngine.Debug.Log((object)"[X]");
                                    // An integer second value is taken as a tower number for
                                    // TryGoToTower. The method returns false whether or not the
                                    // attempt succeeds; failure only adds a message.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                        {
                                            MSG.AffSentence("  ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        return false;
                                    }
                                    if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur1).__BB_OBFUSCATOR_87() == VarG.scLyoko)
                                    {
                                        if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur1) == VarG.carthage)
                                        {
                                            VarG.skidbladnir.TryGoToPassage();
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1));
                                        }
                                        return true;
                                    }
                                    // Fixed destination words are tried only after the territory
                                    // test fails. The garage and passage words return true. The
                                    // "PLAYERNAME" group breaks out of the switch, so it returns
                                    // false like an unmatched word.
                                    switch (cutValeur1)
                                    {
                                        case "</color>":
                                            VarG.skidbladnir.TryGoToGarage();
                                            return true;
                                        case "lgToCarthage.count ":
                                        case "sector":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return true;
                                        case "PLAYERNAME":
                                        case "Elevator_boxTrapOpening - cat Side OPEN ":
                                            VarG.skidbladnir.__BB_OBFUSCATOR_22();
                                            break;
                                    }
                                    return false;
                                }
                                return true;
                            }
                            // Reached only when the status and power guard above fails. cutDebut,
                            // bipolarCrd and cutValeur1 are forwarded to PrgVirtualBuilder.
                            if (cutValeur0 == "sensors" || cutValeur0 == "rouge")
                            {
                                ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, " so supersmoke will be deleted");
                                return true;
                            }
                            return false;
                        }
                        else if (cmdValues.Length == 5)
                        {
                            // The five-value call is logged before the state guard, so it is
                            // written even when the guard rejects the command. string.Concat
                            // treats null entries as empty, so slots 0, 2 and 4 add nothing.
                            string[] logParts = new string[8];
                            logParts[1] = "SetCloneLW ";
                            logParts[1] = cutValeur0;
                            logParts[6] = "Mountain";
                            logParts[3] = cutValeur1;
                            logParts[7] = " | direct=";
                            logParts[5] = cutValeur2_isINT.ToString();
                            UnityEngine.Debug.Log((object)string.Concat(logParts));
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == (RawPowerState)4)
                            {
                                if ((cutValeur0 == "_ColorNewFresnel" && (!(cutValeur1 == "visuelAelitaImpo") && !(cutValeur1 == "_DissolveDistance") && cutValeur1 == MSG.__BB_OBFUSCATOR_11("compilationFailed"))) & cutValeur2_isINT)
                                {
                                    // Unlike the six-value tower command, this guard tests
                                    // IsFullyEmpty instead of IsThereDriver.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("no currentPupitre to display '", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
                                        return false;
                                    }
                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                    {
                                        MSG.AffSentence("sim", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                                    }
                                    return true;
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // Counts of one to four, and of eight or more, have no skid
                            // sub-commands here and return true, unless cutValeur0 named a module
                            // above.
                            return true;
                        }
                    }
                    return false;
                default:
                    return true;
            }
            // The bare command toggles the trans window before the open check, so it works while
            // the window is closed. Every argument form below needs the window open and, after
            // that, a started mission.
            if (cmdValues.Length == 0)
            {
                skidTrans.ExecuteOrClose();
                return true;
            }
            if (!skidTrans.IsOpen(true))
            {
                GestionnaireProcedures.__BB_OBFUSCATOR_75();
                return true;
            }
            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("e", MSGcolor.blue);
                return false;
            }
            if (cmdValues.Length == 4)
            {
                if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
                {
                    // A character can be selected only if it is known from SC, is game-available,
                    // and is neither VarG.jeremie nor VarG.taldalor. Otherwise the failure message at
                    // the end of this block is shown.
                    if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                    {
                        if (skidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
                        {
                            skidTrans.AffSentence("totalFictionalTime", (MSGcolor)7);
                        }
                        else if (skidTrans.__BB_OBFUSCATOR_13(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0)))
                        {
                            skidTrans.__BB_OBFUSCATOR_123(LyokoGuerrier.GetByName(cutValeur0));
                            skidTrans.AffMultiple(MSG.GetSentence("NO CODE LOADED\n**********************************************\n").Replace("erreurCoord", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit), MSGcolor.blue);
                        }
                        else
                        {
                            skidTrans.__BB_OBFUSCATOR_52(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
                            skidTrans.AffMultiple(MSG.GetSentence("nuclearSuit").Replace("nene", LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        return true;
                    }
                    MSG.Aff(" | ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                    return false;
                }
                if (cutValeur0 == "OnVmapCleanFollow" || cutValeur0 == "incorrectValue")
                {
                    if (skidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.embarquement)
                    {
                        skidTrans.AffSentence("<color=#A35066>", (MSGcolor)7);
                    }
                    else
                    {
                        skidTrans.__BB_OBFUSCATOR_31();
                    }
                    return true;
                }
                if (cutValeur0 == "sunbeam")
                {
                    if (skidTrans.skidTransMode != IFSCL.Programs.SkidTransMode.nothing)
                    {
                        skidTrans.__BB_OBFUSCATOR_69();
                    }
                    else
                    {
                        skidTrans.AffSentence("DisplaySector ", (MSGcolor)6);
                    }
                    return false;
                }
                if (cutValeur0 == "")
                {
                    // An empty first word runs OnCmd_Exe and returns false.
                    skidTrans.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "" || cutValeur0 == "exchange marker notified!" || cutValeur0 == " origin = " || cutValeur0 == "OnWhiteScreen_2")
                {
                    UnityEngine.Debug.Log((object)"");
                    skidTrans.__BB_OBFUSCATOR_64(IFSCL.Programs.SkidTransMode.nothing, true);
                    return true;
                }
                if (cutValeur0 == "diarykawa" || cutValeur0 == "OnWhiteScreen_0" || cutValeur0 == "g" || cutValeur0 == "SetSpeed at 1")
                {
                    // This switches to detranslation without the IsInReplika test used by the next
                    // two groups.
                    skidTrans.SetMode(IFSCL.Programs.SkidTransMode.detranslation, false);
                    return false;
                }
                if (cutValeur0 == " ne peut s'engager en combat avec meduse car est confus" || cutValeur0 == "Sprites/Default" || cutValeur0 == " DoParalyzeMidAir: " || cutValeur0 == "overwing")
                {
                    if (VarG.skidbladnir.IsInReplika())
                    {
                        skidTrans.SetMode((IFSCL.Programs.SkidTransMode)6, false);
                    }
                    else
                    {
                        skidTrans.CompositeAnomaly((AnomalyString)53);
                    }
                    return false;
                }
                if (cutValeur0 == "meduse" || cutValeur0 == "i" || cutValeur0 == "Speed" || cutValeur0 == "towerPod_" || cutValeur0 == "")
                {
                    if (VarG.skidbladnir.IsInReplika())
                    {
                        skidTrans.__BB_OBFUSCATOR_139(IFSCL.Programs.SkidTransMode.detranslation, false);
                    }
                    else
                    {
                        skidTrans.CompositeAnomaly((AnomalyString)100);
                    }
                    return true;
                }
                // Any other four-value word gets a message and false.
                MSG.__BB_OBFUSCATOR_59("_ColorCurrent", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
                return false;
            }
            // Reached for argument counts other than 0 and 4 once the window and mission checks
            // have passed.
            return true;
        }
    }
}
