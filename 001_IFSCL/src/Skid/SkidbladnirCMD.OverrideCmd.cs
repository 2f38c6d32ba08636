/*
 * Dispatches one typed Skidbladnir console command to one of two handlers, chosen by its leading
 * token cutDebut. One handler drives the PrgSkidTrans program on the local LP. The other drives
 * PrgSkidControl, PrgSkidDockingField and the shared VarG.skidbladnir object on the local SC.
 * Within each handler the choice narrows in layers: first the token count, then string matches on
 * cutValeur0 and cutValeur1, with game state such as mode, build status, battle and mission gating
 * each action. The integer values cutValeurX1 and cutValeurX2 are read only under their matching
 * isINT flags, and every path ends in a bool returned to the caller.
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
        /// Checks run in a fixed order: first the two program gates, then the prefix. A missing
        /// PrgSkidControl install therefore stops every command, translator ones included, before
        /// cutDebut is even compared.
        /// </summary>
        public static bool OverrideCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // When ProgramsF.IsUsingScOrBranchedLp() is false, the method returns false without
            // reading any argument.
            if (!(ProgramsF.IsUsingScOrBranchedLp())) return false;

            // PrgSkidControl is looked up on OSTarget.localSC even though translator commands
            // later work on the LP's PrgSkidTrans. If it is not installed, the result is true.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.localSC).installed) return true;



            // Translator branch. Every path inside it returns, so it never reaches the final
            // return at the end of the method.
            if (cutDebut == "thick-knee" || cutDebut == "SkidFenleren_04")
            {
                // The translator instance is fetched once from OSTarget.localLP and reused for
                // every step below.
                PrgSkidTrans translator = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.localLP);
                // OnCmd_MinMax is consulted first with the first value and the token count. When
                // it returns true, the method returns true and nothing else in this branch runs.
                if (translator.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                // With a single token no argument is examined: the translator's ExecuteOrClose is
                // called and the result is false.
                if (cmdValues.Length == 1)
                {
                    translator.ExecuteOrClose();
                    return false;
                }
                else
                {
                    // With arguments, the translator must report IsOpen(true). Otherwise
                    // GestionnaireProcedures.VmAutopsyPidm runs and the command returns false
                    // without using its arguments.
                    if (!(translator.IsOpen(true)))
                    {
                        GestionnaireProcedures.VmAutopsyPidm();
                        return false;
                    }
                    else
                    {
                        // Arguments are acted on only after MissionManager.started is set. Before
                        // that, a blue message is shown and the result is true.
                        if (!(MissionManager.started))
                        {
                            MSG.Aff_OnCurrent("_trueOrFakeBuildCode2", MSGcolor.blue);
                            return true;
                        }
                        else
                        {


                            // Only exactly two tokens, the prefix plus one value, are processed;
                            // three or more reach the else below and return false.
                            if (cmdValues.Length == 2)
                            {
                                // Character ids are tested before the keyword switch. A value that
                                // IsCaracTerId accepts never reaches the switch cases, whichever
                                // of its own branches it takes.
                                if (LyokoGuerrier.IsCaracTerId(cutValeur0))
                                {
                                    // All four conditions must hold: the character is known from
                                    // SC, is game-available, and is neither VarG.jeremie nor
                                    // VarG.taldalor. Failing any one prints the blue message in
                                    // the else and returns false.
                                    if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.FindByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                                    {
                                        // In embarquement mode the character is not applied to the
                                        // translator; only a yellow sentence is shown.
                                        if (translator.skidTransMode == SkidTransMode.embarquement)
                                        {
                                            translator.AffSentence("supersonar", MSGcolor.yellow);
                                        }
                                        else
                                        {

                                            // IsNextStepTo picks between two effects. When it is
                                            // true, SetEspece is called and the red UnhideTemp
                                            // sentence is shown with its [X] placeholder replaced
                                            // by the character's translated name. When it is
                                            // false, the character is selected through SelectLw
                                            // instead.
                                            if (translator.IsNextStepTo(LyokoGuerrier.GetByName(cutValeur0)))
                                            {
                                                translator.SetEspece(LyokoGuerrier.FindByName(cutValeur0));
                                                translator.AffMultiple(MSG.GetSentence("UnhideTemp").Replace("[X]", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                                            }
                                            else
                                            {
                                                // This path selects rather than sets the character
                                                // and shows a different red sentence, again with [X]
                                                // filled by the translated name.
                                                translator.SelectLw(LyokoGuerrier.FindByName(cutValeur0));
                                                translator.AffMultiple(MSG.GetSentence("is already submitting").Replace("[X]", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.red);
                                            }
                                        }

                                        // Both mode outcomes for an accepted character return
                                        // false.
                                        return false;
                                    }
                                    else
                                    {
                                        MSG.Aff("arrim", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return false;
                                    }

                                }


                                // Values that are not character ids fall into this switch. Several
                                // labels share one action each, and any unmatched value prints the
                                // green default message and returns true.
                                switch (cutValeur0)
                                {



                                    // In any mode other than embarquement, Carthage is opened; in
                                    // embarquement mode only a blue sentence is printed. Both
                                    // outcomes return false.
                                    case "carthage":
                                        if (!(translator.skidTransMode == SkidTransMode.embarquement))
                                        {
                                            translator.OpenCarthage();
                                        }
                                        else
                                        {

                                            translator.AffSentence("\n", MSGcolor.blue);
                                        }
                                        return false;



                                    // This label hands the whole command to the translator's
                                    // OnCmd_Exe and returns false.
                                    case "Speed":
                                        translator.OnCmd_Exe();
                                        return false;



                                    // These labels, including an empty value, clear the translator
                                    // text outside embarquement mode and print a grey sentence
                                    // inside it. Both outcomes return true.
                                    case "pod_navskidR":
                                    case "":
                                        if (translator.skidTransMode == SkidTransMode.embarquement)
                                        {
                                            translator.AffSentence(" ", MSGcolor.grey);
                                        }
                                        else
                                        {
                                            translator.ClearText();
                                        }
                                        return true;


                                    // These labels write to the Unity log, then call
                                    // SetModeOrClose with SkidTransMode.nothing and false,
                                    // returning false.
                                    case "it":
                                    case "gameSubName":
                                    case "{0:00} / {1:00} / {2:0000}":
                                    case "readme":
                                        Debug.Log(".");
                                        translator.SetModeOrClose(SkidTransMode.nothing, false);
                                        return false;



                                    // These labels switch to embarquement mode through
                                    // SetMode(..., true) and return true. Unlike the translation
                                    // groups below, no Replika check is made.
                                    case "pl":
                                    case "on":
                                    case "calling nextStep in the same time as a reposition, not wise":
                                    case ": ":
                                        translator.SetMode(SkidTransMode.embarquement, true);
                                        return true;



                                    // Translation mode is entered only while
                                    // VarG.skidbladnir.IsInReplika() is true, through ChangeMode;
                                    // outside a Replika an Iram_sai composite anomaly is raised
                                    // instead.
                                    case "sector":
                                    case "_":
                                    case "path '''":
                                        if (VarG.skidbladnir.IsInReplika())
                                        {

                                            translator.ChangeMode(SkidTransMode.translation, false);
                                        }
                                        else
                                        {
                                            translator.CompositeAnomaly(AnomalyString.Iram_sai);

                                        }
                                        return true;

                                    // Same Replika gate as the group above, but this group targets
                                    // translation2 through SetMode and raises Capp_Corr outside a
                                    // Replika. The result is true either way.
                                    case " succeded":
                                    case "bulbul":
                                    case "ExitInterface already resolved":
                                    case ")":
                                        if (VarG.skidbladnir.IsInReplika())
                                        {
                                            translator.SetMode(SkidTransMode.translation2, false);
                                        }
                                        else
                                        {
                                            translator.CompositeAnomaly(AnomalyString.Capp_Corr);

                                        }
                                        return true;


                                    // Any unmatched value shows the green message on the OS
                                    // currently in use and returns true.
                                    default:
                                        MSG.Aff("LOC_CorridorNeural", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        return true;
                                }




                            }
                            else
                            {
                                // Reached only when there are three or more tokens, since counts
                                // of one and two were handled above.
                                return false;
                            }
                        }
                    }
                }



            }
            else if (cutDebut == "skidSubSystemAdded" || cutDebut == "orb2D")
            {
                //DIRECT QUITTER badnir
                if (cmdValues.Length == 0)
                {
                    // With no values, an open control window is closed together with the docking
                    // field, and the result is false. The control's CloseWin gets false and the
                    // docking field's gets true.
                    if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
                    {
                        ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                        ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);

                        return false;
                    }
                    else
                    {
                        // When the control window is closed, the action depends on the
                        // Skidbladnir's build status. Every case breaks out to the return true
                        // below.
                        switch (VarG.skidbladnir.GetBuildStatus())
                        {
                            // Devirtualized: if the control's graph has a next step, the control's
                            // ExecuteOrClose is paired with the docking field's GoNextStep, in
                            // that order.
                            case VirtualBuildStatus.devirtualized:
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.HasNextStep())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().GoNextStep();
                                }
                                else
                                {
                                    // With no next step, the anomaly query is chosen by the last
                                    // registered sector's superc: CantTpBut() true gives one query
                                    // string, false gives the other.
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.CantTpBut())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("it");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("onTeleport, collide with ");
                                    }

                                }
                                break;

                            // Not created: when the graph reports CanEmbarq, only the docking
                            // field's ExecuteOrClose is called.
                            case VirtualBuildStatus.notCreated:
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanEmbarq())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else
                                {
                                    // When embarking is not possible, CantEmbarq() on the last
                                    // registered sector's superc chooses between two anomaly query
                                    // strings.
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.CantEmbarq())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("martin");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("BitmapContent/Spritesheet/carteJeuPortraitTLS");
                                    }

                                }
                                break;


                            // Any other status, virtualized included, prints a red word on the SC
                            // and makes no other change.
                            default:
                                MSG.AffMultiple(MSG.GetWord("isIndispoFactoryScanners"), OSTarget.localSC, MSGcolor.red);
                                break;
                        }
                    }




                    // Every zero-value path returns true, except closing the open windows.
                    return true;
                }
                else
                {
                    //COMMANDE CIBLE
                    if (cmdValues.Length >= 5)
                    {
                        // From five tokens up, a module found by name or shortcut ends this chain,
                        // and the method reaches its final return true. Without a match, the exact
                        // count picks the branch. Counts of one to four skip this whole block and
                        // also end at the final return true.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            if (cmdValues.Length == 1)
                            {
                                SkidPanelManager.instance.ScrollToPanel(module);
                            }

                        }
                        else if (cmdValues.Length == 6)
                        {

                            // Six tokens act only when the Skidbladnir is virtualized and its
                            // linked guide's lgTransition is existPhysic; every other case returns
                            // false.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
                            {
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == LyokoGuerrier.KindOfLineTo.existPhysic)
                                {
                                    // _Target devirtualizes with DematerOriginType.MANUAL and
                                    // returns false. thanksName runs DoOverallCheckup and returns
                                    // true. Any other value leaves the switch and reaches the
                                    // false below.
                                    switch (cutValeur0)
                                    {
                                        case "_Target":
                                            VarG.skidbladnir.Devirt(DematerOriginType.MANUAL);
                                            return false;
                                        case "thanksName":
                                            VarG.skidbladnir.DoOverallCheckup();
                                            return true;
                                    }
                                }
                                else
                                {
                                    // For any other transition kind, a red message is built from a
                                    // word, a fixed literal and a sentence, then shown on the SC.
                                    MSG.AffMultiple(MSG.GetWord("junglefowl") + "Mouse Y" + MSG.GetSentence("burnFdCodeToCd"), OSTarget.localSC, MSGcolor.red);
                                }
                            }

                            return false;
                        }
                        else if (cmdValues.Length == 1)
                        {

                            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
                            {
                                if ((cutValeur0 == "" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderColorScreen") && (cutValeur1 == "gmap not opened to set gmapTabSelected from load saveData"))
                                {

                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (VarG.skidbladnir.TryRazLink())
                                        {
                                            Skidbladnir.instance.SelectedBuildNextLg(false);
                                        }
                                        else
                                        {
                                            MSG.AffMultiple("<color=orange>RAZ_STEP_0</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.soc);
                                        }
                                    }
                                    return false;
                                }
                                else if ((cutValeur0 == "battleTxtDisappear" || cutValeur0 == "lyokog") && cutValeur1 == "/")
                                {
                                    // SetAutoPilot(true) is called only when autopilot is off, so
                                    // this command turns it on from off.
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.SetAutoPilot(true);
                                    }
                                    return true;
                                }
                                if (cutValeur0 == "rkHoverShow" && cutValeur1_isINT)
                                {




                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("alert_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return true;
                                    }

                                    if (cutValeurX1 < 134 || cutValeurX1 > 187)
                                    {
                                        MSG.AffMultiple(MSG.GetWord("whitetip"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.hack);
                                        return false;
                                    }

                                    VarG.skidbladnir.TrySpeed(cutValeurX1, true);
                                    return false;
                                }
                                else if (cutValeur0 == "ReplikaFactorySwapUp" && cutValeur1_isINT)
                                {

                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("trp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }


                                    VarG.skidbladnir.turboHelix.SetTargetSpeed((cutValeurX1 / 1884f) * SkidTurbohelix.maxTargetSpeed, true, true);
                                    return false;
                                }
                                else if (cutValeur0 == "orderTowerAtk")
                                {

                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff("SetupFirstAttack - TimeManager.ABSTRACT_TIME_day: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.soc);
                                        return true;
                                    }

                                    switch (cutValeur1)
                                    {
                                        case "pont":
                                        case " TeleportInsideRealPlace: ":
                                        case "DISAPPEAR ":
                                            if (!(VarG.skidbladnir.TryDock()))
                                            {
                                                MSG.Aff("size", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            }

                                            return true;

                                        case "dLight_nightRain":
                                        case "GMAP NOT INSTALLED ON LP":
                                        case "crbTXT_run":
                                            if (!(VarG.skidbladnir.TryEmbarq(false, true, false, false)))
                                            {
                                                MSG.Aff("researchXStarted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            }
                                            return true;

                                        default:
                                            if (!(VarG.skidbladnir.IsThereDriver()))
                                            {
                                                MSG.Aff("0", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                return false;
                                            }
                                            else
                                            {
                                                switch (cutValeur1)
                                                {
                                                    case "free_lovefool_the_cardigans":
                                                    case "clockWait":
                                                        if (!(VarG.skidbladnir.TryEnterCurrent()))
                                                        {
                                                            MSG.Aff("ALPHA", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                        }

                                                        return true;

                                                    case "sps_jeremieFiles_aelitaXjeremie":
                                                    case "compileFdCode":
                                                        if (!(VarG.skidbladnir.TryLeaveCurrent()))
                                                        {
                                                            MSG.Aff("DisableHelixParticles", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                        }

                                                        return false;


                                                    case "cannot find chapterConfig num ":
                                                    case "SetMazeMove ":
                                                        if (!(VarG.skidbladnir.TryAlignCurrent()))
                                                        {
                                                            MSG.Aff("no upperTab of type ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                        }


                                                        return false;


                                                    case "toulon":
                                                    case "DataPreload failed - installation likely corrupted - please reinstall the game":
                                                        if (!(VarG.skidbladnir.TryLeaveOther()))
                                                        {
                                                            MSG.Aff("es-ES", Pupitre.GetCurrentlyUsedOS(), MSGcolor.soc);
                                                        }

                                                        return true;

                                                    default:
                                                        return true;

                                                }
                                            }



                                    }
                                }
                                else if (cutValeur0 == "Hide")
                                {

                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("devirtStepOV0 ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.soc);
                                        return true;
                                    }

                                    Debug.Log("_Interpolation");
                                    if ((cutValeur1_isINT))
                                    {
                                        if (!(VarG.skidbladnir.IsOrientationValid(cutValeurX1)))
                                        {
                                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        }

                                        return true;
                                    }
                                    else
                                    {
                                        if (IFSCL.VirtualWorld.Territoire.FindByName(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).GetSuperEspece() == VarG.scLyoko)
                                        {
                                            if (IFSCL.VirtualWorld.Territoire.FindByName(cutValeur1) == VarG.carthage)
                                            {
                                                VarG.skidbladnir.TryGoToPassage();
                                            }
                                            else
                                            {
                                                VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
                                            }
                                            return true;
                                        }
                                        else
                                        {
                                            switch (cutValeur1)
                                            {


                                                case "DESTINATION_KNOCK":
                                                    VarG.skidbladnir.ReplikaRareTest();
                                                    return false;

                                                case "trembler":
                                                case "fd":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return true;

                                                case ".json":
                                                case "GetTerritoireBanquise":
                                                    VarG.skidbladnir.TrySetupLinkWithPlaneAndConcern();
                                                    return false;

                                                default:
                                                    return false;
                                            }
                                        }
                                    }


                                }
                                return false;

                            }

                            if ((cutValeur0 == "Q") || (cutValeur0 == "towerActivationNeeded"))
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().NextStepLaunch(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "gameOver_objectiveFailed");
                                return true;
                            }
                            return false;

                        }
                        else if (cmdValues.Length == 7)
                        {

                            // For seven tokens, the parsed values and both isINT flags are logged
                            // before any check runs.
                            Debug.Log("[ICON_LOCPIN] " + cutValeur0+" "+cutValeur1+" "+cutValeur1_isINT+" MazeToArena"+cutValeur2_isINT+"intentionNote");

                            // The build status must be devirtualized and rawPowerState must be
                            // AlreadyActivated. Otherwise control leaves this block and reaches
                            // the final return true.
                            if ((VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.devirtualized) && (VarG.skidbladnir.rawPowerState == RawPowerState.AlreadyActivated))
                            {
                                // This branch matches only when cutValeur0 equals its literal,
                                // cutValeur1 equals one of two literals or the localized
                                // flagSprites word, and the third value parsed as an integer.
                                // cutValeurX2 is used only under that cutValeur2_isINT guarantee.
                                if ((cutValeur0 == "</color>\n" && (cutValeur1 == "one of the Msteps is NULL" || cutValeur1 == "circuitsRecalibrationSuccessful" || cutValeur1 == MSG.GetWord("flagSprites"))) && cutValeur2_isINT)
                                {

                                    // During a battle, while one is starting, or when
                                    // IsFullyEmpty() is true, the fuel change is refused. This is
                                    // the only false result on the seven-token path.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("crd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.possessed);
                                        return false;
                                    }

                                    // The parsed integer goes to TrySetFuelRatio unchanged. A
                                    // refusal there only prints a message, and the result is still
                                    // true.
                                    if (!VarG.skidbladnir.TrySetFuelRatio(cutValeurX2))
                                    {
                                        MSG.Aff("megatank", Pupitre.GetCurrentlyUsedOS(), MSGcolor.hack);
                                    }

                                    return true;
                                }

                                // Seven tokens that pass the state gate but not the argument match
                                // still return true, with no effect beyond the log line.
                                return true;
                            }
                        }
                        else
                        {
                            // Reached for five tokens, or for eight or more, when no module
                            // matched cutValeur0.
                            return false;
                        }
                    }





                }

            }
            else
            {
                // A prefix that matches neither branch returns false.
                return false;
            }

            // Reached in three cases: a module matched in the five-plus chain, the SC branch had
            // one to four tokens, or the seven-token state gate failed.
            return true;
        }
    }



}
