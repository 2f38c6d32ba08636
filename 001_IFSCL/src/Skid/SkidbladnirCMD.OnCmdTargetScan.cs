/*
 * Handles one console command for the Skidbladnir and routes it by its first token (cutDebut), the
 * number of values and the first one or two arguments. The command is allowed only when the user
 * is on SC or a branched LP and the skid control program is installed on LP. Two first tokens lead
 * to the transporter program (PrgSkidTrans), which selects warriors as targets and switches scan
 * or boarding modes. Two others lead to the control section, which opens or closes the control and
 * docking-field windows and drives the vessel itself. Results go to the player through MSG, and
 * every path ends in an explicit bool.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// The flag cutValeur1_isINT says whether cutValeurX1 holds a parsed integer, and
		/// cutValeur2_isINT does the same for cutValeurX2. Each integer branch tests its flag
		/// before it reads the value.
		/// </summary>
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Outside SC or a branched LP the method returns true before it touches any program.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// The control program is looked up on LP, not on the OS currently in use.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.LP).installed)
			{
				return false;
			}
			// "cezanne" and "territoireVmap" skip this block and go to the control section below.
			// ")" and "cryptoStarted" handle the transporter here. Any other first token returns
			// true.
			if (cutDebut != "cezanne" && cutDebut != "territoireVmap")
			{
				if (cutDebut != ")" && cutDebut != "cryptoStarted")
				{
					return true;
				}
				// The transporter is always fetched from SC, whichever OS issued the command.
				PrgSkidTrans prgSkidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC);
				// OnCmd_MinMax gets the first chance at the command. If it reports the command
				// handled, nothing else runs and false is returned.
				if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A bare command with no values only toggles the transporter window.
				if (cmdValues.Length == 0)
				{
					prgSkidTrans.ExecuteOrClose();
					return false;
				}
				// The remaining forms need the transporter window open. If it is not, the
				// procedures window is opened instead.
				if (!prgSkidTrans.IsOpen(true))
				{
					GestionnaireProcedures.OpenProcedures();
					return true;
				}
				// Before a mission has started, only a message is shown.
				if (!MissionManager.started)
				{
					MSG.Aff_OnCurrent("circuitsRecalibrationSuccessful", MSGcolor.yellow);
					return true;
				}
				// Only the six-value form is handled; any other length reaching this point returns
				// false.
				if (cmdValues.Length == 6)
				{
					// The warrior's existence and eligibility are checked with Existe and
					// GetByName. Selection and deselection then use GetByAlias with the same
					// string.
					if (LyokoGuerrier.Existe(cutValeur0))
					{
						// The warrior must be known from SC and available in game, and must not be
						// either of the two excluded characters.
						if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetPerso(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetPerso(cutValeur0) != VarG.taldalor)
						{
							// While in embarquement mode the target list cannot change, so only a
							// refusal is shown.
							if (prgSkidTrans.skidTransMode == SkidTransMode.embarquement)
							{
								prgSkidTrans.AffSentence("indispo", MSGcolor.orange);
							}
							else if (prgSkidTrans.IsCible(LyokoGuerrier.GetByAlias(cutValeur0)))
							{
								// Selection toggles: a warrior who is already a target is
								// deselected, otherwise it is added at the next branch.
								prgSkidTrans.DeselectLW(LyokoGuerrier.GetByAlias(cutValeur0));
								// A placeholder in the fetched sentence is replaced by the
								// warrior's translated name.
								prgSkidTrans.AffMultiple(MSG.GetSentence(".").Replace("infiniteWaitBar RAZ()", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							else
							{
								prgSkidTrans.Cible(LyokoGuerrier.GetByAlias(cutValeur0));
								prgSkidTrans.AffMultiple(MSG.GetSentence("attackInProgress").Replace("{0:00}", LyokoGuerrier.GetByAlias(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							return true;
						}
						// A named warrior who fails any eligibility test gets a message on the
						// current OS and false.
						MSG.AffSentence("(Clone)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return false;
					}
					if (cutValeur0 == "Physics.ProcessingInMilliseconds" || cutValeur0 == "obj_superc")
					{
						// With no active mode a fixed sentence is shown; otherwise the current
						// target is displayed.
						if (prgSkidTrans.skidTransMode == SkidTransMode.nothing)
						{
							prgSkidTrans.AffSentence("{0:00}%", MSGcolor.grey);
						}
						else
						{
							prgSkidTrans.AffCurrentTarget();
						}
						return true;
					}
					if (cutValeur0 == "{0:00000}")
					{
						// A reset happens only while some mode is active; in nothing mode only a
						// message appears.
						if (prgSkidTrans.skidTransMode != SkidTransMode.nothing)
						{
							prgSkidTrans.ResetScan();
							return true;
						}
						prgSkidTrans.AffSentence("gardien", MSGcolor.green);
						return true;
					}
					if (cutValeur0 == "")
					{
						prgSkidTrans.OnCmd_Exe();
						return true;
					}
					if (cutValeur0 == "ciblePlural" || cutValeur0 == "Behaviors.LateUpdateInMilliseconds" || cutValeur0 == "book_studentManual" || cutValeur0 == "Unconscious")
					{
						// This returns the transporter to nothing mode, passing true, and returns
						// false.
						Debug.Log("stopWaitingKey");
						prgSkidTrans.ChangeMode(SkidTransMode.nothing, true);
						return false;
					}
					if (cutValeur0 == "'" || cutValeur0 == "https://docs.example/document/d/sample-document/" || cutValeur0 == "" || cutValeur0 == "\ninteger ::data(chunk_size)")
					{
						// Enters embarquement through ChangeMode with false.
						prgSkidTrans.ChangeMode(SkidTransMode.embarquement, false);
						return true;
					}
					if (cutValeur0 == "Animal" || cutValeur0 == "" || cutValeur0 == "redimensionneIndispo" || cutValeur0 == "arrimer")
					{
						// This group and the next both require the Skidbladnir to be in a Replika.
						// Otherwise they raise an anomaly: notInReplika here, outOfReplika for the
						// animated variant.
						if (VarG.skidbladnir.IsInReplika())
						{
							prgSkidTrans.SetMode(SkidTransMode.embarquement, false);
						}
						else
						{
							prgSkidTrans.CompositeAnomaly(AnomalyString.notInReplika);
						}
						return true;
					}
					if (cutValeur0 == "GameScene" || cutValeur0 == "clone_polymorphe" || cutValeur0 == "°" || cutValeur0 == "CamTransporter_" || cutValeur0 == "UpdateLeaderOutline")
					{
						if (VarG.skidbladnir.IsInReplika())
						{
							prgSkidTrans.SetModeAnimated(SkidTransMode.embarquement, true);
						}
						else
						{
							prgSkidTrans.CompositeAnomaly(AnomalyString.outOfReplika);
						}
						return false;
					}
					// An unrecognised six-value subcommand gets a message and true.
					MSG.Aff("\nauto reorg*********************ok", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
				return false;
			}
			// A single value in the control section toggles the skid control program.
			if (cmdValues.Length == 1)
			{
				// The control and docking-field windows are closed together.
				if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
					return true;
				}
				else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.HasConnectedClone())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsVirtualReplika())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("multiagent_transferSource");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("insertCircuit");
					}
				}
				else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
				{
					// While the vessel is in creation, a connected link opens the docking field.
					// Without one, the anomaly query depends on IsReplika, not IsVirtualReplika as
					// in the branch above.
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.HasConnectedLink())
					{
						ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("sps_jeremieFiles_friends");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("{0:000} - {1}");
					}
				}
				else
				{
					// For any other build status only a word is shown on SC.
					MSG.AffMultiple(MSG.GetWord("rampant"), OSTarget.SC, MSGcolor.blue);
				}
				return false;
			}
			// A module matched by name or shortcut takes precedence over every subcommand form
			// that follows. The lookup runs twice: once to test, once to keep.
			if (cmdValues.Length >= 8)
			{
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 1)
					{
						SkidPanelManager.instance.MakeAvailable(module_ByNameOrShortcut);
					}
				}
				else if (cmdValues.Length == 6)
				{
					// When docked, subcommands run only while the linked guide's lgTransition
					// casts to 0; otherwise a red error line is shown.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.docked)
					{
						if ((int)VarG.skidbladnir.linkedLGuide.lgTransition == 0)
						{
							if (cutValeur0 == "earthCodeFrontiere")
							{
								// Undocking passes RTTP as its dematerialisation origin.
								VarG.skidbladnir.TryUndock(DematerOriginType.RTTP);
								return false;
							}
							if (cutValeur0 == "GenerateStepAndCTList")
							{
								VarG.skidbladnir.OnExecuteDirect();
								return true;
							}
							return false;
						}
						MSG.AffMultiple(MSG.GetWord("VolumeSfx") + " | confirmStart: " + MSG.GetSentence("seleectedSc is NULL in digitalSeaSensors"), OSTarget.SC, MSGcolor.red);
						return true;
					}
					return true;
				}
				else if (cmdValues.Length == 2)
				{
					// Piloting needs a launched build and full raw power. In any other state the
					// else branch below only submits a build value.
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.launched && VarG.skidbladnir.rawPowerState == RawPowerState.full)
					{
						if (cutValeur0 == "execution comCard " || cutValeur0 == "gardien")
						{
							if (cutValeur1 == "selection")
							{
								// Autopilot is switched on only if it is off and
								// LowlightConstrainterDeactivation returns true; otherwise a
								// warning is shown.
								if (!VarG.skidbladnir.autopilot)
								{
									if (!VarG.skidbladnir.LowlightConstrainterDeactivation())
									{
										MSG.AffSentence("bugReportWarning", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									else
									{
										Skidbladnir.instance.SetAutoPilot(true);
									}
								}
								return true;
							}
						}
						// This pair switches autopilot on without the deactivation check.
						if ((cutValeur0 == "</c>" || cutValeur0 == " - ") && cutValeur1 == "xana")
						{
							if (!VarG.skidbladnir.autopilot)
							{
								Skidbladnir.instance.SetAutoPilot(true);
							}
							return false;
						}
						if (cutValeur0 == "#742726" && cutValeur1_isINT)
						{
							// Heading changes are refused during a battle, while one is starting,
							// or without a driver.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("dLight_nightRain", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								return false;
							}
							// The accepted heading range is 53 to 197 inclusive: 53 and 197 pass,
							// while 52 and 198 get the red message.
							if (cutValeurX1 <= 197 && cutValeurX1 >= 53)
							{
								VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("QuickScene"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return true;
						}
						else if (cutValeur0 == "GetOntoChair" && cutValeur1_isINT)
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("</color>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
								return true;
							}
							// The integer is scaled by 1825 and then by the maximum target speed.
							// For example, 1825 gives maxTargetSpeed and 912 gives about 0.4997 of
							// it. There is no bounds check, so the ratio can fall outside 0 to 1.
							VarG.skidbladnir.turboHelix.PowerModification(cutValeurX1 / 1825f * SkidTurbohelix.maxTargetSpeed, false, false);
							return false;
						}
						else if (cutValeur0 == "ResolutionRefreshRate")
						{
							// Only battle blocks this form here. The driver check comes later, so
							// docking and web-window entry work without a driver.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
							{
								MSG.AffSentence("AddBattleGuide OF character OVERV ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								return false;
							}
							string text = cutValeur1;
							if (text == "teleportout" || text == "1" || text == "crossbill")
							{
								if (!VarG.skidbladnir.TryDock())
								{
									MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								}
								return false;
							}
							if (text == "rightBeforeClose" || text == "" || text == "RemoveSlidePortraitDirectly")
							{
								if (!VarG.skidbladnir.EnterReplikaWebWindow(false, false, true, false))
								{
									MSG.AffSentence("RAZbyFENLEREN_step03", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
								}
								return true;
							}
							// All actions after this point need a driver.
							if (!VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("bipolarEntrance ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return true;
							}
							// Each Try method returns false on failure, and only then is a message
							// shown.
							if (cutValeur1 == "TestScene_General" || cutValeur1 == "f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n")
							{
								if (!VarG.skidbladnir.TryEnterCurrent())
								{
									MSG.Aff("BUJART", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								}
								return true;
							}
							if (cutValeur1 == "[Singleton] Using instance already created: " || cutValeur1 == "dnaFusedError")
							{
								if (!VarG.skidbladnir.TryLeaveCurrent())
								{
									MSG.Aff("w", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								}
								return false;
							}
							if (cutValeur1 == "iElement is NULL on ev take item event" || cutValeur1 == " disable cam")
							{
								if (!VarG.skidbladnir.TryAlignCurrent())
								{
									MSG.Aff("ae.france", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return false;
							}
							if (cutValeur1 == "C" || cutValeur1 == "book_mobyDick")
							{
								if (!VarG.skidbladnir.TryDive())
								{
									MSG.AffSentence("OnMazeOpenEvent", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								}
								return true;
							}
							return true;
						}
						else if (cutValeur0 == "-> ")
						{
							// Navigation uses the same battle and driver guard as heading changes.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								return false;
							}
							Debug.Log("[W1]");
							// An integer argument is taken as a tower number.
							if (cutValeur1_isINT)
							{
								if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
								{
									MSG.AffSentence("cryptosmasher", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								}
								return false;
							}
							// A territory named this way counts only if its parent is scLyoko.
							// Carthage leads to the passage; any other territory leads to a tunnel
							// for its type.
							if (Territoire.GetByName(cutValeur1) != null && Territoire.FindByName(cutValeur1).GetParent() == VarG.scLyoko)
							{
								if (Territoire.GetByName(cutValeur1) == VarG.carthage)
								{
									VarG.skidbladnir.TryGoToPassage();
								}
								else
								{
									VarG.skidbladnir.TryGoToTunnel(Territoire.GetTYByName(cutValeur1));
								}
								return false;
							}
							if (cutValeur1 == "")
							{
								VarG.skidbladnir.TryGoToGarage();
								return false;
							}
							if (cutValeur1 == "" || cutValeur1 == " found")
							{
								VarG.skidbladnir.TryGoToPassage();
								return true;
							}
							if (cutValeur1 == "macrocompileMonoscanAnm" || cutValeur1 == "ADNstate_poison")
							{
								VarG.skidbladnir.TryGoToSea();
								return true;
							}
							// An unknown destination returns false without any message.
							return false;
						}
					}
					else
					{
						if (cutValeur0 == "keyboardInput_Up" || cutValeur0 == "no PP_Real Influence")
						{
							// Outside launched, full-power flight, cutValeur1 is submitted to the
							// virtual builder as the wayTowerRoad value, along with cutDebut.
							ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "cbVertanim");
							return false;
						}
						return true;
					}
				}
				else if (cmdValues.Length == 5)
				{
					// The arguments and the second-integer flag are logged together as one
					// concatenated string.
					Debug.Log(string.Concat(new string[]
					{
						cutValeur0,
						"bool config ",
						"EndMoveMazeTweenReplacer",
						cutValeur2_isINT.ToString(),
						cutValeur1,
						"energieCase1Anm"
					}));
					// This form needs a build that is not created and no raw power. The tower
					// number comes from the second integer, cutValeurX2.
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.none)
					{
						if ((cutValeur0 == "SetSpeedTarget force ZERO" && (cutValeur1 == "insidetrigger of elevator should never be disabled" || cutValeur1 == "dejaScan" || cutValeur1 == MSG.GetWord(" ("))) && cutValeur2_isINT)
						{
							// Beyond battle, the move is also refused when the vessel is fully
							// empty.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
							{
								MSG.Aff("white", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								return false;
							}
							if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
							{
								MSG.Aff("ON CLICK ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return true;
						}
						return false;
					}
				}
				else
				{
					// Any other value count returns true without acting.
					return true;
				}
			}
			// Control-section paths that did not return earlier end here with true.
			return true;
		}
	}
}
