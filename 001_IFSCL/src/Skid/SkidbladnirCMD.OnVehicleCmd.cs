/*
 * Routes text commands for the Skidbladnir vehicle to programs and vehicle methods. OnCmd first
 * requires a SC or branched LP session and an installed PrgSkidControl on the main OS, then
 * dispatches on cutDebut. One label pair drives the PrgSkidTrans window and its crew and mode
 * handling. Another pair toggles the control and docking-field windows, and hands any call whose
 * cmdValues does not hold exactly one entry to OnVehicleCmd. OnVehicleCmd branches on module names
 * and then on cmdValues.Length (4 for dematerialization, 3 for piloting and navigation, 6 for a
 * position change), checking build status and power state before acting. Both methods read and
 * change shared state through VarG.skidbladnir and the program instances.
 */
using IFSCL.VirtualWorld;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Returns false without acting when a guard fails or cutDebut matches no case. The caller
		/// passes the command already split up, and the code reads cutValeurX1 and cutValeurX2 only
		/// after checking the matching _isINT flag.
		/// </summary>
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both guards run before any case, so with neither session active or the control
			// program not installed, every command returns false.
			if (!IFSCL.Programs.ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (!IFSCL.Programs.ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidControl>(OSTarget.Main).installed)
			{
				return false;
			}
			IFSCL.Programs.PrgSkidTrans prgSkidTrans;
			switch (cutDebut)
			{
			case "RTCam_":
			case "jumpPoint":
				// prgSkidTrans is assigned only in this case. The code after the switch is reached
				// only from here, because every other case returns. If OnCmd_MinMax reports true
				// the command stops; otherwise processing continues after the switch.
				prgSkidTrans = IFSCL.Programs.ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidTrans>(OSTarget.ScOrBranchedLP);
				if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				break;
			case "selectBookToStudy":
			case "CAM priority of ":
				// Any count other than 1, including 0, goes to OnVehicleCmd, which returns false
				// for an empty array. Only a single value toggles the windows below.
				if (cmdValues.Length != 1)
				{
					return OnVehicleCmd(cmdValues, cutDebut, cutValeur0, cutValeur1, cutValeur1_isINT, cutValeurX1, cutValeur2_isINT, cutValeurX2);
				}
				// With the control window closed, the outcome depends on the skid. Ready opens it,
				// together with the docking field's OnSkidCmd, if the graph is available.
				// notCreated opens the docking field if the graph can be opened. Every other path
				// prints an anomaly or a red message, and all of them return true.
				if (!IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().IsOpen(false))
				{
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.Ready)
					{
						if (IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.IsAvailable())
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().ExecuteOrClose();
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().OnSkidCmd();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsInitBlocked())
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("deactivated");
						}
						else
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("plains-wanderer");
						}
					}
					else if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.notCreated)
					{
						if (IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.CanBeOpened())
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.OnSkidInitFail())
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("on");
						}
						else
						{
							IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("add delayed debug TP as post event");
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("sub"), OSTarget.ScOrBranchedLP, MSGcolor.red);
					}
					return true;
				}
				// When the window is already open, both windows close, with false passed to the
				// control window and true to the docking field.
				IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CloseWin(false);
				IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().CloseWin(true);
				return true;
			default:
				return false;
			}
			// With no arguments the transfer window is toggled. With arguments the window must
			// already be open; otherwise RestoreFiles runs and false is returned.
			if (cmdValues.Length == 0)
			{
				prgSkidTrans.ExecuteOrClose();
				return true;
			}
			if (!prgSkidTrans.IsOpen(true))
			{
				GestionnaireProcedures.RestoreFiles();
				return false;
			}
			// Arguments are refused with a grey message until MissionManager.started is set.
			if (!MissionManager.started)
			{
				MSG.Aff_OnCurrent("Fx_MantaBirth_Prefab", MSGcolor.grey);
				return true;
			}
			// Only a six-value command does anything further. Any other length reaches the final
			// return true without acting.
			if (cmdValues.Length == 6)
			{
				// cutValeur0 is first tried as a warrior UUID. Only when CheckUUO rejects it is it
				// matched against the keyword cases below.
				if (LyokoGuerrier.CheckUUO(cutValeur0))
				{
					// The warrior must be known from the SC and available in game, and must be
					// neither VarG.jeremie nor VarG.taldalor. Failing any of these prints a red
					// message. Every outcome of this branch returns false.
					if (LyokoGuerrier.GetLyokoGuerrierByUUID(cutValeur0).isKnownFromSC && LyokoGuerrier.GetLyokoGuerrierByUUID(cutValeur0).IsGameAvailable() && LyokoGuerrier.FindByUUID(cutValeur0) != VarG.jeremie && LyokoGuerrier.FindByUUID(cutValeur0) != VarG.taldalor)
					{
						// In mode nothing, no change is made. Otherwise the same UUID toggles: a
						// warrior already counted as replika is deleted, and any other is passed
						// to SearchScOrLp. Both messages have the translated name substituted in.
						if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
						{
							prgSkidTrans.AffSentence("researchXStopped", MSGcolor.blue);
						}
						else if (prgSkidTrans.CheckIfAlreadyReplika(LyokoGuerrier.GetLyokoGuerrierByUUID(cutValeur0)))
						{
							prgSkidTrans.DeleteReplikaGuerrier(LyokoGuerrier.FindByUUID(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence("transfptc_virtual").Replace("VolumeMusicGroup_Crisis", LyokoGuerrier.FindByUUID(cutValeur0).nomTraduit), MSGcolor.red);
						}
						else
						{
							// The member is looked up here by UUID, like the checks above.
							prgSkidTrans.SearchScOrLp(LyokoGuerrier.FindByUUID(cutValeur0));
							prgSkidTrans.AffMultiple(MSG.GetSentence("garage").Replace("keyboardInput_Up", LyokoGuerrier.FindByUUID(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						return false;
					}
					MSG.Aff("[", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
				// Each keyword group maps to one prgSkidTrans action. The replika-mode groups act
				// only while the skid IsInReplika, and otherwise report a USAGE or ARGUMENT
				// anomaly.
				switch (cutValeur0)
				{
				case "navskidS":
				case "carthageCoreCardAppear":
					if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
					{
						prgSkidTrans.AffSentence("ouvertureAnomalie ", MSGcolor.grey);
					}
					else
					{
						prgSkidTrans.UnSelectAll();
					}
					return false;
				case "hermitage":
					// SwitchXSkid is refused with a red message while the mode is embarquement.
					if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.embarquement)
					{
						prgSkidTrans.AffSentence("navskidY", MSGcolor.red);
					}
					else
					{
						prgSkidTrans.SwitchXSkid();
					}
					return true;
				case "yes":
					prgSkidTrans.OnCmd_Exe();
					return false;
				case "oxpecker":
				case "unavailableTillMissionEnds":
				case "ishiama":
				case "ShowPointer":
					UnityEngine.Debug.Log("obj_");
					prgSkidTrans.ChangeMode(IFSCL.Programs.SkidTransMode.embarquement, false);
					return true;
				case "towerroad":
				case " | recolorImage=":
				case "gardien":
				case "wrentit":
					prgSkidTrans.SetMode(IFSCL.Programs.SkidTransMode.debarquement, true);
					return true;
				case "unlockMainAXIS":
				case "vbuild issue: cannotAddSteps":
				case "carthageSensorsBigger":
				case " | isActive = ":
					if (VarG.skidbladnir.IsInReplika())
					{
						prgSkidTrans.SetReplikaMode(IFSCL.Programs.SkidTransMode.embarquement, false);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.USAGE);
					}
					return false;
				case "TryUnSelect true":
				case "should have found a hub or a world close to skid":
				case "dbq":
				case "\n":
				case "":
					// The empty string is among these keywords, so a blank first value inside a
					// replika sets replika mode back to nothing.
					if (VarG.skidbladnir.IsInReplika())
					{
						prgSkidTrans.ApplyReplikaMode(IFSCL.Programs.SkidTransMode.nothing, false);
					}
					else
					{
						prgSkidTrans.CompositeAnomaly(AnomalyString.ARGUMENT);
					}
					return true;
				default:
					// Unknown keywords print a yellow message and still return true.
					MSG.AffMultiple("\n[W1]program data_division implicit none", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false when cmdValues is empty or no branch matches. cutValeur0 is checked as a
		/// module name first, so a module name takes precedence over every keyword below, whatever
		/// the length.
		/// </summary>
		private static bool OnVehicleCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (cmdValues.Length < 1)
			{
				return false;
			}
			if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
			{
				SkidModule byNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
				// Only an eight-value command opens the module's panel. A module name with any
				// other count returns false without acting.
				if (cmdValues.Length == 8)
				{
					SkidPanelManager.instance.OpenModulePanel(byNameOrShortcut);
				}
				return false;
			}
			if (cmdValues.Length == 4)
			{
				// Dematerialization needs the skid materialized and the linked guide's transition
				// at matCompleted. A materialized skid still mid-transition gets a red message and
				// true, while one not materialized returns false silently.
				if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.materialized)
				{
					if (VarG.skidbladnir.linkedLGuide.lgTransition == LyokoGuerrier.Transition.matCompleted)
					{
						switch (cutValeur0)
						{
						// The two keywords differ. The first calls Vehicle.DeleteVirtual through a
						// cast with origin MANUAL and returns false. The second calls the skid's
						// parameterless DeleteVirtual and returns true.
						case "_from_":
							((IFSCL.VirtualWorld.Vehicle)VarG.skidbladnir).DeleteVirtual(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
							return false;
						case "Physics.Interpolation":
							VarG.skidbladnir.DeleteVirtual();
							return true;
						default:
							return false;
						}
					}
					MSG.AffMultiple(MSG.GetWord("alreadySyncingData") + "couldn't moveWindow of program " + MSG.GetSentence(""), OSTarget.ScOrBranchedLP, MSGcolor.red);
					return true;
				}
				return false;
			}
			if (cmdValues.Length == 3)
			{
				// Every piloting command below needs the skid materialized with power received.
				// Otherwise only the unload keywords at the end are considered.
				if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.materialized && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
				{
					// Autopilot is switched on only if it is off and AllowAutopilot agrees; if
					// AllowAutopilot refuses, a blue message is shown. If cutValeur1 does not
					// match, checking continues with the next keyword instead of returning.
					if (cutValeur0 == "<cv>" || cutValeur0 == "ReplikaFactoryBattle3D HIDE")
					{
						if (cutValeur1 == ".json")
						{
							if (!VarG.skidbladnir.autopilot)
							{
								if (!VarG.skidbladnir.AllowAutopilot())
								{
									MSG.Aff("LUDANOV", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								else
								{
									Skidbladnir.instance.SetAutoPilot(true);
								}
							}
							return true;
						}
					}
					// Switching off returns true even when autopilot was already off.
					if (cutValeur0 == "feedlibrary" || cutValeur0 == "_BaseColor")
					{
						if (cutValeur1 == "il y a déjà un monstre ou plus attaquant/défendant des tours -> on ne créer pas de monstres pour harceler en prime. if LG close to tower, monster will attack or splitUp")
						{
							if (VarG.skidbladnir.autopilot)
							{
								Skidbladnir.instance.SetAutoPilot(false);
							}
							return true;
						}
					}
					// The & operator evaluates both sides, and the branch needs an empty first
					// value and an integer second value. Heading, speed and "ok" navigation are
					// all refused during or at the start of a battle, or when there is no driver.
					if (cutValeur0 == "" & cutValeur1_isINT)
					{
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.Aff("ResultsScene", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						// The accepted range is -125 to 70 inclusive. For example, 70 reaches
						// SetCapTarget, while 71 or -126 prints the red message. Both paths return
						// true.
						if (cutValeurX1 < -125 || cutValeurX1 > 70)
						{
							MSG.AffMultiple(MSG.GetWord("LOC_superc"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						else
						{
							VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
						}
						return true;
					}
					if (cutValeur0 == "overscene '" & cutValeur1_isINT)
					{
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.AffMultiple("ccsList ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						// Float division scales the integer by 1658 into a fraction of
						// SkidTurbohelix.maxTargetSpeed. For example, 829 gives half of
						// maxTargetSpeed, and with no range check here, 3316 gives twice it.
						VarG.skidbladnir.turboHelix.SetVelocity(cutValeurX1 / 1658f * SkidTurbohelix.maxTargetSpeed, false, true);
						return true;
					}
					// Battle state is checked before the first switch, but the driver check comes
					// only after it. So the dock and undock keywords work without a driver, while
					// the current and tunnel keywords need one.
					if (cutValeur0 == "Mouse X")
					{
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
						{
							MSG.Aff("noScannerAvailable", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return false;
						}
						switch (cutValeur1)
						{
						case "":
						case "mcode":
						case "licenceProvidedByX":
							if (!VarG.skidbladnir.TryDock())
							{
								MSG.Aff("subtitleBanner recycle", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return false;
						case "overbike":
						case "TerminerRevirt procedure call":
						case ") ( portes de ":
							if (!VarG.skidbladnir.UnDock(true, false, false, true))
							{
								MSG.Aff(" ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
							return true;
						}
						if (!VarG.skidbladnir.IsThereDriver())
						{
							MSG.AffMultiple("voice", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						// Each case tries a move and prints a message only when the attempt
						// returns false. The tunnel entry returns true; the others return false.
						switch (cutValeur1)
						{
						case "Graphics.FramesPerSecond":
						case " ( ":
							if (!VarG.skidbladnir.TryEnterCurrent())
							{
								MSG.Aff("2D", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return false;
						case "_DissolveInverseOne":
						case "</c>":
							if (!VarG.skidbladnir.TryLeaveCurrent())
							{
								MSG.Aff("failComputingPowerReception", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return false;
						case "[X]":
						case "trying to load AmbianceSavedData but AmbianceInstance not yet loaded":
							if (!VarG.skidbladnir.TryAlignCurrent())
							{
								MSG.Aff("[SKIDMODULENAME]", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
							return false;
						case "DF_day4500":
						case "load started: MenuScene":
							if (!VarG.skidbladnir.EnterTunnelAtClosestPoint())
							{
								MSG.AffMultiple("yellow", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return true;
						default:
							return false;
						}
					}
					// For "ok", an integer argument goes to ChangeCurrentPos. Otherwise cutValeur1
					// is looked up as a territory of VarG.scLyoko, and then as one of the fixed
					// destination keywords.
					if (!(cutValeur0 == "ok"))
					{
						return false;
					}
					if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
					{
						MSG.Aff(" ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
					UnityEngine.Debug.Log("action");
					if (cutValeur1_isINT)
					{
						if (!VarG.skidbladnir.ChangeCurrentPos(cutValeurX1))
						{
							MSG.Aff("messageReceived", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					// The carthage comparison uses FindTerritoireByName, while the scLyoko check
					// and the tunnel target use FindTerritoire. A territory equal to VarG.carthage
					// goes through TryGoToPassage instead of a tunnel.
					if (Territoire.FindTerritoire(cutValeur1) != null && Territoire.FindTerritoire(cutValeur1).GetScLyoko() == VarG.scLyoko)
					{
						if (Territoire.FindTerritoireByName(cutValeur1) == VarG.carthage)
						{
							VarG.skidbladnir.TryGoToPassage();
						}
						else
						{
							VarG.skidbladnir.TryGoToTunnel(Territoire.FindTerritoire(cutValeur1));
						}
						return true;
					}
					switch (cutValeur1)
					{
					case "plonger":
						VarG.skidbladnir.TryGoToSew();
						return true;
					case "icPersoAnimOnScan":
					case " - ":
						VarG.skidbladnir.TryGoToPassage();
						return true;
					case " | areBosses = ":
					case "route":
						VarG.skidbladnir.TryGoToRoute();
						return true;
					// Unknown destinations still return true without moving.
					default:
						return true;
					}
				}
				// Reached only when the skid is not materialized with power. "unload" or an empty
				// first value asks PrgVirtualBuilder to unload for the seaVehicle build value,
				// then returns false.
				if (cutValeur0 == "unload" || cutValeur0 == "")
				{
					IFSCL.Programs.ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().TryUnloadAllForVpo(cutDebut, global::VirtualBuildValue.seaVehicle, cutValeur1, "");
					return false;
				}
				return false;
			}
			if (cmdValues.Length == 6)
			{
				// string.Concat treats the unset null slots as empty, and slots 0 and 8 are
				// overwritten before use. The log therefore reads cutValeur0, cutValeur2_isINT as
				// True or False, " is NULL", then cutValeur1, following slots 0, 5, 6 and 8.
				string[] array = new string[9];
				array[0] = "LOC_scanners";
				array[0] = cutValeur0;
				array[8] = "cannot find displayable to Hide";
				array[8] = cutValeur1;
				array[6] = " is NULL";
				array[5] = cutValeur2_isINT.ToString();
				UnityEngine.Debug.Log(string.Concat(array));
				// Requires status Ready and rawPowerState serverObjDataArrival. If either fails
				// the method ends with false; a matching state with unmatched arguments returns
				// true.
				if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.Ready && VarG.skidbladnir.rawPowerState == RawPowerState.serverObjDataArrival)
				{
					// The second value must equal one of two literals or a word from MSG.GetWord,
					// and the third must be an integer, which arrives as cutValeurX2.
					if ((cutValeur0 == "BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures" && (cutValeur1 == "flicker" || cutValeur1 == "MainCameraForward" || cutValeur1 == MSG.GetWord("VarG.skidbladnir.LGRef is NULL"))) & cutValeur2_isINT)
					{
						// Unlike the three-value commands, this refuses when the skid IsFullyEmpty
						// rather than when there is no driver.
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
						{
							MSG.AffMultiple("\n", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
						if (!VarG.skidbladnir.ChangeCurrentPosNoTerritoire(cutValeurX2))
						{
							MSG.AffSentence("Ć", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					return true;
				}
			}
			return false;
		}
	}
}
