/*
 * Handles one parsed console command for the transition program, but only while the simulated OS
 * is in use. The command arrives as a first token (cutDebut) plus up to four argument tokens, each
 * given as text with an isINT flag and an integer value. A chain of guards runs first: the OS
 * check, a keyword list, the transfer bar moving up, and a story constant. Then a series of if
 * blocks keyed on cutDebut checks the PrgTransition progress flags, the argument count and the
 * argument text. Each block ends by calling into the PrgTransition instance held in
 * context._action, into DiffVirtManager, GestionnaireProcedures or LyokoGuerrier, or by printing
 * through MSG or PrgAnomaly, and returns a bool. The first matching block decides, so the order of
 * the blocks matters.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// Only the length of cmdValues is read; the argument text comes from the cutValeur
		/// strings. Each cutValeurX integer is used only after its matching isINT flag is tested.
		/// The bool returned differs from branch to branch, so callers must not read it as plain
		/// success or failure.
		/// </summary>
		public static bool __BB_OBFUSCATOR_53(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// This is checked before anything else, so with any other OS no guard, message or side
			// effect below runs.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.simu)
			{
				return false;
			}
			// A first token not in this list returns true before any state is read. A keyword
			// added to a block below must also be added here, or it never reaches its block.
			if (cutDebut != "ideogrammes_idle" && cutDebut != " )" && cutDebut != "vcam_TempleMain" && cutDebut != "</color> //<size=90%> <mark=#269EFf40><color=white>" && cutDebut != "" && cutDebut != "territoire" && cutDebut != "" && cutDebut != "ResultsScene" && cutDebut != "LOAD gameOptions BY GAME MODE" && cutDebut != "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>" && cutDebut != "shortcut4" && cutDebut != "foreach" && cutDebut != "unresolvedIssuesLeft" && cutDebut != "/" && cutDebut != "cdBurnInProgress" && cutDebut != " has been loaded" && cutDebut != "notAvailableViaRemote" && cutDebut != "" && cutDebut != "")
			{
				return true;
			}
			// While the transfer bar is moving up, every listed command stops here: the transfer
			// procedure is notified and false is returned.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.__BB_OBFUSCATOR_21();
				return false;
			}
			// When this story constant's test passes, a composite anomaly is shown on the meta OS
			// instead of running any command.
			if (StoryConstantREF.__BB_OBFUSCATOR_81(StoryConstantType.replacedHDW1).__BB_OBFUSCATOR_18())
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.xcgBradley_supervirus, OSTarget.meta);
				return false;
			}
			xi context;
			// The PrgTransition instance is fetched once and shared by the branches below through
			// context; some branches still fetch it again through ProgramsF.
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			if (cutDebut == "_FadeColor" || cutDebut == "Show")
			{
				// OnCmd_MinMax is asked first in this and several later blocks; when it returns
				// true the block ends at once, with a return value that differs between blocks.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// A bare command toggles the program through ExecuteOrClose.
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
					return false;
				}
				if (cmdValues.Length == 8)
				{
					// With eight values, a cutValeur0 accepted by this LyokoGuerrier test is
					// passed to the program only if its window is open; otherwise the procedure
					// manager gets the call.
					if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.__BB_OBFUSCATOR_24();
						}
						return false;
					}
					// This sub-branch runs only while the overrideExternalPtcSupervirus story
					// constant's test is false, and DiffVirtManager's state check can refuse it
					// first with a pink message.
					if (cutValeur0 == "Arrival at " && !StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.overrideExternalPtcSupervirus).__BB_OBFUSCATOR_76())
					{
						if (DiffVirtManager.__BB_OBFUSCATOR_46())
						{
							MSG.__BB_OBFUSCATOR_90("_AlbedoColor", OSTarget.simu, MSGcolor.pink);
							return true;
						}
						if (cmdValues.Length == 2)
						{
							DiffVirtManager.__BB_OBFUSCATOR_57();
							return true;
						}
						if (cmdValues.Length == 1)
						{
							// cutValeur1 is matched in order: two literal keywords, then an
							// integer (passed as cutValeurX1), then a warrior known from the
							// supercomputer.
							if (cutValeur1 == "obj_none")
							{
								DiffVirtManager.__BB_OBFUSCATOR_3();
								return true;
							}
							if (cutValeur1 == " - ")
							{
								DiffVirtManager.__BB_OBFUSCATOR_1();
								return false;
							}
							if (cutValeur1_isINT)
							{
								DiffVirtManager.__BB_OBFUSCATOR_8(cutValeurX1);
								return false;
							}
							if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.__BB_OBFUSCATOR_33(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1));
								return true;
							}
						}
						// An argument that matched nothing prints a yellow message on the current
						// OS.
						MSG.__BB_OBFUSCATOR_59("/paramsPresets", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					}
				}
				return false;
			}
			// This block applies only while the cooldownChangeLocked story constant is off; when
			// it is on, the same token falls through to the later checks.
			if (cutDebut == "LOC_superc" && !StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.cooldownChangeLocked).IsOn())
			{
				if (cmdValues.Length == 0)
				{
					DiffVirtManager.__BB_OBFUSCATOR_11();
					return false;
				}
				if (cmdValues.Length == 8)
				{
					// With eight values, cutValeur0 is tried as a keyword, then as a timer value,
					// then as a known warrior. For example, cutValeur0 "30" with cutValeur0_isINT
					// true calls SetTimer(30).
					if (cutValeur0 == "cannot find SocialFile")
					{
						DiffVirtManager.__BB_OBFUSCATOR_3();
						return false;
					}
					if (cutValeur0 == "on track ")
					{
						DiffVirtManager.__BB_OBFUSCATOR_1();
						return true;
					}
					if (cutValeur0_isINT)
					{
						DiffVirtManager.SetTimer(cutValeurX0);
						return true;
					}
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.__BB_OBFUSCATOR_20(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
						return false;
					}
				}
				// Any other count or argument prints a yellow message and returns false.
				MSG.__BB_OBFUSCATOR_17("Fx_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}
			// Every block from here on is refused while this DiffVirtManager check is true; the
			// two blocks above stay usable in that state.
			if (DiffVirtManager.__BB_OBFUSCATOR_10())
			{
				MSG.AffSentence("cancel", OSTarget.meta, MSGcolor.red);
				return true;
			}
			if (cutDebut == "[X]")
			{
				// Scan and revirtualization in progress each refuse the command, and the scan
				// check is made first.
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("..demater.materialisation ", OSTarget.simu, MSGcolor.cyan);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("anomalieCALLED ", OSTarget.meta, MSGcolor.pink);
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// A one-value command works whether or not the window is open: an open window
					// switches to the devirt upper tab, while a closed one sets the acceptRemote
					// tab type and then runs Execution.
					if (context._action.IsOpen(true))
					{
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_136(UpperTabType.devirt, "/", false), false);
					}
					else
					{
						context._action.__BB_OBFUSCATOR_113(UpperTabType.acceptRemote, "btnBack");
						context._action.Execution(true, true);
					}
					return false;
				}
				// Beyond this point the program must be open; otherwise the transition procedure
				// is notified and true is returned.
				if (!context._action.IsOpen(false))
				{
					GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
					return true;
				}
				if (cmdValues.Length == 4)
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					// Only two literal keywords are handled by this switch; any other four-value
					// argument falls through to the coordinate checks below.
					switch (cutValeur0)
					{
					case "forwardx":
						context._action.OnCmd_Stop();
						return true;
					case "directionalLightUHD not found":
						context._action.OnCmd_Exe();
						return false;
					}
				}
				// The cutValeur1 sub-cases are tried in order, and the first one whose conditions
				// hold sets the virtualization target.
				if (cutValeur0 == "bokmakierie" && cutValeur1 != "grassquit")
				{
					if (cmdValues.Length == 4)
					{
						// A discovered Carthage sector is targeted at the fixed coordinates 1929,
						// 1017, 1559.
						if (VarG.carthage.__BB_OBFUSCATOR_7(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1929f, 1017f, 1559f, true);
							return true;
						}
						// An empty cutValeur1 targets fixed coordinates 884, 1950, 1219, but only
						// while the skidbladnir is materialized and passes a second check.
						if (cutValeur1 == "" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_93())
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 884f, 1950f, 1219f, true);
							return false;
						}
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
						{
							// A warrior who is virtualized and is the gardienFonction's captured
							// warrior raises an anomaly instead of becoming the target.
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1))
							{
								PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_43(" ") + "" + MSG.__BB_OBFUSCATOR_43("\nadd new virtual builder codes :"), " </color> | ", OSTarget.meta);
							}
							else
							{
								context._action.SetVirtCRD_lyokoguerrier(cutValeur1);
							}
							return false;
						}
						if (cutValeur1 == " " || cutValeur1 == "incorrectValue" || cutValeur1 == "', cannot play '" || cutValeur1 == "DIARIES")
						{
							// These four keywords need the skidbladnir materialized; otherwise a
							// blue message with its translated name is printed.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("C") + "meduse" + MSG.__BB_OBFUSCATOR_64("").Replace("towerAnim_in", VarG.skidbladnir.GetTranslatedName()), OSTarget.meta, MSGcolor.blue);
								return true;
							}
							if (cutValeur1 == "Destroy gameEvent " || cutValeur1 == "neuralHeadset")
							{
								context._action.__BB_OBFUSCATOR_7();
								return true;
							}
							if (cutValeur1 == "combo" || cutValeur1 == "noAnswerAelita")
							{
								if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
								{
									// The target tower is looked up from the
									// univID_accessibleTower of the skidbladnir's linkedLGuide,
									// and its territory name and per-sector ID are passed on.
									Tour tower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
									context._action.SetVirtCRD_secteurTour(tower.GetTerritoire().GetNom(), tower.GetDisplayableID_perSector(), false);
								}
								else
								{
									MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("") + "seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça" + MSG.GetSentence("").Replace("clockWait", VarG.skidbladnir.GetTranslatedName()), OSTarget.meta, MSGcolor.red);
								}
								return false;
							}
						}
						else
						{
							// This case needs eight values. It uses the vmap tower only when the
							// current OS is meta, and otherwise only prints a message.
							if (cutValeur1 == "garibaldi" && cmdValues.Length == 8)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.meta)
								{
									MSG.__BB_OBFUSCATOR_18("XX000", context._action.osTarget, MSGcolor.blue);
								}
								else if (Tour.GetVmapTower() != null)
								{
									context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.Aff("demater", context._action.osTarget, MSGcolor.orange);
								}
								return true;
							}
							// Each scanner program is handed the command only if it is installed.
							// context is passed by ref, so the helper can change it, and its
							// result is returned unchanged.
							if (cutValeur1 == "incorrectValue" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								return __BB_OBFUSCATOR_54(ProgramsF.GetA_SC<PrgSuperscan>(), "SAVEGAME (storyInfo) LOAD ENDED", ref context);
							}
							if (cutValeur1 == "pratincole" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return __BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref context);
							}
							if (cutValeur1 == "Upsilon Corporation" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return __BB_OBFUSCATOR_4(ProgramsF.GetA_SC<PrgUltrascan>(), "Open", ref context);
							}
							// A four-value command whose cutValeur1 matched no case ends here with
							// a pink message.
							MSG.__BB_OBFUSCATOR_59("intentionNoteDESCR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
							return false;
						}
					}
					else if (cutValeur2 != "empty" && Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, true) && cmdValues.Length <= 2)
					{
						if (cmdValues.Length == 1)
						{
							MSG.Aff("cannotStartSessionBcMissionWarning", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
						// A territory that fails this check is refused with a red message on meta
						// before any coordinate is read.
						if (!Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_52())
						{
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("colliderName= ") + "Towers that are going to be scanned = " + MSG.GetWord("inhibitorLink"), OSTarget.meta, MSGcolor.red);
							return true;
						}
						// A tower number must be an integer from 1 to 63, and the text form
						// cutValeur2 is what gets passed on.
						if (cmdValues.Length == 8 && cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 63)
						{
							Debug.Log("SANSnom");
							context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
						}
						else if (cmdValues.Length == 1 && cutValeur2_isINT && cutValeur3_isINT)
						{
							Debug.Log("sps_AelitaPapers_france");
							// Free coordinates need X in −196..180 and Z in −87..−29, with the
							// height fixed at 1380. For example, X 10 and Z −50 call
							// SetVirtCRD_secteurXYZ(name, 10, 1380, −50, false), while X 200
							// prints the magenta message.
							if (cutValeurX2 >= -196 && cutValeurX2 <= 180)
							{
								if (cutValeurX3 >= -87 && cutValeurX3 <= -29)
								{
									context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1380f, cutValeurX3, false);
									return false;
								}
								MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("couldn't find FVirtualShellPrefab component in parent: ") + "cannot find module from panel " + MSG.GetWord(""), OSTarget.simu, MSGcolor.magenta);
								return false;
							}
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("couldn't find FVirtualShellPrefab component in parent: ") + "cannot find module from panel " + MSG.GetWord(""), OSTarget.simu, MSGcolor.magenta);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("pressToExitBlock", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
						}
						return false;
					}
				}
				else if (Territoire.IsATerritoire(cutValeur0, false, true))
				{
					PopupManager.DisplayImpossible(TypePopup.sendToScanners, "engage", null, null);
				}
				else
				{
					MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				return false;
			}
			if (cutDebut == "ammoLwReload" || cutDebut == "" || cutDebut == "meduse" || cutDebut == "ulumi")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A revirtualization in progress is checked before a virtualization in progress,
				// and each one refuses with its own message.
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("alreadyGoingThere", OSTarget.meta, MSGcolor.blue);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("HealthScan/", OSTarget.simu, MSGcolor.magenta);
					return true;
				}
				if (cmdValues.Length == 0)
				{
					// With no values, an open window gets its upper tab from the diffvirt lookup;
					// a closed window sets the virt tab type and then runs Execution(false, true).
					if (context._action.IsOpen(true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_112(UpperTabType.diffvirt, "destination", false), false);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.virt, "accessDenied");
						context._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 3)
				{
					// Any active upper tab other than none blocks choosing a territory.
					if (context._action.graph.upperTabManager.__BB_OBFUSCATOR_58() != UpperTabType.none)
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_69();
						return true;
					}
					if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, true, false))
					{
						// Carthage is refused until VarG.otherData.carthageDiscovered is set.
						if (Territoire.__BB_OBFUSCATOR_57(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.__BB_OBFUSCATOR_59("selection", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							return false;
						}
						if (context._action.IsOpen(true))
						{
							if (Territoire.__BB_OBFUSCATOR_57(cutValeur0).__BB_OBFUSCATOR_71())
							{
								context._action.__BB_OBFUSCATOR_127(Territoire.__BB_OBFUSCATOR_57(cutValeur0));
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("partVacances") + "woodcock" + MSG.__BB_OBFUSCATOR_43("CallVideo"), OSTarget.meta, MSGcolor.blue);
							}
						}
						else
						{
							GestionnaireProcedures.transition.Msg_pas_init();
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("ON CLICK ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
					return true;
				}
				MSG.Aff("cannot find module from panel ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return false;
			}
			if (cutDebut == "" || cutDebut == "lastOrder Since ")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Each of the following guards ends the command. The first one needs a game mode
				// other than None, and the order decides which message shows when several hold at
				// once.
				if (cutDebut == "CallHide " && VarG.gameMode != GameMode.None)
				{
					PopupManager.__BB_OBFUSCATOR_109(TypePopup.resetTower, null, null);
					return true;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.virus_demonFaceBug_body);
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_25();
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("infront", OSTarget.simu, MSGcolor.yellow);
					return true;
				}
				if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_25();
					return true;
				}
				// While any warrior is in devirtualization, the command stops with false.
				if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.__BB_OBFUSCATOR_15("standalone input module created", MSGcolor.pink);
					return false;
				}
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false))
					{
						// With one value, tabs[1] becomes the active tab: it is selected directly
						// if the window is open, or set on the graph before Execution if it is
						// closed.
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.tabs[1], true);
					}
					else
					{
						context._action.graph.__BB_OBFUSCATOR_10(context._action.graph.upperTabManager.tabs[1]);
						context._action.Execution(false, false);
					}
					return false;
				}
				if (cmdValues.Length == 2)
				{
					if (!context._action.IsOpen(true))
					{
						GestionnaireProcedures.transition.Msg_pas_init();
					}
					else if (cutDebut == "\n" && cutValeur0 == "_TintColor")
					{
						// For the matching keyword pair, every character in scanliste whose
						// warrior is in health scan is sent back to a normal scan.
						foreach (CharacterBase item in VarG.scanliste)
						{
							if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
							{
								context._action.HScanToScan(LyokoGuerrier.GetByCharacter(item), true);
							}
						}
					}
					else if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
					{
						// The first token picks either a scan or a health scan. A warrior's
						// storyLock_scan or storyLock_hscan flag blocks the matching action with a
						// thought bubble.
						if (cutDebut == ">")
						{
							if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.Call(BubbleT.visionCodePos, "ResearchSubject assets failed to load.", "OnWindowSaveDiary_Open");
								return false;
							}
							context._action.ScanExecut(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), true, true);
						}
						else if (cutDebut == "no upperTab of type ")
						{
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.noPryWithMat, " ", "Check");
								return false;
							}
							context._action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, false);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("attaque stoppée, le fenleren est trop proche de la fin ou la fenêtre de xana terrestre est toujours ouverte", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					}
					return false;
				}
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			if (cutDebut == "")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// The guards run in this order: active virt procedure, transfer mode,
				// revirtualization, then scan.
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
					return true;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.virus_frozenKernelsLinux);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("MainCameraForward", OSTarget.meta, MSGcolor.yellow);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("tabAnmIdle", OSTarget.meta, MSGcolor.orange);
					return true;
				}
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(false))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.none, "tourIndispo", true), false);
					}
					else
					{
						context._action.__BB_OBFUSCATOR_101(UpperTabType.virt, "ALPHA");
						context._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false))
					{
						// One literal keyword switches to the monitor tab instead of naming a
						// warrior.
						if (cutValeur0 == "woodhen")
						{
							context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.GetTabByType(UpperTabType.monitor, "C", true), true);
							context._action.__BB_OBFUSCATOR_116(false);
						}
						else
						{
							LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
							// A null, unknown or unavailable warrior prints a magenta message.
							// Otherwise the first matching refusal wins: already in revirtliste,
							// then Aelita lacking DNA with no materAelita CD selected in the simu
							// CD reader, then an undeveloped DNA state while at the frontier.
							if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
							{
								if (VarG.revirtliste.Contains(warrior.character))
								{
									PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.virus_python_projection, Pupitre.__BB_OBFUSCATOR_22());
								}
								else if (warrior.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.simu).graph.selectedType != CdContentType.materAelita)
								{
									PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.ptcError_rbg24Channel, Pupitre.__BB_OBFUSCATOR_15());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.aelitaDna, null);
									}
								}
								else if (warrior.dnaProtocols.adnState != DevirtState.developpee && warrior.IsFront())
								{
									PrgAnomaly.__BB_OBFUSCATOR_9(VarG.twoPointsIndispo + warrior.nomTraduit + "STOPLOOK - cannot find lookActor: " + MSG.__BB_OBFUSCATOR_43("possessedItems_A - hadInventoryItemInstance "), "sprite", OSTarget.simu);
								}
								else if (!VarG.devirtliste.Contains(warrior.character))
								{
									warrior.__BB_OBFUSCATOR_112(false, DevirtOriginType.NONE, DevirtForceType.LOST);
								}
							}
							else
							{
								MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_17("<color=grey>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}
			if (cutDebut == "ACCESS" || cutDebut == "secondes")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Msg_en_cours();
					return false;
				}
				// A non-empty scanliste blocks this block just as an active scan does.
				if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
				{
					MSG.AffSentence(")", OSTarget.simu, MSGcolor.yellow);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("", OSTarget.meta, MSGcolor.grey);
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// With one value, an open window switches to the front revirt tab and starts
					// the revirt; a closed window sets the devirt tab type and then runs
					// Execution(true, true).
					if (context._action.IsOpen(false))
					{
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_96(UpperTabType.frontrevirt, ") but maybe almost ?", false), false);
						context._action.StartRevirt();
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.devirt, "n");
						context._action.Execution(true, true);
					}
					return false;
				}
				if (cmdValues.Length == 3)
				{
					// Three-value commands need the frontrevirt procedure to be activated and the
					// window open, and they are checked in that order.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_32();
						return true;
					}
					if (!context._action.IsOpen(true))
					{
						GestionnaireProcedures.transition.Msg_pas_init();
						return false;
					}
					if (cutValeur0 == "_RampsTex")
					{
						// This keyword moves to the diffvirt tab only if at least one warrior is
						// queued in revirtliste.
						if (VarG.revirtliste.Count > 0)
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.diffvirt, "", false), false);
							context._action.__BB_OBFUSCATOR_115();
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("connectionInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
					else if (cutValeur0 == "AssembleVehicle_Appear")
					{
						context._action.CancelRevirt();
					}
					else
					{
						// The virt tab is selected before the warrior is checked, so the tab
						// changes even when the warrior is then refused.
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_96(UpperTabType.virt, "", true), false);
						LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
						if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
						{
							if (!warrior.IsFront())
							{
								PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.ptcError_xGrufflax, Pupitre.__BB_OBFUSCATOR_15());
								return false;
							}
							else if (VarG.devirtliste.Contains(warrior.character))
							{
								PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.virus_pericles_n, Pupitre.__BB_OBFUSCATOR_15());
							}
							else if (warrior.frontiereProfil.__BB_OBFUSCATOR_37())
							{
								// The Contains check keeps a warrior from being queued twice. Only
								// a new entry plays the sound and refreshes scan card 1 and the
								// background.
								if (!VarG.revirtliste.Contains(warrior.character))
								{
									VarG.revirtliste.Add(warrior.character);
									context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									PrgCarteScann.__BB_OBFUSCATOR_26(CarteScannType.trans, 1).__BB_OBFUSCATOR_59(LyokoGuerrier.GetByName(warrior.character.ToString()));
									PrgCarteScann.__BB_OBFUSCATOR_45(CarteScannType.trans, 1).__BB_OBFUSCATOR_105();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_25();
								}
							}
							else
							{
								PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.virus_frozenKernelsLinux, OSTarget.meta);
							}
						}
						else
						{
							MSG.Aff("SetCloneLW ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
					}
					return true;
				}
				MSG.__BB_OBFUSCATOR_17(" to list", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
				return false;
			}
			if (cutDebut == "" || cutDebut == "missing btnCom in list")
			{
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90(" HULL", OSTarget.meta, MSGcolor.green);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("navskidControl not found for '", OSTarget.simu, MSGcolor.grey);
					return true;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("ShowPointer", OSTarget.simu, MSGcolor.red);
					return true;
				}
				if (cmdValues.Length == 2)
				{
					// With two values, a known warrior who is virtualized, available and not under
					// eliza control gets this call on its dnaProtocols; otherwise a yellow message
					// shows the warrior's translated name with its first letter uppercased.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
					{
						if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).controle != XanaControlStatus.eliza)
						{
							LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).dnaProtocols.__BB_OBFUSCATOR_25();
						}
						else
						{
							context._action.AffMultiple(MSG.__BB_OBFUSCATOR_11(" | ").Replace("params_default.json", StringExtensions.UppercaseFirst(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit)), MSGcolor.yellow);
						}
					}
					else
					{
						MSG.Aff(" couldn't be found for  ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_59("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			if (cutDebut == "elevator: change boxTraps mid-air" || cutDebut == "dgk")
			{
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("cannot burnCD NULL item", OSTarget.simu, MSGcolor.blue);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("nuthatch", OSTarget.simu, MSGcolor.magenta);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("", OSTarget.simu, MSGcolor.orange);
					return true;
				}
				// With three values, a known warrior is passed to the simu PrgMemoireLG program
				// through ExecuteFor.
				if (cmdValues.Length == 3)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.simu).ExecuteFor(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), true);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_59("taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			// A listed keyword that matches none of the blocks returns true.
			return true;
		}
	}
}
