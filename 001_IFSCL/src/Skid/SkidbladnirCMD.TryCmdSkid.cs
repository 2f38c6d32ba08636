/*
 * Routes one parsed console command to the Skidbladnir programs and to the vessel itself,
 * returning a boolean chosen separately in each branch. Two gates come first: the player must be
 * on the super-calculator or a branched laptop, and the skid control program must be installed on
 * the system laptop. The command head then selects a path. One pair of heads goes to the transfer
 * program and continues into the selection grammar after the switch. A second pair drives the skid
 * control, the docking field and the vessel, and every other head returns false.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using TMPro;
using IFSCL.Skid;

namespace IFSCL.Skid
{
public partial class SkidbladnirCMD
{
	#region PUPITRE FUNCTIONS_____________ ___________________

	/// <summary>
	/// cutValeur0 and cutValeur1 are the first and second arguments after the head, and cutValeurX1
	/// is the integer form of the second argument when cutValeur1_isINT is set. A cmdValues length
	/// of 1 means the head was typed with no argument.
	/// </summary>
	public static bool TryCmd_Skid(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
	{
		// Both gates return false before any program or vessel state is touched.
		if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }

		if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SystemLaptop).installed) { return false; }

		// Only the first case group assigns this variable, and it is also the only group that
		// breaks out of the switch, so the grammar below always has it set.
		PrgSkidTrans a;
		switch (cutDebut)
		{
			case ("langage "):
			case ("s.submittedBuildCod: "):
				a = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SuperCalculator);
				// The transfer program gets the first chance at the command; only when
				// OnCmd_MinMax declines does control reach the grammar below.
				if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
				break;

			case ("vcam_FPS"):
			case ("\n<color=red>"):
				// With no argument this head acts by vessel state: it closes the open control
				// windows, or it advances destruction or creation.
				if (cmdValues.Length == 1)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false)) //close co at the same time
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return true;
					}

					Skidbladnir _SK = VarG.skidbladnir;
					if (_SK.GetStatus() == VirtualBuildStatus.inDestruction)
					{
						// Destruction needs a powered graph. Without one, an anomaly query is
						// raised whose argument depends on whether the last registered sector's
						// super-calculator is rebooting.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsPowered())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().Cancel();
						}
						else
						{
							if (_SK.lastRegisteredSector.superc.IsRebooting()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
							else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SfxRealworld");
						}
					}
					else if (_SK.GetStatus() == VirtualBuildStatus.inCreation)
					{
						// Creation hands over to the docking field only once the graph is ready;
						// otherwise it raises the same kind of anomaly query.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady()) ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						else
						{
							if (_SK.lastRegisteredSector.superc.IsRebooting()) ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("keyboardInput_Left");
							else ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
						}
					}
					else MSG.Aff(MSG.GetWord("DisplayActionContainer"), OSTarget.SuperCalculator, MSGcolor.blue);
					return true;
				}

				//module grammar
				if (cmdValues.Length >= 2)
				{
					// A module name or shortcut takes precedence over every other argument
					// grammar. The panel opens only when the command has exactly eight values, and
					// false is returned either way.
					if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
					{
						SkidModule c = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
						if (cmdValues.Length == 8)
						{
							SkidPanelManager.instance.OpenModulePanel(c);
						}
						return false;
					}

					switch (cmdValues.Length)
					{
						case (1):
							if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built)
							{
								if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransition.nothing)
								{
									switch (cutValeur0)
									{
										case ("."):
											VarG.skidbladnir.Dematerialize(DematerOriginType.RTTP);
											return false;
										case ("OFFLINE"):
											VarG.skidbladnir.DoOverallCheckup();
											return false;
										default:
											return true;
									}
								}
								MSG.AffMultiple(MSG.GetWord("Elevator_boxTrapClose") + "cannot find REF " + MSG.GetSentence("' blocked by latestPriority '"), OSTarget.SystemLaptop, MSGcolor.blue);
								return true;
							}
							return false;

						case (2):
							// Most two-value commands work only while the vessel is in destruction
							// with the logOnDest power state. Outside that state only the builder
							// submission below is tried.
							if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.logOnDest)
							{
								if ((cutValeur0 == "decryptDejaStart" || cutValeur0 == "ok") && cutValeur1 == "PupitreDynamique")
								{
									// Without autopilot, stabilization is tried: success frees the
									// arms with false, and failure shows a green message. With
									// autopilot nothing happens, but true is still returned.
									if (!VarG.skidbladnir.autopilot) { if (!VarG.skidbladnir.OnOldCmd_Stabilize()) MSG.Aff("The argument must not be in surrogate pair range.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); else Skidbladnir.instance.OnOldCmd_FreeArms(false); }
									return true;
								}
								if ((cutValeur0 == "_DissolveDistance" || cutValeur0 == "_MainTex") && cutValeur1 == "localisateurCRD is NULL")
								{
									// The arms are freed with true only while autopilot is on.
									if (VarG.skidbladnir.autopilot) { Skidbladnir.instance.OnOldCmd_FreeArms(true); }
									return false;
								}
								if (cutValeur0 == "Engine.OverheadInMilliseconds" && cutValeur1_isINT)
								{
									// The vessel must not be in battle or starting a battle, and a
									// driver must be present.
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("modelManager.mainAxis.mat= ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										return true;
									}
									// Only -14 to -11 inclusive is accepted. For example, -12 sets
									// the cap target, while -15 or -10 shows the yellow message
									// and changes nothing.
									if (cutValeurX1 < -14 || cutValeurX1 > -11)
									{
										MSG.Aff(MSG.GetWord("thumbnail.savepic"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
									else { VarG.skidbladnir.SetCapTarget(cutValeurX1, false); }
									return true;
								}
								if (cutValeur0 == "LookingAt" && cutValeur1_isINT)
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("undefined", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										return true;
									}
									// The integer is scaled against 719: 719 gives maxTargetSpeed
									// and 360 gives about half of it. The float cast matters,
									// because integer division would make 360/719 equal 0.
									VarG.skidbladnir.turboHelix.OnGesture_Sustain(cutValeurX1 / (float)719 * SkidTurbohelix.maxTargetSpeed, false, false);
									return true;
								}
								if (cutValeur0 == "Monitor.Platform.Version")
								{
									// This guard has no driver check, so docking and undocking
									// work without a driver; the default branch below adds that
									// check.
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
									{
										MSG.Aff("nethack", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
										return true;
									}

									switch (cutValeur1)
									{
										case ("piclet"):
										case ("_Origin"):
										case ("table"):
											if (!VarG.skidbladnir.TryDock())
											{
												MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
											}
											return false;
										case ("carthage"):
										case ("/"):
										case ("remoteaccess"):
											if (!VarG.skidbladnir.UnDock(false, false, false, false))
											{
												MSG.Aff("sps_jeremieFiles_aelitaXjeremie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											}
											return true;
										default:
											if (!VarG.skidbladnir.IsThereDriver())
											{
												MSG.Aff("yumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
												return true;
											}
											// The same argument is matched again to pick the
											// driver-only actions.
											switch (cutValeur1)
											{
												case ("SetVirtCRD_secteurTour: sectorName= "):
												case ("exe"):
													if (!VarG.skidbladnir.TryEnterCurrent())
													{
														MSG.Aff("split", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
													}
													return false;
												case ("F2"):
												case ("_Fps"):
													if (!VarG.skidbladnir.TryLeaveCurrent())
													{
														MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
													}
													return true;
												case (""):
												case ("no"):
													if (!VarG.skidbladnir.TryAlignCurrent())
													{
														MSG.Aff("_GreenShiftY", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
													}
													return true;
												case ("[X]"):
												case ("agenda_timeMarker_Instance"):
													if (!VarG.skidbladnir.TryDive())
													{
														MSG.Aff("desaffichageMenu ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
													}
													return false;
												default:
													return false;
											}
									}
								}
								if (cutValeur0 == "fr")
								{
									// This is the same battle and driver guard as above, but it
									// returns false.
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff(" fallback to EN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
										return false;
									}
									UnityEngine.Debug.Log("procedure");
									// An integer argument is read as a tower number; otherwise a
									// territory name is tried, then the fixed keywords.
									if (cutValeur1_isINT)
									{
										if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
										{
											MSG.AffSentence("timeline", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return false;
									}
									// The territory must lie in the scLyoko sector. Carthage is
									// reached through the passage, and any other territory through
									// a tunnel.
									if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1)._GetSector() == VarG.scLyoko)
									{
										if (Territoire.GetByName(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
											return false;
										}

										VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
										return false;
									}
									switch (cutValeur1)
									{
										case ("(P3) Issue on CombatSceneTurnStep1 "):
											VarG.skidbladnir.TryGoToGarage();
											return true;
										case ("noTime"):
										case ("gnateater"):
											VarG.skidbladnir.TryGoToPassage();
											return false;
										case ("waitingForHyperscanInfoTransfer"):
										case ("eout"):
											VarG.skidbladnir.OnCancelOldCmd_Custom();
											return true;
										default:
											return false;
									}
								}
								return true;
							}
							// This check runs whatever the destruction state is, and it submits
							// the argument to the virtual builder as a sea-vehicle value.
							if (cutValeur0 == "TransLG_scan" || cutValeur0 == "retrieveData")
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "SKID cmdLength 4 : cutValeur0= ");
								return false;
							}
							return true;

						default:
							return true;
					}
				}
				return false;

			default:
				return false;
		}

		//below, grammar starts
		if (cmdValues.Length == 1)
		{
			// The head alone opens or closes the transfer program.
			a.ExecuteOrClose();
			return false;
		}

		// Arguments require the transfer window to be open; otherwise the procedure manager is
		// checked and true is returned.
		if (!a.IsOpen(false))
		{
			GestionnaireProcedures.Check();
			return true;
		}

		// Selection is refused until the mission has started.
		if (!MissionManager.started)
		{
			MSG.Aff_OnCurrent("", MSGcolor.white);
			return false;
		}

		switch (cmdValues.Length)
		{
			case (2):
				if (LyokoGuerrier.Exists(cutValeur0))
				{
					// A crew member must be known from the super-calculator and available in the
					// game. jeremie and taldalor are never selectable. All of these failures end at
					// the orange message below.
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						if (LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable())
						{
							if (LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
							{
								// Crew selection needs a transfer mode to be chosen first. After
								// that, the same name toggles the member between selected and
								// unselected.
								if (a.skidTransMode == SkidTransMode.nothing)
								{
									a.AffSentence("reset", MSGcolor.white);
								}
								else if (a.IsSelected(LyokoGuerrier.GetByName(cutValeur0)))
								{
									a.UnSelect(LyokoGuerrier.GetByName(cutValeur0));
									// Replace puts the member's translated name into the localized
									// sentence.
									a.AffMultiple(MSG.GetSentence("CLOSE INTERACTIVE ELEMENT ").Replace("overvRef.sizeDelta.x ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
								}
								else
								{
									a.Select(LyokoGuerrier.GetByName(cutValeur0));
									a.AffMultiple(MSG.GetSentence("\nChemical Memory Saving Configuration enabled").Replace("playMusic: ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
								}
								return false;
							}
						}
					}
					MSG.Aff("meduse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return true;
				}
				else
				{
					switch (cutValeur0)
					{
						case ("_HDRColor"): //jump X
						case ("Sequences/ShopSequence"):
						case ("backward"):
						case ("no implementation of UpdateTimersFast for "):
							// Translation mode needs the vessel to be in a Replika; otherwise the
							// anomaly reports that there is no Replika to transmit from.
							if(VarG.skidbladnir.IsInReplika())
							{
								a.SetMode(SkidTransMode.translation,false);
							}
							else
							{
								a.CompositeAnomaly(AnomalyString.noReplikaToTransmitToLg);
							}
							return true;
						case ("______"):
						case (""):
						case ("error on closing for reboot window "):
						case ("HealthScan/"):
							if(VarG.skidbladnir.IsInReplika())
							{
								// Detranslation has the same Replika requirement, with an anomaly
								// for having nothing to receive.
								a.SetMode(SkidTransMode.detranslation,false);
							}
							else
							{
								a.CompositeAnomaly(AnomalyString.noReplikaToReceive);
							}
							return false;
						case ("aucuneTourForDecrypt") :
							// Select-all is refused until a transfer mode has been chosen.
							if(a.skidTransMode == SkidTransMode.nothing)
							{
								a.AffSentence("journalf",MSGcolor.orange);
							}
							else
							{
								a.SelectAll();
							}
							return false;
						case ("UpdateContextualInfo"):
							a.OnCmd_Exe();
							return true;
						case ("</color>]"):
						case ("SatTransitionEspace"):
						case ("brilliant"):
						case ("Elevator_boxTrapOpen"):
							UnityEngine.Debug.Log("Laptop.pos.loc = ");
							// Embarkation mode, like the reboot mode below, is set with the flag
							// true and has no Replika check.
							a.SetMode(SkidTransMode.embarquement,true);
							return false;
						case ("\n"):
						case ("MC::"):
						case ("incorrectValue"):
						case ("meduse"):
							a.SetMode(SkidTransMode.reboot,true);
							return true;
						case ("recapPanelsVisible"): //multisection type b
						case ("white_1"):
							// Unselect-all follows the same rule and needs a mode first.
							if(a.skidTransMode ==SkidTransMode.nothing)
							{
								a.AffSentence("undefined",MSGcolor.purple);
							}
							else
							{
								a.UnSelectAll();
							}
							return false;
						default:
							// An unrecognized argument shows a purple message and returns false.
							MSG.Aff("{0:0000}.{1:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return false;

					}
				}

			// Command lengths other than two end here with false once the window is open and the
			// mission has started.
			default:
				return false;
		}
	}
	#endregion
}
}
