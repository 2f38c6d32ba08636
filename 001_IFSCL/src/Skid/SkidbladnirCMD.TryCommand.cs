/*
 * Routes text commands for the Skidbladnir ship to the programs and ship methods that carry them
 * out. Before it dispatches anything it checks that SC or a branched LP is in use and that
 * PrgSkidControl is installed on kode5. The outer switch on cutDebut picks one of two command
 * families: one drives the PrgSkidTrans program, the other drives the control and docking windows
 * and the ship itself. Inside each family the branch is chosen mostly by the length of cmdValues,
 * then by the argument strings. The ship is read from VarG.skidbladnir into one local, and that
 * local is read again in the three- and six-element branches.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	// Custom commands inside Skidbladnir
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Both flag parameters decide whether the matching integer may be used: cutValeurX1 is
		/// read only after cutValeur1_isINT has been tested, and cutValeurX2 only after
		/// cutValeur2_isINT. Each branch fixes its own return value, and several branches return
		/// the same value whether or not the ship call succeeded.
		/// </summary>
		public static bool TryCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
#pragma warning disable format

			// This local is read again from VarG.skidbladnir in the three- and six-element
			// branches before it is used there.
			Skidbladnir skidbladnir = VarG.skidbladnir;


			if (!ProgramsF.IsUsingScOrBranchedLp())
				return false;



			// The control program is looked up on kode5 by type, so the command is refused
			// whenever it is not installed there, even when the other conditions pass.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.kode5).installed)
				return false;

			switch (cutDebut)
			{
				case " / groundDistance ":
				case "/CARTHAGE":
					// PrgSkidTrans is also fetched from kode5, and every branch in this case works
					// on that one instance.
					PrgSkidTrans tsdade = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.kode5);
					// If OnCmd_MinMax reports the arguments as handled, the method ends here with
					// false, and none of the checks below run.
					if (tsdade.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;


					// A cmdValues with one element carries no argument, so the transfer window is
					// opened or closed and nothing else happens.
					if (cmdValues.Length == 1)
					{
						tsdade.ExecuteOrClose();
						return true;
					}

					// Every argument form below needs the window open. When it is closed the
					// procedure manager is told and true is returned.
					if (!tsdade.IsOpen(false))
					{
						GestionnaireProcedures.OnCmd_SkidTransNotOpen();
						return true;
					}

					// When a mission has started and cmdValues does not have exactly six elements,
					// the method falls through to the return of true after this block without
					// acting.
					if (!MissionManager.started)
					{
						MSG.Aff_OnCurrent("terrainSurvol", MSGcolor.red);
						return false;
					}
					else

						if (cmdValues.Length == 6)
					{
						// A warrior name wins over the keyword switch below. The warrior must be
						// known from the SC and game-available, and must not be VarG.jeremie or
						// VarG.taldalor.
						if (LyokoGuerrier.ExistsByName(cutValeur0))
						{
							if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
							{
								// In embarquement mode a warrior name only prints a message. In
								// any other mode it restores or adds that warrior's module.
								if (tsdade.skidTransMode == SkidTransMode.embarquement)
								{
									tsdade.AffSentence("/100 \nAUDIO - SFX SavedFile: ", MSGcolor.blue);
								}
								else
								{
									// DoesHaveModule chooses the call: a warrior who already has a
									// module gets RestaAMCOse, and one without gets AffAMCOse.
									if (tsdade.DoesHaveModule(LyokoGuerrier.GetByName(cutValeur0)))
									{
										tsdade.RestaAMCOse(LyokoGuerrier.GetByName(cutValeur0));
										tsdade.AffMultiple(MSG.GetSentence("try restore skidModule ").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
									}
									else
									{
										tsdade.AffAMCOse(LyokoGuerrier.GetByName(cutValeur0));
										tsdade.AffMultiple(MSG.GetSentence("aracari").Replace("", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
									}
								}
								return true;
							}
							else
							{
								// This path covers a name that exists but fails any of the four
								// warrior conditions.
								MSG.Aff("accentor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								return false;
							}
						}

						// This switch runs only when cutValeur0 does not name a warrior, because
						// every warrior-name path above returns.
						switch (cutValeur0)
						{
							case "antixanaMk2":
							case "- missingGameAlertName -":
								// Both outcomes return false: a message in nothing mode, otherwise
								// the selections are cleared.
								if (tsdade.skidTransMode == SkidTransMode.nothing)
									tsdade.AffSentence("_", MSGcolor.yellow);
								else
									tsdade.UnSelectAll();
								return false;
							case "Destroy gameEvent ":
								// This is the same test as the case above with the branches
								// swapped, and it returns true.
								if (tsdade.skidTransMode != SkidTransMode.nothing)
									tsdade.UnSelectAll();
								else
									tsdade.AffSentence("rplan", MSGcolor.blue);
								return true;
							case "vt {0} {1}\n":
								tsdade.OnCmd_Exe();

								return false;
							case "StepNum: ":
							case "action cancelled, combo other warrior cannot be found - not in battle anymore?":
							case "":
							case "Sprites/Default":

								UnityEngine.Debug.Log("[ICON_LOCPIN] ");
								// The second argument to SetMode is false here and in the first
								// Replika case, and true in the nothing case and the second
								// Replika case.
								tsdade.SetMode(SkidTransMode.embarquement, false);
								return true;
							case "terrainSurvol":
							case "GetTerritoireCarthage":
							case "[X]":
								tsdade.SetMode(SkidTransMode.nothing, true);
								return false;
							case "REACT_LwProximity":
							case "_EmissionColor":
							case " ":
							case "navskidY":
								// The two Replika keyword groups both need the ship inside
								// Replika. Outside it, each group raises its own anomaly.
								if (VarG.skidbladnir.IsInReplika())
									tsdade.SetMode(SkidTransMode.fameur, false);
								else
									tsdade.CompositeAnomaly(AnomalyString.bridge1_missing);

								return true;
							case "Behaviors.UpdateInMilliseconds":
							case "carthage":
							case "hideDIS/":
							case "gardien":
								if (VarG.skidbladnir.IsInReplika())
									tsdade.SetMode(SkidTransMode.fameur, true);
								else
									tsdade.CompositeAnomaly(AnomalyString.replikaMode_cannotBeUsed);

								return false;
						}
						// A keyword that matches no case prints a grey message and is rejected.
						MSG.Aff(">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}

					return true;

				case "GetIn_Overvehicle CALL : current Transition : ":
				case "\n":
					// A single element toggles the ship control window, and the action taken
					// depends on the ship's build status.
					if (cmdValues.Length == 1)
					{
						// Closing the control window also closes the docking field window.
						if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
							return true;
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
						{
							// In created status both windows open when the graph allows a start.
							// Otherwise the anomaly query depends on whether the last registered
							// sector's superc is Replika.
							if(ProgramsF.GetA_SC<PrgSkidControl>().graph.CanStart())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								ProgramsF.GetA_SC<PrgSkidDockingField>().Execute();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_Interpolation");
								
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("combo");
							}
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							// During inCreation only the docking field is toggled. The control
							// window is not opened here.
							if(ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeStartAfterDock())
							{
								ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.WasLoading())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("carthageNeedsToBeCreatedBefore");

							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("incorrectValue");
							}
						}
						else
						{
							// Any other status only shows a message, and the result is still true.
							MSG.AffMultiple(MSG.GetWord("navskidS"), OSTarget.kode5, MSGcolor.blue);
						}
						return true;
					}




					// A first argument naming a module ends here with false; with two words the
					// module is selected first.
					if (cmdValues.Length >= 2)
					{
						if (skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
						{
							if (cmdValues.Length == 2)
								SkidPanelManager.instance.TrySelectModule(skidbladnir.GetModule_ByNameOrShortcut(cutValeur0));

							return false;
						}


					}
					else
						return false;



					// Four elements act only on a created ship whose linked guide uses the instant
					// transition. Any other transition prints a red message and returns false.
					if (cmdValues.Length == 4)
					{
						
						if (skidbladnir.GetStatus() == VirtualBuildStatus.created)
							switch (skidbladnir.linkedLGuide.lgTransition)
							{
								case LGTransitionMethod.instant:
									switch (cutValeur0)
									{
										case "inventory":
											skidbladnir.Dematerialize(DematerOriginType.MANUAL);
											return false;
										case "-":
											skidbladnir.DoOverallCheckup();
											return true;
										// An unknown first argument is accepted with true and does
										// nothing.
										default:
											return true;
									}
								default:
									MSG.AffMultiple(MSG.GetWord("aelita") + "Mountain" + MSG.GetSentence("[X]"), OSTarget.kode5, MSGcolor.red);
									return false;
							}
						else
						{
							return false;
						}
					}

					if (cmdValues.Length == 3)
					{
						skidbladnir = VarG.skidbladnir;
						// Every three-element action in this block needs a created ship with
						// rawPowerState NotPowered. If either test fails, control goes to the
						// elevator/laptop test below, so that test never sees a ship that is both
						// created and unpowered.
						if (skidbladnir.GetStatus() == VirtualBuildStatus.created && skidbladnir.rawPowerState == RawPowerState.NotPowered)
						{
							if (cutValeur0 == "EnableClickToContinue" || cutValeur0 == "towerfield")
							{
								if (cutValeur1 == "undefined")
								{
									// On autopilot nothing starts, but the branch still returns
									// true.
									if (!skidbladnir.autopilot)
									{
										if (!skidbladnir.PrepareBeforeSession_NoClick())
										{
											MSG.Aff("6", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
										}
										else
										{
											Skidbladnir.instance.StartManualSession(false);
										}
									}
									return true;
								}
							}
							if (cutValeur0 == "\n............................................................\n" || cutValeur0 == "cbVertanimOff")
							{
								if (cutValeur1 == "cannotStartSessionWarning")
								{
									// This branch returns false whether or not it redefines the
									// power state.
									if (skidbladnir.autopilot)
										Skidbladnir.instance.RedefinePowerState(true);

									return false;
								}
							}
							// The single & evaluates both operands, but the branch is entered only
							// when cutValeur1 parsed as an integer.
							if (cutValeur0 == "found empty value in " & cutValeur1_isINT)
							{
								if (skidbladnir.linkedLGuide.battleProfile.inBattle || skidbladnir.startingBattle || !skidbladnir.IsThereDriver())
								{
									MSG.Aff("^#(.+)$", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return true;
								}
								// Only -166 to 56 inclusive is accepted. For example, 60 shows the
								// green message and leaves the cap unchanged, while -100 calls
								// SetCapTarget(-100, false).
								if (cutValeurX1 > 56 || cutValeurX1 < -166)
								{
									MSG.AffMultiple(MSG.GetSentence("ConfirmLoc - accelerated="), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								else
								{
									skidbladnir.SetCapTarget(cutValeurX1, false);
								}
								return true;
							}
							if (cutValeur0 == "blocNeedsMission" & cutValeur1_isINT)
							{
								if (skidbladnir.linkedLGuide.battleProfile.inBattle || skidbladnir.startingBattle || !skidbladnir.IsThereDriver())
								{
									MSG.Aff("powergrid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									return false;
								}
								// The integer is divided as a float by 1300 and scaled by
								// maxTargetSpeed, so 650 requests half of maxTargetSpeed and 1300
								// the full value. No range check is made here.
								skidbladnir.turboHelix.TrySetChargingNoExecGravi(cutValeurX1 / 1300f * SkidTurbohelix.maxTargetSpeed, true, false);
								return true;
							}
							if (cutValeur0 == ":")
							{
								// Docking and undocking are checked only against battle state. The
								// driver check applies only to the default branch further down.
								if (skidbladnir.linkedLGuide.battleProfile.inBattle || skidbladnir.startingBattle)
								{
									MSG.Aff("thick-knee", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								switch (cutValeur1)
								{
									case "dinbar":
									case "FOUND ":
									case "EndAnimVirt Step 3/3 OK":
										// The result stays false whether docking succeeds or
										// fails. The message only reports a failure.
										if (!skidbladnir.TryDock())
										{
											MSG.Aff("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return false;
									case "procedure":
									case "RealWorldCanvas.instance is null":
									case "skidUndockingFailing":
										if (!skidbladnir.TryUndock(false, true, false, false))
										{
											MSG.Aff("megatank", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return true;
									default:
										if (!skidbladnir.IsThereDriver())
										{
											MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
											return true;
										}
										// The same cutValeur1 is matched again here. A value with
										// no case returns false.
										switch (cutValeur1)
										{
											case "missingBuildCodes":
											case "manta_noire":
												if (!skidbladnir.TryEnterCurrent())
												{
													MSG.Aff("/", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
												}
												return false;
											case "block":
											case "tarentule":
												if (!skidbladnir.TryLeaveCurrent())
												{
													MSG.Aff("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
												}
												return true;
											case "skidbladnir":
											case "Install through remote installed program in SC on ":
												if (!skidbladnir.TryAlignCurrent())
												{
													MSG.Aff("moveToTunnel_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
												}
												return true;
											case "#A15019":
											case "":
												if (!skidbladnir.TrySolidifyCurrent())
												{
													MSG.Aff("voiceLangage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												}
												return false;
										}
										return false;
								}
							}
							if (cutValeur0 == "undefined")
							{
								// This guard has the same three conditions as the cap and
								// turbohelix branches.
								if (skidbladnir.linkedLGuide.battleProfile.inBattle || skidbladnir.startingBattle || !skidbladnir.IsThereDriver())
								{
									MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								else
								{
									Debug.Log("night");
									if (cutValeur1_isINT)
									{
										// A numeric second argument is treated as flan
										// coordinates, and the method returns true even when the
										// move fails.
										if (!skidbladnir.TryGoToFlanCoordinates(cutValeurX1))
										{
											MSG.Aff("Mdemater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										}
										return true;
									}
									else
									{
										if (Territoire.GetByName(cutValeur1) != null)
										{
											// Only territories in VarG.scLyoko are handled here. A
											// territory found in another sector falls through to
											// the keyword switch below.
											if (Territoire.GetByName(cutValeur1).GetSector() == VarG.scLyoko)
											{
												// Carthage goes through TryGoToPassage and any other
												// Lyoko territory through TryGoToTunnel. Both paths
												// return false.
												if (Territoire.GetByName(cutValeur1) == VarG.carthage)
												{
													skidbladnir.TryGoToPassage();
												}
												else
												{
													skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
												}
												return false;
											}
										}

										switch (cutValeur1)
										{
											case "sector":
												skidbladnir.TryCreateFromSector();
												return true;


											case ": ":
											case "OnBehaviourPlay EVALUATE (currentStatic = ":
												skidbladnir.TryGoToPassage();
												return true;
											case "blocTransporteur":
											case "cameras":
												skidbladnir.TryGoToSea();
												return false;
										}
									}
								}
								// A second argument that matches no case returns false.
								return false;

							}
							return false;

						}
						else if (cutValeur0 == "elevator" || cutValeur0 == "laptop")
						{
							// The virtual builder window receives the raw cutDebut and cutValeur1,
							// so the builder reads the command itself.
							PrgVirtualBuilder prgVB = ProgramsF.GetA_SC<PrgVirtualBuilder>();
							prgVB.OpenWin(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "showLangageSelection");
							return false;
						}
						// Any other first argument in this state is accepted with true and does
						// nothing.
						return true;
					}
					if (cmdValues.Length == 6)
					{
						UnityEngine.Debug.Log("energie recue pour " + cutValeur2_isINT +
							cutValeur1 + "SUBS");
						skidbladnir = VarG.skidbladnir;
						// Six elements act only on a ship that is launched and Powered. In any
						// other state the branch returns false.
						if (skidbladnir.GetStatus() == VirtualBuildStatus.launched && skidbladnir.rawPowerState == RawPowerState.Powered)
						{
							// The tower move also needs cutValeur2_isINT. For any first argument
							// other than multiagent_idle, the string part of this test passes.
							if ((cutValeur0 != "multiagent_idle" || (cutValeur1 != "capRotationTarget : " && cutValeur1 != "DeviceType" && cutValeur1 == MSG.GetWord("LOC START: "))) & cutValeur2_isINT)
							{

								// Besides battle state, a fully empty ship also blocks the move,
								// with a grey message.
								if (skidbladnir.linkedLGuide.battleProfile.inBattle || skidbladnir.startingBattle || skidbladnir.IsFullyEmpty())
								{
									MSG.Aff("tower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
								// The tower index comes from cutValeurX2, and the result is true
								// whether or not the move succeeds.
								if (!skidbladnir.TryGoToTower(cutValeurX2))
								{
									MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return true;
							}
							return false;

						}
						else
						{

							return false;
						}
					}
					// Element counts not handled above, such as five, leave the switch and return
					// false. So does any cutDebut with no matching case.
					break;
			}
#pragma warning restore format
			return false;
		}
	}
}
