/*
 * Handles one parsed console command for the Skidbladnir vehicle and its control programs, and
 * each branch chooses the bool it returns. ExecuteCommand first checks the console-or-branched use
 * and an installed control program, then switches on the command head. Two heads route to the
 * transfer program, two route to vehicle control, and any other head returns true at once.
 * Vehicle-control commands branch on the argument count, the vehicle's build status and its raw
 * power state, calling into VarG.skidbladnir, the control and docking-field programs, and MSG for
 * feedback. Transfer commands are the only ones that leave the switch, reaching a shared tail that
 * opens, checks and then drives the transfer program.
 */
using UnityEngine;
using System;

using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine.UI;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
	/// <summary>
	/// Holds only the static command handler, which keeps no state of its own and reads shared game
	/// state through VarG, ProgramsF and the program instances they return.
	/// </summary>
	public class SkidbladnirCMD
	{
        /// <summary>
        /// cmdValues.Length selects the command form, cutDebut is the head, and cutValeur0 and
        /// cutValeur1 are the first two arguments; cutValeurX1 is read only where cutValeur1_isINT
        /// has been checked true.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // This is the first gate: without console or branched use nothing is handled, and true
            // is returned before any argument is read.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }

            // The second gate requires the control program on the keySC target to be installed. It
            // runs before cutDebut is inspected, so every head, including unknown ones, returns
            // true while the program is missing.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.keySC).installed)
            {
                return true;
            }

            // This is assigned only in the transfer case, and every other case returns inside the
            // switch, so the tail after the switch always sees an assigned value, which the
            // compiler's definite-assignment rule requires.
            PrgSkidTrans prgSkidTrans;

            // Only the two transfer heads break out to the shared tail; the two vehicle heads
            // return on every path, and any other head returns true.
            switch (cutDebut)
            {
                case "millet":
                case "kadick":
                    prgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.skid);

                    // When OnCmd_MinMax returns true for the first argument and the argument
                    // count, the command ends here with false; otherwise control breaks to the
                    // tail with prgSkidTrans set.
                    if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    break;

                case " HULL":
                case "":

                    // With no arguments the command toggles: an open control window is closed
                    // together with the docking field, and otherwise the build status decides what
                    // opens or which anomaly query is raised.
                    if (cmdValues.Length == 0)
                    {
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
                            return false;
                        }
                        else
                        {
                            // In the notCreated state the control program opens if its graph
                            // allows, and the docking field window is killed; otherwise the query
                            // text depends on whether the superc of the last registered sector is
                            // a replika.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                            {
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWinkillWindow();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("couldn't start coroutine because object disabled");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("ae.cv");
                                }
                            }
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // In the inCreation state the docking field opens instead of the
                                // control program when the graph allows; otherwise the query text
                                // depends on CanBeUsedAccordingToMode for that sector.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.CanBeUsedAccordingToMode())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("navskidS");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                }
                            }
                            else
                            {
                                // Any other status, such as built or created, only prints the
                                // looked-up word on the skid target in blue.
                                MSG.Aff(MSG.GetWord("transfimpo"), OSTarget.skid, MSGcolor.blue);
                            }
                            // Every no-argument outcome ends with false, whatever was opened or
                            // printed.
                            return false;
                        }
                    }
                    else
                    {
                        if (!(cmdValues.Length >= 1))
                        {
                            return false;
                        }

                        // A first argument that names a module by name or shortcut takes priority
                        // over every count-based form below. The module panel opens only for
                        // exactly one argument; with more arguments the command ends with false
                        // and does nothing.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                            if (cmdValues.Length == 1)
                            {
                                SkidPanelManager.instance.OpenModule(skidModule);
                            }
                            return false;
                        }

                        // The five-value form acts only once the vehicle is built and its linked
                        // guide has no transition in progress; the first argument then picks a raw
                        // power switch or an overall checkup.
                        if (cmdValues.Length == 5)
                        {
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built)
                            {
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == LGtransStatus.nothing)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "[X]":
                                            // The power switch is tagged with the MANUAL origin
                                            // and returns true, unlike the checkup, which returns
                                            // false.
                                            VarG.skidbladnir.RawPower_Switch(DematerOriginType.MANUAL);
                                            return true;

                                        case "---":
                                            VarG.skidbladnir.DoOverallCheckup();
                                            return false;

                                        default:
                                            return true;
                                    }
                                }
                                else
                                {
                                    // During a guide transition the command is refused with a red
                                    // message built from two looked-up words joined by the literal
                                    // shown. The message goes to the keySC target rather than the
                                    // current OS.
                                    MSG.Aff(MSG.GetWord("cederom") + "_Color" + MSG.GetWord("movebox"), OSTarget.keySC, MSGcolor.red);
                                    return false;
                                }
                            }
                            // Any status other than built ends the five-value form with false and
                            // no message.
                            return false;
                        }

                        // The four-value form holds the driving commands and is accepted only
                        // while the vehicle is created and producing raw power. The first argument
                        // selects the action and the second carries its parameter.
                        if (cmdValues.Length == 4)
                        {
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.Production)
                            {
                                // Turning autopilot on needs the exact literal second argument,
                                // autopilot currently off, and a driver present; without a driver
                                // only a message is printed on the current OS.
                                if (cutValeur0 == "_MaskTex" || cutValeur0 == "KillWindowTweenVirtualShell")
                                {
                                    if (cutValeur1 == "canEmbark ")
                                    {
                                        if (!VarG.skidbladnir.autopilot)
                                        {
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                            }
                                            else
                                            {
                                                Skidbladnir.instance.Switch_AutoPilot(true);
                                            }
                                        }
                                        // This returns false whether or not autopilot changed; any
                                        // other second argument falls through to the checks below.
                                        return false;
                                    }
                                }

                                // Turning autopilot off mirrors the case above but makes no driver
                                // check, and it only clears autopilot when it is set.
                                if (cutValeur0 == "NOTFOUND" || cutValeur0 == "LOAD INTRO VIDEO SCENE")
                                {
                                    if (cutValeur1 == "MasterCodeIdle")
                                    {
                                        if (VarG.skidbladnir.autopilot)
                                        {
                                            Skidbladnir.instance.SetAutoPilot(false);
                                        }

                                        return false;
                                    }
                                }
                                // The heading target needs an integer second argument and is
                                // refused, returning true, during a battle, while one is starting,
                                // or when there is no driver.
                                if (cutValeur0 == "{0:0000}" && cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle
                                    || VarG.skidbladnir.startingBattle
                                    || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("teleportTrigger", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        return true;
                                    }
                                    else
                                    {
                                        // The accepted range is -3 to 174 inclusive: 174 is
                                        // applied, while 175 or -4 prints the orange warning
                                        // instead, and both paths return false.
                                        if (cutValeurX1 > 174 || cutValeurX1 < -3)
                                        {
                                            MSG.AffMultiple(MSG.GetWord(">"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
                                        }
                                        return false;
                                    }
                                }
                                else if (cutValeur0 == "player" && cutValeur1_isINT)
                                {
                                    // Power density uses the same battle and driver guard, but
                                    // here a refusal returns false.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle
                                    || VarG.skidbladnir.startingBattle
                                    || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("transfertprotocols", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }
                                    else
                                    {
                                        // The integer is scaled in float as X / 1366 of
                                        // maxTargetSpeed, so 683 gives half the maximum and 1366
                                        // the full value; the cast keeps 683 / 1366 from
                                        // truncating to zero. No range check is made, so values
                                        // above 1366 or below zero reach SetSkidPowerDensity
                                        // unchanged.
                                        VarG.skidbladnir.turboHelix.SetSkidPowerDensity((float)cutValeurX1 / 1366f * SkidTurbohelix.maxTargetSpeed, false, false);
                                    }
                                    return false;
                                }
                                else if (cutValeur0 == "flowlevel")
                                {
                                    // Flow-level actions need only the battle guard. The driver is
                                    // checked later, and only for the TryEnterCurrent,
                                    // TryLeaveCurrent, TryAlignCurrent and Switch_CheckRefills
                                    // actions.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle
                                    || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff("sbCharge_devirt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return true;
                                    }
                                    else
                                    {
                                        // Docking and targeting are handled before the driver
                                        // check, so they run without a driver; a false result from
                                        // either Try call prints a message, and the command still
                                        // returns false.
                                        switch (cutValeur1)
                                        {
                                            case "Stick2_Y":
                                            case "instance is NULL - SystemWorldCanvas non instancié?":
                                            case "usemtl ":

                                                if (!VarG.skidbladnir.TryDock())
                                                {
                                                    MSG.Aff(",", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                }
                                                return false;

                                            case " -- ":
                                            case "":

                                                if (!VarG.skidbladnir.TargetCurrent(false, false, false, false))
                                                {
                                                    MSG.Aff("-(idAttaquant:", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                return false;

                                            default:

                                                // Every other second argument requires a driver; an
                                                // unrecognised one still returns true after passing
                                                // this check.
                                                if (!VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.Aff("blockType", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                    return true;
                                                }

                                                switch (cutValeur1)
                                                {
                                                    case "neutre":
                                                    case "adnFrontiere":

                                                        if (!VarG.skidbladnir.TryEnterCurrent())
                                                        {
                                                            MSG.Aff("mornAftern_Rain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                        }
                                                        return false;

                                                    case "ADNstate_triangulate":
                                                    case "...":

                                                        if (!VarG.skidbladnir.TryLeaveCurrent())
                                                        {
                                                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                        }
                                                        return false;

                                                    // Align and refill return true even when their call
                                                    // fails, unlike enter and leave, which return false.
                                                    case "indispo":
                                                    case "incorrectValue":

                                                        if (!VarG.skidbladnir.TryAlignCurrent())
                                                        {
                                                            MSG.Aff("{0:00}:{1:00}:{2:00}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                                        }
                                                        return true;

                                                    case "MenuScene":
                                                    case "":

                                                        if (!VarG.skidbladnir.Switch_CheckRefills())
                                                        {
                                                            MSG.Aff("activTableauBleu", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                                        }
                                                        return true;

                                                    default:
                                                        return true;
                                                }
                                        }
                                    }
                                }
                                else if (cutValeur0 == "")
                                {
                                    // Navigation with an empty first argument uses the full battle
                                    // and driver guard, and a refusal here returns false, unlike
                                    // the heading form, which returns true.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle
                                    || VarG.skidbladnir.startingBattle
                                    || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("cloneErreur2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                        return false;
                                    }

                                    Debug.Log("quitter");

                                    // An integer second argument goes to SwitchCpx2X before any
                                    // territory lookup, so a numeric argument never reaches the
                                    // territory branch.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.SwitchCpx2X(cutValeurX1))
                                        {
                                            MSG.Aff("Cpx2: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        }
                                        return false;
                                    }

                                    // A named territory counts only if its first TW is the
                                    // console's Lyoko. Carthage goes to the passage, and any other
                                    // match goes to its own tunnel; both return false.
                                    if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetFirstTW() == VarG.scLyoko)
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

                                    // For the remaining keywords, the terminal toggle and module
                                    // selection return true, the passage keywords return false,
                                    // and an unknown keyword returns true.
                                    switch (cutValeur1)
                                    {
                                        case "terminal":
                                            VarG.skidbladnir.Activ_or_Desactiv_Skidterminal();
                                            return true;

                                        case "NEW VCAMREF = ":
                                        case "storyDate":
                                            VarG.skidbladnir.TryGoToPassage();
                                            return false;

                                        case "researchXStopped":
                                        case "Sprites/Default":
                                            VarG.skidbladnir.SelectAllM_Modules();
                                            return true;

                                        default:
                                            return true;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the created-and-producing state only two first arguments
                                // act. They pass the head and the second argument to the virtual
                                // builder as a buildCode change and return true.
                                if (cutValeur0 == "\n" || cutValeur0 == "anotherActionIsAlreadyInProgress")
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ChangeValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "letVehicleOutsideDESCR");
                                    return true;
                                }
                                // Any other first argument in that state ends with false.
                                return false;
                            }
                        }

                        if (cmdValues.Length == 5)
                        {
                            string data = "LegendBlocPrefab" + cutValeur0 + " " + cutValeur1 + "{0:000} %" + cutValeur2_isINT + "";

                            Debug.Log(data);

                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.destroyedOnLaunch && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
                            {
                                if (cutValeur0 == "[CHAPTER_ID]" && (cutValeur1 == "labo" || cutValeur1 == "" || cutValeur1 == MSG.GetWord("UlrichGetOutScanner")) && cutValeur2_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }
                                    else
                                    {
                                        if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                        {
                                            MSG.Aff("&", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                        return true;
                                    }
                                }
                                return false;
                            }
                        }
                        // This is reached by four-value commands that match none of the handlers
                        // above, and by counts of two, three, or more than five that do not name a
                        // module.
                        return false;
                    }

                default:
                    // Unknown heads return true without touching any program.
                    return true;
            }

            // In the transfer tail, one value toggles the transfer window. More values need the
            // window open and then a started mission, checked in that order, and only the
            // two-value form is acted on.
            if (cmdValues.Length == 1)
            {
                prgSkidTrans.ExecuteOrClose();
                return true;
            }
            else if (!prgSkidTrans.IsOpen(false))
            {
                // Extra arguments while the window is closed raise the procedure notification and
                // return true.
                GestionnaireProcedures.NotifyOn_ArrayOOB();
                return true;
            }
            else if (!MissionManager.started)
            {
                // With the window open but no mission started, a grey message goes to the current
                // OS and false is returned.
                MSG.Aff_OnCurrent("pt", MSGcolor.grey);
                return false;
            }
            else
            {
                if (cmdValues.Length == 2)
                {
                    // A first argument that names a warrior selects that warrior's module; any
                    // other word is treated as a mode keyword in the switch below.
                    if (LyokoGuerrier.GetByName(cutValeur0) != null)
                    {
                        // Only warriors known from the console whose module is game-available,
                        // excluding the jeremie module and taldalor, can be selected.
                        if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).GetModule().IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).GetModule() != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                        {
                            // With no mode set, warrior selection is refused with an orange
                            // sentence. A module that is already transferred is passed to
                            // SelectAllFromLW, any other goes to SelectLw, and the warrior's
                            // translated name is substituted into the blue feedback sentence.
                            if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
                            {
                                prgSkidTrans.AffSentence("PlaySafeMusic ", MSGcolor.orange);
                            }
                            else if (prgSkidTrans.IsTransferred(LyokoGuerrier.GetByName(cutValeur0).GetModule()))
                            {
                                prgSkidTrans.SelectAllFromLW(LyokoGuerrier.GetByName(cutValeur0).GetModule());
                                prgSkidTrans.AffMultiple(MSG.GetSentence("Description").Replace("R", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                            }
                            else
                            {
                                prgSkidTrans.SelectLw(LyokoGuerrier.GetByName(cutValeur0).GetModule());
                                prgSkidTrans.AffMultiple(MSG.GetSentence("aelita").Replace("EndCountdown not yet supported for this type of item", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                            }
                            return false;
                        }
                        else
                        {
                            // A warrior that fails the selection rule gets a purple message, and
                            // the command returns true.
                            MSG.Aff("hitmaze fail", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                            return true;
                        }
                    }
                    else
                    {
                        switch (cutValeur0)
                        {
                            case "S":
                            case "":

                                // The argument-free SetSkidTransMode call is skipped while the
                                // program is already in embarquement mode, where a green sentence
                                // is shown instead; both paths return true.
                                if (prgSkidTrans.skidTransMode == SkidTransMode.embarquement)
                                {
                                    prgSkidTrans.AffSentence("StringValue '", MSGcolor.green);
                                }
                                else
                                {
                                    prgSkidTrans.SetSkidTransMode();
                                }
                                return true;

                            case "cannotSaveWhileSkidEntersTunnel":
                                // A reset needs a mode to be set, and with none an orange sentence
                                // is shown; both paths return false.
                                if (prgSkidTrans.skidTransMode != SkidTransMode.nothing)
                                {
                                    prgSkidTrans.ResetSkidTransMode();
                                }
                                else
                                {
                                    prgSkidTrans.AffSentence("_unitType ", MSGcolor.orange);
                                }
                                return false;

                            case "[X]":
                                // Execution is left to OnCmd_Exe, and its outcome does not change
                                // the false result.
                                prgSkidTrans.OnCmd_Exe();
                                return false;

                            case "fd":
                            case "navskidY":
                            case ", fallback to Default Values":
                            case "Show RkHoverFeedback":

                                Debug.Log("AssetsLoadWaiter Ended");
                                // These keywords set the mode to nothing with the true flag and
                                // return true; the Debug.Log line only writes to the Unity
                                // console.
                                prgSkidTrans.SetSkidTransMode(SkidTransMode.nothing, true);
                                return true;

                            case ")":
                            case "shuffle modules damage range : ":
                            case "before timeUnit added : day = ":
                            case "PremenuScene":

                                // These keywords set navigation mode with the true flag and return
                                // false.
                                prgSkidTrans.SetSkidTransMode(SkidTransMode.navigation, true);
                                return false;

                            case "#37006C":
                            case "cbVertanim":
                            case "CheckRefills => OFF":
                            case "[SKIDMODULENAME]":
                                // Tunnel mode is switched in only while the vehicle is in a
                                // replika; anywhere else an anomaly with the source string is
                                // raised instead, and the command returns false.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    prgSkidTrans.SwitchTransMode(SkidTransMode.tunnels, false);
                                }
                                else
                                {
                                    prgSkidTrans.CompositeAnomaly(AnomalyString.source);
                                }
                                return false;

                            case "BigFx":
                            case "NOTFOUND":
                            case "drain skid empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko":
                            case "confirmed over domeBridge":
                            case "fulvetta":

                                // This uses the same replika condition, but it selects the nothing
                                // mode, raises nullData anywhere else, and returns true.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    prgSkidTrans.SelectSkidTransMode(SkidTransMode.nothing, false);
                                }
                                else
                                {
                                    prgSkidTrans.CompositeAnomaly(AnomalyString.nullData);
                                }
                                return true;

                            default:
                                // Any unknown transfer keyword prints a red message and returns
                                // true.
                                MSG.Aff("Elevator_redTrapClose", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;
                        }
                    }
                }
            }
            // This is reached for three or more values with the window open and a mission started;
            // such commands are ignored and return false.
            return false;
        }
	}
}
