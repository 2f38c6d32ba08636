/*
 * Dispatches one command for the Skidbladnir vehicle whose pieces arrive already split, with
 * integer parses of two tokens passed alongside, and reports a bool back to the caller. Two gates
 * come first: whether ProgramsF.IsUsingScOrBranchedLp() holds, and whether PrgSkidControl is
 * installed on the real-world OS. The leading token then picks one of two groups. The first drives
 * the PrgSkidTrans transfer program, selecting crew members for integration and switching its
 * mode. The second opens the control and docking-field programs or issues flight orders such as
 * autopilot, braking, rotor speed, docking and navigation, reading shared state through
 * VarG.skidbladnir, Skidbladnir.instance and MissionManager.
 */
using System.Linq;
using UnityEngine;
using static IFSCL.MSG;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using static GestionnaireProcedures;
using PathCreation;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// Only the length of cmdValues is read, and it selects which subcommands are possible.
        /// cutDebut picks the group, cutValeur0 and cutValeur1 are the following tokens, and each
        /// _isINT flag tells whether the matching cutValeurX1 or cutValeurX2 holds a parsed
        /// integer. Paths that leave the outer switch through break end at the final return false,
        /// and first tokens that match no case return true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_15
            (string[] cmdValues,
            string cutDebut,
            string cutValeur0,
            string cutValeur1,
            bool cutValeur1_isINT,
            int cutValeurX1,
            bool cutValeur2_isINT,
            int cutValeurX2)
        {
            // Both gates return true before any token is looked at, so none of the branches below
            // run unless the check passes and PrgSkidControl is installed on the real-world OS.
            if (!ProgramsF.IsUsingScOrBranchedLp())
                return true;

            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.realworld).installed)
                return true;

            switch (cutDebut)
            {
                case "imInFactory":
                case "<mark=#4683BC20></line-indent>":

                    // The transfer program lives on the virtual-world OS, while the control
                    // program checked above is looked up on the real-world OS.
                    PrgSkidTrans skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.virtualWorld);
                    // OnCmd_MinMax receives the first value and the token count. When it reports
                    // the command as handled, processing stops here with false.
                    if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return false;

                    // A command made of the leading token alone only toggles the transfer program
                    // through ExecuteOrClose.
                    if (cmdValues.Length == 1)
                    {
                        skidTrans.ExecuteOrClose();
                        return false;
                    }

                    // Every subcommand after this point needs the transfer window open and a
                    // started mission, checked in that order. Each refusal prints its own message
                    // and returns false.
                    if (!skidTrans.IsOpen(false))
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return false;
                    }

                    if (!MissionManager.started)
                    {
                        MSG.Aff_OnCurrent(".json", MSGcolor.green);
                        return false;
                    }

                    // Only exactly six values reach the crew and movement subcommands. Any other
                    // count leaves the switch through the break below and returns false.
                    if (cmdValues.Length == 6)
                    {
                        // A first value that names an available crew member is handled as a
                        // selection toggle. Every other value is matched against the movement
                        // keywords in the else branch.
                        if (LyokoGuerrier.IsAvaliable(cutValeur0))
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                            {
                                // A crew member must be known from the supercomputer and available
                                // in the game. VarG.jeremie and VarG.taldalor are always excluded.
                                // Any failure here drops to the red message below and returns
                                // true.
                                if (LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                                {

                                    // In embarquement mode the selection is frozen and only a red
                                    // sentence is shown. Otherwise the member is toggled: one
                                    // already selected is removed with a red message, and one not
                                    // yet selected is added with a blue message.
                                    if (skidTrans.skidTransMode == SkidTransMode.embarquement)
                                        skidTrans.AffSentence("Fx_EnterHub_Prefab", MSGcolor.red);
                                    else
                                    {
                                        if (skidTrans.IsLwSelected(LyokoGuerrier.GetByName(cutValeur0)))
                                        {
                                            skidTrans.RemoveLWForIntegration(LyokoGuerrier.GetByName(cutValeur0));
                                            skidTrans.AffMultiple(MSG.GetSentence("sunbittern").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                                        }
                                        else
                                        {
                                            skidTrans.AddLWForIntegration(LyokoGuerrier.GetByName(cutValeur0));
                                            skidTrans.AffMultiple(MSG.GetSentence("titmouse").Replace("UpdateVmapModel_Colors | Direct=", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                        }
                                    }

                                    return false;
                                }
                            }

                            // Reached when the member is not known from the supercomputer, fails
                            // IsGameAvailable, or is one of the two excluded members.
                            Aff("customGameTooltips", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        else
                        {
                            switch (cutValeur0)
                            {
                                case "marseille":
                                case "trying to get issueLine number ":
                                case "purple":
                                case "téléfono":
                                    Debug.Log("Fn + F1");
                                    // These keywords reset the transfer to SkidTransMode.nothing
                                    // and pass false as the second argument, whereas every other
                                    // MoveSkidbladnir call here passes true; this case returns
                                    // false.
                                    skidTrans.MoveSkidbladnir(SkidTransMode.nothing, false);
                                    return false;

                                case "PREDEVIRT: ":
                                case "Show":
                                case " from ":
                                case "floppydisc":
                                    // Switches to transfer mode and, unlike the reset above,
                                    // returns true.
                                    skidTrans.MoveSkidbladnir(SkidTransMode.transfer, true);
                                    return true;

                                // The holo displacement effect plays only while some mode is
                                // active. In nothing mode an orange sentence is shown instead, and
                                // both paths return false.
                                case "{0:000000}":
                                    if (skidTrans.skidTransMode == SkidTransMode.nothing)
                                        skidTrans.AffSentence("whydah", MSGcolor.orange);
                                    else
                                        skidTrans.Displacement_HoloFX();
                                    return false;

                                case "":
                                case "terrainSurvol":
                                case "obj_none":
                                case "autopilotage":


                                    // The foselurus mode is entered only while the vehicle
                                    // IsInReplika. Elsewhere an anomaly is composed with
                                    // weirdWorkingBehaviourDetected instead.
                                    if (VarG.skidbladnir.IsInReplika())
                                        skidTrans.MoveSkidbladnir(SkidTransMode.foselurus, true);
                                    else
                                        skidTrans.CompositeAnomaly(AnomalyString.weirdWorkingBehaviourDetected);

                                    return false;

                                case " (":
                                case "frolion":
                                case "hangar":
                                case "_":
                                case "doDefendTower - il y a des monstres dispo pour défendre de la tour, on les utilise si il y a 1 seul défenseur de la tour ou moins":

                                    // Same rule as the foselurus case above: embarquement mode
                                    // needs IsInReplika, and outside it the noXElemFound anomaly
                                    // is raised.
                                    if (VarG.skidbladnir.IsInReplika())
                                        skidTrans.MoveSkidbladnir(SkidTransMode.embarquement, true);
                                    else
                                        skidTrans.CompositeAnomaly(AnomalyString.noXElemFound);

                                    return false;

                                case "skidbladnir_vmap":
                                case "gardien":

                                    // The debug command is refused during embarquement, which
                                    // shows a blue sentence instead.
                                    if (skidTrans.skidTransMode == SkidTransMode.embarquement)
                                        skidTrans.AffSentence("trop d'utilisateurs", MSGcolor.blue);
                                    else
                                        skidTrans.OnCmd_Debug();

                                    return false;

                                // Runs the transfer program's OnCmd_Exe and returns true.
                                case "(<img>[\\s\\S]+?<\\/img>)":
                                    skidTrans.OnCmd_Exe();
                                    return true;

                                // An unrecognised keyword prints a white message and returns true.
                                default:
                                    MSG.AffMultiple("  lastCGIndex:", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    return true;
                            }
                        }
                    }

                    // Only six-value commands are handled above, so any other count lands here and
                    // returns false.
                    break;

                case " - ":
                case "set contentTXT_inputField.text ":

                    // A bare command toggles the control program. If the control window is open,
                    // it closes together with the docking field and the method returns true. If
                    // not, the vehicle's build status decides what opens, and every case in this
                    // block ends at the break and returns false.
                    if (cmdValues.Length == 1)
                    {
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                            return true;
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                        {
                            // With a created vehicle, the control page and the take-off choices
                            // open only when the graph allows take-off. Otherwise an anomaly query
                            // is raised, and its key depends on whether IsSuperCOnURTower holds
                            // for the supercomputer of the last registered sector.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanPopupControlPage_Takeoff())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ShowDecollageChoices();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsSuperCOnURTower())
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("xanaSigleAnmSize");
                            else
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_");

                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                        {
                            // While the vehicle is in creation, the alignment check decides
                            // whether the docking field opens. The same tower test as for take-off
                            // then chooses the anomaly key.
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanPopupControlPage_Alignment())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsSuperCOnURTower())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("align");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                            }
                        }
                        else
                        {
                            // Any other build status shows a red sentence on the virtual-world OS.
                            MSG.AffMultiple(MSG.GetSentence("DUILIUS"), OSTarget.virtualWorld, MSGcolor.red);
                        }
                        break;
                    }
                    if (cmdValues.Length > 1)
                    {
                        // A token that matches a module name or shortcut only scrolls the panel,
                        // and only when there are exactly four values. This path then reaches the
                        // break and returns false.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                            if (cmdValues.Length == 4)
                                SkidPanelManager.instance.ScrollToPanel(module);
                        }
                        else
                        {
                            // When no module matches, the value count selects a group: seven for
                            // avatar actions, one for flight orders, four for tower travel. Any
                            // other count returns true.
                            if (cmdValues.Length == 7)
                            {
                                // Avatar actions need the tpUser status; with any other status
                                // this returns false.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.tpUser)
                                {
                                    // The avatar is dematerialised or the square is exited only
                                    // while the linked guide has no transition running. During a
                                    // transition a red message built from two sentences is shown
                                    // instead. Either way the result is true, including for
                                    // keywords that match neither case.
                                    if (VarG.skidbladnir.linkedLGuide.lgTransition == LogicGuideTransition.none)
                                    {
                                        switch (cutValeur0)
                                        {
                                            case "_ColorNewFresnel":
                                                VarG.skidbladnir.DematerializeTabAvatar(DematerOriginType.RTTP);
                                                break;

                                            case "_DissolveInverseTwo":
                                                VarG.skidbladnir.ExitSquare();
                                                break;
                                        }

                                    }
                                    else
                                        MSG.Aff(MSG.GetSentence("<color=#F37F69>") + "setupLaptop" + MSG.GetSentence(": "), OSTarget.realworld, MSGcolor.red);

                                    return true;
                                }
                                else
                                    return false;
                            }
                            else if (cmdValues.Length == 1)
                            {

                                // Flight orders need the inDestruction status and raw power turned
                                // off. With any other state, only the two devirtualisation
                                // keywords further down are accepted, and everything else returns
                                // true.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.turnedOff)
                                {
                                    // Autopilot is switched on only when it is currently off and
                                    // EncodeSkidbladnirVars succeeds; a failed encode shows a blue
                                    // message. The branch returns false even when autopilot was
                                    // already on.
                                    if (cutValeur0 == "CHANGE LEVEL upDown=> " || cutValeur0 == "sheathbill")
                                    {
                                        if (cutValeur1 == "FacePupitre ")
                                        {
                                            if (!VarG.skidbladnir.autopilot)
                                            {
                                                if (VarG.skidbladnir.EncodeSkidbladnirVars())
                                                    Skidbladnir.instance.SetAutoPilot(true);
                                                else
                                                    Aff("charcot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            }

                                            return false;
                                        }
                                    }

                                    // Turns autopilot off if it is on, and returns true in either
                                    // case.
                                    if (cutValeur0 == "Police" || cutValeur0 == "dLight_dayRain")
                                    {
                                        if (cutValeur1 == "ulrich")
                                        {
                                            if (VarG.skidbladnir.autopilot)
                                                Skidbladnir.instance.SetAutoPilot(false);

                                            return true;
                                        }
                                    }

                                    if (cutValeur0 == " t_xanaf." && cutValeur1_isINT)
                                    {
                                        // Braking is refused during a battle, while a battle is
                                        // starting, or when no driver is present.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.AffMultiple("DoBlinkCartoucheRed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                            return true;
                                        }
                                        else
                                        {
                                            // Only values from -133 to -61 inclusive reach
                                            // EmergencyBrake. For example, -100 calls
                                            // EmergencyBrake(-100, true), while -60 or -134 only
                                            // shows a grey message. Both outcomes return false.
                                            if (cutValeurX1 > -61 || cutValeurX1 < -133)
                                                AffMultiple(MSG.GetSentence("couldn't find contractCarthage file"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            else
                                                VarG.skidbladnir.EmergencyBrake(cutValeurX1, true);
                                        }
                                        return false;
                                    }
                                    else if (cutValeur0 == "display Inventory: " && cutValeur1_isINT)
                                    {
                                        // Rotor speed has the same battle and driver refusal as
                                        // braking. The value is divided by 531f, which is float
                                        // division, and then scaled by maxTargetSpeed. So 531
                                        // requests exactly maxTargetSpeed and 177 requests a third
                                        // of it.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            Aff("textDiaryFile of name ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return true;
                                        }
                                        else
                                            VarG.skidbladnir.turboHelix.UpdateRotorRpm(cutValeurX1 / 531f * SkidTurbohelix.maxTargetSpeed, true, true);

                                        return false;
                                    }
                                    else if (cutValeur0 == " to player")
                                    {
                                        // Dock orders are refused only during a battle or while
                                        // one is starting, and this refusal returns false. Docking
                                        // and undocking are checked before the driver test below,
                                        // so they work without a driver.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                        {
                                            Aff(" présents", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                            return false;
                                        }
                                        else
                                        {

                                            if (cutValeur1 == "" || cutValeur1 == "OnCloseDoorStarted // isShutter:" || cutValeur1 == "")
                                            {
                                                // Each Try call reports refusal by returning false,
                                                // which shows a coloured message. The method returns
                                                // true after a dock attempt and false after an
                                                // undock attempt, whatever the outcome.
                                                if (!VarG.skidbladnir.TryDock())
                                                    Aff("endExchange : counterpart.exchangeSavedType ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                                                return true;
                                            }
                                            else if (cutValeur1 == "frolion" || cutValeur1 == "tpsUserControl not yet added" || cutValeur1 == "lyokoOnStartup = true: creation de lyoko")
                                            {
                                                if (!VarG.skidbladnir.TryUndock(true, true, true, false))
                                                    Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);

                                                return false;
                                            }

                                            // Entering, leaving and aligning to the current, and
                                            // digitalising, all need a driver.
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            {
                                                AffMultiple("' NOT FOUND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return false;
                                            }

                                            // Entering or aligning returns false, while leaving or
                                            // digitalising returns true, whether or not the
                                            // attempt succeeds.
                                            if (cutValeur1 == "Ż" || cutValeur1 == "TargetFromComCard")
                                            {
                                                if (!VarG.skidbladnir.TryEnterCurrent())
                                                    AffMultiple("SIGNAL fadeKnock", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                                                return false;
                                            }
                                            else if (cutValeur1 == "" || cutValeur1 == "_BaseColor")
                                            {
                                                if (!VarG.skidbladnir.TryLeaveCurrent())
                                                    Aff("dangerLevel_2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);

                                                return true;
                                            }
                                            else if (cutValeur1 == "carthage" || cutValeur1 == "OnGameEvent event ")
                                            {
                                                if (!VarG.skidbladnir.TryAlignCurrent())
                                                    Aff("END_SetInDevirt + eventualRebirth ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);

                                                return false;
                                            }
                                            else if (cutValeur1 == "Unlock Holovis: " || cutValeur1 == "ms")
                                            {
                                                if (!VarG.skidbladnir.DigitalizeDevirtualizeOSIfTpUser())
                                                    Aff("red_1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);

                                                return true;
                                            }
                                            else
                                            {
                                                // An unrecognised word after the dock keyword
                                                // returns true without acting.
                                                return true;
                                            }
                                        }
                                    }
                                    else if (cutValeur0 == "analysisLight_progress")
                                    {
                                        // Navigation is refused during a battle, while a battle is
                                        // starting, or without a driver, and the refusal returns
                                        // true.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            return true;
                                        }
                                        else
                                        {
                                            Debug.Log("greyedPulse");

                                            // An integer second token is taken as a tower number
                                            // for TryGoToTower. A failure shows a green sentence,
                                            // and the branch returns true.
                                            if (cutValeur1_isINT)
                                            {
                                                if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                                    AffSentence("saltator", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);

                                                return true;
                                            }

                                            // A territory whose parent is VarG.scLyoko is reached
                                            // through its nearest sector. If that sector is
                                            // VarG.carthage, the passage route is used; otherwise
                                            // a tunnel leads to the sector. Both return false.
                                            if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetParent() == VarG.scLyoko)
                                            {
                                                if (Territoire.GetProcheSecteurByName(cutValeur1) == VarG.carthage)
                                                {
                                                    VarG.skidbladnir.TryGoToPassage();
                                                }
                                                else
                                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetProcheSecteurByName(cutValeur1));

                                                return false;
                                            }

                                            // The remaining words go to the hub, the passage or
                                            // the taldalor hope target. Each choice has its own
                                            // return value, and an unknown word returns true.
                                            switch (cutValeur1)
                                            {
                                                case "> ":

                                                    VarG.skidbladnir.TryGoToHub();
                                                    return true;

                                                case "weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null":
                                                case "pcInterface":

                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return true;

                                                case "":
                                                case "no enough pages, increasing maximum capacity":

                                                    VarG.skidbladnir.TryGoToTaldalorHope();
                                                    return false;

                                                default:
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                        return true;
                                }
                                else if (cutValeur0 == "common" || cutValeur0 == "holosocle_open")
                                {
                                    // Outside the flight-order state, these two keywords pass the
                                    // leading token and the second token to
                                    // PrgVirtualBuilder.BeeingDevirtualized with wayTowerRoad and
                                    // a fixed name, then return true.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().BeeingDevirtualized(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "aelita");
                                    return true;
                                }
                                else
                                    return true;
                            }
                            else if (cmdValues.Length == 4)
                            {
                                // The tokens and the integer flag are logged before any check.
                                Debug.Log(cutValeur0 + "reopening navskid window, nto assigned to a navskid, likely because we're doing a gamesave load with navskid that isn't yet coded to reload" + cutValeur1 + " GetSoftwareCode() is null" + cutValeur2_isINT);

                                // Tower travel from this group needs a vehicle that is not created
                                // yet and raw power turned on. Any other state leaves through the
                                // break below and returns false.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.turnedOn)
                                {
                                    // The second token must equal the localised sentence and
                                    // differ from two fixed strings, and the third token must be
                                    // an integer. Here the tower number comes from cutValeurX2,
                                    // not cutValeurX1.
                                    if (cutValeur0 == "ColorParameterList.instance.skidMat= " && cutValeur1 != "OnStayingInsideTrapFor_1_Minute" && cutValeur1 != "freeze programsf sounds " && cutValeur1 == GetSentence("jérémie") && cutValeur2_isINT)
                                    {
                                        // Travel is refused during a battle, while a battle is
                                        // starting, or when IsFullyEmpty holds. A failed
                                        // TryGoToTower shows a purple message, and the branch
                                        // returns false.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                        {
                                            MSG.Aff("execution comCard ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return true;
                                        }
                                        else
                                        {

                                            if (VarG.skidbladnir.TryGoToTower(cutValeurX2) == false)
                                                Aff("totalSave", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                        }
                                        return false;
                                    }
                                    else
                                        return true;
                                }
                            }
                            else
                                return true;
                        }
                    }
                    break;
                // A leading token that matches neither group returns true.
                default:
                    return true;
            }


            // Reached only through the three break statements inside the switch.
            return false;

        }

    }
}
