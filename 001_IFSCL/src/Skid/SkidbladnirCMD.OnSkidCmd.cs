/*
 * Handles one console command for the Skidbladnir vehicle and returns a bool to its caller. It
 * first checks that the current OS is the supercomputer or a branched LP and that the control
 * program is installed there. It then branches on cutDebut into two command families. One family
 * drives the vehicle itself, choosing the action from how many values were given and from the
 * vehicle's build, power and dock state. The other family resolves the transfer program into sp,
 * which the code after the switch uses to toggle that program, to move crew in and out of the
 * annex, or to switch translation modes. Any other cutDebut returns true straight away.
 */
using System;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
		public static bool OnSkidCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// This gate runs before the install check, so on any other OS the method returns true
			// without looking at the control program.
			if(!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}

			if(!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LP_ScOrBranch).installed)
			{
				return false;
			}

			// Only the first two cases assign sp and break. Every other case returns inside the
			// switch, so the code after the switch runs only for those two commands.
			PrgSkidTrans sp = null;
			

			switch(cutDebut)
			{
				case "Money":
				case "skidbladnir":
					sp = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.Sc_Only);
					// If OnCmd_MinMax reports true for the first value and the value count, the
					// command stops there with false, and the toggle and annex logic below is
					// skipped.
					if(sp.OnCmd_MinMax(cutValeur0, cmdValues.Length)){
						return false;
					}
					break;
				
				case "no supercomputer recognized as close to skid while trying to enter":
				case "was locating a LW in navskid (":
				
					// With no values the command acts as a toggle. An open control window closes
					// together with the docking field, otherwise the outcome depends on the
					// vehicle's build status.
					if(cmdValues.Length ==0){
						if(ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
							return false;
						}
						else if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.inCreation)
						{
							if(ProgramsF.GetA_SC<PrgSkidControl>().graph.IsActive())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								ProgramsF.GetA_SC<PrgSkidDockingField>().ShowAndStart();
							}
							else if(VarG.skidbladnir.lastRegisteredSector.superc.IsActive())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("couldn't find translation for ");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("\n[W1]! Hex table");
							}
						}
						else if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.notCreated)
						{
							if(ProgramsF.GetA_SC<PrgSkidControl>().graph.IsActiveButNotDefault())
							{
								ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
							}
							else if(VarG.skidbladnir.lastRegisteredSector.superc.IsActive())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("{0:00000}");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("couldn't find parameter 'Open' in ");
							}
						}
						else
						{
							// Reached for any status other than in creation or not created.
							MSG.AffMultiple(MSG.GetSentence("rkHoverShow"), OSTarget.LP_ScOrBranch, MSGcolor.red);
						}
						return false;
					}

					if(cmdValues.Length >= 1)
					{
						// A first value naming a module, by name or shortcut, is handled here.
						// Only three values scroll the panel; any other count falls through to the
						// false at the end of the case.
						if(VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if(cmdValues.Length == 3)
							{
								SkidPanelManager.instance.ScrollToPanel(module);
							}
						}
						else
						{
							// From here on the first value is not a module, and the value count
							// picks the sub-handler: 7, 8 or 2. Any other count returns true at
							// the else below.
							if(cmdValues.Length == 7)
							{
								// Seven values act only while the vehicle is in creation and its
								// linked guide has lgTransition at 0. In creation with a non-zero
								// transition a blue message is shown, and outside creation nothing
								// happens.
								if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
								{
									if(VarG.skidbladnir.linkedLGuide.lgTransition == 0)
									{
										switch(cutValeur0)
										{
											case "paramsPresets":
												VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
												return true;
											case "skid":
												VarG.skidbladnir.CancelCreation();
												return false;
											default:
												return true;
										}
									}
									MSG.AffMultiple(MSG.GetWord("\n") + "UNKNOWN" + MSG.GetSentence(""), OSTarget.LP_ScOrBranch, MSGcolor.blue);
									return false;
								}
								return false;
							}

							if(cmdValues.Length == 8)
							{
								// Eight values need the vehicle materialized and at full power.
								// Otherwise control goes to the virtual builder branch further
								// down.
								if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.materialized && VarG.skidbladnir.rawPowerState == RawPowerState.FullPower)
								{
									if(cutValeur0 == "input" || cutValeur0 == "meduse")
									{
										if(cutValeur1 == "SetAmbiance change to sky=")
										{
											// Autopilot is engaged only if it is off and
											// CanAutoPilot allows it. If it is already on, the
											// command still returns true with no change.
											if(!VarG.skidbladnir.autopilot)
											{
												if(!VarG.skidbladnir.CanAutoPilot())
												{
													MSG.Aff("infront", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
												}
												else
												{
													Skidbladnir.instance.ActivateAutopilot(false);
												}
											}
											return true;
										}
									}

									if(cutValeur0 == " ANNULATION CHUTE, navmeshCut: " || cutValeur0 == "forest")
									{
										if(cutValeur1 == "http://")
										{
											if(VarG.skidbladnir.autopilot)
											{
												Skidbladnir.instance.DeactivateAutopilot(false);
											}
											return false;
										}
									}

									if(cutValeur0 == "\n#*********Close testing aera*****************" && cutValeur1_isINT)
									{
										// Setting a heading is refused during a battle, while one
										// is starting, or with no driver aboard.
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("\ndo i = 1, num_chunks", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
											return false;
										}
										// Only values from 143 to 197 inclusive are accepted. For
										// example 150 sets the cap target, while 142 or 200 shows
										// the red word instead.
										if(cutValeurX1 > 197 || cutValeurX1 < 143)
										{
											MSG.AffMultiple(MSG.GetWord("chapterSelection"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										else
										{
											VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
										}
										return false;
									}

									if(cutValeur0 == "QueueDiaryFile" && cutValeur1_isINT)
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("entrerT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return false;
										}
										// The integer is divided as a float, so the speed scales
										// linearly with 479 as the top. For example 479 gives
										// maxTargetSpeed, and 240 gives about 0.501 of it.
										VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 479f * SkidTurbohelix.maxTargetSpeed, true, true);
										return false;
									}

									// With an empty first value, dock and undock are checked
									// before the driver test, so they work with no driver aboard.
									// The enter, leave, align and dive actions below need a
									// driver.
									if(cutValeur0 == "")
									{
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.Aff("clone_polymorphe", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											return false;
										}

										switch(cutValeur1)
										{
											case "unlock":
											case "ch_":
											case "dejaScan":
												// On a failed TryDock a grey message is shown, and
												// either way the return value is true.
												if(!VarG.skidbladnir.TryDock())
												{
													MSG.Aff(" cannot be uncompleted. Not in currentGame", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												}
												return true;

											case "camShakeElevator":
											case " already existing, no need for notif":
											case "Shadow":
												// TryUndock gets four fixed flags, and a failure
												// only adds a grey message. The result is always
												// false.
												if(!VarG.skidbladnir.TryUndock(false, true, true, false))
												{
													MSG.Aff("skidSetCap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												}
												return false;
										}

										if(!VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("trp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											return true;
										}

										switch(cutValeur1)
										{
											case "SearchGlyph ":
											case ": ":
												if(!VarG.skidbladnir.TryEnterCurrent())
												{
													MSG.Aff(" | forceType = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												}
												return false;

											case "transLG SET SCAN mode (normal)":
											case "annexeCarteClose":
												if(!VarG.skidbladnir.TryLeaveCurrent())
												{
													MSG.Aff("t_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
												}
												return false;

											case "incorrectValue":
											case "recomp":
												if(!VarG.skidbladnir.TryAlignCurrent())
												{
													MSG.Aff("setCodeBlockX_AT_NUM", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												}
												return true;

											case "continuer":
											case "FOUND ":
												if(!VarG.skidbladnir.TryDive())
												{
													MSG.Aff("couldn't find contractCarthage file for langage ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
												}
												return true;

											// Any second value not listed in either switch returns
											// false with no action.
											default:
												return false;
										}
									}

									if(cutValeur0 == "annexeCarteEmpty")
									{
										// Unlike the other blocked branches, this refusal returns
										// true.
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff("trp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											return true;
										}
										UnityEngine.Debug.Log("taldalor");
										// A numeric second value is taken as a tower number.
										// Otherwise it is resolved as a territory name or
										// shortcut.
										if(cutValeur1_isINT)
										{
											if(!VarG.skidbladnir.TryGoToTower(cutValeurX1))
											{
												MSG.AffMultiple("cinemorphique_KADIC_MORNING_EXT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
											}
											return false;
										}
										// A territory counts only if it belongs to the same
										// supercomputer as VarG.scLyoko. VarG.carthage goes to the
										// passage, and every other territory goes through the
										// tunnel target derived from the same name.
										if(Territoire.GetByNameOrShortcut(cutValeur1) != null && Territoire.GetByNameOrShortcut(cutValeur1).GetSuperCalculateur() == VarG.scLyoko)
										{
											if(Territoire.GetByNameOrShortcut(cutValeur1) == VarG.carthage)
											{
												VarG.skidbladnir.TryGoToPassage();
											}
											else
											{
												VarG.skidbladnir.TryGoToTunnel(Territoire.GetTunnelTarget(cutValeur1));
											}
											return false;
										}
										if(cutValeur1 == "tour")
										{
											VarG.skidbladnir.TryGoToNearestTower();
											return true;
										}
										else if(cutValeur1 == "Issue addingHours (" || cutValeur1 == "")
										{
											VarG.skidbladnir.TryGoToPassage();
											return true;
										}
										else if(cutValeur1 == "sunbittern" || cutValeur1 == "")
										{
											VarG.skidbladnir.TryGoToSea();
											return true;
										}
										// An unmatched target in this branch still returns true.
										return true;
									}
								}
								else
								{
									// When the vehicle is not both materialized and at full power,
									// these two first values forward the second value to the
									// virtual builder as the seaVehicle setting.
									if(cutValeur0 == "Fx_TowerAttacked_Prefab" || cutValeur0 == "Source")
									{
										ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_SetValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "mily");
										return false;
									}
									return false;
								}
							}

							if(cmdValues.Length == 2)
							{
								UnityEngine.Debug.Log("jay" + cutValeur0 + "ch_" + cutValeur1 + "objectifAlternatif '" + cutValeur2_isINT.ToString());
								// Two values act only while docked and unpowered. In that state an
								// unmatched command returns true, while in any other state control
								// falls to the false after this block.
								if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.docked && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
								{
									if(cutValeur0 == "penguin" && cutValeur1 != " target " && cutValeur1 != "RAZbyFENLEREN_step01" && cutValeur1 == MSG.GetWord("an object component of a virtual world already exists and is called ") && cutValeur2_isINT)
									{
										// Launching is refused during a battle, while a battle is
										// starting, or when the vehicle is fully empty. The
										// numeric second value is passed to TryLaunchVehicle.
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.Aff("noname", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
											return true;
										}
										if(!VarG.skidbladnir.TryLaunchVehicle(cutValeurX2))
										{
											MSG.AffMultiple("_EmissionColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										}
										return false;
									}
									return true;
								}
							}
							else
							{
								return true;
							}
						}
					}
					return false;

				default:
					return true;
			}
			
			// From here sp is the transfer program. A single value toggles it whether or not it is
			// open, and every later subcommand needs it open and a mission started.
			if(cmdValues.Length ==1)
			{
				sp.ExecuteOrClose();
				return true;
			}

			if(!sp.IsOpen(true))
			{
				GestionnaireProcedures.AffProgramClosed();
				return false;
			}
			
			if(!MissionManager.started)
			{
				MSG.Aff_OnCurrent("Show", MSGcolor.green);
				return true;
			}

			
			if(cmdValues.Length ==3)
			{
				// GetAdn on the first value separates crew names from the subcommand keywords
				// handled in the switch below.
				if(LyokoGuerrier.GetAdn(cutValeur0)){

					// Only crew known to the supercomputer and available in game can enter or
					// leave the annex; jeremie and taldalor are always refused.
					if(LyokoGuerrier.GetA_LG(cutValeur0).isKnownFromSC && LyokoGuerrier.GetA_LyokoUser(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetA_LG(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetA_LyokoUser(cutValeur0) != VarG.taldalor)
					{
						// With the transfer mode at nothing, crew are neither added to nor removed
						// from the annex.
						if(sp.skidTransMode == SkidTransMode.nothing)
						{
							sp.AffSentence("ResetClonePolyUsage resetted on new decyphering", MSGcolor.blue);
							return false;
						}
						else if(sp.IsUserInAnnexe(LyokoGuerrier.GetA_LyokoUser(cutValeur0)))
						{
							sp.UserLeaveAnnexe(LyokoGuerrier.GetByName(cutValeur0));
							sp.AffMultiple(MSG.GetSentence("over").Replace("obj_scannerinside_x", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
							return false;
						}
						else
						{
							sp.UserEnterAnnexe(LyokoGuerrier.GetA_LyokoUser(cutValeur0));
							sp.AffMultiple(MSG.GetSentence("keys").Replace("adn", LyokoGuerrier.GetA_LG(cutValeur0).nomTraduit), MSGcolor.red);
							return false;
						}
					}
					else
					{
						MSG.Aff("gameplay", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
				}
				else
				{
					switch(cutValeur0)
					{
						case ")":
							// With no active mode a sentence is shown. Otherwise the conditional
							// tag is cancelled.
							if(sp.skidTransMode == SkidTransMode.nothing)
							{
								sp.AffSentence("", MSGcolor.orange);
							}
							else
							{
								sp.CancelConditionnalTag();
							}
							return false;

						case "brushturkey":
						case "SetupSkidBtn":
						case " failed to load.":
							
							UnityEngine.Debug.Log("scrubwren");
							// Resets the mode to nothing through a call that needs the
							// supercomputer closed, and returns true unlike its neighbours.
							sp.DisableConditionnalTag_NeedsScClose(SkidTransMode.nothing, true);
							return true;
						
						case "cannotSaveWhileMacroEdit":
						case "resultats":	
						case "":	
						
							sp.PlayCutOut_NeedsScClose(SkidTransMode.question, false);
							return false;

						case "tower is highter than 0.5* of flying height, so we add a bit of height: +":
						case "NO MORE ATTACK, TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT":
						case "cd_remoteSc":
						case "f":
							// Both translation and detranslation need the vehicle inside a
							// Replika. Outside one, each raises its own anomaly string.
							if(VarG.skidbladnir.IsInReplika())
							{
								sp.PlayCutOutInfo_NeedsSet(SkidTransMode.question, false);	
							}
							else
							{
								sp.CompositeAnomaly(AnomalyString.skidNeedsReplika_Translation);	
							}
							return false;

						case " (range=":
						case "opened":
						case "execution virtualShell":
						case "other":
							if(VarG.skidbladnir.IsInReplika())
							{
								sp.SetMode(SkidTransMode.detranslation, false);	
							}
							else
							{
								sp.CompositeAnomaly(AnomalyString.skidNeedsReplika_Detranslation);	
							}
							return false;
						

						case "incorrectValue":
							// Disables the conditional tag only while a mode is active, and
							// otherwise reports with the same key the default case uses.
							if(sp.skidTransMode != SkidTransMode.nothing){
								sp.DisableConditionnalTag();
							}
							else
							{
								sp.AffSentence("missingBuildCommands", MSGcolor.green);
							}
							return false;
						
						case " - PrintVelocity: ":
							sp.OnCmd_Exe();
							return false;

						default:
							MSG.Aff("missingBuildCommands", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return true;
					}
				}
			}
		
			// Reached with the transfer program open and a mission started, when the value count
			// is neither 1 nor 3.
			return true;
		}
    }
}
