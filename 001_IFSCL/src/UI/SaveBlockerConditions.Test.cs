using UnityEngine;
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

/// <summary>
/// Static script that checks if the save is possible, and update popups message to indicate the reason why we cannot save.
/// </summary>
namespace IFSCL.UI
{
    public partial class SaveBlockerConditions
    {
        /// <summary>
        /// Returns the first blocking reason found, so check order decides which message the player
        /// sees when several conditions hold at once. An empty string is the only value that means
        /// saving is allowed; callers must compare against it rather than test for null.
        /// </summary>
        public static string Test() //returns string saying why it's impossible. If "" then it's possible
        {
            // Checked first because every later check reads scene objects and program instances
            // that are only set up once initialisation has finished.
            if (GameScene.initEnd == false) { return "GameScene not Init end"; }//just to be sure: we cannot save if loading isn't completed.
            foreach (var scanIndiv in PrgScannerIndiv.liste)
            {
                if (scanIndiv.etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileScannerIndivOpen"); //check if indiv scanner closed
            }
            // Alerts block saving unless the unlockSaveWhileAlert objective was added to this
            // game, so the same alert state can give different results between games.
            if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.unlockSaveWhileAlert, -1)) return MSG.GetPopupSentence("cannotSaveWhileAlertsLeft");
            if (Pupitre.IsThereBootingOrShuttingDown()) return MSG.GetPopupSentence("cannotSaveWhileBootShutdown"); //check if pupitres are booting
            if (CombatScene.IsThereAnyBattleOngoing()) return MSG.GetPopupSentence("cannotSaveWhileBattle"); //check if it's in a battle scene
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack()) return MSG.GetPopupSentence("cannotSaveWhileTowerActivating"); //don't save while tower is activating
            if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileProgramXOpen").Replace("[X]", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileFenlerenOpen"); //don't save while elevator scan active
            // The virtual com program is checked on all three OS targets, but the name put into
            // the message always comes from the mainOS instance.
            if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LP).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileProgramXOpen").Replace("[X]", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).GetFenetre_TranslatedName());
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.SC).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileScannerIndivOpen"); //Scan Multi Agent
            if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileProgramXOpen").Replace("[X]", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
            if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileLinkOpen");//don't save while link open
            // An inserted floppy only blocks while its drive is not fully Open, so an ejected-open
            // drive holding a disc still allows saving.
            if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)
                || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open)) { return MSG.GetPopupSentence("cannotSaveWhileFdUsed"); }//skip save if fd is inserted and not in open state
            // Each CD drive is paired with the PrgLecteurCD of a different OS target (Pc with SC,
            // Lp with LP, Sc with mainOS); a disc blocks only when the drive is not Open and that
            // program reports a cdAction other than none.
            if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.cdAction != CdAction.none)
                || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.cdAction != CdAction.none)
                || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.cdAction != CdAction.none))
            { return MSG.GetPopupSentence("cannotSaveWhileCdProgramUsed"); }//skip save if cd is inserted and not in open state
            if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).etat != OpenCloseStatus.Closed) return MSG.GetPopupSentence("cannotSaveWhileSkidControlOpen");
            if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThere_InLocation(LocationProperty.opened_in_polyArea_skidElevator)) { return MSG.GetPopupSentence("cannotSaveInsideElevator"); } //don't save if player in elevator
            if (LyokoGuerrierUtils.IsThereFalling()) return MSG.GetPopupSentence("cannotSaveWhileLwFalling");
            if (SneakingManager.IsSneaking()) return MSG.GetPopupSentence("cannotSaveWhileSneaking");
            if (LyokoGuerrierUtils.IsThereInTransporter()) { return MSG.GetPopupSentence("cannotSaveWhileLwInTransporter"); }//don't save if player in transport
            // A reboot only blocks while the second wave is not being awaited; once
            // waitSecondWave_ToEnd is set, saving is allowed again.
            if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) { return MSG.GetPopupSentence("cannotSaveWhileReboot"); }//don't allow save during XANAcombat scLyoko
            if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.SC).etat != OpenCloseStatus.Closed //Check if builder closed
                || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC).etat != OpenCloseStatus.Closed //Check if Assembler Structure Closed
                || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).etat != OpenCloseStatus.Closed) //Check if Assembler Vehicle Closed
                { return MSG.GetPopupSentence("cannotSaveWhileVbuild"); }
            // Reuses the builder message because this countdown belongs to the vehicle assembly.
            if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning()) { return MSG.GetPopupSentence("cannotSaveWhileVbuild"); } //AssemblerVehicle countdown
            // The Skidbladnir instance is tested before VarG.skidbladnir is used, so the tunnel
            // check is skipped when none exists.
            if (Skidbladnir.instance && VarG.skidbladnir.IsMater()) {
                if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidEnteringTunnel || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidEnteringPassage) { return MSG.GetPopupSentence("cannotSaveWhileSkidEntersTunnel"); }//Skid aspira in tunnel
            }
            // Editor and compiler are checked on the consoles that have them (ProgramsFLister: PC_J and LP).
            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_J).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.LP).etat != OpenCloseStatus.Closed//Check if Macrocrode Editor and compil are closed 
                || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.PC_J).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.LP).etat != OpenCloseStatus.Closed)
            { return MSG.GetPopupSentence("cannotSaveWhileMacroEdit"); }
            if (PrgConnexionLyoko.IsAnyActing()) { return MSG.GetPopupSentence("cannotSaveWhileConnecting"); }
            return ""; //means allow save.
        }
    }
}
