/*
 * Parses a console command that has already been split into tokens, and routes it to the
 * Skidbladnir translation program, to the control and docking windows, or to the global
 * Skidbladnir object. When a precondition fails, it prints a colored message instead. VWCheckCut
 * first checks the supercomputer context and whether the control program is installed. The
 * cutDebut keyword then picks the first region, which works on the translation program, or the
 * second, which toggles or queries windows and then drives the vehicle. Within each region, the
 * token count (cmdValues.Length) selects which form of a command is meant, while cutValeur0 and
 * cutValeur1 carry its arguments. Nearly all state is read globally, through VarG.skidbladnir,
 * MissionManager.started and program instances fetched from ProgramsF.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL.Skid{
    public partial class SkidbladnirCMD{
        /// <summary>
        /// cmdValues is the whole token array, and only its Length is read here. cutValeurX1 is
        /// read only after cutValeur1_isINT has been checked, and cutValeurX2 only after
        /// cutValeur2_isINT, so callers must pass those integers together with accurate flags. The
        /// values returned differ from branch to branch, so any caller logic built on the bool must
        /// be checked against each path below.
        /// </summary>
        public static bool  VWCheckCut(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2){
            // This is the first gate, and nothing else runs when it fails. It returns false before
            // any keyword is examined.
            if(!ProgramsF.IsUsingScOrBranchedLp()){ return false; }
            // The installed flag is read from the PCgame OS instance, although most later lookups
            // use GetA_SC or PCpupitre. A missing install returns true without parsing anything.
            if(!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PCgame).installed){ return true; }
            #region skidTranslation
            // The variable stays null for the second keyword group. The null check further down
            // relies on that to skip the translation region and fall into the Skidbladnir region.
            PrgSkidTrans psk_tran = null;
            switch(cutDebut){
                case("Task_LOAD - GameSceneData COMPLETE"): case("commandes Input Caret"):
                psk_tran = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.PCpupitre);
                // OnCmd_MinMax receives the argument and the token count. If it returns true, the
                // command is treated as consumed and false is returned before any sub-command
                // parsing.
                if (psk_tran.OnCmd_MinMax(cutValeur0, cmdValues.Length)){ return false; }
                break;
                case("df"): case("obj_none"):
                // Only the bare keyword is handled here. With two or more tokens the case breaks,
                // psk_tran is still null, and control passes to the Skidbladnir region.
                if(cmdValues.Length == 1){
                    // This works as a toggle. When the control window is already open, the bare
                    // keyword closes both the control window and the docking window and stops
                    // there.
                    if(ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)){
                        ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                        ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
                        return true;
                    }
                    // Once the vehicle is built, docking state takes priority over the anomaly
                    // query. Otherwise the query argument depends on whether the last registered
                    // sector's supercomputer is a replika.
                    if(VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created){
                        if(ProgramsF.GetA_SC<PrgSkidControl>().graph.IsDocking()){
                            ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                            // The docking field is notified after the control window toggles, so
                            // the two windows follow the same command.
                            ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
                        }
                        else if(VarG.skidbladnir.lastRegisteredSector.superc.IsReplika()){
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("virtuel");
                        }
                        else{
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                        }
                    }
                    else if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation){
                        if(ProgramsF.GetA_SC<PrgSkidControl>().graph.IsDocking()){
                            ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                        }
                        else if(VarG.skidbladnir.lastRegisteredSector.superc.IsReplikaInCreation()){
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("virt");
                        }
                        else{
                            ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("' not found for subtitle: ");
                        }
                    }
                    else{
                        // Any status other than created or in creation ends up here, and a red
                        // error goes to the pupitre OS.
                        MSG.AffMultiple(MSG.GetSentence("digitalcostume"), OSTarget.PCpupitre, MSGcolor.red);
                    }
                    // Every path through the bare-keyword branch ends with false unless the window
                    // was closed above.
                    return false;
                }
                break;
                // Unknown keywords are rejected with false before either region runs.
                default: return false;
            }
            if(psk_tran != null){
                // A bare translation keyword just opens or closes the program window.
                if(cmdValues.Length == 1){
                    psk_tran.ExecuteOrClose();
                    return true;
                }
                // Sub-commands need the translation window to be open. If it is not, the spawn
                // procedure is run and false is returned.
                if(!psk_tran.IsOpen(true)){
                    GestionnaireProcedures.JeremieSpawnBaseInMission();
                    return false;
                }
                // Sub-commands also need a started mission. The order matters: the window check
                // comes first, so a closed window never shows this message.
                if(!MissionManager.started){
                    MSG.Aff_OnCurrent("youcanCountDefault", MSGcolor.white);
                    return false;
                }
                // Only the two-token form is parsed. Three or more tokens fall through to the
                // plain true below this block.
                if(cmdValues.Length == 2){
                    // Warrior names are checked before the keyword switch. A name recognised as a
                    // warrior therefore never reaches the keyword cases, even if it matches one.
                    if(LyokoGuerrier.IsLyokoGuerrier(cutValeur0)){
                        // A warrior is only accepted when known from this supercomputer, available
                        // in the current game, and neither of the two excluded operators (jeremie,
                        // taldalor).
                        if(LyokoGuerrier.Get_SC_From_Name(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.Get_SC_From_InitID(cutValeur0) != VarG.jeremie && LyokoGuerrier.Get_SC_From_InitID(cutValeur0) != VarG.taldalor){
                            // In boarding mode the model and mount cannot be changed, and only a
                            // grey notice is shown.
                            if(psk_tran.skidTransMode == SkidTransMode.embarquement){
                                psk_tran.AffSentence("</color>", MSGcolor.grey);
                            }
                            else{
                                // The type switch is tried first, and the mount switch is the
                                // fallback when it fails. Each path shows its own sentence with
                                // the warrior's translated name put in.
                                if(psk_tran.TrySwitchLGType(LyokoGuerrier.Get_SC_From_InitID(cutValeur0))){
                                    psk_tran.SelectLGModel(LyokoGuerrier.Get_SC_From_Name(cutValeur0));
                                    // String.Replace swaps every "1" in the template. For example,
                                    // a template holding "1" twice shows the name twice.
                                    psk_tran.AffMultiple(MSG.GetSentence("LGModeles").Replace("1", LyokoGuerrier.Get_SC_From_InitID(cutValeur0).nomTraduit), MSGcolor.red);
                                }
                                else{
                                    psk_tran.TrySwitchLGMount(LyokoGuerrier.GetByName(cutValeur0));
                                    psk_tran.AffMultiple(MSG.GetSentence("VirtualCom3D").Replace("EmbarquementCadre_Fill", LyokoGuerrier.Get_SC_From_Name(cutValeur0).nomTraduit), MSGcolor.blue);
                                }
                            }
                            return false;
                        }
                        else{
                            // A rejected warrior prints an empty grey line on the current OS and
                            // returns true, unlike the accepted path, which returns false.
                            MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }
                    }
                    switch(cutValeur0){
                        case("sunbird-asity"): case("seav "):
                        // With no active mode, a cyan sentence is shown. Any active mode instead
                        // runs the counter display.
                        if(psk_tran.skidTransMode == SkidTransMode.nothing){
                            psk_tran.AffSentence("menu", MSGcolor.cyan);
                        }
                        else{
                            psk_tran.Dev_AppearManyCharactersCounter();
                        }
                        return true;
                        case("territoire"):
                        // Boarding mode also blocks mode switching, mirroring the warrior check
                        // above.
                        if(psk_tran.skidTransMode == SkidTransMode.embarquement){
                            psk_tran.AffSentence("</color>", MSGcolor.magenta);
                        }
                        else{
                            psk_tran.SwitchMode();
                        }
                        return false;
                        case("DESCR"):
                        psk_tran.OnCmd_Exe();
                        return false;
                        // These keywords log a line and reset the program to
                        // SkidTransMode.nothing.
                        case("confirmDevirt of "): case("towerDockXMax"): case("importProfileForCycleX"): case("avecSecteur"):
                        UnityEngine.Debug.Log(" - ");
                        psk_tran.ResetMode(SkidTransMode.nothing, true);
                        return false;
                        case("[X]"): case("s'est fait ordonné de defendre la tour "): case("query_ReplikaTower_Dock"): case("GetTerritoireReseau"):
                        // These keywords force docking mode no matter which mode is current.
                        psk_tran.ForceMode(SkidTransMode.docking, true);
                        return false;
                        case("missing runtimeAnimatorController for character "): case("scanograph"): case("need to change side because | idAttaquant ("): case("</color>"):
                        // Translation mode is allowed only while the vehicle is in a replika. The
                        // next group repeats this with false as the second argument and the silent
                        // anomaly, so the two groups differ only in those two values.
                        if(VarG.skidbladnir.IsInReplika()){
                            psk_tran.SwitchToMode(SkidTransMode.translation, true);
                        }
                        else{
                            psk_tran.CompositeAnomaly(AnomalyString.notInReplika);
                        }
                        return true;
                        case("#E75280"): case("ProcessFrame "): case("remove Item : "): case("appealInNextFrames"): case("jewelfront"):
                        if(VarG.skidbladnir.IsInReplika()){
                            psk_tran.SwitchToMode(SkidTransMode.translation, false);
                        }
                        else{
                            psk_tran.CompositeAnomaly(AnomalyString.notInReplikaSilent);
                        }
                        return true;
                    }
                    // An unrecognised two-token sub-command prints a white notice and returns
                    // true.
                    MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                    return true;
                }
                return true;
            }
            #endregion
            #region skidbladnir
            // The Skidbladnir region needs at least two tokens. A lookup that finds nothing ends
            // at the final return true.
            if(cmdValues.Length >= 2){
                // A module name or shortcut wins over every other form, at any length. Only the
                // five-token form changes the error score, and all other lengths fall through to
                // the final true.
                if(VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null){
                    SkidModule cutSkidModule1 = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                    if(cmdValues.Length == 5){
                        SkidPanelManager.instance.EvolvingErrorScoreDelta(cutSkidModule1);
                    }
                }
                else if(cmdValues.Length == 4){
                    // The four-token form is accepted only while the vehicle is being destroyed
                    // and the linked guide is not in a transition. Unknown arguments return true.
                    if(VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inDestruction){
                        if(VarG.skidbladnir.linkedLGuide.lgTransition ==  LGtransition.nothing){
                            switch(cutValeur0){
                                case("macrocompileSuperscanAnm"):
                                VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
                                return false;
                                case("has no GUIDE"):
                                VarG.skidbladnir.AppearForDevirtualization();
                                return true;
                                default: return true;
                            }
                        }
                        else{
                            // While a guide transition is running, a red message is built from two
                            // looked-up sentences around a literal, and false follows.
                            MSG.AffMultiple(MSG.GetSentence("CurrentGame loaded from save, we byPass steps initialization") + "stillSpawnBase gameObject " + MSG.GetSentence("Base."), OSTarget.PCpupitre, MSGcolor.red);
                        }
                    }
                    // Every four-token path that does not return inside the switch ends with false
                    // here.
                    return false;
                }
                else if(cmdValues.Length == 5){
                    // Five-token commands need the vehicle to be uncreated and to have received
                    // power. If either condition fails, only the virtualization check below is
                    // tried.
                    if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived){
                        if(cutValeur0 == "" || cutValeur0 == "aborted because state has changed"){
                            if(cutValeur1 == "attaque coeur empêchée: Xana attaque déjà avec une tour EXTERIEURE à Lyoko"){
                                // Releasing the ground structure manually needs autopilot to be
                                // off. If the object is inactive, an orange sentence is shown
                                // instead.
                                if(!VarG.skidbladnir.autopilot){
                                    if(!VarG.skidbladnir.IsActiveAndEnabled()){
                                        MSG.AffSentence("sissidelmas", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                    }
                                    else{
                                        Skidbladnir.instance.ReleaseStructureGround(true);
                                    }
                                }
                                return false;
                            }
                        }
                        if(cutValeur0 == "blockCodeNotReadySim" || cutValeur0 == "UpdateRainAndLightings "){
                            if(cutValeur1 == ""){
                                // This variant releases with false, and only under autopilot.
                                // Either way, false is returned once the arguments match.
                                if(VarG.skidbladnir.autopilot){
                                    Skidbladnir.instance.ReleaseStructureGround(false);
                                }
                                return false;
                            }
                        }
                        // Numeric argument: the command is refused during battle, while a battle
                        // is starting, or without a driver. The accepted range is -7 to 80
                        // inclusive, so 80 passes while 81 and -8 get the grey message.
                        if(cutValeur0 == "{0:000000}" && cutValeur1_isINT){
                            if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()){
                                MSG.Aff("scanner", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return false;
                            }
                            else if(cutValeurX1 > 80 || cutValeurX1 < -7){
                                MSG.AffMultiple(MSG.GetWord(" it has been already playing during this second"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            else{
                                VarG.skidbladnir.DevirtualizeCounterPreflight(cutValeurX1, true);
                            }
                            return false;
                        }
                        if(cutValeur0 == "UpdatePlanningBars | onShow= " && cutValeur1_isINT){
                            if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()){
                                MSG.AffMultiple("licenceProvidedByX", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                return true;
                            }
                            else{
                                // The integer is scaled by float division against 1662. For
                                // example, 831 gives 0.5 × SkidTurbohelix.maxTargetSpeed, and 1662
                                // gives the full maxTargetSpeed.
                                VarG.skidbladnir.turboHelix.SetPower(cutValeurX1/1662f* SkidTurbohelix.maxTargetSpeed, false, true);
                            }
                            return false;
                        }
                        if(cutValeur0 == "behavior"){
                            // Docking commands check only the battle states. Docking and undocking
                            // need no driver, but the default branch below does.
                            if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle){
                                MSG.AffMultiple("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                                return true;
                            }
                            else{
                                switch(cutValeur1){
                                    case("R"): case("couldn't find container of conditionalDisplayable "): case(" - "):
                                    if(!VarG.skidbladnir.TryDock()){
                                        MSG.AffSentence(" by IA of action ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                    }
                                    return true;
                                    case("urgence meteo activee "): case("ordre"): case("no"):
                                    if(!VarG.skidbladnir.UnDock(false, false, false, true)){
                                        MSG.AffSentence(" not destroyed in RTTP because nested in Hopper's bubble (or waiting to be picked up)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                    }
                                    return true;
                                    default:
                                    if(!VarG.skidbladnir.IsThereDriver()){
                                        MSG.AffSentence("inversClim", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        return true;
                                    }
                                    // The nested switch tests cutValeur1 again, so only values not
                                    // caught by the two outer case lists reach it.
                                    switch(cutValeur1){
                                        case("Network.Update"): case("white_1"):
                                        if(!VarG.skidbladnir.TryEnterCurrent()){
                                            MSG.AffMultiple("storyDate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        }
                                        return false;
                                        case("paysagEnMusique"): case("started"):
                                        if(!VarG.skidbladnir.TryLeaveCurrent()){
                                            MSG.AffSentence("blocInconscient", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        }
                                        return false;
                                        case("LauncherScene"): case("no"):
                                        if(!VarG.skidbladnir.TryAlignCurrent()){
                                            MSG.Aff("infront", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        }
                                        return true;
                                        case("UpdateLightRoom_Intensity to loc: "): case("couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)"):
                                        if(!VarG.skidbladnir.TryDockOnCurrent()){
                                            MSG.AffSentence("macroModeX", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        }
                                        return true;
                                        default:
                                        return true;
                                    }
                                }
                            }
                        }
                        // Navigation: an integer target is sent to TryGoToTower. A translated
                        // territory name on the Lyoko world sphere goes to the passage when it is
                        // Carthage, or to a tunnel otherwise. Anything else is matched as a
                        // keyword.
                        if(cutValeur0 == "\n[W1]read/write confirmed || disabling systemic changes ******** " + "SAVING"){
                            if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()){
                                MSG.Aff("play", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                return false;
                            }
                            else{ 
                                UnityEngine.Debug.Log("en");
                                if(cutValeur1_isINT){
                                    if(!VarG.skidbladnir.TryGoToTower(cutValeurX1)){
                                        MSG.AffSentence("btnTXT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                    }
                                    return false;
                                }
                                // The existence and sphere test uses GetByNameTraduit, while the
                                // Carthage comparison and the tunnel target use GetByAnyName.
                                if(Territoire.GetByNameTraduit(cutValeur1) != null && Territoire.GetByNameTraduit(cutValeur1).GetWorldSphere() == VarG.scLyoko){
                                    if(Territoire.GetByAnyName(cutValeur1) == VarG.carthage){
                                        VarG.skidbladnir.TryGoToPassage();
                                    }
                                    else{
                                        VarG.skidbladnir.TryGoToTunnel(Territoire.GetByAnyName(cutValeur1));
                                    }
                                    return false;
                                }
                                switch(cutValeur1){
                                    case("RestoreFenetres to "):
                                    VarG.skidbladnir.Dematerialise();
                                    return true;
                                    case("idleToile"): case("aucuneTourForDecrypt"):
                                    VarG.skidbladnir.TryGoToPassage();
                                    return true;
                                    case("dangerLevel_3"): case("HasCoreAtkOnce should be false"):
                                    VarG.skidbladnir.TryLanding();
                                    return true;
                                    default:
                                    return true;
                                }
                            }
                        }
                        // Any other first argument in the powered, uncreated state returns true
                        // here. The virtualization check below therefore runs only when the state
                        // condition failed.
                        return true;
                    }
                    if(cutValeur0 == "22" || cutValeur0 == "BitmapContent/Spritesheet/sps_telephoneMvoices"){
                        // cutDebut and cutValeur1 are passed on to the virtual builder together
                        // with the wayTowerAccess value.
                        ProgramsF.GetA_SC<PrgVirtualBuilder>().Virtualization(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "delegateIfConfirm is Null");
                        return false;
                    }
                    return true;
                }
                else if(cmdValues.Length == 3){
                    // The three-token form first logs its arguments, whatever the state.
                    UnityEngine.Debug.Log("navskid" + cutValeur0 + cutValeur2_isINT + "couldn't generate code block" + cutValeur1 + "virtualShellConfirm");
                    // This form applies only when the vehicle is uncreated and its power is in the
                    // buggedInactive state.
                    if(VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.buggedInactive){
                        // An integer third argument is always required. In addition, either
                        // cutValeur0 differs from its literal, or cutValeur1 equals the translated
                        // word while also differing from both listed literals.
                        if((cutValeur0 != "_FresnelColor" || (cutValeur1 != "22" && cutValeur1 != "piedtail" && cutValeur1 == MSG.GetWord("carteGraphVirt_appearReverse"))) && cutValeur2_isINT){
                            // The command is refused during battle, while a battle is starting, or
                            // when the vehicle is fully empty. Otherwise a failed call shows a red
                            // sentence but still returns true.
                            if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty()){
                                MSG.AffSentence("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                                return false;
                            }
                            else if(!VarG.skidbladnir.UnshelterSelfOrCounterPerson(cutValeurX2)){
                                MSG.AffSentence("scannerDamaged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return true;
                        }
                        // A state that matches but has arguments that don't returns false. A state
                        // that doesn't match falls through to the final true.
                        return false;
                    }
                }
            }
            #endregion
            // This is reached after a module match, a two-token or six-plus-token Skidbladnir
            // command, or a three-token command outside the required state.
            return true;
        }   
    }
}
