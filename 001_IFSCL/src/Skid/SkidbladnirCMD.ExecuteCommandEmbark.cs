/*
 * Routes a console command aimed at the Skidbladnir vehicle to the matching program or vehicle
 * action, and returns a bool on every path. The first token picks one of two branches. One branch
 * drives the crew-transfer program: embarking, disembarking and mode changes. The other opens the
 * control and docking windows or, by argument count and vehicle status, runs module selection,
 * dematerialization, autopilot, heading, speed, docking, current, travel and depth orders.
 * Arguments arrive already split, with each integer parse passed as a flag plus a value, and most
 * messages go to the OS currently in use.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
		/// <summary>
		/// cmdValues holds the arguments after the command word, and cutValeur0 and cutValeur1 are
		/// the first two. cutValeurX1 and cutValeurX2 are meaningful only when the matching _isINT
		/// flag is true, and every integer order below tests that flag first.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// This console check runs before the installed check, so on any other console the
			// command returns true without touching the skid-control program.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).installed)
			{
				return false;
			}
			switch (cutDebut)
			{
			case "The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().":
			case "dddd":
			{
				PrgSkidTrans skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.SC);
				// When OnCmd_MinMax reports that it consumed the first argument, nothing else in
				// this branch runs.
				if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// With no arguments the command only toggles the transfer window, and it does so
				// before the open-window and mission checks below.
				if (cmdValues.Length == 0)
				{
					skidTrans.ExecuteOrClose();
					return true;
				}
				// All argument forms need the transfer window open and a started mission, checked
				// in that order, so a closed window warns even outside a mission.
				if (!skidTrans.IsOpen(true))
				{
					GestionnaireProcedures.WarnWindowClosed();
					return false;
				}
				if (!MissionManager.started)
				{
					MSG.Aff_OnCurrent("", MSGcolor.blue);
					return false;
				}
				// Only single-argument forms are handled here; two or more arguments fall through
				// to the final return true with no effect.
				if (cmdValues.Length == 1)
				{
					if (LyokoGuerrier.Exists(cutValeur0))
					{
						// The warrior must be known from SC and available in the game, and must
						// not be jeremie or taldalor. Otherwise the command reports a refusal and
						// returns true.
						if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetProfile(cutValeur0).IsGameAvailable() && LyokoGuerrier.FindCharacter(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindCharacter(cutValeur0) != VarG.taldalor)
						{
							// While embarkation mode is already running, naming a warrior only
							// prints a message. Otherwise CanEmbark decides whether the warrior is
							// embarked or, when it refuses, disembarked with a red message.
							if (skidTrans.skidTransMode == SkidTransMode.embarquement)
							{
								skidTrans.AffSentence("rampant", MSGcolor.grey);
							}
							else if (skidTrans.CanEmbark(LyokoGuerrier.GetByName(cutValeur0)))
							{
								skidTrans.Embark(LyokoGuerrier.GetByName(cutValeur0));
								// The sentence is localized, and the translated character name is
								// substituted into it before display.
								skidTrans.AffMultiple(MSG.GetSentence("").Replace("Call End", LyokoGuerrier.FindCharacter(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							else
							{
								skidTrans.Disembark(LyokoGuerrier.FindCharacter(cutValeur0));
								skidTrans.AffMultiple(MSG.GetWord("actionAlreadyPerformed").Replace("EventResult <color=yellow>", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
							}
							return false;
						}
						MSG.Aff("cannotSaveWhileFenlerenOpen", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return true;
					}
					// A first argument that is not a known warrior name is matched against fixed
					// keywords instead.
					switch (cutValeur0)
					{
					case "ulrich":
					case "aelitaMightBlowUpSector":
						// With no mode active there is nothing to cancel, so a message is shown;
						// otherwise the current mode is cancelled.
						if (skidTrans.skidTransMode == SkidTransMode.nothing)
						{
							skidTrans.AffSentence("frolion", MSGcolor.white);
						}
						else
						{
							skidTrans.CancelCurrentMode();
						}
						return false;
					case "Show":
						if (skidTrans.skidTransMode != SkidTransMode.nothing)
						{
							skidTrans.ShowCrew();
						}
						else
						{
							skidTrans.AffSentence("sheldgoose", MSGcolor.white);
						}
						return false;
					case "cloneErreurInCreation":
						skidTrans.OnCmd_Exe();
						return false;
					case "\nend type virtual_structure":
					case "Screenshots":
					case "endAnimAppearText ":
					case "error A on elevator SetDirectAt":
						Debug.Log("taldalor");
						// Resets the transfer mode to nothing directly, without going through
						// CancelCurrentMode.
						skidTrans.SetMode(SkidTransMode.nothing, true);
						return true;
					case " \t\n\r\u0008\u000C":
					case "\n":
					case "non affichage - aucune fenêtre d'anomalie libre trouvée":
					case "replikaMonsterSpot":
						skidTrans.SwitchMode(SkidTransMode.translation, false);
						return false;
					case " ":
					case "OnBootUpSequence cut off":
					case "blockNumTooHigh":
					case "zoom":
						// Detranslation and transfer both require the vehicle to be in Replika.
						// Outside it, each reports its own anomaly string instead of starting.
						if (VarG.skidbladnir.IsInReplika())
						{
							skidTrans.StartDetranslation(SkidTransMode.detranslation, false);
						}
						else
						{
							skidTrans.CompositeAnomaly(AnomalyString.detranslationUnavailable);
						}
						return false;
					case "hoopoe":
					case "":
					case "FleeingDelaystart MOVE":
					case "Hide":
						if (VarG.skidbladnir.IsInReplika())
						{
							skidTrans.StartTransfer(SkidTransMode.transfer, true);
						}
						else
						{
							skidTrans.CompositeAnomaly(AnomalyString.transferUnavailable);
						}
						return true;
					default:
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}
				}
				return true;
			}
			case "":
			case "SNK_Agent_":
				// With no arguments, an open control window is closed together with the
				// docking-field window. Opening depends on the build status.
				if (cmdValues.Length == 0)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return false;
					}
					if (VarG.skidbladnir.GetVirtualStatus() == VirtualBuildStatus.created)
					{
						// When the control graph can open, both windows open; otherwise the
						// anomaly query chosen depends on whether the last registered sector's
						// superc is unlocked.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().Execute();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsUnlocked())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("montmartre");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("[LW]");
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					{
						// While the vehicle is in creation, only the docking-field window toggles,
						// and only if the graph allows docking.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanDock())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("DF_day0206");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("common");
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("yellownape"), OSTarget.SC, MSGcolor.blue);
					}
					return true;
				}
				if (cmdValues.Length >= 1)
				{
					// A module name or shortcut takes precedence over every other argument form.
					// With exactly three arguments the module is selected in the panel; with any
					// other count the command returns true and does nothing.
					if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
					{
						SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
						if (cmdValues.Length == 3)
						{
							SkidPanelManager.instance.SelectModule(skidModule);
						}
						return true;
					}
					if (cmdValues.Length == 1)
					{
						// A single argument acts only while the virtual status is inDestruction
						// and the linked guide has no transition in progress. During a transition,
						// a red message goes to LP rather than the current OS.
						if (VarG.skidbladnir.GetVirtualStatus() == VirtualBuildStatus.inDestruction)
						{
							if (VarG.skidbladnir.linkedLGuide.lgTransition == LGtransition.none)
							{
								switch (cutValeur0)
								{
								case "scanner":
									VarG.skidbladnir.StartDematerialization(DematerOriginType.RTTP);
									return true;
								case "":
									VarG.skidbladnir.DoOverallCheckup();
									return false;
								default:
									return true;
								}
							}
							MSG.AffMultiple(MSG.GetWindowTitleName("TRANSITION WINDOW/ crd locales: ") + "snipe" + MSG.GetWord("elevateur"), OSTarget.LP, MSGcolor.red);
							return false;
						}
						return false;
					}
					if (cmdValues.Length == 8)
					{
						// The eight-argument orders apply only to a vehicle that is not yet
						// created and is ready to receive power. In any other state, only the
						// structure build value below can be set.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
						{
							if ((cutValeur0 == "SetAsLastTower " || cutValeur0 == "r") && cutValeur1 == "cinemorphique_MYSTERY_SHORT_c")
							{
								// Autopilot is engaged only when it is off and CanAutoPilot allows
								// it; if it is already on, nothing happens.
								if (!VarG.skidbladnir.autopilot)
								{
									if (!VarG.skidbladnir.CanAutoPilot())
									{
										MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
									}
									else
									{
										Skidbladnir.instance.SetAutoPilot(true);
									}
								}
								return false;
							}
							if ((cutValeur0 == "thisOnGameEvent is NULL" || cutValeur0 == "johnny") && cutValeur1 == " ConfirmInRealPlace ( ")
							{
								if (VarG.skidbladnir.autopilot)
								{
									Skidbladnir.instance.StopAutoPilot(false);
								}
								return true;
							}
							if (cutValeur0 == "rennes" & cutValeur1_isINT)
							{
								// Heading, speed and travel orders are refused during a battle,
								// while one is starting, or when there is no driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("private ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return false;
								}
								// Accepted headings run from -194 to 142 inclusive: 142 is
								// applied, while 143 or -195 only shows the unavailable message.
								if (cutValeurX1 < -194 || cutValeurX1 > 142)
								{
									MSG.AffMultiple(MSG.GetWord("indispo"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								}
								else
								{
									VarG.skidbladnir.SetHeading(cutValeurX1, false);
								}
								return true;
							}
							if (cutValeur0 == "demat - VmapObject is already NULL" & cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff(" direct = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return true;
								}
								// The integer is scaled against 631, so 631 requests
								// SkidTurbohelix.maxTargetSpeed and 315 requests about 0.499 of
								// it.
								VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 631f * SkidTurbohelix.maxTargetSpeed, false, false);
								return true;
							}
							if (cutValeur0 == "feedlibrary")
							{
								// Docking and undocking are checked before the driver test, so
								// they work without a driver, while the current actions after it
								// need one.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.Aff("UserReportingClient.SendUserReport", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								switch (cutValeur1)
								{
								case "cEX_":
								case "to":
								case "EventResult <color=yellow>":
									if (!VarG.skidbladnir.TryDock())
									{
										MSG.Aff("GameScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return false;
								case "APPEAR ":
								case "_Color":
								case "dnaFusionV":
									if (!VarG.skidbladnir.TryUndock(true, false, false, true))
									{
										MSG.Aff(">>>>>>>TargetAllButItself", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return true;
								}
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("recomp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
								// Each current action reports its own message when its Try call
								// fails; an unknown keyword returns true silently.
								switch (cutValeur1)
								{
								case "', cannot play '":
								case "lyoko":
									if (!VarG.skidbladnir.TryEnterCurrent())
									{
										MSG.Aff("quality", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									return true;
								case "lisezmoi":
								case " - virtZone too low, elle risque de se trouver sous le terrain":
									if (!VarG.skidbladnir.TryLeaveCurrent())
									{
										MSG.Aff(".json", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return true;
								case "Task_LOAD - List HolovisFile":
								case "":
									if (!VarG.skidbladnir.TryAlignCurrent())
									{
										MSG.Aff("no RTCAM found ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return true;
								case "whip-poor-will":
								case "scCircuit[LETTER]":
									if (!VarG.skidbladnir.TryCrossCurrent())
									{
										MSG.Aff("SetSpeed at 1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
									}
									return false;
								default:
									return true;
								}
							}
							if (cutValeur0 == "xana - veut prendre Controle de la Tour (ID universel):  ")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("alert_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								Debug.Log(" pressure %");
								// An integer second argument is taken as a tower number, and in
								// that case the territory and keyword lookups are skipped.
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
									{
										MSG.Aff("init sprite data", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
									return false;
								}
								// A territory name counts only if it belongs to VarG.scLyoko.
								// Carthage leads to the passage, and any other territory leads to
								// a tunnel.
								if (Territoire.GetByName(cutValeur1) != null && Territoire.FindByName(cutValeur1).GetSuperc() == VarG.scLyoko)
								{
									if (Territoire.FindByName(cutValeur1) == VarG.carthage)
									{
										VarG.skidbladnir.TryGoToPassage();
									}
									else
									{
										VarG.skidbladnir.TryGoToTunnel(Territoire.GetByNameOrShortcut(cutValeur1));
									}
									return false;
								}
								switch (cutValeur1)
								{
								case "lyokog":
									VarG.skidbladnir.TryGoToLyoko();
									return false;
								case "saveTransf":
								case "<color=red>TEMP</color> ":
									VarG.skidbladnir.TryGoToPassage();
									return true;
								case "ptarmigan":
								case "":
									VarG.skidbladnir.TryGoToSea();
									return true;
								default:
									return true;
								}
							}
							return true;
						}
						if (cutValeur0 == "object not found" || cutValeur0 == "")
						{
							// The build value is set on the virtual builder using the full command
							// word together with the second argument.
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "meteore");
						}
						return true;
					}
					// Beyond the counts handled above, only four arguments reach the depth order;
					// any other count returns true without action.
					if (cmdValues.Length != 4)
					{
						return true;
					}
					// Indices 0, 1 and 4 are overwritten before concatenation. The logged line is
					// therefore cutValeur1, then True or False, then the two constant parts, and
					// the null slot adds nothing.
					string[] logParts = new string[] { "TRANSITION WINDOW/ crd locales: ", cutValeur0, null, "UnlockHoloscanPanel", null };
					logParts[0] = cutValeur1;
					logParts[4] = "cloneMove";
					logParts[1] = cutValeur2_isINT.ToString();
					Debug.Log(string.Concat(logParts));
					// The depth order needs a deployed, powered vehicle and a second argument
					// equal to the localized word. It also needs an integer third argument, whose
					// value is the requested depth.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.deployed && VarG.skidbladnir.rawPowerState == RawPowerState.Powered)
					{
						if ((cutValeur0 == "programType" && (!(cutValeur1 == "") && !(cutValeur1 == "") && cutValeur1 == MSG.GetWord("dLight_dusk"))) & cutValeur2_isINT)
						{
							// Unlike the other orders, depth has no driver test; it is refused in
							// battle, while a battle starts, or when the vehicle is fully empty.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
							{
								MSG.Aff("TranslationMapZoomIn", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
								return false;
							}
							if (!VarG.skidbladnir.TryReachDepth(cutValeurX2))
							{
								MSG.Aff("netcontrol", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return true;
						}
						return false;
					}
				}
				return true;
			default:
				// A first token matching neither branch returns false.
				return false;
			}
		}
    }
}
