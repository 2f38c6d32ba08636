/*
 * Parses elevator console commands through four static handlers that share one sequence of checks.
 * Each handler returns early unless the SC or branched-LP mode check passes and the command head
 * matches one of its three tokens. It then takes the PrgElevator for the OS in use at the Pupitre,
 * lets OnCmd_MinMax claim the command, and checks a story constant that turns the command into an
 * anomaly. Finally it branches on the argument count: none, one token, or a pair, and reports each
 * failure through GestionnaireProcedures, PrgAnomaly or MSG.
 */
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD : MonoBehaviour
	{
		/// <summary>
		/// Handles the command with no arguments, one token or a token pair. The order of checks is
		/// mode, head, OnCmd_MinMax, story constant, then arguments, so an anomaly from the story
		/// constant wins over any argument.
		/// </summary>
		public static bool __BB_OBFUSCATOR_41(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// Returns true without touching the elevator when the head is not one of this
			// handler's three tokens.
			if (!(cutDebut == "rect.localPositionBefore ") && !(cutDebut == "generate code issues of ") && !(cutDebut == ""))
			{
				return true;
			}
			// All later steps act on the elevator instance of the OS currently used at the
			// Pupitre, so the commands always target whichever OS is active.
			PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
			// OnCmd_MinMax gets the first token and the argument count before any parsing; when it
			// returns true the handler stops.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// Checked before the argument count, so a bare command with no arguments also ends in
			// the anomaly while this story constant holds.
			if (StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.xbEntranceEnabled).__BB_OBFUSCATOR_28())
			{
				aByOS.CompositeAnomaly(AnomalyString.retine);
				return false;
			}
			// Counts of 0, 1 and 2 have their own branches; any larger count skips every branch
			// and reaches the final return.
			int num = cmdValues.Length;
			switch (num)
			{
			case 0:
				aByOS.ExecuteOrClose();
				return true;
			case 1:
				// A closed elevator program is reported through GestionnaireProcedures before any
				// token is read.
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_37();
					return false;
				}
				// Xana pressure or hack on the 3D elevator blocks every one-token command, even a
				// valid one.
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_21("hamerkop", true, OSTarget.SC_UPPER);
					return false;
				}
				switch (cutValeur0)
				{
				case "0":
				case "...":
				case "cuckoo-hawk":
					aByOS.__BB_OBFUSCATOR_3(0);
					return false;
				case "<color=#82AFD9>// ":
				case "":
				case "SkidMergedArmsLocked":
					aByOS.__BB_OBFUSCATOR_3(1);
					return false;
				case "OnWhiteScreen_1":
				case "multiagent_idle":
				case "diaryFile":
					aByOS.__BB_OBFUSCATOR_74(5);
					return true;
				case "carthage":
				case "Fx_ReseauWorldDestruction_Prefab":
				case "_3_code":
				case "cd_reboot":
				case "aelita":
					aByOS.__BB_OBFUSCATOR_0(8);
					return true;
				case "ChargeGaucheTransApparition":
					aByOS.__BB_OBFUSCATOR_33();
					return false;
				case "connexionLyoko":
					aByOS.__BB_OBFUSCATOR_65();
					return true;
				default:
					// Any token not in a group ends here with a red message and changes nothing on
					// the elevator.
					MSG.__BB_OBFUSCATOR_59("Inventory // AddItem : ", aByOS.osTarget, MSGcolor.red);
					return false;
				}
			case 2:
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_24();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.ExecutionSentence("rifleman", false, OSTarget.XANA);
					return false;
				}
				// A pair needs one of two first tokens; any other first token gets the same
				// procedure call as a closed program.
				if (cutValeur0 != " " && cutValeur0 != "VolumeFenetresOverall")
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_24();
					return false;
				}
				if (cutValeur1 == "maze")
				{
					aByOS.__BB_OBFUSCATOR_115();
					return false;
				}
				if (cutValeur1 != "LoadingScene")
				{
					MSG.Aff("lockMainAXIS", aByOS.osTarget, MSGcolor.red);
					return true;
				}
				aByOS.__BB_OBFUSCATOR_49();
				return false;
			}
			return true;
		}

		public static bool __BB_OBFUSCATOR_1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (!(cutDebut == "grey") && !(cutDebut == " ") && !(cutDebut == "Call Shop Sequence"))
			{
				return true;
			}
			PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.xanaKidnap).__BB_OBFUSCATOR_12())
			{
				aByOS.CompositeAnomaly(AnomalyString.pizza);
				return false;
			}
			int num = cmdValues.Length;
			switch (num)
			{
			case 0:
				aByOS.ExecuteOrClose();
				return true;
			case 1:
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_75();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_21("wrentit", true, OSTarget.XANA);
					return false;
				}
				switch (cutValeur0)
				{
				case "":
				case "yumi":
				case "LeaveCurrentChair before getting onto chair ":
					aByOS.StackMoveCallCmd(0);
					return false;
				case "Turn to HideFpsPointer locked":
				case "ch02":
				case "teleportout":
				case "Space":
					aByOS.__BB_OBFUSCATOR_74(1);
					return false;
				case "teamMembers":
				case ")":
				case "_":
					aByOS.__BB_OBFUSCATOR_38(4);
					return true;
				case "_MainColor":
				case "florican":
				case "EnableClickToContinue":
				case "CATALDE":
				case "sharpbill":
					aByOS.__BB_OBFUSCATOR_87(8);
					return false;
				case "II_newItem":
					aByOS.LockFromCommand();
					return false;
				case "sps_AelitaPapers_canada":
					aByOS.__BB_OBFUSCATOR_65();
					return false;
				default:
					MSG.__BB_OBFUSCATOR_17("", aByOS.osTarget, MSGcolor.green);
					return false;
				}
			case 2:
				// The pair branch here calls IsOpen with false, while the one-token branch above
				// passes true.
				if (!aByOS.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_20();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_21("", true, OSTarget.SC_UPPER);
					return true;
				}
				if (cutValeur0 != "Triggers" && cutValeur0 != "scyphozoa is alone against more than one warrior or has at least one ally, so she should act")
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_20();
					return false;
				}
				if (cutValeur1 == "wayPoint_")
				{
					aByOS.__BB_OBFUSCATOR_49();
					return true;
				}
				if (cutValeur1 != "controle")
				{
					MSG.__BB_OBFUSCATOR_59("mastercode", aByOS.osTarget, MSGcolor.yellow);
					return false;
				}
				aByOS.__BB_OBFUSCATOR_62();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Has the same shape as the other handlers, but its early returns are reversed: it returns
		/// true when the mode check fails and false when the head does not match.
		/// </summary>
		public static bool __BB_OBFUSCATOR_47(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!(cutDebut == "tskidbladnir") && !(cutDebut == "unknown") && !(cutDebut == "\n"))
			{
				return false;
			}
			PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// The preSearchFileEnabled constant sends the command to the unavailableDepth anomaly.
			if (StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.preSearchFileEnabled).__BB_OBFUSCATOR_59())
			{
				aByOS.CompositeAnomaly(AnomalyString.unavailableDepth);
				return false;
			}
			int num = cmdValues.Length;
			switch (num)
			{
			case 0:
				aByOS.ExecuteOrClose();
				return false;
			case 1:
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_65("RealPlayer", true, OSTarget.SC_UPPER);
					return true;
				}
				switch (cutValeur0)
				{
				case "Full refresh rate":
				case "gameOver":
				case "--":
					aByOS.__BB_OBFUSCATOR_88(0);
					return false;
				case "navskidS":
				case "":
				case "lwWaitingForTaldalorInSea not found on Hopper DelayedAppear":
				case " - ":
					aByOS.__BB_OBFUSCATOR_48(0);
					return false;
				case "scanList= (":
				case "PRE_LOAD - LocationsProperties":
				case "blocChute":
					aByOS.__BB_OBFUSCATOR_107(2);
					return false;
				case "<color=red>sheet '":
				case "SetInstalling: false":
				case "_":
				case "_Interpolation":
					aByOS.__BB_OBFUSCATOR_3(2);
					return true;
				case "instance is NULL":
					aByOS.__BB_OBFUSCATOR_33();
					return false;
				case "sps_cryptoNumbers_s0":
					aByOS.__BB_OBFUSCATOR_46();
					return true;
				default:
					MSG.Aff("hiroki", aByOS.osTarget, MSGcolor.grey);
					return false;
				}
			case 2:
				if (!aByOS.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_24();
					return true;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_21("START UPDATING", true, OSTarget.SC_UPPER);
					return true;
				}
				if (cutValeur0 == "</color> | " || cutValeur0 == "UHDidle")
				{
					if (cutValeur1 != "elevateur")
					{
						if (cutValeur1 != "RAZ questionList")
						{
							MSG.__BB_OBFUSCATOR_17("cycleNumber", aByOS.osTarget, MSGcolor.green);
							return true;
						}
						aByOS.__BB_OBFUSCATOR_59();
					}
					else
					{
						aByOS.__BB_OBFUSCATOR_62();
					}
					return true;
				}
				// Reached only when the first token of the pair is invalid.
				GestionnaireProcedures.__BB_OBFUSCATOR_24();
				return true;
			}
			// Argument counts above two return false here, where the other handlers return true.
			return false;
		}

		/// <summary>
		/// Handles its three head tokens in the same order of checks, using the
		/// futureCostumeOverride constant and the icetub anomaly.
		/// </summary>
		public static bool __BB_OBFUSCATOR_30(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (!(cutDebut == "added") && !(cutDebut == "") && !(cutDebut == "<size=80%>"))
			{
				return true;
			}
			PrgElevator aByOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.futureCostumeOverride).IsOn())
			{
				aByOS.CompositeAnomaly(AnomalyString.icetub);
				return true;
			}
			int num = cmdValues.Length;
			switch (num)
			{
			case 0:
				aByOS.ExecuteOrClose();
				return true;
			case 1:
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_50();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_62("adnGreenAnim", true, OSTarget.XANA);
					return true;
				}
				switch (cutValeur0)
				{
				case "validating ":
				case "UserReportingClient.SendUserReport":
				case "tooMuchDamages":
					aByOS.StackMoveCallCmd(0);
					return false;
				case "_DissolveDistance":
				case "Fx_FleeBattle_Prefab":
				case "erreurCoord":
				case "decryptage":
					aByOS.__BB_OBFUSCATOR_17(0);
					return true;
				case "exception 2 ":
				case " GetOutTransporteur":
				case "":
				case "ON DESTROY ":
					aByOS.__BB_OBFUSCATOR_87(2);
					return false;
				case "Hyperscan3D_Appear":
				case " - ":
				case "OpenDoorDelayed":
				case "-\n-":
					aByOS.__BB_OBFUSCATOR_87(2);
					return true;
				case "tskidbladnir":
					aByOS.__BB_OBFUSCATOR_33();
					return false;
				case "inputIcon.enabled set TRUE":
					aByOS.__BB_OBFUSCATOR_46();
					return false;
				default:
					MSG.__BB_OBFUSCATOR_59("customGameConfig_xanaEarth", aByOS.osTarget, MSGcolor.yellow);
					return true;
				}
			case 2:
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_54();
					return false;
				}
				if (IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
				{
					PrgAnomaly.__BB_OBFUSCATOR_56("tskid", true, OSTarget.XANA);
					return false;
				}
				// The pair's first token must be one of these two; otherwise the procedure used
				// for a closed program is reported again.
				if (cutValeur0 != "" && cutValeur0 != "[C_EUROPE]")
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_54();
					return false;
				}
				if (cutValeur1 == "createMonster")
				{
					aByOS.__BB_OBFUSCATOR_43();
					return true;
				}
				if (cutValeur1 != "deselectXForSkTrans")
				{
					MSG.__BB_OBFUSCATOR_17("ultimate", aByOS.osTarget, MSGcolor.cyan);
					return true;
				}
				aByOS.__BB_OBFUSCATOR_62();
				return false;
			}
			return true;
		}
	}
}
