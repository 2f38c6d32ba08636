/*
 * Routes a console command aimed at the Skidbladnir vehicle. It first checks the computer context
 * and that the skid control program is installed for the replika target, then branches on the
 * command head. One branch goes to the crew-transfer program: after the switch, the code checks
 * the argument count, whether the window is open and whether a mission has started, then selects
 * crew or changes transfer mode. The other branch toggles the control and docking windows when
 * there are no arguments. With longer argument lists it addresses a named module, runs vehicle
 * actions, or sets autopilot, heading, speed, docking and navigation targets.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using LyokoAPI;
using PathCreation;
using UnityEngine;

namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// cmdValues.Length works as the argument count that picks each sub-branch (0, 1, 4, 5 or
		/// 7). cutValeur0 and cutValeur1 are the first two arguments, and cutValeur1_isINT with
		/// cutValeurX1 give the parsed integer form of the second one.
		/// </summary>
		public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			OSTarget conditionOs = OSTarget.REPLIKA;
			// If this context check fails, the method returns true before any program lookup.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Without an installed skid control program on the replika target, every command stops
			// here with false.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(conditionOs).installed)
			{
				return false;
			}
			// Only the first case assigns prgSkidTrans, and every other case returns inside the
			// switch, so the code after the switch always has it set.
			PrgSkidTrans prgSkidTrans;
			switch (cutDebut)
			{
			case "Description":
			case "cryptoCompleted":
				prgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(conditionOs);
				// If OnCmd_MinMax reports true, the command ends with false; otherwise control
				// falls out of the switch into the transfer-program checks.
				if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				break;
			case "*******************************************\n":
			case "B":
				// With no arguments the command toggles windows. If the control window is open, it
				// closes the control window normally and the docking field with force, so both
				// disappear together.
				if (cmdValues.Length == 0)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(force: false);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(force: true);
						return false;
					}
					// When the status is enRouteOff and the graph is open, the control program
					// executes or closes and the docking field opens. Otherwise an anomaly query
					// is chosen by whether the last registered sector's supercomputer is Replika.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.enRouteOff)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsOpen())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().OpenWin();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("opened");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("track name found ");
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					{
						// The inCreation status mirrors the branch above, but here the docking
						// field is the program that executes or closes.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsShown())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsUnconscious())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SetupFirstAttack - time_tillAttack_day: ");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("visuelUHD_in");
						}
					}
					else
					{
						// Any other build status only shows a red message.
						MSG.AffMultiple(MSG.GetWord(""), OSTarget.REPLIKA, MSGcolor.red);
					}
					return false;
				}
				// Four or more values reach here. With a known module, lengths other than 4 fall
				// through to the final true. Without a module, only lengths 4 and 7 are handled.
				if (cmdValues.Length >= 4)
				{
					if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
					{
						SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
						if (cmdValues.Length == 4)
						{
							// Only exactly four values open the lifter panel for the module found.
							SkidPanelManager.instance.SetupLifter(module_ByNameOrShortcut);
						}
					}
					else
					{
						if (cmdValues.Length == 4)
						{
							// Vehicle actions with four values need the enRouteOn status; in any
							// other status the command returns true and nothing happens.
							if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus.enRouteOn)
							{
								return true;
							}
							// A nonzero lgTransition on the linked guide blocks these actions. The
							// message goes to the ORDINATEUR target, not to replika.
							if (VarG.skidbladnir.linkedLGuide.lgTransition != 0)
							{
								MSG.AffMultiple(MSG.GetWord("<color=") + "EmbarquementCadre_Fill" + MSG.GetSentence("cannot start OnTowerOut because DotPair of "), OSTarget.ORDINATEUR, MSGcolor.blue);
								return false;
							}
							// An unmatched first argument returns false without doing anything.
							switch (cutValeur0)
							{
							case "crbTXT_idle":
								VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
								return false;
							case "ae.id":
								VarG.skidbladnir.DoOverallCheckup();
								return false;
							default:
								return false;
							}
						}
						if (cmdValues.Length == 7)
						{
							// Seven values act on the vehicle only when it is materialized and
							// ready to receive power. Otherwise control skips to the
							// virtual-builder forward further down.
							if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.materialized && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
							{
								// Autopilot engages only if it is off and CanEngageAutoPilot
								// allows it. The method returns true whether or not it engaged.
								if ((cutValeur0 == "FULL SCREEN TO FALSE" || cutValeur0 == "") && cutValeur1 == "taldalor")
								{
									if (!VarG.skidbladnir.autopilot)
									{
										if (VarG.skidbladnir.CanEngageAutoPilot())
										{
											Skidbladnir.instance.SetAutoPilot(value: true);
										}
										else
										{
											MSG.AffMultiple("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
									}
									return true;
								}
								// Disengaging is a no-op when autopilot is already off, and it
								// always returns false.
								if ((cutValeur0 == "" || cutValeur0 == "NOTFOUND") && cutValeur1 == " | duration = ")
								{
									if (VarG.skidbladnir.autopilot)
									{
										Skidbladnir.instance.SetAutoPilot(value: false);
									}
									return false;
								}
								// A heading change is refused during battle, while a battle is
								// starting, or with no driver.
								if (cutValeur0 == "crd" & cutValeur1_isINT)
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff(" | _fadeType = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										return true;
									}
									// The accepted heading range is -188 to 1 inclusive. For
									// example, -188 is applied, while -189 or 2 only show the grey
									// message.
									if (cutValeurX1 < -188 || cutValeurX1 > 1)
									{
										MSG.AffMultiple(MSG.GetWord("change detected"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									else
									{
										VarG.skidbladnir.SetHeading(cutValeurX1, true);
									}
									return false;
								}
								if (cutValeur0 == "krabe" & cutValeur1_isINT)
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("ultrascan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										return true;
									}
									// The integer maps linearly onto turbo speed: 253 gives
									// maxTargetSpeed and 126 gives about 0.498 of it. This line
									// does not clamp the value, so larger or negative inputs pass
									// through as they are.
									VarG.skidbladnir.turboHelix.SetSpeedTarget((float)cutValeurX1 / 253f * SkidTurbohelix.maxTargetSpeed, inWord: false, macro: true);
									return true;
								}
								// Docking and undocking are checked before the driver test, so
								// they work without a driver. The movements after that need one.
								if (cutValeur0 == "LyokoGuerriers CancelAllMoves")
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
									{
										MSG.Aff("[^\\u0009\\u000A\\u000D\\u0020-\\u007E]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										return true;
									}
									switch (cutValeur1)
									{
									case " ":
									case "diffvirt":
									case "tvPresentationBigSubject":
										if (!VarG.skidbladnir.TryDock())
										{
											MSG.Aff("onOutsideLocation ! ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return false;
									case "sector":
									case "Open":
									case "ParticleSystem.Update":
										if (!VarG.skidbladnir.TryUndock(true, true, true, false))
										{
											MSG.Aff("Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
										}
										return true;
									}
									// Entering, leaving, aligning and diving are refused with a
									// green message when no driver is present.
									if (!VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("VolumeMusicGroup_Crisis", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										return false;
									}
									switch (cutValeur1)
									{
									case "cannot find DiaryFile":
									case "LOC_Room":
										if (!VarG.skidbladnir.TryEnterCurrent())
										{
											MSG.Aff("Fx_EnterHub_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										}
										return false;
									case "_BaseColor":
									case "init sprite data":
										if (!VarG.skidbladnir.TryLeaveCurrent())
										{
											MSG.Aff("http://maker.example/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
										}
										return false;
									case "fpsZoneCircuitsPanel":
									case "sectorIsMutating":
										if (!VarG.skidbladnir.TryAlignCurrent())
										{
											MSG.Aff("replikaMonsterSpot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										}
										return false;
									case "":
									case "other":
										if (!VarG.skidbladnir.TryDive())
										{
											MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return true;
									// An unrecognised second argument returns true without any
									// action.
									default:
										return true;
									}
								}
								// Navigation happens only when the first argument is empty. Any
								// other unmatched first argument returns true.
								if (cutValeur0 != "")
								{
									return true;
								}
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("CTALK_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red_whitebook);
									return false;
								}
								Debug.Log("new lastHoveredObject = ");
								// An integer second argument is taken as a tower number.
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
									{
										MSG.AffMultiple("deactivated", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return false;
								}
								// A territory name counts only if it belongs to VarG.scLyoko.
								// Carthage leads to the passage, and every other territory leads
								// to the tunnel with its identification number.
								if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetSupercomputer() == VarG.scLyoko)
								{
									if (Territoire.GetByName(cutValeur1) == VarG.carthage)
									{
										VarG.skidbladnir.TryGoToPassage();
									}
									else
									{
										VarG.skidbladnir.TryGoToTunnel(Territoire.GetIdentificationNumber(cutValeur1));
									}
									return false;
								}
								// Fixed destination names are handled last. An unmatched name
								// falls through to false with no movement.
								switch (cutValeur1)
								{
								case "obj_":
									VarG.skidbladnir.TryGoToGarage();
									break;
								case "subsystem.<mark=#4683BC20>on</mark>":
								case "Textures/Dissolve/Vertical":
									VarG.skidbladnir.TryGoToPassage();
									break;
								case "":
								case "tultrascan":
									VarG.skidbladnir.TryGoToSea();
									break;
								}
								return false;
							}
							// This line is reached when the vehicle is not materialized and ready.
							// These first arguments forward the second argument to the virtual
							// builder as a Skidbladnir command.
							if (cutValeur0 == "" || cutValeur0 == "honeybird")
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCommandCoded(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "");
								return true;
							}
							return false;
						}
					}
				}
				// Lengths between 4 and 7 that no branch above handled end here with true.
				return true;
			default:
				return true;
			}
			// On the transfer path, a single value toggles the transfer window.
			if (cmdValues.Length == 1)
			{
				prgSkidTrans.ExecuteOrClose();
				return true;
			}
			// Longer commands need the transfer window already open; otherwise the
			// procedure-required notice is shown.
			if (!prgSkidTrans.IsOpen(false))
			{
				GestionnaireProcedures.AffProcedureRequired();
				return false;
			}
			// Before a mission has started, transfer commands only print a message and return
			// true.
			if (!MissionManager.started)
			{
				MSG.Aff_OnCurrent("LookingAtGameObjectPosition", MSGcolor.purple);
				return true;
			}
			// Only exactly five values are acted on; every other length returns true at the end.
			if (cmdValues.Length == 5)
			{
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// A crew member is selectable only when known from the supercomputer and
					// available in game. Jeremie and Taldalor are always excluded.
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
					{
						// Toggling crew selection is refused in embarquement mode. Otherwise a
						// selected member is unselected, or an unselected one is selected by Lyoko
						// index, with the translated name put into the message.
						if (prgSkidTrans.skidTransMode == SkidTransMode.embarquement)
						{
							prgSkidTrans.AffSentence("_OverallShadowColor", MSGcolor.blue);
						}
						else if (prgSkidTrans.IsLwSelected(LyokoGuerrier.GetByName(cutValeur0)))
						{
							prgSkidTrans.UnSelectLw(LyokoGuerrier.GetByName(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence("BZR ").Replace("rosefinch", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						else
						{
							prgSkidTrans.SelectLw(LyokoGuerrier.GetLyokoIndex(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence("s.encrypt").Replace("sol non trouvé pour la virt par crd de ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
						}
						return false;
					}
					// This is reached when a crew member name is known but fails the selectability
					// test.
					MSG.Aff("Cannot find MeshRenderer for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return false;
				}
				switch (cutValeur0)
				{
				case "scstat":
				case "[X]":
					// Clears the whole selection, or only reports a message when no transfer mode
					// is active.
					if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
					{
						prgSkidTrans.AffSentence("subsystem.<mark=#4683BC20>off</mark>", MSGcolor.grey);
					}
					else
					{
						prgSkidTrans.UnSelectAll();
					}
					return true;
				case "\n":
					// Cancels the current transfer mode, or reports a message if there is none to
					// cancel.
					if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
					{
						prgSkidTrans.AffSentence("manta", MSGcolor.green);
					}
					else
					{
						prgSkidTrans.CancelTransMode();
					}
					return false;
				case "dnaIssueRevirtFrontNeeded":
					prgSkidTrans.OnCmd_Exe();
					return false;
				case "TOUR_Etape0":
				case "CRDLOC_Extract SET TO ":
				case "STT_Ov_":
				case "":
					Debug.Log("");
					// Resets the mode to nothing, forcing the opposite stairs.
					prgSkidTrans.SetTransMode(SkidTransMode.nothing, forceOppositeStairs: true);
					return false;
				case "backUpVehicle":
				case "10":
					prgSkidTrans.SwitchTransMode(SkidTransMode.translation, forceClose: false);
					return false;
				case "PhoneIdle":
				case "(Clone)":
				case "obj_buffer":
				case "woodpecker":
					// Debarquement starts only when the vehicle is inside Replika; elsewhere the
					// neutralize anomaly is shown.
					if (VarG.skidbladnir.IsInReplika())
					{
						prgSkidTrans.StartTransMode(SkidTransMode.debarquement, false);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.neutralize);
					}
					return false;
				case "Open virtualShell | listID= ":
				case "trans_tableauJaugeAnim":
				case "noMonsterAvailableInRandomization!":
				case "none":
				case "OnTriggerExit ":
					// Starting enteringCrg has the same condition of being inside Replika;
					// elsewhere the chargement anomaly is shown.
					if (VarG.skidbladnir.IsInReplika())
					{
						prgSkidTrans.StartTransMode(SkidTransMode.enteringCrg, true);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.chargement);
					}
					return false;
				default:
					// An unknown keyword shows a red message and returns false.
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
			}
			return true;
		}
	}
}
