/*
 * Decides whether a time skip may start and whether it may end, each through a static method that
 * runs an ordered list of game-state checks. Both methods choose one popup up front: the warning
 * popup while paused, otherwise the impossible popup. The first check that blocks shows a message
 * on that popup, with the shared unavailable prefix, and returns. Neither method keeps state of
 * its own; they read globals on VarG, program instances fetched through ProgramsF, and several
 * utility classes. A call that passes every check still has an effect: it erases the top mission
 * when any alert exists, then returns true.
 */
using System;
using IFSCL;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class TimeSkipCondition : MonoBehaviour
	{
		/// <summary>
		/// Checks run strictly in the written order, so an earlier match hides every later one. For
		/// example, if the console is not shutting down, nothing else is evaluated. Several matched
		/// branches show a popup yet return true, so a shown popup does not by itself mean the skip
		/// was refused.
		/// </summary>
		public static bool IsTimeskipPossible()
		{
			// GameMode.None exits before any popup is chosen, using the dedicated
			// impossible-time-skip popup instead of p.
			if (VarG.gameMode == GameMode.None) { PopupManager.ShowPopupImpossibleTimeSkip(); return false; }
			// Every message below starts with this shared prefix; only the tail differs per check.
			string debutPopup_lowFacility = VarG.twoPointsIndispo;
			IFSCL.UI.Popup p;
			// One popup instance serves whichever branch fires. Paused, a blocked Superscan check
			// shows on the warning popup; unpaused, the same text goes to the impossible popup.
			if (VarG.modePause)
				p = PopupManager.instance.popupWarning;
			else
				p = PopupManager.instance.popupImpossible;

			// The start check needs the console to report shuttingDown; any other boot status
			// blocks here.
			if (PupitreSc.instance.GetStatus() != BootStatus.shuttingDown)
			{
				p.Display(IFSCL.UI.TypePopup.impossibleInfo, debutPopup_lowFacility + MSG.GetSentence("nicolas"), null, null, LocationProperty.virtualWorld);
				return false;
			}

			else if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.CONNECTING)
			{
				// Reached only when the console check passed; the Lyoko connection must be exactly
				// CONNECTING to continue.
				p.Display(IFSCL.UI.TypePopup.impossibleInfo, debutPopup_lowFacility + MSG.GetWord("cannotFind terminal of osTarget "), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().installed && !ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().autoSuperscanEnabled)
			{
				// Blocks only while Superscan is installed and its automatic mode is off; when it
				// is not installed, this check is skipped.
				p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_lowFacility + MSG.GetWord("disquette") + VarG.twoPoints + MSG.GetWord("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete"));
				return false;
			}
			else if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Main).IsPlayingCutscene())
			{
				// The cutscene query goes to the XanaCode program of the Main OS.
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_lowFacility + MSG.GetWord(" | IsPlayingCutscene =  "));
				return false;
			}
			else if (Camps.xana.HasActivatedTower_Anywhere())
			{
				// A Xana tower activated on any territory blocks the start.
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_lowFacility + MSG.GetWord("grouse") + "kadik", null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (AlertBar.GetCondition(GameplayAlertType.none) || AlertBar.GetCondition(GameplayAlertType.eolienneEverest) || AlertBar.GetCondition(GameplayAlertType.lancerPas))
			{
				// Any one of these three alert conditions is enough to block.
				p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_lowFacility + MSG.GetSentence("couldn't apply seeker graphMask"));
				return false;
			}
			else if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())
			{
				// Uses the enemy query that includes the tower the Lyoko warrior is in.
				p.Display(IFSCL.UI.TypePopup.impossibleInfo, debutPopup_lowFacility + MSG.GetWord(": "), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				// Aelita virtualised with no Xana control status blocks; the next branch handles
				// her under some control status.
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_lowFacility + " in " + MSG.GetWord(")"), null, null, LocationProperty.virtualWorld);
				return false;
			}

			else if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.Occilator)
			{
				// Fires only when her guide's saved order is Occilator; it shows the popup but
				// returns true.
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_lowFacility + MSG.GetWord("_FadeCharacter"));
				return true;
			}
			else if (LyokoGuerrierUtils.IsThereInFront())
			{
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_lowFacility + MSG.GetWord("Dalrenor_End") + VarG.twoPoints
				+ MSG.GetWord("new langage global culture selected: ")
				+ "" + MSG.GetWord("overv_mask"), PrgVirt.instance.RandomDirectVirtActor, null, LocationProperty.virtualWorld);
				// Any warrior in front shows this popup, passing a virtualisation actor from
				// PrgVirt, and still returns true.
				return true;
			}
			else if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_lowFacility + MSG.GetPopupSentence(" locError, no config found"), PrgVirt.instance.IndispoVersion);
				// The scrambled-signal case passes PrgVirt's IndispoVersion to the popup and
				// returns true.
				return true;
			}
			else if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_lowFacility + MSG.GetWord("_4_place") + VarG.twoPoints + MSG.GetWord("Look At NULL"), null, null, LocationProperty.virtualWorld);
				return false;
			}

			else if (PrgLecteurCD.IsPlayingSequenceOrTeacherPlay())
			{ p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetWord("piapiac")); return true; }
			else if (PrgLecteurFD.IsCS24_PRG_PLAYING())
			{
				// Blocks while the floppy reader's CS24 program is playing.
				p.Display(IFSCL.UI.TypePopup.earthAttackMinimum, debutPopup_lowFacility + MSG.GetWord("used"));
				return false;
			}
			else if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetWord("overwing"));
				return false;
			}
			else if (LyokoGuerrierUtils.IsThereInScanner())
			{
				p.Display(IFSCL.UI.TypePopup.earthAttackMinimum, debutPopup_lowFacility + MSG.GetPopupSentence("carthage"), null);
				// A warrior in a scanner shows this message but returns true.
				return true;
			}
			else if (LyokoGuerrierUtils.IsThereFalling())
			{
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_lowFacility + MSG.GetWord("RandomDirectVirtRemembered at tower"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (RealWorld.Elevator3D.Instance.locked || RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
				if (RealUnitUtilities.IsRealXanaPowerActive(LocationProperty.realWorld))
				{
					// Blocking needs both an elevator state and active real-world Xana power. If
					// the elevator test fails, or it passes but the power test fails, control
					// leaves this chain and continues with the program checks below.
					p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_lowFacility + MSG.GetWord("VERY EASY"));
					return true;
				}

			// A new chain starts here and runs whenever no branch above returned. Reboot,
			// Superscan, Monoscan and MasterCode are each asked CanTimeSkip, in that order.
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgReboot>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetWord("costume loading of "));
				return false;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().CanTimeSkip())
			{
				// The looked-up sentence has a substring replaced by a window title name before
				// display; this branch returns true.
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_lowFacility + MSG.GetSentence("totalSave").Replace("fr", MSG.GetWindowTitleName("CREATE FX")), null, null, LocationProperty.virtualWorld);
				return true;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetSentence("woodpecker").Replace("ON CLICK ", MSG.GetWindowTitleName("submitValue: ")), null, null, LocationProperty.virtualWorld);
				return true;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMasterCode>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_lowFacility + MSG.GetSentence("cannot find animator component on characterModel").Replace("\n", MSG.GetWindowTitleName("{0:00}:{1:00}:{2:00}")), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Main).TDecryptage.IsTeleScreening())
			{
				// The decryption query goes to the journal program of the Main OS.
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetWord("ResolutionHeight") + VarG.twoPoints + MSG.GetWord(""));
				return true;
			}
			else if (VarG.skidbladnir.rawPowerState == Skid.RawPowerState.ReadyToReceivePower)
			{
				// A Skidbladnir in the ReadyToReceivePower state blocks.
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_lowFacility + MSG.GetSentence("_vb: "), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated)
			{
				// Fully empty with autopilot on falls through to the next chain. Fully empty with
				// autopilot off, or not fully empty, blocks.
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_lowFacility + MSG.GetWord("enterCommand"));
						return false;
					}
				}
				else
				{
					p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_lowFacility + MSG.GetPopupSentence("visual_notOnCarthage"));
					return false;
				}
			}
			// The last chain blocks while either program window is open, a mission is queued or
			// the agenda is active.
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				p.Display(IFSCL.UI.TypePopup.earthAttackMinimum, debutPopup_lowFacility + MSG.GetWord("[X]"));
				return false;
			}
			else if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Secondary).IsOpen(false))
			{
				// Queries the XanaTerrestre program of the Secondary OS, not the Main one.
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_lowFacility + MSG.GetPopupSentence("retrieveData"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (MissionManager.IsMissionInQueue())
			{
				p.Display(IFSCL.UI.TypePopup.impossibleInfo, debutPopup_lowFacility + MSG.GetWord("aelita"), null, null, LocationProperty.virtualWorld); return false;
			}
			else if (AgendaDisplay.IsActive())
			{
				p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_lowFacility + MSG.GetSentence("modifvoix")); return false;
			}

			//pas d'alerte rédhib dispo ici (peut lancer alerte)	
			if (MissionManager.HasAnyAlert())
				MissionManager.EraseTopMission(false);
			// Reached only when nothing returned earlier. The top mission was erased just above if
			// any alert existed, so a caller that only probes availability still changes mission
			// state.
			return true;
		}


		/// <summary>
		/// Runs the same order of checks as IsTimeskipPossible, but many branches expect other
		/// states or query other objects. Examples are the running console, a connected link, the
		/// Secondary OS, other alert types and the Disengager order. Several branches also differ
		/// in whether they return true or false.
		/// </summary>
		public static bool IsTimeskipEndPossible()
		{
			// Story mode exits at once through the instant popup, before a popup is chosen.
			if (VarG.gameMode == GameMode.Story) { PopupManager.InstaPopupTS(); return false; }

			// Shared prefix for every message of the end check.
			string debutPopup_TSend = VarG.twoPointsIndispo;
			IFSCL.UI.Popup p;
			if (VarG.modePause)
				p = PopupManager.instance.popupWarning;
			else
				p = PopupManager.instance.popupImpossible;

			// The end check needs the console to report running.
			if (PupitreSc.instance.GetStatus() != BootStatus.running)
			{
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_TSend + MSG.GetWord("no more lw translated xana stops its attack as he was trying to take control of the tower"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (ProgramsF.GetA_SC<PrgConnexionLyoko>().GetStatus() != ConnexionStatus.connected)
			{
				// The Lyoko connection must be exactly connected here.
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_TSend + MSG.GetWord("manqueEnergieProgOFF"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().installed && !ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().autoSuperscanEnabled)
			{
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_TSend + MSG.GetWord("_ColorNew") + VarG.twoPoints + MSG.GetWord("materCodesObtained"));
				return false;
			}
			else if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Secondary).IsPlayingCutscene())
			{
				// Unlike the start check, the cutscene query goes to the XanaCode program of the
				// Secondary OS.
				p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_TSend + MSG.GetWord("secondes"));
				return false;
			}
			else if (Camps.xana.HasActivatedTower_Anywhere())
			{
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_TSend + MSG.GetWord("system") + " - ", null, null, LocationProperty.virtualWorld);
				// An activated tower shows this popup but returns true.
				return true;
			}
			else if (AlertBar.GetCondition(GameplayAlertType.deactivateLyokoTower) || AlertBar.GetCondition(GameplayAlertType.sendSkidFinalPosition) || AlertBar.GetCondition(GameplayAlertType.playLgReef))
			{
				// Checks a different set of three alert types from the start check; any one of
				// them shows the popup and returns true.
				p.Display(IFSCL.UI.TypePopup.gameOverOffer, debutPopup_TSend + MSG.GetWord("diffvirt"));
				return true;
			}
			else if (LyokoGuideUtilities.IsThereEnemies_AttackingTower())
			{
				// Uses the tower-attack query without the warrior-location variant.
				p.Display(IFSCL.UI.TypePopup.NONE, debutPopup_TSend + MSG.GetWord("brassens"));
				return false;
			}
			else if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_TSend + "" + MSG.GetWord("annulerV"), null, null, LocationProperty.virtualWorld);
				return false;
			}

			else if (VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.None && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.Disengager)
			{
				// Blocks when Aelita is under some control status and her saved order is
				// Disengager.
				p.Display(IFSCL.UI.TypePopup.gameOverOffer, debutPopup_TSend + MSG.GetWord("SfxRealworld"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (LyokoGuerrierUtils.IsThereInFront())
			{
				p.Display(IFSCL.UI.TypePopup.rewatchSeries, debutPopup_TSend + MSG.GetWord("\n") +
				 VarG.twoPoints + MSG.GetWord("carthage") + "DESCR" + MSG.GetWord("{0:00}"), PrgVirt.instance.RandomDefEndVirt, null, LocationProperty.virtualWorld);
				// Passes PrgVirt's RandomDefEndVirt actor to the popup and returns true.
				return true;
			}

			else if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				// The scrambled-signal case passes IndispoVirtBrouil and returns true.
				p.Display(IFSCL.UI.TypePopup.rewatchSeries, debutPopup_TSend + MSG.GetWord(""), PrgVirt.instance.IndispoVirtBrouil, null, LocationProperty.virtualWorld);
				return true;
			}

			else if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				p.Display(IFSCL.UI.TypePopup._OLD4, debutPopup_TSend + MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("sMapHub_RouteFbDisappear"));
				return false;
			}

			else if (PrgLecteurCD.IsPlayingSequenceOrTeacherPlay())
			{
				p.Display(IFSCL.UI.TypePopup.earthAttackMinimum, debutPopup_TSend + MSG.GetWord("swift"));
				return true;
			}

			else if (PrgLecteurFD.IsCS24_PRG_PLAYING())
			{
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_TSend + MSG.GetWord("incorrectValue"));
				return false;
			}

			else if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_TSend + MSG.GetWord("adnGreenAnim"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			else if (LyokoGuerrierUtils.IsThereInScanner())
			{
				p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_TSend + MSG.GetWord(" TELEPORT TO NULL DESTINATION"));
				// Unlike the start check, a warrior in a scanner blocks the end.
				return false;
			}
			else if (LyokoGuerrierUtils.IsThereFalling())
			{
				p.Display(IFSCL.UI.TypePopup.gameOverOffer, debutPopup_TSend + MSG.GetPopupSentence("dLight_dusk"));
				// A falling warrior shows the popup but returns true.
				return true;
			}

			else if (RealWorld.Elevator3D.Instance.locked || RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
				if (RealUnitUtilities.IsIndustryXanaPowerActive(LocationProperty.realWorld))
				{
					// Asks about industry Xana power rather than real-world Xana power. As at the
					// start, a failed inner test falls through to the program checks.
					p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_TSend + MSG.GetWord(" // by "));
					return false;
				}
			// Second chain; it runs when no branch above returned.
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgReboot>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.earthAttackMinimum, debutPopup_TSend + MSG.GetWord("spurfowl"));
				return false;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_TSend + MSG.GetWord("importProfileForCycleX").Replace(":", MSG.GetWord("linkToSkidLostClone")));
				return false;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_TSend + MSG.GetWord("[X]").Replace("ultrascanTowerAppear", MSG.GetWindowTitleName("\ninteger, dimension(block_size) :: data_block! Original data block")), null, null, LocationProperty.virtualWorld);
				// Monoscan refusing the skip still returns true here; MasterCode's refusal below
				// does too.
				return true;
			}
			else if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMasterCode>().CanTimeSkip())
			{
				p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_TSend + MSG.GetWord("LyokoGuide.diffVirtInfo_lastVirt.Count ").Replace("[PlayerSurname]", MSG.GetWord("EventResult <color=yellow>")), null, null, LocationProperty.virtualWorld);
				return true;
			}
			else if (ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.Secondary).TDecryptage.IsSIDHidden())
			{
				// Checks whether the decryption SID is hidden on the Secondary OS journal program.
				p.Display(IFSCL.UI.TypePopup.gameOverOffer, debutPopup_TSend + MSG.GetWord("johnny") + VarG.twoPoints + MSG.GetWord("SetSpeed at 1"), null, null, LocationProperty.virtualWorld);
				return true;
			}
			else if (VarG.skidbladnir.rawPowerState == Skid.RawPowerState.NotPowered)
			{
				// Blocks when the Skidbladnir is NotPowered.
				p.Display(IFSCL.UI.TypePopup.quitIFSCLConfirm, debutPopup_TSend + MSG.GetWord("_"));
				return false;
			}
			else if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.GetTerritoire().tType == TerritoireType.surface && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated)
			{
				// Same Skidbladnir logic as the start check: only fully empty with autopilot on
				// falls through.
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						p.Display(IFSCL.UI.TypePopup.indispoVersion, debutPopup_TSend + MSG.GetWord(" has been found"), null, null, LocationProperty.virtualWorld);
						return false;
					}
				}
				else
				{
					p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_TSend + MSG.GetWord("played Unit is Null, realUnit didn't got time to initialize ?"));
					return false;
				}
			}
			if (ProgramsF.GetA_SC<PrgFenleren>().IsOpen(false))
			{
				p.Display(IFSCL.UI.TypePopup.qualityUpdating, debutPopup_TSend + MSG.GetWord("_EmissionColor"), null, null, LocationProperty.virtualWorld);
				// An open Fenleren window shows this popup and returns true.
				return true;
			}
			else if (ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.Secondary).IsOpen(false))
			{
				p.Display(IFSCL.UI.TypePopup.impossibleInfo, debutPopup_TSend + MSG.GetWord("couldn't setup boneInit on "), null, null, LocationProperty.virtualWorld);
				// XanaTerrestre open on the Secondary OS also returns true after its popup.
				return true;
			}
			else if (MissionManager.IsMissionInQueue())
			{
				// A queued mission or an active agenda blocks the end.
				p.Display(IFSCL.UI.TypePopup.gameOverOffer, debutPopup_TSend + MSG.GetWord("0"));
				return false;
			}
			else if (AgendaDisplay.IsActive())
			{
				p.Display(IFSCL.UI.TypePopup.gameOverOfferDefXana, debutPopup_TSend + MSG.GetSentence("restaurer"), null, null, LocationProperty.virtualWorld);
				return false;
			}
			//pas d'alerte rédhib dispo ici (peut lancer alerte)	
			if (MissionManager.HasAnyAlert())
				MissionManager.EraseTopMission(false);
			// When nothing blocked, the end-of-skip path returns true, like the start check.
			return true;
		}
	}


}
