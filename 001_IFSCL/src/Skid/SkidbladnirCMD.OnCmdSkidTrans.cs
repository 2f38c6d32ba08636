/*
 * Handles a console command aimed at the Skidbladnir vehicle, but only when the SC or a branched
 * LP is in use and the skid control program is installed on the cado OS. The leading token
 * cutDebut picks the family. One group of tokens drives the transfer program PrgSkidTrans: opening
 * or closing it, selecting a warrior, and running transfer and autotest actions. Another group
 * toggles the skid control and docking field windows according to the vehicle's build status. When
 * neither group finishes the command, the argument count picks what runs next: module selection,
 * docking in the hangar with four values, or flight and navigation commands in the world with
 * seven values.
 */
using System;
using UnityEngine;

using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues is the whole split command, and its Length decides most branches. cutValeur0
        /// and cutValeur1 are the first and second arguments as text. The _isINT flags say whether
        /// an argument parsed as an integer, and cutValeurX1 and cutValeurX2 hold those integers.
        /// </summary>
        public static bool OnCmd_SkidTrans(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {

            // Both guards return true without printing anything, so no later branch runs unless
            // both programs are available.
            if (!ProgramsF.IsUsingScOrBranchedLp())
                return true;
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.cado).installed)
                return true;
            // skidTrans stays null unless the first case group below runs. After the switch, a
            // non-null skidTrans sends control into the transfer block; a null one sends it to the
            // vehicle block.
            PrgSkidTrans skidTrans = null;
            switch (cutDebut)
            {
                default:
                    // Any leading token not listed returns false here, before the argument count
                    // is looked at.
                    return false;
                case "\n":
                case "\n// GARAGE":
                    skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SK);
                    // OnCmd_MinMax receives the first argument and the count. If it reports true
                    // the command ends here; otherwise skidTrans stays set and the transfer block
                    // below runs.
                    if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    break;
                case "controlRight":
                case "analysis_melange_repair":
                    // Only the bare command, with exactly one value, toggles windows. With
                    // arguments it breaks out with skidTrans still null, so the vehicle block
                    // below handles it.
                    if (cmdValues.Length == 1)
                    {
                        // An open control window is closed together with the docking field.
                        // Otherwise the vehicle status decides: docked tries the primer,
                        // inCreation checks CanBeOpened, and any other status prints a red
                        // message.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.docked)
                        {
                            // When TryPrimer_Debarquer succeeds, the control window is executed or
                            // closed and the docking field opens for boarding. When it fails, the
                            // anomaly key depends on whether the last registered sector's superc
                            // is a Replika.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.TryPrimer_Debarquer())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().OpenWinForBoard();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("\n");
                            else
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_BaseColor");

                        }
                        else if (((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            // This branch toggles the docking field rather than the control
                            // window, and only when the control graph reports it can be opened.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(")");
                            else
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("undefined");
                        }
                        else
                            MSG.AffMultiple(MSG.GetWord("_ColorNewFresnel"), OSTarget.SK, MSGcolor.red);

                        // Every bare-command path of this group returns true, including the red
                        // "wrong status" message.
                        return true;
                    }
                    break;

            }
            if (skidTrans != null)
            {
                // A bare command just toggles the transfer window and returns false.
                if (cmdValues.Length == 1)
                {
                    skidTrans.ExecuteOrClose();
                    return false;
                }

                // If the transfer window is closed, arguments are not run. The SK boards open
                // instead and the method returns true.
                if (!skidTrans.IsOpen(false))
                {
                    GestionnaireProcedures.OpenSkBoards();
                    return true;
                }

                // Arguments also need a started mission; otherwise a red message goes to the
                // current OS.
                if (!MissionManager.started)
                {
                    MSG.Aff_OnCurrent("AUDIO_EN", MSGcolor.red);
                    return false;
                }

                // With the window open and the mission started, a command with one argument selects
                // a warrior or runs a transfer subcommand.
                if (cmdValues.Length == 2)
                {
                    // The warrior-name check comes before the subcommand switch, so a name that
                    // matches an ability never reaches the literal cases below.
                    if (LyokoGuerrier.IsLgAbilityByName(cutValeur0))
                    {
                        // The warrior has to be known from the SC, available in the game and must
                        // not be jeremie or taldalor; anyone else gets the yellow message and false.
                        if (LyokoGuerrier.GetAbilityByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetAbilityByName(cutValeur0).IsGameAvailable()
                            && LyokoGuerrier.GetAbilityByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetLgByNameNonAbility(cutValeur0) != VarG.taldalor)
                        {
                            // With no transfer mode chosen, only a grey hint is shown. In every
                            // other mode the warrior is either set as selected or, when
                            // IsLwibAvailable is false, passed to SelectLw together with a red
                            // failure message. All three outcomes return true.
                            if (skidTrans.skidTransMode == SkidTransMode.nothing)
                            {
                                skidTrans.AffSentence("OnGuideDEMATER ", MSGcolor.grey);
                            }
                            else if (skidTrans.IsLwibAvailable(LyokoGuerrier.GetAbilityByName(cutValeur0)))
                            {
                                skidTrans.SetSelectedLw(LyokoGuerrier.GetByName(cutValeur0));
                                // The [W2] placeholder in the sentence is replaced by the
                                // ability's translated name.
                                skidTrans.AffMultiple(MSG.GetSentence("customGameConfig_startup").Replace("[W2]", LyokoGuerrier.GetAbilityByName(cutValeur0).nomTraduit), MSGcolor.red);
                                return true;
                            }
                            else
                            {
                                skidTrans.SelectLw(LyokoGuerrier.GetByName(cutValeur0));
                                // Here the [NAME] placeholder takes the translated name from
                                // GetLgByNameNonAbility rather than from the ability.
                                skidTrans.AffMultiple(MSG.GetSentence("failed").Replace("[NAME]", LyokoGuerrier.GetLgByNameNonAbility(cutValeur0).nomTraduit), MSGcolor.red);
                            }
                            return true;
                        }
                        else
                        {
                            // A name that fails the eligibility check prints a yellow message on
                            // the OS currently in use and returns false.
                            MSG.Aff("odd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                    }

                    // Subcommand literals. Each group calls one skidTrans action, and several pass
                    // a SkidTransMode together with true.
                    switch (cutValeur0)
                    {
                        case "incorrectValue":
                        case "jay":
                            // In embarquement mode a green sentence is shown; in any other mode
                            // LwRecog runs.
                            if (skidTrans.skidTransMode == SkidTransMode.embarquement)
                                skidTrans.AffSentence("junco", MSGcolor.green);
                            else
                                skidTrans.LwRecog();
                            return true;
                        case "TAG_aerianPaths All SURVOL Graphs":
                            // Action_MaxTime runs only outside embarquement; in embarquement a
                            // grey sentence is shown instead.
                            if (skidTrans.skidTransMode != SkidTransMode.embarquement)
                                skidTrans.Action_MaxTime();
                            else
                                skidTrans.AffSentence("trombinoscope", MSGcolor.grey);

                            return true;
                        case "generatingConv":
                            skidTrans.OnCmd_Exe();
                            return false;
                        case " | ":
                        case "controlRight":
                        case "entrerT":
                        case "couldn't find subtitleRefOrigin of type ":
                            // The debug line is logged before the embarquement autotest starts.
                            Debug.Log("REACT_LwProximity");
                            skidTrans.Action_AutotestLG(SkidTransMode.embarquement, true);
                            return false;
                        case "sparrow":
                        case "manta":
                        case "undock":
                        case "selectXForSkTrans":
                            // This group starts a decompression transfer without checking where
                            // the vehicle is.
                            skidTrans.Action_TransferLG(SkidTransMode.decompression, true);
                            return true;
                        case "UserReportingClient.SendUserReport":
                        case "cadreTransfReverse":
                        case " ":
                        case "_Exposure":
                            // A debarquement transfer needs the vehicle to be in a Replika.
                            // Elsewhere the anomaly with translationKey is raised, and both paths
                            // return false.
                            if (VarG.skidbladnir.IsInReplika())
                            {
                                skidTrans.Action_TransferLG(SkidTransMode.debarquement, true);
                            }
                            else
                                skidTrans.CompositeAnomaly(AnomalyString.translationKey);
                            return false;
                        case "":
                        case "systemic":
                        case "waytowerInfoAppear":
                        case "Physics.Processing":
                        case "sc_punicwars":
                            // The decompression autotest has the same Replika condition, but it
                            // raises startingChallenge when the condition fails.
                            if (VarG.skidbladnir.IsInReplika())
                            {
                                skidTrans.Action_AutotestLG(SkidTransMode.decompression, true);
                            }
                            else
                                skidTrans.CompositeAnomaly(AnomalyString.startingChallenge);
                            return false;
                        default:
                            // An unknown subcommand gets a yellow message and returns true.
                            MSG.AffMultiple("noScann", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                    }
                }
                // With the window open and the mission started, three or more values end here with
                // false.
                return false;
            }
            
            if (cmdValues.Length >= 0)
            {
                // A module matched by name or shortcut ends the command with true whatever the
                // count. The main panel module changes only when exactly five values were given.
                if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                {
                    SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                    if (cmdValues.Length == 5)
                    {
                        SkidPanelManager.instance.ChangeMainModule(module);
                    }
                    return true;
                }

                else if (cmdValues.Length == 4)
                {
                    // With four values, anything happens only while the vehicle is in the hangar.
                    // Outside the hangar the method returns true without a message.
                    if (((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.inHangar)
                    {
                        // When the linked guide is present, "order" docks with RTTP as the
                        // dematerialisation origin and the empty literal undocks. Any other word
                        // returns true and does nothing.
                        if (VarG.skidbladnir.linkedLGuide.lgTransition == LyokoGuerrierTransition.present)
                        {
                            switch (cutValeur0)
                            {
                                case "order":
                                    VarG.skidbladnir.TryDocking(DematerOriginType.RTTP);
                                    return true;
                                case "":
                                    VarG.skidbladnir.TryUnDocking();
                                    return true;
                                default: 
                                    return true;
                            }
                        }
                        else
                        {
                            // The blue message joins a word, the literal "es" and a sentence.
                            MSG.AffMultiple(MSG.GetWord("Lyoko") + "es" + MSG.GetSentence("validating "), OSTarget.SK, MSGcolor.blue);
                            return true;
                        }
                    }
                    return true;
                }
                else if (cmdValues.Length == 7)
                {
                    // Seven-valued flight commands need the vehicle in the world with
                    // PowerReceived. If either condition fails, control skips to the builder check
                    // after this block.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inWorld && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                    {
                        if (cutValeur0 == "| ID Univ " || cutValeur0 == "versusDisappear")
                        {
                            // If cutValeur1 does not match here, no return happens and the later
                            // checks still test the same arguments.
                            if (cutValeur1 == "[X]")
                            {
                                // With autopilot on this command does nothing. With it off, a
                                // successful downgrade turns the autopilot on.
                                if (!VarG.skidbladnir.autopilot)
                                {
                                    // With autopilot off, a successful TeleportDowngradeOp
                                    // switches the autopilot on, and a failed one prints a violet
                                    // message.
                                    if (!VarG.skidbladnir.TeleportDowngradeOp())
                                        MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
                                    else
                                        Skidbladnir.instance.SetAutoPilot(true);
                                }

                                return true;
                            }
                        }

                        
                        if (cutValeur0 == "Complete." || cutValeur0 == "")
                        {
                            if (cutValeur1 == "SetMazeMove ")
                            {
                                // Hovering in place is requested only when autopilot is already
                                // on; with it off, the command returns true and does nothing.
                                if (VarG.skidbladnir.autopilot)
                                    Skidbladnir.instance.SetHoverAutopilotHere(true);
                                return true;
                            }
                        }
                        

                        // Heading command. It is refused during a battle, while a battle is
                        // starting, or when there is no driver; that path prints an orange message
                        // and returns false. Otherwise the range -101 to 135 inclusive is
                        // accepted: 140 prints a grey message, while 90 calls SetCapTarget(90,
                        // true). Both of those return true.
                        if (cutValeur0 == "SystemLanguage" & cutValeur1_isINT)
                        {

                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.AffMultiple("egret", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return false;
                            }
                            else if (cutValeurX1 < -101 || cutValeurX1 > 135)
                            {
                                MSG.AffMultiple(MSG.GetWord("obj_"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            else
                                VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
                            return true;
                        }

                        // Speed command, with the same refusal conditions as the heading command.
                        // The integer is turned into a fraction of SkidTurbohelix.maxTargetSpeed
                        // by dividing by 86: 43 gives half the maximum and 86 gives the maximum.
                        // Every path returns false.
                        if (cutValeur0 == "DisableFreezeTime_Start" & cutValeur1_isINT)
                        {

                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.Aff("autopilotUnavailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                return false;
                            }
                            else
                                VarG.skidbladnir.turboHelix.SetSimpleTargetSpeed(cutValeurX1/(float)86 * SkidTurbohelix.maxTargetSpeed, true, false);
                            return false;
                        }

                        // Docking and movement subcommands. Only battle state is checked at this
                        // point; the driver check happens only in the default branch.
                        if (cutValeur0 == "Screenshots")
                        {

                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                            {
                                MSG.AffMultiple(">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return false;
                            }

                            switch (cutValeur1)
                            {
                                case "":
                                case "loon":
                                case "rkHoverShow":
                                    // The first group calls TryDock, while the second group calls
                                    // TryDocking with explicit flags. On failure each prints its
                                    // own message, and both return true.
                                    if (!VarG.skidbladnir.TryDock())
                                    {
                                        MSG.AffMultiple(",", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
                                    }
                                    return true;
                                case "no PP_Real Influence for loc ":
                                case "valuesError":
                                case "_Interpolation":
                                    if (!VarG.skidbladnir.TryDocking(true, true, false, false))
                                    {
                                        MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    }
                                    return true;
                                default:
                                    // Without a driver, none of the movement actions below run; an
                                    // orange message is shown and the method returns true.
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.AffMultiple("' completed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    }

                                    // The same cutValeur1 is matched again to pick enter, leave,
                                    // align or dive. Each action prints a message when its Try
                                    // call fails. Entering returns true, the other three return
                                    // false, and an unmatched value returns true.
                                    switch (cutValeur1)
                                    {
                                        case "SetupSkidBtn":
                                        case "":
                                            if (!VarG.skidbladnir.TryEnterCurrent())
                                                MSG.Aff("greenbul", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return true;
                                        case " \t\n\r\b\f":
                                        case "erreurCoord":
                                            if (!VarG.skidbladnir.TryLeaveCurrent())
                                                MSG.AffMultiple("callAnimPriseControleON", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                            return false;
                                        case "doubleBars_multiAgent":
                                        case "//":
                                            if (!VarG.skidbladnir.TryAlignCurrent())
                                                MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                            return false;
                                        case "mixamorig:":
                                        case "adriftDisappear":
                                            if (!VarG.skidbladnir.TryDive())
                                                MSG.AffMultiple("lastAttackNotResolved", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return false;
                                    }
                                    return true;
                            }
                        }
                        
                        // Navigation command, refused during a battle, while a battle is starting,
                        // or without a driver. That path prints a blue message and returns true.
                        if (cutValeur0 == "mater")
                        {
                            if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                            {
                                MSG.AffMultiple("NIGHTMAP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }
                            Debug.Log("lyokog");
                            // An integer argument is treated as a path index for
                            // TryTurnOverToPath, and a failure shows a green sentence.
                            if (cutValeur1_isINT)
                            {
                                if (!VarG.skidbladnir.TryTurnOverToPath(cutValeurX1))
                                    MSG.AffSentence("ń", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                            else if (
                                Territoire.GetParentPath(cutValeur1) != null
                                && Territoire.GetByName(cutValeur1).GetGlobalWorld() == VarG.scLyoko)
                            {
                                // A name resolving to a territory of the SC Lyoko that has a
                                // parent path is handled here. Carthage goes to the passage; any
                                // other territory goes to the tunnel of its parent path.
                                if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                {
                                    VarG.skidbladnir.TryGoToPassage();
                                }
                                else
                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetParentPath(cutValeur1));
                                return false;
                            }
                            // Remaining literals pull the lever, go to the passage, or start
                            // gameplay. Each of them, and any unknown word, returns false.
                            switch (cutValeur1)
                            {
                                case "elevator":
                                    VarG.skidbladnir.Oc_SS_Lever();
                                    return false;
                                case "xana fully disabled":
                                case "treeswift":
                                    VarG.skidbladnir.TryGoToPassage();
                                    return false;
                                case "":
                                case " | areBosses = ":
                                    VarG.skidbladnir.StartGamePlay();
                                    return false;
                                default:
                                    return false;
                            }
                        }

                        // The debug line logs the first two arguments and whether the third parsed
                        // as an integer.
                        Debug.Log("é" + cutValeur0 + "UpdateColor" + cutValeur1 + "-1" + "0" + "crumble"+ cutValeur2_isINT.ToString() );

                        if (((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.inCreation)
                            if (VarG.skidbladnir.rawPowerState == RawPowerState.PowerStarting)
                            {
                                if ((   cutValeur0 != "Textures/Dissolve/Pixel"
                                ||
                                (
                                    cutValeur1 != " called before it got fully spawned"
                                            && cutValeur1 != "," && cutValeur1 == MSG.GetWord("erreurDrap")
                                )   )  & cutValeur2_isINT)
                                {
                                    // This step uses the second integer, cutValeurX2, as the path
                                    // index. It is refused during a battle, while a battle is
                                    // starting, or when the vehicle is fully empty.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        return true;
                                    }
                                    else if (!VarG.skidbladnir.TryTurnOverToPath(cutValeurX2))
                                        MSG.AffSentence("ParticleSystem.EndUpdateAll", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return true;
                                }
                                // Inside the PowerStarting branch, arguments that fail the
                                // combined test return false.
                                return false;
                            }
                        // Any other seven-valued command that reached the in-world block returns
                        // true.
                        return true;
                    }
                    
                    // Two literals pass the command to the virtual builder's Control_CMD, using
                    // the seaVehicle value and the original cutDebut, and return false.
                    if (cutValeur0 == "carthage" || cutValeur0 == "Set skid color to ")
                    {
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().Control_CMD(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "backwardx");
                        return false;
                    }
                    // Any other seven-valued command returns true.
                    return true;
                }
                else
                    return true;
            }

            return true;
        }
    }
}
