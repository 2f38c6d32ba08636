/*
 * Routes a command that is already split into tokens to the Skidbladnir programs. Two checks come
 * first: the session must be using SC or a branched LP, and PrgSkidControl must be installed on
 * skidbladnirOS. A prefix of "terminal" or empty goes to the PrgSkidTrans transfer program. Two
 * other prefixes go to the Skidbladnir control branch, and any other prefix returns true. Within
 * each branch the token count picks the family of sub-commands, cutValeur0 and cutValeur1 pick the
 * action, and the flags with cutValeurX1/X2 carry integer arguments that were parsed earlier. Each
 * action reads or changes shared state in VarG.skidbladnir, in the ProgramsF program instances and
 * in MSG output.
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
		/// The meaning of the returned bool is set separately in each branch, so callers cannot
		/// read it as a plain success flag. cutValeurX1 and cutValeurX2 are used only together with
		/// their matching _isINT flag.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// This install check runs before the prefix is read, so terminal transfer commands
			// also need the control program on skidbladnirOS.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidbladnirOS).installed)
			{
				return true;
			}
			if (cutDebut == "terminal" || cutDebut == "")
			{
				PrgSkidTrans aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.terminal);
				// OnCmd_MinMax gets the first chance at the command; if it handles it, nothing
				// else runs and the method returns false.
				if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A bare prefix with no arguments only opens or closes the transfer window; every
				// later check applies only to commands that carry arguments.
				if (cmdValues.Length == 1)
				{
					aByOS.ExecuteOrClose();
					return true;
				}
				// Commands with arguments need the window open; otherwise the procedure screen is
				// shown instead.
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.ShowProcedure();
					return true;
				}
				if (!MissionManager.started)
				{
					MSG.AffSentence_OnCurrent("text/plain", MSGcolor.blue);
					return false;
				}
				// Only 7-token commands reach the name and keyword handling; every other length
				// falls through to the false at the end of this branch.
				if (cmdValues.Length == 7)
				{
					// Warrior names are checked before the keyword switch, so a name wins over any
					// keyword with the same spelling.
					if (LyokoGuerrier.IsGuerrierName(cutValeur0))
					{
						// The warrior must be known from SC and available in the game, and must be
						// neither jeremie nor taldalor; otherwise a light-red message is shown.
						if (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC && LyokoGuerrier.FindByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByName(cutValeur0) != VarG.taldalor)
						{
							// Acts as a toggle. With no mode set the request is refused; a warrior
							// already in the transfer is removed and any other is added, so
							// sending the same name twice adds it and then removes it.
							if (aByOS.skidTransMode == SkidTransMode.nothing)
							{
								aByOS.AffSentence("inhib", MSGcolor.red);
							}
							else if (aByOS.IsInTransfer(LyokoGuerrier.FindByName(cutValeur0)))
							{
								aByOS.RemoveFromTransfer(LyokoGuerrier.FindByName(cutValeur0));
								// The translated name is put into the confirmation sentence by
								// Replace on a fixed substring.
								aByOS.AffMultiple(MSG.GetSentence("save").Replace("OnMouseOverRaycast card ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							else
							{
								aByOS.AddToTransfer(LyokoGuerrier.FindByName(cutValeur0));
								aByOS.AffMultiple(MSG.GetSentence("book_punicWars").Replace("this ", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							return true;
						}
						MSG.Aff("Turn to InterfaceCursor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.light_red);
						return true;
					}
					switch (cutValeur0)
					{
					case "PupitreDynamique":
					case "OnCapturedBySupersmoker":
						// Launch runs only once a transfer mode has been chosen.
						if (aByOS.skidTransMode == SkidTransMode.nothing)
						{
							aByOS.AffSentence("2D_doorShutterClose", MSGcolor.red);
						}
						else
						{
							aByOS.Launch();
						}
						return false;
					case "_DissolveAmount":
						if (aByOS.skidTransMode != SkidTransMode.nothing)
						{
							aByOS.Cancel();
						}
						else
						{
							aByOS.AffSentence("REMOVE DEVIRT LIST ", MSGcolor.red);
						}
						return true;
					case "ResolutionRefreshRate":
						aByOS.OnCmd_Exe();
						return true;
					case "Task_LOAD - CineExchange START":
					case "dLight_dayRain":
					case "error trying to get tower of univ ID: ":
					case "Waiting for scenes to be loaded":
						Debug.Log(" = <color=white>");
						// This group sets embarquement directly through SetMode, with no Replika
						// check, unlike the group at 107.
						aByOS.SetMode(SkidTransMode.embarquement, true);
						return true;
					case "ambianceManager Not Found":
					case " ":
					case "ON CLICK ":
					case "Task_LOAD - List FlagSprite":
						aByOS.SwitchMode(SkidTransMode.ligneengirlande, true);
						return false;
					case "":
					case "transfptc_terrestrial":
						// Starting embarquement here needs Skidbladnir to be in a Replika;
						// otherwise a badLwStart anomaly is raised instead.
						if (VarG.skidbladnir.IsInReplika())
						{
							aByOS.StartMode(SkidTransMode.embarquement, false);
						}
						else
						{
							aByOS.CompositeAnomaly(AnomalyString.badLwStart);
						}
						return true;
					case "finished":
					case ": ":
					case "RebootAnm":
					case ", degats reçus: ":
					case "large month/year timeJump detected (likely story bound) - resetting all countdown / timeTillReuse":
						// Same Replika gate as above, but it prepares chausse mode and raises a
						// different anomaly on failure.
						if (VarG.skidbladnir.IsInReplika())
						{
							aByOS.PrepareMode(SkidTransMode.chausse, true);
						}
						else
						{
							aByOS.CompositeAnomaly(AnomalyString.updateRadarOverlays_3);
						}
						return true;
					default:
						MSG.Aff(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return true;
					}
				}
				return false;
			}
			if (!(cutDebut == " dévirtualisé par le radius du MAZE en fermeture") && !(cutDebut == "noinit"))
			{
				return true;
			}
			// A single token toggles PrgSkidControl and PrgSkidDockingField together: an open
			// control window closes both, otherwise the build status decides what opens.
			if (cmdValues.Length == 1)
			{
				if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(true))
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
					return false;
				}
				if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created)
				{
					// When the build is created, both windows open only if the graph is ready;
					// otherwise the anomaly query depends on whether the last registered sector's
					// supercomputer is a Replika.
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<PrgSkidDockingField>().Open();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("'");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
					}
				}
				else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated)
				{
					// When the build is not created, the docking field opens only if the graph can
					// dock; otherwise the query depends on whether that supercomputer is online.
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanDock())
					{
						ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsOnline())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("mountain");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("charles_devire_TITLE_SCREEN");
					}
				}
				else
				{
					MSG.AffMultiple(MSG.GetWord("pupitreScBootNeeded"), OSTarget.skidbladnirOS, MSGcolor.red);
				}
				return true;
			}
			// An array length is never negative, so only the module lookup decides this branch. A
			// module name or shortcut returns true for any count, but the panel opens only with
			// exactly 5 tokens.
			if (cmdValues.Length >= 0 && VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
			{
				SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
				if (cmdValues.Length == 5)
				{
					SkidPanelManager.instance.OpenModulePanel(module_ByNameOrShortcut);
				}
				return true;
			}
			if (cmdValues.Length == 2)
			{
				// Two-token commands act only while Skidbladnir is virtualized and its linked
				// guide has no lgTransition in progress.
				if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
				{
					if (VarG.skidbladnir.linkedLGuide.lgTransition != 0)
					{
						MSG.AffMultiple(MSG.GetWord("scanner") + "ieOverride in list is NULL " + MSG.GetSentence(""), OSTarget.terminal, MSGcolor.red);
						return false;
					}
					switch (cutValeur0)
					{
					case " ":
						VarG.skidbladnir.Devirtualiser(DematerOriginType.MANUAL);
						return false;
					case "_":
						VarG.skidbladnir.Virtualiser();
						return true;
					default:
						return false;
					}
				}
				return false;
			}
			if (cmdValues.Length == 3)
			{
				// Three-token flight commands need the build created and rawPowerState ready; the
				// two keywords at 393 are handled whatever the state.
				if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.ready)
				{
					if (cutValeur0 == "purple" || cutValeur0 == "GameScene")
					{
						if (cutValeur1 == "keyboardInput_RunSecondary")
						{
							// Each autopilot path checks the current autopilot state before
							// calling ToggleAutopilot, so a request is ignored when autopilot is
							// already in the requested state.
							if (!VarG.skidbladnir.autopilot)
							{
								if (VarG.skidbladnir.CanEnableAutopilot())
								{
									Skidbladnir.instance.ToggleAutopilot(false);
								}
								else
								{
									MSG.AffSentence("UpdateColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
							}
							return false;
						}
					}
					if (cutValeur0 == "StringValue (" || cutValeur0 == "Call delayed EventResult (by GAINOverlay) ")
					{
						if (cutValeur1 == " isn't supported through this method")
						{
							if (VarG.skidbladnir.autopilot)
							{
								Skidbladnir.instance.ToggleAutopilot(false);
							}
							return true;
						}
					}
					if (cutValeur0 == " ANNULATION CHUTE, navmeshCut: " & cutValeur1_isINT)
					{
						// Refused during battle, while a battle is starting, or with no driver
						// aboard.
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.AffSentence("cannot create  marker with null _timeUnit value", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							return false;
						}
						// Accepts values from -112 to -8 inclusive: -50 sets the cap target, while
						// -5 or -120 only shows the shellNotConnected message.
						if (cutValeurX1 <= -8 && cutValeurX1 >= -112)
						{
							VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("shellNotConnected"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.light_red);
						}
						return true;
					}
					else if (cutValeur0 == "UNKNOWN DATA" & cutValeur1_isINT)
					{
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.light_red);
							return true;
						}
						// Dividing by 755f keeps the math in floats: 755 gives maxTargetSpeed, and
						// 377 gives about 0.499 of it instead of the 0 that integer division would
						// give.
						VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 755f * SkidTurbohelix.maxTargetSpeed, true, false);
						return true;
					}
					else if (cutValeur0 == "vbuild issue: cannotAddSteps")
					{
						// Docking and launching are checked only against battle; the driver check
						// at 304 covers just the current-related actions after it.
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
						{
							MSG.AffSentence("screamer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
						string text = cutValeur1;
						if (text == "autosps" || text == "" || text == "lessThanOneDay")
						{
							if (!VarG.skidbladnir.TryDock())
							{
								MSG.AffSentence("Cutscene // NO container found of name: CT_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return true;
						}
						if (text == "A" || text == "aelita" || text == "rorkal")
						{
							if (!VarG.skidbladnir.TryLaunch(false, false, false, true))
							{
								MSG.Aff("les tours ne doivent pas être statiques pour que le navmeshCut puisse être pris en compte (par le tileHandler) si on le désactive et ainsi se reboucher", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return true;
						}
						if (!VarG.skidbladnir.IsThereDriver())
						{
							MSG.Aff(" while MoveDampening is at ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
						switch (cutValeur1)
						{
						case "current PowerLevel is ":
						case "superscan":
							if (!VarG.skidbladnir.TryEnterCurrent())
							{
								MSG.Aff("swiftlet", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return true;
						case "TotalHP_EnemyGuides ":
						case "\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||":
							if (!VarG.skidbladnir.TryLeaveCurrent())
							{
								MSG.Aff("instructions", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							return false;
						case " EVALUATE":
						case " ":
							if (!VarG.skidbladnir.TryAlignCurrent())
							{
								MSG.Aff("<line-indent=29>systemicload</line-indent>\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							return true;
						case "skidCannotEmbarkLW":
						case "en bonus, test de clonage pour la future fenêtre clonageLG_TERRE":
							if (!VarG.skidbladnir.TryDive())
							{
								MSG.Aff("</size>\n ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return true;
						default:
							return true;
						}
					}
					else if (cutValeur0 == "{0} {1:00}:{2:00}:{3:00}")
					{
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.Aff(" player look is targetting player", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						Debug.Log("error exception: ");
						// An integer argument is taken as a sector number; otherwise cutValeur1 is
						// treated as a territory or destination name.
						if (cutValeur1_isINT)
						{
							if (!VarG.skidbladnir.TryGoToSector(cutValeurX1))
							{
								MSG.AffSentence("ConsoleCodeAnm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return false;
						}
						// The name is found with FindByName and its supercomputer is read from
						// that same territory.
						if (Territoire.FindByName(cutValeur1) != null && Territoire.FindByName(cutValeur1).GetSuperCalc() == VarG.scLyoko)
						{
							// Carthage is reached through the passage; any other Lyoko territory
							// is reached through its tunnel.
							if (Territoire.FindByName(cutValeur1) == VarG.carthage)
							{
								VarG.skidbladnir.TryGoToPassage();
							}
							else
							{
								VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
							}
							return false;
						}
						string text = cutValeur1;
						if (text == "skidModuleBoostStop")
						{
							VarG.skidbladnir.TryGoToGarage();
							return true;
						}
						if (text == "Assets/Scenes/" || text == "[PROGRAM]")
						{
							VarG.skidbladnir.TryGoToPassage();
							return false;
						}
						if (text == ")- fallback to driver instead" || text == "corePlane")
						{
							VarG.skidbladnir.TryGoToHub();
							return true;
						}
						return true;
					}
					return false;
				}
				// Outside the created/ready state, these keywords forward cutDebut and cutValeur1
				// to the virtual builder as a bipolarCrd value of "1".
				if (cutValeur0 == "' NOT FOUND" || cutValeur0 == "_BorderTex")
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().SetValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "1");
					return true;
				}
				return false;
			}
			// Four tokens is the only remaining count that does anything; any other count returns
			// false.
			if (cmdValues.Length != 4)
			{
				return false;
			}
			// Only indexes 1, 3, 6 and 8 are filled. string.Concat treats the null slots as empty,
			// so the log holds cutValeur0, then "True" or "False", then the two fixed strings.
			string[] array = new string[9];
			array[1] = cutValeur0;
			array[6] = "";
			array[8] = "cannotDockNoVirtualShell";
			array[3] = cutValeur2_isINT.ToString();
			Debug.Log(string.Concat(array));
			// Unlike the three-token family, this one needs rawPowerState calibrating rather than
			// ready.
			if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.calibrating)
			{
				if ((cutValeur0 == "played character not defined" && (cutValeur1 == "_Interpolation" || cutValeur1 == "" || cutValeur1 == MSG.GetWord(""))) & cutValeur2_isINT)
				{
					// Besides the battle checks, a fully empty Skidbladnir also blocks travel to a
					// tower.
					if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
					{
						MSG.AffSentence("obj_outBed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
					// The tower number comes from cutValeurX2, so it is used only when
					// cutValeur2_isINT is true, as the condition above requires.
					if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
					{
						MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					}
					return false;
				}
				return false;
			}
			return true;
		}
	}
}
