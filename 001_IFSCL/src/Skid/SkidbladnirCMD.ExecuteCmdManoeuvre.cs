/*
 * Dispatches an already split console command to the Skidbladnir programs and to the vessel
 * itself, acting on it and returning a bool to the caller. Two gates come first: a supercomputer
 * or branched Lp must be in use, and the third-party skid control program must be installed,
 * otherwise false is returned before any prefix is examined. The prefix in cutDebut then picks one
 * of two branches. The first drives the transfer program for opening, warrior selection and mode
 * changes. The second drives the control and docking-field windows, module selection and, by
 * argument count, dematerialising, autopilot, heading, speed, navigation and tower targeting.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Skid 
{
	public partial class SkidbladnirCMD
	{
		// directly see if a cmd is not related to skidBladnir software.
		public static bool ExecuteCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			if(!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}

			// The installed flag is read from the third-party OS instance, while every later call
			// uses the supercomputer instances of the programs.
			if(!ProgramsF.GetAByOS<PrgSkidControl> (OSTarget.thirdparty).installed)
			{
				return false;
			}

			// Assigned only in the first branch; the second branch works through ProgramsF.GetA_SC
			// and VarG.skidbladnir instead.
			PrgSkidTrans tran;
			switch (cutDebut)
			{
				case "setPilot":
				case "":
					tran = ProgramsF.GetAByOS<PrgSkidTrans> (OSTarget.supercomputer);
					// The min/max handler sees the first argument and the argument count first;
					// when it reports that it handled the command, nothing else runs.
					if(tran.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}

					// A lone token toggles the transfer program through ExecuteOrClose.
					if(cmdValues.Length == 1)
					{
						tran.ExecuteOrClose();
						return true;
					}

					// A closed window is opened instead of running the command, so the command has
					// to be sent again once the window is open.
					if(!tran.IsOpen(true))
					{
						GestionnaireProcedures.OpenSkidTrans();
						return true;
					}

					if(!MissionManager.started)
					{
						MSG.Aff_OnCurrent("mixamorig_Head", MSGcolor.emphStrongOlive);
						return true;
					}

					// Only three-token commands go further; any other count reaches the final
					// return true without action.
					if(cmdValues.Length == 3)
					{
						if(LyokoGuerrier.IsLyokoWarrior(cutValeur0))
						{
							// The jeremie and taldalor warriors are excluded, as are members unknown
							// to the supercomputer or not available in the game.
							if (LyokoGuerrier.GetByName (cutValeur0).isKnownFromSC && LyokoGuerrier.FindByName (cutValeur0).IsGameAvailable () && LyokoGuerrier.FindByName (cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName (cutValeur0) != VarG.taldalor) {
								// While embarking, the selection is locked and only a message is
								// shown. Otherwise the call toggles: a warrior that
								// IsSelected_Not_aelitaOrOdd reports as selected is deselected,
								// and any other is selected.
								if (tran.skidTransMode == SkidTransMode.embarquement) {
									tran.AffSentence ("eraseentries", MSGcolor.grey);
								} else if (tran.IsSelected_Not_aelitaOrOdd (LyokoGuerrier.GetByName (cutValeur0))) {
									tran.DeselectLW (LyokoGuerrier.GetByName (cutValeur0));
									tran.AffMultiple (MSG.GetSentence ("scanner").Replace ("close", LyokoGuerrier.GetByName (cutValeur0).nomTraduit), MSGcolor.red);
								} else {
									tran.SelectLW (LyokoGuerrier.FindByName (cutValeur0));
									tran.AffMultiple (MSG.GetSentence ("aelita").Replace (" ", LyokoGuerrier.GetByName (cutValeur0).nomTraduit), MSGcolor.red);
								}
								return false;
							}
							// Reached when the name is a warrior but fails one of the checks
							// above.
							MSG.AffMultiple ("Init", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongOlive);
							return false;
						}

						switch (cutValeur0)
						{
						case "............................................................\n":
						case " ":
							// With no mode active this only prints a message; with a mode active
							// the same keyword cancels it.
							if(tran.skidTransMode == SkidTransMode.nothing)
							{
								tran.AffSentence(">", MSGcolor.emphStrongOlive);
							}
							else
							{
								tran.CancelMode();
							}
							return false;

						case "_AlbedoColor":
							// Clearing the selection is refused during embarkation, which matches
							// the lock on selection changes above.
							if(tran.skidTransMode != SkidTransMode.embarquement)
							{
								tran.ClearSelection();
							}
							else
							{
								tran.AffSentence("", MSGcolor.grey);
							}
							return true;

						case "_DissolveFresnel":
							tran.OnCmd_Exe();
							return false;

						case "entrerC":
						case "://":
						case "RAZbyFENLEREN_step06":
						case "OnBehaviourPause/Exit":
							Debug.Log("$");
							tran.SetMode(SkidTransMode.embarquement, false);
							return true;

						case "hasTowerAtkOnce should be false":
						case "[X]":
						case "mountaineer":
						case "desert":
							tran.RequestMode(SkidTransMode.detranslation, true);
							return true;

						case "carthageSensors3d_ResolveMaze":
						case "carthage":
						case "q":
						case "$presetDefault":
							// Translation and embarkation both need the vessel to be in a Replika;
							// outside one an anomaly is raised instead of changing mode.
							if(VarG.skidbladnir.IsInReplika())
							{
								tran.PrepareMode(SkidTransMode.translation, false);
							}
							else
							{
								tran.CompositeAnomaly(AnomalyString.translationOutsideReplika);
							}
							return false;

						case "towerSectorID":
						case "default":
						case "woodcreeper":
						case "e":
						case " | TIME SaveTimeScale before displayed: ":
							if(VarG.skidbladnir.IsInReplika())
							{
								tran.StartMode(SkidTransMode.embarquement, true);
							}
							else
							{
								tran.CompositeAnomaly(AnomalyString.embarkOutsideReplika);
							}
							return true;

						// Any keyword not listed above only shows a message on the OS in use.
						default:
							MSG.Aff("OnClickSkidPanel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
					}
					return true;

				case "ch_":
				case "inventoryItemName":
					// With no tokens the command toggles the control window. Closing also closes
					// the docking field. Opening follows the build status: built leads to
					// translation, not created leads to embarkation, and any other status only
					// shows a message.
					if(cmdValues.Length == 0)
					{
						if(ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgSkidControl> ().CloseWin (false);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
						}
						else
						{
							if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built)
							{
								// When the graph cannot translate or embark, the sector's
								// supercomputer decides which anomaly query is raised.
								if(ProgramsF.GetA_SC<PrgSkidControl>().graph.CanTranslate())
								{
									ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
									ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
								}
								else if(VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
								{
									ProgramsF.GetA_SC<PrgSkidControl> ().CompositeAnomalyQuery (" | direct ? => ");
								}
								else
								{
									ProgramsF.GetA_SC<PrgSkidControl> ().CompositeAnomalyQuery ("");
								}
							}
							else if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
							{
								if(ProgramsF.GetA_SC<PrgSkidControl>().graph.CanEmbark())
								{
									ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
								}
								else if(VarG.skidbladnir.lastRegisteredSector.superc.canNeuros())
								{
									ProgramsF.GetA_SC<PrgSkidControl> ().CompositeAnomalyQuery ("TODO45X feedback: no enough Translation points, requested = ");
								}
								else
								{
									ProgramsF.GetA_SC<PrgSkidControl> ().CompositeAnomalyQuery ("EnterMaze");
								}
							}
							else
							{
								MSG.AffMultiple (MSG.GetSentence("unlock"), OSTarget.supercomputer, MSGcolor.red);
							}
						}
					
						return false;
					}

					// Always true here, because the zero-length case has already returned.
					if(cmdValues.Length >= 1)
					{
						// A module name or shortcut takes priority over every keyword below, but
						// it is only selected when there are exactly two tokens.
						if(VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule m = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if(cmdValues.Length == 2)
							{
								SkidPanelManager.instance.SelectModule(m);
							}
						}
						else
						{
							if(cmdValues.Length == 2)
							{
								if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
								{
									// The dematerialise and garage keywords act only while
									// lgTransition is zero. A non-zero value shows the message
									// below and returns true.
									if(VarG.skidbladnir.linkedLGuide.lgTransition == 0)
									{
										switch (cutValeur0)
										{
										case "redimensionneIndispo":
											VarG.skidbladnir.Dematerialize(DematerOriginType.RTTP);
											return true;

										case "garageSkid":
											VarG.skidbladnir.StoreInGarage();
											return false;

										default:
											return false;
										}
									}
									MSG.AffMultiple (MSG.GetWord("all") + "gameOver_skidbladnir" + MSG.GetSentence("Q"), OSTarget.supercomputer, MSGcolor.blue);
									return true;
								}
								return false;
							}

							// Five-token commands need the vessel to be in destruction status with
							// full raw power; any other state falls through to the builder
							// forwarding below.
							if(cmdValues.Length == 5)
							{
								if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.full)
								{
									if(cutValeur0 == "Assets/AddressableAssets/HelpPictos/" || cutValeur0 == " | world=(")
									{
										if(cutValeur1 == " ")
										{
											if(!VarG.skidbladnir.autopilot)
											{
												if(!VarG.skidbladnir.CanDisableAutopilot())
												{
													MSG.AffSentence("woodnymph", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongRed);
												}
												else
												{
													Skidbladnir.instance.SetAutoPilot(false);
												}
											}
											return false;
										}
									}

									// Switching the autopilot on happens only when it is currently
									// off, so repeating the command changes nothing.
									if(cutValeur0 == "[X]" || cutValeur0 == "animTerreBleuReverse")
									{
										if(cutValeur1 == "#50666A")
										{
											if(!VarG.skidbladnir.autopilot)
											{
												Skidbladnir.instance.SetAutoPilot(true);
											}
											return false;
										}
									}

									// The non-short-circuit & evaluates both operands. The heading
									// must fall between -121 and -57 inclusive: -100 is sent to
									// SetCapTarget, while -56 or -122 only shows a message.
									if(cutValeur0 == "IFSCL" & cutValeur1_isINT)
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff ("openIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongRed);
											return false;
										}

										if (cutValeurX1 > -57 || cutValeurX1 < -121)
										{
											MSG.AffMultiple (MSG.GetSentence ("GUI.RepaintInMilliseconds"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										else
										{
											VarG.skidbladnir.SetCapTarget (cutValeurX1, true);
										}
										return false;
									}

									// Speed requires no battle, no battle starting and a driver,
									// like the heading command.
									if(cutValeur0 == " in " & cutValeur1_isINT)
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff ("yumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return false;
										}
										// The value is scaled against 448 with float division, so
										// 224 requests half of maxTargetSpeed and 448 requests the
										// full value. Values above 448 or below zero are passed on
										// unclamped.
										VarG.skidbladnir.turboHelix.SetSpeed (cutValeurX1 / 448f * SkidTurbohelix.maxTargetSpeed, false, true);
										return false;
									}

									// Docking and manoeuvring need only the battle checks. The
									// entry, leave, align and dimensioning keywords also need a
									// driver. Each failed Try call shows its own message.
									if(cutValeur0 == "navskidR")
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.Aff ("_Color", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return true;
										}

										switch (cutValeur1)
										{
										case " left, that just been paralyzed by scyphozoa and is alone with it, we stop the battle":
										case ": ":
										case "Skid - ClearCentrage_ForFutureLoc, wasSelected= ":
											if(!VarG.skidbladnir.TryDock())
											{
												MSG.AffMultiple (" | month = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.olive);
											}
											return true;

										case "ReadmeScene":
										case "</size></color></i>":
										case "...":
											if(!VarG.skidbladnir.TryManoeuvre(true, false, false, true))
											{
												MSG.Aff ("adnGreenAnim", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongOlive);
											}
											return true;

										default:
											if(!VarG.skidbladnir.IsThereDriver())
											{
												MSG.Aff ("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												return true;
											}

											switch (cutValeur1)
											{
											case "doDefendTower - start":
											case "limite de renforcemenent de l'activation de la tour atteinte":
												if(!VarG.skidbladnir.TryEnterCurrent())
												{
													MSG.Aff ("_DissolveInverseOne", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												return true;

											case "lyokog":
											case "OnBootUpSequence coupée en cours de route":
												if(!VarG.skidbladnir.TryLeaveCurrent())
												{
													MSG.AffMultiple ("set new carthagePos: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												}
												return true;

											case "fwdx":
											case "_MainTex":
												if(!VarG.skidbladnir.TryAlignCurrent())
												{
													MSG.Aff ("/ playerY =", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
												}
												return false;

											case "engage":
											case "kadikeon_btn3":
												if(!VarG.skidbladnir.TryDimensioning())
												{
													MSG.Aff ("LoadingScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongYellow);
												}
												return true;

											default:
												return true;
											}
										}
									}

									if(cutValeur0 == " doesn't match the chapter it should be unlocked in")
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffMultiple ("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return true;
										}

										Debug.Log ("impoInDestruct");
										// An integer argument is taken as a tower number.
										// Otherwise a territory name in the Lyoko zone sets the
										// course: Carthage goes through the passage, any other
										// territory through its tunnel. Remaining keywords step
										// the tower schedule, go to the passage or cancel the
										// course.
										if(cutValeur1_isINT)
										{
											if(!VarG.skidbladnir.TryGoToTower(cutValeurX1))
											{
												MSG.AffSentence ("s...OK", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											return false;
										}

										if(Territoire.FindByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetZone() == VarG.scLyoko)
										{
											if(Territoire.GetByName(cutValeur1) == VarG.carthage)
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
										case " dévirtualisé par la chute dans le MAZE en fermeture":
											VarG.skidbladnir.IncrementTorwardsTowerCurrentSchedule();
											return true;

										case "BitmapContent/Spritesheet/sps_telephoneMvoices":
										case "cannotFoundDestination":
											VarG.skidbladnir.TryGoToPassage();
											return false;

										case "jeremie":
										case "cannot start timer on a deactivated infiniteBar":
											VarG.skidbladnir.CancelCurrentCourse();
											return false;

										default:
											return false;
										}
									}
									return false;
								}

								// Outside the destruction/full-power state, the two listed
								// keywords forward the prefix and second token to the virtual
								// builder as a build code.
								if(cutValeur0 == "" || cutValeur0 == "_ColorCurrentFresnel")
								{
									ProgramsF.GetA_SC<PrgVirtualBuilder> ().SendRawPrebakedCmd (cutDebut, VirtualBuildValue.buildCode, cutValeur1, "Missing prefab for inventory item ");
									return false;
								}
								return false;
							}

							// The single-token path reads cutValeur2_isINT and cutValeurX2 as the
							// caller parsed them, not derived from cmdValues here.
							if(cmdValues.Length == 1)
							{
								Debug.Log(string.Concat(cutValeur2_isINT.ToString(), cutValeur0, "U", cutValeur1, "{0:00} / {1:00} / {2:0000}"));

								// Needs a built vessel with semi-deactivated raw power. When the
								// state differs, control falls to the final return false; when
								// only the keyword test fails, true is returned.
								if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built && VarG.skidbladnir.rawPowerState == RawPowerState.semiDeactivated)
								{
									if((cutValeur0 != "currentMainBlockLine_listID " || (cutValeur1 == "\ninteger ::num_chunks! Number of chunks" || cutValeur1 == "dLight_night" || cutValeur1 == MSG.GetSentence("setFolderType "))) & cutValeur2_isINT)
									{
										// Targeting a tower by position is refused during a
										// battle, while a battle is starting, or when the vessel
										// is fully empty.
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.AffMultiple ("cannotStartSessionWarning", Pupitre.GetCurrentlyUsedOS(), MSGcolor.emphStrongYellow);
											return false;
										}

										if(!VarG.skidbladnir.TryGoToTowerByPosition(cutValeurX2))
										{
											MSG.AffSentence ("Spotted at distance: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return false;
									}
									return true;
								}
							}
							else
							{
								// Token counts of three, four or more than five return false here
								// without action.
								return false;
							}
						}
					}
					return false;

				// Prefixes outside both branches return true without acting.
				default:
					return true;
			}
		}
	}
}
