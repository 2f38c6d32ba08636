/*
 * Handles console commands for the Skidbladnir vehicle, given the split argument array, the
 * command word (cutDebut), the first argument words and pre-parsed integers with flags saying
 * whether parsing succeeded. Two gates come first: the sc OS or a branched lp must be in use, and
 * the skid control program must be installed. The switch on cutDebut then routes either to the
 * terminal skid transfer program (fighter selection and mode words) or to opening and closing skid
 * control and the docking field according to the vehicle's build status. All branches read and
 * drive the shared VarG.skidbladnir instance, and messages go to the OS in use. Command words the
 * switch does not list return true at once.
 */
using System;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL;

namespace IFSCL.Skid
{
    /// <summary>
    /// pour cmdManager
    /// </summary>
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// return true if execution of basic guideCommand is possibles. False for error.
        /// </summary>
        public static bool CMD_OVER(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            #region Skid + Programs
            // Neither the sc OS nor a branched lp is in use, so the command is refused with false
            // before any program lookup.
            if (!ProgramsF.IsUsingScOrBranchedLp()) return false;

            // While skid control is not installed, true is returned and none of the skid handling
            // below runs.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.sc).installed) return true; // l'id skidControl n'est pas potentiellement pas encore instancié assez tôt.

            // Only the transfer-program cases set m. It stays null for the other case, which
            // decides whether the transfer block below runs.
            PrgSkidTrans m = null;
            switch (cutDebut)
            {
                case "navskidP": 
                case "PostProcessLayers":
                    m = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.terminal);
                    // When OnCmd_MinMax reports that it handled the argument, false is returned
                    // here; otherwise m goes on to the transfer block.
                    if (m.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    else break;

                case "indispo: ":
                case "OnAllTowersFullyDeactivated":
                    // Only a bare command with one value is acted on here. With any other count m
                    // stays null, so control skips the transfer block and reaches the second
                    // region.
                    if (cmdValues.Length == 1)
                    {
                        // An open skid control window is closed together with the docking field,
                        // so the command toggles the window.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
                            return true;
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.readyToJump)
                        {
                            // When the control graph reports gameplay out of interest, control is
                            // opened or closed and the docking field is told. Otherwise the
                            // anomaly queried depends on whether the last registered sector's
                            // supercomputer is locked.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsGamePlayOutOfInterets())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsLocked()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("ResultsScene");
                            else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("scstat");
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            // A vehicle that is not created yet opens or closes the docking field
                            // only when the graph allows it. Otherwise the anomaly query depends
                            // on whether the last sector's supercomputer is a Replika.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened()) ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SittingChair");
                            else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("maze");
                        }
                        else
                        {
                            // Any other build status only prints a red localized word on the sc.
                            MSG.AffMultiple(MSG.GetWord("UnityVersion"), OSTarget.sc, MSGcolor.red);
                        }
                        // All one-value paths here return false, except the close path above,
                        // which returns true.
                        return false;
                    }
                    break;

                default:
                    return true;
            }

