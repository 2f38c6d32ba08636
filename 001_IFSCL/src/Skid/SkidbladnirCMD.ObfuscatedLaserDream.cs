/*
 * Routes one console command to the Skidbladnir programs and to the vehicle in VarG.skidbladnir.
 * The command arrives already split into a leading keyword, argument strings, integer-parse flags
 * and parsed integers. The method first checks the console mode and that the control program is
 * installed on the LD target. It then branches on the keyword: one group drives the transmission
 * program and its modes, the other drives the control and docking-field windows, modules and
 * vehicle movement according to build status and raw power state. Feedback goes through MSG or the
 * program's own display methods, and each branch returns its own bool.
 */
#pragma warning disable

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using VirtualBuildStatus = IFSCL.VirtualBuildStatus;
using RawPowerState = global::RawPowerState;
using AnomalyString = global::AnomalyString;
using VirtualBuildValue = global::VirtualBuildValue;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// cmdValues.Length is the token count that selects branches; cutValeur0 and cutValeur1 are
		/// the first two arguments, and cutValeurX1/cutValeurX2 carry meaningful numbers only when
		/// the matching _isINT flag is true.
		/// </summary>
		public static bool __BB_OBFUSCATOR_40(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// laserdream (ou non) => commande Skidbladnir pour le Holopupitre
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				// Outside SC or branched-LP use, the method returns true at once and none of the
				// checks below run.
				return true;
			}
			// Without the control program installed on LD, every keyword is refused silently with
			// false, including keywords the switch would not recognise.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LD).installed)
			{
				return false;
			}

			// prg is assigned only inside the first case group; the second group works through
			// ProgramsF.GetA_SC lookups instead.
			PrgSkidTrans prg;
			switch (cutDebut)
			{
				default:
					return false;

				case "diaryaelita":
				case "Dalrenor_End":
					prg = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.LD);
					// When OnCmd_MinMax reports true for this argument and token count, the
					// command counts as handled there and nothing further runs.
					if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					// A bare keyword only toggles the program, so it works even when no mission
					// has started.
					if (cmdValues.Length == 1)
					{
						prg.ExecuteOrClose();
						return true;
					}
					// Any argument needs the window already open; the order of checks means a
					// closed window is reported before a mission that has not started.
					if (!prg.IsOpen(false))
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_24();
						return false;
					}
					if (!MissionManager.started)
					{
						MSG.__BB_OBFUSCATOR_89("LOC START: CRDv ", MSGcolor.purple);
						return false;
					}
					// Only exactly two tokens are interpreted; three or more tokens pass every
					// check above and end at the final return true with no action.
					if (cmdValues.Length == 2)
					{
						if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0))
						{
							//transmission cmd
							if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC
								&& LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsGameAvailable()
								&& LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie
								&& LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
							{
								// In nothing mode no warrior action runs; only a sentence is
								// shown.
								if (prg.skidTransMode == SkidTransMode.nothing)
								{
									prg.AffSentence("e", MSGcolor.green);
								}
								else if (prg.__BB_OBFUSCATOR_13(LyokoGuerrier.GetByName(cutValeur0)))
								{
									prg.__BB_OBFUSCATOR_123(LyokoGuerrier.GetByName(cutValeur0));
									// The display text comes from String.Replace on a placeholder
									// with the warrior's nomTraduit; when the placeholder is
									// absent, the text is shown unchanged.
									prg.AffMultiple(MSG.__BB_OBFUSCATOR_64("Shaders/Dissolve/SpriteColorDissolveBorderColorScreen").Replace("enableDisableTransfBar", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
								}
								else
								{
									prg.__BB_OBFUSCATOR_82(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
									prg.AffMultiple(MSG.GetSentence("navskidS").Replace("CompleteTransition ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
								}
								return false;
							}
							MSG.__BB_OBFUSCATOR_17("aucuneTourForDecrypt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
						// Arguments that are not warriors are matched as sub-commands, and an
						// unmatched one prints a purple message and returns true.
						switch (cutValeur0)
						{
							default:
								MSG.__BB_OBFUSCATOR_59("Sprites/Default", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
								return true;

							case "noResult":
							case "adnRedAnim":
								// As with warriors, nothing mode only prints a sentence instead of
								// calling the mode action.
								if (prg.skidTransMode == SkidTransMode.nothing)
									prg.AffSentence(" opening, no shellConnexion found", MSGcolor.black);
								else
									prg.__BB_OBFUSCATOR_127();
								return false;

							case "towerSectorID":
								if (prg.skidTransMode != SkidTransMode.nothing)
									prg.__BB_OBFUSCATOR_125();
								else
									prg.AffSentence("[X]", MSGcolor.red);
								return false;

							case "territoire t is NULL":
								prg.OnCmd_Exe();
								return false;

							case "vbuild issue: alreadyCompiled":
							case "OnBloqueurSet ":
							case "lgToSurface.count ":
							case "ShinySSR":
								Debug.Log("Scenes/");
								// These aliases switch the program to embarquement with the flag
								// true, while the transfert aliases below pass false.
								prg.__BB_OBFUSCATOR_56(SkidTransMode.embarquement, true);
								return false;

							case " | totalDoors on floor: ":
							case "[X]":
							case "save and load previous camera Type to do":
							case "This realunit is: ":
								prg.__BB_OBFUSCATOR_50(SkidTransMode.transfert, false);
								return false;

							case "isIndispo":
							case "...":
							case "EFF":
							case "fin_GROUPERF with parent: ":
								// Debarquement is attempted only while the vehicle IsInReplika;
								// elsewhere a cache0 anomaly is composed. This case returns false,
								// while the similar case below returns true.
								if (VarG.skidbladnir.IsInReplika())
									prg.__BB_OBFUSCATOR_139(SkidTransMode.debarquement, false);
								else
									prg.CompositeAnomaly(AnomalyString.cache0);
								return false;

							case "Money: ":
							case "seaVehicleName: ":
							case "territoireVmap":
							case "infront":
							case "Holo3D_locator":
								if (VarG.skidbladnir.IsInReplika())
									prg.__BB_OBFUSCATOR_50(SkidTransMode.nothing, false);
								else
									prg.CompositeAnomaly(AnomalyString.control);
								return true;
						}
					}
					return true;

				// Second keyword group; it uses the SC instances of the control and docking-field
				// programs rather than the LD lookup above.
				case "Phones":
				case "%":
					if (cmdValues.Length == 1)
					{
						// When the control window is open, a bare keyword closes it and the
						// docking field together, with different CloseWin flags.
						if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
							ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().CloseWin(true);
							return false;
						}
						// Before creation the control program opens only if its graph check
						// passes, and the docking field is then told through OnSkidCmd. Otherwise
						// the anomaly text depends on the lastRegisteredSector.superc check.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
						{
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_111())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								// on ouvre le champ s'il y a du champ
								ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().OnSkidCmd();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_67())
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||");
							else
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("parula");
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							// During creation the docking field opens directly; for any other
							// status only a message is printed on LD.
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_92())
							{
								//ouverture champ visible
								ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().ExecuteOrClose();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_67())
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("virt");
							else
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("adnOff");
						}
						else
							MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("succeded"), OSTarget.LD, MSGcolor.blue);
						return true;
					}

					// Commands with five or more tokens first try the argument as a module name or
					// shortcut. A match always returns true, but the panel call happens only with
					// exactly seven tokens.
					if (cmdValues.Length >= 5)
					{
						if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if (cmdValues.Length == 7)
							{
								SkidPanelManager.instance.__BB_OBFUSCATOR_63(module);
							}
							return true;
						}

						// With eight tokens, only the inReincarn status acts, and only while the
						// linked guide's transition is defcon; any other status returns false.
						if (cmdValues.Length == 8)
						{
							switch (VarG.skidbladnir.GetStatus())
							{
								case VirtualBuildStatus.inReincarn:
									if (VarG.skidbladnir.linkedLGuide.lgTransition != LyokoGuerrierTransition.defcon)
									{
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("clickToOpenHelp") + "" + MSG.GetSentence("</color>\n"), OSTarget.LD, MSGcolor.blue);
										return false;
									}
									switch (cutValeur0)
									{
										case "syncCompleted":
											// Manual devirtualisation returns true, the checkup
											// returns false, and unknown arguments return true
											// without action.
											VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
											return true;
										case "localPosFixed=":
											VarG.skidbladnir.DoOverallCheckup();
											return false;
										default:
											return true;
									}

								default:
									return false;
							}
						}

						if (cmdValues.Length == 0)
						{
							// These movement commands need inDestruction status together with
							// statik raw power; any other state goes to the energy branch at the
							// end.
							if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction
								&& VarG.skidbladnir.rawPowerState == RawPowerState.statik)
							{
								#region LASERDREAM
								if (cutValeur0 == "loc in list is null" || cutValeur0 == "couldn't apply seeker graphMask")
								{
									if (cutValeur1 == "trackLost")
									{
										// The autopilot flag decides which action is allowed: this
										// one runs only with autopilot off, the cycle below only
										// with it on.
										if (!VarG.skidbladnir.autopilot)
										{
											if (VarG.skidbladnir.__BB_OBFUSCATOR_59())
												Skidbladnir.instance.__BB_OBFUSCATOR_40(false);
											else
												MSG.__BB_OBFUSCATOR_90(" trying to teleport at Location ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										}
										return false;
									}
								}
								if (cutValeur0 == "nothingToDo_" || cutValeur0 == "json")
								{ // on est sur Carthage et on a finit le cycle AUTO
									if (cutValeur1 == "")
									{
										if (VarG.skidbladnir.autopilot)
											Skidbladnir.instance.__BB_OBFUSCATOR_79(false);
										return true;
									}
								}
								if (cutValeur0 == "<color=#76CB9E>" && cutValeur1_isINT)
								{
									// verif dispo
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.__BB_OBFUSCATOR_17("carthageTunnel_Close", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return true;
									}
									if (cutValeurX1 < -171 || cutValeurX1 > 88)
									{
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("_MainTex"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
									}
									else
									{
										VarG.skidbladnir.__BB_OBFUSCATOR_43(cutValeurX1, false);
									}
									return true;
								}
								if (cutValeur0 == "" && cutValeur1_isINT)
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.__BB_OBFUSCATOR_59("borderWarn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
										return true;
									}
									// The divisor 181f forces float division. For example, 181
									// gives maxTargetSpeed, 90 gives about 0.497 of it, and a
									// negative value gives a negative target.
									VarG.skidbladnir.turboHelix.__BB_OBFUSCATOR_14(cutValeurX1 / 181f * SkidTurbohelix.maxTargetSpeed, false, true);
									return true;
								}
								if (cutValeur0 == "ScCircuitConfig assets failed to load.")
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
									{
										MSG.__BB_OBFUSCATOR_59("wayTowerAccess", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return false;
									}
									switch (cutValeur1)
									{
										case "hasTowerAtkOnce = ":
										case "slowdown":
										case "notEnoughEnergy":
											if (!VarG.skidbladnir.TryDock())
											{
												MSG.__BB_OBFUSCATOR_17("_displacement", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
											}
											return false;
										case "{0:0000}":
										case "noName":
										case "block":
											if (!VarG.skidbladnir.__BB_OBFUSCATOR_3(true, false, false, false))
											{
												MSG.__BB_OBFUSCATOR_17("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
											}
											return true;

										default:
											if (!VarG.skidbladnir.IsThereDriver())
											{
												MSG.Aff("replikaice", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
												return true;
											}
											// In this inner switch an unmatched alias falls
											// through to return true with no action or message.
											switch (cutValeur1)
											{
												case ".json":
												case "[X]":
													if (!VarG.skidbladnir.TryEnterCurrent())
													{
														MSG.Aff("Asset for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
													}
													return false;
												case "sea":
												case "pauseInstance couldn't be found":
													if (!VarG.skidbladnir.TryLeaveCurrent())
													{
														MSG.Aff("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return false;
												case "miniWindow parent.parent = ":
												case ", current level: ":
													if (!VarG.skidbladnir.TryAlignCurrent())
													{
														MSG.__BB_OBFUSCATOR_59("blackeye", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
													}
													return false;
												case "scanners":
												case "infront":
													if (!VarG.skidbladnir.__BB_OBFUSCATOR_31())
													{
														MSG.Aff("cadreTransfStart", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
													}
													return true;
											}
											return true;
									}
								}
								#endregion
								if (cutValeur0 == "agenda_activitySlot_")
								{
									#region MULTIPLE || CARTHAGE NORMAL
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.__BB_OBFUSCATOR_17("ExecuteCall ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										return true;
									}
									Debug.Log("");
									if (cutValeur1_isINT)
									{
										if (!VarG.skidbladnir.__BB_OBFUSCATOR_112(cutValeurX1))
										{
											MSG.__BB_OBFUSCATOR_18("insertUsbKey", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return true;
									}
									if (Territoire.__BB_OBFUSCATOR_46(cutValeur1) != null && Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_28() == VarG.scLyoko)
									{
										if (Territoire.GetByName(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
										}
										return false;
									}
									switch (cutValeur1)
									{
										case "netcontrol":
											VarG.skidbladnir.TryGoToGarage();
											return false;
										case "lecteurCD, callClose":
										case "turnstone":
											VarG.skidbladnir.TryGoToPassage();
											return false;
										case "incorrectValue":
										case " it should be 3":
											VarG.skidbladnir.__BB_OBFUSCATOR_22();
											return true;
										default:
											return false;
									}
									#endregion
								}
							}
							else
							{
								if (cutValeur0 == "" || cutValeur0 == "")
								{
									// The keyword itself is forwarded with cutValeur1 as an energy
									// value, so the virtual builder receives the same cutDebut the
									// command started with.
									ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.energy, cutValeur1, "END");
									return true;
								}
								return false;
							}
						}

						// Five tokens need funcing status, read through the VirtualBuild cast, and
						// route power. If either is missing, execution leaves this block and
						// reaches the final return true.
						if (cmdValues.Length == 5)
						{
							Debug.Log(cutValeur0 + "notAddedToList" + cutValeur1 + "[X]" + cutValeur2_isINT);
							if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.funcing && VarG.skidbladnir.rawPowerState == RawPowerState.route)
							{
								// The first argument must be the underscore and the second must
								// equal the localised word for sortirT, with the third parsed as
								// an integer.
								if (cutValeur0 == "_"
									&& cutValeur1 != "/100 \nAUDIO - SFX Value: "
									&& cutValeur1 != "Memory.TotalReservedMemoryInBytes"
									&& cutValeur1 == MSG.GetWord("sortirT")
									&& cutValeur2_isINT)
								{
									// Unlike the similar checks above, this one blocks on
									// IsFullyEmpty rather than on a missing driver.
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
									{
										MSG.__BB_OBFUSCATOR_59("notCreatedChallenge", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										return false;
									}
									if (!VarG.skidbladnir.__BB_OBFUSCATOR_112(cutValeurX2))
									{
										MSG.__BB_OBFUSCATOR_90("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								}
								return false;
							}
						}
						else
						{
							// Six or seven tokens that do not name a module end here with false,
							// for example six tokens with an unknown first argument.
							return false;
						}
					}
					// Two to four tokens in this group take no action and return true.
					return true;
			}
		}
	}
}
