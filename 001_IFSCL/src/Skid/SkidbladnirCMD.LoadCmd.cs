/*
 * Dispatches a parsed Skidbladnir console command: cutDebut picks a branch, cmdValues.Length picks
 * the command form, and cutValeur0/cutValeur1, with the pre-parsed integer cutValeurX1 and its
 * isINT flag, pick the action. Each call first checks that the SC or a branched LP is in use and
 * that the Lyoko-side PrgSkidControl is installed. One branch drives the vehicle through
 * VarG.skidbladnir and the PrgSkidControl/PrgSkidDockingField windows. The other hands the command
 * to PrgSkidTrans, whose handling continues after the switch. Each path returns its own literal
 * bool.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using DecHitMask = IFSCL.VirtualWorld.VirtualBuild.HitMask;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Returns false at once when neither the SC nor a branched LP is in use, and true when the
		/// Lyoko PrgSkidControl is not installed; past those two gates the result is fixed by the
		/// branch taken.
		/// </summary>
		public static bool _LoadCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			string text0 = cutDebut;
			// Assigned only in the first case group, which is the only way to reach the code after
			// the switch because every other label returns, so it is always set there.
			PrgSkidTrans skidTransP;
			if (ProgramsF.IsUsingScOrBranchedLp() == false)
			{
				return false;
			}

			if (ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lyoko).installed == false)
			{
				return true;
			}

			switch (text0)
			{
				// Any cutDebut not listed ends here with true and nothing done.
				default:
					return true;

				case "":
				case "meduse non détruite par le fenleren car elle utilise son pouvoir":

					skidTransP = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.lyoko);
					// OnCmd_MinMax gets the first value and the value count; when it returns true
					// the command is finished, otherwise control breaks out to the transport
					// handling below the switch.
					if (skidTransP.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					break;

				case "Approach_interfaceEnd":
				case "recompfloor":
					// A non-empty cmdValues selects a subcommand; an empty one toggles the control
					// window further down.
					if (cmdValues.Length != 0)
					{
						if (cmdValues.Length >= 3)
						{
							// A first value naming a module, by name or shortcut, only scrolls the
							// panel to it whatever the count; the count-based forms are tried only
							// when no module matches, and paths that do not return fall through to
							// the final true.
							if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
							{
								SkidModule module0 = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
								if (cmdValues.Length != 0)
								{
									SkidPanelManager.instance.ScrollToPanel(module0);
								}
							}
							else if (cmdValues.Length == 5)
							{
								// Devirtualising or clone testing needs the vehicle in its inStay
								// state and its linked guide with no transition; a transition
								// shows the guardian objective message instead.
								if (VarG.skidbladnir.GetState() == VirtualBuildStatus.inStay)
								{
									if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransition.nothing)
									{
										switch (cutValeur0)
										{
											case "sungrebe":
												VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
												return false;
											case "en bonus, test de clonage pour la future fenêtre clonageLG_TERRE":
												VarG.skidbladnir.TestCloning();
												return true;
											default:
												return true;
										}
									}
									else
									{
										MSG.Aff(MSG.GetWord("gardien") + "- " + MSG.GetSentence("objective"), OSTarget.lyoko, MSGcolor.red);
									}
								}
							}
							else if (cmdValues.Length == 7)
							{
								// Every seven-value form needs the vehicle between locations with
								// raw power decreasing; otherwise only the two-string connect
								// check below is tried and the result is true.
								if (VarG.skidbladnir.GetState() == VirtualBuildStatus.BetweenLocations && VarG.skidbladnir.rawPowerState == RawPowerState.Decreasing)
								{
									if ((cutValeur0 == " called twice! We cancel second call" || cutValeur0 == "no enough energy on recreating seaVehicle, there's an issue in save data loading") && cutValeur1 == "/ playerY =")
									{
										// AutopilotActivation(false) is called only when autopilot
										// is off and the driver controller can reach the vehicle;
										// the result is true in every case.
										if (VarG.skidbladnir.autopilot == false)
										{
											if ( VarG.skidbladnir.IsAccessibleToDriverController() == false)
											{
												MSG.AffMultiple("Stick1_X", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											else
											{
												Skidbladnir.instance.AutopilotActivation(false);
											}
										}
										return true;
									}
									else if ((cutValeur0 == "s.encrypt" || cutValeur0 == "") && cutValeur1 == "\n")
									{
										// AutopilotActivation(true) runs only while autopilot is
										// set; either way the result is false.
										if (VarG.skidbladnir.autopilot == true)
										{
											Skidbladnir.instance.AutopilotActivation(true);
										}
										return false;
									}
									else if (cutValeur0 == "_DissolveDistance" && cutValeur1_isINT)
									{
										// The single | evaluates all three operands, so
										// IsThereDriver runs even during a battle; any one being
										// true blocks the command.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle | VarG.skidbladnir.startingBattle | !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("</color> | ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											return true;
										}
										// Only integers from -43 to -25 inclusive reach
										// SetTurboThrustLock: -30 is applied, while -44 or -24
										// only prints the user message.
										if (cutValeurX1 < -43 || cutValeurX1 > -25)
										{
											MSG.AffMultiple(MSG.GetWord("user"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										}
										else
										{
											VarG.skidbladnir.SetTurboThrustLock(cutValeurX1, false);
										}
										return false;
									}
									else if (cutValeur0 == "logo_" && cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle | VarG.skidbladnir.startingBattle | !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffMultiple("[X]", Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
											return true;
										}
										// Example: 1573 gives maxTargetSpeed and 786 gives
										// 786/1573 ≈ 0.4997 of it; values outside that range are
										// scaled by the same factor.
										VarG.skidbladnir.turboHelix.SetHelixTarget(cutValeurX1 / 1573f * SkidTurbohelix.maxTargetSpeed, true, true); //0 à 1573 donc normalise entre 0 et 1 sur max target speed 
										return true;
									}
									else if (cutValeur0 == "")
									{
										// A battle alone blocks this group; docking and making the
										// build static need no driver, but the remaining keywords
										// require one.
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle | VarG.skidbladnir.startingBattle)
										{
											MSG.Aff("locked", Pupitre.GetCurrentlyUsedOS(), MSGcolor.obs_olivBrown);
											return false;
										}
										switch (cutValeur1)
										{
											case ",":
											case "hermitage":
											case "customGameConfig_overview":
												if (!VarG.skidbladnir.TryDock())
												{
													MSG.Aff("SET SELECTED METEOR = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
												}
												return false;
											case "noname":
											case "initialized":
											case "rampant_taldalor":
												// A false result from SetBuildStatic only prints the
												// message; the result stays true.
												if (!VarG.skidbladnir.SetBuildStatic(true,false,true,false))
												{
													MSG.Aff("les tours ne doivent pas être statiques pour que le navmeshCut puisse être pris en compte (par le tileHandler) si on le désactive et ainsi se reboucher", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
												}
												return true;
											default:
												if (!VarG.skidbladnir.IsThereDriver())
												{
													MSG.Aff("</color> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
													return false;
												}
												// Each manoeuvre reports failure with its own
												// message, and the result is fixed per keyword: true
												// for entering, false for leaving, aligning and
												// going to the destination.
												switch (cutValeur1)
												{
													case "...":
													case "desert":
														if (!VarG.skidbladnir.TryEnterCurrent())
														{
															MSG.Aff("redimensionneIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
														}
														return true;
													case "resetProfile":
													case "":
														if (!VarG.skidbladnir.TryLeaveCurrent())
														{
															MSG.Aff("UHDdisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
														}
														return false;
													case "_DissolveLineWitdh":
														if (!VarG.skidbladnir.TryAlignCurrent())
														{
															MSG.Aff("MC::", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
														}
														return false;
													case "/":
													case " (inTransition ":
														if (!VarG.skidbladnir.GoToDestination())
														{
															MSG.Aff("SILVERMAN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
														}
														return false;
													default:
														return false;
												}
										}
									}
									else if (cutValeur0 == "Augmentation de Power Level additionel proposée par Xana trop importante >> annulation de la création du/des monstre, déjà ")
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle | VarG.skidbladnir.startingBattle | !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return true;
										}
										Debug.Log("insideElevatorTrigger");
										// An integer second value is an elevator index for
										// TryGoToElevator; otherwise it is tried as a territory
										// name, then as a keyword.
										if (cutValeur1_isINT)
										{
											if (!VarG.skidbladnir.TryGoToElevator(cutValeurX1))
											{
												MSG.AffMultiple("frontrevirt", Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
											}
											return true;
										}
										else if (Territoire.Find(cutValeur1) != null && Territoire.Find(cutValeur1).GetScLyoko() == VarG.scLyoko)
										{
											if (Territoire.GetCollectionHandler(cutValeur1) == VarG.carthage)
											{
												VarG.skidbladnir.TryGoToPassage();
											}
											else
											{
												VarG.skidbladnir.TryGoToTunnel(Territoire.GetCollectionHandler(cutValeur1));
											}
											return false;
										}
										else
										{
											// Unrecognised words reach default and return true
											// with no action.
											switch (cutValeur1)
											{
												case "x":
													VarG.skidbladnir.StoreCoordinates();
													return false;
												case "":
												case "_FadeFresnel_Shadows":
													VarG.skidbladnir.TryGoToPassage();
													return false;
												case "group":
												case "linkedPoint Cible is Lost":
													VarG.skidbladnir.GoToLowerBuilding();
													return true;
												default:
													return true;
											}
										}
									}
									else
									{
										return true;
									}
								}
								else if (cutValeur0 == "tower that was being entered can't be found anymore (probably destroyed while entering it), we get out" ||
									cutValeur0 == "impoScanInProgress")
								{
									// TryConnect receives the original cutDebut and cutValeur1
									// together with the tower-road way value.
									ProgramsF.GetA_SC<PrgVirtualBuilder>().TryConnect(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1,
										"customGameConfig_startup");
									return true;
								}
								else
								{
									return true;
								}
							}
						}
						return true;
					}
					// With no values the command toggles: an open control window is closed
					// together with the docking field.
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return false;
					}
					else
					{
						// A created build opens the control window and then the docking field,
						// while inCreation only toggles the docking field; when the graph cannot
						// open, a Replika sector and any other sector get different anomaly
						// queries.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
						{
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								ProgramsF.GetA_SC<PrgSkidDockingField>().TryOpen();
							}
							else if(VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("frontiereChargesComplete");
							}
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
							{
								ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("doSc_");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" | hull = ");
							}
						}
						else
						{
							// Any other status prints the blocked-menu word on the Skidbladnir OS
							// rather than the currently used one.
							MSG.AffMultiple(MSG.GetWord("blocMenu_level2"), OSTarget.skidbladnir, MSGcolor.red);
						}
					}
					return false;
			}

			// With no values the transport window is toggled; otherwise the window must already be
			// open and a mission must be started, checked in that order.
			if (cmdValues.Length == 0)
			{
				skidTransP.ExecuteOrClose();
				return false;
			}
			if (!skidTransP.IsOpen(false))
			{
				GestionnaireProcedures.WarnProgramClosed();
				return false;
			}
			if (!MissionManager.started)
			{
				MSG.Aff_OnCurrent("ImpoTransporteur", MSGcolor.yellow);
				return true;
			}
			// Only the seven-value form is handled; any other count falls to the final false.
			if (cmdValues.Length == 7)
			{
				// A warrior name is tested before the keyword branches, so a valid name always
				// takes this path.
				if (LyokoGuerrier.Exists(cutValeur0))
				{
					// Jeremie and Taldalor are excluded, along with characters not known to the SC or
					// not available in the game.
					if (LyokoGuerrier.FindLGuide(cutValeur0).isKnownFromSC && LyokoGuerrier.Find(cutValeur0).IsGameAvailable() && LyokoGuerrier.Find(cutValeur0) != VarG.jeremie && LyokoGuerrier.Find(cutValeur0) != VarG.taldalor)
					{
						// While boarding no warrior action is taken; otherwise the guardian check
						// chooses between GoToGhostDelete and StopRender, each followed by a
						// message with the translated name substituted.
						if (skidTransP.skidTransMode == SkidTransMode.embarquement)
						{
							skidTransP.AffSentence("duck", MSGcolor.green);
						}
						else if (skidTransP.CheckIfLGuideGuardianShouldInquery(LyokoGuerrier.FindLGuide(cutValeur0)))
						{
							skidTransP.GoToGhostDelete(LyokoGuerrier.Find(cutValeur0));
							skidTransP.AffMultiple(MSG.GetSentence("logoTerritoireWait").Replace("[PlayerSurname]", LyokoGuerrier.Find(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						else
						{
							skidTransP.StopRender(LyokoGuerrier.FindLGuide(cutValeur0));
							skidTransP.AffMultiple(MSG.GetSentence("[PROGRAM]").Replace("OnBehaviourPlay", LyokoGuerrier.FindLGuide(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						return true;
					}
					else
					{
						MSG.Aff("VarG.navskidP.LGRef is NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return false;
					}
				}
				else if (cutValeur0 == "TriggerNoResult set to FALSE" || cutValeur0 == "")
				{
					// Launch needs a mode to be chosen first; with SkidTransMode.nothing only a
					// sentence is shown.
					if (skidTransP.skidTransMode == SkidTransMode.nothing)
					{
						skidTransP.AffSentence("skidbladnir", MSGcolor.red);
					}
					else
					{
						skidTransP.OnCmd_Launch();
					}
					return true;
				}
				else if (cutValeur0 == "[X]")
				{
					// Abort is refused while boarding.
					if (skidTransP.skidTransMode != SkidTransMode.embarquement)
					{
						skidTransP.OnCmd_Abort();
					}
					else
					{
						skidTransP.AffSentence("\n", MSGcolor.grey);
					}
					return true;
				}
				else if (cutValeur0 == "couldn't find replika transform ")
				{
					skidTransP.OnCmd_Exe();
					return false;
				}
				else if (cutValeur0 == "_DissolveFrontiere" || cutValeur0 == "adrift" || cutValeur0 == " - " || cutValeur0 == "no")
				{
					Debug.Log("Jump");
					// These keywords switch to boarding mode with no location check, unlike the
					// modes below.
					skidTransP.SetMode(SkidTransMode.embarquement, false);
					return false;
				}
				else if (cutValeur0 == "{0:000}" || cutValeur0 == "Hide " || cutValeur0 == "s ")
				{
					skidTransP.SetMode(SkidTransMode.detranslation, false);
					return true;
				}
				else if (cutValeur0 == "_mini" || cutValeur0 == "" || cutValeur0 == "ulrich" || cutValeur0 == "centralenucleaire")
				{
					// The composition and down modes are set only while the vehicle is in a
					// Replika; elsewhere the matching anomaly is reported instead.
					if (VarG.skidbladnir.IsInReplika())
					{
						skidTransP.SetMode(SkidTransMode.transCompNormal, false);
					}
					else
					{
						skidTransP.CompositeAnomaly(AnomalyString.trans);
					}
					return true;
				}
				else if (cutValeur0 == "," || cutValeur0 == ", degats reçus: " || cutValeur0 == "_EmissionColor" || cutValeur0 == "\nvirtual laws passed...OK" || cutValeur0 == "false")
				{
					if (VarG.skidbladnir.IsInReplika())
					{
						skidTransP.SetMode(SkidTransMode.ifsclassistDown, false);
					}
					else
					{
						skidTransP.CompositeAnomaly(AnomalyString.inactive);
					}
					return true;
				}
				else
				{
					// Unknown keywords print a message and return false.
					MSG.Aff("navskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return false;
				}
			}
			return false;
		}
	}
}
