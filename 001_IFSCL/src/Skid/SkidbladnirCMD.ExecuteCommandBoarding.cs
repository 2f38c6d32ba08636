/*
 * Interprets a typed Skidbladnir command after checking that the player works from the SC or a
 * branched LP and that the skid control program is installed on the XANA OS. The first word,
 * cutDebut, picks one of two command groups. One group drives the transport program: passengers,
 * territory map, boarding and mode changes. The other drives the vessel itself (module selection,
 * devirtualising, autopilot, heading, speed, docking, travel) or, with no further tokens, the
 * control and docking windows. Most branches check state in VarG and the program registry first,
 * and print a coloured message instead of acting when a check fails.
 */
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using System;

namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// Branches test cmdValues.Length for the token count and read words only through the cut
		/// parameters. cutValeurX1 and cutValeurX2 mean something only when the matching _isINT
		/// flag is true, and each branch that uses them checks that flag first.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Outside the SC or a branched LP the command is not handled here and returns true at
			// once.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Without the control program installed on the XANA OS, every command below is skipped
			// and the method returns false.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.XANA).installed)
			{
				return false;
			}
			switch (cutDebut)
			{
			case "Task_LOAD - GameSceneData START":
			case "carthage":
			{
				// Transport commands all act on the transport program registered for the XANA OS,
				// fetched once here and reused.
				PrgSkidTrans skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.XANA);
				// OnCmd_MinMax sees the first word and token count before any other check; when it
				// claims the command, processing stops with true.
				if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// A bare command runs or closes the program and needs neither an open window nor a
				// started mission.
				if (cmdValues.Length == 1)
				{
					skidTrans.ExecuteOrClose();
					return false;
				}
				// Any argument needs the window open; otherwise the window is opened and the
				// argument is dropped, so the command has to be typed again.
				if (!skidTrans.IsOpen(false))
				{
					GestionnaireProcedures.OpenSkidTrans();
					return false;
				}
				// Argument commands also need a running mission; before that only a green notice
				// is shown.
				if (!MissionManager.started)
				{
					MSG.AffSentence_OnCurrent("_DissolveInverseOne", MSGcolor.green);
					return false;
				}
				// Only commands of exactly four tokens are interpreted; any other count reaches
				// the return false at the end of the case.
				if (cmdValues.Length == 4)
				{
					if (LyokoGuerrier.IsWarriorName(cutValeur0))
					{
						// Only a warrior who is known from the SC and available in the game can be
						// boarded. Jeremie and Taldalor are always refused, whatever their other
						// state.
						if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByNickname(cutValeur0) != VarG.taldalor)
						{
							// While boarding is under way (embarquement mode) the passenger list
							// is frozen and only a warning is printed. Otherwise the name toggles:
							// a warrior on board is removed, one not on board is added, and the
							// message gets the warrior's translated name substituted in.
							if (skidTrans.skidTransMode == SkidTransMode.embarquement)
							{
								skidTrans.AffSentence("<line-indent=29>fragment", MSGcolor.yellow);
							}
							else if (skidTrans.IsOnBoard(LyokoGuerrier.GetByName(cutValeur0)))
							{
								skidTrans.RemovePassenger(LyokoGuerrier.FindByName(cutValeur0));
								skidTrans.AffMultiple(MSG.GetSentence("manta").Replace("unknownIdentifier", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.red);
							}
							else
							{
								skidTrans.AddPassenger(LyokoGuerrier.FindByName(cutValeur0));
								skidTrans.AffMultiple(MSG.GetSentence("cd_").Replace("runup", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							return false;
						}
						// A warrior name that fails the eligibility test prints an error and
						// returns true, unlike the successful toggle above, which returns false.
						MSG.Aff("newGame", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
					// Like the passenger toggle, showing the map and confirming boarding are
					// refused in embarquement mode.
					if (cutValeur0 == "territoireVmap" || cutValeur0 == "plus personne à prendre et - ou à déposer, on retourne sur carthage")
					{
						if (skidTrans.skidTransMode == SkidTransMode.embarquement)
						{
							skidTrans.AffSentence("Mouse X", MSGcolor.red);
						}
						else
						{
							skidTrans.ShowTerritoryMap();
						}
						return false;
					}
					if (cutValeur0 == "brassens")
					{
						if (skidTrans.skidTransMode == SkidTransMode.embarquement)
						{
							skidTrans.AffSentence("_DissolveColor", MSGcolor.molten);
						}
						else
						{
							skidTrans.ConfirmBoarding();
						}
						return false;
					}
					if (cutValeur0 == "imprcrd")
					{
						skidTrans.OnCmd_Exe();
						return false;
					}
					// These words set the transport mode to nothing whatever the current mode; the
					// Unity log line is only a debug trace.
					if (cutValeur0 == " " || cutValeur0 == "catbird" || cutValeur0 == "cancelled" || cutValeur0 == "")
					{
						UnityEngine.Debug.Log(">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket");
						skidTrans.SetMode(SkidTransMode.nothing, false);
						return false;
					}
					if (cutValeur0 == "Grounded" || cutValeur0 == "buildInProgress" || cutValeur0 == "couldn't find playableGraph (When you disable the gameObject it stops playing, and deletes the playableGraph, maybe it was ?)" || cutValeur0 == " / ")
					{
						skidTrans.ChangeMode(SkidTransMode.translation, false);
						return false;
					}
					// Sector mode here and disembarking below only happen while the vessel is
					// inside a replika; outside it an anomaly is reported instead, with a
					// different anomaly string for each group.
					if (cutValeur0 == "scstat" || cutValeur0 == "" || cutValeur0 == "interruptionInterface" || cutValeur0 == "ImpoXanatif")
					{
						if (VarG.skidbladnir.IsInReplika())
						{
							skidTrans.ChangeMode(SkidTransMode.sector, false);
						}
						else
						{
							skidTrans.CompositeAnomaly(AnomalyString.PrgBaseClassName);
						}
						return true;
					}
					if (cutValeur0 == "unknown" || cutValeur0 == "dayDuskContent" || cutValeur0 == "\n**** opening hex table **************accessing authorizations" || cutValeur0 == "continuer" || cutValeur0 == "dawn")
					{
						if (VarG.skidbladnir.IsInReplika())
						{
							skidTrans.SwitchMode(SkidTransMode.debarquement, true);
						}
						else
						{
							skidTrans.CompositeAnomaly(AnomalyString.MissileBlock);
						}
						return false;
					}
					// Any other four-token word ends in a red error message and returns true.
					MSG.Aff("woodhen", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}
				return false;
			}
			case "mastercode":
			case "tabAnm":
				// With at least one token the vessel is commanded directly; a bare command instead
				// toggles the control windows further down.
				if (cmdValues.Length != 0)
				{
					// Only four or more tokens are parsed here; fewer fall to the return true at
					// the bottom of this block.
					if (cmdValues.Length >= 4)
					{
						// When the first word matches a module by name or shortcut, the module
						// lookup wins and no vessel command is parsed from that word.
						if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if (cmdValues.Length == 1)
							{
								SkidPanelManager.instance.SelectModule(module);
							}
						}
						else
						{
							if (cmdValues.Length == 0)
							{
								// Devirtualising or leaving a tower needs the vessel virtualized
								// with no guide transition pending; a pending transition prints an
								// error built from a word, a literal and a sentence.
								if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.virtualized)
								{
									if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransition.none)
									{
										switch (cutValeur0)
										{
										case "-":
											VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
											return true;
										case "OnPlayableDestroy":
											VarG.skidbladnir.LeaveTower();
											return false;
										}
										return false;
									}
									MSG.AffMultiple(MSG.GetWord(" points de dégats sur SHIELD") + "pont" + MSG.GetSentence("tower that was being entered can't be found anymore (probably destroyed while entering it), we get out"), OSTarget.XANA, MSGcolor.red);
									return true;
								}
								return true;
							}
							if (cmdValues.Length == 3)
							{
								// Piloting commands need the build in target state and raw power
								// at exe.
								if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.target && VarG.skidbladnir.rawPowerState == RawPowerState.exe)
								{
									if (cutValeur0 == "CarreauComplete" || cutValeur0 == "")
									{
										if (cutValeur1 == "combatscene is null")
										{
											// Autopilot is switched on only when it is off and
											// CanAutoPilot allows it; asking again while it is on
											// just returns true.
											if (!VarG.skidbladnir.autopilot)
											{
												if (!VarG.skidbladnir.CanAutoPilot())
												{
													MSG.AffSentence(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
												}
												else
												{
													Skidbladnir.instance.SetAutoPilot(true);
												}
											}
											return true;
										}
									}
									if (cutValeur0 == "TransLG_transf" || cutValeur0 == "")
									{
										if (cutValeur1 == "Lock")
										{
											// Turning autopilot off does nothing when it is
											// already off.
											if (VarG.skidbladnir.autopilot)
											{
												Skidbladnir.instance.DisableAutoPilot(true);
											}
											return true;
										}
									}
									if (cutValeur0 == "antixanaMk13" & cutValeur1_isINT)
									{
										// Heading, speed and travel changes are all refused during
										// a battle, while one is starting, or with no driver
										// aboard.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffSentence("detranslation", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
											return false;
										}
										// Headings outside -116..187 inclusive are refused with a
										// message: 187 and -116 are set, while 188 and -117 are
										// not.
										if (cutValeurX1 > 187 || cutValeurX1 < -116)
										{
											MSG.AffMultiple(MSG.GetWord("_displacement"), RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										}
										else
										{
											VarG.skidbladnir.SetHeading(cutValeurX1, false);
										}
										return false;
									}
									if (cutValeur0 == "exe" & cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("SittingChair", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return true;
										}
										// The typed value is divided by 227 in float arithmetic,
										// so 227 asks for maxTargetSpeed and 113 for about 0.498
										// of it. This method does not clamp values above 227 or
										// below 0 before passing them on.
										VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 227f * SkidTurbohelix.maxTargetSpeed, true, true);
										return false;
									}
									if (cutValeur0 == "")
									{
										// Docking and undocking in the first switch only need the
										// vessel out of battle. The manoeuvres in the second
										// switch also need a driver, and that check runs only
										// after the first switch has had its chance.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.AffSentence(" to help", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return false;
										}
										switch (cutValeur1)
										{
										case "cannot play cutscene with null timeline asset":
										case "energieRestante":
										case "_BaseColor":
											// TryDock and TryUndock return false when refused, and
											// only then is a reason printed.
											if (!VarG.skidbladnir.TryDock())
											{
												MSG.AffSentence("combo", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
											}
											return false;
										case "newValue ":
										case "\ndo i = 1, num_chunks":
										case "locID_":
											if (!VarG.skidbladnir.TryUndock(true, false, false, false))
											{
												MSG.AffSentence("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											}
											return false;
										}
										if (!VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffSentence("turkey", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											return true;
										}
										switch (cutValeur1)
										{
										case "--":
										case "transLG SET SCAN mode (normal)":
											if (!VarG.skidbladnir.TryEnterCurrent())
											{
												MSG.AffSentence("controlDown", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											return true;
										case "cannotStartSessionBcMissionWarning":
										case "cannotAddSteps":
											if (!VarG.skidbladnir.TryLeaveCurrent())
											{
												MSG.AffSentence("earthCode", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											}
											return false;
										case "green_1":
										case "-1":
											if (!VarG.skidbladnir.TryAlignCurrent())
											{
												MSG.Aff("resultats", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
											}
											return true;
										case "synqfrom":
										case ".prefab":
											if (!VarG.skidbladnir.TryDive())
											{
												MSG.AffSentence("duskContent", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.molten);
											}
											return false;
										}
										return false;
									}
									if (cutValeur0 != "sprite")
									{
										return false;
									}
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.AffSentence("debutCombat", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.molten);
										return true;
									}
									UnityEngine.Debug.Log("TranslationMapZoomIn");
									// A numeric argument is taken as a sector number and handed to
									// TryGoToSector.
									if (cutValeur1_isINT)
									{
										if (!VarG.skidbladnir.TryGoToSector(cutValeurX1))
										{
											MSG.AffSentence("keyboardInput_Left", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										}
										return true;
									}
									// A named territory is accepted only if it exists and belongs
									// to the Lyoko supercomputer: Carthage leads to the passage,
									// any other such territory to its tunnel. Other words fall
									// through to the fixed destinations below.
									if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByNameOrShortcut(cutValeur1).GetSupercomputer() == VarG.scLyoko)
									{
										if (Territoire.GetByName(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(Territoire.FindByName(cutValeur1));
										}
										return false;
									}
									switch (cutValeur1)
									{
									case "0":
										VarG.skidbladnir.TryGoToGarage();
										return false;
									case "CASILINUM":
									case "DatabaseCH/":
										VarG.skidbladnir.TryGoToPassage();
										return true;
									case "virtualShellBigOpening":
									case ".\n":
										VarG.skidbladnir.TryGoToSea();
										return false;
									}
									return true;
								}
								if (cutValeur0 == "SystemLanguage" || cutValeur0 == "VarG.skidbladnir.LGRef is NULL")
								{
									// This word stores the second word as a build value in the
									// SC's virtual builder, tagged with cutDebut.
									ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "challenge type ");
									return false;
								}
								return false;
							}
							if (cmdValues.Length == 7)
							{
								UnityEngine.Debug.Log(string.Concat(new string[]
								{
									". ",
									cutValeur0,
									"ulrich",
									cutValeur1,
									"fenlerenBoucle_",
									cutValeur1,
									cutValeur2_isINT.ToString()
								}));
								// Tower travel needs the build in creation with raw power idle,
								// and is refused in battle or when IsFullyEmpty holds. The tower
								// number comes from the third token's integer form.
								if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.idle)
								{
									if ((cutValeur0 != "Asset for StringValue_DB failed to load." || (cutValeur1 != " | _timeUnit = " && cutValeur1 != "trying to fetch line num: " && cutValeur1 == MSG.GetWord("EnablePauseAndFreeze"))) & cutValeur2_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.Aff("[X]", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return false;
										}
										if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
										{
											MSG.AffSentence("intentionNote", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										}
										return true;
									}
									return true;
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
				// With no tokens the command toggles the control window: an open one is closed
				// together with the docking field, and the command ends.
				if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
					return false;
				}
				// Otherwise the action depends on build status. In creation, the control program
				// runs if its graph can be executed and docking is shown; not yet created, the
				// docking field opens if the graph can be opened. When refused, the anomaly query
				// depends on whether the last registered sector's supercomputer is shut down.
				if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeExecuted())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<PrgSkidDockingField>().ShowDocking();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsShutDown())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" failed to load.");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("insert");
					}
				}
				else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
					{
						ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsShutDown())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" of scene (");
					}
				}
				else
				{
					// Any other build status only prints a message on the XANA OS.
					MSG.AffMultiple(MSG.GetSentence("stork"), OSTarget.XANA, MSGcolor.blue);
				}
				return true;
			// An unrecognised first word returns true with no other effect.
			default:
				return true;
			}
		}
	}
}
