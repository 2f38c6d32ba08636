/*
 * Routes one command to the transition program and related managers by matching the leading string
 * cutDebut against fixed literals, then branching on the argument count cmdValues.Length and on
 * the values cutValeur0 to cutValeur2. Global guards run first in a fixed order: the active OS, a
 * whitelist of leading strings, the transfer bar moving up, and a story lock. Each branch then
 * checks the static PrgTransition flags scanInProgress, revirtInProgress and virtInProgress, and
 * the shared VarG lists scanliste, devirtliste and revirtliste, before it opens tabs, starts
 * procedures or shows a message. A leading string that passes the guards but matches no branch,
 * and for which StartEasterEgg returns false, ends at the final return false.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Save;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static IFSCL.VirtualWorld.DevirtOriginType;

namespace IFSCL
{
    namespace Programs
    {
        public partial class PrgTransitionCMD
        {
            /// <summary>
            /// Each string value cutValeurN is paired with a flag cutValeurN_isINT and an int
            /// cutValeurXN. In this method an int is read only after its flag has been tested, for
            /// example cutValeurX1 at the StartQuest call. Index 3 has no string parameter, only
            /// the flag and the int, which are read together in the coordinate branch.
            /// </summary>
            public static bool CMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT,
                bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
            {
                // The first guard: when the OS in use is anything other than Pupitre, the method
                // returns false before it inspects any argument or touches program state.
                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Pupitre)
                {
                    return false;
                }

                // Whitelist of accepted leading strings. Any cutDebut not equal to one of these
                // literals returns true at once, so none of the later guards or branches run for
                // it. Comparisons are exact and case-sensitive, and several literals keep their
                // leading or trailing spaces.
                if (cutDebut != "item " && cutDebut != "SCANS & ANALYSES" && cutDebut != "DisplayPhoneSmsNotifier " && cutDebut != "RWTerminal" && cutDebut != "lyokoconnect" && cutDebut != "Wait for circuits Update"
                    && cutDebut != "gardien" && cutDebut != "_" && cutDebut != "forceStopAllMusics -> " && cutDebut != "SittingChair" && cutDebut != "touracces"
                    && cutDebut != "SETSEADRIVER " && cutDebut != "emergencyUndocking" && cutDebut != "trogon" && cutDebut != "init game data" && cutDebut != "hardhead" && cutDebut != " which has current dnaState :"
                    && cutDebut != "skidCannotDetranslateLW" && cutDebut != "Look At "
                   )
                {
                    return true;
                }

                // While the transfer bar is moving up, the only action is to notify the transfer
                // procedure that the full-screen black image is done, and the command itself is
                // dropped with false.
                if (BarreTransfert.isMovingUp)
                {
                    GestionnaireProcedures.transf.OnLightForFullScreenBlackImgDone();
                    return false;
                }

                // When the CutsceneLockMovies story constant is on, a noReception anomaly is shown
                // on the Skidbladnir OS and the command returns true. This runs before the
                // PrgTransition instance is fetched, so no tab or procedure changes.
                if (StoryConstantREF.Get(StoryConstantType.CutsceneLockMovies).IsOn())
                {
                    PrgAnomaly.Execute(AnomalyString.noReception, OSTarget.Skidbladnir);
                    return true;
                }
                // The transition program is fetched once here and reused by most branches below.
                // Some branches fetch it again through the same call instead of using this local.
                PrgTransition transition = ProgramsF.GetA_SC<PrgTransition>();

                // In this branch, as in most of the ones below, OnCmd_MinMax gets the first chance
                // to handle the first value together with the count. When it reports true, the
                // branch stops with false and no other check runs.
                if (cutDebut == "overviewMode" || cutDebut == " to list")
                {
                    if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }

                    // With no arguments, the program either executes or closes through
                    // ExecuteOrClose. With eight arguments, the first value is tested as a warrior
                    // name and then as a literal.
                    if (cmdValues.Length == 0)
                    {
                        ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                    }
                    else if (cmdValues.Length == 8)
                    {
                        // For a warrior name, the route depends on whether the program is open:
                        // when open, that warrior is passed to PerspectiveJudgmentVirtual; when
                        // closed, GestionnaireProcedures.DoTransition is started instead.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                        {
                            if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                            {
                                ProgramsF.GetA_SC<PrgTransition>().PerspectiveJudgmentVirtual(LyokoGuerrier.GetByName(cutValeur0));
                            }
                            else
                            {
                                GestionnaireProcedures.DoTransition();
                            }
                        }
                        else if (cutValeur0 == "LOC START: " && !StoryConstantList.Get(StoryConstantType.skipScenesForLevelOrQuest).IsDone())
                        {
                            if (DiffVirtManager.IsFakeDepart())
                            {
                                MSG.Aff(" / is fakeDepart: ", OSTarget.Pupitre, MSGcolor.yellow);
                                return false;
                            }

                            if (cmdValues.Length == 1)
                            {
                                DiffVirtManager.NotFirstTime();
                                return true;
                            }
                            else if (cmdValues.Length == 4)
                            {
                                // Four-value form, dispatched on the second value. One literal
                                // calls Versus and returns false, another calls NameOfThePlayer
                                // and returns true. An integer is passed to StartQuest, so a
                                // second value of 3 calls StartQuest(3) and returns false. A
                                // warrior name known from SC calls StartLevel with that warrior
                                // and returns true.
                                if (cutValeur1 == "white")
                                {
                                    DiffVirtManager.Versus();
                                    return false;
                                }
                                else if (cutValeur1 == "AUDIO_EN")
                                {
                                    DiffVirtManager.NameOfThePlayer();
                                    return true;
                                }
                                else if (cutValeur1_isINT)
                                {
                                    DiffVirtManager.StartQuest(cutValeurX1);
                                    return false;
                                }
                                else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                                {
                                    DiffVirtManager.StartLevel(LyokoGuerrier.GetByName(cutValeur1));
                                    return true;
                                }
                            }

                            // Fallback for this sub-path: a yellow message on the current OS,
                            // returning true, when none of the cases above matched.
                            MSG.Aff("ShowNavWheel false", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                    }
                    // Any other argument count, or a first value that is neither a warrior nor the
                    // start literal, ends the branch here with false.
                    return false;
                }
                else if (cutDebut == "inconnu" && !StoryConstantList.Get(StoryConstantType.lckXanaTerrestreWindow).IsOn())
                {
                    // With no arguments, DiffVirtManager.OnReturnKey is called and false is
                    // returned.
                    if (cmdValues.Length == 0)
                    {
                        DiffVirtManager.OnReturnKey();
                        return false;
                    }

                    // Two-value form, dispatched on the first value: two literals call
                    // SkipProposalQuest or NameOfThePlayer, an integer goes to OnPausePanelOpen
                    // (for example a first value of 2 calls OnPausePanelOpen(2)), and a known
                    // warrior goes to OnTransferAvailable. Only the warrior case returns false.
                    if (cmdValues.Length == 2)
                    {
                        if (cutValeur0 == "option scInitOnStartup false shouldn't be available in current version")
                        {
                            DiffVirtManager.SkipProposalQuest();
                            return true;
                        }
                        else if (cutValeur0 == "refLyokolife for ")
                        {
                            DiffVirtManager.NameOfThePlayer();
                            return true;
                        }
                        else if (cutValeur0_isINT)
                        {
                            DiffVirtManager.OnPausePanelOpen(cutValeurX0);
                            return true;
                        }
                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            DiffVirtManager.OnTransferAvailable(LyokoGuerrier.GetByName(cutValeur0));
                            return false;
                        }
                    }

                    // Other counts, and two-value forms that match no case, end with a grey
                    // message on the current OS and true.
                    MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
                else if (DiffVirtManager.StartEasterEgg())
                {
                    MSG.Aff("FOUND WORD: ", OSTarget.Skidbladnir, MSGcolor.red);
                    return true;
                }
                else if (cutDebut == "rkHoverClick")
                {
                    // Scan in progress is tested before revirtualization in progress, so when both
                    // flags are set only the red scan message appears.
                    if (PrgTransition.scanInProgress)
                    {
                        MSG.AffSentence(" (range=", OSTarget.Skidbladnir, MSGcolor.red);
                        return true;
                    }

                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffSentence("cannot find close tower on exiting pod, not even a destroyed one", OSTarget.Pupitre, MSGcolor.blue);
                        return true;
                    }

                    // With no arguments, the sectors tab is fetched or created and passed to
                    // SetPixelPerfect when the program is already open. When it is closed, the
                    // monitor tab is selected first and Execution then opens the program with that
                    // tab.
                    if (cmdValues.Length == 0)
                    {
                        if (transition.IsOpen(false))
                        {
                            transition.SetPixelPerfect(transition.graph.upperTabManager.GetOrAdd(UpperTabType.sectors, "Memory.TotalUnusedReservedMemoryInBytes", false), true);
                        }
                        else
                        {
                            transition.SetUpperTabType(transition.graph.upperTabManager.GetTabByType(UpperTabType.monitor, "\n"));
                            transition.Execution(false, true);
                        }

                        return true;
                    }

                    // Every form with arguments needs the program open. Otherwise the transition
                    // procedure's not-initialised message is shown and true is returned.
                    if (!transition.IsOpen(true))
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return true;
                    }

                    // With one argument, OnCmd_MinMax runs first, and then two literals map to
                    // OnCmd_Stop (returns false) and OnCmd_Exe (returns true). Any other single
                    // value falls through to the checks below.
                    if (cmdValues.Length == 1)
                    {
                        if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }

                        switch (cutValeur0)
                        {
                            case "UpdatePlanningBars | onShow= ":
                                transition.OnCmd_Stop();
                                return false;

                            case "' )":
                                transition.OnCmd_Exe();
                                return true;
                        }
                    }

                    // Coordinate routing: the first value must be this literal and the second must
                    // differ from the excluded literal. The second value then selects the target
                    // in the order written below.
                    if (cutValeur0 == "json" && cutValeur1 != "entityXTransfered")
                    {
                        if (cmdValues.Length == 6)
                        {
                            // Fixed-coordinate targets. The Carthage name is accepted only after
                            // it has been discovered, and it sends the fixed position 938, 1926,
                            // 1651. The next literal needs the Skidbladnir to be Mater and flying
                            // forward, and it sends 629, 1321, 341.
                            if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                            {
                                transition.SetVirtCRD_secteurXYZ(cutValeur1, 938, 1926, 1651, true);
                                return false;
                            }
                            else if (cutValeur1 == "<size=120%>IFSCL CONFIG</size>\nCycle " && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsMater_flyingForward())
                            {
                                transition.SetVirtCRD_secteurXYZ(cutValeur1, 629, 1321, 341, true);
                                return false;
                            }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                // When the named warrior is virtualized and is the one the
                                // guardian function has captured, a composite anomaly is shown in
                                // place of a move. Either way control then leaves this chain and
                                // ends at the final return false of the branch.
                                if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                                {
                                    PrgAnomaly.ExecuteComposite(MSG.GetSentence("</color>") + " | day = "
                                        + MSG.GetWord("tooLittleTimeToMarry"), " / ", OSTarget.Skidbladnir);
                                }
                                else
                                {
                                    transition.SetVirtCRD_secteurGL(cutValeur1);
                                }
                            }
                            else if (cutValeur1 == "violAutoDisplayPhoneSmsNotifier " || cutValeur1 == "maxportraits PHONE reached" || cutValeur1 == "moveToTunnel_"
                                || cutValeur1 == "analysis_fusion_repair")
                            {
                                // These four literals all need the Skidbladnir in Mater form. When
                                // it is not, a blue message naming the ship is shown and true is
                                // returned before any sub-case is checked.
                                if (!VarG.skidbladnir.IsMater())
                                {
                                    MSG.AffMultiple(MSG.GetSentence("hit") + "incorrectValue" + MSG.GetSentence(" n'a plus que ").Replace("plumeleteer", VarG.skidbladnir.GetTranslatedName()), OSTarget.Skidbladnir, MSGcolor.blue);
                                    return true;
                                }

                                if (cutValeur1 == "Max" || cutValeur1 == "-\n-")
                                {
                                    transition.SetVirtCRD_skid();
                                    return false;
                                }
                                else if (cutValeur1 == UnstableObjectsManager.separatorStart || cutValeur1 == ",")
                                {
                                    // Docked case: the tower comes from the linked guide's
                                    // accessible tower ID, and its sector name and per-sector ID
                                    // are passed on. When not docked, only a blue message on
                                    // Pupitre appears. Both outcomes return true.
                                    if (VarG.skidbladnir.IsDockedToTower())
                                    {
                                        Tour t = Tour.GetByID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                        transition.SetVirtCRD_secteurTour(t.GetSecteur().GetNom(), t.GetDisplayableID_perSector(), true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetSentence("terminerInterface") + "k" + MSG.GetSentence("imprcrd").Replace("vcam_FPS_CAM", VarG.skidbladnir.GetTranslatedName()), OSTarget.Pupitre, MSGcolor.blue);
                                    }
                                    return true;
                                }

                            }
                            else if (cutValeur1 == "difficulty" && cmdValues.Length == 5)
                            {
                                // The move to the vmap tower needs the Skidbladnir OS in use and a
                                // non-null vmap tower. Each failure case writes its message to the
                                // transition program's own osTarget, not to the current OS.
                                if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Skidbladnir)
                                    MSG.AffSentence("newQualityLevel: ", transition.osTarget, MSGcolor.yellow);
                                else if (Tour.GetVmapTower() != null)
                                    transition.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetSecteur().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                else
                                    MSG.Aff("load started: LoadingScene", transition.osTarget, MSGcolor.blue);
                                return true;
                            }
                            else if (cutValeur1 == "</color>" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                // Each scan type needs its program to be installed. The scan
                                // program and the local transition are passed to the helper, whose
                                // return value is returned as is.
                                return ExecCMD_Scan(ProgramsF.GetA_SC<PrgSuperscan>(), "dLight_duskRain", ref transition);
                            }
                            else if (cutValeur1 == " " && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return ExecCMD_Scan(ProgramsF.GetA_SC<PrgMonoscan>(), "none", ref transition);
                            }
                            else if (cutValeur1 == "#736A36" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return ExecCMD_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "' without SpriteRenderer, SpriteColorRampMask disabled.", ref transition);
                            }
                            else
                            {
                                // A second value that matches none of the targets gives a yellow
                                // message and false.
                                MSG.Aff(" ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }
                        }
                        else if (cutValeur2 != "[METEORNAME]" && Territoire.IsATerritoire(cutValeur1, true) && cmdValues.Length <= 5)
                        {
                            if (cmdValues.Length == 1)
                            {
                                MSG.Aff("CameraBrain", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                return false;
                            }

                            // A territory not available in SC gives a blue message on Skidbladnir
                            // and false, before the numeric forms are checked.
                            if (!Territoire.GetByName(cutValeur1).IsAvailableInSC())
                            {
                                MSG.AffMultiple(MSG.GetSentence(" ") + "json" + MSG.GetSentence("analysis"), OSTarget.Skidbladnir, MSGcolor.blue);
                                return false;
                            }
                            else
                            {
                                // Tower form: five values with an integer third value from 1 to 48
                                // inclusive. For example 12 passes it on as a tower ID, while 0 or
                                // 49 fall through to the yellow message.
                                if (cmdValues.Length == 5 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 48)
                                {
                                    Debug.Log("onMouseOverC");
                                    transition.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                                }
                                else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
                                {
                                    Debug.Log("lgPerdu");
                                    // Point form: both bounds are strict, so X must be from 2 to
                                    // 197 and Z from -161 to -59, with Y fixed at 1010. For
                                    // example X=100, Z=-100 is sent, while X=198 or Z=-58 gives
                                    // the grey message.
                                    if (cutValeurX2 < 198 && cutValeurX2 > 1 && cutValeurX3 < -58 && cutValeurX3 > -162)
                                    {
                                        transition.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1010, cutValeurX3, true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetSentence(" ") + "scstat" + MSG.GetSentence("CommonCutsceneDirector"), OSTarget.Pupitre, MSGcolor.grey);
                                    }
                                }
                                else
                                {
                                    MSG.Aff("insertFDtoLoad", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                    return false;
                                }
                            }
                        }
                    }
                    else if (Territoire.IsATerritoire(cutValeur0, true))
                    {
                        PopupManager.InitPopup(TypePopup.ProblemeTransition, "''' does not exist ");
                    }
                    else
                    {
                        MSG.Aff("Wait for circuits Update", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    return false;
                }
                else if (cutDebut == " buggable lines found in method " || cutDebut == "alreadySyncingData" || cutDebut == "autopilotUnavailable" || cutDebut == "[Singleton] An instance of ")
                {
                    if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }

                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.Aff("circuitsRecalibrationNotNecessary", OSTarget.Skidbladnir, MSGcolor.red);
                        return false;
                    }
                    else if (PrgTransition.virtInProgress)
                    {
                        MSG.Aff("alreadyMaxGlyphsAdded", OSTarget.Skidbladnir, MSGcolor.green);
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // With one argument, the same pattern as above applies: when the program
                        // is open, a tab is fetched or created and passed to SetPixelPerfect. When
                        // it is closed, the devirt tab is selected and then Execution opens the
                        // program.
                        if (transition.IsOpen(false))
                        {
                            transition.SetPixelPerfect(transition.graph.upperTabManager.GetOrAdd(UpperTabType.none, "agenda", true), true);
                        }
                        else
                        {
                            transition.SetUpperTabType(transition.graph.upperTabManager.GetTabByType(UpperTabType.devirt, ", degats reçus: "));
                            transition.Execution(true, true);
                        }

                        return true;
                    }
                    else if (cmdValues.Length == 7)
                    {
                        // With seven arguments, the monitor tab must be the one in use. Otherwise
                        // GestionnaireProcedures.initDevirt is started and true is returned,
                        // whatever the values are.
                        if (transition.graph.upperTabManager.GetCurrentlyUsed() != UpperTabType.monitor)
                        {
                            GestionnaireProcedures.initDevirt();
                            return true;
                        }

                        if (Territoire.IsATerritoire(cutValeur0, true))
                        {
                            // Carthage is refused until VarG.otherData.carthageDiscovered is set.
                            // The refusal is a yellow message on the current OS and false.
                            if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                            {
                                MSG.Aff("codesADNvolSuite", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                            }

                            // When the program is open and the territory is available in SC, the
                            // tab returned by Territoire.GetXana_actTab for that name is selected.
                            // Every outcome of this seven-value form returns true.
                            if (transition.IsOpen(true))
                            {
                                if (Territoire.GetByName(cutValeur0).IsAvailableInSC())
                                {
                                    transition.SetUpperTabType(Territoire.GetXana_actTab(cutValeur0));
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetSentence("/100 \nAUDIO - SFX SavedFile: ") + " | good one being: " + MSG.GetSentence("vcom")
                                    , OSTarget.Skidbladnir, MSGcolor.blue);
                                }

                            }
                            else
                            {
                                GestionnaireProcedures.transition.Msg_pas_init();
                            }

                        }
                        else
                        {
                            MSG.Aff("\n", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                        return true;
                    }

                    // Any other argument count ends with a grey message and true.
                    MSG.Aff("#B3CFD9", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
                else if (cutDebut == "Aucune tour trouvée pour y créer des monstres!" || cutDebut == "book_punicWars")
                {
                    // In this branch a true from OnCmd_MinMax returns true, unlike most branches,
                    // which return false at this step.
                    if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return true;
                    }
                    else if (cutDebut == "locID_" && VarG.gameMode != GameMode.LyokoPhone)
                    {
                        PopupManager.InitPopup(TypePopup.Noms_Modules, null, null);
                        return false;
                    }
                    else if (VarG.otherData.transferPtcModeVirtual)
                    {
                        transition.CompositeAnomaly(AnomalyString.tunnelVirt);
                        return false;
                    }
                    else if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.Msg_en_cours();
                        return false;
                    }
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.Aff("manta", OSTarget.Pupitre, MSGcolor.blue);
                        return true;
                    }
                    else if (GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.Msg_en_cours();
                        return false;
                    }
                    else if (LyokoGuerrierUtils.IsThereInDevirt())
                    {
                        MSG.Aff_OnCurrent("load started: MenuScene", MSGcolor.blue);
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // One argument: tabs[1] of the upper tab manager is used directly, so that
                        // list must hold at least two tabs. When the program is open, the tab is
                        // selected with SetUpperTabType. When it is closed, it is set as the virt
                        // tab and Execution opens the program.
                        if (transition.IsOpen(false))
                        {
                            transition.SetUpperTabType(transition.graph.upperTabManager.tabs[1], true);
                        }
                        else
                        {
                            transition.graph.Set_virtTab(transition.graph.upperTabManager.tabs[1]);
                            transition.Execution(true, false);
                        }
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        if (!transition.IsOpen(false))
                        {
                            GestionnaireProcedures.transition.Msg_pas_init();
                        }
                        else if (cutDebut == "fullscreen set to false" && cutValeur0 == "Username")
                        {
                            // Every character in VarG.scanliste whose warrior passes IsHealthScan
                            // is sent to DevirtScanOverviewMode, one call each. An empty list
                            // makes no call.
                            foreach (CharacterBase character in VarG.scanliste)
                            {
                                if (LyokoGuerrier.GetByCharacter(character).IsHealthScan())
                                {
                                    transition.DevirtScanOverviewMode(LyokoGuerrier.GetByCharacter(character), true);
                                }
                            }
                        }
                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            if (cutDebut == "skidCannotDetranslateLW")
                            {
                                // Story locks take effect before any action: a locked scan or
                                // health scan shows a forced thought bubble and returns true. The
                                // warrior is opened in overview mode or scanned only when its lock
                                // is off.
                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                                {
                                    BubbleThoughtManager.ForceByLW(BubbleT.lockedScan, "greenfinch", "TranslationMapZoomIn");
                                    return true;
                                }
                                else
                                {
                                    transition.OverviewMode(LyokoGuerrier.GetByName(cutValeur0), false, false);
                                }
                            }
                            else if (cutDebut == "Asset for ")
                            {
                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                                {
                                    BubbleThoughtManager.ForceByLW(BubbleT.lockedHScan, "gymLocker", "");
                                    return true;
                                }
                                else
                                {
                                    transition.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, false);
                                }
                            }
                        }
                        else
                        {
                            MSG.Aff("Wait for circuits Update", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                        return false;
                    }
                    // Counts that match no case above end with a yellow message and true.
                    MSG.Aff("ice", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
                else if (cutDebut == "type")
                {
                    // The blocking order here differs from the branch above: an active
                    // virtualization is tested before tunnel transfer mode, and both
                    // revirtualization and scan in progress return false.
                    if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    else if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.Msg_en_cours();
                        return false;
                    }
                    else if (VarG.otherData.transferPtcModeVirtual)
                    {
                        transition.CompositeAnomaly(AnomalyString.noReception);
                        return false;
                    }
                    else if (PrgTransition.revirtInProgress)
                    {
                        MSG.Aff("logoTerritoireWait", OSTarget.Skidbladnir, MSGcolor.red);
                        return false;
                    }
                    else if (PrgTransition.scanInProgress)
                    {
                        MSG.Aff("onwhitedelegate timescale=", OSTarget.Skidbladnir, MSGcolor.grey);
                        return false;
                    }
                    else if (cmdValues.Length == 0)
                    {
                        // With no arguments, the program opens on the sectors tab when it is
                        // closed. When it is already open, the agenda tab is fetched or created
                        // and selected.
                        if (transition.IsOpen(false))
                        {
                            transition.SetUpperTabType(transition.graph.upperTabManager.GetOrAdd(UpperTabType.agenda, "bulbul", true), true);
                        }
                        else
                        {
                            transition.SetUpperTabType(transition.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "meduse"));
                            transition.Execution(true, true);
                        }

                        return true;
                    }
                    else if (cmdValues.Length == 4)
                    {
                        if (transition.IsOpen(false))
                        {
                            // With four arguments and the program open, this literal selects the
                            // frontrevirt tab and calls Terminer_devirt. Any other first value is
                            // looked up as a warrior name.
                            if (cutValeur0 == "--")
                            {
                                transition.SetUpperTabType(transition.graph.upperTabManager.GetOrAdd(UpperTabType.frontrevirt, "wanabeTransf", true), true);
                                transition.Terminer_devirt(true);
                            }
                            else
                            {
                                LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
                                // The lookup can give null, so null, an unknown warrior or an
                                // unavailable one all lead to the grey message. A warrior already
                                // queued in revirtliste is refused with an anomaly and false.
                                if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                                {
                                    if (VarG.revirtliste.Contains(lw.character))
                                    {
                                        PrgAnomaly.Execute(AnomalyString.alreadyInRevirt, IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                                        return false;
                                    }
                                    else if (lw.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Pupitre).graph.selectedType != CdContentType.enhancedRttpMk2)
                                    {
                                        PrgAnomaly.Execute(AnomalyString.lecteurAborde, IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                                        if (VarG.aelita.IsFront())
                                        {
                                            ReadmeOverlay.TryShowTuto(ReadmeCat.cdTargets, null);
                                        }
                                    }
                                    else if (lw.dnaProtocols.adnState != DevirtEntityState.devirtualized && lw.IsFront())
                                    {
                                        PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lw.nomTraduit + " - " + MSG.GetWord("9"), "", OSTarget.Pupitre);
                                    }
                                    else if (!VarG.devirtliste.Contains(lw.character))
                                    {
                                        lw.StartLW_Devirtualizing(true, DevirtOriginType.MANUAL, DevirtForceType.LOST);
                                    }
                                }
                                else
                                {
                                    MSG.Aff("SkidMergedLocked", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Msg_pas_init();
                        }

                        return true;
                    }
                    else
                    {
                        // Counts other than 0 and 4 show a green message and end with false.
                        MSG.Aff("book_programmingRules", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    }
                    return false;
                }
                else if (cutDebut == ">>>>>>>>>STAY ON LYOKO" || cutDebut == "saveGameOptionsConflict")
                {
                    if (transition.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    else if (GestionnaireProcedures.virt.IsActivated())
                    {
                        GestionnaireProcedures.virt.Msg_en_cours();
                        return false;
                    }
                    else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                    {
                        MSG.Aff("HIDE TPS FEEDBACK", OSTarget.Skidbladnir, MSGcolor.green);
                        return true;
                    }
                    else if (PrgTransition.revirtInProgress)
                    {
                        MSG.Aff(" | _closeIfAlreadyOpen : ", OSTarget.Skidbladnir, MSGcolor.grey);
                        return true;
                    }
                    else if (cmdValues.Length == 0)
                    {
                        // With no arguments and the program open, the lyokowarrior tab is fetched
                        // or created and the warrior selection is cleared. When the program is
                        // closed, a forced tab is set for the opening and then Execution runs.
                        if (transition.IsOpen(false))
                        {
                            transition.SetPixelPerfect(transition.graph.upperTabManager.GetOrAdd(UpperTabType.lyokowarrior, "now CREATED", true), false);
                            transition.ClearLyokoGuerrierForTrans();
                        }
                        else
                        {
                            transition.SetForceTransTab_OnOpening(UpperTabType.none, "researchXStarted");
                            transition.Execution(true, true);
                        }
                        return true;
                    }
                    else if (cmdValues.Length == 3)
                    {
                        // Three-value form. The front revirtualization procedure must already be
                        // active and the program must be open. Each missing condition shows that
                        // component's not-initialised message and returns true.
                        if (!GestionnaireProcedures.frontrevirt.IsActivated())
                        {
                            GestionnaireProcedures.frontrevirt.Msg_pas_init();
                            return true;
                        }
                        else if (!transition.IsOpen(true))
                        {
                            GestionnaireProcedures.transition.Msg_pas_init();
                            return true;
                        }

                        if (cutValeur0 == "greyedPulse")
                        {
                            // The launch needs at least one queued warrior. With a count of
                            // zero, only the green message appears.
                            if (VarG.revirtliste.Count > 0)
                            {
                                transition.SetPixelPerfect(transition.graph.upperTabManager.GetOrAdd(UpperTabType.agenda, "carthage", false), false);
                                transition.ReVirtualiser();
                            }
                            else
                            {
                                MSG.Aff("VarG.fkeys still NULL, majnames called too soon", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                        else if (cutValeur0 == "white")
                        {
                            // This literal cancels the revirtualization. Any other value is looked
                            // up as a warrior name and queued.
                            transition.CancelRevirt();
                        }
                        else
                        {
                            // The tab switch runs before the name lookup, so it happens even when
                            // the name turns out to be unknown.
                            transition.SetPixelPerfect(transition.graph.upperTabManager.GetOrAdd(UpperTabType.none, "cannotStartSessionWarning", true), false);

                            LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
                            if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
                            {
                                // Queueing rules: the warrior must be on the front and must not be
                                // in devirtliste. Each refusal shows an anomaly and returns false.
                                if (!lw.IsFront())
                                {
                                    PrgAnomaly.Execute(AnomalyString.MESSAGE_NOTIFICATION, IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                                    return false;
                                }
                                else if (VarG.devirtliste.Contains(lw.character))
                                {
                                    PrgAnomaly.Execute(AnomalyString.transferringFromSelf, IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
                                    return false;
                                }
                                else
                                {
                                    // The frontier profile must allow translation. Adding is
                                    // guarded by Contains, so a warrior already in revirtliste is
                                    // not added twice and no sound or scan-card update happens for
                                    // it.
                                    if (lw.frontiereProfil.CanTranslate())
                                    {
                                        if (!VarG.revirtliste.Contains(lw.character))
                                        {
                                            VarG.revirtliste.Add(lw.character);

                                            // After the add: a one-shot sound, the warrior added
                                            // to the trans scan card, a reset of the none scan
                                            // card, and a contrast override on the virt
                                            // background. These run only on a new addition.
                                            transition.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                            PrgCarteScann.GetAndShow(CarteScannType.trans).AddLW(LyokoGuerrier.GetByName(lw.character.ToString()));
                                            PrgCarteScann.GetAndShow(CarteScannType.none).ResetAndDo();
                                            ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.OverrideContrast();
                                        }
                                    }
                                    else
                                    {
                                        PrgAnomaly.Execute(AnomalyString.globalDirective, OSTarget.Pupitre);
                                    }
                                }
                            }
                            else
                            {
                                MSG.Aff("Close virtualShell | listID= ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                        }

                        return true;
                    }

                    // Counts other than 0 and 3 end with a grey message and true.
                    MSG.Aff("ONknew what alarm " + " pour " + "'1'", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return true;
                }
                else if (cutDebut == "cannot spawn " || cutDebut == "Shaders/Shift/SpriteColorShiftLinear")
                {
                    // Progress flags are tested in the order revirtualization, virtualization,
                    // scan. The first one set decides the message, and only the revirtualization
                    // case returns true.
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.Aff("______", OSTarget.Skidbladnir, MSGcolor.blue);
                        return true;
                    }
                    else if (PrgTransition.virtInProgress)
                    {
                        MSG.Aff(" n'a pas pour contrevoix ", OSTarget.Pupitre, MSGcolor.blue);
                        return false;
                    }
                    else if (PrgTransition.scanInProgress)
                    {
                        MSG.Aff("ishiyama", OSTarget.Pupitre, MSGcolor.blue);
                        return false;
                    }
                    else if (cmdValues.Length == 8)
                    {
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            // The moral attack runs only when the warrior is virtualized,
                            // game-available and not under NEUTRALISE control. Otherwise the
                            // sentence is shown in red with the warrior's translated name, first
                            // letter uppercased, put in.
                            if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.NEUTRALISE)
                            {
                                LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.AttaqueMorale();
                            }
                            else
                            {
                                transition.AffMultiple(MSG.GetSentence("pcInterface")
                                    .Replace("cloneSelect", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.red);
                            }
                        }
                        else
                        {
                            MSG.Aff("but nothing found with ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        }

                        return true;
                    }

                    MSG.Aff("returnKey", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
                else if (cutDebut == "VolumeMusicGroup_Safe" || cutDebut == "garage skid exists, so we dock the skid back to it")
                {
                    // Same progress-flag order as the branch above, but here revirtualization
                    // returns false and virtualization returns true.
                    if (PrgTransition.revirtInProgress)
                    {
                        MSG.AffSentence("ground", OSTarget.Pupitre, MSGcolor.blue);
                        return false;
                    }
                    else if (PrgTransition.virtInProgress)
                    {
                        MSG.Aff("common", OSTarget.Skidbladnir, MSGcolor.yellow);
                        return true;
                    }
                    else if (PrgTransition.scanInProgress)
                    {
                        MSG.AffSentence("tvImgInfo_Cipher", OSTarget.Pupitre, MSGcolor.grey);
                        return false;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // With one argument, a warrior known from SC opens the PrgMemoireLG
                        // program on the Skidbladnir OS for that warrior. Any other value gives a
                        // yellow message. Both return false.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
                            ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Skidbladnir).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), true);
                        }
                        else
                        {
                            MSG.Aff("tit", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }

                        return false;
                    }
                    MSG.Aff("Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                    return false;
                }
                // Reached after a StartEasterEgg call that returned false, when the leading string
                // matched none of the branches above.
                return false;
            }
        }
    }
}
