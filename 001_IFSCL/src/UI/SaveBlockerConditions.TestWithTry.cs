/*
 * Each of the three static methods runs a fixed sequence of game-state checks and returns a
 * message string for the first check that holds. The checks cover scene initialisation, scanner
 * programs, mission alerts, pupitre state, battles, program windows, disk readers, player
 * location, warriors, Skidbladnir, macrocode tools and the Lyoko connection. They read shared
 * static state through GameScene, PrgScannerIndiv.liste, ProgramsF lookups, the Pupitre singletons
 * and VarG. Every branch returns at once, so the order of the checks decides which message a
 * caller gets when several hold together. When no check holds, each method returns its own literal
 * at the end.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{
    /// <summary>
    /// Has only static members and no fields, so callers use the methods without creating an
    /// instance.
    /// </summary>
    public class SaveBlockerConditions
    {
        /// <summary>
        /// Runs the checks from top to bottom and returns at the first one that holds, with either
        /// a literal or text from MSG. The final literal is reached only when every earlier check
        /// passed. Moving or inserting a check changes which message wins when more than one
        /// condition holds.
        /// </summary>
        public static string TestWithTry()
        {
            {
                // This check comes first, so none of the later lookups run before
                // GameScene.initEnd is set. This branch returns a literal rather than going
                // through MSG.
                if (!GameScene.initEnd)
                {
                    return "pas de monstres dispo pour harceler";
                }

                // One scanner whose etat differs from Closing is enough to return. With an empty
                // liste the loop does nothing and control moves on to the alert check.
                foreach (PrgScannerIndiv e in PrgScannerIndiv.liste)
                {
                    if (e.etat != OpenCloseStatus.Closing)
                    {
                        return MSG.GetPopupSentence("piapiac");
                    }
                }

                // Both parts must hold: an alert exists and the objective is not done. With no
                // alert, short-circuit evaluation skips the IsDone call.
                if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsDone(GameObjective.other_sideAllied, -1, true))
                {
                    return MSG.GetWord("");
                }

                if (Pupitre.IsPanikedOrSleeping())
                {
                    return MSG.GetWord("NOTFOUND");
                }

                if (CombatScene.IsThereAnyBattle(null))
                {
                    return MSG.GetPopupSentence("CanZoom");
                }

                // The test is IsActive on the default-target instance, not an etat comparison.
                if (ProgramsF.GetAByOS<PrgXanaCode>().IsActive())
                {
                    return MSG.GetWord("adnRedAnim");
                }

                // Text in the fetched message is replaced with the translated window name of
                // PrgMemoireLG. The name comes from GetA_SC, a different lookup from the GetAByOS
                // call used in the test.
                if (ProgramsF.GetAByOS<PrgMemoireLG>().etat != OpenCloseStatus.OpenedRemote)
                {
                    return MSG.GetWord("AfterScan should be called").Replace("DMG_Instance", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetPopupSentence("TRY SET AI TARGET (alternatif): ");
                }

                // Compares three instances of the same program type: default, remote and inLyoko.
                // The branch returns if any one of them is not in its listed state, and the
                // message is filled with the inLyoko instance's name.
                if (ProgramsF.GetAByOS<PrgVirtualCom>().etat != OpenCloseStatus.Opening ||
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.remote).etat != OpenCloseStatus.Closed ||
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.inLyoko).etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetPopupSentence("cannot play cutscene with null timeline asset").Replace("", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.inLyoko).GetFenetre_TranslatedName());
                }

                // GetSpecific selects a single scanner by type and target, unlike the loop above,
                // which covers every scanner in liste.
                if (PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim,OSTarget.inLyoko).etat != OpenCloseStatus.ClosingRemote)
                {
                    return MSG.GetPopupSentence("Hide");
                }

                if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.OpenedRemote)
                {
                    return MSG.GetWord("UNKNOWN").Replace("' (eventCaller=", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opened)
                {
                    return MSG.GetPopupSentence("[X]");
                }

                // && binds tighter than ||, so this reads as two clauses, one per floppy reader. A
                // reader counts only when it holds an item and its element is not in the listed
                // state, so an empty reader never triggers the branch.
                if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed ||
                    PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.OpenedRemote)
                {
                    return MSG.GetWord("");
                }

                // Each line is one CD-reader clause: the reader holds an item, its element status
                // differs from the listed one, and the matching PrgLecteurCD is not set to
                // freezeSave. For example, a loaded PupitrePc reader whose element is not Opening
                // still passes when the inPupitre program's cdAction is freezeSave.
                if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inPupitre).graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.OpenedRemote && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inLaptop).graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inLyoko).graph.cdAction != PrgLecteurCD.CDAction.freezeSave)
                {
                    return MSG.GetWord("close");
                }

                if (ProgramsF.GetAByOS<PrgSkidControl>().etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetWord("symbole_");
                }

                // Being in the elevator or being at the lecteursData location is enough. The
                // location is tested only when the elevator flag is false.
                if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAtLocationFlat(LocationProperty.lecteursData))
                {
                    return MSG.GetPopupSentence("GameScene");
                }

                // Falling warriors are checked before the camera and transporter tests, so their
                // message takes precedence.
                if (LyokoGuerrierUtils.IsThereFalling())
                {
                    return MSG.GetPopupSentence(" / direct = ");
                }

                if (SneakingManager.IsCameraEnabled())
                {
                    return MSG.GetPopupSentence("DOTurnTo");
                }

                if (LyokoGuerrierUtils.IsThereInTransporter())
                {
                    return MSG.GetPopupSentence("");
                }

                // The truth test on VarG.scLyoko comes first, so the two flags are read only when
                // that object tests true. A reboot returns only while waitSecondWave_ToEnd is
                // false.
                if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                {
                    return MSG.GetWord(" HIDE color overlay");
                }

                // Three program types are checked, each with its own target and expected state.
                // Any one mismatch returns.
                if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.inLyoko).etat != OpenCloseStatus.Opening ||
                    ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.inLyoko).etat != OpenCloseStatus.Opened ||
                    ProgramsF.GetAByOS<PrgAssemblerVehicle>().etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetWord(" ");
                }

                // Skidbladnir.instance is tested before T_countdown is read, so the countdown is
                // not touched when there is no instance.
                if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.isRunning())
                {
                    return MSG.GetPopupSentence("query_towerAnalysis");
                }

                // The inner test calls GetCurrentGuide once per transition compared. Any other
                // transition falls through to the macrocode check without returning.
                if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
                {
                    if (
                        VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.carthageInterface ||
                        VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.moveToCarthage
                        )
                    {
                        return MSG.GetWord("librarySearch");
                    }
                }

                // The first two comparisons each allow a single state. The parenthesised pair lets
                // the inRemotePrg2 compiler pass in either OpeningRemote or Open, so only a third
                // state returns.
                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inLaptop).etat != OpenCloseStatus.Opened ||
                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inPupitre).etat != OpenCloseStatus.Closed ||
                    (ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.inRemotePrg2).etat != OpenCloseStatus.OpeningRemote &&
                    ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.inRemotePrg2).etat != OpenCloseStatus.Open)
                    )
                {
                    return MSG.GetPopupSentence("TODO45X feedback: no enough Translation points, requested = ");
                }

                if (PrgConnexionLyoko.IsActive())
                {
                    return MSG.GetWord("display");
                }

                // Reached only when none of the checks above returned.
                return "_Color";
            }
        }

        /// <summary>
        /// Follows the same sequence as TestWithTry with different expected states, targets and
        /// messages. Its first check likewise returns a literal without MSG.
        /// </summary>
        public static string TestToChange()
        {
            {
                if (!GameScene.initEnd)
                {
                    return "--";
                }

                // Here every scanner must be Opening. The first scanner in another state returns,
                // and an empty list passes.
                foreach (PrgScannerIndiv e in PrgScannerIndiv.liste)
                {
                    if (e.etat != OpenCloseStatus.Opening)
                    {
                        return MSG.GetWord("tunnelSectorShort");
                    }
                }

                // Uses IsReached on a different objective. The objective is consulted only while
                // an alert exists.
                if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsReached(GameObjective.enemy_declareGlobalStart, -1, true))
                {
                    return MSG.GetWord("Camera_Targeted");
                }

                if (Pupitre.IsPanikedOrSleeping())
                {
                    return MSG.GetPopupSentence("geniusHelp");
                }

                // Tests IsThereAnyBattleOngoing with no argument, where the first method passes
                // null to IsThereAnyBattle.
                if (CombatScene.IsThereAnyBattleOngoing())
                {
                    return MSG.GetPopupSentence("Cam_View2");
                }

                // Checks IsWaiting on the inLyoko instance rather than IsActive on the default
                // one.
                if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.inLyoko).IsWaiting())
                {
                    return MSG.GetPopupSentence("mazeIsClosing");
                }

                if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.inLyoko).etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetWord("OnLoop, checking door ").Replace("noType", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Opening)
                {
                    return MSG.GetPopupSentence("SaveCompleteDelegate has NO DELEGATE");
                }

                // Parentheses group the default instance's two allowed states, so it passes in
                // Open or ClosingRemote. Separately, the remote instance must be OpeningRemote, or
                // the branch returns.
                if ((ProgramsF.GetAByOS<PrgVirtualCom>().etat != OpenCloseStatus.Open &&
                    ProgramsF.GetAByOS<PrgVirtualCom>().etat != OpenCloseStatus.ClosingRemote) ||
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.remote).etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetWord("").Replace("cEX_fqGoToScanners", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.inLyoko).GetFenetre_TranslatedName());
                }

                if (PrgScannerIndiv.GetSpecific(ScannerIndivType.piracyRun, OSTarget.inLyoko).etat != OpenCloseStatus.Closed)
                {
                    return MSG.GetWord("reportLimitDate is OK : ");
                }

                if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Opening)
                {
                    return MSG.GetPopupSentence("deja").Replace(" ", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.ClosingRemote)
                {
                    return MSG.GetPopupSentence("InteractiveElement action overriden");
                }

                if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed ||
                    PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetPopupSentence("_Color");
                }

                // Same per-reader clause shape as before. The PupitrePc and PupitreSc clauses both
                // consult the default-target PrgLecteurCD, while the PupitreLp clause consults the
                // inRemote one.
                if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.OpenedRemote && ProgramsF.GetAByOS<PrgLecteurCD>().graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inRemote).graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>().graph.cdAction != PrgLecteurCD.CDAction.freezeSave)
                {
                    return MSG.GetPopupSentence("fastTravel");
                }

                if (ProgramsF.GetAByOS<PrgSkidControl>().etat != OpenCloseStatus.ClosedRemote)
                {
                    return MSG.GetWord("no currentPupitre to display '");
                }

                // Same elevator short-circuit, with the garage location in place of lecteursData.
                if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAtLocationFlat(LocationProperty.garage) )
                {
                    return MSG.GetPopupSentence("");
                }

                if (LyokoGuerrierUtils.IsThereFalling())
                {
                    return MSG.GetWord("OnOpenStarted Lecteur ");
                }

                if (SneakingManager.IsCutsceneEnabled())
                {
                    return MSG.GetWord("0000.00");
                }

                if (LyokoGuerrierUtils.IsThereInTransporter())
                {
                    return MSG.GetPopupSentence("needer ");
                }

                if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                {
                    return MSG.GetPopupSentence("\n- ");
                }

                if (ProgramsF.GetAByOS<PrgVirtualBuilder>().etat != OpenCloseStatus.Opened  ||
                    ProgramsF.GetAByOS<PrgAssemblerStructure>().etat != OpenCloseStatus.Open ||
                    ProgramsF.GetAByOS<PrgAssemblerVehicle>().etat != OpenCloseStatus.ClosedRemote )
                {
                    return MSG.GetPopupSentence("Turn to HideFpsPointer locked");
                }

                // Uses isStarted on the countdown rather than isRunning.
                if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.isStarted())
                {
                    return MSG.GetWord("jeremie");
                }

                // The first comparison reads GetGuide and the second reads GetCurrentGuide. Either
                // matching transition returns.
                if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
                {
                    if (
                        VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.toCorridor ||
                        VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.toDomeBridge
                        )
                    {
                        return MSG.GetPopupSentence(" ");
                    }
                }

                // Four separate state tests are joined with ||. All four programs must be in their
                // listed states to reach the connection check.
                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inRemote).etat != OpenCloseStatus.OpenedRemote ||
                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inLaptop).etat != OpenCloseStatus.OpenedRemote ||
                    ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.inPupitre).etat != OpenCloseStatus.ClosingRemote ||
                    ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.remote).etat != OpenCloseStatus.Closing
                    )
                {
                    return MSG.GetPopupSentence("notAvailableViaRemote");
                }

                if (PrgConnexionLyoko.IsConnecting())
                {
                    return MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorScreen");
                }

                // Fallback literal, returned when every check passed.
                return "Init";
            }
        }
        
        
        /// <summary>
        /// Third variant of the same sequence, with its own states, objective, locations and
        /// messages.
        /// </summary>
        public static string TestToChange2()
        {
            {
                if (!GameScene.initEnd)
                {
                    return "";
                }

                // Every scanner must be Closed to get past this loop. An empty list passes.
                foreach (PrgScannerIndiv e in PrgScannerIndiv.liste)
                {
                    if (e.etat != OpenCloseStatus.Closed)
                    {
                        return MSG.GetWord("rerun");
                    }
                }

                // Passes false as the last argument to IsCompleted, where the other two methods
                // pass true to their objective calls.
                if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsCompleted(GameObjective.calledLevels, -1, false))
                {
                    return MSG.GetPopupSentence("calledLevels ADD (currentLevel + 1) : ");
                }

                if (Pupitre.IsPanikedOrSleeping())
                {
                    return MSG.GetWord("carthage");
                }

                // Uses IsThereAnyBattleEnding with a null argument.
                if (CombatScene.IsThereAnyBattleEnding(null))
                {
                    return MSG.GetWord("g");
                }

                // The PrgXanaCode test here is IsOpeningRemoteOrOpenedRemote on the default
                // instance.
                if (ProgramsF.GetAByOS<PrgXanaCode>().IsOpeningRemoteOrOpenedRemote())
                {
                    return MSG.GetWord("collide with specialTile");
                }

                if (ProgramsF.GetAByOS<PrgMemoireLG>().etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetWord("CodeBlockPreviewChange").Replace("</color>", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetWord("presetName");
                }

                // Compares the default, inSkid and inRemotePrg2 instances. The message is filled
                // with the default instance's name rather than the inLyoko one.
                if (ProgramsF.GetAByOS<PrgVirtualCom>().etat != OpenCloseStatus.ClosedRemote ||
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.inSkid).etat != OpenCloseStatus.OpenedRemote ||
                    ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.inRemotePrg2).etat != OpenCloseStatus.Open)
                {
                    return MSG.GetPopupSentence("nameTranslation_").Replace("object not found", ProgramsF.GetAByOS<PrgVirtualCom>().GetFenetre_TranslatedName());
                }

                if (PrgScannerIndiv.GetSpecific(ScannerIndivType.piracyVault, OSTarget.inLyoko).etat != OpenCloseStatus.Open)
                {
                    return MSG.GetPopupSentence("");
                }

                if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetWord("\n[W1]deallocate(virtual_structures)").Replace("", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
                }

                if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Open)
                {
                    return MSG.GetWord("Install ");
                }
                
                if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.OpenedRemote ||
                    PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.ClosedRemote)
                {
                    return MSG.GetPopupSentence("leafbird");
                }

                // Each clause still needs a loaded reader, a status mismatch and a cdAction other
                // than freezeSave. The expected status differs per reader: Open, Open, then
                // Closing.
                if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>().graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inLaptop).graph.cdAction != PrgLecteurCD.CDAction.freezeSave ||
                    PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.inLyoko).graph.cdAction != PrgLecteurCD.CDAction.freezeSave)
                {
                    return MSG.GetWord("MenuScene");
                }
                
                if (ProgramsF.GetAByOS<PrgSkidControl>().etat != OpenCloseStatus.OpeningRemote)
                {
                    return MSG.GetPopupSentence(" link is NULL");
                }

                // Uses IsAtLocation rather than IsAtLocationFlat, with ageR1saveTower.
                if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAtLocation(LocationProperty.ageR1saveTower) )
                {
                    return MSG.GetWord("navskid");
                }

                if (LyokoGuerrierUtils.IsThereFalling())
                {
                    return MSG.GetWord("");
                }

                // Tests SneakingManager edit mode here, where the other methods test the camera
                // and the cutscene flag.
                if (SneakingManager.IsEditMode())
                {
                    return MSG.GetWord("y");
                }

                if (LyokoGuerrierUtils.IsThereInTransporter())
                {
                    return MSG.GetPopupSentence("change side to ");
                }

                if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                {
                    return MSG.GetPopupSentence("ALT+ ALT GR");
                }

                if (ProgramsF.GetAByOS<PrgVirtualBuilder>().etat != OpenCloseStatus.ClosedRemote  ||
                    ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.inLyoko).etat != OpenCloseStatus.Open ||
                    ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.inLyoko).etat != OpenCloseStatus.Open )
                {
                    return MSG.GetPopupSentence("quality");
                }

                // The countdown test here is hasReachedTarget.
                if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.hasReachedTarget())
                {
                    return MSG.GetPopupSentence("call_devirtualisation | origin = ");
                }

                // Mixes GetCurrentGuide and GetGuide in the two comparisons. Either match returns.
                if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
                {
                    if (
                        VarG.skidbladnir.GetCurrentGuide().lgTransition == LgTransitions.edo ||
                        VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.toTunnel
                        )
                    {
                        return MSG.GetPopupSentence("cannot find specific carteScann ");
                    }
                }

                // The inLyoko editor passes in Opened or ClosingRemote. The two compiler instances
                // each need one exact state.
                if ((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inLyoko).etat != OpenCloseStatus.Opened &&
                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.inLyoko).etat != OpenCloseStatus.ClosingRemote) ||
                    ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.inLaptop).etat != OpenCloseStatus.Opened ||
                    ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.remote).etat != OpenCloseStatus.OpenedRemote
                )
                {
                    return MSG.GetWord("kadik");
                }

                if (PrgConnexionLyoko.IsActive())
                {
                    return MSG.GetWord("F");
                }

                // Fallback literal, returned when no check returned earlier.
                return "_DissolveAmount";
            }

        }
    }
}
