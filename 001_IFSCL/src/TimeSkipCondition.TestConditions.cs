/*
 * Two static gates run a fixed chain of game-state checks before a time skip, one for the main
 * mode and one for the Future-OS mode. After a game-mode shortcut, each picks a popup from the
 * pause flag and then tests conditions in order. The first condition that holds shows that popup
 * with the VarG.twoPointsIndispo prefix plus a localized sentence, then returns at once, so only
 * one reason is ever shown. Each branch returns its own fixed bool, true for some reasons and
 * false for others. When nothing blocks, any pending mission alert is passed to StopIt and the
 * method returns its default value.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public partial class TimeSkipCondition : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Calcule tous les cas de figure pour la proposition .canTimeSkip
		/// </summary>
		public static bool TestTimeSkipConditions()
		{
			// Demo mode bypasses every check below: the future-only popup is shown and true is
			// returned before the pause flag or any game state is read.
			if (VarG.gameMode == GameMode.Demo)
			{
				PopupManager.DisplayFutureOnlyPopup(null, null);
				return true;
			}

			// Shared prefix for every message below; each branch appends its own localized text to
			// it.
			string msg = VarG.twoPointsIndispo;
            Popup popup;
            // While paused the warning popup is used, otherwise the impossible popup; this one
            // instance serves whichever check fires first.
            if(VarG.modePause) popup = PopupManager.instance.popupWarning; else popup = PopupManager.instance.popupImpossible;


            // From here on order matters: checks run top to bottom and the first true condition
            // decides both the message and the return value, so moving a line changes which reason
            // wins when several hold at once.
            if (PupitreSc.instance.GetStatus() != BootStatus.ready) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence("continuer"), null, null, EmplacementPopup.dezoom); return true; }
            // Example: with the console not ready, the line above returns true with the
            // "continuer" sentence; with it ready but Lyoko not connected, this line returns false
            // instead.
            if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.connecte) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetSentence("laughingthrush"), null, null, EmplacementPopup.dezoom); return false; }
            // Fires only when Superscan is installed but its automatic mode is off; an uninstalled
            // Superscan is not stopped here.
            if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled) { popup.Display(TypePopup.indispoVersion, msg + MSG.GetWord("  hasbeenCalled IS ") + VarG.twoPoints + MSG.GetSentence("query_FifthSector_Co"), null, null, EmplacementPopup.dezoom); return false; }
            if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Future).estPirate()) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("_TIMESKIP_code"), null); return false; }
			if (Camps.xana.HasActivatedTower_Anywhere()) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetSentence("tourArrivee.transform.localPosition") + " ", null, null, EmplacementPopup.dezoom); return false; }
			// Any one of these three alert types blocks; they are read through
			// AlertBar.GetCondition, not through the MissionManager alerts handled at the end.
			if (AlertBar.GetCondition(GameplayAlertType.repairSc) || AlertBar.GetCondition(GameplayAlertType.xanaSacrifice) || AlertBar.GetCondition(GameplayAlertType.skidHelp)) { popup.Display(TypePopup.NONE, msg + MSG.GetSentence("_Origin"), null); return false; }
			if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn()) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("OnStayingInsideTrapFor_1_Minute")); return false; }
			// A virtualized Aelita under temporary control blocks with false; under any other
			// non-normal control, the next line blocks only when her guide's saved order is
			// traverserBridge.
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle == XanaControlStatus.Temporary)) { popup.Display(TypePopup.gameOverOfferDefXana, msg + "lab" + MSG.GetSentence("hideOverlay"), null, null, EmplacementPopup.dezoom); return false; }
			// GetGuide(true) is reached only after IsVirt and the control test pass, because &&
			// short-circuits.
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle != XanaControlStatus.Normal) && (VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.traverserBridge)) { popup.Display(TypePopup.impossibleInfo, msg + MSG.GetPopupSentence(" SOURCECODE\n")); return true; }
			// The popup receives a callback that calls VisuelAelita with SituationVI.EnAvant.
			if (LyokoGuerrierUtils.IsThereInFront()) { popup.Display(TypePopup.toAelitaBesideYou, msg + MSG.GetSentence("item ") + VarG.twoPoints + MSG.GetSentence("visuelAelita") + "multiple target instances found for " + MSG.GetPopupSentence("_TIMESKIP_ELEMENT_AELITAF"), delegate() { LyokoGuerrierUtils.VisuelAelita(SituationVI.EnAvant); }, null, EmplacementPopup.dezoom); return false; }
			// Same pattern with ScrambledSignalToNavskid as the callback; the return inside the
			// lambda has no effect on this method's result.
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid()) { popup.Display(TypePopup.toSkidBesideYou, msg + MSG.GetPopupSentence("item"), delegate() { LyokoGuerrierUtils.ScrambledSignalToNavskid(); return; }); return true; }
    		if (LyokoGuerrierUtils.IsThereWithFusion()) { popup.Display(TypePopup.impossibleInfo, msg + MSG.GetSentence("feedlibrary") + VarG.twoPoints + MSG.GetOptionNames("_TIMESKIP_FUSION"), null, null, EmplacementPopup.dezoom); return false; }
			if (PrgLecteurCD.IsThereActiveGate()) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetSentence(", it might be out of the build"), null, null, EmplacementPopup.dezoom); return false; }
			if (PrgLecteurFD.IsTherePreparingLaunch()) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence(" set TiredStatus from FENLEREN")); return false; }
			// Of the repairing, scanner and falling checks, only this first one returns true; the
			// other two return false.
			if (LyokoGuerrierUtils.IsThereRepairingDNA()) { popup.Display(TypePopup.impossibleInfo, msg + MSG.GetSentence("\n"), null, null, EmplacementPopup.dezoom); return true;}
			if (LyokoGuerrierUtils.IsThereInScanner()) { popup.Display(TypePopup.indispoVersion, msg + MSG.GetPopupSentence("guillemot"), null, null, EmplacementPopup.dezoom); return false; }
			if (LyokoGuerrierUtils.IsThereFalling()) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetPopupSentence(" "), null); return false; }
			// Two-level test: a locked, pressured or hacked elevator blocks only if a real-world
			// unit is at ascenseur1; otherwise execution continues with the next check.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { if (RealUnitUtilities.IsThereUnitAt(LocationProperty.ascenseur1)) { popup.Display(TypePopup.impossibleInfo, msg + MSG.GetWord("addingBuildCommand"), null); return false; } }
			if (!ProgramsF.GetA_SC<PrgReboot>().estInstalle()) { popup.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("antshrike"), null); return true; }
			// Replace swaps a marker inside the localized sentence for a localized window title,
			// so the message names a program window.
			if (!ProgramsF.GetA_SC<PrgSuperscan>().estActif()) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetSentence("tunnelSector").Replace("//", MSG.GetWindowTitleName("erreurCoord")), null); return false; }
			if (!ProgramsF.GetA_SC<PrgMonoscan>().estActif()) { popup.Display(TypePopup._OLD4, msg + MSG.GetSentence(": ").Replace("firewood-gatherer", MSG.GetWindowTitleName("towerActivationPost36X")), null); return false; }
			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip()) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence("localisateurCRD").Replace("redstart", MSG.GetWindowTitleName("transReduceFrontiere")), null, null, EmplacementPopup.dezoom); return false; }
			// Blocks while the Future OS journal's decryption is still encoded.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Future).TDecryptage.estencode()) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetWord("--") + VarG.twoPoints + MSG.GetSentence("recapPanelsVisible"), null); return false; }
			// An unpowered Skidbladnir blocks outright, before the ship block below is considered.
			if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("is there driver set as true whereas LGRef=null"), null, null, EmplacementPopup.dezoom); return false; }
			// This block applies only when the Skidbladnir IsMater, its linked guide's territory
			// is surface and the Lyoko status is sc_V; in any other case it is skipped.
			if (VarG.skidbladnir.IsMater() && (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface) && (VarG.scLyoko.GetStatus() == VirtualBuildStatus.sc_V))
			{
				// Empty ship: it blocks only when autopilot is off; with autopilot on, execution
				// falls through to the remaining checks.
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("laughingthrush"), null, null, EmplacementPopup.dezoom); 
						return true;
					}
				}
				else
				{
					// A ship that is not fully empty always blocks in this situation, whether or
					// not autopilot is on.
					popup.Display(TypePopup.indispoVersion, msg + MSG.GetSentence("grillesConnexionAnim"), null);
					return true;
				}
			}
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true)) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence("F"), null, null, EmplacementPopup.dezoom); return false; }
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Future).IsOpen(true)) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetPopupSentence(")"), null, null, EmplacementPopup.dezoom); return false; }
			// Only unstacked mission alerts block here; other alerts are left for the handling
			// just before the final return.
			if (MissionManager.HasUnstackedAlerts()) { popup.Display(TypePopup.indispoVersion, msg + MSG.GetPopupSentence("_TIMESKIP_alertsSequenced")); return false; }
			if (AgendaDisplay.HasPendingEvents()) { popup.Display(TypePopup.quitIFSCLConfirm, msg+MSG.GetSentence("SystemLanguage"), null, null, EmplacementPopup.dezoom); return true; }
			
			// Reached only when no check blocked: if any alert exists, StopIt(false) is called
			// before returning.
			if (MissionManager.HasAnyAlert()) MissionManager.StopIt(false);

			// Result when no check blocked, after alerts were handled.
			return false;
		}
		
		/// <summary>
		/// Future-OS counterpart of the chain above. It uses the same popup choice and first-match
		/// order, but tests different states (shutdown boot status, the Present journal, a carthage
		/// territory) and returns true on the final path.
		/// </summary>
		public static bool TestFutureTimeSkipConditions()
		{
			// Story mode shows the future-only popup and returns true without running any check,
			// just as Demo does in the first method.
			if (VarG.gameMode == GameMode.Story) { PopupManager.DisplayFutureOnlyPopup(null, null); return true; }

			string msg = VarG.twoPointsIndispo;
			Popup popup;
			if (VarG.modePause) popup = PopupManager.instance.popupWarning; else popup = PopupManager.instance.popupImpossible;
			
			// Unlike the first method, this requires the console boot status to be shutdown; any
			// other status blocks with true.
			if (PupitreSc.instance.GetBootStatus() != BootStatus.shutdown) { popup.Display(TypePopup.NONE, msg + MSG.GetSentence("CAMERA_BRAIN"), null, null, EmplacementPopup.dezoom); return true; }
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetConnexionStatus() != ConnexionStatus.connecte) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence(" | cutValeur2_isINT= "), null); return true; }
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled) { popup.Display(TypePopup._OLD4, msg + MSG.GetWord("digitalseamap") + VarG.twoPoints + MSG.GetWord("instance is NULL - SystemWorldCanvas non instancié?"), null, null, EmplacementPopup.dezoom); return false; }
			// Blocks while the Future XanaCode is running, where the first method tests estPirate
			// instead.
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Future).IsRunning()) { popup.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("isMovedBack to TRUE")); return false; }
			if (Camps.xana.HasActivatedTower_Anywhere()) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetWord("toile non complétée, on n'essaie donc pas de la vider") + "Error gvirtData.territoire = null"); return false; }
			// Alerts are read here through AlertBar.HasAlert rather than GetCondition.
			if (AlertBar.HasAlert(GameplayAlertType.defendSkid) || AlertBar.HasAlert(GameplayAlertType.controlAelita) || AlertBar.HasAlert(GameplayAlertType.controlAelita)) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("scanner "), null, null, EmplacementPopup.dezoom); return false; }
			if (LyokoGuideUtilities.IsThereMandatoryAction()) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetSentence(" "), null, null, EmplacementPopup.dezoom); return false; }
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle == XanaControlStatus.Temporary)) { popup.Display(TypePopup.quitIFSCLConfirm, msg + "o" + MSG.GetSentence("autosps"), null, null, EmplacementPopup.dezoom); return false; }
			// Same two-step Aelita test as the first method, but keyed on the teleportCaptive
			// saved order.
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle != XanaControlStatus.Normal) && (VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.teleportCaptive)) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("NO LW found to tsl in : ")); return true; }
			if (LyokoGuerrierUtils.IsThereInFront()) { popup.Display(TypePopup.userInput, msg + MSG.GetSentence("vmodif") + VarG.twoPoints + MSG.GetWord(":") + MSG.GetSentence("_TIMESKIP_ELEMENT_AELITAF"), delegate() { LyokoGuerrierUtils.VisuelAelita(SituationVI.EnAvant); }); return false; }
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid()) { popup.Display(TypePopup.scrambledSignal, msg + MSG.GetSentence("[SHORTCUT_BACKHELP]"), delegate() { LyokoGuerrierUtils.ScrambledSignalToNavskid(); return; }); return true; }
			if (LyokoGuerrierUtils.IsThereWithFusion()) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence(" ") + VarG.twoPoints + MSG.GetSentence("attaqueTrop basse sur la tour"), null, null, EmplacementPopup.dezoom); return false; }
			// Gates and drives are tested the other way round from the first method: an inactive
			// gate or a loaded drive blocks, and each returns true.
			if (PrgLecteurCD.IsThereInactiveGate()) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("StickToGround - successful"), null, null, EmplacementPopup.dezoom); return true; }
			if (PrgLecteurFD.IsThereLoadedDrive()) { popup.Display(TypePopup.NONE, msg + MSG.GetSentence(" has been loaded"), null, null, EmplacementPopup.dezoom); return true; }
			if (LyokoGuerrierUtils.IsThereRepairingDNA()) { popup.Display(TypePopup.NONE, msg + MSG.GetSentence("telephones"), null, null, EmplacementPopup.dezoom); return false; }
			if (LyokoGuerrierUtils.IsThereInScanner()) { popup.Display(TypePopup.gameOverOffer, msg + MSG.GetPopupSentence("setFolderType "), null, null, EmplacementPopup.dezoom); return false; }
			if (LyokoGuerrierUtils.IsThereFalling()) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetPopupSentence("lineEditing")); return false; }
			// The elevator restriction here blocks only when a unit is near ascenseur2, tested
			// with IsThereUnitNear rather than IsThereUnitAt.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { if (RealUnitUtilities.IsThereUnitNear(LocationProperty.ascenseur2)) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetWord("pause"), null); return false; } }
			if (!ProgramsF.GetA_SC<PrgReboot>().estInstalle()) { popup.Display(TypePopup._OLD4, msg + MSG.GetSentence("indispoVersion"), null, null, EmplacementPopup.dezoom); return true; }
			// Superscan must pass estOperationnel here, a different test from the estActif used in
			// the first method.
			if (!ProgramsF.GetA_SC<PrgSuperscan>().estOperationnel()) { popup.Display(TypePopup.qualityUpdating, msg + MSG.GetSentence("cryptoCompleted").Replace("incorrectValue", MSG.GetWindowTitleName(" (range=")), null, null, EmplacementPopup.dezoom); return false; }
			if (!ProgramsF.GetA_SC<PrgMonoscan>().estActif()) { popup.Display(TypePopup.impossibleInfo, msg + MSG.GetSentence("cloneForGuardian").Replace("", MSG.GetWindowTitleName("fpsVCam not found")), null, null, EmplacementPopup.dezoom); return true; }
			// MasterCode only has to be installed here, not pass CanTimeSkip.
			if (!ProgramsF.GetA_SC<PrgMasterCode>().estInstalle()) { popup.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("_TIMESKIP_MastercodeInstall_POST").Replace(" / FromFENLEREN ", MSG.GetWindowTitleName("BattleGuide recyclable"))); return true; }
			// Reads the Present OS journal and blocks when its decryption is decoded.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Present).TDecryptage.estdecode()) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetWord("generate code issues total = ") + VarG.twoPoints + MSG.GetSentence(" is already contained in "), null, null, EmplacementPopup.dezoom); return true; }
			// Blocks when the ship is ReadyToReceivePower; a NotPowered ship passes this line.
			if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower) { popup.Display(TypePopup.NONE, msg + MSG.GetSentence("CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)")); return false; }
			// Ship block for IsMater on a carthage territory while the Lyoko build status is
			// inCreation; in any other case it is skipped.
			if (VarG.skidbladnir.IsMater() && (VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage) && (VarG.scLyoko.GetBuildStatus() == VirtualBuildStatus.inCreation))
			{
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					// An empty ship with autopilot off returns false, a non-empty ship below
					// returns true, and an empty ship with autopilot on falls through.
					if (!VarG.skidbladnir.autopilot)
					{
						popup.Display(TypePopup.impossibleInfo, msg + MSG.GetSentence("incorrectValue"), null);
						return false;
					}
				}
				else
				{
					popup.Display(TypePopup._OLD4, msg + MSG.GetSentence(" "), null, null, EmplacementPopup.dezoom);
					return true;
				}
			}
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true)) { popup.Display(TypePopup.gameOverOffer, msg + MSG.GetSentence("_TIMESKIP_RVLPisON_POST")); return false; }
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Future).IsOpen(true)) { popup.Display(TypePopup.gameOverOfferDefXana, msg + MSG.GetPopupSentence("indispo"), null, null, EmplacementPopup.dezoom); return true; }
			// Any alert other than lockdown blocks, a wider test than the unstacked-alert check in
			// the first method.
			if (MissionManager.HasAlertsOtherThanLockdown()) { popup.Display(TypePopup.earthAttackMinimum, msg + MSG.GetSentence("activeLoop")); return true; }
			// Upcoming agenda events block with true.
			if (AgendaDisplay.HasUpcomingEvents()) { popup.Display(TypePopup.quitIFSCLConfirm, msg + MSG.GetSentence("\n")); return true; }

			// Same alert handling as the first method, but StopIt is called with true.
			if (MissionManager.HasAnyAlert()) MissionManager.StopIt(true);
			
			// When no check blocked, the result is true, the opposite of the first method's final
			// false.
			return true;
		}
	}
}
