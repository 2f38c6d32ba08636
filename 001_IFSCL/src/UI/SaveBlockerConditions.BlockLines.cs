/*
 * Three static methods each run an ordered series of checks on global game state and return the
 * text for the first check that holds, or a fixed literal when none does. The state read includes
 * program windows looked up through ProgramsF by OS target, the scanner list, the disc readers on
 * the PupitrePc, PupitreLp and PupitreSc singletons, and the mission, combat, sneaking, warrior
 * and vehicle helpers. Nothing is written, so the methods can be called in any order. The order of
 * checks decides which message wins when several conditions hold at once. Until GameScene.initEnd
 * is set, each method returns a literal before any of these lookups run.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL.UI
{
/// <summary>
/// Has no fields; the class only groups the three static methods, and each recomputes its answer
/// from global state on every call.
/// </summary>
public class SaveBlockerConditions
{ 
	/// <summary>
	/// Works top to bottom and returns at the first true test, so an earlier check hides every
	/// later one. For example, if Lyoko is unstable and a battle is also ongoing, the
	/// IsLyokoUnstable message is returned and the combat check is never reached.
	/// </summary>
	public static string GetPcBlockLine()
	{
		// Returns a plain literal rather than a MSG sentence here, and none of the singletons or
		// program lookups below are read.
		if (!GameScene.initEnd)
			return "obj_";
		// Returns as soon as it reaches the first scanner in PrgScannerIndiv.liste whose state is
		// not Disabled, so later scanners are never examined. An empty list falls through to the
		// next check.
		foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
		{
            if (scan.etat != OpenCloseStatus.Disabled)
				return MSG.GetSentence("subjectName");
		}
		// Both parts must hold: an alert exists, and the SkidNotDive objective is not part of the
		// current game.
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.SkidNotDive, -1, true))
			return MSG.GetPopupSentence("\n");
		if (Pupitre.IsLyokoUnstable())
			return MSG.GetSentence("trying to get blockLine number ");
		if (CombatScene.IsThereAnyBattleOngoing(null))
			return MSG.GetSentence("<size=120%>- ");
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.PC).IsOverwrite())
			return MSG.GetPopupSentence("[X]");
		// Replace puts the PrgMemoireLG window's translated name into the sentence. If the search
		// text is not found, the sentence comes back unchanged.
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).etat != OpenCloseStatus.Hidden)
			return MSG.GetPopupSentence("grillesConnexionAnim").Replace("Task_LOAD - List HolovisFile", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Maximized)
			return MSG.GetPopupSentence(" seconds ago</size>");
		// Looks up three PrgVirtualCom instances, one per OS target, and compares each with a
		// different state; any single mismatch is enough. The name inserted below always comes
		// from the PC instance.
		if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.LP).etat != OpenCloseStatus.Minimized || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).etat != OpenCloseStatus.Disabled)
			return MSG.GetPopupSentence("antixana").Replace("textUpdate error: btnArray undefined ", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).GetFenetre_TranslatedName());
		if (PrgScannerIndiv.GetSpecific(ScannerIndivType.SpecificCD_Dup, OSTarget.Any).etat != OpenCloseStatus.Maximized)
			return MSG.GetSentence("{0:0000} | {1:0000}");
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Recognition)
			return MSG.GetSentence("_2D").Replace("keyboardInput_Up", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Hidden)
			return MSG.GetSentence("IsEditor");
		// Each reader's currentItem is checked first, and because && short-circuits,
		// interactiveElement is read only when an item is loaded. An empty reader therefore never
		// matches.
		if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden))
			return MSG.GetPopupSentence("hopperStateAppear");
		// A loaded CD reader matches only when its element state differs from the given one and
		// the paired PrgLecteurCD graph is not in PLAY. For example, with a PC disc loaded, the
		// element not Closing and cdAction PLAY, that group is false.
		if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Skid).graph.cdAction != CdActions.PLAY) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Disabled && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.cdAction != CdActions.PLAY) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Any).graph.cdAction != CdActions.PLAY))
			return MSG.GetSentence("");
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.PC).etat != OpenCloseStatus.Closing)
			return MSG.GetSentence("orb2D");
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAnyAnomalyOnMap(LocationProperty.Elevator))
			return MSG.GetPopupSentence(" for researchSubject ");
		if (LyokoGuerrierUtils.IsThereFalling())
			return MSG.GetPopupSentence("\n");
		if (SneakingManager.IsAnyGuardAngry())
			return MSG.GetSentence("delmas");
		if (LyokoGuerrierUtils.IsThereInTransporter())
			return MSG.GetPopupSentence("Animal");
		// scLyoko is tested before its members are read. A reboot matches only while
		// waitSecondWave_ToEnd is false.
		if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			return MSG.GetPopupSentence("{0:00000}");
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.PC).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Any).etat != OpenCloseStatus.Hidden || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.PC).etat != OpenCloseStatus.Disabled)
			return MSG.GetPopupSentence("recomp");
		if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsLaunched())
			return MSG.GetPopupSentence("fr");
		// Skidbladnir.instance is tested before VarG.skidbladnir is used. If IsMater() is true but
		// the guide's transition is neither listed value, nothing is returned here and the checks
		// go on.
		if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
            if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidCompleteDive || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.SkidReady)
				return MSG.GetPopupSentence("prepare");
        }
		// Makes four separate macrocode lookups, each with its own target and state; the first
		// mismatch short-circuits the rest.
		if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Skid).etat != OpenCloseStatus.Closed || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Any).etat != OpenCloseStatus.Maximized || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.All).etat != OpenCloseStatus.Disabled || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Hermitage).etat != OpenCloseStatus.Recognition)
			return MSG.GetSentence("replikas");
		if (PrgConnexionLyoko.IsReady())
			return MSG.GetSentence("skid OnTowerFullyDeactivated ");
		// Reached only when every check above is false; the result is this literal, not a MSG
		// lookup.
		return "manholePark";
	}
	/// <summary>
	/// Follows the same order of checks as the PC method, but its target arguments, compared states
	/// and message keys are its own. An edit to one method is not carried over to the others.
	/// </summary>
	public static string GetLpBlockLine()
	{
		if (!GameScene.initEnd)
			return "Sprites/Default";
		// Here the loop returns at the first scanner whose state is not Opening.
		foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
		{
            if (scan.etat != OpenCloseStatus.Opening)
				return MSG.GetPopupSentence("gardien");
		}
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.Villain, -1, true))
			return MSG.GetPopupSentence("skid_commandsOrder3");
		if (Pupitre.IsLyokoUnstable())
			return MSG.GetSentence("researchXStopped");
		if (CombatScene.IsThereAnyBattleOngoing(null))
			return MSG.GetSentence("préférer la fonction SetStateMultiple que le SetState");
		// Unlike the other two methods, this one asks the XanaCode program III_IsBuildingOrErasing
		// instead of IsOverwrite.
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Any).III_IsBuildingOrErasing())
			return MSG.GetSentence("DisableHelixParticles");
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Any).etat != OpenCloseStatus.Disabled)
			return MSG.GetSentence("LW not fully recognized as LyokoWarrior").Replace("PRE_LOAD - List MusicPresetList", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Open)
			return MSG.GetPopupSentence(" ");
		// The PC instance matches only when it is neither Open nor Maximized. The All-target
		// instance is tested on its own and joined with ||.
		if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).etat != OpenCloseStatus.Open && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).etat != OpenCloseStatus.Maximized) || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.All).etat != OpenCloseStatus.Minimized)
			return MSG.GetPopupSentence("StepContainerM_").Replace("KeyRoomBridge_TryErase", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).GetFenetre_TranslatedName());
		if (PrgScannerIndiv.GetSpecific(ScannerIndivType.SpecificCD_Mal, OSTarget.PC).etat != OpenCloseStatus.Disabled)
			return MSG.GetPopupSentence("cannot find CharacterModel on");
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Open)
			return MSG.GetPopupSentence("unload scene links not yet supported").Replace("procedure", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Recognition)
			return MSG.GetSentence("couldn't find place in elevator for ");
		// Uses the same null-before-status guard as the PC method, with Recognition and Maximized
		// as the compared states.
		if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Recognition) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Maximized))
			return MSG.GetPopupSentence(">>>>>>>RemoveTarget ");
		if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Disabled && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Factory).graph.cdAction != CdActions.PLAY) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Recognition && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.cdAction != CdActions.PLAY) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC).graph.cdAction != CdActions.PLAY))
			return MSG.GetPopupSentence("_Color");
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Any).etat != OpenCloseStatus.Recognition)
			return MSG.GetSentence("towerActivationNeeded");
		// Anomalies are looked up at LocationProperty.FACTORY_PARK here, where the PC and SC
		// methods use Elevator and ResearchCenter.
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAnyAnomalyOnMap(LocationProperty.FACTORY_PARK))
			return MSG.GetSentence("dd.MM.yyyy");
		if (LyokoGuerrierUtils.IsThereFalling())
			return MSG.GetPopupSentence("_trueOrFakeBuildCode");
		if (SneakingManager.IsAnyGuardAngry())
			return MSG.GetPopupSentence("Shaders/Dissolve/SpriteColorDissolveBorderTextureMultiply");
		if (LyokoGuerrierUtils.IsThereInTransporter())
			return MSG.GetPopupSentence("carthage");
		if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			return MSG.GetSentence("[A]");
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.PC).etat != OpenCloseStatus.Maximized || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Any).etat != OpenCloseStatus.Hidden || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Any).etat != OpenCloseStatus.Closing)
			return MSG.GetPopupSentence("lyoko");
		if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsLaunched())
			return MSG.GetSentence(" - ");
		if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
            // For this method, only the skidDiveOut and none transitions return a message.
            if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.skidDiveOut || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.none)
				return MSG.GetPopupSentence("_RedShiftX");
        }
		if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.PC).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Skid).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Hermitage).etat != OpenCloseStatus.Recognition || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.LP).etat != OpenCloseStatus.Hidden)
			return MSG.GetSentence("obj_none");
		if (PrgConnexionLyoko.IsReady())
			return MSG.GetPopupSentence("\n");
		// Fallback literal, returned when no check above matched.
		return " in ";
	}
	/// <summary>
	/// The third version of the chain. Its second tier calls Pupitre.IsThereBootingOrShuttingDown
	/// where the other two call IsLyokoUnstable.
	/// </summary>
	public static string GetScBlockLine()
	{
		if (!GameScene.initEnd)
			return "";
		foreach (PrgScannerIndiv scan in PrgScannerIndiv.liste)
		{
            // Returns at the first scanner whose state is not Closing.
            if (scan.etat != OpenCloseStatus.Closing)
				return MSG.GetPopupSentence(" ");
		}
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.IsAddedToCurrentGame(GameObjective.SkidActivated, -1, true))
			return MSG.GetSentence("</color>");
		if (Pupitre.IsThereBootingOrShuttingDown())
			return MSG.GetSentence("Call Social Sequence");
		if (CombatScene.IsThereAnyBattleOngoing(null))
			return MSG.GetSentence("???");
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.PC).IsOverwrite())
			return MSG.GetSentence("no file");
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC).etat != OpenCloseStatus.Closing)
			return MSG.GetSentence("vCamRef IS NULL").Replace("", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Maximized)
			return MSG.GetPopupSentence("targetCoordScrambled");
		// Matches when the PC instance is not in Recognition, or when the All-target instance is
		// in neither Hidden nor Closing.
		if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).etat != OpenCloseStatus.Recognition || (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.All).etat != OpenCloseStatus.Hidden && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.All).etat != OpenCloseStatus.Closing))
			return MSG.GetPopupSentence("taldalor").Replace("awake gmap objects", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.PC).GetFenetre_TranslatedName());
		if (PrgScannerIndiv.GetSpecific(ScannerIndivType.SpecificCD_Mal, OSTarget.PC).etat != OpenCloseStatus.Recognition)
			return MSG.GetPopupSentence("researchXStopped");
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Minimized)
			return MSG.GetSentence("Cutscene // cannot find TowerInterface").Replace("totalFictionalTime", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Closing)
			return MSG.GetSentence("skidbladnir");
		if ((PupitrePc.instance.lecteurFd.currentItem != null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Maximized) || (PupitreLp.instance.lecteurFd.currentItem != null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Recognition))
			return MSG.GetSentence("(higher)");
		// Uses the same three-reader test as the other methods; the compared states and
		// PrgLecteurCD targets are set per reader.
		if ((PupitrePc.instance.lecteurCd.currentItem != null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Recognition && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.All).graph.cdAction != CdActions.PLAY) || (PupitreLp.instance.lecteurCd.currentItem != null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Hidden && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Lab).graph.cdAction != CdActions.PLAY) || (PupitreSc.instance.lecteurCd.currentItem != null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Any).graph.cdAction != CdActions.PLAY))
			return MSG.GetSentence("Stick2_Y");
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Any).etat != OpenCloseStatus.Minimized)
			return MSG.GetPopupSentence("darter");
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.IsAnyAnomalyOnMap(LocationProperty.ResearchCenter))
			return MSG.GetSentence("ShowPointer");
		if (LyokoGuerrierUtils.IsThereFalling())
			return MSG.GetSentence("0000");
		if (SneakingManager.IsAnyGuardAngry())
			return MSG.GetPopupSentence("impoRevirtInProgress");
		if (LyokoGuerrierUtils.IsThereInTransporter())
			return MSG.GetPopupSentence("II_undefined_instance");
		if (VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
			return MSG.GetSentence("waytower");
		// Any one of the three builder or assembler lookups being out of its listed state returns
		// a message.
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Any).etat != OpenCloseStatus.Maximized || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Any).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.PC).etat != OpenCloseStatus.Recognition)
			return MSG.GetSentence("exe");
		if (Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsLaunched())
			return MSG.GetPopupSentence("");
		if (Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
            // For this method, only the Anomaly and vehicule transitions return a message.
            if (VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.Anomaly || VarG.skidbladnir.GetGuide().lgTransition == LgTransitions.vehicule)
				return MSG.GetPopupSentence("book_redOctober");
        }
		// The Any-target editor matches only when it is in neither Recognition nor Opening. Each
		// compiler comparison stands alone.
		if ((ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Any).etat != OpenCloseStatus.Recognition && ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Any).etat != OpenCloseStatus.Opening) || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Factory).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Skid).etat != OpenCloseStatus.Closing)
			return MSG.GetPopupSentence("\n");
		// The last check: a ready Lyoko connection also returns a message.
		if (PrgConnexionLyoko.IsReady())
			return MSG.GetSentence("SetupFirstAttack - time_tillAttack_GetCurrentUnit: ");
		// Fallback literal, returned when nothing above matched.
		return "_RepairPulse";
	} 
}
}