            if (m != null)
            {
                // With no argument values the transfer program is just opened or closed.
                if (cmdValues.Length == 0)
                {
                    m.ExecuteOrClose(); return false;
                }

                // The remaining checks need the program window open and a started mission, each
                // failing with its own message and false.
                if (!m.IsOpen(true)) {GestionnaireProcedures.AffProgramClosed(); return false; }

                if (!MissionManager.started) { MSG.Aff_OnCurrent("quail-thrush", MSGcolor.green); return false; }

                // Only a four-value command is acted on. Any other count falls through to the
                // false return at the end of this block.
                if (cmdValues.Length == 4)
                {
                    // The existence check comes first so that the GetByName calls below always
                    // find a fighter.
                    if (LyokoGuerrier.ExistsByName(cutValeur0))
                    {
                        // Only fighters known to the sc and available in play may be picked, and
                        // never jeremie or taldalor.
                        if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable()
                            && LyokoGuerrier.FindByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                        {
                            // In embarquement mode the selection is left unchanged and only a
                            // yellow sentence is shown.
                            if (m.skidTransMode == SkidTransMode.embarquement)
                            {
                                m.AffSentence("none", MSGcolor.yellow);
                            }
                            else
                            {
                                // Selection toggles: a selected fighter is unselected with a red
                                // message, an unselected one is selected with a blue message. Each
                                // message has its token replaced by the fighter's translated name.
                                if (m.IsLwSelected(LyokoGuerrier.GetByName(cutValeur0))) { m.UnselectLw(LyokoGuerrier.FindByName(cutValeur0)); m.AffMultiple(MSG.GetSentence("carteGraphVirt_appearDevirt").Replace("hscan", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red); }
                                else { m.SelectLw(LyokoGuerrier.GetByName(cutValeur0)); m.AffMultiple(MSG.GetSentence(" = <color=white>S</color>").Replace("NoRangeS", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue); }
                            }
                            return true;
                        }
                        else MSG.Aff("lyokog", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true;
                    }
                    // Any word that is not a fighter name is matched against the transfer
                    // program's mode and action words.
                    switch (cutValeur0)
                        {
                        case "scInterface":
                        case "SaveProfile to JSON | saveFKeys = ":
                        case "notfound":
                        case "":
                            // These words switch to embarquement through SetModeDirect, while the
                            // next group uses SetMode and logs first.
                            m.SetModeDirect(SkidTransMode.embarquement, false); return true;

                        case "recomp":
                        case "off":
                        case "unload ended: ":
                        case "Update3D ":
                            Debug.Log("book_electricGirl");
                            m.SetMode(SkidTransMode.embarquement, false); return true;

                        case "reboot":
                            // Hands execution to the transfer program and returns false.
                            m.OnCmd_Exe(); return false;

                        case " /nestedLG: ":
                        case "_definitiveSeaV is NULL on getting into skid ":
                        case "sector5anomaly":
                        case "alertDESCR_":
                            // Inside a Replika this starts the destruction-process emission.
                            // Elsewhere it raises an anomaly. The false return runs on both paths.
                            if (VarG.skidbladnir.IsInReplika()) { m.setupEmission(SkidTransMode.destructionProcess, true); }
                            else m.CompositeAnomaly(AnomalyString.xanaLightSide); return false;

                        case "sheet '":
                        case "_splitBuildCode_part1":
                            // Patch info is only shown outside embarquement mode; in embarquement
                            // a blocking sentence is printed instead.
                            if (m.skidTransMode == SkidTransMode.embarquement) m.AffSentence("block", MSGcolor.orange);
                            else m.ShowPatchInfo();
                            return true;

                        case "overvCompleteAnmPixel":
                            // Same embarquement guard as the patch case, but it shows the
                            // overview.
                            if (m.skidTransMode == SkidTransMode.embarquement) m.AffSentence("PRE_LOAD - ChapterConfig", MSGcolor.blue);
                            else m.ShowOverview();
                            return true;

                        case ")":
                        case "workSession":
                        case "tunnelsFForLevel5":
                        case "buildParametersRestored":
                        case "benedictionVUnderline":
                            // Same Replika split as the destruction case, launching a skippable
                            // cinematic instead.
                            if (VarG.skidbladnir.IsInReplika()) { m.LaunchCinematic(SkidTransMode.cinematicSkip, true); }
                            else m.CompositeAnomaly(AnomalyString.kerisXtFromHell); return false;

                        default:
                            // An unknown word prints a not-found message and returns true.
                            MSG.Aff("NOTFOUND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return true;
                    }
                }
                // Reached with an open program and a started mission but an argument count other
                // than zero or four.
                return false;
            }
            #endregion

            #region all other
            if (cmdValues.Length >= 7) // module interface avec shortKey
            {
                if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null) // moduleKey avec shortcut connu
                {
                    // Looks up the module by name or shortcut a second time, after the null check
                    // above used the same lookup.
                    SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                    if (cmdValues.Length == 5)
                    {
                        // Presses the module's panel button as if clicked.
                        SkidPanelManager.instance.PressButtonFromCMD(module);
                    }
                }
                else
                {
                    if (cmdValues.Length == 6)
                    {
                        // Creation actions only run while the vehicle is being created and its
                        // linked guide has no transition in progress. A busy transition prints a
                        // blue message and returns true.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            if (VarG.skidbladnir.linkedLGuide.lgTransition == LG_Status.idle)
                            {
                                switch (cutValeur0)
                                {
                                    case "macroModeX":
                                        VarG.skidbladnir.LaunchMacroMode();  return true;

                                    case "3":
                                        // Dematerializes the vehicle with RTTP as the origin type.
                                        VarG.skidbladnir.Dematerialize(DematerOriginType.RTTP); return false;

                                    default: return false;
                                }
                            }
                            else { MSG.AffMultiple(MSG.GetWord("") + " : a subi " + MSG.GetSentence("tunnelSector"), OSTarget.sc, MSGcolor.blue); return true; }
                        }
                        else return true;
                    }
                    else if (cmdValues.Length == 5)
                    {
                        // Navigation words need the vehicle jumping with power idle. In any other
                        // state this block ends with true.
                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.jumping && VarG.skidbladnir.rawPowerState == RawPowerState.poweredIDLE)
                        {
                            if (cutValeur0 == "| all item count = " || cutValeur0 == "FTranslation UpdatePortraits")
                            {
                                if (cutValeur1 == "gardien")
                                {
                                    // Autopilot is only switched on when it is off, and only if
                                    // CanAutoPilot allows it. Otherwise a white sentence is shown.
                                    // Both paths return false.
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (!VarG.skidbladnir.CanAutoPilot()) { MSG.AffSentence("jérémie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); }
                                        else Skidbladnir.instance.SetAutoPilot(true);
                                    }
                                    return false;
                                }
                            }
                            else if (cutValeur0 == "tunnelpasdef" || cutValeur0 == "storyStep called directly without loadingScreen")
                            {
                                if (cutValeur1 == "")
                                {
                                    // Cancelling is a no-op when autopilot is already off, and
                                    // true is returned either way.
                                    if (VarG.skidbladnir.autopilot) Skidbladnir.instance.CancelAutoPilot(false);
                                    return true;
                                }
                            }
                            else if (cutValeur0 == "scStatus3D_Above" & cutValeur1_isINT)
                            {
                                // Heading changes are refused in battle, while a battle is
                                // starting, or with no driver.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                { MSG.Aff("battleTxtDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return true; }
                                else if (cutValeurX1 > 138 || cutValeurX1 < -26)  MSG.AffMultiple(MSG.GetWord("need to change side because | idAttaquant ("), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                else VarG.skidbladnir.SetCapTarget(cutValeurX1, false); return false;
                            }
                            else if (cutValeur0 == "TowerInterface_Appear" & cutValeur1_isINT)
                            {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                { MSG.Aff("hyperscan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; }
                                else VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1252f * SkidTurbohelix.maxTargetSpeed, false, false);
                                return true;
                            }
                            else if (cutValeur0 == "transferProtocols")
                            {
                                // Docking words only check for battle. The driver check is applied
                                // in the default branch before the current-following actions.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle) { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true; }
                                else switch (cutValeur1)
                                    {
                                        case "Cutscene Binding Assignment // cant find CinemachineTrack base of name: ":
                                        case "terrainSurvol":
                                        case "COMBAT - linkedGuide is Null - Stopping battle...":
                                            // Docking and undocking print a message only on
                                            // failure and return false either way.
                                            if (!VarG.skidbladnir.TryDock()) MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                            return false;

                                        case "AWAKE pauseInstance COMPLETED":
                                        case "energyAllocation":
                                        case "il y a déjà un monstre ou plus attaquant/défendant des tours -> on ne créer pas de monstres pour harceler en prime. if LG close to tower, monster will attack or splitUp":
                                            if (!VarG.skidbladnir.UnDock(false, true, true, true)) { MSG.Aff("gannet", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                                            return false;

                                        default:
                                            // Current actions need a driver. Each one reports
                                            // failure with its own message and returns true.
                                            if (!VarG.skidbladnir.IsThereDriver()) { MSG.Aff("Unknown Error", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true; }
                                            switch (cutValeur1)
                                            {
                                                case "LG enough harcelement > pas besoin d'un groupe de défenseurs de tours qui se détacherait":
                                                case "changeS":
                                                    if (!VarG.skidbladnir.TryEnterCurrent()) { MSG.Aff("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); }
                                                    return true;

                                                case "fragment":
                                                case "1":
                                                    if (!VarG.skidbladnir.TryLeaveCurrent()) { MSG.Aff("cancel debug TP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                                                    return true;

                                                case " called before it got fully spawned":
                                                case "skidbladnir":
                                                    if (!VarG.skidbladnir.TryAlignCurrent()) { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); }
                                                    return true;

                                                case "] ":
                                                case "UHDdisappear":
                                                    if (!VarG.skidbladnir.TryFollowCurrent()) { MSG.Aff("youcanCountDefault", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                                                    return true;

                                                default: return true;
                                            }
                                    }
                            }
                            else if (cutValeur0 == " | ")
                            {
                                // Travel needs no battle, no battle start, and a driver.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) { MSG.Aff("hyperscanLaunchSpecific", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return true; }

                                Debug.Log("transIdle");
                                // An integer argument is taken as a destination index.
                                if (cutValeur1_isINT) // lgTransit + fl
                                {
                                    if (!VarG.skidbladnir.TryGoToIndex(cutValeurX1)) { MSG.Aff("quality", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                                    return true;
                                }
                                else if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByKey(cutValeur1).GetManager() == VarG.scLyoko) // tunnelNavPreset
                                {
                                    if (Territoire.GetByName(cutValeur1) == VarG.carthage )
                                    {
                                        VarG.skidbladnir.TryGoToPassage();
                                    }
                                    else VarG.skidbladnir.TryGoToTunnel(Territoire.FindByName(cutValeur1));
                                    return false;
                                }
                                else switch (cutValeur1) // tmp destination
                                    {
                                        // The empty argument sends the vehicle back to its origin.
                                        case "":
                                            VarG.skidbladnir.TryGoToOrigin();
                                            return false;
                                       
                                        case "/":
                                        case "latestSocialActionSelected shouldn't be null":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return false;
                                        
                                        case "mvoix_init":
                                        case "CALL delegateUnselect ":
                                            // Clears the current destination and returns true.
                                            VarG.skidbladnir.CancelDestination();
                                            return true;

                                        default: return true;
                                    }
                            }
                            return false;
                        }

                        else if (cutValeur0 == "DelayedLaunch CANCEL" || cutValeur0 == "TryAdd Challenge")
                        {
                            // Submits an energy world edition, passing the command word and the
                            // first argument.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitWorldEdition(cutDebut, VirtualBuildValue.energy, cutValeur1, "kiwi");
                            return true;
                        }
                        return true;
                    }

                    else if (cmdValues.Length == 4)
                    {
                        // Only indices 0, 1, 3, 6 and 8 are filled. string.Concat treats the null
                        // slots as empty, so cutValeur0 "a", flag true and cutValeur1 "b" log
                        // "aTruemeteoreb".
                        var logParts = new string[9];
                        logParts[0] = cutValeur0;
                        logParts[1] = "";
                        logParts[8] = cutValeur1;
                        logParts[6] = "meteore";
                        logParts[3] = cutValeur2_isINT.ToString();
                        Debug.Log(string.Concat(logParts));

                        // Power allocation needs the vehicle jumping while its power is blocked by
                        // a critical state.
                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.jumping && VarG.skidbladnir.rawPowerState == RawPowerState.blocked_by_crit)
                        {
                            // Passes when cutValeur0 is not the word "provide", or when cutValeur1
                            // equals the localized word and is neither empty nor the scene
                            // literal. In both cases the second value must also parse as an
                            // integer. The non-short-circuit & evaluates both sides.
                            if ((cutValeur0 != "provide" || (cutValeur1 != "IntroVideoScene" && cutValeur1 != "" && cutValeur1 == MSG.GetWord("ConsoleCodeAnm")))
                                & cutValeur2_isINT)
                            {
                                // Power is not allocated during a battle, while one is starting,
                                // or when the vehicle is fully empty.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                { MSG.Aff("recapPanelsVisible", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
                                else
                                {
                                    // Tries to allocate the second integer value as power, showing
                                    // a blue sentence on failure. The false return runs on both
                                    // paths.
                                    if (!VarG.skidbladnir.TryAllocatePower(cutValeurX2)) MSG.AffSentence("Xanatifier ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // Every path that reaches here without an earlier return ends with false.
            return false;
            #endregion
        }
    }
}
