/*
 * Handles one parsed console command for the transition program, but only when the Earth console
 * is the OS in use, and returns a bool on every path. The first token (cutDebut) must be in a
 * fixed allowed set. A moving transfer bar or a story constant can then end the call early. After
 * that, the token picks a branch, and inside it the argument count (cmdValues.Length) and the
 * later tokens choose the action. Most branches refuse to act while a scan, virtualization or
 * revirtualization is running. Actions go to the PrgTransition instance held in state._action, to
 * DiffVirtManager, to GestionnaireProcedures procedures or to single LyokoGuerrier objects.
 */
using System.Linq;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using IFSCL.RealWorld;


namespace IFSCL.Programs {
public partial class PrgTransitionCMD
{
/// <summary>
/// The caller passes the split tokens, the first token, up to three later tokens, a parsed-integer
/// flag for each of four tokens and their integer values. Every cutValeurX value is read only after
/// its matching _isINT flag has been tested.
/// </summary>
public static bool __BB_OBFUSCATOR_40(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
	{
		// On any other OS the method returns true at once, before any state is read or changed.
		if (Pupitre.GetCurrentlyUsedOS() != OSTarget.RealWorldEarth)
		{
			return true;
		}
		// A first token outside this list returns false before any other check. A token handled by
		// a branch below must also appear here to be reached.
		if (cutDebut != "" && cutDebut != " | " && cutDebut != "selected" && cutDebut != ")" && cutDebut != "duck" && cutDebut != "erreurCoord" && cutDebut != "enumCombine" && cutDebut != "2D_doorLockIdle" && cutDebut != "cinemorphique_XANAPOCALYPSE_TALDALOR" && cutDebut != "idleToile" && cutDebut != "codeblockSelection" && cutDebut != "_EmissionColor" && cutDebut != "intValue" && cutDebut != "prior replika guide found for " && cutDebut != "," && cutDebut != " -> Call next one..." && cutDebut != "carteGraph_distribute" && cutDebut != "replikasMap3D = ok" && cutDebut != "")
		{
			return false;
		}
		// While the transfer bar is moving up, the command is not parsed at all. The transfer
		// procedure is called and false is returned.
		if (BarreTransfert.isMovingUp)
		{
			GestionnaireProcedures.transf.__BB_OBFUSCATOR_11();
			return false;
		}
		// The story constant cast from 126 blocks the whole program: an anomaly is raised on the
		// Earth OS and true is returned.
		if (StoryConstantREF.__BB_OBFUSCATOR_22((StoryConstantType)126).__BB_OBFUSCATOR_76())
		{
			PrgAnomaly.__BB_OBFUSCATOR_41((AnomalyString)4, OSTarget.RealWorldEarth);
			return true;
		}
		// state is later passed by ref to the scan helpers. Its _action field is set once here, so
		// every branch and helper works on the same PrgTransition instance.
		xi state;
		state._action = ProgramsF.GetA_SC<PrgTransition>();
		if (cutDebut == "s " || cutDebut == "query_multiagentCD")
		{
			// OnCmd_MinMax gets the first argument and the token count. When it returns true, the
			// command counts as handled and this branch returns false.
			if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// A lone token toggles the program through ExecuteOrClose. Any longer command is read
			// from its first argument.
			if (cmdValues.Length == 1)
			{
				ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
			}
			else if (cmdValues.Length > 1)
			{
				// A warrior name selects that warrior only while the program is open. When the
				// program is closed, a procedure is started instead.
				if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
				{
					if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
					}
					else
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_5();
					}
				}
				else if (cutValeur0 == "navskidP" && !StoryConstantList.__BB_OBFUSCATOR_84((StoryConstantType)(-65)).__BB_OBFUSCATOR_12())
				{
					// Reached for this first argument only when the story constant cast from -65
					// fails its check. If the DiffVirtManager check holds, a message goes to the
					// VirtualWorld OS and nothing else runs.
					if (DiffVirtManager.__BB_OBFUSCATOR_49())
					{
						MSG.__BB_OBFUSCATOR_18("#ADA700", OSTarget.VirtualWorld, MSGcolor.green);
						return true;
					}
					// Two tokens call DiffVirtManager directly. Four tokens choose by the second
					// argument, checked in this order: two fixed words, then an integer passed on
					// as cutValeurX1, then a warrior known from SC.
					if (cmdValues.Length == 2)
					{
						DiffVirtManager.__BB_OBFUSCATOR_57();
						return false;
					}
					if (cmdValues.Length == 4)
					{
						if (cutValeur1 == ":")
						{
							DiffVirtManager.__BB_OBFUSCATOR_13();
							return true;
						}
						if (cutValeur1 == "ConsoleCodeAnm")
						{
							DiffVirtManager.__BB_OBFUSCATOR_1();
							return true;
						}
						if (cutValeur1_isINT)
						{
							DiffVirtManager.__BB_OBFUSCATOR_24(cutValeurX1);
							return true;
						}
						// Both the name test and isKnownFromSC must hold. A name the SC does not
						// know yet falls through to the grey fallback message, the same as an
						// unknown word.
						if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
						{
							DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1));
							return true;
						}
					}
					MSG.__BB_OBFUSCATOR_59("wordTranslation_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}
			return true;
		}
		// Runs only when the story constant cast from -106 fails its check. One token calls
		// DiffVirtManager.Call. Six tokens choose by the first argument in the same order as
		// above: fixed words, then integer, then a known warrior. Every other count gets the grey
		// message.
		if (cutDebut == "plonger" && !StoryConstantList.__BB_OBFUSCATOR_80((StoryConstantType)(-106)).__BB_OBFUSCATOR_59())
		{
			if (cmdValues.Length == 1)
			{
				DiffVirtManager.Call();
				return true;
			}
			if (cmdValues.Length == 6)
			{
				if (cutValeur0 == "e")
				{
					DiffVirtManager.__BB_OBFUSCATOR_3();
					return true;
				}
				if (cutValeur0 == "adriftDisappear")
				{
					DiffVirtManager.OnCmd_Exe();
					return false;
				}
				if (cutValeur0_isINT)
				{
					DiffVirtManager.__BB_OBFUSCATOR_8(cutValeurX0);
					return false;
				}
				// An integer first argument is caught before this name test, so a warrior can
				// never be picked by a numeric token.
				if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
				{
					DiffVirtManager.__BB_OBFUSCATOR_22(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
					return false;
				}
			}
			MSG.__BB_OBFUSCATOR_59("Lock", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			return true;
		}
		// Every branch below runs only when this DiffVirtManager check is false. Otherwise a grey
		// message goes to Earth and false is returned, so this test must stay ahead of them.
		if (DiffVirtManager.__BB_OBFUSCATOR_61())
		{
			MSG.__BB_OBFUSCATOR_90("odd", OSTarget.RealWorldEarth, MSGcolor.grey);
			return false;
		}
		if (cutDebut == "cryptoCompleted")
		{
			// A running scan blocks this branch and returns true. A running revirtualization
			// blocks it too, but returns false.
			if (PrgTransition.scanInProgress)
			{
				MSG.__BB_OBFUSCATOR_90("clone", OSTarget.RealWorldEarth, (MSGcolor)8);
				return true;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.__BB_OBFUSCATOR_90("skidbladnir", OSTarget.RealWorldEarth, MSGcolor.yellow);
				return false;
			}
			// With no tokens, the scan tab is selected if the program is open. If it is closed, it
			// is opened with a forced tab and executed.
			if (cmdValues.Length == 0)
			{
				if (state._action.IsOpen(false))
				{
					state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.scan, "BEAUGRAND", false), false);
				}
				else
				{
					state._action.SetForceTransTab_OnOpening(UpperTabType.none, "EndAnimVirt Step Alternatif 1/2 OK");
					state._action.Execution(false, true);
				}
				return false;
			}
			// Every other token count needs the program open. When it is closed, the transition
			// procedure is called and false is returned.
			if (!state._action.IsOpen(false))
			{
				GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
				return false;
			}
			if (cmdValues.Length == 5)
			{
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Only two fixed first arguments act here, stop and execute, and each returns a
				// different bool. Any other word goes on to the targeting checks below.
				switch (cutValeur0)
				{
				case "ultrascan":
					state._action.OnCmd_Stop();
					return false;
				case "scanner ":
					state._action.OnCmd_Exe();
					return true;
				}
			}
			// This first argument starts coordinate targeting, and the second argument picks the
			// destination. The second argument is tested in order: named sectors, warriors, a word
			// group, then the installed scan programs.
			if (cutValeur0 == "LOOK " && cutValeur1 != "crbTXT_idle")
			{
				if (cmdValues.Length == 2)
				{
					// The named sector is targeted only after carthage is discovered. Fixed float
					// values are passed to SetVirtCRD_secteurXYZ, and the skidbladnir case below
					// does the same with its own fixed values.
					if (VarG.carthage.__BB_OBFUSCATOR_56(cutValeur1) && VarG.otherData.carthageDiscovered)
					{
						state._action.SetVirtCRD_secteurXYZ(cutValeur1, 830f, 1022f, 1254f, true);
						return false;
					}
					if (cutValeur1 == "Remove overv TimeUnits" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_92())
					{
						state._action.SetVirtCRD_secteurXYZ(cutValeur1, 984f, 241f, 1434f, true);
						return false;
					}
					if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
					{
						// A known warrior is targeted unless it is virtualized and is also the one
						// held in gardienFonction.capturedLw. In that case a composed anomaly is
						// shown instead.
						if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1))
						{
							PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_43("_RampGreenIdx") + "cible" + MSG.__BB_OBFUSCATOR_43("razAllVb_FromRestart"), "failed", OSTarget.RealWorldEarth);
						}
						else
						{
							state._action.__BB_OBFUSCATOR_13(cutValeur1);
						}
					}
					else if (cutValeur1 == "newUser" || cutValeur1 == "animator not yet added, it's NULL" || cutValeur1 == "fr" || cutValeur1 == "blocInconscient")
					{
						// Every word in this group needs VarG.skidbladnir.IsMater() to be true. If
						// it is not, a translated sentence with the vehicle's name substituted
						// goes to the VirtualWorld OS.
						if (!VarG.skidbladnir.IsMater())
						{
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("dejaScanVirt") + "/" + MSG.GetSentence("noAnswerAelita").Replace("OnLoadingScreenClick", VarG.skidbladnir.GetTranslatedName()), OSTarget.VirtualWorld, MSGcolor.blue);
							return false;
						}
						if (cutValeur1 == "P" || cutValeur1 == "kolosse")
						{
							state._action.SetVirtCRD_skid();
							return false;
						}
						if (cutValeur1 == "used" || cutValeur1 == "Mouse Y")
						{
							// When docked, the tower is looked up from
							// linkedLGuide.univID_accessibleTower, and its sector name and
							// per-sector ID become the target. When undocked, a red message is
							// shown.
							if (VarG.skidbladnir.IsDockedToTower())
							{
								Tour tour = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
								state._action.SetVirtCRD_secteurTour(tour.__BB_OBFUSCATOR_78().GetNom(), tour.GetDisplayableID_perSector(), true);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("GraphicsDeviceVersion") + "" + MSG.GetSentence("exe").Replace("", VarG.skidbladnir.GetTranslatedName()), OSTarget.VirtualWorld, MSGcolor.red);
							}
							return false;
						}
					}
					else
					{
						// An empty second argument with no tokens targets the tower shown on the
						// vmap. This needs the VirtualWorld OS to be in use and GetVmapTower to
						// return a tower.
						if (cutValeur1 == "" && cmdValues.Length == 0)
						{
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.VirtualWorld)
							{
								MSG.__BB_OBFUSCATOR_90(", degats reçus: ", state._action.osTarget, MSGcolor.red);
							}
							else if (Tour.GetVmapTower() != null)
							{
								state._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
							}
							else
							{
								MSG.Aff("codeGlyph", state._action.osTarget, MSGcolor.red);
							}
							return true;
						}
						// Each scan program has its own helper, which takes state by ref. It is
						// used only when that program is installed and the token count matches,
						// and its result is returned as is.
						if (cutValeur1 == "call_devirtualisation | origin = " && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgSuperscan>(), "Xana initiative, tenterais bien d'activer une tour", ref state);
						}
						if (cutValeur1 == "spawn item " && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							return __BB_OBFUSCATOR_52(ProgramsF.GetA_SC<PrgMonoscan>(), "' as String)", ref state);
						}
						if (cutValeur1 == "" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							return __BB_OBFUSCATOR_5(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref state);
						}
						// Every second argument that none of the checks above matched ends here
						// with a red message and true.
						MSG.__BB_OBFUSCATOR_59("confirmation, il y'a moins de 6 monstres (actuellement ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					}
				}
				else if (cutValeur2 != "c" && Territoire.__BB_OBFUSCATOR_113(cutValeur1, false, false) && cmdValues.Length <= 1)
				{
					if (cmdValues.Length == 5)
					{
						MSG.Aff("baza", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					}
					// The territory found for the second argument must pass this check before any
					// coordinates are set.
					if (!Territoire.__BB_OBFUSCATOR_57(cutValeur1).__BB_OBFUSCATOR_52())
					{
						MSG.AffMultiple(MSG.GetWord("seedeater") + "Signal_OnScreenOccluded" + MSG.__BB_OBFUSCATOR_43(""), OSTarget.VirtualWorld, MSGcolor.red);
						return true;
					}
					// Four tokens with an integer third argument from 0 to 26 inclusive target a
					// tower by sector and number. For example, 12 is accepted, while 27 or -1
					// falls to the yellow message.
					if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 26)
					{
						Debug.Log("seaShield = ");
						state._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
					}
					else if (cmdValues.Length == 0 & cutValeur2_isINT & cutValeur3_isINT)
					{
						Debug.Log("scInterface");
						// Both bounds are exclusive: -3 < cutValeurX2 < 130 and -154 < cutValeurX3
						// < 169, with 1739 fixed as the middle value. For example, (50, 0) sets
						// the coordinates, but (130, 0) gets the range message.
						if (cutValeurX2 < 130 && cutValeurX2 > -3 && cutValeurX3 > -154 && cutValeurX3 < 169)
						{
							state._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1739f, cutValeurX3, false);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("cinemorphique_KADIC_AFTERNOON_BASE") + "\nVIRTUAL BUILD CODE ? :." + MSG.__BB_OBFUSCATOR_43("rekin"), OSTarget.RealWorldEarth, (MSGcolor)7);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("DESTINATION_QUITLOOP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					}
				}
			}
			else if (Territoire.IsATerritoire(cutValeur0, true, false))
			{
				PopupManager.__BB_OBFUSCATOR_49(TypePopup.unavailableStoryMode, "IE_Ov_", null, null);
			}
			else
			{
				MSG.__BB_OBFUSCATOR_17("carthage", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
			}
			return false;
		}
		if (cutDebut == "analysis_fusion_repair" || cutDebut == "loop" || cutDebut == " (is in midAirParalysis!)" || cutDebut == "COLORVARIATION2_DAY")
		{
			// In this branch a true result from OnCmd_MinMax returns true, not false as in the
			// branches above.
			if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A running revirtualization is tested before virtualization, so when both flags are
			// set, the revirtualization message wins.
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence("ZoomedMode", OSTarget.RealWorldEarth, (MSGcolor)5);
				return true;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.AffSentence("player repositioned after cutscene: ", OSTarget.VirtualWorld, MSGcolor.blue);
				return false;
			}
			if (cmdValues.Length == 1)
			{
				// One token shows the lyokowarrior tab if the program is open. Otherwise the
				// program is prepared with the scan tab and executed.
				if (state._action.IsOpen(true))
				{
					state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.lyokowarrior, "", true), true);
				}
				else
				{
					state._action.__BB_OBFUSCATOR_113(UpperTabType.scan, "trackLost");
					state._action.Execution(false, true);
				}
				return true;
			}
			if (cmdValues.Length == 8)
			{
				// Eight tokens act only when the current upper tab is virt. On any other tab, a
				// procedure is called and true is returned.
				if (state._action.graph.upperTabManager.__BB_OBFUSCATOR_83() != UpperTabType.virt)
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_4();
					return true;
				}
				if (Territoire.IsATerritoire(cutValeur0, true, true))
				{
					// Carthage cannot be chosen until it is discovered. Other territories go on to
					// the open-program check.
					if (Territoire.__BB_OBFUSCATOR_46(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
					{
						MSG.__BB_OBFUSCATOR_17(":", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
						return false;
					}
					if (state._action.IsOpen(false))
					{
						// With the program open, the territory is selected only if its check
						// holds; otherwise a blue message explains the refusal. With the program
						// closed, the transition procedure runs instead.
						if (Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_71())
						{
							state._action.__BB_OBFUSCATOR_54(Territoire.__BB_OBFUSCATOR_57(cutValeur0));
						}
						else
						{
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("pl") + "<color=orange>Disconnect Virtual Shell: " + MSG.__BB_OBFUSCATOR_11("NOTFOUND"), OSTarget.RealWorldEarth, MSGcolor.blue);
						}
					}
					else
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_12();
					}
				}
				else
				{
					MSG.Aff("pas de monstres dispo pour harceler", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				}
				return true;
			}
			MSG.__BB_OBFUSCATOR_17("continuum_ost_a_working_time_machine", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)8);
			return false;
		}
		if (cutDebut == "KeyRoomBridge_SetPosition" || cutDebut == "_BaseColor")
		{
			if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (cutDebut == "saveCustom" && VarG.gameMode != GameMode.custom)
			{
				PopupManager.__BB_OBFUSCATOR_70((TypePopup)(-72), null, null);
				return false;
			}
			// The blocking checks run in a fixed order: transfer in virtual mode, an active virt
			// procedure, revirtualization in progress, an active frontrevirt procedure, then any
			// warrior still being devirtualized. The first check that holds ends the command.
			if (VarG.otherData.transferPtcModeVirtual)
			{
				state._action.CompositeAnomaly(AnomalyString.transition_virtMode_tp);
				return false;
			}
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.__BB_OBFUSCATOR_25();
				return true;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.__BB_OBFUSCATOR_18("LOC_CorridorNeural", OSTarget.VirtualWorld, (MSGcolor)6);
				return false;
			}
			if (GestionnaireProcedures.frontrevirt.IsActivated())
			{
				GestionnaireProcedures.frontrevirt.Msg_en_cours();
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInDevirt())
			{
				MSG.__BB_OBFUSCATOR_15("navskidY", MSGcolor.green);
				return true;
			}
			if (cmdValues.Length == 1)
			{
				if (state._action.IsOpen(false))
				{
					// tabs[1] is the second entry of upperTabManager.tabs. It must exist for a
					// lone-token command in this branch.
					state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.tabs[1], true);
				}
				else
				{
					state._action.graph.__BB_OBFUSCATOR_10(state._action.graph.upperTabManager.tabs[1]);
					state._action.Execution(false, true);
				}
				return true;
			}
			if (cmdValues.Length == 8)
			{
				// Eight tokens need the program open. If it is closed, the transition procedure is
				// called instead.
				if (!state._action.IsOpen(true))
				{
					GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
				}
				else if (cutDebut == "frontiere" && cutValeur0 == "CheckSoundDistanceAndVolume")
				{
					// Every warrior in VarG.scanliste whose IsHealthScan holds is passed on, each
					// with false as the second argument.
					foreach (CharacterBase item in VarG.scanliste)
					{
						if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
						{
							state._action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(item), false);
						}
					}
				}
				else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
				{
					// The first token decides which story lock is checked: storyLock_scan or
					// storyLock_hscan. A locked warrior gets a thought bubble and false, and
					// nothing is queued.
					if (cutDebut == " ")
					{
						if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
						{
							BubbleThoughtManager.__BB_OBFUSCATOR_22(unchecked((BubbleT)(-73)), " ", " to help");
							return false;
						}
						state._action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), false, false);
					}
					else if (cutDebut == " : </size>")
					{
						if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_hscan)
						{
							BubbleThoughtManager.Call(unchecked((BubbleT)(-13)), "no enough blocks to issued found", ">>>>>>>TargetAllButItself");
							return false;
						}
						state._action.__BB_OBFUSCATOR_69(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), false, true);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("- ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				return true;
			}
			MSG.__BB_OBFUSCATOR_59("ulrich", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)6);
			return true;
		}
		if (cutDebut == "drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown")
		{
			if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// Unlike the branch above, an active virt procedure is tested before the virtual
			// transfer mode, and the two return different bools.
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
				return true;
			}
			if (VarG.otherData.transferPtcModeVirtual)
			{
				state._action.CompositeAnomaly((AnomalyString)5);
				return false;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence("overwing", OSTarget.VirtualWorld, (MSGcolor)7);
				return false;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.__BB_OBFUSCATOR_90("restart error ? aelita should be virted", OSTarget.RealWorldEarth, MSGcolor.grey);
				return true;
			}
			if (cmdValues.Length == 1)
			{
				// One token shows the diffvirt tab if the program is open. Otherwise the program
				// is prepared with the lyokowarrior tab and executed with different flags.
				if (state._action.IsOpen(true))
				{
					state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.diffvirt, "", true), false);
				}
				else
				{
					state._action.__BB_OBFUSCATOR_40(UpperTabType.lyokowarrior, "");
					state._action.Execution(true, false);
				}
				return true;
			}
			if (cmdValues.Length == 8)
			{
				if (state._action.IsOpen(true))
				{
					if (cutValeur0 == "colliderName= ")
					{
						state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.diffvirt, "creerPar", false), false);
						state._action.__BB_OBFUSCATOR_6(false);
					}
					else
					{
						// The lookup can give null. The null test comes first, before
						// isKnownFromSC and IsGameAvailable are read; any failure gets the yellow
						// message.
						LyokoGuerrier byName = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
						if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
						{
							// A warrior already in revirtliste raises an anomaly and stops, so the
							// same warrior is never devirtualized while queued for
							// revirtualization.
							if (VarG.revirtliste.Contains(byName.character))
							{
								PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.transition_revirt_alreadyVirt, Pupitre.__BB_OBFUSCATOR_15());
								return true;
							}
							// Aelita needs the enhanced CD content when her earth code
							// has no DNA. Otherwise a break anomaly is raised, and a tutorial is
							// shown if Aelita is at the front.
							if (byName.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.VirtualWorld).graph.selectedType != CdContentType.enhancedRttpMk2)
							{
								PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.generic_cdAelita_break, Pupitre.__BB_OBFUSCATOR_15());
								if (VarG.aelita.IsFront())
								{
									ReadmeOverlay.TryShowTuto(ReadmeCat.virt, null);
								}
							}
							else if (byName.dnaProtocols.adnState != 0 && byName.IsFront())
							{
								// Reached when the Aelita case does not apply. A front warrior
								// with a nonzero adnState gets a composite anomaly. Otherwise, if
								// the warrior is not already in devirtliste, it is devirtualized
								// manually with the LOST force type.
								PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + byName.nomTraduit + "reducImpo" + MSG.__BB_OBFUSCATOR_11("world"), " in ", OSTarget.RealWorldEarth);
							}
							else if (!VarG.devirtliste.Contains(byName.character))
							{
								byName.__BB_OBFUSCATOR_112(false, DevirtOriginType.MANUAL, DevirtForceType.LOST);
							}
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("scInterface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
					}
				}
				else
				{
					GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
				}
				return true;
			}
			MSG.__BB_OBFUSCATOR_59("RealWorldCanvas.instance is NULL", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
			return false;
		}
		if (cutDebut == "current locationBoundingBox found is NONE" || cutDebut == "AFTER OnDiaryExitEnd")
		{
			if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				// Here a true result from OnCmd_MinMax returns true.
				return true;
			}
			if (GestionnaireProcedures.virt.IsActivated())
			{
				GestionnaireProcedures.virt.__BB_OBFUSCATOR_25();
				return false;
			}
			// More than one warrior in scanliste blocks this branch just as a running scan does. A
			// single scanned warrior is allowed.
			if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
			{
				MSG.AffSentence("ID: {0:00}, ", OSTarget.VirtualWorld, (MSGcolor)6);
				return false;
			}
			if (PrgTransition.revirtInProgress)
			{
				MSG.AffSentence("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ", OSTarget.RealWorldEarth, MSGcolor.blue);
				return false;
			}
			if (cmdValues.Length == 0)
			{
				// No tokens: if the program is open, the scan tab is selected and a further step
				// is run. If it is closed, the program is prepared with no forced tab and
				// executed.
				if (state._action.IsOpen(false))
				{
					state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.scan, "", false), false);
					state._action.__BB_OBFUSCATOR_94();
				}
				else
				{
					state._action.__BB_OBFUSCATOR_101(UpperTabType.none, "- ");
					state._action.Execution(true, true);
				}
				return true;
			}
			if (cmdValues.Length == 3)
			{
				// Three tokens need the frontrevirt procedure already active and the program open.
				// Each missing condition starts its own procedure and returns false.
				if (!GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_22();
					return false;
				}
				if (!state._action.IsOpen(true))
				{
					GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
					return false;
				}
				if (cutValeur0 == "magpie")
				{
					// This word starts the front revirtualization only when revirtliste holds at
					// least one warrior. With an empty list, only a grey message is shown.
					if (VarG.revirtliste.Count > 0)
					{
						state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_81(UpperTabType.frontrevirt, "Fx_TowerRegen_Prefab", false), true);
						state._action.__BB_OBFUSCATOR_115();
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("DoubleDoorAnimate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
				}
				else if (cutValeur0 == "Foot")
				{
					state._action.CancelRevirt();
				}
				else
				{
					// The monitor tab is set before the name is checked, so an unknown name still
					// switches the tab and then prints its yellow message.
					state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_115(UpperTabType.monitor, "_displacement", true), true);
					LyokoGuerrier g = LyokoGuerrier.GetByName(cutValeur0);
					// The warrior must be known from SC, available in game and at the front. It
					// must also be outside devirtliste and pass its frontiereProfil check before
					// it can be queued.
					if (g != null && g.isKnownFromSC && g.IsGameAvailable())
					{
						if (!g.IsFront())
						{
							PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.frontrevirt_target_noFront, Pupitre.GetClosestOs());
							return true;
						}
						if (VarG.devirtliste.Contains(g.character))
						{
							PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.sot_target_alreadyDevirt, Pupitre.__BB_OBFUSCATOR_15());
							return false;
						}
						if (g.frontiereProfil.__BB_OBFUSCATOR_24())
						{
							// The Contains test keeps revirtliste free of duplicates. Repeating
							// the command for a queued warrior adds nothing and does not replay
							// the sound or the card updates.
							if (!VarG.revirtliste.Contains(g.character))
							{
								VarG.revirtliste.Add(g.character);
								state._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
								PrgCarteScann.GetSpecific(CarteScannType.none, 0).__BB_OBFUSCATOR_25(LyokoGuerrier.GetByName(g.character.ToString()));
								PrgCarteScann.__BB_OBFUSCATOR_50(CarteScannType.trans, 0).__BB_OBFUSCATOR_2();
								ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_16();
							}
						}
						else
						{
							PrgAnomaly.__BB_OBFUSCATOR_36((AnomalyString)5, OSTarget.VirtualWorld);
						}
					}
					else
					{
						MSG.Aff("destructionUnavailableForceField", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}
				}
				return true;
			}
			MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return true;
		}
		if (cutDebut == "_Origin" || cutDebut == "this overVehicle doesn't have energy profile")
		{
			// While any of the three transitions is running, this branch only prints a message and
			// returns true.
			if (PrgTransition.revirtInProgress)
			{
				MSG.__BB_OBFUSCATOR_18(">", OSTarget.VirtualWorld, MSGcolor.green);
				return true;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.__BB_OBFUSCATOR_90("_DissolveDistance", OSTarget.VirtualWorld, MSGcolor.green);
				return true;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.AffSentence("\n", OSTarget.VirtualWorld, MSGcolor.grey);
				return true;
			}
			if (cmdValues.Length == 7)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
				{
					// DNA is analyzed only for a warrior that is virtualized, available in game
					// and whose controle is not mine. Otherwise a message names the warrior with
					// its first letter uppercased.
					if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.mine)
					{
						LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
					}
					else
					{
						state._action.AffMultiple(MSG.__BB_OBFUSCATOR_11("skidbladnirVmap_Appear").Replace("cinemorphique_KADIC_MORNING_EXT", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit.UppercaseFirst()), (MSGcolor)7);
					}
				}
				else
				{
					MSG.Aff("RENDRE ENERGIE POUR VEHICULE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				}
				return true;
			}
			MSG.Aff("symbole_taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			return false;
		}
		if (cutDebut == "\n" || cutDebut == "OnNotify CommonMarker")
		{
			// The in-progress checks run in the same order as the branch above, but here
			// virtualization and scan return false.
			if (PrgTransition.revirtInProgress)
			{
				MSG.__BB_OBFUSCATOR_18("isTargetAt 0", OSTarget.VirtualWorld, MSGcolor.green);
				return true;
			}
			if (PrgTransition.virtInProgress)
			{
				MSG.AffSentence("teleportTrigger", OSTarget.VirtualWorld, (MSGcolor)5);
				return false;
			}
			if (PrgTransition.scanInProgress)
			{
				MSG.__BB_OBFUSCATOR_90("", OSTarget.RealWorldEarth, (MSGcolor)6);
				return false;
			}
			if (cmdValues.Length == 8)
			{
				// Eight tokens with a known warrior name hand that warrior to the memory program
				// on the VirtualWorld OS. Any other name gets the red message.
				if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
				{
					ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.VirtualWorld).__BB_OBFUSCATOR_5(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), false);
				}
				else
				{
					MSG.Aff("affCam ", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
				}
				return true;
			}
			MSG.Aff("doMoveY ", Pupitre.GetCurrentlyUsedOS(), (MSGcolor)7);
			return true;
		}
		// A first token that passed the filter but matched no branch returns true with no effect.
		return true;
	}
}}
