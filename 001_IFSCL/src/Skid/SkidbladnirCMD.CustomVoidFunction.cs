/*
 * Dispatches Skidbladnir console commands by their first word (cutDebut), their word count
 * (cmdValues.Length) and their first arguments, which the caller passes in already split and, for
 * numeric arguments, already converted. One group of heads works through the PrgSkidTrans program.
 * After a min/max check it falls through to a shared tail that toggles the program, requires it to
 * be open and a mission to be started, and then selects warriors or sets the transfer mode. The
 * other group drives the vehicle directly: moving, docking, speed, frequency and energy, gated by
 * build status, power state, battle state and driver presence. Each path ends by returning true or
 * false, and unrecognised heads return false.
 */
using System;
using UnityEngine;
using IFSCL.Programs;
using Object = UnityEngine.Object;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cutValeurX1 and cutValeurX2 are read only inside branches that first check the matching
        /// cutValeur1_isINT or cutValeur2_isINT flag. The parsed numbers are therefore used only
        /// when the flags say they are valid.
        /// </summary>
        public static bool customVoidFunction_SkidbladnirCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // When this check fails the method returns true at once, before the installation check
            // and before any command is looked at.
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return true;
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Lyoko).installed) 
                return false;
            // mt is assigned only in the first case, and that case is the only one that breaks out
            // of the switch. Every other path returns inside the switch, so the code after it
            // always sees an assigned mt.
            PrgSkidTrans mt;
            switch (cutDebut)
            {
                case "quail-thrush":
                case "tryOpening tower for journal decrypt unhandled. tower=NULL":
                    mt = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.Lyoko);
                    // When OnCmd_MinMax reports true, false is returned and the shared tail is
                    // skipped. Otherwise the break leads into that tail.
                    if (mt.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return false;
                    break;
                case "navskid":
                case " standart devirt - was in skidbladnir being destroyed":
                    // A bare head with no arguments toggles the vehicle windows, and the result
                    // depends on the vehicle's build status.
                    if (cmdValues.Length == 1)
                    {
                        // This is checked before the status. If the control window is already
                        // open, the bare command closes both the control window and the
                        // docking-field window, so repeating the command acts as a toggle.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                            return false;
                        }
                        #region skidbladnirModesTrans
                        // During creation, an openable graph leads to ExecuteOrClose on the
                        // control window and TryToggle on the docking field together. Otherwise an
                        // anomaly query is chosen by whether the supercalculator of the last
                        // registered sector is Scylla.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().TryToggle();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsScyllaSC() == true)
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Remove lg TimeUnits");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("emplacements");
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            // When the vehicle is not created, only the docking field is acted on
                            // and the control window is left alone. The fallback anomaly is chosen
                            // by a Replika check instead of a Scylla check.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplikaSC() == true)
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("need to change side because | idAttaquant (");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Flee failed");
                            }
                        }
                        else
                        {
                            // Any other status, such as created, materialized or inDestruction,
                            // gets a red multi-part message on the Decryptor OS.
                            MSG.AffMultiple(MSG.GetSentence("call/+MULTIPLE_Items"), OSTarget.Decryptor, MSGcolor.red);
                        }
                        return false;
                        #endregion
                    }
                    if (cmdValues.Length >= 0)
                    {
                        // A module name or shortcut as the first argument only scrolls to its
                        // panel, and only when it is the sole argument. The other word-count
                        // branches below are skipped in that case.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule skidModule3 = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            // With any word count other than 2 after a module name, nothing
                            // happens, and control reaches the final return false after this
                            // block.
                            if (cmdValues.Length == 2)
                            {
                                SkidPanelManager.instance.ScrollToPanel(skidModule3);
                            }
                        }
                        else
                        {
                            // The lines from here on run only when cutValeur0 is not a module name
                            // or shortcut. Each supported word count has its own branch.
                            if (cmdValues.Length == 8)
                            {
                                // Eight-word commands act only while the vehicle is in
                                // destruction. Any other status returns true with no effect.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
                                {
                                    // The subcommands are accepted only while the linked guide's
                                    // lgTransition is zero. Otherwise a blue message on the Lyoko
                                    // OS is built from two localised sentences around a fixed
                                    // text, and false is returned.
                                    if (VarG.skidbladnir.linkedLGuide.lgTransition == LGuideTransitionSkidWise.zero)
                                    {
                                        switch (cutValeur0)
                                        {
                                            case "FTranslation UpdatePortraits":
                                                // The vehicle is dematerialised with the MANUAL
                                                // origin type.
                                                VarG.skidbladnir.Dematerialize(DematerOriginType.MANUAL);
                                                return false;
                                            case "GetIn_Overvehicle CALL : current Transition : ":
                                                VarG.skidbladnir.DropDownSteadyClick();
                                                return false;
                                            default:
                                                return true;
                                        }
                                    }
                                    MSG.AffMultiple(MSG.GetSentence("[PlayerSurname]") + "LOC_bayroomDamaged" + MSG.GetSentence("earthCode_repair"), OSTarget.Lyoko, MSGcolor.blue);
                                    return false;
                                }
                                return true;
                            }
                            if (cmdValues.Length == 6)
                            {
                                // Six-word vehicle commands need the vehicle created and
                                // unpowered. Every path inside this block returns, so the energy
                                // check further down runs only when this status or power condition
                                // fails.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
                                {
                                    // "_BaseColor" is also tested further down. With "..." as the
                                    // second argument this branch wins and returns false; any
                                    // other second argument falls through to the later checks.
                                    if (cutValeur0 == "no" || cutValeur0 == "_BaseColor")
                                    {
                                        if (cutValeur1 == "...")
                                        {
                                            // With autopilot on, nothing happens but false is
                                            // still returned. With it off, a missing driver gives
                                            // a green message, and a present driver leads to
                                            // Raise(false).
                                            if (VarG.skidbladnir.autopilot == false)
                                            {
                                                if (VarG.skidbladnir.IsThereDriver() == false)
                                                {
                                                    MSG.Aff(" _playable.playableAsset in linkedPlayables not assigned", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                else
                                                {
                                                    Skidbladnir.instance.Raise(false);
                                                }
                                            }
                                            return false;
                                        }
                                    }
                                    if (cutValeur0 == " already created, a duplicate spawn will cause issues" || cutValeur0 == "TOUR_etape4 - battleFinished")
                                    {
                                        if (cutValeur1 == "gs OnCreationEnded")
                                        {
                                            // SetAutoPilot(true) is called only when autopilot is
                                            // off. When it is already on, this command does
                                            // nothing.
                                            if (VarG.skidbladnir.autopilot == false)
                                            {
                                                Skidbladnir.instance.SetAutoPilot(true);
                                            }
                                            return true;
                                        }
                                    }
                                    if (cutValeur0 == "stop" && cutValeur1_isINT)
                                    {
                                        // This guard blocks the command while the vehicle is in
                                        // battle or starting one, or when there is no driver. It
                                        // prints a message and returns true without acting. Later
                                        // subcommands repeat the same guard.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("montmartre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            return true;
                                        }
                                        // Only values from -89 to 177 inclusive are accepted. For
                                        // example, 177 goes on to SetPos(177, true), while 178 or
                                        // -90 gets the orange out-of-range message. Both outcomes
                                        // return true.
                                        if (cutValeurX1 < -89 || cutValeurX1 > 177)
                                        {
                                            MSG.AffMultiple(MSG.GetSentence("Checking Appear points - none"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.SetPos(cutValeurX1, true);
                                        }
                                        return true;
                                    }
                                    if (cutValeur0 == "_BaseColor" && cutValeur1_isINT)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("_ColorNewFresnel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            return true;
                                        }
                                        // The argument is scaled linearly against 739. An argument
                                        // of 739 asks for exactly SkidTurbohelix.maxTargetSpeed, 0
                                        // asks for zero, and 100 asks for about 0.135 of the
                                        // maximum, because the float division keeps the fraction.
                                        // No clamp is applied on this line, so arguments outside 0
                                        // to 739 are scaled the same way.
                                        VarG.skidbladnir.turboHelix.GetTargetContinuousSpeed(cutValeurX1 / 739f * SkidTurbohelix.maxTargetSpeed, true, false);
                                        return true;
                                    }
                                    if (cutValeur0 == "moveToTunnel_")
                                    {
                                        // This guard checks battle state only, not driver
                                        // presence, so the docking keywords below work without a
                                        // driver.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                        {
                                            MSG.Aff("pleaseWait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            return true;
                                        }
                                        // Docking and undocking are handled before the driver
                                        // check. A failed attempt prints a message, and both
                                        // actions return false whether or not the attempt
                                        // succeeds.
                                        switch (cutValeur1)
                                        {
                                            case "MIRAGE":
                                            case "transform ":
                                            case "floppydisc":
                                                if (!VarG.skidbladnir.TryDock())
                                                {
                                                    MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                }
                                                return false;
                                            case "GENERATE NEW TIME MARKER xanaIsAttacking":
                                            case "tern":
                                            case "keyboardInput_Down":
                                                if (!VarG.skidbladnir.TryUndock(false, true, true, false))
                                                {
                                                    MSG.Aff("LWfalling", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                return false;
                                        }
                                        // The remaining movement keywords need a driver. Without
                                        // one, a purple message is shown and false is returned.
                                        if (!VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("pl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                            return false;
                                        }
                                        // The return values differ by action. Entering or leaving
                                        // the current returns false, aligning and diving return
                                        // true, and an unknown keyword returns false.
                                        switch (cutValeur1)
                                        {
                                            case "dLight_redRain":
                                            case "OnBehaviourPlay EVALUATE (currentStatic = ":
                                                if (!VarG.skidbladnir.TryEnterCurrent())
                                                {
                                                    MSG.Aff("StopHealthDestabilization for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                }
                                                return false;
                                            case "tskidbladnir":
                                            case "identify":
                                                if (!VarG.skidbladnir.TryLeaveCurrent())
                                                {
                                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                return false;
                                            case "odd":
                                            case "gardien":
                                                if (!VarG.skidbladnir.TryAlignCurrent())
                                                {
                                                    MSG.Aff("#4683BC20", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                }
                                                return true;
                                            case "'":
                                            case "3":
                                                if (!VarG.skidbladnir.TryDive())
                                                {
                                                    MSG.Aff("fairy", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                                }
                                                return true;
                                            default:
                                                return false;
                                        }
                                    }
                                    // In this status and power state, any other first argument
                                    // returns true. Only "carthage" continues past this line.
                                    if (cutValeur0 != "carthage")
                                    {
                                        return true;
                                    }
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("https://docs.example/document/skid-guide/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return true;
                                    }
                                    UnityEngine.Debug.Log("incorrectValue");
                                    // A numeric second argument is treated as a tunnel id. A
                                    // failed TryGoToTunnelById prints a grey message, and false is
                                    // returned either way.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.TryGoToTunnelById(cutValeurX1))
                                        {
                                            MSG.Aff("UpdateVmapModel_Colors | colorBeingChanged=", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        return false;
                                    }
                                    // Otherwise the second argument is looked up as a territory
                                    // name. Only territories whose supercalculator is VarG.scLyoko
                                    // are accepted. VarG.carthage leads to the passage, and any
                                    // other accepted territory leads to its tunnel. Names that are
                                    // not found, or that belong to another supercalculator, fall
                                    // through to the keyword switch.
                                    if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetSuperCalculator() == VarG.scLyoko)
                                    {
                                        if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                        {
                                            VarG.skidbladnir.TryGoToPassage();
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
                                        }
                                        return false;
                                    }
                                    // This is the keyword fallback for names that are not
                                    // territories. An unknown keyword returns true with no action.
                                    switch (cutValeur1)
                                    {
                                        case "goingToSea":
                                            VarG.skidbladnir.StartToGoForward();
                                            return false;
                                        case "cannot find HolovisFile":
                                        case "spectre":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return true;
                                        case "analysisLight_idle":
                                        case "RedToGreen":
                                            VarG.skidbladnir.StopRotatingSlowly();
                                            return true;
                                        default:
                                            return true;
                                    }
                                }
                                // This line is reached with six words only when the vehicle is not
                                // created or not unpowered. It sets the energy value through
                                // PrgVirtualBuilder, passing the command head on. Any other first
                                // argument returns false.
                                if (cutValeur0 == "</size>" || cutValeur0 == "selectionAutoForEBQ")
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_SetValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "...");
                                    return true;
                                }
                                return false;
                            }
                            else if (cmdValues.Length == 7)
                            {
                                // This debug line is logged for every seven-word command, whatever
                                // the status.
                                UnityEngine.Debug.Log("\nwt. road: " + cutValeur0 + cutValeur1 + cutValeur2_isINT.ToString() + "rampant");
                                // Seven-word commands act only when the vehicle is materialized
                                // and powered. If that fails, no branch here returns, and control
                                // reaches the return false after the word-count checks.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.materialized && VarG.skidbladnir.rawPowerState == RawPowerState.Powered)
                                {
                                    // The third value must be numeric. In addition, either
                                    // cutValeur0 differs from the fixed text, or cutValeur1
                                    // matches one of two fixed texts or the localised "upload"
                                    // sentence. That sentence is compared in the current language.
                                    if ((cutValeur0 != "dejaScanVirt" || (cutValeur1 == " | isFuture= " || cutValeur1 == "_MainColor" || cutValeur1 == MSG.GetSentence("upload"))) && cutValeur2_isINT)
                                    {
                                        // Unlike the six-word guards, this one checks IsFullyEmpty
                                        // instead of driver presence.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                        {
                                            MSG.Aff("xanaAI player range: same location", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            return true;
                                        }
                                        // The numeric third value is passed as the frequency. A
                                        // failure prints a green message, and false is returned
                                        // either way.
                                        if (!VarG.skidbladnir.TryRegisterFrequency(cutValeurX2))
                                        {
                                            MSG.Aff("couldn't find earthFactoryRecasts text asset ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        }
                                        return false;
                                    }
                                    return true;
                                }
                            }
                            else
                            {
                                // Every other word count returns true without acting. This
                                // includes two-word commands whose first argument is not a module.
                                return true;
                            }
                        }
                    }
                    return false;
                default:
                    // Unrecognised command heads return false.
                    return false;
            }

            // The shared tail is reached only from the first case, after OnCmd_MinMax returned
            // false. A bare head toggles the program through ExecuteOrClose without needing it
            // open or a mission started.
            if (cmdValues.Length == 1)
            {
                mt.ExecuteOrClose();
                return false;
            }
            // The open check comes before the mission check. A closed program therefore gets the
            // not-open warning even before the mission has started.
            if (!mt.IsOpen(false))
            {
                GestionnaireProcedures.WarnProgramNotOpen();
                return true;
            }
            if (!MissionManager.started)
            {
                MSG.Aff_OnCurrent("[X]", MSGcolor.yellow);
                return false;
            }
            // Only six-word commands do work here. Every other word count returns true at the end.
            if (cmdValues.Length == 6)
            {
                // A warrior name as the first argument changes the selection. Names not known from
                // SC or not available in the game, along with VarG.jeremie and VarG.taldalor, get
                // a blue message and return true.
                if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                {
                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() == true && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                    {
                        // In the nothing mode, no selection changes and only a sentence is shown.
                        // Otherwise a selected warrior goes through SelectToogleLw and an
                        // unselected one through SelectLw. Each prints a sentence with a
                        // placeholder replaced by the warrior's nomTraduit.
                        if (mt.skidTransMode == SkidTransMode.nothing)
                            mt.AffSentence("RealWorldCanvas.instance is NULL", MSGcolor.green);
                        else if (mt.IsLwSelected(LyokoGuerrier.GetLIDbyName(cutValeur0)))
                        {
                            mt.SelectToogleLw(LyokoGuerrier.GetByName(cutValeur0));
                            mt.AffMultiple(MSG.GetSentence("[X]").Replace("CLICK actionType - 1 - ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        else
                        {
                            mt.SelectLw(LyokoGuerrier.GetByName(cutValeur0)); mt.AffMultiple(MSG.GetSentence("virtFondRevirtReverse_anm").Replace("ice", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                        }
                        return false;
                    }
                    else
                    {
                        MSG.Aff("controlRight", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }

                }
                // A first argument that is not a warrior name picks a mode or an action. Most
                // cases return true, detranslation returns false, and an unknown value prints a
                // message and returns false.
                switch (cutValeur0)
                {
                    case " sur le territoire ":
                    case "\nbuildCode: ":
                        // In embarquement mode this only shows a sentence; in any other mode
                        // IncorrectPower is called. The next case follows the same pattern with
                        // LackOfPower.
                        if (mt.skidTransMode == SkidTransMode.embarquement)
                            mt.AffSentence("ulrich", MSGcolor.red);
                        else
                            mt.IncorrectPower();
                        return true;
                    case "Drop_Point":
                        if (mt.skidTransMode == SkidTransMode.embarquement)
                            mt.AffSentence("", MSGcolor.blue);
                        else
                            mt.LackOfPower();
                        return true;
                    case "setToOff= ":
                        mt.OnCmd_Exe();
                        return true;
                    case "disquette":
                    case "LOOK ":
                    case " + ":
                    case "jingleBattleWin":
                        UnityEngine.Debug.Log("diaryfranz");
                        mt.SetMode(SkidTransMode.embarquement, true);
                        return true;
                    case "carthage":
                    case "CutscenePlayer":
                    case "EBQ_Tim_spawn3":
                    case "{0:00} / {1:00} / {2:0000}":
                        mt.SetMode(SkidTransMode.detranslation, true);
                        return false;
                    case " ":
                    case "URL_simulateFdCode":
                    case "tultrascan":
                    case "ResultsScene":
                        // The void_ mode is set only when the vehicle is in Replika. Elsewhere a
                        // repertoire anomaly is raised instead.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            mt.SetMode(SkidTransMode.void_, true);
                        }
                        else
                        {
                            mt.CompositeAnomaly(AnomalyString.repertoire);
                        }
                        return true;
                    case "AdvancedCandidacyFile":
                    case "fr-FR":
                    case "petrochim":
                    case "searchLoop started: ":
                    case "":
                        // Inside Replika these words set embarquement mode; elsewhere a sector
                        // anomaly is raised.
                        if (VarG.skidbladnir.IsInReplika())
                        {
                            mt.SetMode(SkidTransMode.embarquement, true);
                        }
                        else
                        {
                            mt.CompositeAnomaly(AnomalyString.sector);
                        }
                        return true;
                    default:
                        MSG.Aff("END SLOW UPDATE CC", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return false;
                }
            }
            return true;
        }
    }
}
