/*
 * Handles transition-program console commands when the SC operating system is active. Guards run
 * first: the current OS, an accepted keyword in cutDebut, the transfer bar, and the lockTransition
 * story constant. After that, the SC PrgTransition instance is stored in state._action and the
 * method branches on cutDebut. Each branch checks the shared static flags scanInProgress,
 * virtInProgress and revirtInProgress and any active GestionnaireProcedures steps, then picks an
 * action from cmdValues.Length and the pre-split argument values. Those actions open the program
 * on an upper tab, set virtualization coordinates, start scans, edit VarG.devirtliste and
 * VarG.revirtliste, or call DiffVirtManager. When input is rejected, a message is shown through
 * MSG, PrgAnomaly or a popup rather than an exception being thrown.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// Each cutValeurN string comes with a cutValeurN_isINT flag and an integer cutValeurXN. In
		/// this method an integer is read only after its flag has been tested, so callers must keep
		/// the three aligned per position. The boolean result differs from branch to branch and is
		/// passed back unchanged to the caller.
		/// </summary>
		public static bool __BB_OBFUSCATOR_38(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any OS other than SC leaves the command untouched and returns true straight away.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return true;
			}
			// A keyword outside this fixed set exits before any state is read. Adding a new
			// keyword branch below therefore also needs an entry in this list.
			if (cutDebut != "odd" && cutDebut != "TOUR_Etape0" && cutDebut != "installPrograms" && cutDebut != "LoadingScene" && cutDebut != "waiting" && cutDebut != "_ColorNewFresnel" && cutDebut != "--" && cutDebut != "addingBuildCommand" && cutDebut != "mc" && cutDebut != "{0:00-00-00-00-00}" && cutDebut != "DeadPosTransitoire" && cutDebut != "kankrelat" && cutDebut != "CanZoom" && cutDebut != " not found in current timeline of source " && cutDebut != "vmap" && cutDebut != "GetAddRandomTotalSleep = " && cutDebut != "" && cutDebut != " failed to load." && cutDebut != "OnClassExchangeGraphStop")
			{
				return true;
			}
			// While the transfer bar is moving up, the command is turned into the transf procedure
			// step and nothing else runs.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.__BB_OBFUSCATOR_25();
				return false;
			}
			// The lockTransition story constant blocks every keyword branch. The anomaly is sent
			// to OSTarget.current rather than to SC.
			if (StoryConstantREF.__BB_OBFUSCATOR_86(StoryConstantType.lockTransition).__BB_OBFUSCATOR_18())
			{
				PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.transitionLocked, OSTarget.current);
				return true;
			}
			// state._action is assigned before any use of state. Later branches read the program
			// through it and pass state by reference to the scan helpers.
			PrgTransitionCMD.xi state;
			state._action = ProgramsF.GetA_SC<PrgTransition>();
			if (cutDebut == "dive" || cutDebut == "")
			{
				// When OnCmd_MinMax reports that it handled the first argument, processing stops
				// here.
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// With one value the program toggles through ExecuteOrClose. With none, a warrior
				// name in cutValeur0 selects that warrior if the program is open, and otherwise
				// starts the procedure step.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length == 0)
				{
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.__BB_OBFUSCATOR_69();
						}
					}
					else if (cutValeur0 == "RTTP white screen didn't disappeared on time" && !StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.none).__BB_OBFUSCATOR_59())
					{
						if (DiffVirtManager.__BB_OBFUSCATOR_10())
						{
							MSG.__BB_OBFUSCATOR_90("drain skid empêché: Meduse deja en utilisation ou doit encore attendre avant d'être réutilisable ou multitransmission en cooldown", OSTarget.current, MSGcolor.white);
							return false;
						}
						// Dispatch goes by argument count first. Six values trigger one call. Two
						// values are routed by cutValeur1: one of two keywords, an integer passed
						// as cutValeurX1, or a warrior known from SC. Anything else gets the green
						// message.
						if (cmdValues.Length == 6)
						{
							DiffVirtManager.__BB_OBFUSCATOR_57();
							return false;
						}
						if (cmdValues.Length == 2)
						{
							if (cutValeur1 == ") of folder name ")
							{
								DiffVirtManager.__BB_OBFUSCATOR_66();
								return false;
							}
							if (cutValeur1 == "GetTerritoireReseau")
							{
								DiffVirtManager.__BB_OBFUSCATOR_5();
								return false;
							}
							if (cutValeur1_isINT)
							{
								DiffVirtManager.__BB_OBFUSCATOR_54(cutValeurX1);
								return false;
							}
							// The warrior must exist and also have isKnownFromSC set. An unknown
							// name and a name SC has not learned are rejected in the same way.
							if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.GetByName(cutValeur1));
								return false;
							}
						}
						MSG.__BB_OBFUSCATOR_59("opened", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
				return false;
			}
			// This has the same shape as the DiffVirtManager dispatch above, but it keys on
			// cutValeur0 with five values. For example, "F1" returns true, while every other
			// handled case returns false.
			if (cutDebut == "" && !StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.none).__BB_OBFUSCATOR_28())
			{
				if (cmdValues.Length == 1)
				{
					DiffVirtManager.__BB_OBFUSCATOR_11();
					return false;
				}
				if (cmdValues.Length == 5)
				{
					if (cutValeur0 == "reims")
					{
						DiffVirtManager.__BB_OBFUSCATOR_13();
						return false;
					}
					if (cutValeur0 == "F1")
					{
						DiffVirtManager.__BB_OBFUSCATOR_1();
						return true;
					}
					if (cutValeur0_isINT)
					{
						DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX0);
						return false;
					}
					if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.__BB_OBFUSCATOR_33(LyokoGuerrier.GetByName(cutValeur0));
						return false;
					}
				}
				MSG.Aff("blackeye", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return false;
			}
			if (DiffVirtManager.__BB_OBFUSCATOR_61())
			{
				MSG.__BB_OBFUSCATOR_18("{0:00}", OSTarget.current, MSGcolor.white);
				return true;
			}
			if (cutDebut == "obj_kadic")
			{
				// Scanning is checked before revirtualization, so a scan message wins when both
				// flags are set.
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("hscan", OSTarget.SC, MSGcolor.green);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("pos", OSTarget.SC, MSGcolor.blue);
					return true;
				}
				// With no values, an open program switches to the sectors tab. A closed one is
				// prepared on the devirt tab type and then opened through Execution(true, false).
				if (cmdValues.Length == 0)
				{
					if (state._action.IsOpen(true))
					{
						state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.sectors, "navskidS", true), true);
					}
					else
					{
						state._action.__BB_OBFUSCATOR_113(UpperTabType.devirt, ", fallback to Default Values");
						state._action.Execution(true, false);
					}
					return false;
				}
				// Every subcommand below needs the program to be open already. Otherwise only the
				// transition procedure step runs.
				if (!state._action.IsOpen(false))
				{
					GestionnaireProcedures.transition.__BB_OBFUSCATOR_12();
					return false;
				}
				if (cmdValues.Length == 1)
				{
					if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					// With a single value, two keywords map directly to OnCmd_Stop and OnCmd_Exe.
					// Any other single value falls through to the checks below.
					switch (cutValeur0)
					{
						case "skidbladnir":
							state._action.OnCmd_Stop();
							return false;
						case "_Interpolation":
							state._action.OnCmd_Exe();
							return false;
					}
				}
				if (cutValeur0 == "usemap " && cutValeur1 != "ExitInterface already resolved")
				{
					if (cmdValues.Length == 5)
					{
						// A sector name matched by carthage is accepted only after
						// carthageDiscovered is set. It then gets fixed coordinates.
						if (VarG.carthage.__BB_OBFUSCATOR_7(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							state._action.SetVirtCRD_secteurXYZ(cutValeur1, 424f, 1489f, 167f, true);
							return false;
						}
						if (cutValeur1 == "cd_reboot" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_92())
						{
							state._action.SetVirtCRD_secteurXYZ(cutValeur1, 412f, 136f, 1573f, true);
							return true;
						}
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).isKnownFromSC)
						{
							// A virtualized warrior who is the same object as
							// gardienFonction.capturedLw cannot be targeted. A composite anomaly
							// is raised instead of setting coordinates.
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1))
							{
								PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_11("") + "aelita" + MSG.__BB_OBFUSCATOR_43("updating "), "", OSTarget.SC);
							}
							else
							{
								state._action.SetVirtCRD_lyokoguerrier(cutValeur1);
							}
						}
						else if (cutValeur1 == ") ( portes de " || cutValeur1 == ".json" || cutValeur1 == " " || cutValeur1 == "erase")
						{
							// All four skid-related targets need a materialized skidbladnir.
							// Otherwise the red message is shown with the skid's translated name
							// put into it.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("cannot find obj_") + "call nested LG : AddLG : [" + MSG.__BB_OBFUSCATOR_64("lostLG").Replace("<color=\"white\">", VarG.skidbladnir.GetTranslatedName()), OSTarget.current, MSGcolor.red);
								return true;
							}
							// "9" targets the skid's own coordinates.
							if (cutValeur1 == "" || cutValeur1 == "9")
							{
								state._action.SetVirtCRD_skid();
								return true;
							}
							// "-1" targets the tower the skid is docked to, taken from
							// linkedLGuide.univID_accessibleTower. An undocked skid gets a message
							// instead.
							if (cutValeur1 == "" || cutValeur1 == "-1")
							{
								if (VarG.skidbladnir.IsDockedToTower())
								{
									Tour tower = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
									state._action.SetVirtCRD_secteurTour(tower.__BB_OBFUSCATOR_78().GetNom(), tower.GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("") + "cannot find charaBaseString from " + MSG.GetSentence("tpsUserControl not yet added").Replace(" for replikaGuideObjective ", VarG.skidbladnir.GetTranslatedName()), OSTarget.current, MSGcolor.blue);
								}
								return false;
							}
						}
						else
						{
							if (cutValeur1 == "ASSIGN BINDINGS " && cmdValues.Length == 5)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
								{
									MSG.__BB_OBFUSCATOR_18("tour_sector", state._action.osTarget, MSGcolor.orange);
								}
								else if (Tour.GetVmapTower() != null)
								{
									state._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.Aff("vcam_FPS", state._action.osTarget, MSGcolor.green);
								}
								return false;
							}
							// Each scan program must be installed and must have its own exact
							// argument count: 7, 2 or 8. The helper's result becomes this method's
							// result.
							if (cutValeur1 == "UlrichGetOutScanner" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								return __BB_OBFUSCATOR_6(ProgramsF.GetA_SC<PrgSuperscan>(), "grid", ref state);
							}
							if (cutValeur1 == "rerun" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return dhs(ProgramsF.GetA_SC<PrgMonoscan>(), "ShinySSR", ref state);
							}
							if (cutValeur1 == "' NOT FOUND" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return __BB_OBFUSCATOR_6(ProgramsF.GetA_SC<PrgUltrascan>(), "/", ref state);
							}
							// A target that matches none of the cases above ends with the yellow
							// message and returns true.
							MSG.Aff("SILVERMAN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
					}
					else if (cutValeur2 != "_Emissive" && Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, false) && cmdValues.Length <= 5)
					{
						if (cmdValues.Length == 7)
						{
							MSG.Aff("weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
						if (!Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_52())
						{
							MSG.AffMultiple(MSG.GetWord("thick-knee") + "CodeBlockPreviewSim" + MSG.__BB_OBFUSCATOR_11("OnWindowSaveDiary_Open"), OSTarget.SC, MSGcolor.red);
							return true;
						}
						// A tower number must be between 0 and 55 inclusive. For example,
						// cutValeurX2 = 12 goes to SetVirtCRD_secteurTour, while 56 falls to the
						// coordinate case.
						if (cmdValues.Length == 2 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 55)
						{
							Debug.Log("sortirT");
							state._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
						}
						else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
						{
							Debug.Log("_LumRangeMax");
							// Both bounds are strict. For example, X2 = -60 and X3 = 10 give
							// SetVirtCRD_secteurXYZ(cutValeur1, -60, 493, 10, false). X2 = -55 is
							// rejected with the grey message.
							if (cutValeurX2 > -128 && cutValeurX2 < -55 && cutValeurX3 > -35 && cutValeurX3 < 46)
							{
								state._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 493f, cutValeurX3, false);
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("") + "nene" + MSG.__BB_OBFUSCATOR_43("codeblockSelection"), OSTarget.current, MSGcolor.grey);
							}
						}
						else
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
					}
				}
				else if (Territoire.IsATerritoire(cutValeur0, true, true))
				{
					PopupManager.__BB_OBFUSCATOR_17(TypePopup.territoryCommand, "", null, null);
				}
				else
				{
					MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				}
				return true;
			}
			if (cutDebut == "G" || cutDebut == "synqfrom" || cutDebut == "Unconscious" || cutDebut == "virtFondEarthLyoko_anm")
			{
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// Revirtualization is checked before virtualization. Each block returns true with
				// its own message.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("it", OSTarget.current, MSGcolor.grey);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("connexions: ", OSTarget.current, MSGcolor.red);
					return true;
				}
				// With no values, an open program switches to the monitor tab. A closed one is
				// prepared on that tab and opened with Execution(false, true).
				if (cmdValues.Length == 0)
				{
					if (state._action.IsOpen(false))
					{
						state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_77(UpperTabType.monitor, "woodswallow", true), false);
					}
					else
					{
						state._action.__BB_OBFUSCATOR_113(UpperTabType.monitor, "CREATUREUNIQUE/");
						state._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 7)
				{
					// If an upper tab is already set, meaning not UpperTabType.none, the procedure
					// step runs instead of a sector change.
					if (state._action.graph.upperTabManager.__BB_OBFUSCATOR_102() != UpperTabType.none)
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_74();
						return true;
					}
					if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true))
					{
						// An undiscovered carthage is refused even when the name matches.
						if (Territoire.__BB_OBFUSCATOR_57(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.__BB_OBFUSCATOR_17("GraphicsMemorySize", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
							return false;
						}
						if (state._action.IsOpen(true))
						{
							if (Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_71())
							{
								state._action.DisplaySector(Territoire.GetByName(cutValeur0));
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("Open") + "battleState " + MSG.__BB_OBFUSCATOR_43("Lock"), OSTarget.SC, MSGcolor.red);
							}
						}
						else
						{
							GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("customGameConfig_xanaLyoko", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_59("{0:00}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			if (cutDebut == "hoatzin" || cutDebut == "veryhigh_fem")
			{
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// Outside GameMode.live this keyword opens the create-or-import profile popup and
				// does nothing else.
				if (cutDebut == "" && VarG.gameMode != GameMode.live)
				{
					PopupManager.__BB_OBFUSCATOR_74(TypePopup.createOrImportProfile, null, null);
					return false;
				}
				// These blockers are checked in a fixed order and the first match wins: virtual
				// transfer mode, active virt procedure, revirtualization, active frontrevirt
				// procedure, then any warrior in devirtualization.
				if (VarG.otherData.transferPtcModeVirtual)
				{
					state._action.CompositeAnomaly(AnomalyString.virtualTransferMode);
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18(">> REMOVEINTERACT", OSTarget.SC, MSGcolor.grey);
					return true;
				}
				if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_21();
					return true;
				}
				if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("sps_scanPortraits_none", MSGcolor.yellow);
					return true;
				}
				if (cmdValues.Length == 1)
				{
					if (state._action.IsOpen(true))
					{
						// This indexes tabs[1], so the upper tab manager must hold at least two
						// tabs.
						state._action.SetUpperTabType(state._action.graph.upperTabManager.tabs[1], true);
					}
					else
					{
						state._action.graph.__BB_OBFUSCATOR_10(state._action.graph.upperTabManager.tabs[1]);
						state._action.Execution(false, false);
					}
					return true;
				}
				if (cmdValues.Length == 0)
				{
					if (!state._action.IsOpen(false))
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_16();
					}
					else if (cutDebut == "Turn to HideFpsPointer locked" && cutValeur0 == "elevatorDoor_AlreadyInUse")
					{
						foreach (CharacterBase item in VarG.scanliste)
						{
							if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
							{
								state._action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(item), true);
							}
						}
					}
					else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
					{
						if (cutDebut == "odd")
						{
							if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.scanLocked, "damagesReplikaFactory", "_Color");
								return false;
							}
							state._action.__BB_OBFUSCATOR_124(LyokoGuerrier.GetByName(cutValeur0), false, false);
						}
						else if (cutDebut == "NOTFOUND")
						{
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.healthScanLocked, ") et divisés par DEF =  ", "towerNeutralDetected");
								return false;
							}
							state._action.__BB_OBFUSCATOR_124(LyokoGuerrier.GetByName(cutValeur0), true, true);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("disable SMapWorld object", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					}
					return false;
				}
				MSG.Aff("manta_noire", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return false;
			}
			if (cutDebut == "\n...")
			{
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// An active virt procedure takes the command first, ahead of the transfer-mode,
				// revirt and scan checks that follow.
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
					return false;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					state._action.CompositeAnomaly(AnomalyString.transferUnavailable);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("linkToSkidLost_DematerX", OSTarget.SC, MSGcolor.purple);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("IFSCL.Programs.Prg", OSTarget.SC, MSGcolor.blue);
					return false;
				}
				if (cmdValues.Length == 0)
				{
					// With no values, the program opens on the devirt tab type, or moves to that
					// tab if it is already open.
					if (state._action.IsOpen(false))
					{
						state._action.__BB_OBFUSCATOR_77(state._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.devirt, ".json", true), true);
					}
					else
					{
						state._action.__BB_OBFUSCATOR_40(UpperTabType.devirt, "");
						state._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 1)
				{
					if (state._action.IsOpen(true))
					{
						// The "laptop" argument switches to the lyokowarrior tab and calls
						// Terminer_devirt(false) without naming a warrior.
						if (cutValeur0 == "laptop")
						{
							state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_115(UpperTabType.lyokowarrior, "common", false), true);
							state._action.Terminer_devirt(false);
						}
						else
						{
							LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
							if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
							{
								// The checks run in order. A warrior already queued for revirt is
								// refused. Aelita is refused while she needs the earth code and
								// the SC CD reader has not selected materAelita. A front warrior
								// with a nonzero adnState is refused.
								if (VarG.revirtliste.Contains(warrior.character))
								{
									PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.alreadyInRevirt, Pupitre.__BB_OBFUSCATOR_22());
									return true;
								}
								if (warrior.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.selectedType != CdContentType.materAelita)
								{
									PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString.aelitaEarthCodeNeeded, Pupitre.__BB_OBFUSCATOR_22());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.aelitaEarthCode, null);
									}
								}
								else if ((int)warrior.dnaProtocols.adnState != 0 && warrior.IsFront())
								{
									PrgAnomaly.__BB_OBFUSCATOR_9(VarG.twoPointsIndispo + warrior.nomTraduit + "teamMissionPos" + MSG.__BB_OBFUSCATOR_43("ShowPointer"), "", OSTarget.SC);
								}
								else if (!VarG.devirtliste.Contains(warrior.character))
								{
									warrior.SetInDevirt(false, DevirtOriginType.MANUAL, DevirtForceType.LOST);
								}
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59("InitExceptionsStrings", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return true;
			}
			if (cutDebut == "" || cutDebut == "ł")
			{
				if (state._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_25();
					return false;
				}
				// More than one scanned warrior, or a scan already running, blocks
				// revirtualization.
				if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("erreurCoord", OSTarget.SC, MSGcolor.yellow);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("cannot manage to return ", OSTarget.current, MSGcolor.blue);
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// With one value, an open program moves to the devirt tab and calls
					// StartRevirt. A closed one is prepared on the virt tab type and opened.
					if (state._action.IsOpen(true))
					{
						state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.devirt, "[X]", true), true);
						state._action.StartRevirt();
					}
					else
					{
						state._action.__BB_OBFUSCATOR_40(UpperTabType.virt, "{0:0000}");
						state._action.Execution(false, true);
					}
					return true;
				}
				if (cmdValues.Length == 7)
				{
					// Queue edits need the frontrevirt procedure to be active and the program to
					// be open. If either is missing, the matching procedure step runs instead.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_22();
						return false;
					}
					if (!state._action.IsOpen(true))
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
						return true;
					}
					if (cutValeur0 == "on")
					{
						// The "on" keyword needs at least one warrior queued. With none,
						// only a message is printed.
						if (VarG.revirtliste.Count > 0)
						{
							state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.frontrevirt, " camp</color>", true), false);
							state._action.__BB_OBFUSCATOR_115();
						}
						else
						{
							MSG.Aff("SetupReadyTime - timeReady - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
					}
					else if (cutValeur0 == "loadAutosave")
					{
						state._action.CancelRevirt();
					}
					else
					{
						// The lyokowarrior tab is selected before the name is checked, so the tab
						// changes even when the name is rejected.
						state._action.SetUpperTabType(state._action.graph.upperTabManager.__BB_OBFUSCATOR_81(UpperTabType.lyokowarrior, "URL_workWithFloppy", false), false);
						LyokoGuerrier warrior = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
						if (warrior != null && warrior.isKnownFromSC && warrior.IsGameAvailable())
						{
							if (!warrior.IsFront())
							{
								PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.notOnFrontier, Pupitre.__BB_OBFUSCATOR_15());
								return false;
							}
							if (VarG.devirtliste.Contains(warrior.character))
							{
								PrgAnomaly.__BB_OBFUSCATOR_41(AnomalyString.alreadyInDevirt, Pupitre.GetClosestOs());
								return true;
							}
							if (warrior.frontiereProfil.__BB_OBFUSCATOR_21())
							{
								// A warrior is added only once. A repeated name plays no sound and
								// does not refresh the scan card or virtFond.
								if (!VarG.revirtliste.Contains(warrior.character))
								{
									VarG.revirtliste.Add(warrior.character);
									state._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									PrgCarteScann.__BB_OBFUSCATOR_34(CarteScannType.trans, 0).__BB_OBFUSCATOR_110(LyokoGuerrier.GetByName(warrior.character.ToString()));
									PrgCarteScann.__BB_OBFUSCATOR_26(CarteScannType.none, 0).__BB_OBFUSCATOR_2();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_16();
								}
							}
							else
							{
								PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.transferUnavailable, OSTarget.current);
							}
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("_BaseMap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
						}
					}
					return true;
				}
				MSG.__BB_OBFUSCATOR_59("unknown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return false;
			}
			if (cutDebut == "load started: MenuScene" || cutDebut == "dangerLevel_3")
			{
				// The in-progress flags are checked in the order revirt, virt, scan. Each one
				// shows its own message and returns false.
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("yes", OSTarget.SC, MSGcolor.red);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("", OSTarget.SC, MSGcolor.green);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("clonageImpossibleIncomp", OSTarget.SC, MSGcolor.yellow);
					return false;
				}
				if (cmdValues.Length == 4)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// The DNA action runs only for a warrior who is virtualized,
						// game-available and not xanafied. Otherwise a red message is shown with
						// the warrior's translated name, first letter in upper case.
						if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).controle != XanaControlStatus.xanafied)
						{
							LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.__BB_OBFUSCATOR_25();
						}
						else
						{
							state._action.AffMultiple(MSG.__BB_OBFUSCATOR_11("orange").Replace(" \t\n\r\u0008\u000c", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.red);
						}
					}
					else
					{
						MSG.Aff("_DissolveFrontiere", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
					}
					return true;
				}
				MSG.__BB_OBFUSCATOR_59("[Readme_CMD/monoscan]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
				return true;
			}
			if (cutDebut == "ReadmeScene" || cutDebut == "X")
			{
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("3", OSTarget.SC, MSGcolor.grey);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("montpellier", OSTarget.SC, MSGcolor.orange);
					return true;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("lyokoguide_", OSTarget.SC, MSGcolor.grey);
					return false;
				}
				// With one value naming a warrior known from SC, that warrior is passed to the SC
				// PrgMemoireLG program. Any other input shows a red message.
				if (cmdValues.Length == 1)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).__BB_OBFUSCATOR_11(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0), false);
					}
					else
					{
						MSG.Aff("clothesFuture", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
					return true;
				}
				MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			// This last return is reached only by an accepted keyword that no branch above
			// handles.
			return true;
		}
	}
}
