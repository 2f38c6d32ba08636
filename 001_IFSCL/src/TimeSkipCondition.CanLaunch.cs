/*
 * Two static gates run an ordered chain of game-state checks outside story mode and stop at the
 * first one that holds. That check shows a message on a popup and returns its own fixed boolean.
 * The message is the shared unavailability prefix plus localized text, and the pause flag picks
 * which popup shows it. The checks read global state: console boot status, the Lyoko connection,
 * installed programs, towers, the alert bar, warriors, the elevator and the Skidbladnir. Only when
 * no check holds are mission alerts stopped, with false from Can and true from CanLaunch, before
 * Can returns true and CanLaunch returns false.
 */
using System;
using System.Collections.Generic;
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
		/// Returns the result of the first matching check, or true when none match, so the order of
		/// the checks decides which message the player sees. A check returns true in some cases and
		/// false in others, so callers must not read true as "nothing in the way".
		/// </summary>
		public static bool Can()
		{
			// Story mode leaves before any popup is chosen: a bare display call with two nulls is
			// made and false comes back, whatever the rest of the state is.
			if (VarG.gameMode == GameMode.Story)
			{
				PopupManager.Display(null, null);
				return false;
			}
			string twoPointsIndispo = VarG.twoPointsIndispo;
			Popup popup;
			// The pause flag only changes which popup instance carries the message; the check
			// sequence and the return values stay the same in both cases.
			if (VarG.modePause)
			{
				popup = PopupManager.instance.popupWarning;
			}
			else
			{
				popup = PopupManager.instance.popupImpossible;
			}
			// Console boot is tested first, so a console that isn't ready hides every later
			// reason, even when several apply at once.
			if (PupitreSc.instance.GetStatus() != BootStatus.ready)
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("SUPERC/ Fade_Lights "), null, null, default(LocationProperty));
				return true;
			}
			// Any connection status other than the one compared here ends the walk, which means
			// only that single status lets the checks go on.
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.DISCONNECTING)
			{
				popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetSentence("virtualBuilder_Ready"), null, null, LocationProperty.Factory);
				return true;
			}
			// An installed superscan with its auto mode off stops here. A superscan that isn't
			// installed passes whatever its auto flag is set to.
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				popup.Display(TypePopup._OLD4, twoPointsIndispo + MSG.GetWord("\n") + VarG.twoPoints + MSG.GetWord("teamMissionPosNo5DESCR"), null, null, default(LocationProperty));
				return true;
			}
			// This is the program for the virtual OS target; CanLaunch asks the same program type
			// on the real target with a different query.
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.@virtual).IsOn())
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetSentence("macrocode"), null, null, default(LocationProperty));
				return false;
			}
			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetWord("_temp") + "MACRO CONFIGURER ", null, null, default(LocationProperty));
				return true;
			}
			// Three alert-bar conditions are joined by OR, so any one of them shows the same
			// message.
			if (AlertBar.GetCondition(GameplayAlertType.deactivateLyokoTower) || AlertBar.GetCondition(GameplayAlertType.none) || AlertBar.GetCondition(GameplayAlertType.deleteAE))
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetSentence("waiting"), null, null, default(LocationProperty));
				return true;
			}
			if (LyokoGuideUtilities.HasSavedOrder())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetSentence(" RAZ Anim"), null, null, default(LocationProperty));
				return true;
			}
			// The Aelita checks are split by control status: the first case covers no control at
			// all, and the second needs some control plus a matching saved order on her guide.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				popup.Display(TypePopup.NONE, twoPointsIndispo + "couldn't find navskid anchor" + MSG.GetWord(" cap to 5"), null, null, default(LocationProperty));
				return false;
			}
			// GetGuide is reached only after both earlier terms hold, because && stops at the
			// first false term, so the guide is never read for a character that isn't virtualized.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.startTP)
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetWord("ScrollPlan "), null, null, LocationProperty.Factory);
				return false;
			}
			// Warrior situations are tested in a fixed order: in front, scrambled navskid, fusion,
			// DNA repair, scanner, falling. Only the first one found shapes the message.
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				Popup display = popup;
				TypePopup base_ID = TypePopup.nextMoveImpossibleCauseSkid;
				// string.Concat treats null entries as empty strings, so the text comes from
				// indexes 0, 1, 2, 5, 6 and 8 in that order, and the unset slots add nothing.
				string[] array = new string[] { twoPointsIndispo, MSG.GetWord("devirtualisation appelée direct par un LG impossible. Passe par une fonction de type PreLW_Devirt(); ou LyokoGuerrierName.SetInDevirt(false, false, false);"), VarG.twoPoints, null, null, null, MSG.GetPopupSentence(" "), null, null };
				array[8] = "_FadeCharacter";
				array[5] = MSG.GetPopupSentence("");
				// This is one of the two checks in this method that passes a popup action, so the
				// popup can run a callback tied to the warrior in front.
				display.Display(base_ID, string.Concat(array), new PopupManager.PopupAction(Gui.PopupInFront), null, default(LocationProperty));
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				popup.Display(TypePopup.surroundingAlertAndTireCut, twoPointsIndispo + MSG.GetPopupSentence("overbike"), new PopupManager.PopupAction(Gui.PopupScrambledSignalNavskid), null, LocationProperty.Factory);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				popup.Display(TypePopup.earthAttackMinimum, twoPointsIndispo + MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("carthageSensorsSmaller"), null, null, LocationProperty.Factory);
				return false;
			}
			if (PrgLecteurCD.GetStatus())
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetWord(") so we damage the module"), null, null, LocationProperty.Factory);
				return true;
			}
			if (PrgLecteurFD.GetInstalled())
			{
				popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetWord(" "), null, null, LocationProperty.Factory);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				popup.Display(TypePopup.earthAttackMinimum, twoPointsIndispo + MSG.GetWord("meduse"), null, null, LocationProperty.Factory);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("should only be called on ABSTRACT_TIME"), null, null, default(LocationProperty));
				return true;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetSentence(", there's no enough energy compared to save state"), null, null, default(LocationProperty));
				return false;
			}
			// The elevator test needs both parts: some blocked state (locked, under pressure or
			// hacked) and a unit at the given location. A blocked elevator with nobody there
			// passes.
			if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && RealUnitUtilities.IsThere_InLocation(LocationProperty.OYumbrellas))
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetWord("_HDRColor"), null, null, default(LocationProperty));
				return true;
			}
			// The program checks test each program's own readiness in turn, and the first program
			// that refuses decides the message and the result.
			if (!ProgramsF.GetA_SC<PrgReboot>().Activated())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetWord("disquette"), null, null, default(LocationProperty));
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanTimeSkip())
			{
				// The looked-up sentence has a placeholder replaced with another localized word
				// before display; the replacement happens only if the placeholder text is found in
				// it.
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetSentence("<color=orange>tentative Renforcement de la tour</color>").Replace(" setTPS false", MSG.GetWord("Fade IN rttpFilter")), null, null, LocationProperty.Factory);
				return true;
			}
			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetSentence("animBlobApparition").Replace("01", MSG.GetWord(" it is dematerialized or already occupied")), null, null, default(LocationProperty));
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetSentence("red").Replace("out target on getting out of vehicle is over void, is there a better one over ground?", MSG.GetWindowTitleName("22")), null, null, default(LocationProperty));
				return false;
			}
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.@virtual).TDecryptage.IsNotRunActive())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetSentence("_trueOrFakeBuildCode3") + VarG.twoPoints + MSG.GetWord("missingMatercodesBypassedWithSkid"), null, null, default(LocationProperty));
				return true;
			}
			if (VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
			{
				popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetSentence("_mode2Requested"), null, null, LocationProperty.Factory);
				return true;
			}
			// This block applies only when all three conditions hold together. Inside it, a
			// Skidbladnir that isn't fully empty is reported first, then one without autopilot. An
			// empty Skidbladnir on autopilot falls through to the later checks.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.impact && ((VirtualBuild)VarG.scLyoko).GetStatus() == VirtualBuildStatus.rebooting)
			{
				if (!VarG.skidbladnir.IsFullyEmpty())
				{
					popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetWord("no more debug step after that"), null, null, default(LocationProperty));
					return false;
				}
				if (!VarG.skidbladnir.autopilot)
				{
					popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetSentence(" failed to load."), null, null, default(LocationProperty));
					return true;
				}
			}
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				popup.Display(TypePopup.earthAttackMinimum, twoPointsIndispo + MSG.GetSentence("missing btnCom for LW being in maze"), null, null, default(LocationProperty));
				return true;
			}
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.real).IsOpen(true))
			{
				popup.Display(TypePopup._OLD4, twoPointsIndispo + MSG.GetPopupSentence("0"), null, null, LocationProperty.Factory);
				return true;
			}
			// Pending mission conditions and agenda alerts are checked last among the blocking
			// reasons, after every hardware and warrior check.
			if (MissionManager.AnyMissionCondRemains())
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetSentence("recyclableHub"), null, null, default(LocationProperty));
				return true;
			}
			if (AgendaDisplay.AlertInThisBar())
			{
				popup.Display(TypePopup.NONE, twoPointsIndispo + MSG.GetSentence("SetCircles: "), null, null, LocationProperty.Factory);
				return false;
			}
			// This is reached only when no earlier check returned; it stops any active mission
			// alert before the method reports true.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.StopIt(false);
			}
			return true;
		}

		/// <summary>
		/// Mirrors Can with its own thresholds and messages. Story mode returns true, the fallback
		/// is false, and many guards return values that differ from their counterparts in Can.
		/// </summary>
		public static bool CanLaunch()
		{
			// Here story mode returns true after the bare popup call, the opposite of Can.
			if (VarG.gameMode == GameMode.Story)
			{
				PopupManager.Display(null, null);
				return true;
			}
			string twoPointsIndispo = VarG.twoPointsIndispo;
			Popup popup;
			if (VarG.modePause)
			{
				popup = PopupManager.instance.popupWarning;
			}
			else
			{
				popup = PopupManager.instance.popupImpossible;
			}
			// This check passes only when the console status is exactly booted; any other boot
			// state stops here.
			if (PupitreSc.instance.GetStatus() != BootStatus.booted)
			{
				popup.Display(TypePopup._OLD4, twoPointsIndispo + MSG.GetSentence("SUPERC/ Fade_Lights "), null, null, default(LocationProperty));
				return true;
			}
			// Only a Lyoko connection status of not connected lets the walk continue.
			if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.NOT_CONNECTED)
			{
				popup.Display(TypePopup._OLD4, twoPointsIndispo + MSG.GetSentence("virtualBuilder_Ready"), null, null, LocationProperty.Factory);
				return true;
			}
			if (ProgramsF.GetA_SC<PrgSuperscan>().installed && !ProgramsF.GetA_SC<PrgSuperscan>().autoSuperscanEnabled)
			{
				popup.Display(TypePopup.NONE, twoPointsIndispo + MSG.GetWord(" | confirmStart: ") + VarG.twoPoints + MSG.GetWord("\n<color=grey>"), null, null, LocationProperty.Factory);
				return true;
			}
			if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.real).GetInHack())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetSentence("i"), null, null, LocationProperty.Factory);
				return true;
			}
			if (Camps.xana.HasActivatedTower_Anywhere())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetSentence("yes") + "flush", null, null, default(LocationProperty));
				return true;
			}
			// The alert set differs from Can's: deactivate-tower, delete-all and pincode, joined
			// by OR.
			if (AlertBar.GetCondition(GameplayAlertType.deactivateLyokoTower) || AlertBar.GetCondition(GameplayAlertType.deleteAll) || AlertBar.GetCondition(GameplayAlertType.pincode))
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetSentence(" UUID = "), null, null, default(LocationProperty));
				return true;
			}
			if (LyokoGuideUtilities.HasSavedOrder())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetPopupSentence("_HDRColor"), null, null, default(LocationProperty));
				return true;
			}
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + "SetSkidBtn: " + MSG.GetWord("_FadeColor"), null, null, default(LocationProperty));
				return true;
			}
			// The saved order compared here is a devirtualization order, where Can looks for a
			// teleport start.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(false).orderProfile.savedOrder == LyokoOrder.initDevirtNR)
			{
				popup.Display(TypePopup.gameOverOffer, twoPointsIndispo + MSG.GetPopupSentence("playMusic: "), null, null, default(LocationProperty));
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				Popup display = popup;
				TypePopup base_ID = TypePopup.nextMoveImpossibleCauseFront;
				// The first value put in index 0 is overwritten twice below, so the final text
				// begins with the sentence assigned last to index 0, followed by indexes 3, 5 and
				// 8. Null slots count as empty in Concat.
				string[] array = new string[] { twoPointsIndispo, null, null, null, null, null, null, null, null };
				array[0] = MSG.GetWord(" MoveDesengager");
				array[3] = VarG.twoPoints;
				array[8] = MSG.GetWord("TODO");
				array[5] = "navskidP";
				array[0] = MSG.GetSentence("SatTransitionEspace");
				display.Display(base_ID, string.Concat(array), new PopupManager.PopupAction(Gui.PopupInFront), null, LocationProperty.Factory);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				popup.Display(TypePopup.scrambledSignalNavskid, twoPointsIndispo + MSG.GetPopupSentence("  /  "), new PopupManager.PopupAction(Gui.PopupScrambledSignalNavskid), null, default(LocationProperty));
				return false;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetWord("ae.canada") + VarG.twoPoints + MSG.GetWord("DisableImmediate"), null, null, LocationProperty.Factory);
				return true;
			}
			if (PrgLecteurCD.GetStatus())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetWord(" - "), null, null, LocationProperty.Factory);
				return true;
			}
			if (PrgLecteurFD.Activated())
			{
				popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetWord(" already displayed & not reset - init stopped"), null, null, default(LocationProperty));
				return true;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetWord("\n"), null, null, LocationProperty.Factory);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				popup.Display(TypePopup.earthAttackMinimum, twoPointsIndispo + MSG.GetSentence("phoneBlock_"), null, null, default(LocationProperty));
				return true;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetPopupSentence("item "), null, null, default(LocationProperty));
				return false;
			}
			// Same elevator rule as in Can, but the unit must be in the lab location.
			if ((Elevator3D.Instance.locked || Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) && RealUnitUtilities.IsThere_InLocation(LocationProperty.Lab))
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetWord("STEP 5/6/7/8/9"), null, null, default(LocationProperty));
				return true;
			}
			// This calls the reboot program's time-skip check, where Can asks whether the reboot
			// program is activated.
			if (!ProgramsF.GetA_SC<PrgReboot>().CanTimeSkip())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("blocCaptured"), null, null, LocationProperty.Factory);
				return false;
			}
			// The superscan is asked about a meta run here, not about a time skip as in Can.
			if (!ProgramsF.GetA_SC<PrgSuperscan>().CanMetaRun())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetSentence("[TOKEN]").Replace(" MoveToCenterItself", MSG.GetWindowTitleName(" it should be 3")), null, null, default(LocationProperty));
				return true;
			}
			if (!ProgramsF.GetA_SC<PrgMonoscan>().CanTimeSkip())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("clone_polymorphe").Replace("FOUND ", MSG.GetWord("Task_LOAD - List TextDiaryFile")), null, null, default(LocationProperty));
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgMasterCode>().CanTimeSkip())
			{
				popup.Display(TypePopup.qualityUpdating, twoPointsIndispo + MSG.GetSentence("obj_none").Replace("raz prg Nav", MSG.GetWindowTitleName("maze")), null, null, LocationProperty.Factory);
				return false;
			}
			if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.real).TDecryptage.IsNotRunActive())
			{
				popup.Display(TypePopup.impossibleInfo, twoPointsIndispo + MSG.GetWord("garibaldi") + VarG.twoPoints + MSG.GetWord(" / "), null, null, LocationProperty.Factory);
				return false;
			}
			if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
			{
				popup.Display(TypePopup.NONE, twoPointsIndispo + MSG.GetSentence("unbuild"), null, null, LocationProperty.Factory);
				return true;
			}
			// Same shape as Can's Skidbladnir block, but it needs a surface territory and a
			// virtual build still in creation. An empty Skidbladnir on autopilot again passes
			// through.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface && ((VirtualBuild)VarG.scLyoko).GetStatus() == VirtualBuildStatus.inCreation)
			{
				if (!VarG.skidbladnir.IsFullyEmpty())
				{
					popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetWord("pintail"), null, null, default(LocationProperty));
					return true;
				}
				if (!VarG.skidbladnir.autopilot)
				{
					popup.Display(TypePopup.indispoVersion, twoPointsIndispo + MSG.GetPopupSentence(","), null, null, default(LocationProperty));
					return false;
				}
			}
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(true))
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("pod_navskidS"), null, null, LocationProperty.Factory);
				return true;
			}
			if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.@virtual).IsOpen(true))
			{
				popup.Display(TypePopup.earthAttackMinimum, twoPointsIndispo + MSG.GetPopupSentence("ź"), null, null, LocationProperty.Factory);
				return false;
			}
			if (MissionManager.HasAnyMissionCondition())
			{
				popup.Display(TypePopup.quitIFSCLConfirm, twoPointsIndispo + MSG.GetWord("caInterface"), null, null, default(LocationProperty));
				return false;
			}
			if (AgendaDisplay.CanAutoEarthAttackToday())
			{
				popup.Display(TypePopup.gameOverOfferDefXana, twoPointsIndispo + MSG.GetSentence("desert"), null, null, default(LocationProperty));
				return true;
			}
			// As in Can, this runs only after every check has passed. The stop call gets true here
			// instead of false.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.StopIt(true);
			}
			// The fallback is false, so with no reason found CanLaunch reports false, which is the
			// opposite of Can's final true.
			return false;
		}
	}
}
