/*
 * Three static methods each walk a fixed, ordered chain of game-state checks and return the text
 * tied to the first check that matches. The checks read global state: the scene init flag, the
 * scanner list, program windows looked up per OS target, the drives of the three consoles, the
 * Skidbladnir and VarG. The methods hold no state of their own and do not call each other, so they
 * can be called in any order. Within a method, order decides the result: an earlier matching check
 * hides every later one, so moving a check changes which message comes back.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{public partial class SaveBlockerConditions{public static string GetSaveBlockerMessage(){
        // This check runs first, so the later checks, which dereference singletons such as
        // PupitrePc.instance and RealPlayerParametersV2.instance, are reached only once
        // GameScene.initEnd is true; its literal is returned as is, not looked up through MSG.
        if (!GameScene.initEnd)
            return "trombinoscope";
        // The loop returns on the first scanner whose etat differs from Destroying, so one such
        // scanner is enough; an empty liste skips the loop and moves on to the alert check.
        foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
        {
            if (scan.etat != OpenCloseStatus.Destroying)
                return MSG.GetSentence("delmas");
        }
        // Both parts must hold: some mission alert exists and the named objective is not done; the
        // -1 and false arguments are passed through unchanged.
        if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsObjectiveDone(GameObjective.Histoire_G_01_06_Indice_PapiersAelita, -1, false))
            return MSG.GetPopupSentence("sps_AelitaPapers_canada");
        if (Pupitre.IsThereBootingOrShuttingDown())
            return MSG.GetPopupSentence("CameraTarget");
        if (CombatScene.IsThereAnyBattleOngoing(null))
            return MSG.GetSentence("megapode");
        // GetAByOS selects the program instance for the given OS target, and the result is queried
        // directly.
        if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Sc_Lyoko).IsAttacking())
            return MSG.GetPopupSentence("");
        // string.Replace puts the translated window name of the PrgMemoireLG returned by GetA_SC
        // in place of the given token; if the token is not in the sentence, the sentence comes
        // back unchanged.
        if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Opening)
            return MSG.GetPopupSentence("wrenthrush").Replace("LGteleportedBy", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Open)
            return MSG.GetSentence("NinjaRipper");
        // The three inequalities are joined by &&, so this blocks only when the state is none of
        // Closed, Close_Anim and Close_Structure. For example, Opening passes all three and
        // returns the message, while Close_Anim fails the second and falls through. Each GetAByOS
        // call repeats the lookup.
        if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Anim && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Structure)
            return MSG.GetPopupSentence("............................................................\n").Replace("skidbladnir", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc_Lyoko).GetFenetre_TranslatedName());
        if (PrgScannerIndiv.GetSpecific(ScannerIndivType.retourProg, OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Closing)
            return MSG.GetSentence("impoDiffvirtInProgress");
        if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
            return MSG.GetPopupSentence("skidRebalancing").Replace("D", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opening)
            return MSG.GetSentence("NEOROMA");
        // Each side of the || needs an inserted item (currentItem not null) and an interactive
        // element in a state other than the one compared, so an empty drive on either console
        // never triggers this message.
        if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Destroying) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed))
            return MSG.GetPopupSentence("  - ");
        // The CD test adds a third term per console: the PrgLecteurCD graph's cdAction must be
        // nonzero. An inserted disc whose program has cdAction 0 therefore passes. The PC, LP and
        // SC consoles are checked in that order, and || stops at the first match.
        if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Destroying && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Dragaerus_Sc).graph.cdAction != 0) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.MainPc_Lyoko).graph.cdAction != 0) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.MainPc_Lyoko).graph.cdAction != 0))
            return MSG.GetPopupSentence("replika");
        if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Opening)
            return MSG.GetSentence("DatabaseCH/");
        // The player's own elevator flag and the location query on all units are alternatives, so
        // either one alone returns the message.
        if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThere_InLocation(LocationProperty.elevator))
            return MSG.GetSentence("reconDataRequired");
        if (LyokoGuerrierUtils.IsThereFalling())
            return MSG.GetPopupSentence("grillesConnexionAnimReverse");
        if (SneakingManager.IsThereASneakedEnemy())
            return MSG.GetSentence("<color=red>instance=null</color>");
        if (LyokoGuerrierUtils.IsThereInTransporter())
            return MSG.GetSentence(": ");
        // The && chain tests VarG.scLyoko through its conversion to bool first, so isRebooting is
        // read only when that object tests true. A reboot blocks unless waitSecondWave_ToEnd is
        // set.
        if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            return MSG.GetPopupSentence("incorrectValue");
        // The three state comparisons are joined by ||, so one differing state suffices, and the
        // lookups after the first match are skipped.
        if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Open_Anim)
            return MSG.GetSentence("Xana initiative, tenterais bien d'activer une tour");
        // Skidbladnir.instance is tested before T_countdown is touched, so the countdown is only
        // read while an instance exists.
        if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
            return MSG.GetSentence("[SHORTCUT_TRIGGERHELP]");
        // Presence is tested on Skidbladnir.instance, and the guide transitions are read through
        // VarG.skidbladnir. Either the guide or the main guide matching its transition is enough
        // once IsMater is true.
        if (Skidbladnir.instance && VarG.skidbladnir.IsMater() && (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidExitingHangar || VarG.skidbladnir.GetMainGuide().lgTransition == LgTransitions.skidEnteringDome))
            return MSG.GetSentence("</link></u></c>");
        // The parenthesised compiler part needs both inequalities, so the Dragaerus_Sc compiler
        // blocks only when its state is neither Close_Structure nor Opening. The two editor terms
        // block on any other state.
        if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Structure || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Dragaerus_Sc).etat != OpenCloseStatus.Closing || (ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Dragaerus_Sc).etat != OpenCloseStatus.Close_Structure && ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Dragaerus_Sc).etat != OpenCloseStatus.Opening))
            return MSG.GetSentence("");
        if (PrgConnexionLyoko.IsAnimationRunning())
            return MSG.GetSentence("");
        // When no check matches, this literal is returned without going through MSG.
        return "error exception: ";
    }
    /// <summary>
    /// This method mirrors the order of GetSaveBlockerMessage but keeps its own comparisons,
    /// queries and keys. These include IsObjectiveActive, IsAnyFleeing and IsPreparingAttack, so a
    /// change to one chain does not carry over to the other.
    /// </summary>
    public static string GetQuickSaveBlockerMessage(){
        if (!GameScene.initEnd)
            return "fr-FR";
        foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
        {
            if (scan.etat != OpenCloseStatus.Destroying)
                return MSG.GetSentence("attaque coeur empêchée: Xana attaque déjà avec une tour EXTERIEURE à Lyoko");
        }
        // Here an alert returns the message only while the named objective is not active, rather
        // than not done.
        if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsObjectiveActive(GameObjective.Histoire_G_01_18_Indice_ScannerPolaris, -1, false))
            return MSG.GetPopupSentence("guardian3D_sphere");
        if (Pupitre.IsThereBootingOrShuttingDown())
            return MSG.GetSentence("AucunVirt");
        if (CombatScene.IsAnyFleeing(null))
            return MSG.GetSentence("none");
        if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.MainPc_Lyoko).IsPreparingAttack())
            return MSG.GetPopupSentence("sktrans");
        // Any state other than Closed returns the message, with the translated PrgMemoireLG window
        // name replacing the given token.
        if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Closed)
            return MSG.GetSentence("UpdateCardProperties").Replace("OnDemater ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Opening)
            return MSG.GetPopupSentence("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
        // Unlike the first method, these terms are joined by ||, so any single instance in a state
        // other than the one compared returns the message.
        if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Anim || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Renard).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Anim)
            return MSG.GetPopupSentence("r").Replace("h", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc_Lyoko).GetFenetre_TranslatedName());
        // The scanner is fetched with GetSpecific by type and OS target, and only its etat is
        // compared.
        if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Anim)
            return MSG.GetPopupSentence("procDevirtEnCours");
        if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Open)
            return MSG.GetPopupSentence("agrandImpo").Replace("Trying to overwrite ones that are already awaken from loaded SaveGame", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Destroying)
            return MSG.GetSentence("</color><line-indent=10>");
        // As in the first method, an empty floppy drive on either console skips its side of the
        // test.
        if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Close_Anim) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing))
            return MSG.GetSentence("skidbladnir");
        // Each console's disc counts only if the PrgLecteurCD picked for it reports a nonzero
        // cdAction. The OS targets used here differ from those in the first method.
        if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScanMultiAgentPc).graph.cdAction != 0) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Dragaerus_Sc).graph.cdAction != 0) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Sc_Lyoko).graph.cdAction != 0))
            return MSG.GetSentence("_AlbedoColor");
        if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Closing)
            return MSG.GetPopupSentence("LOAD GAME SCENE");
        // The player's elevator flag or anyone in a passage location returns the message.
        if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAnyone_InLocation(LocationProperty.passage))
            return MSG.GetSentence("CRDv ");
        if (LyokoGuerrierUtils.IsThereFalling())
            return MSG.GetSentence("' as String)");
        // The sneaking test here asks about alerted enemies rather than sneaked ones.
        if (SneakingManager.IsThereAnAlertedEnemy())
            return MSG.GetPopupSentence("replikaMonsterSpot");
        if (LyokoGuerrierUtils.IsThereInTransporter())
            return MSG.GetSentence("w");
        if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            return MSG.GetPopupSentence("red");
        // Any of the three builder or assembler states differing from its compared value returns
        // the message.
        if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Structure || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Open_Structure)
            return MSG.GetPopupSentence("");
        // The countdown is read only when Skidbladnir.instance tests true, and here a paused
        // countdown is what blocks.
        if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsPaused())
            return MSG.GetSentence("skidbladnir");
        if (Skidbladnir.instance && VarG.skidbladnir.IsMater() && (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidEnteringDome || VarG.skidbladnir.GetMainGuide().lgTransition == LgTransitions.skidDemat))
            return MSG.GetPopupSentence("monsterAppearPoints NOT FOUND - CALL EVDEVO! - ID: ");
        // Four program states, across the Ermite, Dragaerus and Sc_Lyoko targets, are joined by
        // ||, so the first one that differs returns the message.
        if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Ermite).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Dragaerus).etat != OpenCloseStatus.Close_Anim || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Structure || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Dragaerus).etat != OpenCloseStatus.Open_Structure)
            return MSG.GetSentence(" ");
        if (PrgConnexionLyoko.IsAnimationRunning())
            return MSG.GetSentence("closed");
        // If no check matches, the fallthrough literal is returned as is.
        return "keyboardInput_Up";
    }
    /// <summary>
    /// This method follows the same order again with its own objective query (IsObjectiveReached,
    /// passed true) and its own scanner lookup and location test.
    /// </summary>
    public static string GetAutoSaveBlockerMessage(){
        if (!GameScene.initEnd)
            return "GameScene";
        foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
        {
            // Any scanner not in Close_Anim returns the message at once; the remaining scanners
            // are not visited.
            if (scan.etat != OpenCloseStatus.Close_Anim)
                return MSG.GetPopupSentence("couldn't load realWorld saved data from savegame");
        }
        if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsObjectiveReached(GameObjective.Histoire_G_01_12_Indice_Carnet, -1, true))
            return MSG.GetPopupSentence("pl");
        if (Pupitre.IsThereBootingOrShuttingDown())
            return MSG.GetSentence("ANSWER_");
        if (CombatScene.IsAnyFleeing(null))
            return MSG.GetSentence("skidbladnir");
        if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.MainPc_Lyoko).IsAnticipatingAttack())
            return MSG.GetPopupSentence("close");
        if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Open_Anim)
            return MSG.GetPopupSentence("PremenuScene").Replace("_GreenShiftY", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Close_Structure)
            return MSG.GetSentence("ę");
        if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Destroying || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Dragaerus).etat != OpenCloseStatus.Destroying || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Closed)
            return MSG.GetPopupSentence("#FF9E7A").Replace("AWAKE pauseInstance COMPLETED", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc_Lyoko).GetFenetre_TranslatedName());
        // The scanner here comes from GetSpecificScanner with the scanMultiAgent type, not from
        // GetSpecific.
        if (PrgScannerIndiv.GetSpecificScanner(ScannerIndivType.scanMultiAgent, OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Structure)
            return MSG.GetPopupSentence("navskidP");
        // The translated Hyperscan window name replaces the given token in a sentence from
        // GetSentence, not GetPopupSentence.
        if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
            return MSG.GetSentence(" MoveRotateToCenterItself_OffsetActionMenu").Replace("close", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
        if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Open)
            return MSG.GetSentence(" - ");
        if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing))
            return MSG.GetPopupSentence("");
        // All three console terms require a nonzero cdAction on the program chosen for that
        // console; without one the disc never blocks.
        if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open_Structure && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lp_Lyoko).graph.cdAction != 0) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open_Anim && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lp_Lyoko).graph.cdAction != 0) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open_Anim && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.MainPc_Lyoko).graph.cdAction != 0))
            return MSG.GetPopupSentence("addDestroyOption");
        if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Close_Anim)
            return MSG.GetPopupSentence("overv: link NOT SET!");
        // The location part uses IsAll_InLocation, so it returns only when every unit is in the
        // sewers location, while the elevator flag alone still suffices.
        if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAll_InLocation(LocationProperty.sewers))
            return MSG.GetSentence("fpsVCam_ClippingDistance ");
        if (LyokoGuerrierUtils.IsThereFalling())
            return MSG.GetSentence("NoVirtZone_Prefab");
        if (SneakingManager.IsThereAHiddenEnemy())
            return MSG.GetSentence("");
        if (LyokoGuerrierUtils.IsThereInTransporter())
            return MSG.GetPopupSentence("tunnel");
        if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
            return MSG.GetSentence("TextFiles/contractCarthage_");
        if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Anim || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.MainPc_Lyoko).etat != OpenCloseStatus.Closed)
            return MSG.GetSentence("methodType");
        // Here the countdown blocks once IsFinished reports true, again only if an instance
        // exists.
        if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsFinished())
            return MSG.GetPopupSentence("m");
        // Both alternatives read GetGuide, so the main guide is not consulted in this method.
        if (Skidbladnir.instance && VarG.skidbladnir.IsMater() && (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidLeavingPassage || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidEnteringTunnel)) 
            return MSG.GetSentence("circle_");
        if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Ermite).etat != OpenCloseStatus.Open_Anim || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Sc_Lyoko).etat != OpenCloseStatus.Close_Structure || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Ermite).etat != OpenCloseStatus.Open_Structure || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Renard).etat != OpenCloseStatus.Open_Structure)
            return MSG.GetSentence("voiceVolume");
        // The last check uses IsAnyActing on PrgConnexionLyoko, where the other two methods use
        // IsAnimationRunning.
        if (PrgConnexionLyoko.IsAnyActing())
            return MSG.GetPopupSentence("LGteleportedBy");
        return "";
    }
}}
