/*
 * Two static checks run an ordered chain of game-state guards. Each guard tests one condition, and
 * the first one that matches shows a popup and returns at once with the bool written for that
 * case. The popup text is VarG.twoPointsIndispo followed by a localized message. Both methods
 * choose the popup object once at the start, the warning popup when VarG.modePause is set and the
 * impossible popup otherwise, and every branch uses that same object. Only when no guard fires
 * does control reach the end, where any mission alert is stopped through MissionManager before
 * returning true. Because only the first matching guard speaks, the order of the checks decides
 * which message the player sees when several conditions hold at once.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL;

public partial class TimeSkipCondition : MonoBehaviour
{
	/// <summary>
	/// Walks the guard chain in the order written and stops at the first match. Whether a matching
	/// guard returns true or false is fixed per branch and does not depend on the popup type. For
	/// example, a running console returns true at the first check, while an active connection
	/// returns false at the second. When every check passes, it ends any mission alert with the HUD
	/// closed and returns true.
	/// </summary>
	public static bool TCS_TerrestreGuerrier()
	{
		// This game mode exits before the prefix and popup are chosen. It calls the argument-less
		// PopupManager.Display() and returns false without evaluating any later check.
		if (VarG.gameMode == GameMode.berlinDatabase)
		{
			PopupManager.Display();
			return false;
		}
		string text = VarG.twoPointsIndispo;
		// The popup chosen here is reused by every branch below, so a change to modePause during
		// the chain has no effect on which popup is shown.
		Popup popup = (VarG.modePause ? PopupManager.instance.popupWarning : PopupManager.instance.popupImpossible);
		// Fires for every console status except shutdown, so all later checks run only when the
		// console is shut down.
		if (PupitreSc.instance.GetStatus() != BootStatus.shutdown)
		{
			popup.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetSentence("</color>"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		// Any connection status other than outside stops the chain here.
		if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.outside)
		{
			popup.Display(TypePopup.NONE, text + MSG.GetSentence("mainLight Not Found"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		// Both parts must hold: if Superscan is not installed, the auto flag is never consulted
		// and the chain continues.
		if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("") + VarG.twoPoints + MSG.GetSentence(" - "), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		// Checks the XanaCode program on the host OS, not the XANA one.
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.host).AnyStart())
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetSentence("STOP MISSION (started)"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (Camps.xana.HasActivatedTower_Anywhere())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("???") + "resultats", null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (AlertBar.AnyAlert(GameplayAlertType.defendSkid) || AlertBar.AnyAlert(GameplayAlertType.defendXanaFront) || AlertBar.AnyAlert(GameplayAlertType.defendReboots))
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("sMap_VagueTargetUse"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (LyokoGuideUtilities.IsThereMountains())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetPopupSentence("Holo3D_sc"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		// The two Aelita checks split on controle. This one covers a virtualized Aelita with no
		// Xana control. The next covers any other control value, but only when her saved order is
		// heliotrope.
		if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
		{
			popup.Display(TypePopup._OLD4, text + "LOAD gameOptions BY GAME MODE" + MSG.GetWord("aelita"));
			return false;
		}
		if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.heliotrope)
		{
			popup.Display(TypePopup.gameOverOfferDefXana, text + MSG.GetSentence("dangerLevel_"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (LyokoGuerrierUtils.IsThereInFront())
		{
			popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetPopupSentence("localImpo") + VarG.twoPoints + MSG.GetWord("blocTransporteur") + "erreurCoord" + MSG.GetPopupSentence("scene '"));
			return false;
		}
		if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
		{
			// Besides the message, this branch passes a callback that calls
			// PopupManager.Display().
			popup.Display(TypePopup.tableCook, text + MSG.GetPopupSentence("targetNotSpecified"), delegate
			{
				PopupManager.Display();
			});
			return true;
		}
		if (LyokoGuerrierUtils.IsThereWithFusion())
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetWord("DelayedLaunch CANCEL") + VarG.twoPoints + MSG.GetOptionNames("es"));
			return true;
		}
		if (PrgLecteurCD.IsVirtualized())
		{
			popup.Display(TypePopup.NONE, text + MSG.GetWord(" MoveEngager"));
			return false;
		}
		if (PrgLecteurFD.IsCasting())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("continuum_ost_a_working_time_machine"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (LyokoGuerrierUtils.IsThereRepairingDNA())
		{
			popup.Display(TypePopup.NONE, text + MSG.GetWord("mountain"));
			return false;
		}
		if (LyokoGuerrierUtils.IsThereInScanner())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetPopupSentence(""));
			return false;
		}
		if (LyokoGuerrierUtils.IsThereFalling())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetPopupSentence(" overrideSearch => false"));
			return true;
		}
		// Any one of the three elevator flags is enough, but only together with
		// IsIsolable(LocationProperty.maxi).
		if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && RealUnitUtilities.IsIsolable(LocationProperty.maxi))
		{
			popup.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetSentence("stern"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetWord("TestScene_RealPlayer"));
			return false;
		}
		if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
		{
			// The localized sentence has one substring swapped for a window title name before it
			// is shown; the same pattern appears in the next two branches.
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("...").Replace("onTeleport, collide with ", MSG.GetWindowTitleName("l")));
			return true;
		}
		if (!ProgramsF.GetA_SC<PrgMonoscan>().IsEvolving())
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetSentence("options").Replace("close", MSG.GetWindowTitleName("towerrange")));
			return true;
		}
		if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
		{
			popup.Display(TypePopup.qualityUpdating, text + MSG.GetSentence(")").Replace("partVacances", MSG.GetName("bronzewing")), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.XANA).TDecryptage.IsRunning())
		{
			popup.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetPopupSentence("skidbladnirVmap_Disappear") + VarG.twoPoints + MSG.GetPopupSentence("\n"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
		{
			popup.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetSentence("crdbpc"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		// The nested checks apply only when all three outer conditions hold. Inside, emptiness is
		// tested before autopilot, so a non-empty Skidbladnir reports that case first. If it is
		// empty with autopilot on, neither inner branch fires and the chain moves on.
		if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.Yellow && VarG.scLyoko.GetStatus() == VirtualBuildStatus.onlyMountainSearched)
		{
			if (!VarG.skidbladnir.IsFullyEmpty())
			{
				popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("BLUEBIRD"), null, null, LocationProperty.missingFilesOS);
				return false;
			}
			if (!VarG.skidbladnir.autopilot)
			{
				popup.Display(TypePopup.qualityUpdating, text + MSG.GetPopupSentence("call Incorrect value"), null, null, LocationProperty.missingFilesOS);
				return true;
			}
		}
		// Passes closing: false to IsOpen; the second method passes true to the same call.
		if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(closing: false))
		{
			popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetSentence("% <<"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.XANA).IsOpen(closing: false))
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("diaryToWrite IS NULL"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (MissionManager.CheckMissionsCompleted())
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("skidbladnir"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (AgendaDisplay.IsInQueue())
		{
			popup.Display(TypePopup.qualityUpdating, text + MSG.GetSentence(""));
			return false;
		}
		// This last step is not a guard: any mission alert is stopped with closeHud: true, and the
		// method still returns true.
		if (MissionManager.HasAnyAlert())
		{
			MissionManager.StopIt(closeHud: true);
		}
		return true;
	}

	/// <summary>
	/// Follows the same shape as the first method but tests different values. The short-circuit
	/// mode is berlinFantomLab and it uses DisplayByDelay. The console must be starting and the
	/// connection running. It checks XanaCode on the XANA OS, other alert types, GetGuide(true)
	/// with immortelle, the Red territory and IsOpen(closing: true). MissionManager.IsLocked
	/// replaces the mission-completion check. The final alert stop keeps the HUD open.
	/// </summary>
	public static bool TCS_AquaticSkid()
	{
		if (VarG.gameMode == GameMode.berlinFantomLab)
		{
			PopupManager.DisplayByDelay();
			return false;
		}
		string text = VarG.twoPointsIndispo;
		Popup popup = (VarG.modePause ? PopupManager.instance.popupWarning : PopupManager.instance.popupImpossible);
		// Every console status except starting ends the chain here with false.
		if (PupitreSc.instance.GetStatus() != BootStatus.starting)
		{
			popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetSentence("controle"));
			return false;
		}
		// Requires the running connection status; anything else returns false.
		if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.running)
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("Grounded"));
			return false;
		}
		if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("skidbladnir") + VarG.twoPoints + MSG.GetSentence("deleteCurrentObjectif"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.XANA).IsRunning())
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("keyboardInput_Right"));
			return false;
		}
		if (Camps.xana.HasActivatedTower_Anywhere())
		{
			popup.Display(TypePopup.gameOverOfferDefXana, text + MSG.GetSentence("capteurs") + " ");
			return true;
		}
		// Includes GameplayAlertType.none alongside the two named alert types, so an alert of type
		// none also matches here.
		if (AlertBar.AnyAlert(GameplayAlertType.none) || AlertBar.AnyAlert(GameplayAlertType.protectReboots) || AlertBar.AnyAlert(GameplayAlertType.scanEgg))
		{
			popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetSentence("z"));
			return true;
		}
		if (LyokoGuideUtilities.IsThereMountains3())
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetPopupSentence(""));
			return false;
		}
		if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
		{
			popup.Display(TypePopup.gameOverOffer, text + "dataSourceRequired" + MSG.GetSentence("l"));
			return false;
		}
		if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.immortelle)
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("Display Tooltip "), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (LyokoGuerrierUtils.IsThereInFront())
		{
			// The callback here calls PopupManager.DisplayByDelay rather than Display.
			popup.Display(TypePopup.tableCook, text + MSG.GetWord("_Interpolation") + VarG.twoPoints + MSG.GetWord("\nend type virtual_structure") + MSG.GetPopupSentence("territoireVmap") + "carthageSensors3d_ResolveMaze", delegate
			{
				PopupManager.DisplayByDelay();
			});
			return false;
		}
		if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
		{
			// This branch's callback toggles MapVisualization3D instead of opening another popup.
			popup.Display(TypePopup.NONE, text + MSG.GetSentence("meduse"), delegate
			{
				MapVisualization3D.Toggle();
			}, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (LyokoGuerrierUtils.IsThereWithFusion())
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("RK_NotAvailableDESCR") + VarG.twoPoints + MSG.GetOptionNames("\n#***************"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (PrgLecteurCD.IsPlaying())
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetWord(""), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (PrgLecteurFD.IsCastable())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("dLight_dawnRain"));
			return false;
		}
		if (LyokoGuerrierUtils.IsThereRepairingDNA())
		{
			popup.Display(TypePopup.qualityUpdating, text + MSG.GetSentence("NOTHING POPUP CANNOT BE CALLED"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (LyokoGuerrierUtils.IsThereInScanner())
		{
			popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("FOUND "));
			return false;
		}
		if (LyokoGuerrierUtils.IsThereFalling())
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetPopupSentence("NOTFOUND"), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		// Same elevator test as the first method, but isolability is checked against
		// LocationProperty.user.
		if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && RealUnitUtilities.IsIsolable(LocationProperty.user))
		{
			popup.Display(TypePopup.NONE, text + MSG.GetSentence(" | direct = "));
			return true;
		}
		// Tests only whether the Reboot program's file exists, not CanTimeSkip as in the first
		// method.
		if (!ProgramsF.GetA_SC<PrgReboot>().IsFileExist())
		{
			popup.Display(TypePopup.qualityUpdating, text + MSG.GetSentence("_noise"), null, null, LocationProperty.missingFilesOS);
			return false;
		}
		if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
		{
			popup.Display(TypePopup.gameOverOfferDefXana, text + MSG.GetSentence("dgk").Replace("{0:P}", MSG.GetWindowTitleName("install")), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		if (!ProgramsF.GetA_SC<PrgMonoscan>().IsInvulnerable())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("VolumeSfx").Replace("analysisLight_progress", MSG.GetWindowTitleName("saveFKeys")));
			return false;
		}
		if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetSentence("green").Replace("SPAWN_SAVIOR", MSG.GetWindowTitleName("OnGameEvent CheckResolve started for ")));
			return true;
		}
		if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.XANA).TDecryptage.IsReady())
		{
			popup.Display(TypePopup.impossibleInfo, text + MSG.GetWord("MenuScene") + VarG.twoPoints + MSG.GetSentence("redpoll"));
			return false;
		}
		if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetSentence("Fx_ReseauWorldCreation_Prefab"));
			return true;
		}
		// Unlike the Yellow-territory block above, both inner branches here return false, so a
		// Skidbladnir that is not empty and one without autopilot end the chain the same way.
		if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.Red && VarG.scLyoko.GetStatus() == VirtualBuildStatus.onlyMountainSearched)
		{
			if (!VarG.skidbladnir.IsFullyEmpty())
			{
				popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetSentence(""));
				return false;
			}
			if (!VarG.skidbladnir.autopilot)
			{
				popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("tsl"), null, null, LocationProperty.missingFilesOS);
				return false;
			}
		}
		// With closing: true, the IsOpen result may also cover a window that is closing; the first
		// method passes false.
		if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(closing: true))
		{
			popup.Display(TypePopup.NONE, text + MSG.GetWord(" dévirtualisé par le radius du MAZE en fermeture"));
			return true;
		}
		if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.host).IsOpen(closing: true))
		{
			popup.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetSentence(""), null, null, LocationProperty.missingFilesOS);
			return true;
		}
		// A locked MissionManager stops the chain, in place of the completed-missions check used
		// in the first method.
		if (MissionManager.IsLocked())
		{
			popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("</size></color></i>"));
			return false;
		}
		if (AgendaDisplay.IsInQueue())
		{
			popup.Display(TypePopup._OLD4, text + MSG.GetSentence("HoldingCase"));
			return true;
		}
		// When every guard passes, alerts are stopped with closeHud: false, leaving the HUD open,
		// and true is returned.
		if (MissionManager.HasAnyAlert())
		{
			MissionManager.StopIt(closeHud: false);
		}
		return true;
	}
}
