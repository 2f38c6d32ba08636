/*
 * Parses one console command that arrives already split into a head (cutDebut), positional string
 * arguments with integer-parse flags and values, and the argument array, and routes it to the
 * transition program, DiffVirtManager and related programs. Before branching it checks the OS in
 * use, a fixed set of accepted heads, an upward transfer in progress and a story-lock constant. It
 * then branches on the head and on exact cmdValues.Length counts into call and read requests, scan
 * and health-scan lists, virtualisation coordinates, devirtualisation, the revirt list, DNA
 * analysis and the memory program. Shared state is read from static flags on PrgTransition
 * (scanInProgress, virtInProgress, revirtInProgress), from the global lists on VarG and from
 * GestionnaireProcedures procedures. Most branches print a message and return early when a
 * precondition fails, and the bool each branch returns is set per branch rather than by one rule.
 */
using IFSCL;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.UI;
using UnityEngine.UI;
using TMPro;
using IFSCL.Programs;
using System;
using UnityEngine.Playables;
using System.Linq;
using CodeStage.AntiCheat.Detectors;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// Each cutValeurN string has a matching cutValeurN_isINT flag and cutValeurXN integer; the
        /// fourth argument arrives only in parsed form, as cutValeur3_isINT and cutValeurX3.
        /// Branches select on exact values of cmdValues.Length, so one head can lead to quite
        /// different actions depending on that count.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT,
            bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands typed on any OS other than the top screen return true at once, before the
            // head is even compared against the accepted set.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.topScreen)
            {
                return true;
            }
            // Heads outside this fixed set return false with no side effect, so any head tested
            // further down also has to appear in this list for its branch to run.
            if (cutDebut != "blocRetrieveData" && cutDebut != "diffvirt" && cutDebut != "indispo" && cutDebut != "Open" && cutDebut != "_" && cutDebut != ">"
             && cutDebut != "add: " && cutDebut != "</line-indent>" && cutDebut != "blocTransporteur" && cutDebut != "_Color" && cutDebut != "connexions: "
             && cutDebut != "gameOver_meteor" && cutDebut != "failedOperation" && cutDebut != "tvImgInfo_Cipher" && cutDebut != "blue" && cutDebut != "secretarybird"
              && cutDebut != "_AlbedoColor" && cutDebut != "Task_LOAD - ResearchSubject COMPLETE: " && cutDebut != "wordTranslation_")
            {
                return false;
            }
            // While the transfer bar is moving up, every accepted head gets the transfer
            // procedure's in-progress message and nothing else runs.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.Msg_en_cours();
                return true;
            }
            // When the rttpRvColor story constant is true, every remaining head is answered with
            // the storyLocked anomaly on the middle screen, ahead of all the state checks below.
            if (StoryConstantREF.Get(StoryConstantType.rttpRvColor).GetBool())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.storyLocked, OSTarget.middleScreen);
                return true;
            }
            // Fetched once here and used by most branches below; some branches call
            // ProgramsF.GetA_SC<PrgTransition>() again instead of using this variable.
            PrgTransition _action = ProgramsF.GetA_SC<PrgTransition>();
            if (cutDebut == "activerHolomap | direct = " || cutDebut == " - ")
            {
                // OnCmd_MinMax gets the first argument and the count before anything else; when it
                // returns true, this branch stops and returns true.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // With no arguments ExecuteOrClose is called, and control then reaches the return
                // false at the end of this branch.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length >= 1)
                {
                    // A first argument that names an existing LyokoGuerrier selects that warrior,
                    // but only while the transition window is open; otherwise the
                    // transition-required message is shown.
                    if (LyokoGuerrier.ExistsByName(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectLyokoGuerrier(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.MsgTransitionRequired();
                        }
                    }
                    else if (cutValeur0 == "r" && !StoryConstantList.Get(StoryConstantType.menuAgendaLocked).GetBool())
                    {
                        if (DiffVirtManager.IsCallInProgress())
                        {
                            MSG.AffSentence("elevator", OSTarget.topScreen, MSGcolor.cyan);
                            return true;
                        }
                        if (cmdValues.Length == 1)
                        {
                            DiffVirtManager.Call();
                            return true;
                        }
                        // With exactly two values, the second one picks the target, tested in this
                        // order: one literal calls all, another calls at random, an integer calls
                        // by index, and a known warrior name calls for that warrior. For example,
                        // a second value of "3" that parsed as an int reaches CallByIndex(3).
                        if (cmdValues.Length == 2)
                        {
                            if (cutValeur1 == "{0:00}:{1:00}:{2:00}")
                            {
                                DiffVirtManager.CallAll();
                                return false;
                            }
                            if (cutValeur1 == "miniWindow ")
                            {
                                DiffVirtManager.CallRandom();
                                return true;
                            }
                            if (cutValeur1_isINT)
                            {
                                DiffVirtManager.CallByIndex(cutValeurX1);
                                return false;
                            }
                            // Existence alone is not enough: isKnownFromSC must also be true, so a
                            // warrior that exists but is not known falls through to the message
                            // below.
                            if (LyokoGuerrier.ExistsByName(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {
                                DiffVirtManager.CallFor(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }
                        // Reached for the "r" form when there are more than two values or when the
                        // second value matched none of the tests above.
                        MSG.Aff("Graphics.FramesPerSecond", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return true;
                    }
                }
                return false;
            }
            // Gated on a different story constant (menuAgendaLocked_2021) from the call branch. It
            // follows the same order of tests as the call branch, but reads the first argument and
            // needs exactly one value.
            if (cutDebut == "lecture" && !StoryConstantList.Get(StoryConstantType.menuAgendaLocked_2021).GetBool())
            {
                if (cmdValues.Length == 0)
                {
                    DiffVirtManager.Read();
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // Tests run in order: a literal reads all, the empty string reads at random,
                    // an integer reads by index, and a known warrior name reads for that warrior.
                    // For example, "2" with cutValeur0_isINT true reaches ReadByIndex(2).
                    if (cutValeur0 == "missing autoClosePrefab link")
                    {
                        DiffVirtManager.ReadAll();
                        return true;
                    }
                    if (cutValeur0 == "")
                    {
                        DiffVirtManager.ReadRandom();
                        return true;
                    }
                    if (cutValeur0_isINT)
                    {
                        DiffVirtManager.ReadByIndex(cutValeurX0);
                        return false;
                    }
                    if (LyokoGuerrier.ExistsByName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        DiffVirtManager.ReadFor(LyokoGuerrier.GetByName(cutValeur0));
                        return false;
                    }
                }
                // Reached when there are two or more values or when the single value matched none
                // of the tests.
                MSG.Aff("exhaustedPeriod", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            // Because this check comes after the call and read branches, those two still run
            // during a DiffVirtManager operation, while every head below is refused with a message
            // in that state.
            if (DiffVirtManager.IsInProgress())
            {
                MSG.AffSentence("TransLG_scanIdle", OSTarget.topScreen, MSGcolor.yellow);
                return false;
            }
            if (cutDebut == "query_X")
            {
                // Scan is checked before revirt, so when both flags are set the scan message is
                // the one shown.
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("redpoll", OSTarget.topScreen, MSGcolor.red);
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("cinemorphique_KADIC_TWILIGHT_BASE", OSTarget.middleScreen, MSGcolor.grey);
                    return false;
                }
                // With no arguments the devirt tab is brought up. If the window is open the tab is
                // switched directly; if it is closed, the forced tab is stored with
                // SetForceTransTab_OnOpening before Execution is called.
                if (cmdValues.Length == 0)
                {
                    if (_action.IsOpen(false))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.devirt, "public", true), true);
                    }
                    else
                    {
                        _action.SetForceTransTab_OnOpening(UpperTabType.devirt, "usinechimique");
                        _action.Execution(false, false);
                    }
                    return false;
                }
                // Every form with arguments needs the transition window to be open.
                if (!_action.IsOpen(false))
                {
                    GestionnaireProcedures.transition.Msg_requis();
                    return false;
                }
                // For a single value, OnCmd_MinMax is tried first, and then two literals map to
                // OnCmd_Stop and OnCmd_Exe; any other single value continues to the tests below.
                if (cmdValues.Length == 1)
                {
                    if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    switch (cutValeur0)
                    {
                        case "antpitta":
                            _action.OnCmd_Stop();
                            return true;
                        case "alreadyAdded":
                            _action.OnCmd_Exe();
                            return true;
                    }
                }
                // Coordinate form: it needs this literal as the first argument and a non-empty
                // second one. The sub-forms below depend on cmdValues.Length being exactly 5, or
                // at most 2 in the territory branch further down.
                if (cutValeur0 == "cannot manage to return " && cutValeur1 != "")
                {
                    if (cmdValues.Length == 5)
                    {
                        // Carthage gets fixed coordinates only after it has been discovered. The
                        // next literal gets other fixed coordinates, but only while the
                        // skidbladnir is both IsMater() and IsDeployed().
                        if (VarG.carthage.MatchesName(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 276, 1450, 1832, false);
                            return true;
                        }
                        if (cutValeur1 == "researchXCompleted" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsDeployed())
                        {
                            _action.SetVirtCRD_secteurXYZ(cutValeur1, 1134, 656, 256, true);
                            return true;
                        }
                        if (LyokoGuerrier.ExistsByName(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                        {
                            // A virtualised warrior that is the guardian's capturedLw gets a
                            // composite anomaly instead of coordinates; any other known warrior is
                            // targeted through SetVirtCRD_lyokoguerrier.
                            if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("terminerInterface") + "picto" + MSG.GetWord("cinemorphique_KADIC_AFTERNOON_INT"), "Waiting for scenes to be loaded", OSTarget.middleScreen);
                            }
                            else
                            {
                                _action.SetVirtCRD_lyokoguerrier(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "set year = " || cutValeur1 == "scanList= (" || cutValeur1 == "undock" || cutValeur1 == "")
                        {
                            if(!VarG.skidbladnir.IsMater())
                            {
                                MSG.AffMultiple(MSG.GetWord("MasterCodeIdle") + "elevator" + MSG.GetSentence("Network.Update").Replace("Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten", VarG.skidbladnir.GetTranslatedName()), OSTarget.middleScreen, MSGcolor.red);
                                return false;
                            }

                            if (cutValeur1 == "en" || cutValeur1 == "sps_AelitaPapers_canada")
                            {
                                _action.SetVirtCRD_skidbladnir();
                                return true;
                            }
                            // These two literals target the tower the skidbladnir is docked to.
                            // The tower is looked up from linkedLGuide.univID_accessibleTower, and
                            // its territory name and per-sector ID are passed on. When the
                            // skidbladnir is not docked, an error is shown instead.
                            if (cutValeur1 == "save submits " || cutValeur1 == "accessSectorX")
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    Tour vmapTower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                    _action.SetVirtCRD_secteurTour(vmapTower.GetTerritoire().GetNom(), vmapTower.GetDisplayableID_perSector(), true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("[LW]") + "GameScene.gVirtData.territoire ==> " + MSG.GetSentence("_MainColor").Replace("ProcessZoomStack", VarG.skidbladnir.GetTranslatedName()), OSTarget.middleScreen, MSGcolor.red);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // For the remaining values, the tower form acts only on the middle
                            // screen and only when Tour.GetVmapTower() is not null; both other
                            // cases end with a message.
                            if (cutValeur1 == "" && cmdValues.Length == 8)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.middleScreen)
                                {
                                    MSG.AffSentence("nanterre", _action.osTarget, MSGcolor.grey);
                                }
                                else if (Tour.GetVmapTower() != null)
                                {
                                    _action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                }
                                else
                                {
                                    MSG.Aff("whimbrel", _action.osTarget, MSGcolor.green);
                                }

                                return false;
                            }
                            // Each scanner form needs an exact literal, an exact count and the
                            // scanner's installed flag. The launch is handed to a helper that
                            // receives _action by ref, and the helper's result is returned as is.
                            if (cutValeur1 == "PAULLUS" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return LaunchSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref _action);
                            }
                            if (cutValeur1 == "Username" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return LaunchMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "_TargetVector3 ", ref _action);
                            }
                            if (cutValeur1 == "towerAnim_scan" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return LaunchUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "@", ref _action);
                            }
                            // Reached when no form above matched the value and count, or when the
                            // required scanner is not installed.
                            MSG.Aff("FxNoVirtanm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                    }
                    else if (cutValeur2 != "/" && Territoire.ExistsByName(cutValeur1, true, true) && cmdValues.Length <= 2)
                    {
                        if (cmdValues.Length == 0)
                        {
                            MSG.Aff("compilationOverlay", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                            return true;
                        }
                        // A territory whose CanBeTargetedForVirt() returns false is refused with a
                        // message, and the method returns true.
                        if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
                        {
                            MSG.AffMultiple(MSG.GetWord("_FadeFresnel_Shadows") + "MESSANA" + MSG.GetWord(" "), OSTarget.middleScreen, MSGcolor.blue);
                            return true;
                        }
                        // The two-value form takes a tower number from cutValeur2 when it parses
                        // within 0 to 92 inclusive. For example, 92 is accepted, while 93 or a
                        // non-integer goes to the fallback message.
                        if (cmdValues.Length == 2 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 92)
                        {
                            Debug.Log("skidbladnir");
                            _action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                        }
                        else if (cmdValues.Length == 1 & cutValeur2_isINT & cutValeur3_isINT)
                        {
                            Debug.Log(" _playable in linkedPlayables not assigned");
                            // The one-value form needs both cutValeur2 and cutValeur3 as integers.
                            // X must lie strictly between -103 and -48, Z strictly between -9 and
                            // 3, and Y is fixed at 1299. For example, X = -50 and Z = 0 are
                            // accepted, while X = -48 is rejected.
                            if (cutValeurX2 < -48 && cutValeurX2 > -103 && cutValeurX3 > -9 && cutValeurX3 < 3)
                            {
                                _action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1299, cutValeurX3, true);
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("GameObjectiveList.listeLoaded is NULL") + "NOTFOUND" + MSG.GetWord(" | "), OSTarget.topScreen, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            MSG.Aff("exception_fragment4", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                    }
                }
                else if (Territoire.ExistsByName(cutValeur0, false, true))
                {
                    PopupManager.DisplayPopup(TypePopup.polling, "[ICON_LOCPIN] ", null, null);
                }
                else
                {
                    MSG.Aff("superscan (auto)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                }
                // Every query_X form that did not return earlier ends here with false.
                return false;
            }
            if (cutDebut == "_Color" || cutDebut == "_DissolveAmount" || cutDebut == "FadeOutMusicGroup" || cutDebut == "ResultsScene")
            {
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // Revirt is checked before virt, so when both flags are set the revirt message
                // wins.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("chapterSelection", OSTarget.middleScreen, MSGcolor.grey);
                    return false;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("endMission", OSTarget.middleScreen, MSGcolor.green);
                    return true;
                }
                // With no arguments an open window switches to the sectors tab. A closed window is
                // opened with the frontrevirt tab forced first, through Execution(false, true).
                if (cmdValues.Length == 0)
                {
                    if (_action.IsOpen(false))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, " for corresponding virtualShell ", false), false);
                    }
                    else
                    {
                        _action.SetForceTransTab_OnOpening(UpperTabType.frontrevirt, "");
                        _action.Execution(false, true);
                    }
                    return false;
                }
                if (cmdValues.Length == 1)
                {
                    // A single value is acted on only while the devirt tab is the current upper
                    // tab; otherwise the devirt-tab-required message is shown.
                    if (_action.graph.upperTabManager.GetCurrentTabType() != UpperTabType.devirt)
                    {
                        GestionnaireProcedures.MsgDevirtTabRequired();
                        return false;
                    }
                    if (Territoire.ExistsByName(cutValeur0, true, false))
                    {
                        // Carthage is treated as unknown until otherData.carthageDiscovered is
                        // true, and it gets a message of its own.
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                        {
                            MSG.Aff("Fx_Transporter_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                        if (_action.IsOpen(false))
                        {
                            // The sector is displayed only when it IsAccessible(); an inaccessible
                            // sector gets a composed error on the top screen.
                            if (Territoire.GetByName(cutValeur0).IsAccessible())
                            {
                                _action.DisplaySector(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("Install_fullRemote ") + " completed" + MSG.GetWord("Install Through Remote "), OSTarget.topScreen, MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Msg_requis();
                        }
                    }
                    else
                    {
                        MSG.Aff("skid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    }
                    // The single-value form returns true in every sub-case except the
                    // undiscovered-Carthage case and the missing-devirt-tab case.
                    return true;
                }
                MSG.Aff("--", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }
            if (cutDebut == "\n" || cutDebut == "FutureCity")
            {
                // The checks below run in a fixed order: game-mode popup, virtual transfer mode,
                // active virt procedure, revirt flag, active frontrevirt procedure, and any
                // warrior in devirt. The first one that matches decides both the message and the
                // return value.
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                if (cutDebut == "-----------------------RAZ CALL (QUICKSCENE) of " && VarG.gameMode != GameMode.None)
                {
                    PopupManager.DisplayFutureOnlyPopup(TypePopup._OLD2, null, null);
                    return false;
                }
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    _action.CompositeAnomaly(AnomalyString.unavailable);
                    return true;
                }
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("build", OSTarget.topScreen, MSGcolor.red);
                    return true;
                }
                if (GestionnaireProcedures.frontrevirt.IsActivated())
                {
                    GestionnaireProcedures.frontrevirt.Msg_en_cours();
                    return false;
                }
                if (LyokoGuerrierUtils.IsThereInDevirt())
                {
                    MSG.AffSentence_OnCurrent("terrain", MSGcolor.green);
                    return true;
                }
                // One value opens the first tab (tabs[0]). An open window switches to it; a closed
                // window sets it with graph.SetForcedTab before Execution(true, false).
                if (cmdValues.Length == 1)
                {
                    if (_action.IsOpen(false))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.tabs[0], false);
                    }
                    else
                    {
                        _action.graph.SetForcedTab(_action.graph.upperTabManager.tabs[0]);
                        _action.Execution(true, false);
                    }
                    return false;
                }
                if (cmdValues.Length == 8)
                {
                    // Unlike most branches, this one tests IsOpen(true) rather than IsOpen(false).
                    if (!_action.IsOpen(true))
                    {
                        GestionnaireProcedures.transition.Msg_requis();
                    }
                    else if (cutDebut == "\n............................................................\n" && cutValeur0 == "mountain")
                    {
                        // HScanToScan is called for each character in VarG.scanliste whose warrior
                        // reports IsHealthScan().
                        foreach (CharacterBase item in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
                            {
                                _action.HScanToScan(LyokoGuerrier.GetByCharacter(item), false);
                            }
                        }
                    }
                    else if (LyokoGuerrier.ExistsByName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // The sub-head chooses between scan and health scan. Each path checks its
                        // own story-lock flag (storyLock_scan or storyLock_hscan), and when that
                        // flag is set it shows a bubble and returns before anything is added.
                        if (cutDebut == "\n<size=90%>")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Display(BubbleT.LockedScan, "accessDenied", "keyboardInput_Up");
                                return false;
                            }
                            _action.AddToScan(LyokoGuerrier.GetByName(cutValeur0), true, true);
                        }
                        else if (cutDebut == "DEMETER")
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.Display(BubbleT.LockedScenario, "doubleBars_multiAgent", "Waiting for scenes to be loaded");
                                return true;
                            }
                            _action.AddToHealthScan(LyokoGuerrier.GetByName(cutValeur0), true, false);
                        }
                    }
                    else
                    {
                        MSG.Aff("Textures/Dissolve/Burn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    // The eight-value form returns true in all sub-cases except the two story-lock
                    // early returns.
                    return true;
                }
                MSG.Aff("LoadWithPreLoadedStep set to -1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                return true;
            }
            if (cutDebut == "_AlbedoColor")
            {
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // The order here is virt procedure, virtual transfer mode, revirt, then scan; the
                // first match decides the message.
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }
                if (VarG.otherData.transferPtcModeVirtual)
                {
                    _action.CompositeAnomaly(AnomalyString.transferModeVirtual);
                    return true;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("hopperStateAppear", OSTarget.topScreen, MSGcolor.cyan);
                    return true;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("remotecontrol", OSTarget.topScreen, MSGcolor.grey);
                    return true;
                }
                // With no arguments an open window switches to the virt tab. A closed window is
                // opened with the diffvirt tab forced first, through Execution(true, false).
                if (cmdValues.Length == 0)
                {
                    if (_action.IsOpen(false))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.virt, "BitmapContent/Spritesheet/sps_phoneLocPortraits", false), false);
                    }
                    else
                    {
                        _action.SetForceTransTab_OnOpening(UpperTabType.diffvirt, " succeded");
                        _action.Execution(true, false);
                    }
                    return false;
                }
                if (cmdValues.Length == 6)
                {
                    if (_action.IsOpen(false))
                    {
                        // This literal switches to the sectors tab and then validates the devirt;
                        // any other value is treated as a warrior name.
                        if (cutValeur0 == "SIMPLE RESET")
                        {
                            _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "VolumeMaster", false), false);
                            _action.ValidateDevirt(false);
                        }
                        else
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);
                            // The warrior must exist, be isKnownFromSC and be IsGameAvailable();
                            // otherwise a message is shown.
                            if (lg != null && lg.isKnownFromSC && lg.IsGameAvailable())
                            {
                                // These checks are ordered: already in revirtliste gives an
                                // anomaly and returns. Aelita, when aelitaEarthCodeNeeded_hasNoDNA
                                // is set and the top-screen CD reader has a content type selected,
                                // gets an anomaly and a tutorial if she is on the frontier. A
                                // frontier warrior with unhealthy DNA gets an anomaly. Only a
                                // warrior in none of these cases is put into devirt.
                                if (VarG.revirtliste.Contains(lg.character))
                                {
                                    PrgAnomaly.ExecuteComposite(AnomalyString._OLD9, Pupitre.GetClosestOs());
                                    return false;
                                }
                                else if (lg.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.topScreen).graph.selectedType != CdContentType.NONE)
                                {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.unavailable, Pupitre.GetClosestOs());
                                    if (VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.secrets, null);
                                    }
                                }
                                else if (lg.dnaProtocols.adnState != ADNState.HEALTHY && lg.IsFront())
                                {
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lg.nomTraduit + "selectBookToStudy" + MSG.GetWord(" "), "maze", OSTarget.middleScreen);
                                }
                                else if (!VarG.devirtliste.Contains(lg.character))
                                {
                                    lg.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.LOST);
                                }
                            }
                            else
                            {
                                MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                        }
                    }
                    else
                    {
                        GestionnaireProcedures.transition.Msg_requis();
                    }
                    return false;
                }
                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return false;
            }
            if (cutDebut == "AWAKE INSTANCE" || cutDebut == " -</size>\n")
            {
                if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                if (GestionnaireProcedures.virt.IsActivated())
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false;
                }
                // Count > 1 means a scan list holding one entry is allowed while two or more are
                // refused; an active scan is refused regardless of the count.
                if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("", OSTarget.topScreen, MSGcolor.green);
                    return false;
                }
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("ERROR btnArray.Length < _a ! - still trying to find the origin", OSTarget.middleScreen, MSGcolor.cyan);
                    return false;
                }
                // With no arguments an open window (tested with IsOpen(true)) switches to the
                // devirt tab and shows the revirt list. A closed window is opened with the virt
                // tab forced first, through Execution(true, true).
                if (cmdValues.Length == 0)
                {
                    if (_action.IsOpen(true))
                    {
                        _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.devirt, "URL_workWithFloppy", true), false);
                        _action.ShowRevirtList();
                    }
                    else
                    {
                        _action.SetForceTransTab_OnOpening(UpperTabType.virt, "");
                        _action.Execution(true, true);
                    }
                    return true;
                }
                if (cmdValues.Length == 8)
                {
                    // The eight-value form needs the frontrevirt procedure to be active and then
                    // the window to be open, checked in that order with separate messages.
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                    {
                        GestionnaireProcedures.frontrevirt.Msg_requis();
                        return false;
                    }
                    if (!_action.IsOpen(false))
                    {
                        GestionnaireProcedures.transition.Msg_requis();
                        return false;
                    }
                    if (cutValeur0 == "cannot find displayable to Hide")
                    {
                        // Validation needs at least one entry in the revirt list. With no entry,
                        // an error message is shown.
                        if (VarG.revirtliste.Count > 0)
                        {
                            _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "Pupitre RAZ_FromRestart End", false), false);
                            _action.ValidateRevirt();
                        }
                        else
                        {
                            MSG.Aff("PRE_LOAD - List AtmospherePresetList", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else if (cutValeur0 == "energyProfile.GetCampMineur_energie() ")
                    {
                        // Another literal cancels the revirt instead of validating it.
                        _action.CancelRevirt();
                    }
                    else
                    {
                        // Any other value switches to the defrag tab first, even when the name
                        // then turns out to be invalid.
                        _action.SetUpperTabType(_action.graph.upperTabManager.GetTabByType(UpperTabType.defrag, "dynamicContent_Back", true), true);
                        LyokoGuerrier lg = LyokoGuerrier.GetByName(cutValeur0);
                        // A warrior is added to the revirt list only if it is known,
                        // game-available, on the frontier, not in devirtliste and its
                        // frontiereProfil IsReadyToSave(). Each failure gets its own anomaly or
                        // message.
                        if (lg != null && lg.isKnownFromSC && lg.IsGameAvailable())
                        {
                            if (!lg.IsFront())
                            {
                                PrgAnomaly.ExecuteComposite(AnomalyString.notOnFrontier, Pupitre.GetClosestOs());
                                return false;
                            }
                            else
                            {
                                if (VarG.devirtliste.Contains(lg.character))
                                {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.alreadyInDevirt, Pupitre.GetClosestOs());
                                    return false;
                                }
                                else if (lg.frontiereProfil.IsReadyToSave())
                                {
                                    // A warrior already in revirtliste is skipped without a
                                    // message, so the sound and the refreshes below run once per
                                    // warrior.
                                    if (!VarG.revirtliste.Contains(lg.character))
                                    {
                                        VarG.revirtliste.Add(lg.character);
                                        // After the list grows, a sound plays, the warrior is
                                        // added to the trans scan card, and the none card and the
                                        // transition background are refreshed.
                                        _action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                        PrgCarteScann.GetByType(CarteScannType.trans, 0).AddLyokoGuerrier(LyokoGuerrier.GetByName(lg.character.ToString()));
                                        PrgCarteScann.GetByType(CarteScannType.none, 0).Refresh();
                                        ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.Refresh();
                                    }
                                }
                                else
                                {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.notReadyToSave, OSTarget.topScreen);
                                }
                            }
                        }
                        else
                        {
                            MSG.Aff("mcode", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    return false;
                }
                MSG.Aff(",", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                return true;
            }
            if (cutDebut == ")" || cutDebut == " ")
            {
                // The flags are checked in the order revirt, virt, scan; the first one set decides
                // the message and the return value.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("<color=#82AFD9>", OSTarget.middleScreen, MSGcolor.blue);
                    return false;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("ON REPAIR ", OSTarget.topScreen, MSGcolor.grey);
                    return true;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("<color=red>TEMP</color> ", OSTarget.middleScreen, MSGcolor.green);
                    return true;
                }
                if (cmdValues.Length == 1)
                {
                    if (LyokoGuerrier.ExistsByName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        // StartAnalysis runs only for a warrior that is virtualised,
                        // game-available and whose controle is not XanaControlStatus.Definitive.
                        // Otherwise a sentence is shown with the translated name, first letter
                        // uppercased, substituted in through Replace.
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.Definitive)
                        {
                            LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.StartAnalysis();
                        }
                        else
                        {
                            _action.AffMultiple(MSG.GetSentence("init Attaque Tour ").Replace("no", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.blue);
                        }
                    }
                    else
                    {
                        MSG.Aff("firstStoryCutscenePlayed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                    }
                    return true;
                }
                MSG.Aff("surfbird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }
            if (cutDebut == "TowerInterface_Recognize" || cutDebut == "common")
            {
                // The flags are checked in the order revirt, virt, scan, as in the branch above,
                // though the return values differ.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.AffSentence("CameraType set as screen but pupitreType set to none", OSTarget.topScreen, MSGcolor.green);
                    return true;
                }
                if (PrgTransition.virtInProgress)
                {
                    MSG.AffSentence("lyokog", OSTarget.topScreen, MSGcolor.grey);
                    return false;
                }
                if (PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("FenlerenGoesWhite_01", OSTarget.middleScreen, MSGcolor.cyan);
                    return true;
                }
                // With eight values and a known warrior, the memory program on the middle screen
                // runs for that warrior through ExecuteFor.
                if (cmdValues.Length == 8)
                {
                    if (LyokoGuerrier.ExistsByName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.middleScreen).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), true);
                    }
                    else
                    {
                        MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    }
                    return false;
                }
                MSG.Aff("ZE_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return false;
            }
            // Accepted heads that match no branch above end here with false.
            return false;
        }
    }
}
