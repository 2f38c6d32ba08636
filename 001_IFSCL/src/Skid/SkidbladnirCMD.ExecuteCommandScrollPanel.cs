/*
 * Dispatches one parsed console command either to the Skidbladnir vessel controls or to the
 * Linux-side transfer program, depending on the command word in cutDebut. Two gates run first: the
 * supercomputer-or-branched-laptop check, then whether the Skid control program is installed on
 * Windows. Two command words route to the transfer program, two others to the vessel controls, and
 * any other word returns false. Within each route, the number of tokens in cmdValues picks the
 * branch, and results or refusals are shown through MSG or the program's own output.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Only cmdValues.Length is read from the token array. cutValeur0 and cutValeur1 are the
		/// argument words. cutValeurX1 and cutValeurX2 are the integer forms of the first and
		/// second values, and they are used only where the matching _isINT flag is checked.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both gates return false without printing anything, so a command typed outside the
			// required console context, or without the installed program, gets no message from
			// this method.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.rwWindows).installed)
			{
				return false;
			}
			string text;
			// The words "_BaseColor" and "diaryaelita" skip this whole block and go to the
			// transfer-program handling after it. The two words tested next are the only other
			// accepted words; anything else returns false at once.
			if (!(cutDebut == "_BaseColor") && !(cutDebut == "diaryaelita"))
			{
				if (!(cutDebut == "this.link.GetTerritoire() ") && !(cutDebut == "(not always an issue: couldn't find recastGraphReplika update for lyokoguide "))
				{
					return false;
				}
				// With no arguments, the command acts as a toggle. An open control window is
				// closed together with the docking field window, and true is returned. Otherwise
				// the vessel status decides what to open or which anomaly to report, and the
				// method returns false.
				if (cmdValues.Length == 0)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return true;
					}
					// Example: the vessel is created and the graph is ready, so the control
					// program runs ExecuteOrClose and the docking field opens. If the graph is not
					// ready, the anomaly key depends on whether the last registered sector's
					// supercomputer is accessible.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().OpenWin();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsAccessible())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_Interpolation");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("PupitrePC");
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
					{
						// When the vessel is not created and the graph is ready, only the docking
						// field is executed or closed. Otherwise the anomaly key depends on
						// whether the last registered sector's supercomputer is a Replika.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("block");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Grounded");
						}
					}
					else
					{
						// Any other status shows a red unavailability sentence on the Linux
						// console, not on the console in use.
						MSG.AffMultiple(MSG.GetSentence("isIndispo"), OSTarget.rwLinux, MSGcolor.red);
					}
					return false;
				}
				// With four or more tokens, a module name or shortcut in cutValeur0 that is found
				// takes precedence over every count-specific branch below. With such a name and
				// four tokens, none of the build handling runs, and the method falls through to
				// return true.
				if (cmdValues.Length >= 4)
				{
					if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
					{
						SkidModule panelFromCMD = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
						// Scrolling happens only when the count is exactly 5.
						if (cmdValues.Length == 5)
						{
							SkidPanelManager.instance.ScrollToPanel(panelFromCMD);
						}
					}
					else if (cmdValues.Length == 4)
					{
						// With exactly four tokens and no matching module, only the created build
						// status goes on; every other status returns false.
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created)
						{
							// A nonzero lgTransition on the linked guide blocks these commands,
							// prints a red message on Windows and returns true.
							if (VarG.skidbladnir.linkedLGuide.lgTransition != 0)
							{
								MSG.AffMultiple(MSG.GetSentence("[NAME]") + " TeleportInsideRealPlace: " + MSG.GetSentence(" set TiredStatus from FENLEREN"), OSTarget.rwWindows, MSGcolor.red);
								return true;
							}
							// cutValeur0 chooses how the vessel is devirtualised: one value calls
							// Devirtualiser with the RTTP origin, and another forces
							// devirtualisation. Any other value does nothing but still returns
							// true.
							text = cutValeur0;
							if (text != null)
							{
								if (text == "RAZbyFENLEREN_step01")
								{
									VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
									return true;
								}
								if (text == "Game Over sequence - offerRestart")
								{
									VarG.skidbladnir.ForceDevirtualisation();
									return true;
								}
							}
							return true;
						}
						return false;
					}
					else if (cmdValues.Length == 4)
					{
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.virtualized && VarG.skidbladnir.rawPowerState == RawPowerState.fullPower)
						{
							if ((cutValeur0 == "saint-joseph" || cutValeur0 == "_OverallShadowColor") && cutValeur1 == "//")
							{
								if (!VarG.skidbladnir.autopilot)
								{
									if (VarG.skidbladnir.CanEngageAutopilot())
									{
										Skidbladnir.instance.EngageAutoPilot(true);
									}
									else
									{
										MSG.Aff("maze", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
								}
								return true;
							}
							if ((cutValeur0 == "ideogrammes_idle" || cutValeur0 == "") && cutValeur1 == "ready")
							{
								if (VarG.skidbladnir.autopilot)
								{
									Skidbladnir.instance.SetAutoPilot(false);
								}
								return true;
							}
							if (cutValeur0 == "close" && cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("magent", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
								if (cutValeurX1 <= -77 && cutValeurX1 >= -187)
								{
									VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
									return false;
								}
								MSG.AffMultiple(MSG.GetWord("directive"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow_2);
								return false;
							}
							if (cutValeur0 == " " && cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("<color=#ECDA73>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1202f * SkidTurbohelix.maxTargetSpeed, true, true);
								return false;
							}
							if (cutValeur0 == "")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								text = cutValeur1;
								if (text != null)
								{
									if (text == "hermitage" || text == "down" || text == "9")
									{
										if (!VarG.skidbladnir.TryDock())
										{
											MSG.Aff("S3", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
										}
										return false;
									}
									if (text == "blocConfusion" || text == "RAZbyFENLEREN_step05" || text == "blocWaitExchangeDNA")
									{
										if (!VarG.skidbladnir.TryUndock(false, false, false, false))
										{
											MSG.Aff("dnaAnalysisOk", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										}
										return false;
									}
								}
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff(" not yet supported", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								}
								if (cutValeur1 != null)
								{
									if (cutValeur1 == "accentor" || cutValeur1 == "superscanFinish")
									{
										if (!VarG.skidbladnir.TryEnterCurrent())
										{
											MSG.Aff("hasLW", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey_blue);
										}
										return false;
									}
									if (cutValeur1 == "smallcaps" || cutValeur1 == "")
									{
										if (!VarG.skidbladnir.TryLeaveCurrent())
										{
											MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return false;
									}
									if (cutValeur1 == "" || cutValeur1 == " is needed in the scene, so '")
									{
										if (!VarG.skidbladnir.TryAlignCurrent())
										{
											MSG.Aff("boobook", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return false;
									}
									if (cutValeur1 == "crake" || cutValeur1 == "skidHull")
									{
										if (!VarG.skidbladnir.TryStabilize())
										{
											MSG.Aff("Wait for intro cutscene to play", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow_2);
										}
										return false;
									}
								}
								return true;
							}
							if (cutValeur0 == "none")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey_blue);
									return true;
								}
								Debug.Log("</color> | ");
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToSector(cutValeurX1))
									{
										MSG.Aff("berrypecker", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
									}
									return false;
								}
								if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetSupercalculateur() == VarG.scLyoko)
								{
									if (Territoire.GetByNameOrShortcut(cutValeur1) == VarG.carthage)
									{
										VarG.skidbladnir.TryGoToPassage();
									}
									else
									{
										VarG.skidbladnir.TryGoToTunnel(Territoire.FindByName(cutValeur1));
									}
									return false;
								}
								text = cutValeur1;
								if (text != null)
								{
									if (text == "redimensionneIndispo")
									{
										VarG.skidbladnir.TryGoToGarage();
										return true;
									}
									if (!(text == "incorrectValue") && !(text == "elevatorLocked"))
									{
										if (text == "ruby" || text == "  thisCGindex:")
										{
											VarG.skidbladnir.TryGoToCenter();
											return true;
										}
									}
									else
									{
										VarG.skidbladnir.TryGoToPassage();
										return false;
									}
								}
								return true;
							}
							return true;
						}
						if (cutValeur0 == " Possessed in " || cutValeur0 == "tlsSidePortrait")
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Build(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "<color=red>");
							return false;
						}
						return true;
					}
					else if (cmdValues.Length == 8)
					{
						// The log line is written for every eight-token command in this branch,
						// before the status check. After it, only a vessel that is not created and
						// is on low power goes on.
						Debug.Log("MasterCodeResult_FAIL" + cutValeur0 + "  " + cutValeur1 + "  " + cutValeur2_isINT.ToString() + "*******************************\n");
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.lowPower)
						{
							// A sector jump needs cutValeur0 to be "adn", cutValeur1 to equal the
							// localized word, and the second value to parse as an integer.
							// Anything else returns true with no action.
							if (cutValeur0 == "adn" && cutValeur1 != "scName complex" && cutValeur1 != "Username" && cutValeur1 == MSG.GetWord("Anm_CallUnixFsn") && cutValeur2_isINT)
							{
								// A battle in progress, a battle starting, or a fully empty vessel
								// prints a yellow refusal and returns true.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
								{
									MSG.Aff("leafbird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return true;
								}
								// cutValeurX2, not cutValeurX1, is the target sector here. A
								// failed jump prints a blue sentence, and false is returned either
								// way.
								if (!VarG.skidbladnir.TryGoToSector(cutValeurX2))
								{
									MSG.AffSentence("confirmed Attack on ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return false;
							}
							return true;
						}
					}
				}
				// Every four-or-more-token case that was not handled above ends here with true.
				return true;
			}
			// The transfer program is fetched from the Linux OS. OnCmd_MinMax gets the first
			// chance to handle cutValeur0 together with the token count, and if it handles them,
			// nothing else runs.
			PrgSkidTrans byOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.rwLinux);
			if (byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// With no arguments, the program is opened or closed through ExecuteOrClose.
			if (cmdValues.Length == 0)
			{
				byOS.ExecuteOrClose();
				return true;
			}
			// All later subcommands need the window to be open and a mission to be started. A
			// closed window shows the program-closed notice and returns false; no mission shows a
			// green message and returns true.
			if (!byOS.IsOpen(false))
			{
				GestionnaireProcedures.AffProgramClosed();
				return false;
			}
			if (!MissionManager.started)
			{
				MSG.Aff_OnCurrent(" ", MSGcolor.green);
				return true;
			}
			// Only eight-token commands act in this branch; every other count drops to the final
			// return false without any message.
			if (cmdValues.Length == 8)
			{
				// A character must exist, be known from the supercomputer, be available in the
				// game, and be neither VarG.jeremie nor VarG.taldalor. Otherwise it falls through to
				// the single orange refusal.
				if (LyokoGuerrier.ExistsByName(cutValeur0))
				{
					if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						if (LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable())
						{
							if (LyokoGuerrier.GetByNameOrAlias(cutValeur0) != VarG.jeremie)
							{
								if (LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
								{
									// In embarkation mode, changes to the selection are refused
									// with a green sentence. Otherwise the named character is
									// toggled: a selected one is deselected with a blue message,
									// and an unselected one is selected with a red message. Each
									// message is built by replacing a placeholder with the
									// character's translated name.
									if (byOS.skidTransMode == SkidTransMode.embarquement)
									{
										byOS.AffSentence("OnPlayerExit ", MSGcolor.green);
									}
									else if (byOS.IsLwSelected(LyokoGuerrier.GetByNameOrAlias(cutValeur0)))
									{
										byOS.DeselectLw(LyokoGuerrier.FindByName(cutValeur0));
										byOS.AffMultiple(MSG.GetSentence("LookingAtGameObjectPosition").Replace("save submits ", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.blue);
									}
									else
									{
										byOS.SelectLw(LyokoGuerrier.GetByName(cutValeur0));
										byOS.AffMultiple(MSG.GetSentence("carthage").Replace("NOTFOUND", LyokoGuerrier.GetByNameOrAlias(cutValeur0).nomTraduit), MSGcolor.red);
									}
									return false;
								}
							}
						}
					}
					MSG.Aff("nethack", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return false;
				}
				// Toggling the lock is refused during embarkation mode; in any other mode it flips
				// through ToggleLock, and the method returns true.
				if (cutValeur0 == "scStatus_On" || cutValeur0 == "SetCameraType ")
				{
					if (byOS.skidTransMode == SkidTransMode.embarquement)
					{
						byOS.AffSentence("unlock", MSGcolor.yellow_2);
					}
					else
					{
						byOS.ToggleLock();
					}
					return true;
				}
				// A transfer starts only outside embarkation mode; in embarkation mode a purple
				// sentence is shown instead.
				if (cutValeur0 == "expose")
				{
					if (byOS.skidTransMode != SkidTransMode.embarquement)
					{
						byOS.StartTransfer();
					}
					else
					{
						byOS.AffSentence("weka", MSGcolor.purple);
					}
					return false;
				}
				if (cutValeur0 == "decreaseCalculationPower")
				{
					byOS.OnCmd_Exe();
					return false;
				}
				// These words set embarkation mode directly, with false as the second argument,
				// after a debug log; no Replika check is made.
				if (cutValeur0 == "overboard" || cutValeur0 == "" || cutValeur0 == "listeAttaquants: " || cutValeur0 == "bridge")
				{
					UnityEngine.Debug.Log(".********************************************SAVING*************************************************\nconfig OK\n Ending GestionnaireProcedures\nOpening New Window\n____Done");
					byOS.SetMode(SkidTransMode.embarquement, false);
					return false;
				}
				// These words request detranslation mode instead of setting it, again with false
				// and with no Replika check.
				if (cutValeur0 == "chemicplant" || cutValeur0 == "Open" || cutValeur0 == "Wait for charactersSpawning" || cutValeur0 == "_")
				{
					byOS.RequestMode(SkidTransMode.detranslation, false);
					return false;
				}
				// Detranslation is set with true only while the vessel is in a Replika. Outside
				// one, the notInReplika anomaly is reported, and true is returned.
				if (cutValeur0 == "" || cutValeur0 == "OnLoop, checking door " || cutValeur0 == "</mark>" || cutValeur0 == "wrentit")
				{
					if (VarG.skidbladnir.IsInReplika())
					{
						byOS.SetMode(SkidTransMode.detranslation, true);
					}
					else
					{
						byOS.CompositeAnomaly(AnomalyString.notInReplika);
					}
					return true;
				}
				// This works like the previous check, but it requests the mode instead of setting
				// it and reports the outsideReplika anomaly; it returns false.
				if (cutValeur0 == "violet" || cutValeur0 == " doors hasbeenCalled set to FALSE" || cutValeur0 == "[X]" || cutValeur0 == "hopperStateAppear" || cutValeur0 == "$")
				{
					if (VarG.skidbladnir.IsInReplika())
					{
						byOS.RequestMode(SkidTransMode.detranslation, true);
					}
					else
					{
						byOS.CompositeAnomaly(AnomalyString.outsideReplika);
					}
					return false;
				}
				// An eight-token command with an unrecognised word gets a green message on the OS
				// in use and returns true.
				MSG.Aff("targetNotSpecified", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return true;
			}
			return false;
		}
	}
}
