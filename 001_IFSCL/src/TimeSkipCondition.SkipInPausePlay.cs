/*
 * Decides whether a time skip may start from pause (CheckToSkipInPause) or from play
 * (CheckToSkipInPlay). Each method runs one fixed chain of game-state checks, and the first match
 * shows a popup and returns at once. The order therefore decides which message the player sees
 * when several checks hold. The popup is the warning one while VarG.modePause is set and the
 * impossible one otherwise. Some matches still return true after their popup, so the return value
 * and the popup are separate results; with no match, pending mission alerts are redone and the
 * result is true.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
		/// <summary>
		/// The checks run in a fixed order: game mode, console power, Lyoko connection, programs
		/// and towers, alerts, warriors, elevator, per-program CanTimeSkip, skid state, open maps,
		/// missions and agenda.
		/// </summary>
		public static bool CheckToSkipInPause()
		{
			// Tutorial mode is refused before any popup is chosen, with the generic unavailable
			// message rather than whichPopup.
			if (VarG.gameMode == GameMode.Tutoriel)
			{
				PopupManager.DisplayTimeSkipUnavailable(null, null);
				return false;
			}
			// Every message below starts with this prefix, joined either by string.Concat or by +.
			string CheckSkipPause = VarG.twoPointsIndispo;
			Popup whichPopup;
			// The choice depends only on modePause at the moment of the check; for example, the
			// Results pause-menu branch sets it true, so a later check shows popupWarning.
			if (VarG.modePause)
			{
				whichPopup = PopupManager.instance.popupWarning;
			}
			else
			{
				whichPopup = PopupManager.instance.popupImpossible;
			}

			// The console must be fully on; any other BootStatus stops the chain here.
			if (PupitreSc.instance.GetStatus() != BootStatus.computerON)
			{
				whichPopup.Display(TypePopup.qualityUpdating, string.Concat(CheckSkipPause, MSG.GetSentence("Le poste de contrôle est éteint.")), null, null, LocationProperty.none);
				return false;
			}
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.lyokoInterfaceON)
			{
				whichPopup.Display(TypePopup.impossibleInfo, string.Concat(CheckSkipPause, MSG.GetSentence("F")), null, null, LocationProperty.none);
				return false;
			}
			// Superscan blocks only when it is installed with auto-superscan off; a missing
			// Superscan, or auto on, passes.
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("destroySelf animation event") + VarG.twoPoints + MSG.GetWord("oxpecker"), null, null, LocationProperty.none);
				return false;
			}
			// This check reads the Alternate OS instance of PrgXanaCode, while the play method
			// reads Main.
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Alternate).IsCodeValidatedDayByDay())
			{
				whichPopup.Display(TypePopup.NONE, CheckSkipPause + MSG.GetSentence("wrong day: "), null, null, LocationProperty.none);
				return false;
			}
			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPause + MSG.GetWord("clear latest exchange") + "<color=yellow>", null, null, LocationProperty.lab);
				return false;
			}
			// Any one of the three alert-bar conditions matches, and this branch shows its popup
			// yet returns true.
			if (AlertBar.GetCondition(GameplayAlertType.crisisLockdown) || AlertBar.GetCondition(GameplayAlertType.lwInMaze) || AlertBar.GetCondition(GameplayAlertType.lwStrikingTower))
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("' (eventCaller="), null, null, LocationProperty.lab);
				return true;
			}
			if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("none</color> | "), null, null, LocationProperty.none);
				return false;
			}
			// The two Aelita checks split on control status: virtualized with no Xana control
			// matches the first, and any control with one specific saved order matches the second.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				whichPopup.Display(TypePopup.gameOverOfferDefXana, CheckSkipPause + "cannot find (or cannot teleport to) " + MSG.GetWord("FdMcodeStructureIdle"), null, null, LocationProperty.none);
				return true;
			}
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.aelitaSendsForsesVortaxWhenFound)
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPause + MSG.GetPopupSentence("locID_"), null, null, LocationProperty.none);
				return true;
			}
			// This popup passes SkipTimeCandidAbsent as a callback, and the navskid check below
			// passes SkipPauseNavskidScrambled; every other popup passes null there.
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				whichPopup.Display(TypePopup._OLD70, CheckSkipPause + MSG.GetWord(" cannot be completed. Not in currentGame") + VarG.twoPoints + MSG.GetWord("cannotSaveWhileFdUsed") + "hopper3D_sphere" + MSG.GetWord("noinit"), SkipTimeCandidAbsent, null, LocationProperty.none);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				whichPopup.Display(TypePopup._OLD125, CheckSkipPause + MSG.GetPopupSentence("width"), SkipPauseNavskidScrambled, null, LocationProperty.lab);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPause + MSG.GetWord("T") + VarG.twoPoints + MSG.GetOptionNames("multiplied"), null, null, LocationProperty.lab);
				return false;
			}
			if (PrgLecteurCD.IsTherePreparingLaunch())
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPause + MSG.GetWord("Physics.ProcessingInMilliseconds"), null, null, LocationProperty.lab);
				return false;
			}
			if (PrgLecteurFD.IsTherePreparingLaunch())
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPause + MSG.GetWord(" hasn't cultureInfo setup"), null, null, LocationProperty.lab);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				whichPopup.Display(TypePopup.quitIFSCLConfirm, CheckSkipPause + MSG.GetWord("limite"), null, null, LocationProperty.lab);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				whichPopup.Display(TypePopup.gameOverOfferDefXana, CheckSkipPause + MSG.GetWord("notEnoughEnergy"), null, null, LocationProperty.lab);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("ResolutionRefreshRate"), null, null, LocationProperty.lab);
				return false;
			}
			// The elevator counts only when it is locked, under Xana pressure or under hack, and
			// then only when a withdrawn unit validates the central elevator location; the play
			// method tests the main one.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
				if (RealUnitUtilities.IsValidatedByWithdrawnUnit(LocationProperty.ascenseurCentral))
                {
					whichPopup.Display(TypePopup.quitIFSCLConfirm, CheckSkipPause + MSG.GetWord("allocate"), null, null, LocationProperty.none);
					return false;
				}
            }
			// Reboot, Superscan, Monoscan and MasterCode each report through CanTimeSkip here; the
			// play method uses CanTimeSkipInPlay for the first three.
			if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("_3_code"), null, null, LocationProperty.none);
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
			{
				// This message gets a window title substituted in with Replace, as do the next
				// two.
				whichPopup.Display(TypePopup.NONE, CheckSkipPause + MSG.GetWord("ƶ").Replace("customMode", MSG.GetWindowTitleName("desInstSuperscan")), null, null, LocationProperty.lab);
				return true;
			}
			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPause + MSG.GetWord("tarentule").Replace("exe", MSG.GetWindowTitleName("monoscan")), null, null, LocationProperty.none);
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPause + MSG.GetWord("analysisLight_idle").Replace("desert", MSG.GetWindowTitleName("\nhasDrainSkidAtkOnce = ")), null, null, LocationProperty.none);
				return false;
			}
			// A running decryption timer on the Main journal program blocks here; the play method
			// instead checks the Alternate one for acceleration.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Main).TDecryptage.IsRunning())
			{
				whichPopup.Display(TypePopup.NONE, CheckSkipPause + MSG.GetWord("weebill") + VarG.twoPoints + MSG.GetWord("interruptionInterface"), null, null, LocationProperty.lab);
				return false;
			}
			// An unpowered skid matches here and returns true after its popup.
			if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPause + MSG.GetSentence("Task_LOAD - VideoDiaryFiles COMPLETE: "), null, null, LocationProperty.lab);
				return true;
			}
			// This skid branch needs all three conditions: IsMater, a xanaSitting territory under
			// its guide, and a virtual build not yet created. An empty skid then blocks only
			// without autopilot, while a non-empty one always blocks.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.xanaSitting && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated)
            {
				if (VarG.skidbladnir.IsFullyEmpty())
                {
					if (!VarG.skidbladnir.autopilot)
                    {
						whichPopup.Display(TypePopup.quitIFSCLConfirm, CheckSkipPause + MSG.GetPopupSentence("passengerPAConfirmation"), null, null, LocationProperty.lab);
						return false;
					}
				}
                else
                {
					whichPopup.Display(TypePopup.gameOverOfferDefXana, CheckSkipPause + MSG.GetWord("alert_"), null, null, LocationProperty.lab);
					return false;
				}
			}
            // The open-map checks pass false here, while the play method passes thisMap: true.
            if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
            {
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPause + MSG.GetWord("Elevator_boxTrapOpen"), null, null, LocationProperty.lab);
				return true;
			}
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Main).IsOpen(false))
            {
				whichPopup.Display(TypePopup.earthAttackMinimum, CheckSkipPause + MSG.GetPopupSentence("Turn to ShowFpsPointer unlocked"), null, null, LocationProperty.none);
				return true;
			}
			if (MissionManager.IsTimeSkipBlocked())
            {
				whichPopup.Display(TypePopup.earthAttackMinimum, CheckSkipPause + MSG.GetPopupSentence(" not found"), null, null, LocationProperty.lab);
				return false;
			}
			// An empty agenda still returns true, after its popup.
			if (AgendaDisplay.IsEmpty())
			{
				whichPopup.Display(TypePopup.gameOverOfferDefXana, CheckSkipPause + MSG.GetWord("<line-indent=29>fragmentstart</line-indent>\n"), null, null, LocationProperty.none);
				return true;
			}
			// Reached only when no check matched: mission alerts are redone with false before the
			// final true.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.RedoMissionMessageAndWindow(false);
			}
			return true;
		}

		/// <summary>
		/// Runs the same chain as the pause check with different inputs. Bouclage mode is refused
		/// instead of Tutoriel, several checks read the other OS instance or another status value,
		/// and the final redo passes true.
		/// </summary>
		public static bool CheckToSkipInPlay()
		{
			if (VarG.gameMode == GameMode.Bouclage)
			{
				PopupManager.DisplayTimeSkipUnavailable(null, null);
				return false;
			}
			
			// Same prefix rule as the pause method, but messages here are built only with +.
			string CheckSkipPlay = VarG.twoPointsIndispo;
			Popup whichPopup;
			if (VarG.modePause)
			{
				whichPopup = PopupManager.instance.popupWarning;
			}
			else
			{
				whichPopup = PopupManager.instance.popupImpossible;
			}

			if (PupitreSc.instance.GetStatus() != BootStatus.computerON)
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPlay + MSG.GetWord("tabSelectON"), null, null, LocationProperty.lab);
				return false;
			}
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.lyokoInterfaceON)
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + MSG.GetSentence("montagne"), null, null, LocationProperty.none);
				return false;
			}
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPlay + MSG.GetWord("RedToGreen") + VarG.twoPoints + MSG.GetWord("clicDroit"), null, null, LocationProperty.lab);
				return true;
			}
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Main).IsCodeValidatedDayByDay())
			{
				whichPopup.Display(TypePopup.quitIFSCLConfirm, CheckSkipPlay + MSG.GetWord("_Prefab"), null, null, LocationProperty.lab);
				return false;
			}
			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPlay + MSG.GetWord("desarrimer") + "anyActivity", null, null, LocationProperty.lab);
				return false;
			}

			// These are different alert conditions from the pause method (repair, pre-close
			// labyrinth and tower climb), and any one of them stops the skip with false.
			if (AlertBar.GetCondition(GameplayAlertType.repairSc) || AlertBar.GetCondition(GameplayAlertType.ending_PreCloseLabyrinth) || AlertBar.GetCondition(GameplayAlertType.toClimbInTower))
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPlay + MSG.GetSentence("debutFermetureLabyrinthe_p3"), null, null, LocationProperty.none);
				return false;
			}
			if (LyokoGuideUtilities.IsThereEnemies_LonelyTower_LWisIn())
			{
				whichPopup.Display(TypePopup.NONE, CheckSkipPlay + MSG.GetPopupSentence("Mouse ScrollWheel"), null, null, LocationProperty.none);
				return false;
			}
			// Here only Temporary Xana control on a virtualized Aelita matches, and the next check
			// looks up her guide with thisLyokoGuide: true.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + "IshiHouse" + MSG.GetWord(" target "), null, null, LocationProperty.none);
				return false;
			}
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(thisLyokoGuide: true).orderProfile.savedOrder == LyokoOrder.showMessage_DANGER_ext_label_create)
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + MSG.GetPopupSentence("TAGGING: AERIAN PATHS - PER GRAPH: "), null, null, LocationProperty.none);
				return false;
			}
			// As in the pause method, the front-line and scrambled-navskid popups carry callbacks,
			// but here the navskid branch returns false.
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				whichPopup.Display(TypePopup._OLD100, CheckSkipPlay + MSG.GetWord("$") + VarG.twoPoints + MSG.GetWord("_vmap") + "V" + MSG.GetWord("rayonNonTermine"), SkipTimeCandidAbsent, null, LocationProperty.none);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				whichPopup.Display(TypePopup._OLD66, CheckSkipPlay + MSG.GetPopupSentence("clothesPyjamas"), SkipPauseNavskidScrambled, null, LocationProperty.lab);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPlay + MSG.GetWord("DoubleDoorAnimate") + VarG.twoPoints + MSG.GetWord("phone"), null, null, LocationProperty.lab);
				return true;
			}
			if (PrgLecteurCD.IsTherePreparingLaunch())
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPlay + MSG.GetWord("lecteurCD"), null, null, LocationProperty.lab);
				return false;
			}
			if (PrgLecteurFD.IsTherePreparingLaunch())
			{
				whichPopup.Display(TypePopup.quitIFSCLConfirm, CheckSkipPlay + MSG.GetWord(")"), null, null, LocationProperty.none);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				whichPopup.Display(TypePopup._OLD4, CheckSkipPlay + MSG.GetWord("antarctica_UN"), null, null, LocationProperty.none);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPlay + MSG.GetPopupSentence(" TURN FACE VISIBLE"), null, null, LocationProperty.none);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPlay + MSG.GetPopupSentence("_Interpolation"), null, null, LocationProperty.lab);
				return false;
			}
			// Same elevator rule, tested against the main elevator location.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
            {
				if (RealUnitUtilities.IsValidatedByWithdrawnUnit(LocationProperty.ascenseurPrincipal))
                {
					whichPopup.Display(TypePopup.indispoVersion, CheckSkipPlay + MSG.GetWord(" ne va pas attaquer pas car occupé"), null, null, LocationProperty.lab);
					return false;
				}
            }
			if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkipInPlay())
			{
				whichPopup.Display(TypePopup._OLD4, CheckSkipPlay + MSG.GetWord("swarm"), null, null, LocationProperty.none);
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkipInPlay())
			{
				whichPopup.Display(TypePopup.impossibleInfo, CheckSkipPlay + MSG.GetSentence("terminerSuperscan").Replace("transfptc_virtual", MSG.GetWindowTitleName("monoscan")), null, null, LocationProperty.none);
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkipInPlay())
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + MSG.GetSentence("VolumeMusique").Replace("hoatzin", MSG.GetWindowTitleName("moveToTunnel_")), null, null, LocationProperty.lab);
				return true;
			}
			// MasterCode is the one program here still checked with CanTimeSkip rather than
			// CanTimeSkipInPlay.
			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPlay + MSG.GetSentence("carthage").Replace("inhib", MSG.GetWindowTitleName("%")), null, null, LocationProperty.none);
				return false;
			}
			// Blocks when the Alternate journal decryption is accelerated, not merely running.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Alternate).TDecryptage.EstEnAccelere())
			{
				whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + MSG.GetWord("</color>") + VarG.twoPoints + MSG.GetWord("dejaScan"), null, null, LocationProperty.lab);
				return true;
			}
			// The skid blocks when it is ReadyToReceivePower, a different state from the
			// NotPowered test in pause.
			if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
			{
				whichPopup.Display(TypePopup.indispoVersion, CheckSkipPlay + MSG.GetSentence("."), null, null, LocationProperty.lab);
				return false;
			}
			// Same skid rule as the pause method, but only while the virtual build is in
			// destruction, and an empty skid without autopilot returns true here.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.xanaSitting && VarG.scLyoko.GetStatus() == VirtualBuildStatus.inDestruction)
			{
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						whichPopup.Display(TypePopup.NONE, CheckSkipPlay + MSG.GetPopupSentence("CrisisMusicGroup"), null, null, LocationProperty.none);
						return true;
					}
				}
				else
				{
					whichPopup.Display(TypePopup.gameOverOffer, CheckSkipPlay + MSG.GetPopupSentence("DOTurnTo"), null, null, LocationProperty.none);
					return false;
				}
			}

			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(thisMap: true))
			{
				whichPopup.Display(TypePopup.qualityUpdating, CheckSkipPlay + MSG.GetWord("_Interpolation"), null, null, LocationProperty.lab);
				return false;
			}
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Alternate).IsOpen(thisMap: true))
			{
				whichPopup.Display(TypePopup._OLD4, CheckSkipPlay + MSG.GetWord("TwingoUltimate"), null, null, LocationProperty.lab);
				return false;
			}
			if (MissionManager.IsTimeSkipBlocked())
			{
				whichPopup.Display(TypePopup.NONE, CheckSkipPlay + MSG.GetWord(".json"), null, null, LocationProperty.lab);
				return true;
			}
			if (AgendaDisplay.IsEmpty())
			{
				whichPopup.Display(TypePopup.gameOverOfferDefXana, CheckSkipPlay + MSG.GetWord("LockHoloscanPanel"), null, null, LocationProperty.lab);
				return false;
			}
			// The mission redo passes status: true, where the pause method passes false.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.RedoMissionMessageAndWindow(status: true);
			}

			return true;
		}
	}
}
