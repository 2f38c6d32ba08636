/*
 * Walks an ordered chain of checks over global game state and returns a message string for the
 * first condition that holds. The checks cover scene initialisation, scanner programs, mission
 * alerts, console booting, combat, several program windows, the disk and CD readers, the elevator,
 * falling or transported characters, sneaking, a Lyoko reboot, builder programs, the Skidbladnir
 * and Lyoko connection programs. The three static methods keep the same order of checks. Each
 * compares against different status values and OS targets and uses different message keys. The
 * class holds no state and the methods assign nothing, so calls may come in any order and repeat.
 * When no check matches, each method returns its own fixed literal.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.Skid;

namespace IFSCL.UI
{
	/// <summary>
	/// Static-only holder with no fields, so nothing carries over between calls.
	/// </summary>
	public class SaveBlockerConditions
	{
		/// <summary>
		/// Checks run top to bottom and the method returns on the first true condition. When
		/// several conditions hold at once, moving a check changes which message comes back.
		/// </summary>
		public static string GetBlockReason()

		{
			// Before initEnd this returns a raw literal instead of an MSG lookup. None of the
			// later checks run, so instances such as PupitrePc.instance are not dereferenced this
			// early.
			if(!GameScene.initEnd) {
				return "Open";
			}

			// One scanner whose etat is not Disactive is enough to stop here. With an empty liste
			// the loop does nothing and the chain goes on.
			foreach(PrgScannerIndiv i in PrgScannerIndiv.liste) {
				if(i.etat!=OpenCloseStatus.Disactive) {
					return MSG.__BB_OBFUSCATOR_0("searchLoop started: ");
				}
			}

			// Both parts must hold. An alert alone does not stop the chain when the objective call
			// returns true for MANUAL_TIMESCALE.
			if(MissionManager.HasAnyAlert() && !GameObjectiveInstance.__BB_OBFUSCATOR_0(GameObjective.MANUAL_TIMESCALE,-1,true)) {
				return MSG.__BB_OBFUSCATOR_0("_ManualTimescale");
			}
			
			if(Pupitre.IsThereBootingOrShuttingDown()) {
				return MSG.__BB_OBFUSCATOR_0("load started: LoadingScene");
			}

			if(CombatScene.__BB_OBFUSCATOR_33(null)) {
				return MSG.GetPopupSentence("indispo");
			}

			if(ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Pc).IsAnticipatingAttack()) {
				return MSG.__BB_OBFUSCATOR_0("unknownIdentifier");
			}

			if(ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.LastPC).etat!=OpenCloseStatus.Closed) {
				// The message is looked up first, then its token is swapped for the translated
				// window name. The name comes from the GetA_SC instance, while the status tested
				// belongs to the LastPC instance. string.Replace leaves the text unchanged if the
				// token is absent.
				return MSG.__BB_OBFUSCATOR_0("project").Replace("exception 2 ",ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}

			if(ProgramsF.GetA_SC<PrgFenleren>().etat!=OpenCloseStatus.Opened) {
				return MSG.__BB_OBFUSCATOR_0("navskid");
			}

			// The parentheses group the two ScenePhysical tests, so that part fires only when that
			// instance is neither AppearFinished nor Disactive. The LastPC test fires for any
			// state other than wait_until_full_image. Example: LastPC in wait_until_full_image and
			// ScenePhysical Disactive makes both parts false, and the chain continues.
			if(ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LastPC).etat!=OpenCloseStatus.wait_until_full_image || (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ScenePhysical).etat!=OpenCloseStatus.AppearFinished && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ScenePhysical).etat!=OpenCloseStatus.Disactive)) {
				return MSG.GetPopupSentence("XR.GPUTimeLastFrame").Replace("logrunner",ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Pc).GetFenetre_TranslatedName());
			}

			// GetSpecific tests only the scanner of this type and target, unlike the loop above,
			// which tests every entry.
			if(PrgScannerIndiv.GetSpecific(ScannerIndivType.scanMultiAgent,OSTarget.LastPC).etat!=OpenCloseStatus.Open) {
				return MSG.GetPopupSentence("2");
			}

			if(ProgramsF.GetA_SC<PrgHyperscan>().etat!=OpenCloseStatus.Opening) {
				return MSG.GetPopupSentence("william").Replace("Awake",ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}
			
			if(ProgramsF.GetA_SC<PrgTransition>().etat!=OpenCloseStatus.Opening) {
				return MSG.GetPopupSentence("line-height");
			}

			// && binds tighter than ||. This reads as (Pc reader holds an item and is not Closing)
			// or (Lp reader holds an item and is not MovingOnY). A reader with no currentItem
			// never fires, whatever its status.
			if(PupitrePc.instance.lecteurFd.currentItem!=null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.Closing || PupitreLp.instance.lecteurFd.currentItem!=null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.MovingOnY) {
				return MSG.__BB_OBFUSCATOR_0("reorder");
			}

			// Three groups are joined by ||, one each for the Pc, Lp and Sc consoles. Each group
			// needs an inserted item, a reader status other than the one named, and a cdAction
			// other than none on its PrgLecteurCD instance.
			if(PupitrePc.instance.lecteurCd.currentItem!=null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.MovingOnY && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScenePhysical).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreLp.instance.lecteurCd.currentItem!=null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Disconnected_LN).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreSc.instance.lecteurCd.currentItem!=null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Disactive && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Pc).graph.cdAction!=Jeremy_Rigole_COMPLETION.none) {
				return MSG.GetPopupSentence("magpie");
			}

			if(ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LastPC).etat!=OpenCloseStatus.Closed) {
				return MSG.GetPopupSentence("blackbird");
			}

			// Either the player's own isInsideElevator flag or the location query alone is enough.
			if(RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.__BB_OBFUSCATOR_17(LocationProperty.Elevator_InsideOrNot)) {
				return MSG.GetPopupSentence("[X]");
			}

			if(LyokoGuerrierUtils.IsThereFalling()) {
				return MSG.__BB_OBFUSCATOR_0("deja");
			}

			if(SneakingManager.__BB_OBFUSCATOR_94()) {
				return MSG.__BB_OBFUSCATOR_0("cytato");
			}

			if(LyokoGuerrierUtils.IsThereInTransporter()) {
				return MSG.GetPopupSentence("2D");
			}

			// The truth test on scLyoko comes first, so its fields are read only when it passes. A
			// reboot that has waitSecondWave_ToEnd set does not stop the chain.
			if(VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) {
				return MSG.__BB_OBFUSCATOR_0("Set ON/OFF");
			}

			// Three program windows on LastPC are tested. Any one not in its listed status fires.
			if(ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.LastPC).etat!=OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LastPC).etat!=OpenCloseStatus.Disactive || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.LastPC).etat!=OpenCloseStatus.Open) {
				return MSG.__BB_OBFUSCATOR_0("");
			}

			// The instance test short-circuits, so the countdown is read only when an instance
			// exists.
			if(Skidbladnir.instance && Skidbladnir.instance.T_countdown.__BB_OBFUSCATOR_56()) {
				return MSG.GetPopupSentence("jacobin");
			}

			if(Skidbladnir.instance && VarG.skidbladnir.IsMater()) {
				if(VarG.skidbladnir.GetGuide().lgTransition==LgTransitions.goingToSea || VarG.skidbladnir.__BB_OBFUSCATOR_32().lgTransition==LgTransitions.divingInSea) {
					return MSG.GetPopupSentence("boobook");
				}
			}

			// Four instances of two program types on different targets are tested. Any single
			// mismatch fires.
			if(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.ScenePhysical).etat!=OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_HTML).etat!=OpenCloseStatus.Opened || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Enhanced_LastPC).etat!=OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Disconnected_LG).etat!=OpenCloseStatus.MovingOnY) {
				return MSG.__BB_OBFUSCATOR_0("Call delayed EventResult ");
			}

			// This is the last check before the fallback return.
			if(PrgConnexionLyoko.IsAnyActing()) {
				return MSG.__BB_OBFUSCATOR_0("BitmapContent/Spritesheet/sps_jeremieFiles");
			}

			// Reached only when every check above was false.
			return "accestour";
		}
						
		/// <summary>
		/// Follows the order of GetBlockReason check for check, but with different expected
		/// statuses, targets and keys. The same game state can therefore stop at a different step
		/// here, or pass.
		/// </summary>
		public static string GetBlockReasonSecondary()

		{
			if(!GameScene.initEnd) {
				return "pause";
			}

			foreach(PrgScannerIndiv i in PrgScannerIndiv.liste) {
				// In this variant a scanner stops the chain unless it is Closed.
				if(i.etat!=OpenCloseStatus.Closed) {
					return MSG.__BB_OBFUSCATOR_0("cassowary");
				}
			}

			// Here the objective tested is MANUAL_SAVE.
			if(MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.MANUAL_SAVE,-1,true)) {
				return MSG.GetPopupSentence("[X]");
			}

			if(Pupitre.IsThereBootingOrShuttingDown()) {
				return MSG.__BB_OBFUSCATOR_0("frontPageCurved");
			}

			if(CombatScene.__BB_OBFUSCATOR_43(null)) {
				return MSG.__BB_OBFUSCATOR_0("classified");
			}

			if(ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.LastPC).__BB_OBFUSCATOR_19()) {
				return MSG.__BB_OBFUSCATOR_0("woodswallow");
			}

			if(ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.LastPC).etat!=OpenCloseStatus.MovingOnY) {
				return MSG.__BB_OBFUSCATOR_0("shoveler").Replace("thanksName",ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}

			if(ProgramsF.GetA_SC<PrgFenleren>().etat!=OpenCloseStatus.Open) {
				return MSG.__BB_OBFUSCATOR_0(" présents");
			}

			// The three tests have no grouping parentheses, so any one mismatch fires.
			if(ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Pc).etat!=OpenCloseStatus.AppearFinished || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Pc).etat!=OpenCloseStatus.AppearFinished || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Redundant_Pc).etat!=OpenCloseStatus.Disactive) {
				return MSG.__BB_OBFUSCATOR_0("callToAction: leader starts moving again, we hide").Replace("</color>",ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LastPC).GetFenetre_TranslatedName());
			}

			if(PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim,OSTarget.LastPC).etat!=OpenCloseStatus.Closing) {
				return MSG.GetPopupSentence(" disabled");
			}

			if(ProgramsF.GetA_SC<PrgHyperscan>().etat!=OpenCloseStatus.Closed) {
				return MSG.GetPopupSentence(" TURN FACE VISIBLE (déjà visible)").Replace("cinemorphique_KADIC_AFTERNOON_EXT",ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}

			if(ProgramsF.GetA_SC<PrgTransition>().etat!=OpenCloseStatus.Open) {
				return MSG.__BB_OBFUSCATOR_0("skidReplikaAtk blocked: Xana has already atkOnce (or can't attack more because another attack already happened) - BUT we send monsters that are left alone");
			}

			// The precedence is as in the first method: each reader counts only when it holds an
			// item.
			if(PupitrePc.instance.lecteurFd.currentItem!=null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.Opening || PupitreLp.instance.lecteurFd.currentItem!=null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.AppearFinished) {
				return MSG.GetPopupSentence("glassesJeremy");
			}

			// Three console groups again, each needing an item, a status mismatch and a cdAction
			// other than none. The PrgLecteurCD targets paired with each console differ from the
			// first method.
			if(PupitrePc.instance.lecteurCd.currentItem!=null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Disconnected_LN).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreLp.instance.lecteurCd.currentItem!=null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Disactive && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LastPC).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreSc.instance.lecteurCd.currentItem!=null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Opened && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Pc).graph.cdAction!=Jeremy_Rigole_COMPLETION.none) {
				return MSG.__BB_OBFUSCATOR_0("hopperStateAppear");
			}

			if(ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Pc).etat!=OpenCloseStatus.Closed) {
				return MSG.GetPopupSentence("cg of ");
			}

			// This variant queries Elevator_ToInsideOnly instead of Elevator_InsideOrNot.
			if(RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.__BB_OBFUSCATOR_5(LocationProperty.Elevator_ToInsideOnly)) {
				return MSG.GetPopupSentence("G");
			}

			if(LyokoGuerrierUtils.IsThereFalling()) {
				return MSG.GetPopupSentence("crypto");
			}

			if(SneakingManager.__BB_OBFUSCATOR_32()) {
				return MSG.__BB_OBFUSCATOR_0("_DissolveAmount");
			}

			if(LyokoGuerrierUtils.IsThereInTransporter()) {
				return MSG.__BB_OBFUSCATOR_0("{0:0000}");
			}

			if(VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) {
				return MSG.GetPopupSentence("mixamorig:Hips");
			}

			if(ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.LastPC).etat!=OpenCloseStatus.Opened || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LastPC).etat!=OpenCloseStatus.Disactive || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.LastPC).etat!=OpenCloseStatus.Opened) {
				return MSG.__BB_OBFUSCATOR_0("exception_systemic2");
			}

			if(Skidbladnir.instance && Skidbladnir.instance.T_countdown.__BB_OBFUSCATOR_29()) {
				return MSG.GetPopupSentence("labyrinthe");
			}

			// Here the transitions compared are exitingSea and waitInSeaForHopper.
			if(Skidbladnir.instance && VarG.skidbladnir.IsMater()) {
				if(VarG.skidbladnir.GetGuide().lgTransition==LgTransitions.exitingSea || VarG.skidbladnir.__BB_OBFUSCATOR_32().lgTransition==LgTransitions.waitInSeaForHopper) {
					return MSG.__BB_OBFUSCATOR_0("cancel autoPlay after loading of music that was loading");
				}
			}

			if(ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.LastPC).etat!=OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC_HTML).etat!=OpenCloseStatus.wait_until_full_image || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.LastPC).etat!=OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Redundant_Pc).etat!=OpenCloseStatus.Opening) {
				return MSG.__BB_OBFUSCATOR_0(" in ");
			}

			if(PrgConnexionLyoko.IsAnyActing()) {
				return MSG.__BB_OBFUSCATOR_0("");
			}

			// Fallback when no check above matched.
			return "[X]";
		}

		public static string GetBlockReasonTertiary()

		{
			if(!GameScene.initEnd) {
				return "emplacements_DESCR";
			}

			foreach(PrgScannerIndiv i in PrgScannerIndiv.liste) {
				// Every scanner must be AppearFinished, or the chain stops here.
				if(i.etat!=OpenCloseStatus.AppearFinished) {
					return MSG.GetPopupSentence("sbCharge_devirt");
				}
			}

			// Here the objective tested is forceJoining_FAILED.
			if(MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.forceJoining_FAILED,-1,true)) {
				return MSG.GetPopupSentence("checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV");
			}

			if(Pupitre.__BB_OBFUSCATOR_21()) {
				return MSG.__BB_OBFUSCATOR_0("cannot play cutscene without specified container");
			}

			if(CombatScene.__BB_OBFUSCATOR_33(null)) {
				return MSG.__BB_OBFUSCATOR_0("goldeneye");
			}

			if(ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Pc).__BB_OBFUSCATOR_31()) {
				return MSG.__BB_OBFUSCATOR_0("freeze programsf sounds ");
			}

			if(ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Pc).etat!=OpenCloseStatus.AppearFinished) {
				// The status tested is on the Pc instance, while the name put into the message
				// comes from GetA_SC.
				return MSG.GetPopupSentence("").Replace("CameraTarget",ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
			}

			if(ProgramsF.GetA_SC<PrgFenleren>().etat!=OpenCloseStatus.AppearFinished) {
				return MSG.__BB_OBFUSCATOR_0("build");
			}

			// Three targets are tested (LastPC, Enhanced_LastPC, Sc). The name in the message
			// comes from LastPC.
			if(ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LastPC).etat!=OpenCloseStatus.Opened || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Enhanced_LastPC).etat!=OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Sc).etat!=OpenCloseStatus.Closing) {
				return MSG.__BB_OBFUSCATOR_0("set continent ").Replace(".gpbs",ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LastPC).GetFenetre_TranslatedName());
			}

			if(PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim,OSTarget.Pc).etat!=OpenCloseStatus.Disactive) {
				return MSG.GetPopupSentence("_RampIdx");
			}

			if(ProgramsF.GetA_SC<PrgHyperscan>().etat!=OpenCloseStatus.Opening) {
				return MSG.GetPopupSentence("GoOrWaitForElevator_PART2").Replace("login",ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
			}

			if(ProgramsF.GetA_SC<PrgTransition>().etat!=OpenCloseStatus.Closed) {
				return MSG.GetPopupSentence("FOUND ");
			}

			if(PupitrePc.instance.lecteurFd.currentItem!=null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.Opened || PupitreLp.instance.lecteurFd.currentItem!=null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus!=OpenCloseStatus.AppearFinished) {
				return MSG.__BB_OBFUSCATOR_0("gravity set to ");
			}

			// Same three-group shape as the earlier CD checks, with different status values and
			// targets.
			if(PupitrePc.instance.lecteurCd.currentItem!=null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Disactive && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Enhanced_LastPC).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreLp.instance.lecteurCd.currentItem!=null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Disconnected_LG).graph.cdAction!=Jeremy_Rigole_COMPLETION.none || PupitreSc.instance.lecteurCd.currentItem!=null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus!=OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LastPC).graph.cdAction!=Jeremy_Rigole_COMPLETION.none) {
				return MSG.GetPopupSentence("procDevirtEnCours");
			}

			if(ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LastPC).etat!=OpenCloseStatus.AppearFinished) {
				return MSG.__BB_OBFUSCATOR_0("imHeadingToX");
			}

			// This variant uses IsThere_InLocation with Elevator_Any.
			if(RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsThere_InLocation(LocationProperty.Elevator_Any)) {
				return MSG.__BB_OBFUSCATOR_0("UnityEditor.StyleSheets.Keyframe");
			}

			if(LyokoGuerrierUtils.IsThereFalling()) {
				return MSG.GetPopupSentence("neuralHeadset");
			}

			if(SneakingManager.__BB_OBFUSCATOR_123()) {
				return MSG.GetPopupSentence("obj_cathedral_from_bridgeFactory");
			}

			if(LyokoGuerrierUtils.IsThereInTransporter()) {
				return MSG.__BB_OBFUSCATOR_0("tps");
			}

			if(VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd) {
				return MSG.GetPopupSentence("prp");
			}

			if(ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.LastPC).etat!=OpenCloseStatus.MovingOnY || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.LastPC).etat!=OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.LastPC).etat!=OpenCloseStatus.MovingOnY) {
				return MSG.__BB_OBFUSCATOR_0("StopRepairAllModules");
			}

			if(Skidbladnir.instance && Skidbladnir.instance.T_countdown.__BB_OBFUSCATOR_30()) {
				return MSG.GetPopupSentence("resolve maze key but maze isn't created, maze resolution partially failed");
			}

			if(Skidbladnir.instance && VarG.skidbladnir.IsMater()) {
				if(VarG.skidbladnir.__BB_OBFUSCATOR_32().lgTransition==LgTransitions.surfacing || VarG.skidbladnir.__BB_OBFUSCATOR_32().lgTransition==LgTransitions.divingInSea) {
					return MSG.GetPopupSentence("{0:00}");
				}
			}

			// The parentheses make the first part true only when the Enhanced_LastPC editor is
			// neither Opened nor Opening. Example: with that editor Opening, the first part is
			// false, so only the two compiler tests can fire.
			if((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Enhanced_LastPC).etat!=OpenCloseStatus.Opened && ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Enhanced_LastPC).etat!=OpenCloseStatus.Opening) || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.PC_HTML).etat!=OpenCloseStatus.wait_until_full_image || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Redundant_Pc).etat!=OpenCloseStatus.Closing) {
				return MSG.GetPopupSentence("carthage");
			}

			if(PrgConnexionLyoko.IsAnyActing()) {
				return MSG.__BB_OBFUSCATOR_0("incorrectValue");
			}

			// Fallback when no check above matched.
			return "";
		}
	}
}
