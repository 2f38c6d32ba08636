/*
 * Decides whether a time skip, or the separate TLandJump action, may go ahead by running a fixed
 * sequence of game-state checks. The checks cover programs, characters, Aelita's control state,
 * the Skidbladnir, the elevator, missions and the agenda. Both methods first refuse in story mode,
 * then pick one popup for every later message: the warning popup while paused, otherwise the
 * impossible popup. A blocking branch displays its message on that popup and returns at once, so
 * check order decides which message appears when several conditions hold. The bool returned after
 * a popup is set per branch, and a run that passes everything reaches a mission-alert step and a
 * final return.
 */
using System;
using UnityEngine;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
		/// <summary>
		/// Story mode returns false before any popup is chosen or other state is read. If no branch
		/// returns, mission alerts are attempted with false and the method returns true.
		/// </summary>
		public static bool CheckConditionsToTimeSkip()
		{
			if (VarG.gameMode == GameMode.Story)
			{
				PopupManager.DisplayStoryOnlyPopup(null, null);
				return false;
			}

			// str is the prefix put in front of almost every message below; in the IsThereInFront
			// branch it comes after a leading localized word instead.
			string str = VarG.twoPointsIndispo;
			Popup popup;

			// Pause state only selects which popup object shows the message; it changes neither
			// which checks run nor what they return.
			if (VarG.modePause)
			{
				popup = PopupManager.instance.popupWarning;
			}
			else
			{
				popup = PopupManager.instance.popupImpossible;
			}
			
			// PupitreSc must be fully off. Any other BootStatus stops here, ahead of every check
			// that follows.
			if (PupitreSc.instance.GetStatus() != BootStatus.off)
			{
				popup.Display(TypePopup.earthAttackMinimum, str + MSG.GetWord("'"), null, null, 0);
				return true;
			}

			// Any connection status other than CONNECTED stops here.
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTED)
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetWord("is there driver set as true whereas LGRef=null"), null, null, 0);
				return true;
			}

			// Only an installed Superscan with auto mode disabled blocks; when it is not
			// installed, the auto flag is never consulted.
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				popup.Display(TypePopup.qualityUpdating, str + MSG.GetWord("LateBehaviourUpdate") + VarG.twoPoints + MSG.GetWord("IsEditor"), null, null, 1);
				return true;
			}

			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.linux).IsTryingToCastOut())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetWord("tentative d'expulsion de "), null, null, 1);
				return true;
			}

			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("error on closing for reboot window ") + "TIBERIUS", null, null, 1);
				return true;
			}
			
			// Any one of the three alert-bar conditions is enough; the || stops calling
			// GetCondition at the first true.
			if (AlertBar.GetCondition(GameplayAlertType.saveFrontierLw) || AlertBar.GetCondition(GameplayAlertType.defendSkidCytato) || AlertBar.GetCondition(GameplayAlertType._OLD1))
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetSentence("phonesloc"), null, null, 1);
				return false;
			}

			if (LyokoGuideUtilities.ArePulledInActiveLyokoGuide())
			{
				popup.Display(TypePopup.impossibleInfo, str + MSG.GetSentence("incorrectValue"), null, null, 1);
				return false;
			}
            
            // Both Aelita control checks require IsVirt, so a non-virtualized Aelita skips them
            // entirely.
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
			{
				popup.Display(TypePopup.qualityUpdating, str + "es-ES" + MSG.GetWord("{0}: {1}%"), null, null, 1);
				return false;
			}

			// The Temporary status has already returned above, so this branch sees only control
			// statuses other than None and Temporary. It blocks only while the saved order is
			// repositionFromFenleren.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None)
			{
				if (VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.repositionFromFenleren)
				{
					popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetPopupSentence(" Reposition_fromFENLEREN _ 1"), null, null, 0);
					return false;
				}
			}

            // The popup carries an accept callback. If the player accepts, the master code program
            // on the virtual_ target sends a time-out on the current simulated tube spawn.
            if (LyokoGuerrierUtils.IsThereInFront())
            {
				popup.Display(TypePopup._OLD18, MSG.GetWord("attaque trop faible sur ") + str + VarG.twoPoints + MSG.GetSentence("{0:0000}") + MSG.GetPopupSentence("musicVolume"), () => { ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.virtual_).SendTimeOutOnCurrSimulatedTubeSpawn(); }, null, 1);
                return false;
            }
			
			// Accepting does not act directly. It opens an admin-password prompt, and only after
			// that is confirmed does CalcDistanceDataInScene run on the master code program
			// fetched through SystemLauncher.
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetPopupSentence("mortXanaCorps"), () => { PopupManager.PopupAction callback = () => { SystemLauncher.GetAProgram<PrgMasterCode>().CalcDistanceDataInScene(); }; PopupManager.instance.ConfirmAdminPassword(callback, null); }, null, 1);
				return true;
			}

			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				popup.Display(TypePopup.qualityUpdating, str + MSG.GetWord("visual_unstableMovement") + VarG.twoPoints + MSG.GetPopupSentence("DESCR"), null, null, 1);
				return false;
			}

			if (PrgLecteurCD.IsTherePreparingLaunch())
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetSentence("navskidS"), null, null, 1);
				return false;
			}

			if (PrgLecteurFD.IsTherePreparingLaunch_OR_ProcessOfAutonomousChange())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("carthage"), null, null, 0);
				return false;
			}

			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetWord("missing"), null, null, 0);
				return false;
			}

			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetSentence(" should attack core but is falling or is fighting"), null, null, 1);
				return false;
			}

			if (LyokoGuerrierUtils.IsThereFalling())
			{
				popup.Display(TypePopup.NONE, str + MSG.GetPopupSentence("cannotPerformActionWhileFalling"), null, null, 0);
				return false;
			}

			// A locked or Xana-affected elevator blocks only when the edt location property can be
			// used. With edt unusable, these elevator states let the checks continue.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
			{
				if (RealUnitUtilities.CanUse(LocationProperty.edt))
				{
					popup.Display(TypePopup.NONE, str + MSG.GetSentence("hyperscanCannotLocateUntilReset"), null, null, 1);
					return false;
				}
			}
			
			// From here each program's own CanTimeSkip veto is asked in a fixed order: reboot,
			// superscan, monoscan, then master code.
			if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetWord(" "), null, null, 0);
				return true;
			}

			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
			{
				// The localized template's [PROGRAM_NAME] placeholder is replaced with a window
				// title name before being appended to str.
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("PHONEGUIDE/ PhoneGuides_ResizeUpAll").Replace("[PROGRAM_NAME]", MSG.GetWindowTitleName(") et divisés par DEF =  ")), null, null, 0);
				return true;
			}

			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
			{
				// Same substitution pattern, filling [LG_NAME] with a window title name.
				popup.Display(TypePopup.impossibleInfo, str + MSG.GetWord("FENLEREN_EXTERN/").Replace("[LG_NAME]", MSG.GetWindowTitleName(" ")), null, null, 1);
				return false;
			}

			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetWord("-").Replace("EyeCatchScreen delegateComplete is null", MSG.GetWindowTitleName("auto")), null, null, 1);
				return false;
			}

			// Blocks while the decryption task of the journal decrypt program on the virtual_
			// target is still processing.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.virtual_).TDecryptage.IsTraitementEnCours())
			{
				popup.Display(TypePopup.impossibleInfo, str + MSG.GetWord("...") + VarG.twoPoints + MSG.GetSentence("SPAWN_CHARACTER"), null, null, 0);
				return false;
			}

			if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetSentence("[X]"), null, null, 1);
				return true;
			}
			
			// The gate needs all three: the Skidbladnir IsMater, its linked guide's territory is
			// the digital sea, and the virtual build is inCreation. Inside, an empty ship without
			// autopilot returns true, and an empty ship on autopilot falls through. A non-empty
			// ship returns false.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.digitalSea && VarG.scLyoko.GetStatus() == VirtualBuildStatus.inCreation)
			{
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
                	{
						popup.Display(TypePopup.NONE, str + MSG.GetSentence("blue"), null, null, 0);
						return true;
                	}
				}
				else
				{
					popup.Display(TypePopup._OLD4, str + MSG.GetSentence("LocManager for "), null, null, 0);
					return false;
				}
			}

			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				popup.Display(TypePopup.earthAttackMinimum, str + MSG.GetWord("battlePivotCam"), null, null, 0);
				return true;
			}

			// This Xana program is taken from the linux target and queried with IsOpen(true),
			// unlike the Fenleren check just above, which passes false.
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.linux).IsOpen(true))
			{
				popup.Display(TypePopup._OLD4, str + MSG.GetSentence("valuesError"), null, null, 0);
				return false;
			}

			if (MissionManager.IsThereExpiredMission())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetPopupSentence("{0:00}"), null, null, 0);
				return true;
			}

			// Stops when AgendaDisplay reports that an automatic earth attack can happen today.
			if (AgendaDisplay.CanAutoEarthAttackToday())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetWord("_NoiseAmount"), null, null, 0);
				return true;
			}

			// Reached only when no earlier branch returned. This step displays no popup from this
			// method; it asks MissionManager to try creating an alert.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.TryCreatingMissionAlert(false);
			}

			return true;
		}

        /// <summary>
        /// Follows the same pattern as the time-skip chain, but story mode uses
        /// DisplayFutureOnlyPopup. Several checks read different statuses, alerts, OS targets or
        /// program methods. A run that passes everything tries mission alerts with true and then
        /// returns false.
        /// </summary>
        public static bool CheckConditionToTLandJump()
        {
			if (VarG.gameMode == GameMode.Story)
			{
				PopupManager.DisplayFutureOnlyPopup(null, null);
				return false;
			}

			string str = VarG.twoPointsIndispo;
			Popup popup;

			if (VarG.modePause)
			{
				popup = PopupManager.instance.popupWarning;
			}
			else
			{
				popup = PopupManager.instance.popupImpossible;
			}
			
			if (PupitreSc.instance.GetStatus() != BootStatus.off)
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("AskUseCanvas => "), null, null, 1);
				return false;
			}

			// Unlike the time-skip chain, this compares against editError, so any status other
			// than editError stops here.
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.editError)
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetWord("imHeadingToX"), null, null, 0);
				return true;
			}

			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetSentence("StepNum: ") + VarG.twoPoints + MSG.GetWord("environment"), null, null, 0);
				return true;
			}

			// This check queries IsSendingExpeller on the virtual_ target, where the time-skip
			// chain asks IsTryingToCastOut on linux.
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.virtual_).IsSendingExpeller())
			{
				popup.Display(TypePopup.NONE, str + MSG.GetSentence(" = <color=white>"), null, null, 0);
				return false;
			}

			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetWord("FxNoVirtanmEnd") + "tutorial Notifier isn't initialized", null, null, 1);
				return false;
			}
			
			if (AlertBar.GetCondition(GameplayAlertType.defendCore) || AlertBar.GetCondition(GameplayAlertType.incompleteDna) || AlertBar.GetCondition(GameplayAlertType.aelitaTempXanafied))
			{
				popup.Display(TypePopup._OLD4, str + MSG.GetWord("#FF7575"), null, null, 0);
				return false;
			}

			// Blocks when any active Lyoko guide is not connected.
			if (LyokoGuideUtilities.SomeActiveLyokoGuideNotConnected())
			{
				popup.Display(TypePopup.impossibleInfo, str + MSG.GetSentence("ALT + SHIFT"), null, null, 0);
				return false;
			}
            
            if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
			{
				popup.Display(TypePopup.gameOverOffer, str + " Search for objective link" + MSG.GetSentence("MEGELLUS"), null, null, 0);
				return false;
			}

			// The Temporary status has already returned just above. This reads GetGuide(true) and
			// blocks only when the saved order is goToTower.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None)
			{
				if (VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.goToTower)
				{
					popup.Display(TypePopup.NONE, str + MSG.GetPopupSentence(" tower "), null, null, 0);
					return false;
				}
			}

            // Same accept callback as in the time-skip chain; the message opens with a literal
            // word before str.
            if (LyokoGuerrierUtils.IsThereInFront())
            {
				popup.Display(TypePopup._OLD21, "lyokog" + str + VarG.twoPoints + MSG.GetSentence("Fade Loading Screen out"), () => { ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.virtual_).SendTimeOutOnCurrSimulatedTubeSpawn(); }, null, 1);
                return false;
            }
			
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				popup.Display(TypePopup.bugReportOutdated, str + MSG.GetPopupSentence(" not found"), () => { PopupManager.PopupAction callback = () => { SystemLauncher.GetAProgram<PrgMasterCode>().CalcDistanceDataInScene(); }; PopupManager.instance.ConfirmAdminPassword(callback, null); }, null, 1);
				return true;
			}

			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				popup.Display(TypePopup.indispoVersion, str + MSG.GetWord("taldalor") + VarG.twoPoints + MSG.GetPopupSentence(" "), null, null, 0);
				return true;
			}

			// The disk-reader checks use the in-program-middle queries for both readers, not the
			// preparing-launch queries of the time-skip chain.
			if (PrgLecteurCD.TDCD_IsInProgramMiddle())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetSentence("exe"), null, null, 1);
				return false;
			}

			if (PrgLecteurFD.TDFD_IsInProgramMiddle())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetWord("towhee"), null, null, 0);
				return true;
			}

			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				popup.Display(TypePopup._OLD4, str + MSG.GetSentence("(higher)"), null, null, 0);
				return true;
			}

			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetPopupSentence("GetAddRandomTotalSleep lastRandomTaken "), null, null, 1);
				return false;
			}

			if (LyokoGuerrierUtils.IsThereFalling())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetSentence("cannotPerformActionWhileFalling"), null, null, 0);
				return false;
			}

			// Elevator states block here only when the sublevel5 location property can be used.
			if (Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
			{
				if (RealUnitUtilities.CanUse(LocationProperty.sublevel5))
				{
					popup.Display(TypePopup.indispoVersion, str + MSG.GetWord("previousFollowTarget = "), null, null, 0);
					return false;
				}
			}

			if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("cannotBoostDamagedModule"), null, null, 1);
				return false;
			}

			// Superscan and monoscan are asked through CanL_A and CanL_NS, while reboot and master
			// code still use CanTimeSkip.
			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanL_A())
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetWord("</color>\n").Replace("IntroVideoScene", MSG.GetWindowTitleName("mixamorig_")), null, null, 1);
				return true;
			}

			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanL_NS())
			{
				popup.Display(TypePopup.NONE, str + MSG.GetSentence("_MainTex").Replace("_SpecularMap", MSG.GetWindowTitleName("desengager")), null, null, 1);
				return true;
			}

			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				popup.Display(TypePopup._OLD4, str + MSG.GetWord(" ").Replace("couldn't parse System Environment new Line Length of 4", MSG.GetWindowTitleName("Ch91")), null, null, 0);
				return false;
			}

			// The journal decrypt program is fetched from the linux target here, not virtual_.
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.linux).TDecryptage.IsTraitementEnCours())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetWord("navs") + VarG.twoPoints + MSG.GetWord("..."), null, null, 1);
				return false;
			}

			if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
			{
				popup.Display(TypePopup.gameOverOffer, str + MSG.GetSentence("completed"), null, null, 0);
				return true;
			}
			
			// Same three-part gate as in the time-skip chain, but for a surface territory and a
			// Running build. An empty ship without autopilot and any non-empty ship both return
			// false. An empty ship on autopilot falls through.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface && VarG.scLyoko.GetStatus() == VirtualBuildStatus.Running)
			{
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
                	{
						popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetPopupSentence("bloqueEntreMonde"), null, null, 0);
						return false;
                	}
				}
				else
				{
					popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetPopupSentence("off"), null, null, 0);
					return false;
				}
			}

			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				popup.Display(TypePopup._OLD4, str + MSG.GetSentence(" etp from "), null, null, 1);
				return false;
			}

			// The Xana program comes from the virtual_ target and is queried with IsOpen(false).
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.virtual_).IsOpen(false))
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetSentence("sicklebill"), null, null, 1);
				return true;
			}

			if (MissionManager.IsThereExpiredMission())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, str + MSG.GetPopupSentence("GetSiblingIndex "), null, null, 1);
				return false;
			}

			// Uses IsThereExpiredAutoEarthAttack_NotAlready in place of the
			// CanAutoEarthAttackToday check of the time-skip chain.
			if (AgendaDisplay.IsThereExpiredAutoEarthAttack_NotAlready())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, str + MSG.GetWord("fr"), null, null, 0);
				return true;
			}

			// Mission alerts are attempted with true here, where the time-skip chain passes false.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.TryCreatingMissionAlert(true);
			}
			
			return false;
        }
    }
}
