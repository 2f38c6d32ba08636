/*
 * Walks a fixed, ordered list of game-state checks for the save, load and restart actions and
 * returns the popup text for the first check that matches. Each method first gates on
 * GameScene.initEnd and then reads shared static state: individual scanners, mission alerts, phone
 * calls, combat, program window states through ProgramsF, the consoles' drive readers, the
 * player's location, Lyoko warriors, the Skidbladnir and the macrocode programs. Sentences come
 * from MSG.GetPopupSentence, and some have a window's translated name spliced in. When nothing
 * matches, each method returns its own fixed literal instead of a localized sentence.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.RealWorld;
using UnityEngine.EventSystems;
using UnityEngine.Profiling;
using TMPro;
using System;
using IFSCL.Skid;

namespace IFSCL.UI
{
	public partial class SaveBlockerConditions
	{
		#region Save-specific conditions
		/// <summary>
		/// Returns the popup sentence of the earliest matching condition. Because the checks run in
		/// priority order, only that one message reaches the caller, even when several conditions
		/// hold at once.
		/// </summary>
		public static string Blocker_Event()
		{
			// Before scene initialisation has finished, a raw literal is returned without going
			// through MSG, so none of the later checks run.
			if (!GameScene.initEnd)
			{
				return "razAllVb_FromRestart";
			}

			// The first scanner whose etat is not Closed ends the method, and the remaining
			// scanners are not inspected. An empty liste skips this check entirely.
			foreach (var scanner in PrgScannerIndiv.liste)
			{
				//first need to report his scan:
				if (scanner.etat != OpenCloseStatus.Closed)
				{
					return MSG.GetPopupSentence("_BaseColor");
				}
			}

			// Both parts must hold. An active mission alert only returns here when the
			// GameObjective.Test objective is not part of the current game, so having that
			// objective added lets control fall through.
			if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.Test))
			{
				return MSG.GetPopupSentence("storylock bypass from editor");
			}

			if (Pupitre.PhoneCallOccuringAndNotDeclined())
			{
				// A phone call that is in progress and was not declined takes priority over every
				// check below it.
				return MSG.GetPopupSentence("recapPanelsVisible");
			}
			// From here the checks form one else-if chain in which every branch returns, except
			// the Skidbladnir master branch, whose inner test can fail. That branch and the
			// no-match case are the only ways to reach the macrocode check after the chain.
			if (IFSCL.VirtualWorld.CombatScene.IsThereAnyBattleOngoing())
			{
				return MSG.GetPopupSentence(" )");
			}
			else if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.PC).IsDecrypting())
			{
				return MSG.GetPopupSentence("adnOff");
			}
			else if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).etat != OpenCloseStatus.Open)
			{
				// Replace swaps the given literal inside the sentence for the PrgMemoireLG
				// window's translated name. If the literal does not occur, string.Replace returns
				// the sentence unchanged.
				return MSG.GetPopupSentence("Skid - ClearCentrage_ForFutureLoc, wasSelected= ").Replace("OnLocationDelegate ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence(" | good one being: ");
			}
			else if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).etat != OpenCloseStatus.Open
				&& ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).etat != OpenCloseStatus.Closing)
				|| ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Closing
				)
			{
				// The outer OR makes the MP instance's state and the PC_Fonctions instance's state
				// each sufficient on its own. The spliced-in name always comes from the MP window,
				// whichever side triggered the branch.
				return MSG.GetPopupSentence("diaryToWrite is NULL")
					.Replace("CallOpen_PorteCoulissante - isSousTerrain:", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).GetFenetre_TranslatedName());
			}
			else if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.MP).etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("reset");
			}
			else if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("taldalor")
					.Replace("{0}", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence(" disabled");
			}
			else if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open
					 || PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening)
			{
				// && binds tighter than ||, so each reader is tested as its own pair. For example,
				// a PC floppy reader that holds an item while its interactive element reports
				// Closing makes the first pair true (Closing != Open) and returns, regardless of
				// the Lp reader.
				return MSG.GetPopupSentence("OddGetOutScanner");
			}
			else if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_Fonctions).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary)
			{
				// For each of the three CD readers, a loaded item plus the element's status is not
				// enough. The matching PrgLecteurCD graph must also have a cdAction other than
				// saveClotheIfNecessary, so a reader running that action never triggers this
				// branch.
				return MSG.GetPopupSentence("PrgScannerIndiv.CantSave");
			}
			else if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PC).etat != OpenCloseStatus.Destroyed)
			{
				return MSG.GetPopupSentence("summary");
			}
			else if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsPlayerInPlacePartsId_InThisZone(LocationProperty.zgInt_DesertFakeTerminalAndCommandRoom))
			{
				// Checked against the real-world player: being inside the elevator, or standing in
				// a place part of the zone given by LocationProperty, is enough on its own.
				return MSG.GetPopupSentence("PopUp.cantSave.invinciblePlace");
			}
			else if (LyokoGuerrierUtils.IsThereFalling())
			{
				return MSG.GetPopupSentence("world");
			}
			else if (SneakingManager.IsSneaking())
			{
				return MSG.GetPopupSentence("listecommandes");
			}
			else if (LyokoGuerrierUtils.IsThereInTransporter())
			{
				return MSG.GetPopupSentence(" - realUnit is NULL");
			}
			else if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			{
				// Unity's bool conversion on VarG.scLyoko excludes a missing or destroyed object
				// before isRebooting is read. A reboot only matches while waitSecondWave_ToEnd is
				// false.
				return MSG.GetPopupSentence("=> Instance.mainAudioMixer not properly loaded");
			}
			else if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.PC).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.PC).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Closed
			)
			{
				return MSG.GetPopupSentence("PrgSkidControl.pinningProtocol.PopUp_BlockedCantAccess");
			}
			else if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
			{
				// Skidbladnir.instance goes through Unity's bool conversion before its T_countdown
				// is queried, so a null instance skips this branch.
				return MSG.GetPopupSentence("cEX_fqGoToLab"); //fill  - meet at lab
			}
			else if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
			{
				//master-slave
				if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.navskidDocking
					|| VarG.skidbladnir.GetPassager().lgTransition == LgTransitions.kadic)
				{
					// Inside the master branch, the guide being in navskidDocking or the passenger
					// being in the kadic transition returns here. Any other transition leaves the
					// chain without returning and continues to the macrocode check.
					return MSG.GetPopupSentence("PopUp.Save.CantWhileTransitionningToOrFromSiamParty");
				}
			}

			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Closing
					 || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.MP).etat != OpenCloseStatus.Closing
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.MP).etat != OpenCloseStatus.Closing
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.PC).etat != OpenCloseStatus.Opening
			 )
			{
				// Any one of the four macrocode editor and compiler instances out of its listed
				// state returns here. The test sits after the chain, so it is only reached when no
				// earlier branch returned.
				return MSG.GetPopupSentence("PopUp.Macrocode.WaitEndMacroProcedure");
			}
			else if (PrgConnexionLyoko.AnyVirtualPlayerTryingToJoinIn())
			{
				// Last check before the no-match result: PrgConnexionLyoko reports a virtual
				// player still trying to join in.
				return MSG.GetPopupSentence(", (calculated from ");
			}
			else
			{
				// Returned only when every check above passed. Unlike the other results, it is a
				// fixed literal rather than a localized sentence.
				return "textUpdate error: btnArray undefined ";
			}
		}

		/// <summary>
		/// Follows the same priority order as Blocker_Event, including the fall-through from the
		/// Skidbladnir master branch into the macrocode check, for the load action. The expected
		/// states, OSTargets, objective and sentences differ at many steps, so each branch has to
		/// be read on its own.
		/// </summary>
		public static string LoadBlocker_Event()
		{
			if (!GameScene.initEnd)
			{
				return "computerBoot";
			}

			foreach (var scanner in PrgScannerIndiv.liste)
			{
				//first need to report his scan:
				if (scanner.etat != OpenCloseStatus.Open)
				{
					// Here a scanner triggers the return when its etat is anything but Open.
					return MSG.GetPopupSentence("veryhigh_fem");
				}
			}

			if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.Test_Heavy))
			{
				// The exemption from the alert check here is GameObjective.Test_Heavy rather than
				// GameObjective.Test.
				return MSG.GetPopupSentence("en-US");
			}

			if (Pupitre.PhoneCallOccuringAndNotDeclined())
			{
				return MSG.GetPopupSentence("P");
			}
			if (IFSCL.VirtualWorld.CombatScene.IsThereAnyBattleOngoing())
			{
				return MSG.GetPopupSentence("yellow");
			}
			else if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.PC).IsDecrypting())
			{
				return MSG.GetPopupSentence("XanaCodeIsXanaMemoryCantChangeAnything");
			}
			else if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("skidSensorsAppear").Replace("overboard", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Open)
			{
				return MSG.GetPopupSentence("CharaControlTrack Found ");
			}
			else if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).etat != OpenCloseStatus.Closed
				|| ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Open
				|| ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).etat != OpenCloseStatus.Closed
				)
			{
				// The MP and PC_Fonctions VirtualCom instances are consulted, and the name
				// inserted into the sentence comes from the MP window.
				return MSG.GetPopupSentence("PopUp_Load.WaitEndOfDownloading")
					.Replace("IE_Ov_", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).GetFenetre_TranslatedName());
			}
			else if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.PC).etat != OpenCloseStatus.Open)
			{
				return MSG.GetPopupSentence(", dispo pour aller attaquer le skid sur le Replika");
			}
			else if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closing)
			{
				return MSG.GetPopupSentence("hopperStateDisappear")
					.Replace("challenge type ", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opening)
			{
				return MSG.GetPopupSentence("hawfinch");
			}
			else if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Open
					 || PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing)
			{
				return MSG.GetPopupSentence(" activée par ");
			}
			else if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_Fonctions).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_Skid).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary)
			{
				// The Sc reader here consults the PC_Skid PrgLecteurCD graph, while the Pc and Lp
				// readers use the PC and PC_Fonctions graphs.
				return MSG.GetPopupSentence("PrgScannerIndiv.CantLoad");
			}
			else if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PC).etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("SkidFenleren_03");
			}
			else if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsPlayerInPlacePartsId_InThisZone(LocationProperty.zgInt_KadicGlacierH21_slidePart))
			{
				return MSG.GetPopupSentence("[X]");
			}
			else if (LyokoGuerrierUtils.IsThereFalling())
			{
				return MSG.GetPopupSentence("PopUp.Load.NotWhenRespawning");
			}
			else if (SneakingManager.IsSneaking())
			{
				return MSG.GetPopupSentence("Mouse Y");
			}
			else if (LyokoGuerrierUtils.IsThereInTransporter())
			{
				return MSG.GetPopupSentence("</color> delayed: CUTSCENE is currently playing");
			}
			else if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			{
				return MSG.GetPopupSentence("cadreTransfReverse");
			}
			else if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.PC).etat != OpenCloseStatus.Opening
					 || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.PC).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Opening
			)
			{
				return MSG.GetPopupSentence("videor");
			}
			else if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsGoingToLaunchSoon())
			{
				// The countdown is tested with T_countdown.IsGoingToLaunchSoon here rather than
				// IsRunning.
				return MSG.GetPopupSentence("affCam ");
			}
			else if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
			{
				if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.navskidDecalage_reveil_1
					|| VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.navskidDebutVoyageVers_kadic)
				{
					// Only the guide's transition is inspected, against navskidDecalage_reveil_1
					// and navskidDebutVoyageVers_kadic. Any other value reaches the macrocode
					// check below.
					return MSG.GetPopupSentence("axs");
				}
			}

			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Opening
					 || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.MP).etat != OpenCloseStatus.Opening
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.PC).etat != OpenCloseStatus.Closing
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.MP).etat != OpenCloseStatus.Opening
			 )
			{
				return MSG.GetPopupSentence("POPUP/ Hide: ");
			}
			else if (PrgConnexionLyoko.AnyVirtualPlayerTryingToJoinIn())
			{
				return MSG.GetPopupSentence("IsTeamStartOnSkidSelected = false");
			}
			else
			{
				// Fixed literal returned when no load condition matched.
				return "at";
			}
		}

		/// <summary>
		/// Counterpart of the two methods above for the restart action, with the same ordering and
		/// fall-through structure. Its sentence keys, OSTargets and expected states are its own.
		/// </summary>
		public static string RestartBlocker_Event()
		{
			if (!GameScene.initEnd)
			{
				return "overboard";
			}

			foreach (var scanner in PrgScannerIndiv.liste)
			{
				if (scanner.etat != OpenCloseStatus.Closed)
				{
					// As in the save checks, the first scanner not in the Closed state returns
					// here.
					return MSG.GetPopupSentence("<color=#B93E41FF>");
				}
			}

			if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.Test))
			{
				return MSG.GetPopupSentence("auto targetType ");
			}

			if (Pupitre.PhoneCallOccuringAndNotDeclined())
			{
				return MSG.GetPopupSentence("");
			}
			if (IFSCL.VirtualWorld.CombatScene.IsThereAnyBattleOngoing())
			{
				return MSG.GetPopupSentence("Set Binding with track ");
			}
			else if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.MP).IsDecrypting())
			{
				// Decryption is checked on the MP PrgXanaCode instance here, whereas the save and
				// load checks query PC.
				return MSG.GetPopupSentence("tour");
			}
			else if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("petronia").Replace("continentSelected", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("{0:0}:{1:00}:<size=20>{2:00}</size>");
			}
			else if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MP).etat != OpenCloseStatus.Closed
				|| ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Opening
				|| ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).etat != OpenCloseStatus.Closed
				)
			{
				// Any of the three listed VirtualCom instances out of its compared state triggers
				// this branch. The spliced-in name comes from the PC window.
				return MSG.GetPopupSentence("sup")
					.Replace("{0}", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).GetFenetre_TranslatedName());
			}
			else if (PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent, OSTarget.PC).etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("garganey");
			}
			else if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("martin")
					.Replace("refLyokoLife is NULL", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}
			else if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opening)
			{
				return MSG.GetPopupSentence("%");
			}
			else if (PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed
					 || PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("backup");
			}
			else if (PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_Fonctions).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.MP).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary
					 || PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.MP).graph.cdAction != PrgLecteurCD.Graph.State.saveClotheIfNecessary)
			{
				return MSG.GetPopupSentence("virtualcom");
			}
			else if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.MP).etat != OpenCloseStatus.Opening)
			{
				// PrgSkidControl is read from the MP target in this method.
				return MSG.GetPopupSentence("Triggers");
			}
			else if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsPlayerInPlacePartsId_InThisZone(LocationProperty.zgInt_DesertFakeTerminalAndCommandRoom))
			{
				return MSG.GetPopupSentence("RemoveAllObjectives");
			}
			else if (LyokoGuerrierUtils.IsThereFalling())
			{
				return MSG.GetPopupSentence("Screenshot.ReadPixels");
			}
			else if (SneakingManager.IsSneaking())
			{
				return MSG.GetPopupSentence(", FadeEndType is required");
			}
			else if (LyokoGuerrierUtils.IsThereInTransporter())
			{
				return MSG.GetPopupSentence("");
			}
			else if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			{
				return MSG.GetPopupSentence("TODO45X feedback: there's still at least one cooling System active");
			}
			else if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.MP).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.PC).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.MP).etat != OpenCloseStatus.Closed
			)
			{
				return MSG.GetPopupSentence("none");
			}
			else if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
			{
				return MSG.GetPopupSentence("BitmapContent/Spritesheet/MiniCartePoint");
			}
			else if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
			{
				if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.navskidDocking
					|| VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.kadic)
				{
					// Both transitions tested here are the guide's. A non-matching transition
					// drops through to the macrocode check.
					return MSG.GetPopupSentence("researchXStopped");
				}
			}

			if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_Fonctions).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.MP).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.MP).etat != OpenCloseStatus.Closed
					 || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.PC).etat != OpenCloseStatus.Closed
			 )
			{
				// All four macrocode instances must be Closed for control to pass on to the
				// join-in check.
				return MSG.GetPopupSentence("adesactiver");
			}
			else if (PrgConnexionLyoko.AnyVirtualPlayerTryingToJoinIn())
			{
				return MSG.GetPopupSentence("BattleGuide recyclable");
			}
			else
			{
				// Fixed literal returned when the restart meets none of the conditions.
				return "wattle-eye";
			}
		}
		#endregion
	}
}
