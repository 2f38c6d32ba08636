using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.UI
{
/// <summary>
/// Has no fields; callers use only the static methods, and each call recomputes its answer from
/// game-wide state.
/// </summary>
public class SaveBlockerConditions
{

	/// <summary>
	/// Conditions bloquant la réactivation de l'auto-scroll en ne désactivant pas (si inactive)
	/// </summary>
	public static string GetBlockerWhileInactive()
	{
		// Returns a literal at once while the scene is still starting up, before any singleton
		// such as PupitrePc.instance, VarG or Skidbladnir.instance is read further down.
		if (!GameScene.initEnd)
		{
			return ") ";
		}
		// Every scanner in PrgScannerIndiv.liste is tested in list order and the first one whose
		// etat is not Initializing ends the search; an empty list never blocks here.
		foreach (PrgScannerIndiv item in PrgScannerIndiv.liste)
		{
			if (item.etat != OpenCloseStatus.Initializing)
			{
				return MSG.__BB_OBFUSCATOR_0(" look for ascenceur");
			}
		}
		// Both parts must hold: at least one alert exists and the objective test on alerteFrigost,
		// called with -1 and believeFailed true, returns false.
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.__BB_OBFUSCATOR_92(GameObjective.alerteFrigost, -1, believeFailed: true))
		{
			return MSG.GetPopupSentence("open");
		}
		if (Pupitre.__BB_OBFUSCATOR_21())
		{
			return MSG.GetPopupSentence("tultrascan");
		}
		if (CombatScene.__BB_OBFUSCATOR_33(null))
		{
			return MSG.GetPopupSentence("://");
		}
		// From here each test looks up one program instance, by type and OSTarget or through
		// GetA_SC, and compares its etat with a single expected state; a mismatch returns that
		// test's text and skips every later test.
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Corrupted).__BB_OBFUSCATOR_13())
		{
			return MSG.__BB_OBFUSCATOR_0("");
		}
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Corrupted).etat != OpenCloseStatus.Initialized)
		{
			// The window name put into the sentence is read from the GetA_SC instance of
			// PrgMemoireLG, not from the Corrupted instance tested above.
			return MSG.GetPopupSentence("RAZbyFENLEREN_step07").Replace("owl", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.NotInstalled)
		{
			return MSG.GetPopupSentence(" setObjectf null");
		}
		// With ||, any one of these program states is enough to block. Two of the tests read the
		// same HomeMaison instance against different states, so both of them must hold
		// for that instance to block.
		if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Corrupted).etat != OpenCloseStatus.Open || (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.HomeMaison).etat != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.HomeMaison).etat != OpenCloseStatus.Initializing))
		{
			// Whichever instance triggered the test, the name put into the text is that of the
			// ParcFontaine instance.
			return MSG.__BB_OBFUSCATOR_0("saveInfo").Replace("c", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ParcFontaine).GetFenetre_TranslatedName());
		}
		if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.Corrupted).etat != OpenCloseStatus.NotInstalled)
		{
			return MSG.GetPopupSentence("indispo");
		}
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Opening)
		{
			return MSG.__BB_OBFUSCATOR_0("programNotCompiledBefore").Replace("SKIDBLADNIR lastRegisteredSector ", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Opening)
		{
			return MSG.__BB_OBFUSCATOR_0("obj_Ascenseur_");
		}
		// Casting both sides to UnityEngine.Object makes the comparison use Unity's own equality,
		// which also treats a destroyed item as null. A floppy drive blocks only when it holds an
		// item and its interactive element is not in the expected state.
		if ((UnityEngine.Object)PupitrePc.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Initializing)
		{
			return MSG.GetPopupSentence("tour");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Initializing)
		{
			return MSG.GetPopupSentence("tour");
		}
		// CD drives need three things at once to block: an inserted item, an element not in the
		// expected state, and a PrgLecteurCD graph whose cdAction is not 0. For example, a disc in
		// the PC drive with cdAction 0 does not block.
		if ((UnityEngine.Object)PupitrePc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Initializing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Corrupted).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("NOTFOUND");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.HomeMaison).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("NOTFOUND");
		}
		if ((UnityEngine.Object)PupitreSc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Initializing && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Corrupted).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("NOTFOUND");
		}
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Corrupted).etat != OpenCloseStatus.Closing)
		{
			return MSG.GetPopupSentence("continuum_ost_a_working_time_machine");
		}
		// Either condition is enough: the player is flagged as inside the elevator, or the
		// location test on zRestricted returns true.
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.__BB_OBFUSCATOR_78(LocationProperty.zRestricted))
		{
			return MSG.__BB_OBFUSCATOR_0("CutscenePlayer");
		}
		if (LyokoGuerrierUtils.IsThereFalling())
		{
			return MSG.__BB_OBFUSCATOR_0("johnny");
		}
		if (SneakingManager.__BB_OBFUSCATOR_139())
		{
			return MSG.GetPopupSentence("unknownTimeAssault");
		}
		if (LyokoGuerrierUtils.IsThereInTransporter())
		{
			return MSG.__BB_OBFUSCATOR_0("cartevirtuelle");
		}
		// The (bool) test comes first so scLyoko's members are read only when it exists; a reboot
		// blocks only while waitSecondWave_ToEnd is false.
		if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
		{
			return MSG.__BB_OBFUSCATOR_0("fermetureIndispo");
		}
		// Three builder and assembler instances, each with its own OSTarget and expected state;
		// any one of them being off its state blocks.
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Corrupted).etat != OpenCloseStatus.Initialized || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Corrupted).etat != OpenCloseStatus.Initialized)
		{
			return MSG.GetPopupSentence("scrolling");
		}
		// Skidbladnir.instance is tested before its countdown is read, so a scene without that
		// object skips this check.
		if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.__BB_OBFUSCATOR_30())
		{
			return MSG.__BB_OBFUSCATOR_0("");
		}
		if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
			Vehicle vehicle = VarG.skidbladnir;
			if (vehicle.__BB_OBFUSCATOR_32().lgTransition == LgTransitions.switchingToRealOrVirtualWorld || vehicle.__BB_OBFUSCATOR_32().lgTransition == LgTransitions.skidEnteringWorld)
			{
				return MSG.__BB_OBFUSCATOR_0("blue");
			}
		}
		// Two editor and two compiler instances are compared with their own expected states; the
		// first mismatch in the || chain blocks.
		if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Corrupted).etat != OpenCloseStatus.BreachReady || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Retour).etat != OpenCloseStatus.BreachReady || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.MatriceNucleotide).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Corrupted).etat != OpenCloseStatus.NotInstalled)
		{
			return MSG.__BB_OBFUSCATOR_0("VolumeMusicGroup_NoContextual");
		}
		if (PrgConnexionLyoko.__BB_OBFUSCATOR_83())
		{
			return MSG.__BB_OBFUSCATOR_0("cannot find closest HUB for skid");
		}
		// Reached only when no check fired; the caller gets this fixed literal instead of a text
		// from MSG.
		return "ScrollPlan ";
	}

	/// <summary>
	/// Conditions bloquant la réactivation de l'auto-scroll en désactivant (si active)
	/// </summary>
	public static string GetBlockerWhileActive()
	{
		// Same start-up test as the other methods, but this method returns its own literal.
		if (!GameScene.initEnd)
		{
			return "' | ";
		}
		foreach (PrgScannerIndiv item in PrgScannerIndiv.liste)
		{
			// Unlike GetBlockerWhileInactive, a scanner here blocks when its etat is anything
			// other than Open.
			if (item.etat != OpenCloseStatus.Open)
			{
				return MSG.GetPopupSentence("unresolvedAlertsLeft");
			}
		}
		// The objective tested is alerteSecondaire and the objective method differs from
		// GetBlockerWhileInactive, but -1 and believeFailed true are passed in the same way.
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.__BB_OBFUSCATOR_142(GameObjective.alerteSecondaire, -1, believeFailed: true))
		{
			return MSG.GetPopupSentence("replika");
		}
		// Blocks while any console is booting or shutting down, going by the method name; the
		// result is read as a plain true or false.
		if (Pupitre.IsThereBootingOrShuttingDown())
		{
			return MSG.__BB_OBFUSCATOR_0("FContentPrefab/F");
		}
		if (CombatScene.__BB_OBFUSCATOR_16(null))
		{
			return MSG.GetPopupSentence("terminalInputShow");
		}
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Corrupted).__BB_OBFUSCATOR_64())
		{
			return MSG.__BB_OBFUSCATOR_0("insertChip");
		}
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.ParcFontaine).etat != OpenCloseStatus.BreachReady)
		{
			return MSG.GetPopupSentence("tpin").Replace("inversClim", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Opening)
		{
			return MSG.__BB_OBFUSCATOR_0("u");
		}
		// Two of the tests read the same Corrupted instance against different states, so both
		// must hold for that instance to block.
		if ((ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Corrupted).etat != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Corrupted).etat != OpenCloseStatus.BreachReady) || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.MatriceNucleotide).etat != OpenCloseStatus.Paused)
		{
			return MSG.__BB_OBFUSCATOR_0("couldn't load laptop pos").Replace("TLI", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ParcFontaine).GetFenetre_TranslatedName());
		}
		if (PrgScannerIndiv.__BB_OBFUSCATOR_13(ScannerIndivType.fracture, OSTarget.ParcFontaine).etat != OpenCloseStatus.Initializing)
		{
			return MSG.__BB_OBFUSCATOR_0("tps");
		}
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Initializing)
		{
			return MSG.__BB_OBFUSCATOR_0("AUDIO_EN").Replace("", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Open)
		{
			return MSG.__BB_OBFUSCATOR_0("\n******************************\nSTART()\nstriplines(true)\n******************************\n");
		}
		// The PC floppy drive is expected to be Paused here, while the laptop drive below is
		// expected to be Initializing, so the two drives can give different answers with the same
		// element state.
		if ((UnityEngine.Object)PupitrePc.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Paused)
		{
			return MSG.__BB_OBFUSCATOR_0("clothesPyjamas");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Initializing)
		{
			return MSG.__BB_OBFUSCATOR_0("clothesPyjamas");
		}
		// Each CD check reads the cdAction of a different OSTarget (ScanAlpha, ScanAlpha2,
		// ParcFontaine), so the drive and the program graph tested need not belong to the same
		// machine.
		if ((UnityEngine.Object)PupitrePc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Initialized && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScanAlpha).graph.cdAction != 0)
		{
			return MSG.__BB_OBFUSCATOR_0("scanCamAlphaAnim");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ScanAlpha2).graph.cdAction != 0)
		{
			return MSG.__BB_OBFUSCATOR_0("scanCamAlphaAnim");
		}
		if ((UnityEngine.Object)PupitreSc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Opening && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ParcFontaine).graph.cdAction != 0)
		{
			return MSG.__BB_OBFUSCATOR_0("scanCamAlphaAnim");
		}
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Corrupted).etat != OpenCloseStatus.Open)
		{
			return MSG.GetPopupSentence("");
		}
		// The location test here uses zRestricted2 and a different helper than in
		// GetBlockerWhileInactive.
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.__BB_OBFUSCATOR_25(LocationProperty.zRestricted2))
		{
			return MSG.GetPopupSentence("Unity");
		}
		if (LyokoGuerrierUtils.IsThereFalling())
		{
			return MSG.GetPopupSentence("clickToContinue");
		}
		if (SneakingManager.__BB_OBFUSCATOR_27())
		{
			return MSG.__BB_OBFUSCATOR_0("");
		}
		if (LyokoGuerrierUtils.IsThereInTransporter())
		{
			return MSG.GetPopupSentence("game_restartChapter");
		}
		// Same reboot rule as before: blocks only while rebooting and not waiting for the second
		// wave to end.
		if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
		{
			return MSG.__BB_OBFUSCATOR_0("monoscan");
		}
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.Corrupted).etat != OpenCloseStatus.Paused || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.ParcFontaine).etat != OpenCloseStatus.NotInstalled || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Paused)
		{
			return MSG.__BB_OBFUSCATOR_0("kōkako");
		}
		if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.__BB_OBFUSCATOR_70())
		{
			return MSG.GetPopupSentence("s ");
		}
		if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
			Vehicle vehicle = VarG.skidbladnir;
			if (vehicle.GetGuide().lgTransition == LgTransitions.skidLeavingWorld || vehicle.__BB_OBFUSCATOR_32().lgTransition == LgTransitions.virtualizeSkidInSeaOfData)
			{
				return MSG.__BB_OBFUSCATOR_0("Sync_WebInfoComplete");
			}
		}
		if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Corrupted).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.Retour).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.ScanAlpha2).etat != OpenCloseStatus.Initializing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.MatriceNucleotide).etat != OpenCloseStatus.Initializing)
		{
			return MSG.GetPopupSentence("_Color");
		}
		// The closing Lyoko connection test calls the same PrgConnexionLyoko method in all three
		// methods.
		if (PrgConnexionLyoko.__BB_OBFUSCATOR_83())
		{
			return MSG.__BB_OBFUSCATOR_0("red_1");
		}
		// Fallback literal returned when none of the checks above fired.
		return "shouldn't go below 0 torpedoes";
	}

	/// <summary>
	/// Conditions bloquant le lancement du vote de chute (si AUCUNE raison, alors on peut voter).
	/// </summary>
	public static string GetFallVoteBlocker()
	{
		// Per the summary, a vote may start only when no reason is found; this first literal is
		// returned before any game object is read.
		if (!GameScene.initEnd)
		{
			return "trans_tableauJaugeAnim";
		}
		foreach (PrgScannerIndiv item in PrgScannerIndiv.liste)
		{
			// A scanner blocks the vote whenever its etat is not Closed, so every scanner in the
			// list must be Closed for the search to go on.
			if (item.etat != OpenCloseStatus.Closed)
			{
				return MSG.GetPopupSentence("No implementation of CryptoCancelled on: ");
			}
		}
		// The third argument is passed as a positional false here, where the other two methods
		// pass believeFailed: true.
		if (MissionManager.HasAnyAlert() && !GameObjectiveInstance.__BB_OBFUSCATOR_59(GameObjective.alerteFrigost, -1, false))
		{
			return MSG.__BB_OBFUSCATOR_0("LOAD INTRO VIDEO SCENE");
		}
		if (Pupitre.__BB_OBFUSCATOR_21())
		{
			return MSG.__BB_OBFUSCATOR_0("K");
		}
		if (CombatScene.__BB_OBFUSCATOR_33(null))
		{
			return MSG.GetPopupSentence("\n<size=80%>");
		}
		// Blocks while the Corrupted PrgXanaCode instance reports that it is anticipating an
		// attack.
		if (ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.Corrupted).IsAnticipatingAttack())
		{
			return MSG.GetPopupSentence("");
		}
		if (ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.ParcFontaine).etat != OpenCloseStatus.BreachReady)
		{
			return MSG.GetPopupSentence("yumishome").Replace("disable ChuteBlipFX from parent ", ProgramsF.GetA_SC<PrgMemoireLG>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgFenleren>().etat != OpenCloseStatus.Closed)
		{
			return MSG.__BB_OBFUSCATOR_0("skidInSeaIsNecessary");
		}
		// Three PrgVirtualCom instances (Corrupted, Retour, ClimZoneModification) are each
		// compared with a single state; any mismatch blocks.
		if (ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Corrupted).etat != OpenCloseStatus.Opening || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.Retour).etat != OpenCloseStatus.Initializing || ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ClimZoneModification).etat != OpenCloseStatus.BreachReady)
		{
			return MSG.GetPopupSentence("Mmater").Replace("", ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.ParcFontaine).GetFenetre_TranslatedName());
		}
		if (PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim, OSTarget.ParcFontaine).etat != OpenCloseStatus.Closing)
		{
			return MSG.__BB_OBFUSCATOR_0("miniWindow parent.parent = ");
		}
		if (ProgramsF.GetA_SC<PrgHyperscan>().etat != OpenCloseStatus.Open)
		{
			return MSG.__BB_OBFUSCATOR_0("-").Replace("animate skidTransfer of type ", ProgramsF.GetA_SC<PrgHyperscan>().GetFenetre_TranslatedName());
		}
		if (ProgramsF.GetA_SC<PrgTransition>().etat != OpenCloseStatus.Initializing)
		{
			return MSG.__BB_OBFUSCATOR_0("Physics2D.FixedUpdateInMilliseconds");
		}
		// Both floppy drives are expected to be Closing; one with an item in any other state
		// returns the same sentence.
		if ((UnityEngine.Object)PupitrePc.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing)
		{
			return MSG.GetPopupSentence(" from savegame");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurFd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurFd.interactiveElement.openCloseStatus != OpenCloseStatus.Closing)
		{
			return MSG.GetPopupSentence(" from savegame");
		}
		if ((UnityEngine.Object)PupitrePc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitrePc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.Closed && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ClimZoneModification).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("gameSubName");
		}
		if ((UnityEngine.Object)PupitreLp.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreLp.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.BreachReady && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ParcFontaine).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("gameSubName");
		}
		// The laptop and scanner-room CD checks both read the ParcFontaine graph, so one cdAction
		// other than 0 can make both tests hold.
		if ((UnityEngine.Object)PupitreSc.instance.lecteurCd.currentItem != (UnityEngine.Object)null && PupitreSc.instance.lecteurCd.interactiveElement.openCloseStatus != OpenCloseStatus.NotInstalled && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ParcFontaine).graph.cdAction != 0)
		{
			return MSG.GetPopupSentence("gameSubName");
		}
		if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Paused)
		{
			return MSG.GetPopupSentence("hertz");
		}
		// Location test with zRestricted3; either this or the elevator flag blocks the vote.
		if (RealPlayerParametersV2.instance.isInsideElevator || RealUnitUtilities.__BB_OBFUSCATOR_4(LocationProperty.zRestricted3))
		{
			return MSG.GetPopupSentence("");
		}
		if (LyokoGuerrierUtils.IsThereFalling())
		{
			return MSG.GetPopupSentence("timelineCreated");
		}
		if (SneakingManager.__BB_OBFUSCATOR_94())
		{
			return MSG.GetPopupSentence("rhea");
		}
		if (LyokoGuerrierUtils.IsThereInTransporter())
		{
			return MSG.__BB_OBFUSCATOR_0("programNotCompiledBefore");
		}
		if ((bool)VarG.scLyoko && VarG.scLyoko.isRebooting && !VarG.scLyoko.waitSecondWave_ToEnd)
		{
			return MSG.GetPopupSentence("scannerUnavailable");
		}
		if (ProgramsF.GetAByOS<PrgVirtualBuilder>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Open || ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Initialized || ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Corrupted).etat != OpenCloseStatus.Initializing)
		{
			return MSG.__BB_OBFUSCATOR_0(" ");
		}
		// Blocks while the Skidbladnir countdown reports IsRunning.
		if ((bool)Skidbladnir.instance && Skidbladnir.instance.T_countdown.IsRunning())
		{
			return MSG.__BB_OBFUSCATOR_0("_TargetOverV ");
		}
		if ((bool)Skidbladnir.instance && VarG.skidbladnir.IsMater())
		{
			Vehicle vehicle = VarG.skidbladnir;
			// Blocks while the guide is in either the virtualizeSkidInSkeleton or the
			// remote_virtualization_ok transition.
			if (vehicle.GetGuide().lgTransition == LgTransitions.virtualizeSkidInSkeleton || vehicle.__BB_OBFUSCATOR_32().lgTransition == LgTransitions.remote_virtualization_ok)
			{
				return MSG.GetPopupSentence("'");
			}
		}
		// The editor instances tested here are EprDuBoulderdrome and HomeMaison, and the compilers
		// are Corrupted and ParcFontaine, unlike the targets used in the other two methods.
		if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.EprDuBoulderdrome).etat != OpenCloseStatus.Paused || ProgramsF.GetAByOS<PrgMacrocodeEditeur>(OSTarget.HomeMaison).etat != OpenCloseStatus.NotInstalled || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.Corrupted).etat != OpenCloseStatus.Closing || ProgramsF.GetAByOS<PrgMacrocodeCompiler>(OSTarget.ParcFontaine).etat != OpenCloseStatus.Opening)
		{
			return MSG.GetPopupSentence("!=af.nom");
		}
		if (PrgConnexionLyoko.__BB_OBFUSCATOR_83())
		{
			return MSG.__BB_OBFUSCATOR_0("objectifAlternatif '");
		}
		// Fallback literal returned when none of the vote checks fired.
		return "GameScene";
	}
}
}
