/*
 * Reads one console command that has already been split into parts, and sends it either to the
 * skid transfer program on the supercomputer or to the skid control commands. Every path returns a
 * bool. cutDebut picks the route: two values lead to the transfer path, two lead to the control
 * path, and any other value returns false. Before any routing, the command ends with true when
 * ProgramsF.IsUsingScOrBranchedLp is false, and with false when PrgSkidControl is not installed on
 * the current OS. Inside each route, the length of cmdValues and the text of cutValeur0 and
 * cutValeur1 choose the action. Most actions first check Skidbladnir state (battle, driver, build
 * status, power or Replika), and print a coloured message instead of acting when a check fails.
 */
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// cutValeurX1 is read only after cutValeur1_isINT has been checked true, and cutValeurX2
		/// only after cutValeur2_isINT has been checked true. A caller can pass any number in
		/// either slot when its flag is false.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// The installed check uses OSTarget.current. The programs acted on further down come
			// from OSTarget.supercomputer or from GetA_SC.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.current).installed)
			{
				return false;
			}
			PrgSkidTrans prgSkidTrans;
			switch (cutDebut)
			{
			case "":
			case "load ended: ":
				// prgSkidTrans is assigned only in this case. The other case and default both
				// return, so the code after the switch runs only from here and always has
				// prgSkidTrans set.
				prgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.supercomputer);
				// A true result from OnCmd_MinMax ends the command with false. A false result
				// continues to the transfer handling after the switch.
				if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				break;
			case " chute sans FX - active ":
			case "needletail":
				// A one-part command skips this block and toggles the windows further down. Any
				// other length, 0 included, runs this block and ends on the return true after it,
				// unless an inner branch returns first.
				if (cmdValues.Length != 1)
				{
					if (cmdValues.Length >= 2)
					{
						// A module found by name or shortcut wins over every other control
						// subcommand. With a module found, only a 7-part command calls
						// SkidPanelManager; any other length returns true.
						if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule m = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if (cmdValues.Length == 7)
							{
								SkidPanelManager.instance.__BB_OBFUSCATOR_63(m);
							}
						}
						else
						{
							if (cmdValues.Length == 1)
							{
								if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.disembarked)
								{
									if ((int)VarG.skidbladnir.linkedLGuide.lgTransition != 0)
									{
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("$") + "bgLoop" + MSG.__BB_OBFUSCATOR_64(" is loc - on active les RT cam des éléments du sc"), OSTarget.current, MSGcolor.red);
										return true;
									}
									switch (cutValeur0)
									{
									case "ShopFile assets failed to load.":
										VarG.skidbladnir.__BB_OBFUSCATOR_35(DematerOriginType.RTTP);
										return true;
									case "Police":
										VarG.skidbladnir.DoOverallCheckup();
										return false;
									}
									return true;
								}
								return false;
							}
							if (cmdValues.Length == 2)
							{
								// Both conditions are required: status transCaseOpened and power
								// Locked. When either fails, the command goes to the else branch
								// further down, which only forwards two cutValeur0 values.
								if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.transCaseOpened && VarG.skidbladnir.rawPowerState == RawPowerState.Locked)
								{
									if (cutValeur0 == "" || cutValeur0 == "_StatusTex")
									{
										if (cutValeur1 == "Application.Version")
										{
											if (!VarG.skidbladnir.autopilot)
											{
												if (!VarG.skidbladnir.__BB_OBFUSCATOR_134())
												{
													MSG.__BB_OBFUSCATOR_90("skid automatically leave the hub or world as it's destroyed or disconnected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												else
												{
													Skidbladnir.instance.__BB_OBFUSCATOR_40(true);
												}
											}
											return false;
										}
									}
									if (cutValeur0 == "cubeReseau" || cutValeur0 == "calibrate")
									{
										if (cutValeur1 == "clonageWindow_idleStart")
										{
											if (VarG.skidbladnir.autopilot)
											{
												Skidbladnir.instance.__BB_OBFUSCATOR_79(true);
											}
											return true;
										}
									}
									if (cutValeur0 == "fr" && cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.__BB_OBFUSCATOR_17("controlRight", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return true;
										}
										if (cutValeurX1 < 111 || cutValeurX1 > 135)
										{
											MSG.AffMultiple(MSG.GetWord("recognized config_sc_normal"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										}
										else
										{
											VarG.skidbladnir.__BB_OBFUSCATOR_43(cutValeurX1, true);
										}
										return false;
									}
									if (cutValeur0 == "jeremy" && cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("/$", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											return true;
										}
										// The value is scaled against 114. For example, 57 / 114f
										// = 0.5 gives half of SkidTurbohelix.maxTargetSpeed, and
										// 114 gives the full speed. The float cast matters because
										// integer 57 / 114 would be 0.
										VarG.skidbladnir.turboHelix.__BB_OBFUSCATOR_21((float)cutValeurX1 / 114f * SkidTurbohelix.maxTargetSpeed, true, false);
										return true;
									}
									if (cutValeur0 == "GUI.Repaint")
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.Aff("codeGlyph_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return false;
										}
										// This first switch handles values that work without a
										// driver. The IsThereDriver check comes only after it and
										// gates the second switch.
										switch (cutValeur1)
										{
										case "\n[W1]<color=red>reload structure...</color>":
										case "ManettePush":
										case "{0:000}":
											if (!VarG.skidbladnir.__BB_OBFUSCATOR_64(true, true, false, false))
											{
												MSG.__BB_OBFUSCATOR_59("Camera.RenderInMilliseconds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
											}
											return true;
										case "\nbuildCode: ":
										case " / is fakeDepart: ":
										case "notEnoughEnergy":
											if (!VarG.skidbladnir.TryDock())
											{
												MSG.__BB_OBFUSCATOR_59("LOC_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											}
											return false;
										}
										if (!VarG.skidbladnir.IsThereDriver())
										{
											MSG.__BB_OBFUSCATOR_59("[ICON_STARTMISSION]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return true;
										}
										// Each pair of values maps to one Try call and prints a
										// message when that call returns false. A value that
										// matches nothing returns true.
										switch (cutValeur1)
										{
										case "found 0 doors in remaining doors - hasUnlockedAllFloorDoors should have been enabled":
										case "":
											if (!VarG.skidbladnir.TryEnterCurrent())
											{
												MSG.__BB_OBFUSCATOR_17("{0:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											return true;
										case "o":
										case "' called during diaryWriting, discarded":
											if (!VarG.skidbladnir.TryLeaveCurrent())
											{
												MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											}
											return false;
										case " that is higher than lineCount: ":
										case "annexeCarteEmpty":
											if (!VarG.skidbladnir.TryAlignCurrent())
											{
												MSG.__BB_OBFUSCATOR_59("programInstalable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											}
											return true;
										case "targetXisntDockedTower":
										case "Player.log":
											if (!VarG.skidbladnir.__BB_OBFUSCATOR_31())
											{
												MSG.__BB_OBFUSCATOR_17("timelineAelitaTalk undefined", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											}
											return false;
										}
										return true;
									}
									if (cutValeur0 == "reflectiveShieldHp couldn't handle (")
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.__BB_OBFUSCATOR_59("allocate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return false;
										}
										Debug.Log("icon");
										if (cutValeur1_isINT)
										{
											if (!VarG.skidbladnir.__BB_OBFUSCATOR_108(cutValeurX1))
											{
												MSG.AffSentence("memoryCameraIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
											}
											return false;
										}
										if (Territoire.__BB_OBFUSCATOR_57(cutValeur1) != null && Territoire.__BB_OBFUSCATOR_46(cutValeur1).__BB_OBFUSCATOR_80() == VarG.scLyoko)
										{
											if (Territoire.__BB_OBFUSCATOR_46(cutValeur1) == VarG.carthage)
											{
												VarG.skidbladnir.TryGoToPassage();
											}
											else
											{
												VarG.skidbladnir.TryGoToTunnel(Territoire.__BB_OBFUSCATOR_57(cutValeur1));
											}
											return true;
										}
										if (!(cutValeur1 == "no hub found at all"))
										{
											if (cutValeur1 == "superScorpion2D" || cutValeur1 == "")
											{
												VarG.skidbladnir.TryGoToPassage();
											}
											else
											{
												if (cutValeur1 != "" && !(cutValeur1 == "AP_PV_AnimBitmap_33"))
												{
													return false;
												}
												VarG.skidbladnir.__BB_OBFUSCATOR_22();
											}
											return false;
										}
										VarG.skidbladnir.__BB_OBFUSCATOR_107();
										return true;
									}
								}
								else
								{
									// This branch runs when the status or power check fails. Only
									// these two cutValeur0 values reach PrgVirtualBuilder, with
									// cutDebut passed on unchanged; all others return true.
									if (!(cutValeur0 == "_ScanLineTex") && !(cutValeur0 == "\n"))
									{
										return true;
									}
									ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "tm_");
									return true;
								}
							}
							// A two-part command that matched nothing above also lands here and
							// returns false through the else. Lengths other than 2 and 5 return
							// false there as well.
							if (cmdValues.Length == 5)
							{
								Debug.Log("ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: " + cutValeur0 + " " + "" + cutValeur1 + "" + cutValeur2_isINT);
								// For a five-part command, if the skid is not disembarked with
								// PowerReceived, control falls to the return true after the block.
								if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == VirtualBuildStatus.disembarked && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
								{
									// For example, cutValeur0 "common" passes only with cutValeur1
									// "terminal", " " or the MSG lookup, while any other
									// cutValeur0 passes on its own. In every case cutValeur2 must
									// also be an integer, or the command returns false.
									if ((!(cutValeur0 == "common") || cutValeur1 == "terminal" || cutValeur1 == " " || cutValeur1 == MSG.__BB_OBFUSCATOR_11("xanafied")) && cutValeur2_isINT)
									{
										// Unlike the other checks, which require a driver, this
										// refusal uses IsFullyEmpty.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.__BB_OBFUSCATOR_59("red", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											return true;
										}
										if (!VarG.skidbladnir.__BB_OBFUSCATOR_112(cutValeurX2))
										{
											MSG.__BB_OBFUSCATOR_90(" - OperateTourSupp ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										}
										return true;
									}
									return false;
								}
							}
							else
							{
								return false;
							}
						}
					}
					return true;
				}
				// A one-part command toggles the windows. When the control window is open, it
				// closes that window and also the docking field window.
				if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
					return false;
				}
				if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.docked)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_52())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<PrgSkidDockingField>().__BB_OBFUSCATOR_25();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_28())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("KnockOutSequence.instance not found");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" (");
					}
				}
				else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_92())
					{
						ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_67())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" ");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("fr-FR");
					}
				}
				else
				{
					MSG.AffMultiple(MSG.GetWord("storylock bypass from editor"), OSTarget.current, MSGcolor.red);
				}
				return false;
			default:
				return false;
			}
			// An empty command toggles the transfer window. This happens before the IsOpen check,
			// so the window can be opened from a closed state.
			if (cmdValues.Length == 0)
			{
				prgSkidTrans.ExecuteOrClose();
				return true;
			}
			// A command with parts sent while the window is closed goes to GestionnaireProcedures
			// and returns false.
			if (!prgSkidTrans.IsOpen(false))
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_66();
				return false;
			}
			if (!MissionManager.started)
			{
				MSG.__BB_OBFUSCATOR_89("virtualcom", MSGcolor.grey);
				return true;
			}
			// Only five-part commands act from here on; any other length returns false at the end.
			if (cmdValues.Length == 5)
			{
				// Character names are tested before the mode keywords, so a cutValeur0 that
				// IsLyokoGuerrier accepts never reaches the switch below.
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// The character must be known from the supercomputer and available in game,
					// and it must not be VarG.jeremie or VarG.taldalor. Anyone else gets the red
					// refusal message below.
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0) != VarG.jeremie && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0) != VarG.taldalor)
					{
						if (prgSkidTrans.skidTransMode == SkidTransMode.embarquement)
						{
							prgSkidTrans.AffSentence("_FadeFresnel_Shadows", MSGcolor.yellow);
						}
						else if (prgSkidTrans.__BB_OBFUSCATOR_148(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0)))
						{
							prgSkidTrans.__BB_OBFUSCATOR_14(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence(" teleported while scan/transf, warning: only restart | cutscene | transf or scan cancelled should be able to do so").Replace("polymorphe", LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						else
						{
							prgSkidTrans.__BB_OBFUSCATOR_93(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence("on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
						}
						return false;
					}
					MSG.Aff("SetAsLastTower ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}
				switch (cutValeur0)
				{
				case "energyProfile.GetCampDominant_name() ":
				case "inserer":
					if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
					{
						prgSkidTrans.AffSentence("\n", MSGcolor.orange);
					}
					else
					{
						prgSkidTrans.__BB_OBFUSCATOR_45();
					}
					return true;
				case "endExchange : counterpart.exchangeSavedType ":
					// This is the reverse of the case above: SelectAll runs in any mode except
					// nothing, and mode nothing prints the message.
					if (prgSkidTrans.skidTransMode != SkidTransMode.nothing)
					{
						prgSkidTrans.SelectAll();
					}
					else
					{
						prgSkidTrans.AffSentence("EndFakeFall", MSGcolor.green);
					}
					return false;
				case "\ninteger, dimension(block_size) :: data_block! Original data block":
					prgSkidTrans.OnCmd_Exe();
					return false;
				case "":
				case "PRE_LOAD - LocationConfig":
				case "OnDemater ":
				case "PRE_LOAD - List SocialActionList":
					Debug.Log("supercomputer");
					prgSkidTrans.__BB_OBFUSCATOR_139(SkidTransMode.embarquement, false);
					return true;
				case "SUPERC/ FermerSc | direct= ":
				case " | direct ? => ":
				case "Open":
					prgSkidTrans.__BB_OBFUSCATOR_56(SkidTransMode.debarquement, true);
					return true;
				case "completeChXToUnlock":
				case "mvoix":
				case "[A]":
				case "keyboardInput_Right":
					// Embarking through SetMode needs the skid inside Replika. Outside it, the
					// command raises the embarkOutsideReplika anomaly and returns false.
					if (VarG.skidbladnir.IsInReplika())
					{
						prgSkidTrans.SetMode(SkidTransMode.embarquement, true);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.embarkOutsideReplika);
					}
					return false;
				case "factionActivity":
				case "o":
				case "incorrectValue":
				case "OnWindowSaveDiary_Open":
				case "TowerScanEnergyzeBloc - Show ":
					if (VarG.skidbladnir.IsInReplika())
					{
						// This returns to mode nothing only inside Replika; otherwise it raises
						// notInReplika. Both paths return true.
						prgSkidTrans.__BB_OBFUSCATOR_64(SkidTransMode.nothing, true);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.notInReplika);
					}
					return true;
				}
				// A five-part command whose cutValeur0 matches no character and no keyword prints
				// the green message and returns true.
				MSG.__BB_OBFUSCATOR_17("white", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return true;
			}
			return false;
		}
	}
}
