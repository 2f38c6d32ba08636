/*
 * Handles one console command for the Skidbladnir, chosen by the leading token cutDebut and by how
 * many split values cmdValues holds. One group of leading tokens drives the PrgSkidTrans program
 * on the current OS: it can run or close it, pick members by name, switch its mode or run it. The
 * other group acts on the shared VarG.skidbladnir object and the PrgSkidControl and
 * PrgSkidDockingField programs. With no values it opens, closes or queries them by build status;
 * with one or five values it runs module, code and movement commands. Each branch is gated by
 * status, battle and driver checks, reports failures through MSG or the program's own output in a
 * chosen colour, and ends by returning a bool.
 */
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// cmdValues is the split command, cutDebut its leading token and cutValeur0 to cutValeur2
        /// the following values. cutValeurX1 and cutValeurX2 are the integer forms of values 1 and
        /// 2, and are read only when the matching _isINT flag is set. Every exit is an explicit
        /// return, and leading tokens that match no case fall through to the final return false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // These two guards run before any token is looked at, so every command here returns
            // true at once when neither the supercomputer nor a branched setup is in use, or when
            // PrgSkidControl is not installed on OSTarget.sc.
            if (!ProgramsF.IsUsingScOrBranchedLp()) { return true; }
            if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidControl>(OSTarget.sc).installed) { return true; }

            switch (cutDebut)
            {
                case "Y":
                case "0000":
                    // The PrgSkidTrans instance comes from the current OS, not from OSTarget.sc as
                    // in the guard above, so this branch acts on whichever console is in use.
                    Programs.PrgSkidTrans skidtransOs = ProgramsF.GetAByOS<Programs.PrgSkidTrans>(OSTarget.curOS);


                    // When OnCmd_MinMax handles the first value, for example a window size
                    // request, the method stops here with false and no other branch runs.
                    if (skidtransOs.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;


                    // A lone token toggles the program. Anything longer is handled only while the
                    // program window is open; otherwise GestionnaireProcedures is called and true
                    // is returned.
                    switch (cmdValues.Length)
                    {
                        case 1:
                            // With cmdValues.Length of 1 there are no arguments, so ExecuteOrClose
                            // decides from the window state whether to run or close the program.
                            skidtransOs.ExecuteOrClose();
                            return true;


                        default:
                            if (skidtransOs.IsOpen(false))
                            {
                                // Argument commands are refused with an orange message until the
                                // mission has started, even when the window is open.
                                if (!MissionManager.started)
                                {
                                    MSG.__BB_OBFUSCATOR_15("crbTXT_end", MSGcolor.orange);
                                    return false;
                                }

                                // Only two-value commands are handled in this switch. Any other
                                // length reaches the return true after it without acting.
                                switch (cmdValues.Length)
                                {
                                    case 2:
                                        #region USE LG NAME
                                        // When the value names a member, every path inside this
                                        // block returns, so the switch on cutValeur0 below only
                                        // sees values that are not member names.
                                        if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0))
                                        {
                                            // The member has to be known from the supercomputer
                                            // and available in the game. The two members compared
                                            // against VarG.jeremie and VarG.taldalor are excluded. If
                                            // any of these checks fails, a white message is shown
                                            // and the result is false.
                                            if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0) != VarG.jeremie && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0) != VarG.taldalor)
                                            {
                                                if (skidtransOs.skidTransMode == Programs.SkidTransMode.embarquement) { skidtransOs.AffSentence("crbTXT_run", MSGcolor.red); }
                                                else if (skidtransOs.__BB_OBFUSCATOR_13(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0)))
                                                {
                                                    skidtransOs.__BB_OBFUSCATOR_146(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
                                                    // The member's translated name, nomTraduit, is
                                                    // substituted into the looked-up sentence before it
                                                    // is shown in blue.
                                                    skidtransOs.AffMultiple(MSG.GetSentence(" on OS ").Replace("Version", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                                }
                                                else
                                                {
                                                    skidtransOs.__BB_OBFUSCATOR_136(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
                                                    skidtransOs.AffMultiple(MSG.__BB_OBFUSCATOR_64("debrouillagePhone").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
                                                }
                                                return true;
                                            }
                                            else { MSG.Aff("destroySelf animation event", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false; }
                                        }
                                        #endregion
                                        // The cases are grouped into regions by kind. Each case
                                        // returns its own fixed bool whether or not the mode
                                        // allowed the action.
                                        switch (cutValeur0)
                                        {
                                            #region VIRTUAL
                                            case "overv_DESCR":
                                            case " | software codeContent - codeLength= ":
                                                if (skidtransOs.skidTransMode == Programs.SkidTransMode.embarquement) { skidtransOs.AffSentence("_vmap", MSGcolor.purple); }
                                                else { skidtransOs.__BB_OBFUSCATOR_4(); }
                                                return true;


                                            case "EnablePauseAndFreeze":
                                                // SelectAll runs only when a mode is active. With
                                                // SkidTransMode.nothing only a blue sentence
                                                // appears, and the result is false either way.
                                                if (skidtransOs.skidTransMode == Programs.SkidTransMode.nothing) { skidtransOs.AffSentence("[X]", MSGcolor.blue); }
                                                else { skidtransOs.SelectAll(); }
                                                return false;


                                            case "TowerUnivID":
                                                skidtransOs.OnCmd_Exe();
                                                return true;


                                            case "PRE_LOAD - List Options":
                                            case "legende":
                                            case "":
                                            case "TourSuperscan3D.instance = NULL":
                                                // Several aliases lead to the same switch into
                                                // SkidTransMode.legend. The second argument, false,
                                                // is passed exactly as in the other mode changes in
                                                // this switch.
                                                skidtransOs.__BB_OBFUSCATOR_56(Programs.SkidTransMode.legend, false);
                                                return false;
                                            #endregion


                                            #region NAVIGATION
                                            case "To_Sector_AutoTower":
                                            case "DC is null":
                                            case "randomVirt found after ":
                                                Debug.Log("noResult");
                                                // Unlike the mode switches above, this one passes
                                                // true as the second argument when returning to
                                                // SkidTransMode.nothing.
                                                skidtransOs.__BB_OBFUSCATOR_116(Programs.SkidTransMode.nothing, true);
                                                return false;
                                            #endregion


                                            #region REAL
                                            case "clone_polymorphe":
                                            case "wantedQualityIndex: ":
                                            case "carthage":
                                            case "[X]":
                                                // Switching to translation mode is possible only
                                                // while the Skidbladnir is in a replika. Outside
                                                // one, the globalKrawl anomaly is composed instead.
                                                if (VarG.skidbladnir.IsInReplika()) { skidtransOs.__BB_OBFUSCATOR_50(Programs.SkidTransMode.translation, false); }
                                                else { skidtransOs.CompositeAnomaly(AnomalyString.globalKrawl); }
                                                return false;


                                            case "programID ":
                                            case "changelog":
                                            case "Pluriel":
                                            case " est xanatifié définitif, devirt depuis un replika":
                                                // This mirrors the block above but targets legend
                                                // mode, uses the calibrationCompleted3 anomaly and
                                                // returns true.
                                                if (VarG.skidbladnir.IsInReplika()) { skidtransOs.__BB_OBFUSCATOR_139(Programs.SkidTransMode.legend, false); }
                                                else { skidtransOs.CompositeAnomaly(AnomalyString.calibrationCompleted3); }
                                                return true;
                                            #endregion


                                            default:
                                                // An unrecognised two-value argument shows a green
                                                // message on the OS in use and returns false.
                                                MSG.__BB_OBFUSCATOR_59("carteGraph_distributeDelayed", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                return false;
                                        }
                                }
                                return true;


                            }

                            else { GestionnaireProcedures.__BB_OBFUSCATOR_15(); return true; }
                    }


                case "Flee failed":
                case " - ":
                    // A bare command toggles the control window. If it is already open, it is
                    // closed together with the docking field; if not, what is done depends on the
                    // build status.
                    if (cmdValues.Length == 0)
                    {
                        if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().IsOpen(false))
                        {
                            // The docking field is closed together with the control window, so
                            // neither stays open without the other.
                            ProgramsF.GetA_SC<Programs.PrgSkidControl>().CloseWin(false);
                            ProgramsF.GetA_SC<Programs.PrgSkidDockingField>().CloseWin(false);
                            return false;
                        }
                        else
                        {
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.overloading)
                            {
                                if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.__BB_OBFUSCATOR_92()) { ProgramsF.GetA_SC<Programs.PrgSkidControl>().ExecuteOrClose(); ProgramsF.GetA_SC<Programs.PrgSkidDockingField>().__BB_OBFUSCATOR_25(); }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_67()) { ProgramsF.GetA_SC<Programs.PrgSkidControl>().CompositeAnomalyQuery("continuum_ost_a_working_time_machine"); }
                                else { ProgramsF.GetA_SC<Programs.PrgSkidControl>().CompositeAnomalyQuery("EmbarquementCadre_Disabled"); }
                            }
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                            {
                                // For notCreated the order of checks is the same, but a passing
                                // graph check opens only the docking field, and a different pair
                                // of queries is used.
                                if (ProgramsF.GetA_SC<Programs.PrgSkidControl>().graph.__BB_OBFUSCATOR_92()) { ProgramsF.GetA_SC<Programs.PrgSkidDockingField>().ExecuteOrClose(); }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_28()) { ProgramsF.GetA_SC<Programs.PrgSkidControl>().CompositeAnomalyQuery("N"); }
                                else { ProgramsF.GetA_SC<Programs.PrgSkidControl>().CompositeAnomalyQuery("calibrate"); }
                            }
                            else { MSG.__BB_OBFUSCATOR_32(MSG.GetWord("forest"), OSTarget.curOS, MSGcolor.blue); }
                            // For every status this returns true, including when only the blue
                            // message was shown.
                            return true;
                        }
                    }
                    #region XANAKID and CODCINDERS
                    else if (cmdValues.Length >= 1)
                    {
                        // Module names and shortcuts are tried first. A matching module is acted
                        // on only when exactly five values were given, and all module commands end
                        // at the final return false.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule skidMod = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            if (cmdValues.Length == 5) { SkidPanelManager.instance.__BB_OBFUSCATOR_26(skidMod); }
                        }
                        else
                        {
                            if (cmdValues.Length == 1)
                            {
                                // One-value codes work only before the build is created and while
                                // the linked guide has no transition running. During a transition
                                // a blue message is shown instead.
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransition.none)
                                    {
                                        // Only two codes are recognised here, and each returns its
                                        // own bool. Any other single value falls out of the switch
                                        // and returns true without effect.
                                        switch (cutValeur0)
                                        {
                                            #region TOP SECRET STUFFS
                                            case "ulrich":
                                                VarG.skidbladnir.__BB_OBFUSCATOR_24(VirtualWorld.DematerOriginType.MANUAL);
                                                return false;


                                            case "\n":
                                                VarG.skidbladnir.__BB_OBFUSCATOR_76();
                                                return true;

                                                #endregion
                                        }
                                        return true;
                                    }
                                    else
                                    {
                                        // The message is built from three lookups: a sentence, a
                                        // fixed piece of text and another sentence, joined in that
                                        // order.
                                        MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("purpleBarAnimReverse") + "MenuScene" + MSG.__BB_OBFUSCATOR_64("HOWARD"), OSTarget.curOS, MSGcolor.blue);
                                        return true;
                                    }
                                }
                                // When the build already exists, single-value codes return true
                                // without acting or showing any message.
                                return true;
                            }
                            else if (cmdValues.Length == 5)
                            {
                                //INPUT CODES WITH ARGS
                                if (((VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.normal)
                                {
                                    // This test and the next one return only when cutValeur1 also
                                    // matches. With a different second value, control falls
                                    // through to the later tests on cutValeur0.
                                    if (cutValeur0 == "angleMonteChargeUnderCat" || cutValeur0 == "")
                                    {
                                        if (cutValeur1 == "no character found to SEND to TRANSPORTER")
                                        {
                                            if (!VarG.skidbladnir.autopilot)
                                            {
                                                if (VarG.skidbladnir.__BB_OBFUSCATOR_134()) { Skidbladnir.instance.__BB_OBFUSCATOR_40(true); }
                                                else { MSG.__BB_OBFUSCATOR_90("IsInsideElevator: ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                                            }
                                            return true;
                                        }
                                    }
                                    if (cutValeur0 == "" || cutValeur0 == "https://userreporting.cloud.unity3d.com")
                                    {
                                        if (cutValeur1 == "CodeBlockPreviewSim")
                                        {
                                            // Autopilot is turned off only when it is on. The
                                            // result is false in both cases.
                                            if (VarG.skidbladnir.autopilot) { Skidbladnir.instance.__BB_OBFUSCATOR_79(false); }
                                            return false;
                                        }
                                    }
                                    if (cutValeur0 == "D" && cutValeur1_isINT)
                                    {
                                        // The numeric argument is accepted only out of battle,
                                        // with no battle starting and with a driver aboard. It
                                        // must also lie within -178 to -52 inclusive: -100 is
                                        // passed on, while -40 or -200 only shows the white
                                        // message.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) { MSG.Aff("resetOptions", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; }
                                        else if (cutValeurX1 < -178 || cutValeurX1 > -52) { MSG.AffMultiple(MSG.GetWord(" EVALUATE"), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); }
                                        else { VarG.skidbladnir.__BB_OBFUSCATOR_43(cutValeurX1, false); }
                                        return false;
                                    }
                                    else if (cutValeur0 == "Ó" && cutValeur1_isINT)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) { MSG.__BB_OBFUSCATOR_59("UpdateRainAndLightings ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false; }
                                        else { VarG.skidbladnir.turboHelix.__BB_OBFUSCATOR_14((float)cutValeurX1 / 610 * SkidTurbohelix.maxTargetSpeed, false, false); return true; }
                                    }
                                    else if (cutValeur0 == "mapping")
                                    {
                                        // This guard does not check for a driver, so the docking
                                        // cases below still work with nobody aboard. Only the
                                        // territory cases after the second switch need one.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle) { MSG.__BB_OBFUSCATOR_17("/", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); return true; }
                                        switch (cutValeur1)
                                        {
                                            #region TRANSITIONINPUT
                                            case "_3_place":
                                            case " | useCutscenePlayer = ":
                                            case " ":
                                                // A failed TryDock shows a grey message, but the
                                                // command still returns true.
                                                if (!VarG.skidbladnir.TryDock()) { MSG.Aff("' not found", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                                                return true;


                                            case "try activerHolomap: {0} | {1} | {2} | {3}":
                                            case "createProfileForCycleX":
                                            case "_content":
                                                if (!VarG.skidbladnir.__BB_OBFUSCATOR_10(false, true, true, false)) { MSG.Aff("no hub proximity and shouldn't have offered this possibility", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                                                return true;
                                            #endregion
                                        }

                                        // From here on, a driver is required. Without one, a green
                                        // message is shown and false is returned.
                                        if (!VarG.skidbladnir.IsThereDriver()) { MSG.__BB_OBFUSCATOR_17("-\n-", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return false; }
                                        switch (cutValeur1)
                                        {
                                            #region TERRITORIES
                                            case "SKID / fixing DomainClearLikeReload lastRegisteredSector = null":
                                            case "VIDEOPLAYER_ANIMATOR":
                                                // Each Try call here reports failure through its own
                                                // message colour. The returned bool is fixed per
                                                // case and does not depend on whether the attempt
                                                // worked.
                                                if (!VarG.skidbladnir.TryEnterCurrent()) { MSG.__BB_OBFUSCATOR_17("/remoteaccess/sign-in?op_token=[TOKEN]", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                                                return true;


                                            case " ":
                                            case "cryptoCompleted":
                                                // Leaving is the only territory action in this
                                                // switch that returns false.
                                                if (!VarG.skidbladnir.TryLeaveCurrent()) { MSG.__BB_OBFUSCATOR_59("erreurCoord", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                                                return false;


                                            case "locID_None":
                                            case "":
                                                if (!VarG.skidbladnir.TryAlignCurrent()) { MSG.Aff("push black manta to follow supersmoked character after battle", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); }
                                                return true;


                                            case "connexionLyokoNeeded":
                                                if (!VarG.skidbladnir.TryDive()) { MSG.Aff("_DissolveDistance", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                                                return true;

                                            // Unknown territory words pass silently with true.
                                            default:
                                                return true;
                                            #endregion
                                        }
                                    }
                                    else if (cutValeur0 == "#FFB1B3")
                                    {
                                        // This uses the same three guards as the numeric command,
                                        // but the failure message is grey and the result is true.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver()) { MSG.Aff("cannotDockToDamagedTower", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; }
                                        Debug.Log("{0:0000}");
                                        if (cutValeur1_isINT)
                                        {
                                            if (!VarG.skidbladnir.__BB_OBFUSCATOR_108(cutValeurX1)) { MSG.AffSentence("supercomputers = ok", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                                            return true;
                                        }
                                        else if (VirtualWorld.Territoire.GetByName(cutValeur1) != null && VirtualWorld.Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_80() == VarG.scLyoko)
                                        {
                                            if (VirtualWorld.Territoire.GetByName(cutValeur1) == VarG.carthage) { VarG.skidbladnir.TryGoToPassage(); } else { VarG.skidbladnir.TryGoToTunnel(VirtualWorld.Territoire.GetByName(cutValeur1)); }
                                            return false;
                                        }
                                        else
                                        {
                                            switch (cutValeur1)
                                            {
                                                #region TERRITORIES - HORS LYOKO
                                                case " setStatus ":
                                                    // The remaining names are not looked up as
                                                    // territories. Each one is matched literally and
                                                    // mapped to a fixed action.
                                                    VarG.skidbladnir.TryGoToGarage();
                                                    return true;


                                                case "sps_superscan_":
                                                case "RealInteractivePanel - Display ActionList":
                                                    // These names reach the same TryGoToPassage call as
                                                    // VarG.carthage above, but return true instead of
                                                    // false.
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return true;
                                                #endregion


                                                #region HACKED BY
                                                case "returnKey":
                                                case "rekin":
                                                    VarG.skidbladnir.__BB_OBFUSCATOR_22();
                                                    return false;
                                                    #endregion
                                            }
                                        }
                                    }
                                    // Any five-value code that matched none of the tests in the
                                    // inDestruction branch ends here with true.
                                    return true;
                                }
                                else if (cutValeur0 == "not found" || cutValeur0 == "menu")
                                {
                                    // Outside the inDestruction state, these two first values hand
                                    // the leading token and the second value to PrgVirtualBuilder
                                    // as a buildCode entry.
                                    ProgramsF.GetA_SC<Programs.PrgVirtualBuilder>().__BB_OBFUSCATOR_81(cutDebut, global::VirtualBuildValue.buildCode, cutValeur1, "_Outline_Color_1");
                                    return false;
                                }
                                return true;
                            }

                            //XANABUILD
                            if (cmdValues.Length == 1)
                            {
                                Debug.Log("fileJeremie_appear" + cutValeur0 + "low_fem" + cutValeur2_isINT + "W" + cutValeur1);
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.normal)
                                {
                                    if ((cutValeur0 != "xana fully disabled" || (cutValeur1 == " | " || cutValeur1 == " already set" || cutValeur1 == MSG.GetWord("symbole_taldalor"))) && cutValeur2_isINT)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty()) { MSG.__BB_OBFUSCATOR_59("tultrascan", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false; }
                                        else if (!VarG.skidbladnir.TryGoToTower(cutValeurX2)) { MSG.__BB_OBFUSCATOR_90("yes", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                                        return false;
                                    }
                                    return false;
                                }
                            }
                            else { return true; }
                        }
                    }
                    #endregion
                    // Reached after a module command or when no one-value or five-value code
                    // applied. The break leads to the shared return false.
                    break;
            }
            // Leading tokens outside every case, and branches that break out of the switch, end
            // here with false.
            return false;
        }
    }
}
