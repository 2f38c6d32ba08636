/*
 * Each of the three static methods runs a fixed chain of checks over global game state and returns
 * a text for the first one that matches, or a literal result string when none do. The checks cover
 * scanner programs, mission alerts, consoles, combat, program windows, disk readers, player
 * location, transporters, the Lyoko supercomputer, the Skidbladnir and the macrocode tools. Order
 * decides the outcome: when several conditions hold at once, the earliest one in the chain picks
 * the text, so moving a block changes which message appears. The class keeps no fields and holds
 * nothing between calls, so every call re-reads static lists and singleton instances.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{
    /// <summary>
    /// Holds only static methods and no state, so it can be called from anywhere without creating
    /// an instance.
    /// </summary>
    public class SaveBlockerConditions
    {
        /// <summary>
        /// Walks its checks top to bottom and stops at the first hit, so later checks run only when
        /// every earlier one was false. Without a hit it falls through to the literal "open".
        /// </summary>
        public static string HigherCondition_UpdateColor_Open_InDungeon()
        {
            // Before scene initialisation finishes, returns a literal key at once, so none of the
            // instances or lists read below are touched while they may not be ready yet.
            if (!GameScene.initEnd)
                return "dd.MM.yyyy";

            // Returns on the first scanner in the static list whose state is anything but Closed.
            // An empty list lets the loop finish and go on to the next check.
            foreach (var prgScannerIndiv in PrgScannerIndiv.liste)
            {
                if (prgScannerIndiv.etat != OpenCloseStatus.Closed)
                    return MSG.GetSentence("properties");
            }

            // Both parts must hold: an alert has to exist and the objective must not count as
            // added to the current game. The -1 and true arguments are passed as they are.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.mod143thisMonsterIsSpecial_false, -1, true))
                return MSG.GetSentence("tour");

            // Reports any console that is still booting or shutting down. It comes before the
            // program checks because those programs run on the consoles.
            if (Pupitre.IsThereBootingOrShuttingDown())
                return MSG.GetPopupSentence("COLORVARIATION2_SUNSET");

            // A null argument is passed to the fight query instead of a specific opponent.
            if (CombatScene.IsThereFightWith(null))
                return MSG.GetSentence("ActiveSceneName");

            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.pupitrePc).hasMessages())
                return MSG.GetPopupSentence("meduse");

            // The text has a token replaced by the translated window name. That name comes from
            // the instance returned by GetA_SC, not from the pupitreLocal instance whose state is
            // tested.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing)
                return MSG.GetSentence("-\n-").Replace("BitmapContent/Spritesheet/carteJeuPortraitSEA", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());

            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Opening)
                return MSG.GetSentence("OnPupitreEvent ");

            // Three instances of the same program, on three targets, are each compared with a
            // different status. Any one mismatch is enough, and the message then names the
            // pupitreLocal instance's window.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closed ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.macrocodeEditeurStructure).etat != OpenCloseStatus.Open ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLp).etat != OpenCloseStatus.Opening)
                return MSG.GetSentence("TryForceDoor").Replace("Lancer detranslation ", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLocal).GetFenetre_TranslatedName());

            // Looks up one specific scanner by type and target. That scanner is also in the list
            // walked at the top of the method, but here it is compared again with Closed.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.pupitrePc).etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("");

            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("OnOpenCompleted ").Replace("hyperscan", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());

            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opening)
                return MSG.GetPopupSentence(" CALL DEVIRT | forceType = ");

            // Because && binds tighter than ||, this reads as two separate clauses, one per
            // console: a loaded floppy reader whose element status differs from the value given.
            // For example, PupitrePc holding an item with status Open meets the first clause,
            // since Open is not Closing.
            if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing ||
                PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
                return MSG.GetPopupSentence("_Interpolation");

            // Three clauses, one per console's CD reader. Each needs an item in the reader, a
            // status other than the one listed, and a nonzero cdAction on the PrgLecteurCD graph
            // for the named target. A zero cdAction clears that clause even when the reader is
            // loaded.
            if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitrePlongee).graph.cdAction != 0 ||
                PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Forced && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitreLp).graph.cdAction != 0 ||
                PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitreLocal).graph.cdAction != 0)
                return MSG.GetSentence("btnSkidLwDisappear");

            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closing)
                return MSG.GetPopupSentence("unsupported PupitreTypeAlert:  ");

            // Either flag is enough: the player being inside an elevator, or the location test for
            // the given property.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsOnTower(LocationProperty.sectorCityGarageElevator))
                return MSG.GetPopupSentence("[X]");

            if (LyokoGuerrierUtils.IsThereFalling())
                return MSG.GetPopupSentence("Towers that are going to be scanned = ");

            if (SneakingManager.IsEnterControlled())
                return MSG.GetSentence("MasterCodeIdle");

            if (LyokoGuerrierUtils.IsThereInTransporter())
                return MSG.GetSentence("");

            // The (bool) conversion is evaluated first, so isRebooting and waitSecondWave_ToEnd
            // are read only when it yields true. It matches during a reboot unless the second-wave
            // wait flag is set.
            if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                return MSG.GetPopupSentence("[C_ASIA]");

            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("_EmissionColor");

            // Short-circuit evaluation reads T_countdown only after Skidbladnir.instance converts
            // to true.
            if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.HasEnded())
                return MSG.GetSentence("openIdle");

            // The outer test gates the inner one. The guide's transition is compared only after
            // the instance check and IsMater both pass, and a transition other than the two listed
            // falls through to the next check.
            if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidAUTO_TurnToLyoko ||
                    VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidAUTO_WaitBeforeTurnToLyokoE)
                    return MSG.GetSentence("");
            }

            // Macrocode editor and compiler instances on four targets, each with its own expected
            // status. The first mismatch returns the text.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitreLp).etat != OpenCloseStatus.Closing ||
                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitrePlongee).etat != OpenCloseStatus.Closed ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closed ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.pupitreSc).etat != OpenCloseStatus.Forced)
                return MSG.GetSentence("<line-indent=29>recompfloor</line-indent>\n");
            // The last gate before the literal result. It checks downloads across all
            // PrgConnexionLyoko instances through a static query.
            if (PrgConnexionLyoko.IsAnyBeingDownloading())
                return MSG.GetPopupSentence("NULL CRD on creating monsters");

            // Reached only when every check above was false. It is a literal, not a MSG lookup, so
            // it stays the same in every language.
            return "open";
        }

        /// <summary>
        /// Same shape as the method above, but with its own queries, targets and expected statuses
        /// at several steps. Without a hit it ends in the literal "save".
        /// </summary>
        public static string HigherCondition_Save_InDungeon()
        {
            // Early literal return while the scene is not yet initialised, so the later checks
            // never read state that is still being built.
            if (!GameScene.initEnd)
                return "FdMcodeStructureIdle";

            // The first scanner not in state Closed stops the walk.
            foreach (var prgScannerIndiv in PrgScannerIndiv.liste)
            {
                if (prgScannerIndiv.etat != OpenCloseStatus.Closed)
                    return MSG.GetSentence("en-US");
            }

            // Here the objective test is IsRemoved with false as the last argument, unlike the
            // added-to-game test in the first method.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsRemoved(GameObjective.razScanGuard, -1, false))
                return MSG.GetPopupSentence("razGardien");

            if (Pupitre.IsThereBootingOrShuttingDown())
                return MSG.GetSentence("");

            // Asks whether a fight is being launched, not whether one exists, again with a null
            // argument.
            if (CombatScene.isLaunchingFight(null))
                return MSG.GetPopupSentence("feedlibrary");

            // Matches when the pupitrePc PrgXanaCode instance reports hasGivenDoublon.
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.pupitrePc).hasGivenDoublon())
                return MSG.GetSentence("yumishome");

            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closed)
                return MSG.GetPopupSentence("replikaMonsterSpot").Replace(" objectif: ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());

            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
                return MSG.GetSentence(" terrainSurvol shouldn't be static");

            // Any of the three PrgVirtualCom instances differing from its listed status triggers
            // the text. The inserted name is still taken from the pupitreLocal instance.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closing ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitrePlongee).etat != OpenCloseStatus.Opening ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLp).etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("accestours").Replace("shortcut7", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLocal).GetFenetre_TranslatedName());

            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.pupitreLocal).etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("Tint Color");

            // Only PrgHyperscan in state Open passes. Every other state, Closed included, returns
            // the text with the window name put in.
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Open)
                return MSG.GetPopupSentence("energizein").Replace("prion", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());

            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closing)
                return MSG.GetPopupSentence("game_restartPrologue");

            // Two per-console clauses joined by ||. Each needs a floppy loaded and an element
            // status other than the one given.
            if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening ||
                PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
                return MSG.GetSentence("mernumerique");

            // Each clause also requires a nonzero cdAction, read from the PrgLecteurCD instance
            // for the target named in that clause.
            if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitrePc).graph.cdAction != 0 ||
                PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitreSc).graph.cdAction != 0 ||
                PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitrePc).graph.cdAction != 0)
                return MSG.GetPopupSentence(")");

            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closed)
                return MSG.GetPopupSentence("woods");

            // The elevator flag or an inside-location test for the given property, either of which
            // blocks.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsInsideLocation(LocationProperty.sectorForest))
                return MSG.GetPopupSentence("razRG");

            if (LyokoGuerrierUtils.IsThereFalling())
                return MSG.GetPopupSentence("</color>");

            // Blocks while IsAstroSneaking is true.
            if (SneakingManager.IsAstroSneaking())
                return MSG.GetSentence("continent_");

            if (LyokoGuerrierUtils.IsThereInTransporter())
                return MSG.GetPopupSentence("legal");

            // The reboot check is guarded by the (bool) conversion of VarG.scLyoko, so the flags
            // are read only when it yields true.
            if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                return MSG.GetSentence("OperateDefcon ");

            // All three builder and assembler instances here are on pupitreLocal and each must be
            // Closing. Any other state returns the text.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing)
                return MSG.GetSentence("jumpPoint");

            // Blocks while the countdown is running, read only after the instance converts to
            // true.
            if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
                return MSG.GetSentence("Fireworks");

            // Uses GetVehicleGuide rather than GetGuide for both transition comparisons.
            if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                if (VarG.skidbladnir.GetVehicleGuide().lgTransition == LgTransitions.skidAUTO_ScanThenLyoko ||
                    VarG.skidbladnir.GetVehicleGuide().lgTransition == LgTransitions.skidAUTO_ScanThenPlonger)
                    return MSG.GetPopupSentence("exception_systemic1");
            }

            // Four macrocode instances, each with its own expected status. The || chain stops at
            // the first mismatch.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitreSc).etat != OpenCloseStatus.Opening ||
                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitreLp).etat != OpenCloseStatus.Closed ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.pupitreDecelerationM).etat != OpenCloseStatus.Closed ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.pupitreSc).etat != OpenCloseStatus.Closing)
                return MSG.GetSentence("[X]");

            // Uses IsAnyActing, a different PrgConnexionLyoko query from the download check in the
            // other two methods.
            if (PrgConnexionLyoko.IsAnyActing())
                return MSG.GetPopupSentence("SIM/ issue fixed on line ");

            // Returned only when no check above matched.
            return "save";
        }

        /// <summary>
        /// The third chain of checks, with its own objective query, console printing test, sneaking
        /// exit test and targets. Without a hit it ends in its literal string.
        /// </summary>
        public static string HigherCondition_loadProgram_InElevator()
        {
            // Returns a literal key before initialisation ends, like the other two methods.
            if (!GameScene.initEnd)
                return "navskidS";

            // Unlike the other two loops, this one passes only scanners in state Closing. A Closed
            // scanner already triggers the text.
            foreach (var prgScannerIndiv in PrgScannerIndiv.liste)
            {
                if (prgScannerIndiv.etat != OpenCloseStatus.Closing)
                    return MSG.GetSentence("convocation");
            }

            // The objective part uses IsAchieved. The message appears only while an alert exists
            // and that query returns false.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAchieved(GameObjective.mod72thisPlacementIsBad_true, -1, true))
                return MSG.GetSentence("#C2CBA0");

            // Replaces the boot and shutdown test used elsewhere with a check for pending console
            // printing.
            if (Pupitre.HasSomethingToPrint())
                return MSG.GetPopupSentence("clear");

            if (CombatScene.IsThereFightWith(null))
                return MSG.GetSentence("sps_superscan_");

            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.pupitrePc).hasSurpriseBonus())
                return MSG.GetSentence("");

            // The state is tested on the pupitrePc instance of PrgMemoireLG, but the name put in
            // comes from GetA_SC.
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.pupitrePc).etat != OpenCloseStatus.Opening)
                return MSG.GetSentence("ascenseurGarage_ToSecondary").Replace("AFFICHAGE REECHELLE TIMER REVELATION - valeur extraite : ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());

            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closing)
                return MSG.GetPopupSentence("head");

            // Two of the three instances must be Closing and the pupitreLp one Closed. The name
            // put in is from the pupitrePc instance.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closing ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLsdC).etat != OpenCloseStatus.Closing ||
                ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitreLp).etat != OpenCloseStatus.Closed)
                return MSG.GetPopupSentence("noFarClip").Replace(" taux actuel : ", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.pupitrePc).GetFenetre_TranslatedName());

            // This scanner passes only in state Open.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanHoverPassengerScan, OSTarget.pupitrePc).etat != OpenCloseStatus.Open)
                return MSG.GetSentence("01");

            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Open)
                return MSG.GetPopupSentence("</size>").Replace("AmbianceManager", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());

            // Only the Forced state of PrgTransition lets the chain continue.
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Forced)
                return MSG.GetPopupSentence("Flee failed");

            if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed ||
                PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
                return MSG.GetSentence("AudioManager.FixedUpdate");

            // As in the other methods, each clause needs a loaded CD, a non-matching element
            // status and a nonzero cdAction. The cdAction targets here include
            // macrocompilerStructure.
            if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Forced && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.macrocompilerStructure).graph.cdAction != 0 ||
                PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitrePlongee).graph.cdAction != 0 ||
                PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.pupitrePc).graph.cdAction != 0)
                return MSG.GetSentence("none");

            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closing)
                return MSG.GetPopupSentence(" (");

            // Here the location part is a nearness test rather than an inside-location test.
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsNearLocation(LocationProperty.architectureArea))
                return MSG.GetSentence("");

            if (LyokoGuerrierUtils.IsThereFalling())
                return MSG.GetSentence("Damaged");

            // Blocks while IsExitControlled is true.
            if (SneakingManager.IsExitControlled())
                return MSG.GetSentence("incorrectValue");

            if (LyokoGuerrierUtils.IsThereInTransporter())
                return MSG.GetSentence("ExitRecon Zone");

            if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
                return MSG.GetSentence("TowerUnivID");

            // Builder and assembler instances on mixed targets, each with its own expected status.
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.pupitrePc).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.pupitreLocal).etat != OpenCloseStatus.Closed)
                return MSG.GetSentence("Fx_NavskidAppear_Prefab");

            // Blocks while the countdown reports IsWaiting, read only after the instance converts
            // to true.
            if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsWaiting())
                return MSG.GetPopupSentence("passage");

            if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
            {
                // Mixes GetVehicleGuide and GetGuide, one per compared transition, and either
                // match returns the text.
                if (VarG.skidbladnir.GetVehicleGuide().lgTransition == LgTransitions.skidAUTO_LoopTurnToLyoko ||
                    VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidAUTO_ChangeIrisOwner)
                    return MSG.GetSentence("cd_");
            }

            // Four macrocode instances on this method's own targets. The first whose state differs
            // from its listed status returns the popup text.
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitreDecelerationM).etat != OpenCloseStatus.Closing ||
                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.pupitreLp).etat != OpenCloseStatus.Opening ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.pupitreLsdC).etat != OpenCloseStatus.Opening ||
                ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.macrocompilerStructure).etat != OpenCloseStatus.Closed)
                return MSG.GetPopupSentence("MoveFenetre ");

            // Same download query as in the first method, placed last before the literal result.
            if (PrgConnexionLyoko.IsAnyBeingDownloading())
                return MSG.GetPopupSentence("noAnswerAelita");

            // The literal returned when every check above was false. It does not go through MSG.
            return "berrypecker";
        }
    }
}
