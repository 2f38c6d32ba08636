/*
 * Four static handlers pass a parsed elevator command to the PrgElevator of the OS currently in
 * use and return a boolean flag to the caller. Each handler first checks
 * ProgramsF.IsUsingScOrBranchedLp. It then matches cutDebut against its own three keywords, lets
 * OnCmd_MinMax handle the command, and refuses the command with an anomaly while a story constant
 * is active. Otherwise it branches on how many values cmdValues holds. The smallest count runs
 * ExecuteOrClose, the next count picks an action from cutValeur0 on an open program, and the
 * largest count pairs cutValeur0 with cutValeur1. While Elevator3D reports Xana pressure or hack,
 * these actions are replaced by an anomaly sentence.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD : MonoBehaviour
	{
		/// <summary>
		/// When the gate check fails, this handler returns true, while the other three handlers
		/// return false in that case.
		/// </summary>
		public static bool OnCmdElevatorPrimary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			bool result;
			// Any other cutDebut returns true without looking up the elevator, so this handler
			// only acts on its three keywords.
			if (cutDebut == "rebootCaused" || cutDebut == "couldn't find puzzleSequence in the scene" || cutDebut == "procDevirtEnCours")
			{
				// The elevator is resolved from Pupitre's current OS on every call, so the command
				// acts on whichever console is in use at that moment.
				PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				// OnCmd_MinMax gets the first chance with cutValeur0 and the value count. If it
				// returns true, the handler stops with true and the story constant is never
				// checked.
				if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					result = true;
				}
				else if (StoryConstantList.FindREF(StoryConstantType.dnaActionsLocked).IsActive())
				{
					// While dnaActionsLocked is active, every count-based path below is blocked:
					// only the elevatorLocked anomaly is shown, and the handler returns false.
					aByOS.CompositeAnomaly(AnomalyString.elevatorLocked);
					result = false;
				}
				else
				{
					// One value runs ExecuteOrClose, two values run a single-word action, and
					// three values run a two-word action. Zero values, or more than three, return
					// true with no action.
					switch (cmdValues.Length)
					{
					case 1:
						aByOS.ExecuteOrClose();
						result = false;
						break;
					case 2:
						if (aByOS.IsOpen(false))
						{
							// The Xana check comes before the keyword switch, so no floor or lock
							// action runs while either flag on Elevator3D is set.
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.PrintSentence(".unity", true, OSTarget.local);
								result = true;
							}
							else
							{
								// For example, two values with cutValeur0 "r" reach SendToFloor(1)
								// and return true. A word that matches no case falls to default,
								// which prints a blue message and returns true.
								switch (cutValeur0)
								{
								case " ":
								case "_3D":
								case " -</size>\n":
									aByOS.GoToFloor(1);
									result = false;
									break;
								case "SetRealUnit ":
								case "challengeDESCR":
								case "":
								case "indispoVersion":
									aByOS.MoveToFloor(0);
									result = true;
									break;
								case "$presetDefault":
								case "montagne":
								case "r":
									aByOS.SendToFloor(1);
									result = true;
									break;
								case "AEGATES":
								case "N":
								case "aidemoi":
								case "gardien":
									aByOS.GoToFloor(3);
									result = true;
									break;
								case "VarG n'a pas eu le temps d'être initialisé":
									aByOS.Halt();
									result = false;
									break;
								case "elevatorLocked":
									aByOS.Release();
									result = true;
									break;
								default:
									MSG.Aff("", aByOS.osTarget, MSGcolor.blue);
									result = true;
									break;
								}
							}
						}
						else
						{
							// A closed program gets a notification instead of an action, and the
							// handler still returns true.
							GestionnaireProcedures.NotifyProgramClosed();
							result = true;
						}
						break;
					case 3:
						// Unlike the two-value branch, this one calls IsOpen with true.
						if (aByOS.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.ShowSentence("", false, OSTarget.remote);
								result = true;
								// This break leaves the outer switch, so NotifyBadArgument below
								// is skipped while Xana is active.
								break;
							}
							if (cutValeur0 == "flagSprites" || cutValeur0 == "mer")
							{
								switch (cutValeur1)
								{
								case "cryptoIdle":
									aByOS.OpenDoor();
									result = true;
									break;
								case "---":
									aByOS.CloseDoor();
									result = false;
									break;
								default:
									MSG.Aff("cinemorphique_MYSTERY_SHORT_a", aByOS.osTarget, MSGcolor.orange);
									result = false;
									break;
								}
								// This break also exits the outer switch. NotifyBadArgument is
								// reached only when the program is closed or cutValeur0 matches
								// neither keyword. A closed program therefore gets the
								// bad-argument notice here, not NotifyProgramClosed.
								break;
							}
						}
						GestionnaireProcedures.NotifyBadArgument();
						result = false;
						break;
					default:
						result = true;
						break;
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Its counts are shifted down by one: zero values run ExecuteOrClose, one value runs the
		/// single-word switch, and two values run the two-word switch. Three or more values return
		/// true with no action.
		/// </summary>
		public static bool OnCmdElevatorSecondary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			bool result;
			if (cutDebut == "reconEnabled" || cutDebut == "stop" || cutDebut == "Water")
			{
				PrgElevator aByOS2 = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				// Here a command handled by OnCmd_MinMax returns false, the opposite of the other
				// three handlers.
				if (aByOS2.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					result = false;
				}
				else if (StoryConstantList.FetchREF(StoryConstantType.fleeAlwaysSuccessful).IsSet())
				{
					// The story check uses fleeAlwaysSuccessful with IsSet and shows the
					// elevatorBlocked anomaly, returning true.
					aByOS2.CompositeAnomaly(AnomalyString.elevatorBlocked);
					result = true;
				}
				else
				{
					switch (cmdValues.Length)
					{
					case 0:
						aByOS2.ExecuteOrClose();
						result = false;
						break;
					case 1:
						if (aByOS2.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.DisplaySentence("", false, OSTarget.remote);
								result = false;
							}
							else
							{
								// For example, cutValeur0 "deja" reaches CallToFloor(8) and
								// returns true, and "2D_doorShutterLock" reaches ResetPosition and
								// returns false.
								switch (cutValeur0)
								{
								case " ":
								case "aelita":
								case "":
									aByOS2.CallToFloor(1);
									result = true;
									break;
								case "tours":
								case "Ę":
								case "Dock ":
									aByOS2.RequestFloor(0);
									result = true;
									break;
								case "CanZoom":
								case "initialized":
								case "Trying to add a time Marker for UNKNOWN programInstalled, AbstractTime possibly got corrupted":
								case "AP_PV_AnimBitmap_33":
									aByOS2.SelectFloor(0);
									result = false;
									break;
								case "trying to fetch line num: ":
								case "_StatusTex":
								case "deja":
								case "connexionLyokoNeeded":
									aByOS2.CallToFloor(8);
									result = true;
									break;
								case "jingleBattleWin":
									aByOS2.LockFromCommand();
									result = false;
									break;
								case "2D_doorShutterLock":
									aByOS2.ResetPosition();
									result = false;
									break;
								default:
									MSG.Aff("_quickInfo", aByOS2.osTarget, MSGcolor.red);
									result = true;
									break;
								}
							}
						}
						else
						{
							// A closed program here calls NotifyNotOpen rather than
							// NotifyProgramClosed.
							GestionnaireProcedures.NotifyNotOpen();
							result = true;
						}
						break;
					case 2:
						if (aByOS2.IsOpen(false))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.WriteSentence("IsInsideElevator: ", false, OSTarget.local);
								result = true;
								break;
							}
							if (cutValeur0 == "decentrage" || cutValeur0 == "Immudelki [build ")
							{
								switch (cutValeur1)
								{
								case "dLight_night":
									aByOS2.EnableLight();
									result = true;
									break;
								case "delmas":
									aByOS2.CloseDoor();
									result = true;
									break;
								default:
									MSG.Aff("_TintColor", aByOS2.osTarget, MSGcolor.yellow);
									result = true;
									break;
								}
								// This break skips NotifyInvalidArgument. That call runs only for
								// a closed program or an unmatched first word, and it returns
								// true.
								break;
							}
						}
						GestionnaireProcedures.NotifyInvalidArgument();
						result = true;
						break;
					default:
						result = true;
						break;
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Its refusal is driven by elevatorDisabled through IsEnabled. Counts follow the 1, 2, 3
		/// layout of the first handler.
		/// </summary>
		public static bool OnCmdElevatorTertiary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			bool result;
			if (cutDebut == "rennes" || cutDebut == "nameTranslation_" || cutDebut == "CATALDE")
			{
				PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				// A command handled by OnCmd_MinMax ends here with true.
				if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					result = true;
				}
				else if (StoryConstantList.FindREF(StoryConstantType.elevatorDisabled).IsEnabled())
				{
					aByOS.CompositeAnomaly(AnomalyString.elevatorDisabled);
					result = true;
				}
				else
				{
					switch (cmdValues.Length)
					{
					case 1:
						aByOS.ExecuteOrClose();
						result = false;
						break;
					case 2:
						if (aByOS.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.EmitSentence("/100\nAUDIO - MUSIC SavedFile: ", false, OSTarget.local);
								result = false;
							}
							else
							{
								// For example, cutValeur0 " pressure %" reaches GoToFloor(2) and
								// returns true. "incorrectValue" also goes to GoToFloor(2) here,
								// but with three values it is read as a first-word keyword at the
								// two-word switch, so the count decides which switch sees it.
								switch (cutValeur0)
								{
								case "dataRgba":
								case "=> Instance.mainAudioMixer not properly loaded":
								case "{0:00}:{1:00}":
									aByOS.SetFloor(0);
									result = false;
									break;
								case "), one issue per method":
									aByOS.CallToFloor(0);
									result = true;
									break;
								case "canvasback":
								case "AfterSpawn set HandleSpawn":
								case "sectorIsMutating":
								case "_ScanLineTex":
									// StackMoveCallCmd receives 3 here; its effect is defined on
									// PrgElevator.
									aByOS.StackMoveCallCmd(3);
									result = true;
									break;
								case "cannot find charaControl target trackbinding is NULL":
								case "incorrectValue":
								case "Physics.FetchResults":
								case " pressure %":
								case "navskidP":
									aByOS.GoToFloor(2);
									result = true;
									break;
								case "":
									aByOS.LockFromCommand();
									result = false;
									break;
								case "initP1":
									aByOS.Release();
									result = true;
									break;
								default:
									MSG.Aff(" ", aByOS.osTarget, MSGcolor.grey);
									result = false;
									break;
								}
							}
						}
						else
						{
							// A closed program here returns false, unlike the true returned in the
							// same spot by the first handler.
							GestionnaireProcedures.NotifyProgramClosed();
							result = false;
						}
						break;
					case 3:
						if (aByOS.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.EmitSentence("VolumeFenetres", true, OSTarget.remote);
								result = true;
								break;
							}
							if (cutValeur0 == "carthageNeedsToBeCreatedBefore" || cutValeur0 == "incorrectValue")
							{
								// With three values and a matched first word, "mountain" runs
								// Ascend and returns true, while "[X]" runs Descend and returns
								// false.
								switch (cutValeur1)
								{
								case "mountain":
									aByOS.Ascend();
									result = true;
									break;
								case "[X]":
									aByOS.Descend();
									result = false;
									break;
								default:
									MSG.Aff("OnWhiteScreen_1", aByOS.osTarget, MSGcolor.yellow);
									result = false;
									break;
								}
								break;
							}
						}
						// Reached for a closed program or an unmatched first word;
						// NotifyWrongArgument is called and the handler returns true.
						GestionnaireProcedures.NotifyWrongArgument();
						result = true;
						break;
					default:
						result = true;
						break;
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Its refusal is driven by elevatorUnavailable through IsOn. Here gate failure,
		/// non-matching cutDebut and unsupported counts all return false.
		/// </summary>
		public static bool OnCmdElevatorQuaternary(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			bool result;
			if (cutDebut == "mustBeCreatedSeparately" || cutDebut == "{" || cutDebut == "query_ReplikaTower_Dock")
			{
				PrgElevator aByOS2 = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
				if (aByOS2.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					result = true;
				}
				else if (StoryConstantList.GetREF(StoryConstantType.elevatorUnavailable).IsOn())
				{
					aByOS2.CompositeAnomaly(AnomalyString.elevatorUnavailable);
					result = true;
				}
				else
				{
					switch (cmdValues.Length)
					{
					case 1:
						// Unlike the other handlers, ExecuteOrClose here returns true.
						aByOS2.ExecuteOrClose();
						result = true;
						break;
					case 2:
						if (aByOS2.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.ExecutionSentence("No implementation of CryptoStart on: ", true, OSTarget.local);
								result = true;
							}
							else
							{
								// For example, cutValeur0 "Skidbladnir" reaches TravelToFloor(4)
								// and returns true, while "RTCam_" reaches SendToFloor(2) and
								// returns false.
								switch (cutValeur0)
								{
								case "pl":
								case "moveToTunnel_":
								case "swiftlet":
									aByOS2.TravelToFloor(0);
									result = true;
									break;
								case "kolosse":
								case "":
								case "_Origin":
								case "couldn't find planningBar of _dayOfWeek":
									aByOS2.SendToFloor(1);
									result = false;
									break;
								case " ":
								case "RTCam_":
								case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken":
								case "aucun point disponible proche de ":
									aByOS2.SendToFloor(2);
									result = false;
									break;
								case "<color=grey>[":
								case "Skidbladnir":
								case "skid_commandsOrder2":
									aByOS2.TravelToFloor(4);
									result = true;
									break;
								case "decreaseCalculationPower":
									aByOS2.LockFromCommand();
									result = true;
									break;
								case "HealthScan/":
									aByOS2.ResetPosition();
									result = true;
									break;
								default:
									MSG.Aff("elevatorLocked", aByOS2.osTarget, MSGcolor.blue);
									result = true;
									break;
								}
							}
						}
						else
						{
							// A closed program calls NotifyUnavailable and returns true.
							GestionnaireProcedures.NotifyUnavailable();
							result = true;
						}
						break;
					case 3:
						if (aByOS2.IsOpen(true))
						{
							if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
							{
								PrgAnomaly.DisplaySentence("CutscenePlayer", true, OSTarget.remote);
								result = true;
								break;
							}
							if (cutValeur0 == "BitmapContent/Spritesheet/carteJeuFond" || cutValeur0 == "macrocodeRulesExceptions")
							{
								// "Engine.OverheadInMilliseconds" shows the status and returns
								// true. An unmatched second word prints a blue message and returns
								// false.
								switch (cutValeur1)
								{
								case "Engine.OverheadInMilliseconds":
									aByOS2.ShowStatus();
									result = true;
									break;
								case "":
									aByOS2.HideStatus();
									result = false;
									break;
								default:
									MSG.Aff("LOAD/ softwareCode ", aByOS2.osTarget, MSGcolor.blue);
									result = false;
									break;
								}
								break;
							}
						}
						// This notification runs only when the program is closed or the first word
						// matches neither keyword; the break above skips it otherwise.
						GestionnaireProcedures.NotifyInvalidArgument();
						result = false;
						break;
					default:
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
