/*
 * Routes a console command, by its first token, to one of two groups. One group drives the
 * transfer window, handling passengers and transfer modes. The other drives the skidbladnir: it
 * opens its control windows, selects modules, and gives autopilot, heading, speed, docking,
 * navigation and power orders. Both groups run only after two checks pass: the shell in use, and
 * the control program being installed on the virtual shell. Inside a group, the count of values in
 * cmdValues picks the branch, cutValeur0 and cutValeur1 pick the action, and the skidbladnir's
 * status, power state and battle flags decide whether the action runs or a message is shown
 * instead.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;
namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Each path returns true or false. Integer arguments arrive already parsed in cutValeurX1
		/// and cutValeurX2, with cutValeur1_isINT and cutValeur2_isINT telling whether each parse
		/// applies. cutValeur0 is read only on paths with at least two values, and cutValeur1 only
		/// on paths with three or more.
		/// </summary>
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both guards return true before any dispatch, so none of the commands below can act
			// unless both pass.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.virtualShell).installed)
			{
				return true;
			}
			switch (cutDebut)
			{
				case "_Color":
				case "head":
				{
					// The transfer program is fetched from the real-player OS, while the install
					// check above looks at the virtual shell.
					PrgSkidTrans aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.realPlayer);
					// OnCmd_MinMax gets the first chance at cutValeur0, and the method stops here
					// whenever it handles the token.
					if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					// The bare command toggles the window, and this check comes before the
					// open-window check so a closed window can still be opened.
					if (cmdValues.Length == 1)
					{
						aByOS.ExecuteOrClose();
						return false;
					}
					// Every argument form past this point needs the window open and the mission
					// started.
					if (!aByOS.IsOpen(false))
					{
						GestionnaireProcedures.NotifyWindowNotOpen();
						return true;
					}
					if (!MissionManager.started)
					{
						MSG.AffSentence_OnCurrent("ParticleSystem.Update", MSGcolor.yellow);
						return false;
					}
					if (cmdValues.Length == 2)
					{
						// A warrior name toggles that warrior as a passenger: while the mode is
						// nothing only a message appears, a warrior already aboard is removed, and
						// any other warrior is added. Warriors not known from SC, not
						// game-available, or equal to VarG.jeremie or VarG.taldalor get a grey
						// message instead.
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
						{
							if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByNameOrNick(cutValeur0).IsGameAvailable() && LyokoGuerrier.FindByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
							{
								if (aByOS.skidTransMode == SkidTransMode.nothing)
								{
									aByOS.AffSentence("GetTerritoireDesert", MSGcolor.grey);
								}
								else if (aByOS.HasPassenger(LyokoGuerrier.GetByNameOrNick(cutValeur0)))
								{
									aByOS.RemovePassenger(LyokoGuerrier.GetByNameOrNick(cutValeur0));
									// The translated name is put into the sentence by replacing a
									// placeholder substring.
									aByOS.AffMultiple(MSG.GetSentence(" || parent = ").Replace("now CREATED", LyokoGuerrier.GetByNameOrNick(cutValeur0).nomTraduit), MSGcolor.blue);
								}
								else
								{
									aByOS.AddPassenger(LyokoGuerrier.GetByNameOrNick(cutValeur0));
									aByOS.AffMultiple(MSG.GetSentence("CodeBlockPreviewSim").Replace("skidHasNoPreviousDockedTower", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
								}
								return true;
							}
							MSG.Aff("execution virtualShell", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						switch (cutValeur0)
						{
							case "AP superior to 8":
							case " | software codeContent - codeLength= ":
								// Confirming a transfer needs some mode other than nothing to be
								// active.
								if (aByOS.skidTransMode == SkidTransMode.nothing)
								{
									aByOS.AffSentence("aelita", MSGcolor.yellow);
								}
								else
								{
									aByOS.ConfirmTransfer();
								}
								return true;
							case "central":
								// Embarquement starts only when it is not already the mode; asking
								// again only shows a message.
								if (aByOS.skidTransMode != SkidTransMode.embarquement)
								{
									aByOS.StartEmbarquement();
								}
								else
								{
									aByOS.AffSentence("ultrascann", MSGcolor.orange);
								}
								return false;
							case "[HIDENAME]":
								aByOS.OnCmd_Exe();
								return true;
							case "no tower proximity and shouldn't have offered this possibility":
							// Each of these tokens logs, then resets the mode to nothing.
							case "cadreTransfReverse":
							case "NOTFOUND":
							case "couldn't find multiAgentSource data ":
								Debug.Log("worlds");
								aByOS.ResetMode(SkidTransMode.nothing, true);
								return false;
							case "_RimColor":
							case " ":
							case "incorrectValue":
							case "":
								aByOS.SwitchMode(SkidTransMode.selectingTargetButton, true);
								return true;
							case "_Color":
							case " Added to Repair":
							case "taldalor":
							case "smap":
								// Both mode-change groups need the skidbladnir to be in a replika;
								// if it is not, each group raises its own AnomalyString.
								if (VarG.skidbladnir.IsInReplika())
								{
									aByOS.SetMode(SkidTransMode.nothing, false);
								}
								else
								{
									aByOS.CompositeAnomaly(AnomalyString.skidNotInReplika);
								}
								return true;
							case "legende":
							case ")":
							case "Using partername ":
							case "Spotted at distance: ":
							case "save":
								if (VarG.skidbladnir.IsInReplika())
								{
									aByOS.ChangeMode(SkidTransMode.selectingTargetButton, false);
								}
								else
								{
									aByOS.CompositeAnomaly(AnomalyString.skidTransNotInReplika);
								}
								return true;
							default:
								MSG.AffSentence("5eterritoire", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								return false;
						}
					}
					// Three or more values in this group reach here and return true without
					// acting.
					return true;
				}
				case "SetSpeed at 1":
				case "":
					// The bare command closes the control and docking-field windows when control
					// is open; otherwise the result depends on the skidbladnir's status.
					if (cmdValues.Length == 1)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
							return false;
						}
						// When docked, control opens only if its graph can be opened, and the
						// docking field is told as well. If it cannot open, the anomaly query
						// chosen depends on whether the last registered sector's superc has an
						// anomaly.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.docked)
						{
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.HasAnomaly())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("erreurCoord");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("codeBlockTypeNotRecognized");
							}
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
						{
							// When not created, the docking field opens if the graph can dock;
							// otherwise the anomaly query chosen depends on whether that sector is
							// locked.
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeDocked())
							{
								ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.IsLocked())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("clickToContinue");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("EndAnimVirt Step Alternatif 2/2 OK");
							}
						}
						else
						{
							// Any other status only shows a message.
							MSG.AffMultiple(MSG.GetWord("_Interpolation"), OSTarget.virtualShell, MSGcolor.blue);
						}
						return true;
					}
					if (cmdValues.Length >= 2)
					{
						// A module name or shortcut is checked before every other argument form.
						// Only a count of exactly eight values selects the module in the panel;
						// any other count falls through to the final return false.
						if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if (cmdValues.Length == 8)
							{
								SkidPanelManager.instance.SelectModule(module_ByNameOrShortcut);
							}
						}
						else
						{
							if (cmdValues.Length == 2)
							{
								// Two-value orders act only when the status is created and the
								// linked guide has no transition under way. An unknown token
								// returns true, and an active transition shows a red message.
								if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
								{
									if (VarG.skidbladnir.linkedLGuide.lgTransition == GreatTransition.Null)
									{
										switch (cutValeur0)
										{
											case "OnOpenStarted Lecteur ":
												VarG.skidbladnir.Dematerialize(DematerOriginType.MANUAL);
												return false;
											case "diarykawa":
												VarG.skidbladnir.Recenter();
												return true;
											default:
												return true;
										}
									}
									MSG.AffMultiple(string.Concat(MSG.GetSentence(" | max= "), "", MSG.GetSentence("espace")), OSTarget.realPlayer, MSGcolor.red);
									return false;
								}
								return false;
							}
							if (cmdValues.Length == 3)
							{
								// Three-value orders below need ghoulMode as the base status and
								// ReadyForAction as the raw power state. Outside that state only
								// the batch builder form checked afterwards can run.
								if (VarG.skidbladnir.GetBaseStatus() == VirtualBuildStatus.ghoulMode && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyForAction)
								{
									if (cutValeur0 == "............................................................\n" || cutValeur0 == "init")
									{
										if (cutValeur1 == " ( ")
										{
											// Autopilot is turned on only when it is off and
											// CanAutoPilot allows it; when it is already on,
											// nothing happens and the method returns true.
											if (!VarG.skidbladnir.autopilot)
											{
												if (!VarG.skidbladnir.CanAutoPilot())
												{
													MSG.AffSentence("Shrink", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												else
												{
													Skidbladnir.instance.ToggleAutopilot(false);
												}
											}
											return true;
										}
									}
									// This is the reverse case: the toggle runs only when
									// autopilot is currently on.
									if (cutValeur0 == "| all item count = " || cutValeur0 == "RealPlayerParametersV2.instance is NULL")
									{
										if (cutValeur1 == "")
										{
											if (VarG.skidbladnir.autopilot)
											{
												Skidbladnir.instance.ToggleAutopilot(false);
											}
											return false;
										}
									}
									// The non-short-circuit & evaluates both comparisons, and
									// since neither has side effects the result matches &&.
									if (cutValeur0 == "tamiya" & cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffSentence("missingTargetOnCombineActivation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return true;
										}
										// Headings must lie between -159 and 46 inclusive: 46 and
										// -159 are accepted, while 47 or -160 only show a message.
										if (cutValeurX1 > 46 || cutValeurX1 < -159)
										{
											MSG.AffMultiple(MSG.GetSentence(")"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										}
										else
										{
											VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
										}
										return true;
									}
									if (cutValeur0 == "carthage" & cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffSentence("ae.cv", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											return true;
										}
										// The integer is scaled to a fraction of
										// SkidTurbohelix.maxTargetSpeed: 1725 gives the maximum
										// and 862 gives about 0.4997 of it. No range check happens
										// in this method.
										VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1725f * SkidTurbohelix.maxTargetSpeed, false, false);
										return false;
									}
									if (cutValeur0 == "Sequences/SocialSequence")
									{
										// Docking and undocking need no driver, which is why the
										// driver check comes after this switch and applies only to
										// the current-related orders below it.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.Aff(">>>>>>>RemoveTarget ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											return true;
										}
										switch (cutValeur1)
										{
											case "VolumeMusicGroup_Contextual":
											case "_3D":
											case "pod_navskidR":
												if (!VarG.skidbladnir.TryDock())
												{
													MSG.Aff("EBQ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												return true;
											case "insert":
											case "_Interpolation":
											case "":
												if (!VarG.skidbladnir.UnDock(false, false, false, true))
												{
													MSG.Aff("pl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												}
												return false;
										}
										if (!VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return false;
										}
										switch (cutValeur1)
										{
											case "mountain":
											case "{0:00}":
												if (!VarG.skidbladnir.TryEnterCurrent())
												{
													MSG.AffSentence("arena", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
												}
												return true;
											case " ":
											case "ShowPointer false":
												if (!VarG.skidbladnir.TryLeaveCurrent())
												{
													MSG.Aff("rekin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												return true;
											case "youcanCountMarabounta":
											case "gaugeFillSpeed is at 0":
												if (!VarG.skidbladnir.TryAlignCurrent())
												{
													MSG.Aff("navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
												}
												return false;
											case "doubleActivation Hopper Impossible":
											case "LOCKED":
												if (!VarG.skidbladnir.TryDive())
												{
													MSG.Aff("yumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												}
												return false;
											default:
												return false;
										}
									}
									// In this state, any other cutValeur0 returns false.
									if (!(cutValeur0 == "<color=orange>Complete transition : "))
									{
										return false;
									}
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("exchange marker notified!", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return false;
									}
									Debug.Log("cannot find headBone on characterModel of ");
									// An integer target is read as a sector index. Otherwise a
									// territory name on VarG.scLyoko is tried first, with carthage
									// sent to the passage and any other territory to its tunnel;
									// after that, fixed keywords are tried.
									if (cutValeur1_isINT)
									{
										if (!VarG.skidbladnir.TryGoToSectorIndex(cutValeurX1))
										{
											MSG.AffSentence("Fx_DestructionCarthage_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										}
										return true;
									}
									// GetByName is called up to three times with the same name,
									// and each call must find the same territory for this branch
									// to behave consistently.
									if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetLyoko() == VarG.scLyoko)
									{
										if (Territoire.GetByName(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
										}
										return true;
									}
									switch (cutValeur1)
									{
										case "0123":
											VarG.skidbladnir.TryGoToHome();
											return false;
										case "GameScene":
										case "fr":
											VarG.skidbladnir.TryGoToPassage();
											return false;
										case " | menuOrigin ":
										case "ń":
											VarG.skidbladnir.TryGoToNearestTunnel();
											return false;
										default:
											return false;
									}
								}
								// This form is checked whatever the status or power state, and it
								// forwards cutDebut and cutValeur1 to the builder using
								// wayTowerRoad.
								if (cutValeur0 == "HealthScan/" || cutValeur0 == "_TargetOverV ")
								{
									ProgramsF.GetA_SC<PrgVirtualBuilder>().TryBatchInSkid_Bool(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "tryBatchInSkid FAILED: ");
									return false;
								}
								return true;
							}
							if (cmdValues.Length == 4)
							{
								// The nine-slot array is joined into one log line; slots never
								// assigned are null, and string.Concat treats them as empty.
								string[] array = new string[9];
								array[1] = "T-réactivité (harcèlement/défense de tour)";
								array[0] = cutValeur0;
								array[8] = "params_";
								array[6] = cutValeur1;
								array[0] = "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge";
								array[4] = cutValeur2_isINT.ToString();
								Debug.Log(string.Concat(array));
								// Four-value orders act only while waitingPower and
								// ReadyToReceivePower both hold; in any other state they fall
								// through to the final return false.
								if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.waitingPower && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
								{
									// cutValeur1 has to match a localized word returned by
									// MSG.GetWord, and cutValeur2 has to have parsed as an
									// integer.
									if ((cutValeur0 == "gameOver_securitybreach" && !(cutValeur1 == "_DissolveLineWitdh") && !(cutValeur1 == "battle ended") && cutValeur1 == MSG.GetWord("doNotStop + playAsOne = true ne sont pas compatibles pour le moment")) & cutValeur2_isINT)
									{
										// Setting power is refused during a battle, while a battle
										// is starting, or when the skidbladnir is fully empty;
										// otherwise cutValeurX2 is passed to TrySetRawPower.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return true;
										}
										if (!VarG.skidbladnir.TrySetRawPower(cutValeurX2))
										{
											MSG.AffSentence("localisateurCRD", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return true;
									}
									return false;
								}
							}
							else
							{
								// Five or more values, apart from the eight-value module case,
								// return false.
								return false;
							}
						}
					}
					return false;
				// Any unrecognised first token returns false.
				default:
					return false;
			}
		}
	}
}
