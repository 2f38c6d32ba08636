/*
 * Handles the energy-transmission program's console commands. Each public handler takes the split
 * command: the token array, pre-cut string pieces, flags saying which pieces parsed as integers,
 * and the integer value of the third piece. A handler first requires a supercomputer or branched
 * laptop, then fetches the PrgEnergieTransm instance into an fd scope. It stops early if the
 * program is uninstalled, a story constant blocks it, or OnCmd_MinMax takes the command. Otherwise
 * it routes by token count and by the first two values, either to an action on that instance or to
 * a colored console message. Scan-related cases pass a tower-scan program and the same scope by
 * reference to private helpers that act on that program's scanned tower.
 */
using System;

using UnityEngine;

using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL {
	public partial class PrgEnergieTransmCMD {

		/// <summary>
		/// Single-token commands run ExecuteOrClose. Any longer command needs the window already
		/// open, checked with IsOpen(false). Eight tokens switch on cutValeur0, seven tokens on
		/// cutValeur0 then cutValeur1, and four tokens pick a tower by index. Unmatched forms end
		/// at the purple message near the bottom, which returns true.
		/// </summary>
		public static bool __BB_OBFUSCATOR_90(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
			if(!ProgramsF.IsUsingScOrBranchedLp()) return false;
			
			if(cutDebut == "holosocle_open" || cutDebut == "") {
				// The instance is wrapped in fd so that helpers called below can receive it by ref
				// and reach the same program; _action is a local shortcut to it.
				fd scope = new fd { _action = ProgramsF.GetA_SC<PrgEnergieTransm>() };
				PrgEnergieTransm _action = scope._action;
				// An uninstalled program ends handling here with true and shows no message.
				if(!_action.installed) return true;

				if(StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.transm_playerColor).__BB_OBFUSCATOR_12()) {
					BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.sle_45, "query_ReplikaShell_Co", "<color=orange>---------SET-tab ");

					return true;
				}
				// OnCmd_MinMax sees the first value and the token count; if it reports true, the
				// command counts as fully handled.
				if(_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

				//exe / set des paramètres
				if(cmdValues.Length == 1) { //exe / set des paramètres
					// After this call control skips the else branch and reaches the final return
					// false.
					_action.ExecuteOrClose();
				} else {	if(!_action.IsOpen(false)) { GestionnaireProcedures.__BB_OBFUSCATOR_10(); return false; 	}

					// Eight tokens: the first value selects an action, and unknown values fall to
					// the red message after the switch.
					if(cmdValues.Length == 8) {
						// An integer first value is refused with a popup before the switch is
						// tried.
						if(cutValeur0_isINT) { PopupManager.DisplayImpossible(TypePopup.hopperNeededForEarthCode, "identifiant", null, null); return true; }
						switch(cutValeur0) {
							case ") | pupitreType= ": case "":
								// The tower action is skipped only when the assembler window is
								// closed and the vehicle's status, read as an int, is zero; in
								// that case a sentence is composed instead.
								if(!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && (int)((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0) {
									_action.CompositeSentence("aelita", true); return false;
								}
								_action.__BB_OBFUSCATOR_12(EnergyTargetType.tower, false);
								return false;
							case "PostProcessLayers": case "CarreauComplete": case ".json": case "_":
								_action.__BB_OBFUSCATOR_83(EnergyTargetType.tower, false);
								return false;
							case "jérémie": case "pasVirt": {
								if(ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_8()) {
									MSG.__BB_OBFUSCATOR_50("save and load previous camera Type to do", MSGcolor.blue);
								} else { 
									_action.OnCmd_Exe();
								}
								return true;
							}
						}
						// Reached by any first value that no case matched.
						MSG.Aff("cloneErreur2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					}
					// Seven tokens: a territory-name check runs first, then cutValeur0 selects a
					// group and cutValeur1 selects the action inside it.
					if(cmdValues.Length == 7) {
						if(Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, false)) { PopupManager.__BB_OBFUSCATOR_49(TypePopup.overhearedMurmur, "AP inferior to 0", null, null); return false; }
						if(cutValeur0 == "") {
							if(cutValeur1 == "DisplayFooter") {
								_action.SetEnergyTransmitMode(EnergyTransmitMode.combine, true);
								return false;
							} else if(cutValeur1 == "white") {
								_action.__BB_OBFUSCATOR_64(EnergyTargetType.skidbladnir, true);
								_action.__BB_OBFUSCATOR_14(EnergyTransmitMode.combine, false);
								return true;
							}
						} else if(cutValeur0 == "overbike") {
							switch(cutValeur1) {
								case "winter": case "incorrectValue":
									// A zero status stops with a red message before the dock state
									// is examined.
									if((int)VarG.skidbladnir.GetStatus() == 0) { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return true; }
									if(((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp) {
										// The target tower is looked up in Tour.liste by the
										// guide's accessible-tower id, which requires the vehicle
										// to be docked with the skidClamp type.
										_action.__BB_OBFUSCATOR_94(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
									} else {
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("tourZoneVirt") + "exe" + MSG.GetSentence("$"), OSTarget.down, MSGcolor.blue);
									}
									return true;
								// Delegated cases return the helper's own result, and scope is
								// passed by ref so the helper acts on this same program instance.
								case "cd_": return avd(ProgramsF.GetA_SC<PrgSuperscan>(), "[X]", ref scope);

								case "' blocked by latestPriority '": return __BB_OBFUSCATOR_13(ProgramsF.GetA_SC<PrgMonoscan>(), "RebootWavePrefab", ref scope);

								case "carthage": return __BB_OBFUSCATOR_28(ProgramsF.GetA_SC<PrgUltrascan>(), "SURFACE HIT POINT from BELOW ", ref scope);
								case "LyokoGuerrier.GetByName(":
									// This action is only allowed from the upper OS, and a missing
									// vmap tower gets a red message; both paths return false.
									if(Pupitre.GetCurrentlyUsedOS() == OSTarget.up) {
										if(Tour.GetVmapTower() != null) _action.__BB_OBFUSCATOR_48(Tour.GetVmapTower());
										else MSG.__BB_OBFUSCATOR_17("couldn't generate code block", _action.osTarget, MSGcolor.red);
										return false;
									}
									MSG.__BB_OBFUSCATOR_18("transBarreFill", _action.osTarget, MSGcolor.orange);
									return true;
							}
						} else if(cutValeur0 == "clone_polymorphe") {
							switch(cutValeur1) {
								case "K": case "incorrectValue":
									// The logic mirrors the previous group with the checks
									// inverted: a nonzero status is required, and the dock type
									// must be virtualClamp.
									if((int)VarG.skidbladnir.GetStatus() != 0) {
										if(VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.virtualClamp) {
											_action.__BB_OBFUSCATOR_86(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
										} else {
											MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("supercomputer (replika in sea) or Hub undefined while ending cryptoSmasher") + "ouzel" + MSG.__BB_OBFUSCATOR_64("DeviceType"), OSTarget.down, MSGcolor.red);
										}
									} else MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								case "no": return __BB_OBFUSCATOR_92(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref scope);
								case "THORENS": return __BB_OBFUSCATOR_89(ProgramsF.GetA_SC<PrgUltrascan>(), "harrier", ref scope);
								case "yumi": return __BB_OBFUSCATOR_92(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref scope);
								
								case "tmap":
									// Unlike the similar case above, this one needs the lower OS.
									if(Pupitre.GetCurrentlyUsedOS() == OSTarget.down) {
										if(Tour.GetVmapTower() != null) _action.__BB_OBFUSCATOR_86(Tour.GetVmapTower(), true, true);
										else MSG.Aff("III", _action.osTarget, MSGcolor.orange);
									} else {
										MSG.AffSentence("no lyokowarrior has been set in memory analysis window", _action.osTarget, MSGcolor.red);
									}
									return false;
								case "aelita": _action.__BB_OBFUSCATOR_88(true); return true;
							}
							// Unmatched second values in this group land here, while unmatched
							// ones in the two groups above fall through to the final message.
							MSG.__BB_OBFUSCATOR_17("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return true;
						} else {
							MSG.Aff("ishiyamamaison", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							return true;
						}
					}
					else if(cmdValues.Length == 4 && cutValeur3 == "usinechimique") {
						// The four-token form takes the territory from cutValeur1. One literal
						// value selects VarG.replikaParam, and any other value is looked up only
						// after it passes the territory check.
						Territoire territoire = null;
						if(cutValeur1 == "Error gvirtData.territoire = null") territoire = VarG.replikaParam;
						else if(Territoire.__BB_OBFUSCATOR_18(cutValeur1, false, true)) territoire = Territoire.__BB_OBFUSCATOR_57(cutValeur1);
						
						if(territoire != null && cutValeur2_isINT) {
							// cutValeurX2 is a 1-based tower index. With three towers, the values
							// 1 to 3 map to towerList[0] to towerList[2], while 0, negatives or 4
							// fail. The range tests come first, so the short-circuit stops
							// towerList from ever being indexed out of range.
							if(cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_64() || !territoire.__BB_OBFUSCATOR_71()) { MSG.__BB_OBFUSCATOR_17("L", Pupitre.GetCurrentlyUsedOS() , MSGcolor.green); return false; }//erreur
						
							switch(cutValeur0) {
								case "AllowsMoving ":
									_action.__BB_OBFUSCATOR_89(territoire.towerList[cutValeurX2 - 1], false, false); return false;
								case "helmetshrike":
									// Solo mode and the other transmit mode each send the chosen
									// tower to a different method.
									if(_action.energyTransmitMode == EnergyTransmitMode.solo) _action.__BB_OBFUSCATOR_25(territoire.towerList[cutValeurX2 - 1]);
									else _action.__BB_OBFUSCATOR_96(territoire.towerList[cutValeurX2 - 1]);
									return false;
							}
						}
					}
					// Catch-all for lengths with no matching form, failed four-token checks and
					// unmatched seven-token subcases; it returns true.
					MSG.__BB_OBFUSCATOR_59("brambling", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same structure as the handler above, with these differences: the open check uses
		/// IsOpen(true), and a blocking story constant returns false. Single tokens return false
		/// right after ExecuteOrClose. The group switch sits under eight tokens, the tower-index
		/// form needs five tokens, and the catch-all returns false.
		/// </summary>
		public static bool __BB_OBFUSCATOR_30(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
			if(!ProgramsF.IsUsingScOrBranchedLp()) return false;

			if(cutDebut == "" || cutDebut == "") {
				fd scope = new fd { _action = ProgramsF.GetA_SC<PrgEnergieTransm>() };
				PrgEnergieTransm _action = scope._action;
				if(!_action.installed) return true;

				// A locked transmission shows a thought bubble and stops before OnCmd_MinMax runs.
				if(StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.transm_locked).IsOn()) {
					BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.sle_16, "to", "scStatus_On");
					return false;
				}
				if(_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

				if(cmdValues.Length == 1) {
					_action.ExecuteOrClose();
					return false;
				}
				// Every multi-token form below depends on this check, so a closed window never
				// reaches a tower action.
				if(!_action.IsOpen(true)) { GestionnaireProcedures.__BB_OBFUSCATOR_15(); return false; }

				if(cmdValues.Length == 8) {
					// A first value that passes this territory check triggers a popup, which
					// happens before any grouping.
					if(Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, false)) { PopupManager.__BB_OBFUSCATOR_17(TypePopup.territoryNotFound, "clone_polymorphe", null, null); return true; }
					if(cutValeur0 == "") {
						if(cutValeur1 == " || ") {
							_action.SetEnergyTransmitMode(EnergyTransmitMode.solo, false);
							return true;
						} else if(cutValeur1 == "") {
							_action.SetEnergyTargetType(EnergyTargetType.skidbladnir, true);
							_action.SetEnergyTransmitMode(EnergyTransmitMode.solo, false);
							return false;
						}
					} else if(cutValeur0 == "to") {
						switch(cutValeur1) {
							case "Description": case "woodhen":
								if((int)VarG.skidbladnir.GetStatus() == 0) { MSG.__BB_OBFUSCATOR_17("whimbrel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return false; }
								// Both a cast-based check and the guideClamp dock type must hold;
								// otherwise a message is assembled from three looked-up pieces and
								// sent to the upper OS.
								if(((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.guideClamp) {
									_action.__BB_OBFUSCATOR_25(Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower]);
								} else {
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("Laptop.pos.loc = ") + "ASSIGN BINDINGS " + MSG.__BB_OBFUSCATOR_64(""), OSTarget.up, MSGcolor.blue);
								}
								return false;
							case "StepContainer_": return __BB_OBFUSCATOR_16(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref scope);

							case "none": return __BB_OBFUSCATOR_9(ProgramsF.GetA_SC<PrgMonoscan>(), "navskidR", ref scope);

							case ": node has been found but it's not walkable": return __BB_OBFUSCATOR_23(ProgramsF.GetA_SC<PrgUltrascan>(), "HIDE TPS FEEDBACK (popupActivated)", ref scope);
							case "</color></mark></size>\n":
								// A solo selection of the vmap tower is allowed only from the
								// lower OS.
								if(Pupitre.GetCurrentlyUsedOS() == OSTarget.down) {
									if(Tour.GetVmapTower() != null) { _action.SelectSoloTower(Tour.GetVmapTower()); return false; }
									MSG.__BB_OBFUSCATOR_17("redimensionneIndispo", _action.osTarget, MSGcolor.cyan);
								} else MSG.__BB_OBFUSCATOR_90("valString", _action.osTarget, MSGcolor.purple);
								return true;
						}
					} else if(cutValeur0 == "ContinueSetAndPlay P4: ") {
						switch(cutValeur1) {
							case "CodeBlockPreviewChange": case "":
								// The dock type expected here is skidClamp, and the tower id is
								// read through the vehicle's guide accessor.
								if((int)VarG.skidbladnir.GetStatus() != 0) {
									if(((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp) {
										_action.__BB_OBFUSCATOR_89(Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower], true, true);
									} else {
										MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("incorrectValue") + "" + MSG.__BB_OBFUSCATOR_64("LOW"), OSTarget.up, MSGcolor.red);
									}
								} else MSG.Aff(" | tour=", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							case "virtualShellBigOpening": return __BB_OBFUSCATOR_82(ProgramsF.GetA_SC<PrgSuperscan>(), "pas de monstres dispo pour harceler", ref scope);
							case "r": return __BB_OBFUSCATOR_97(ProgramsF.GetA_SC<PrgMonoscan>(), "sc_punicwars_2_code", ref scope);
							case "taldalor": return __BB_OBFUSCATOR_92(ProgramsF.GetA_SC<PrgUltrascan>(), "couldn't load elevator saved data from savegame", ref scope);

							case "auto":
								// The vmap-tower action is allowed only from the upper OS; every
								// path returns false.
								if(Pupitre.GetCurrentlyUsedOS() == OSTarget.up) {
									if(Tour.GetVmapTower() != null) _action.__BB_OBFUSCATOR_89(Tour.GetVmapTower(), true, false);
									else MSG.Aff("SetFirewallBlock : ", _action.osTarget, MSGcolor.white);
								} else {
									MSG.AffSentence("health_", _action.osTarget, MSGcolor.blue);
								}
								return false;
							case "EndAnimVirt Step 2/3 OK": _action.__BB_OBFUSCATOR_84(true); return true;
						}
						// Reached only by second values that are unmatched in this group; other
						// groups with no match fall out to the final message.
						MSG.__BB_OBFUSCATOR_59(" called twice! We cancel second call", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return true;
					} else {
						MSG.__BB_OBFUSCATOR_59(":", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
				}
				else if(cmdValues.Length == 5 && cutValeur3 == "isIndispo") {
					// Territory selection works the same way as in the four-token form of the
					// first handler, but uses GetByName for the lookup.
					Territoire territoire = null;
					if(cutValeur1 == "controlUp") territoire = VarG.replikaParam;
					else if(Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, false)) territoire = Territoire.GetByName(cutValeur1);

					if(territoire != null && cutValeur2_isINT) {
						// The same 1-based bound test applies, and IsAvailable must also be true
						// for the chosen tower.
						if(cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.__BB_OBFUSCATOR_39()) { MSG.Aff("NOTFOUND tv", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false; }

						switch(cutValeur0) {
							case "Base Layer":
								_action.__BB_OBFUSCATOR_89(territoire.towerList[cutValeurX2 - 1], false, true); return false;
							case "":
								if(_action.energyTransmitMode == EnergyTransmitMode.solo) _action.__BB_OBFUSCATOR_25(territoire.towerList[cutValeurX2 - 1]);
								else _action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
								return true;
						}
					}
				}
				// Final fallback for this handler; it returns false, unlike the first handler's
				// catch-all.
				MSG.__BB_OBFUSCATOR_17(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			return false;
		}

		/// <summary>
		/// When the scan program is not installed, a message is shown and false is returned; every
		/// other path returns true. With the window open, a scanned tower that is not still being
		/// researched is passed to the transmission program. Otherwise an anomaly message is
		/// raised, and a closed window gets a message built around the window title.
		/// </summary>
		private static bool __BB_OBFUSCATOR_1(Generic_PrgTowerscan prg, string windowTitleName, ref fd scope)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("closeIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return false;
			}
			if (prg.IsOpen(true))
			{
				// GetScannedTower(false) is called again on the next line, so the null check and
				// the use read the same query twice.
				if (prg.GetScannedTower(false) != null && !prg.isResearching)
				{
					scope._action.__BB_OBFUSCATOR_50(prg.GetScannedTower(false), true, true);
				}
				else
				{
					// Replace swaps every newline in the sentence for the localized window title
					// before the anomaly is raised.
					PrgAnomaly.__BB_OBFUSCATOR_49(MSG.GetSentence("obj_").Replace("\n", MSG.GetWindowTitleName(windowTitleName)), OSTarget.down);
				}
			}
			else
			{
				MSG.AffMultiple("SpawnNewCircuitPanel on id: " + "CutscenePlayer" + MSG.__BB_OBFUSCATOR_70(windowTitleName) + MSG.__BB_OBFUSCATOR_11("journalTaldalor_idleStart"), OSTarget.up, MSGcolor.blue);
			}
			return true;
		}
		/// <summary>
		/// Counterpart of the helper above: it skips the isResearching test, picks the scanned
		/// tower through SelectSoloTower, and returns false on every path, including the
		/// not-installed one.
		/// </summary>
		private static bool __BB_OBFUSCATOR_67(Generic_PrgTowerscan prg, string windowTitleName, ref fd scope)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_59("overflow", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return false;
			}
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(false) != null)
				{
					scope._action.SelectSoloTower(prg.GetScannedTower(false));
				}
				else
				{
					// The window title replaces the word substring in the looked-up sentence
					// before the anomaly message is sent to the upper OS.
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_64("").Replace("tour", MSG.GetWindowTitleName(windowTitleName)), "couldn't find firstDefaultAttack for ", OSTarget.up);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32("fx.transform is null" + MSG.GetWord("(P2) Issue on CombatSceneTurnStep1 ") + "COLORVARIATION2_RED", OSTarget.down, MSGcolor.blue);
			}
			// Returning false here holds even after a successful selection, so callers cannot tell
			// success from failure by this value.
			return false;
		}
  }
}
