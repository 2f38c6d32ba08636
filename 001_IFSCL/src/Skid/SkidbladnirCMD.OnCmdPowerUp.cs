/*
 * Dispatches one parsed console command for the Skidbladnir vehicle through the single static
 * method OnCmd, which receives the split words plus copies of the first arguments and their
 * integer forms. After two gates (station access and the installed control program), the command
 * word selects one of two branches. The first drives the transfer program taken from OS 0: opening
 * or closing it, toggling passengers and changing its mode. The second opens, closes or advances
 * the control and docking-field programs, and with arguments gives orders to the vehicle held in
 * VarG.skidbladnir, chosen by word count: two words select a module, four words carry docking,
 * speed, autopilot, entry and travel orders, five words request power-up. Outcomes are shown
 * through MSG calls, and each branch returns a fixed bool rather than the result of the Try calls
 * it makes.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    { 
        /// <summary>
        /// The code treats a cmdValues length of 1 as no arguments, where it only opens, closes or
        /// advances a program. cutValeurX1 and cutValeurX2 are read only where the matching _isINT
        /// flag has been checked true.
        /// </summary>
        public static bool OnCmd (String[] cmdValues, String cutDebut, String cutValeur0, String cutValeur1, Boolean cutValeur1_isINT, Int32 cutValeurX1, Boolean cutValeur2_isINT, Int32 cutValeurX2) {
            // Outside the station (or a branched LP), false is returned at once. When the control
            // program is missing from the pupitre, true is returned before any word is examined.
            if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }
            else if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pupitre).installed) return true;
            // Only the two case groups below do work, and any other word returns false. The first
            // group always returns from inside itself, so only the second group can reach the
            // argument handling after the switch.
            switch (cutDebut) {
                case "overvehicles": case "\ncmd: ":
                    // When OnCmd_MinMax reports it handled the first argument and word count,
                    // nothing else runs.
                    PrgSkidTrans current = ProgramsF.GetAByOS<PrgSkidTrans>(0); if (current.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    // A bare command word toggles the transfer window and stops there.
                    if (cmdValues.Length == 1) {
                        current.ExecuteOrClose();
                        return false;
                    }
                    // Any argument needs the window open; otherwise the procedure manager is
                    // notified and nothing else runs.
                    if (!current.IsOpen(true)) {
                        GestionnaireProcedures.NotifyClosedProgram();
                        return false;
                    }
                    // Arguments are also rejected until the mission has started, so the checks
                    // below can assume a running mission.
                    if (!MissionManager.started) {
                        MSG.AffSentence_OnCurrent("porte", MSGcolor.yellow);
                        return false;
                    }
                    // Only a single argument is acted on. Three or more words skip this block and
                    // return true.
                    if (cmdValues.Length == 2) {
                        // The argument is first tried as a warrior name, and is read as one of the
                        // mode keywords only when no warrior matches.
                        if (LyokoGuerrier.GetByName(cutValeur0) != null) {
                            PrgSkidTrans currSKT = ProgramsF.GetAByOS<PrgSkidTrans>(0);
                            // Only warriors known from the station and currently available can
                            // board. The two operators held in VarG.jeremie and VarG.taldalor are
                            // always refused.
                            if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor){
                                // With no transfer mode set, passengers cannot change. In any
                                // other mode the warrior is toggled: removed if already aboard
                                // (red line) or added otherwise (blue line), with the translated
                                // name put into the sentence.
                                if (currSKT.skidTransMode == SkidTransMode.nothing) currSKT.AffSentence("high_fem", MSGcolor.yellow);
                                else {
                                    if (currSKT.ContainsPassenger(LyokoGuerrier.GetByName(cutValeur0))) {
                                        currSKT.RemovePassenger(LyokoGuerrier.GetByName(cutValeur0));
                                        currSKT.AffMultiple((MSG.GetSentence("_BaseColor").Replace("elevatorMalfunction", LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.red);
                                    }
                                    else {
                                        currSKT.AddPassenger(LyokoGuerrier.GetByName(cutValeur0));
                                        currSKT.AffMultiple(MSG.GetSentence("_DissolveDistance").Replace("charcot", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                    }
                                }
                            }
                            else MSG.Aff("_BaseColor", (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()), MSGcolor.green);
                        } else {
                            switch (cutValeur0) {
                                // Both keywords return the program to idle, but while the mode is
                                // SkidTransMode.embarquement a warning is shown instead.
                                case "</color>":
                                case "OnCloseDoorEnded // isShutter:":
                                    PrgSkidTrans currSKT = ProgramsF.GetAByOS<PrgSkidTrans>(0);
                                    if (currSKT.skidTransMode == SkidTransMode.embarquement) currSKT.AffSentence("yellow", MSGcolor.red);
                                    else currSKT.GoIdle();
                                    return false;
                                // This uses the same embarquement guard, but the alternative is
                                // InitLocTunnelCTN, and the branch returns true.
                                case "Tint_Color":
                                    if (ProgramsF.GetAByOS<PrgSkidTrans>(0).skidTransMode == SkidTransMode.embarquement) ProgramsF.GetAByOS<PrgSkidTrans>(0).AffSentence("_TintColor", MSGcolor.green);
                                    else ProgramsF.GetAByOS<PrgSkidTrans>(0).InitLocTunnelCTN();
                                return true;
                                case "blue": ProgramsF.GetAByOS<PrgSkidTrans>(0).OnCmd_Exe(); return true;
                                
                                case "TowerInterface_Disappear" : case "moveToTower" : case "cd_materAelita" : case "overbike":
                                    Debug.Log("greyedPulse");
                                    ProgramsF.GetAByOS<PrgSkidTrans>(0).SetMode(SkidTransMode.nothing, true);
                                    return true;
                                // Detranslation is set here with a second argument of false, and
                                // the vehicle's location is not checked.
                                case "CardsLayer": case ": <color=#EA6E62>": case "close": case "Add ":
                                    ProgramsF.GetAByOS<PrgSkidTrans>(0).SetMode(SkidTransMode.detranslation, false);
                                    return false;
                                // Detranslation with a second argument of true is allowed only
                                // while the vehicle is in a Replika. Elsewhere anomaly a61 is
                                // raised, and both paths return false.
                                case "jeremie": case " SetObjectifAlternatif: " : case "swapID" : case "":
                                    if (VarG.skidbladnir.IsInReplika()) {
                                        ProgramsF.GetAByOS<PrgSkidTrans>(0).SetMode(SkidTransMode.detranslation, true);
                                        return false;
                                    }
                                    else ProgramsF.GetAByOS<PrgSkidTrans>(0).CompositeAnomaly(AnomalyString.a61);
                                    return false;
                                // This mirrors the case above for Lyoko mode: the mode is set only
                                // inside a Replika, otherwise the lockCasHubWithCase anomaly is
                                // raised, and both paths return true.
                                case "v": case "parent not active (yet awake) for notif panel!": case " failed to load." : case "kagu" : case " -- ":
                                    if (VarG.skidbladnir.IsInReplika()) {
                                        ProgramsF.GetAByOS<PrgSkidTrans>(0).SetMode(SkidTransMode.lyoko, true);
                                        return true;
                                    }
                                    else ProgramsF.GetAByOS<PrgSkidTrans>(0).CompositeAnomaly(AnomalyString.lockCasHubWithCase);
                                    return true;
                                // A word that is neither a warrior nor a listed keyword gets a red
                                // line and returns false.
                                default: MSG.Aff("obj_factory", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false;
                            }
                        }
                    }
                    // Reached after a single warrior argument, or with three or more words.
                    return true;
                // With no arguments this group acts on the control program according to the build
                // status. With arguments it breaks out of the switch into the module and order
                // handling below.
                case "no": case "RETARGET HANDLE":
                    if (cmdValues.Length == 1) {
                        // An open control window is closed together with the docking-field window.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction) {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsInProgress()) {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().RefreshState();
                            }
                            else {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika()) {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("NULL WINDOW (only seen in cloudbuild) + nolastAf");
                                }
                                else {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("location ");
                                }
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation){
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsInWinDissolution()){
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else{
                                if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika()) {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                }else{
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("figbird");
                                }

                            }
                        }
                        else{
                            // Any other build status only prints a notice on the pupitre.
                            MSG.AffMultiple(MSG.GetSentence("$presetModified"), OSTarget.pupitre, MSGcolor.blue);
                        }
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Reached only from the second command group, with a word count other than one.
            if (cmdValues.Length >= 1) {
                // A first argument naming a module, by name or by shortcut, takes precedence over
                // every order below. With exactly two words the panel scrolls to that module; with
                // more words nothing happens and true is returned.
                if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null) {//optional scroll
                    SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                    if (cmdValues.Length == 2) SkidPanelManager.instance.ScrollToPanel(skidModule);
                }
                else {
                    if (cmdValues.Length == 1) {
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction) {
                            if (VarG.skidbladnir.linkedLGuide.lgTransition is LGuide.LGuideTransition.hidden) {
                                switch (cutValeur0) {
                                    case "Graphics.FramesPerSecond": VarG.skidbladnir.RefreshNextLGD(DematerOriginType.MANUAL); return true;
                                    case " SetWorld ":
                                        VarG.skidbladnir.DoOverallCheckup(); return false;
                                    default: return false;
                                }
                            }
                            else {
                                MSG.AffSentence(MSG.GetSentence("---") + "S_" + MSG.GetSentence("Shaders/Dissolve/SpriteColorDissolveBorderColorDarken"), OSTarget.pupitre, MSGcolor.blue);
                                return true;
                            }
                        }
                        return false;
                    }
                    else if (cmdValues.Length == 4) {
                        // Four-word orders run only while the vehicle is built and not powered. In
                        // any other state, only the two keywords at the end of this block are
                        // checked.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built && VarG.skidbladnir.rawPowerState is RawPowerState.NotPowered) {
                            // When the second argument matches and the autopilot is off, a message
                            // is shown outside a Replika and ComputeScrollWater(false) runs inside
                            // one. A non-matching second argument falls through to return true.
                            if (cutValeur0 == " loc: " || cutValeur0 == "Forest") {
                                if (cutValeur1 == "KillAndResetTo0") {
                                    if (!VarG.skidbladnir.autopilot) {
                                        if (!VarG.skidbladnir.IsInReplika()) {
                                            MSG.AffSentence("3D factory elevator has reached destination! : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        }else {
                                            Skidbladnir.instance.ComputeScrollWater(false);
                                        }
                                    }
                                    return false;
                                }
                            }
                            else if (cutValeur0 == "fastTravel" || cutValeur0 == "AP inferior to 0") {
                                if (cutValeur1 == "...") {
                                    // The autopilot is switched off only when it is on.
                                    if (VarG.skidbladnir.autopilot) Skidbladnir.instance.SetAutoPilot(false);
                                    return false;
                                }
                            }
                            else if (cutValeur0 == " - parameters: " & cutValeur1_isINT) {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) {
                                    MSG.Aff("tunnelSectorShort", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return true;
                                }
                                else {
                                    if (cutValeurX1 <= -12 && cutValeurX1 >= -102) VarG.skidbladnir.TryDock(cutValeurX1, true);
                                    else MSG.AffSentence(MSG.GetSentence("0"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                            }
                            else if (cutValeur0 == "waiting" & cutValeur1_isINT) {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) {
                                    MSG.AffMultiple("yyyy-MM-dd\\THH:mm:ssK", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return false;
                                }
                                // The integer is scaled by 397 into a fraction of
                                // SkidTurbohelix.maxTargetSpeed, so 397 gives the full maximum and
                                // 198 gives about 0.499 of it. The float cast matters, because
                                // integer division would turn 198/397 into 0.
                                VarG.skidbladnir.turboHelix.StartAccelerationTimed((((float)cutValeurX1)/397) * SkidTurbohelix.maxTargetSpeed, true, false);
                                return true;
                            }
                            else if (cutValeur0 == "[PROGRAM]") {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle) {
                                    MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return false;
                                }
                                switch(cutValeur1){
                                    // This calls the parameterless TryDock and prints a line only
                                    // when it fails.
                                    case "AmbianceManager": case "Sequences/PoiWakingUp": case "transIdle":
                                        if (!VarG.skidbladnir.TryDock()) MSG.AffMultiple("skid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return true;
                                    // AddSubjectScreen receives three false flags and a final
                                    // true, and a false result prints a grey line.
                                    case "mixamorig_Head": case "SetSkidBtn: ": case "william":
                                        if (!VarG.skidbladnir.AddSubjectScreen(false, false, false, true)) MSG.AffMultiple("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    default:
                                        // The subcommands from here on need a driver. Without one,
                                        // a message is shown and false is returned.
                                        if (!VarG.skidbladnir.IsThereDriver()) {
                                            MSG.Aff("TransLG_transf", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                            return false;
                                        }
                                        // Each call prints a line only when it returns false.
                                        // Entering returns true, the other three return false, and
                                        // an unknown word returns true without acting.
                                        switch (cutValeur1) {
                                            case "evirt": case "cannotExtractInfoFromX" :
                                                if (!VarG.skidbladnir.TryEnterCurrent()) MSG.AffMultiple(" is NULL (cloud build might need clean slate and library reimport)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return true;
                                            case "guan": case "\n[W1]program data_division implicit none":
                                                if (!VarG.skidbladnir.TryLeaveCurrent()) MSG.AffMultiple("newURL.gouv", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                return false;
                                            case "": case "vehicule non reconnu pour l'embarquement":
                                                if (!VarG.skidbladnir.TryAlignCurrent()) MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return false;
                                            case "_": case "lyoko":
                                                if (!VarG.skidbladnir.PrepareEntryWarp()) MSG.AffMultiple("TerminerP1, la cible est sur le territoire: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                return false;
                                            default: return true;
                                        }
                                }
                            }
                            else if (cutValeur0 == "!=af.nom") {
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) {
                                    MSG.Aff("skidbladnir", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return true;
                                }
                                else {
                                    Debug.Log("");
                                    // A numeric destination goes to TryGoToSector; any other word
                                    // is looked up as a territory name.
                                    if (cutValeur1_isINT) {
                                        if (!VarG.skidbladnir.TryGoToSector(cutValeurX1)) MSG.AffMultiple("X", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return true;
                                    }
                                    else {
                                        // Only territories whose parent is VarG.scLyoko are
                                        // accepted. VarG.carthage is reached through
                                        // TryGoToPassage, and every other accepted territory
                                        // through TryGoToTunnel.
                                        if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetParentTerr() == VarG.scLyoko) {
                                            if( Territoire.GetByName(cutValeur1) == VarG.carthage){
                                                VarG.skidbladnir.TryGoToPassage();
                                            } else{
                                                VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
                                            }
                                            return false;
                                        }
                                        else {
                                            // Words that are not territories map to fixed actions,
                                            // two of which also lead to TryGoToPassage. Unknown
                                            // words return false.
                                            switch (cutValeur1) {
                                                case "navskidS":
                                                    VarG.skidbladnir.PickCoolFromTopLayer(); return true;
                                                case "playerCollided": case "Grounded":
                                                    VarG.skidbladnir.TryGoToPassage(); return false;
                                                case "yes": case "":
                                                    VarG.skidbladnir.TryGoToSea();return false;
                                                default: return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (cutValeur0 == "_fxBLIP" || cutValeur0 == "armchair_lab") {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RefuseLabel(cutDebut, VirtualBuildValue.buildCode, cutValeur1, " ");
                            return true;
                        }
                        else return true;
                    }
                    else if (cmdValues.Length == 5) {
                        Debug.Log("[X]" + cutValeur0 + cutValeur1 + "bool config " + cutValeur2_isINT + "null");
                        // Power-up runs only while the vehicle is being created and is ready to
                        // receive power. In any other state the command returns true without
                        // acting.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower) {
                            // The second argument must be non-empty, must not be a lone newline,
                            // and must equal a sentence fetched through MSG.GetSentence. The third
                            // argument must parse as an integer.
                            if ((cutValeur0 == "" && cutValeur1 != "\n" && cutValeur1 != "" && cutValeur1 == MSG.GetSentence("")) && cutValeur2_isINT) {
                                // A battle, a starting battle or a fully empty vehicle blocks
                                // power-up with a grey line.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty()) {
                                    MSG.Aff("<color=grey>> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return false;
                                }
                                // TryPowerUp receives the parsed third argument. A failure prints
                                // a line, and false is returned either way.
                                if (!VarG.skidbladnir.TryPowerUp(cutValeurX2)) MSG.AffMultiple("install", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return false;
                            }
                            else return true;
                        } else return true;
                    }
                    else return true;
                }
            }
            // Paths matching no order end here with true, including a module named with more than
            // two words.
            return true;
        }
    }
}
