/*
 * Routes a typed console command for the Skidbladnir, chosen first by the leading word cutDebut.
 * One group of leading words is handled entirely inside its case: with no further values it opens,
 * closes or queries the control windows, and with more values it picks a module, a piloting action
 * or a navigation target. The other group works on the remote computer's PrgSkidTrans program and,
 * unless that program consumes the command, falls through to a shared tail that toggles the
 * program or selects warriors and transport modes. Most paths show a message through MSG when an
 * action is refused or fails.
 */
namespace IFSCL.Skid
{
	using Programs;
	using RealWorld;
	using UnityEngine;
	using VirtualWorld;

	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// cmdValues.Length is what most branches test. cutValeur0 and cutValeur1 are compared as
		/// words, and cutValeurX1 is read only after cutValeur1_isINT is checked. cutValeur2_isINT
		/// and cutValeurX2 are used only by the transfer branch.
		/// </summary>
		public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both gates run before the switch, so any leading word returns false while the
			// supercomputer (or a branched lp) is not in use or Skid Control is not installed.
			if(!ProgramsF.IsUsingScOrBranchedLp()) { return false; }
			//if skid control isn't installed
			if(!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.supercomputer).installed) { return false;}
			PrgSkidTrans prg;
			// prg stays unassigned in the first group, which always returns inside its case; only
			// the second group breaks out to the shared tail below the switch.
			switch (cutDebut)
			{
				case " ":
				case "10":
					// if is skid control
					if (cmdValues.Length == 0)
					{
						// When the control window is already open, one command closes it together
						// with the docking field.
						if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
							return true;
						}
						else
						{
							// Once the ship is created, an open graph toggles both windows. A
							// closed graph instead sends an anomaly query, whose text depends on
							// whether the last registered sector's superc is connected.
							if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
							{
								if(ProgramsF.GetA_SC<PrgSkidControl>().graph.IsOpen())
								{
									ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
									ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
								}
								else
								{
									if (VarG.skidbladnir.lastRegisteredSector.superc.IsConnected())
									{
										ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("KnockOutSequence.instance not found");
									}
									else
									{
										ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("buildParametersSaved");
									}
								}
							}
							else
							{ 
								// In the notCreated state only the docking field is toggled. Any
								// status other than created or notCreated ends in the red message
								// below.
								if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.notCreated)
								{
									if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsOpen())
									{
										ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
									}
									else
									{
										if (VarG.skidbladnir.lastRegisteredSector.superc.IsConnected())
										{
											ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_Saturation");
										}
										else
										{
											ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
										}
									}
								}
								else
								{
									MSG.Aff(MSG.GetWord("_DissolveInverseTwo"), OSTarget.supercomputer, MSGcolor.red);
								}
							}
							return true;
						}
					}
					// With one or three arguments, control falls through to the final return true
					// and nothing happens.
					if (cmdValues.Length >= 4 || cmdValues.Length == 2)
					{
						// A value that names a module or its shortcut takes priority over every
						// other form. It is acted on only with exactly eight values; any other
						// count reaches the final return true with no effect.
						if(VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
							if(cmdValues.Length == 8)
							{
								SkidPanelManager.instance.OnClicModule(module);
							}
						}
						else
						{
							// Seven values act only while the ship is inDestruction. During a
							// guide transition a red message goes to the remote computer instead.
							if (cmdValues.Length == 7)
							{
								if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
								{
									if (VarG.skidbladnir.linkedLGuide.lgTransition == LgTransition.none)
									{
										switch (cutValeur0)
										{
											case "bounds":
												VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
												return false;
											case " -</size>\n":
												VarG.skidbladnir.DoOverallCheckup();
												return true;
											default:
												return true;
										}
									}
									MSG.AffMultiple(MSG.GetName("kingfisher") + "\n" + MSG.GetSentence("incorrectValue"), OSTarget.remoteComputer, MSGcolor.red);
									return true;
								}
								return true;
							}
							// Two values drive the piloting commands below, but only while the
							// build is waitingLoading and drawing power. Otherwise the word is
							// checked against the builder forms further down.
							if (cmdValues.Length == 2)
							{
								if(((VirtualBuild)VarG.skidbladnir).GetStatus() == VirtualBuildStatus.waitingLoading && VarG.skidbladnir.rawPowerState == RawPowerState.ConsumingPower)
								{
									// Under autopilot nothing happens. Otherwise a failed fly-mode
									// attempt prints a message, and success hands control to the
									// player.
									if ((cutValeur0 == "</color>" || cutValeur0 == "") && (cutValeur1 == ""))
									{
										if (!VarG.skidbladnir.autopilot)
										{
											if (!VarG.skidbladnir.TryActivateFlyMode())
											{
												MSG.AffSentence("towerPod_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											}
											else
											{
												Skidbladnir.instance.SetControlledByPlayer(true);
											}
										}
										return true;
									}
									// This form sets autopilot only when it is off, and returns
									// false either way.
									if ((cutValeur0 == "thick-knee" || cutValeur0 == "Assets/Scenes/LOC_Scanners.unity") && cutValeur1 == "calledLevels ADD (currentLevel - 1) : ")
									{
										if (!VarG.skidbladnir.autopilot)
										{
											Skidbladnir.instance.SetAutoPilot(true);
										}
										return false;
									}
									if (cutValeur0 == "textUpdate error: btnArray undefined " && cutValeur1_isINT)
									{
										// The roll setting is refused during a battle, while one
										// is starting, or with no driver aboard.
										if(VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
										{
											MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											return false;
										}
										// Accepted values run from -151 to 171 inclusive. For
										// example, 90 is passed on as a roll percentage, while 172
										// or -152 only shows a message.
										if (cutValeurX1 > 171 || cutValeurX1 < -151)
										{
											MSG.AffMultiple(MSG.GetWord("query_Skid_InteractWithMiniMap"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										else
										{
											VarG.skidbladnir.SetTurboTh_RollAnglePercentage(cutValeurX1, false);
										}
										return false;
									}
									if (cutValeur0 == " - " && cutValeur1_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle|| !VarG.skidbladnir.IsThereDriver())
										{
											MSG.AffMultiple(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											return true;
										}
										// Dividing by 700f is float division, so small values are
										// not truncated to zero. For example, 350 requests half of
										// SkidTurbohelix.maxTargetSpeed, and a negative value
										// gives a negative power; no range check is made here.
										VarG.skidbladnir.turboHelix.SetPowerOfGyro(cutValeurX1 / 700f * SkidTurbohelix.maxTargetSpeed, false, false);
										return true;
									}

									// Only battle state is checked first, so the dock and eject
									// words work without a driver. Every other word needs one
									// (checked in the default branch).
									if (cutValeur0 == "---")
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
										{
											MSG.AffMultiple("query_Skid_GarageDock", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return true;
										}
										switch (cutValeur1)
										{
											case "erreurCoord":
											case "Ch":
											case "navskidS":
												if (VarG.skidbladnir.TryDock() == false) { MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
												return false;
											case "buildcode":
											case "s5":
											case "error on trying to check condition for pupitreEvent ":
												if (!VarG.skidbladnir.TryEject(false, false, true, false)) { MSG.AffMultiple("https://userreporting.cloud.unity3d.com", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
												return false;
											default:
												// Each current action reports failure through its
												// own message; unknown words return false silently.
												if (VarG.skidbladnir.IsThereDriver() == false) { MSG.AffMultiple("voidDbl2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return true; }
												switch (cutValeur1)
												{
													case " - ":
													case ") et divisés par DEF =  ":
														if (!VarG.skidbladnir.TryEnterCurrent()) { MSG.AffMultiple("LOC_ScannersDamaged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
														return true;
													case " most likely because skidbladnir isn't there anymore":
													case " ":
														if (!VarG.skidbladnir.TryLeaveCurrent()) { MSG.AffMultiple("jeremie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
														return true;
													case "territoire":
													case "Setcam_ClippingDistance ":
														if (!VarG.skidbladnir.TryAlignCurrent()) { MSG.Aff("tultrascan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
														return true;
													case "IsFullScreen":
													case "</color>\n":
														if (!VarG.skidbladnir.TryStabilizeCurrent()) { MSG.Aff("replikamountain2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
														return false;
													default:
														return false;
												}
										}
									}
									// Travel is blocked in battle, while one is starting, or
									// without a driver. An integer value is taken as a tower
									// number.
									if (cutValeur0 == "manta")
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsThereDriver() == false)
										{
											MSG.Aff("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											return false;
										}
										Debug.Log("isHub");
										if (cutValeur1_isINT)
										{
											if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
											{
												MSG.AffSentence("agrandImpo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											return true;
										}
										else
										{
											// A non-integer value is first resolved as a territory
											// of the supercomputer's Lyoko model. Carthage routes
											// to the passage and every other such territory to a
											// tunnel; anything else falls to the keyword switch.
											if (Territoire.GetLw(cutValeur1) != null && Territoire.GetLw(cutValeur1).GetModele() == VarG.scLyoko)
											{
												if (Territoire.GetLw(cutValeur1) == VarG.carthage) { VarG.skidbladnir.TryGoToPassage(); }
												else { VarG.skidbladnir.TryGoToTunnel(Territoire.GetLw(cutValeur1)); }
												return false;
											}
											else
											{
												switch (cutValeur1)
												{
													case " - ":
														VarG.skidbladnir.TryGoToGarage();
														return false;
													case "_RampBlueIdx":
													case "normal_fem":
														VarG.skidbladnir.TryGoToPassage();
														return true;
													case "(P2) Issue on CombatSceneTurnStep1 ":
													case "ƶ":
														VarG.skidbladnir.TryGoToHub();
														return false;
													default:
														return true;
												}
											}
										}
									}
									Debug.Log(cutValeur0 + "Display Tooltip " + "g " + cutValeur2_isINT.ToString());
									// Transfer needs an integer third value, which becomes the
									// target passed to TryTransferTo. It is refused during battle
									// or while the ship is fully empty.
									if ((cutValeur0 == "validating " && cutValeur1 != "red" && cutValeur1 != "skidbladnir" && cutValeur1 == MSG.GetWord("_template")) && cutValeur2_isINT)
									{
										if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
										{
											MSG.AffMultiple("VolumeMusicGroup_Crisis", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											return true;
										}
										if (!VarG.skidbladnir.TryTransferTo(cutValeurX2))
										{
											MSG.AffSentence("gameOver_lostLw", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										}
										return false;
									}
									// In the powered waiting state, a word matching none of the
									// forms above returns true with no action.
									return true;
								}
								// Outside that state, these two words forward the command to the
								// virtual builder, passing cutDebut and the second value as the
								// road value.
								if (cutValeur0 == "_" || cutValeur0 == "NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT")
								{
									ProgramsF.GetA_SC<PrgVirtualBuilder>().ConnectToManu(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "");
									return true;
								}
								return false;
							}
							else { return false; }
						}
					}
					return true;

				// These leading words work on the remote computer's transport program.
				// OnCmd_MinMax gets the first chance at the command, and only if it declines does
				// control reach the shared tail.
				case "DoLookAtComplete called but target is Null  - check mixamoRig":
				case "avocetbill":
					prg = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.remoteComputer);
					if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					break;

				default :return false;
			}
			// The shared tail checks in order: a bare command toggles the program, a closed
			// program opens the tower configuration instead, and nothing proceeds before the
			// mission has started.
			if (cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }
			if (!prg.IsOpen(true)) { GestionnaireProcedures.OpenTowerConfigSkidbladnir(); return true; }
			if (!MissionManager.started) { MSG.Aff_OnCurrent(")", MSGcolor.grey); return false; }
			// Two values either name a warrior to toggle in the selection or choose a selection or
			// mode action.
			if (cmdValues.Length == 2)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// A warrior can be selected only if known from the supercomputer, available in
					// this game, and neither jeremie nor taldalor. Selection needs a mode set
					// first.
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
					{
						if (prg.skidTransMode == SkidTransMode.nothing)
						{
							prg.AffSentence("[X]", MSGcolor.green);
						}
						else if (prg.IsLwSelected(LyokoGuerrier.GetByName(cutValeur0)))
						{
							prg.UnselectLw(LyokoGuerrier.GetByName(cutValeur0));
							prg.AffMultiple(MSG.GetSentence(" | Transition=").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						else
						{
							prg.SelectLw(LyokoGuerrier.GetByName(cutValeur0));
							prg.AffMultiple(MSG.GetSentence("CallOpen_PorteCoulissante - isSousTerrain:").Replace(" left, that just been paralyzed by scyphozoa and is alone with it, we stop the battle", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						return false;
					}
					MSG.Aff("shutdown", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
				// Clearing or selecting everyone needs a transport mode; without one only a hint
				// is shown.
				if (cutValeur0 == "TargetCRD" || cutValeur0 == "")
				{
					if (prg.skidTransMode == SkidTransMode.nothing)
					{
						prg.AffSentence("xana_spectreAnmLoop", MSGcolor.blue);
					}
					else
					{
						prg.UnselectAll();
					}
					return false;
				}
				if (cutValeur0 == "StoryConstantList_DB")
				{
					if (prg.skidTransMode != SkidTransMode.nothing)
					{
						prg.SelectAll();
					}
					else
					{
						prg.AffSentence(" = <color=white>", MSGcolor.grey);
					}
					return false;
				}
				if (cutValeur0 == "Hide PopCard: ")
				{
					prg.OnCmd_Exe();
					return false;
				}
				// Boarding and landing modes are set with different second arguments to SetMode;
				// the first returns true and the second false.
				if (cutValeur0 == "inhibitorObj" || cutValeur0 == "InteractiveElement OnClickOverridden" || cutValeur0 == " " || cutValeur0 == "]")
				{
					Debug.Log("Monoscan / OnScanComplete TOWER UNIV_ID ");
					prg.SetMode(SkidTransMode.embarquement, true);
					return true;
				}
				if (cutValeur0 == "lgPerdu" || cutValeur0 == "" || cutValeur0 == "marie-stuart" || cutValeur0 == "/")
				{
					prg.SetMode(SkidTransMode.debarquement, false);
					return false;
				}
				// Transfer and translation modes are allowed only while the ship is in a Replika;
				// elsewhere the matching anomaly is raised instead.
				if (cutValeur0 == "" || cutValeur0 == "fileJeremie_appear" || cutValeur0 == "auto" || cutValeur0 == "isIndispoFactoryScanners")
				{
					if (VarG.skidbladnir.IsInReplika())
					{
						prg.SetMode(SkidTransMode.transfert, false);
					}
					else
					{
						prg.CompositeAnomaly(AnomalyString.transfertOutsideReplika);
					}
					return false;
				}
				if (cutValeur0 == "Mouse ScrollWheel" || cutValeur0 == "carthageSensors3d_ResolveMaze" || cutValeur0 == "/" || cutValeur0 == "adnYellowAnim" || cutValeur0 == "")
				{
					if (VarG.skidbladnir.IsInReplika())
					{
						prg.SetMode(SkidTransMode.translation, true);
					}
					else
					{
						prg.CompositeAnomaly(AnomalyString.translationOutsideReplika);
					}
					return false;
				}
				// Any other two-value word ends here with a yellow message.
				MSG.Aff("TODO 46X", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}
			// Counts above two reach here after passing the gates and return true without acting.
			return true;
		}
	}
}
