/*
 * Handles four elevator console commands, each with the same pipeline. It returns early unless
 * ProgramsF.IsUsingScOrBranchedLp passes, then matches the command prefix (cutDebut) and fetches
 * the PrgElevator of the OS in use from the Pupitre. OnCmd_MinMax gets the first chance to consume
 * the command, then a story constant can block it with an anomaly. Finally the handler branches on
 * how many argument words follow. All four read the shared Elevator3D.Instance flags, and the
 * order gate, prefix, MinMax, story check, argument count is the same in each.
 */
using System;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
	public partial class PrgElevatorCMD : MonoBehaviour
	{
		/// <summary>
		/// Dispatches one parsed command line; cmdValues holds the argument words, and cutValeur0
		/// and cutValeur1 are the first and second of them, tested only when the count reaches
		/// them.
		/// </summary>
		public static bool Compute_opc(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Gate before any lookup; when it fails this handler returns false, whereas
			// Compute_alt and Compute_ext return true in the same case.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// Only these prefixes enter the elevator logic; any other prefix drops to the final
			// return true.
			if (cutDebut == "Lock" || cutDebut == "" || cutDebut == "CodeGlyphList_DB")
			{
				// The elevator program is resolved per call from whichever OS the console
				// currently uses, so the same handler serves every OS.
				PrgElevator @byOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
				// OnCmd_MinMax sees the first word and the argument count before anything else; if
				// it takes the command, no later check runs.
				if (@byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A set story constant refuses the command with the locked-elevator anomaly, even
				// with zero arguments.
				if (StoryConstantList.GetREF(StoryConstantType.xana_obs_9).__BB_OBFUSCATOR_18())
				{
					@byOS.CompositeAnomaly(AnomalyString.elevatorLocked);
					return false;
				}
				// The branches cover 0, 1 and 2 arguments; three or more skip the switch and reach
				// the final return.
				switch (cmdValues.Length)
				{
				case 0:
					// With no arguments the program decides for itself between executing and
					// closing.
					@byOS.ExecuteOrClose();
					return false;
				case 1:
					// Every one-argument action requires the program to be open; otherwise only
					// the procedure-manager call below runs.
					if (@byOS.IsOpen(true))
					{
						// Either Xana flag on the 3D elevator overrides any keyword and sends an
						// anomaly sentence instead.
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_62("ch_", false, OSTarget._Local);
							return true;
						}
						// Keyword lists are tested top to bottom, and the first list containing
						// the word selects the action and its numeric argument.
						if (cutValeur0 == "" || cutValeur0 == "carthage" || cutValeur0 == "adnOff")
						{
							@byOS.__BB_OBFUSCATOR_74(0);
							return false;
						}
						if (cutValeur0 == "Missing prefab for inventory item " || cutValeur0 == "" || cutValeur0 == "2D" || cutValeur0 == "mezieres")
						{
							@byOS.__BB_OBFUSCATOR_48(1);
							return false;
						}
						if (cutValeur0 == "" || cutValeur0 == "LOW" || cutValeur0 == "yumi" || cutValeur0 == "scStatus_Off")
						{
							@byOS.__BB_OBFUSCATOR_88(7);
							return false;
						}
						if (cutValeur0 == "{0} {1:00}:{2:00}:{3:00}" || cutValeur0 == "---" || cutValeur0 == "\n" || cutValeur0 == "Minutes" || cutValeur0 == " ")
						{
							@byOS.__BB_OBFUSCATOR_38(0);
							return false;
						}
						// Example: one argument "createOrImportProfileDESCR", program open, no
						// Xana flags, constant off, so the call below runs and the handler returns
						// true.
						if (cutValeur0 == "createOrImportProfileDESCR")
						{
							@byOS.__BB_OBFUSCATOR_65();
							return true;
						}
						if (cutValeur0 == "millet")
						{
							@byOS.__BB_OBFUSCATOR_33();
							return true;
						}
						// No list matched, so a message goes to the elevator's OS target and the
						// command is not acted on.
						MSG.__BB_OBFUSCATOR_59("terreTourneWhiteAnimReverse", @byOS.osTarget, MSGcolor.orange);
						return false;
					}
					// Reached only when the program is closed for a one-argument command.
					GestionnaireProcedures.__BB_OBFUSCATOR_1();
					return true;
				case 2:
					if (@byOS.IsOpen(true))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_42("", true, OSTarget._Current);
							return true;
						}
						// Two-argument commands are valid only when the first word is one of
						// these; the second word then picks the subaction.
						if (cutValeur0 == "overbike" || cutValeur0 == "! ")
						{
							switch (cutValeur1)
							{
							case "graph grille not found":
								@byOS.__BB_OBFUSCATOR_58();
								return true;
							case "[PlayerSurname]":
								@byOS.__BB_OBFUSCATOR_39();
								return false;
							default:
								MSG.__BB_OBFUSCATOR_59("_ColorCurrentFresnel", @byOS.osTarget, MSGcolor.red);
								return false;
							}
						}
					}
					// Reached both when the program is closed and when it is open but the first
					// word matched neither entry.
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return true;
				}
			}
			// Returned for a prefix mismatch and for three or more arguments.
			return true;
		}

		/// <summary>
		/// Same pipeline as Compute_opc with its own prefixes, keywords, story constant and return
		/// values.
		/// </summary>
		public static bool Compute_alt(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (cutDebut == "" || cutDebut == "<color=red>Error loading info</red>" || cutDebut == "{0:00}")
			{
				PrgElevator @byOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
				if (@byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// This story constant raises the jammed-elevator anomaly instead.
				if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.xana_obs_3).__BB_OBFUSCATOR_11())
				{
					@byOS.CompositeAnomaly(AnomalyString.elevatorJammed);
					return true;
				}
				switch (cmdValues.Length)
				{
				case 0:
					@byOS.ExecuteOrClose();
					return true;
				case 1:
					// Unlike the two-argument branch, the open check here passes false to IsOpen.
					if (@byOS.IsOpen(false))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_16("scan_accross", false, OSTarget._Current);
							return false;
						}
						if (cutValeur0 == "importPrevProfile" || cutValeur0 == "cd_reboot" || cutValeur0 == "sol non trouvé pour la virt par crd de ")
						{
							@byOS.__BB_OBFUSCATOR_17(1);
							return true;
						}
						if (cutValeur0 == "CodeBlockPreviewChange" || cutValeur0 == "\n" || cutValeur0 == "Cursor.visible set to true" || cutValeur0 == "open")
						{
							// StackMoveCallCmd receives a fixed step number per keyword list: 0
							// here and 7 in the next branch.
							@byOS.StackMoveCallCmd(0);
							return true;
						}
						if (cutValeur0 == "' as String)" || cutValeur0 == "$" || cutValeur0 == "_Origin" || cutValeur0 == "Hyperscan3D_Appear")
						{
							@byOS.StackMoveCallCmd(7);
							return false;
						}
						if (cutValeur0 == "#AFE3EF" || cutValeur0 == "CutscenePlayer" || cutValeur0 == " " || cutValeur0 == "" || cutValeur0 == "core")
						{
							@byOS.__BB_OBFUSCATOR_17(7);
							return true;
						}
						if (cutValeur0 == "(lower)")
						{
							// The single word "(lower)" locks the elevator through the command
							// path rather than moving it.
							@byOS.LockFromCommand();
							return true;
						}
						if (cutValeur0 == "")
						{
							@byOS.__BB_OBFUSCATOR_71();
							return false;
						}
						MSG.__BB_OBFUSCATOR_17("OnBootUpSequence coupée en cours de route", @byOS.osTarget, MSGcolor.blue);
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_50();
					return false;
				case 2:
					if (@byOS.IsOpen(true))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_62("cannotSaveWhileLinkOpen", false, OSTarget._Current);
							return true;
						}
						if (cutValeur0 == "file://" || cutValeur0 == "RealWorld")
						{
							switch (cutValeur1)
							{
							// Here "[X]" runs a subaction, while an empty second word closes the
							// program through CallCloseFromCommand.
							case "[X]":
								@byOS.__BB_OBFUSCATOR_62();
								return false;
							case "":
								@byOS.CallCloseFromCommand();
								return false;
							default:
								MSG.__BB_OBFUSCATOR_59("s ", @byOS.osTarget, MSGcolor.yellow);
								return false;
							}
						}
					}
					// Shares its target with the closed-program path of Compute_opc's one-argument
					// branch.
					GestionnaireProcedures.__BB_OBFUSCATOR_1();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Third variant of the pipeline; unlike the others, a prefix mismatch or three or more
		/// arguments returns false here.
		/// </summary>
		public static bool Compute_nav(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (cutDebut == "resetWindowsPos" || cutDebut == "_Interpolation" || cutDebut == "found ")
			{
				PrgElevator @byOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
				if (@byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// The blocked-elevator anomaly is tied to this story constant, tested through
				// IsOn.
				if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.xana_obs_5).IsOn())
				{
					@byOS.CompositeAnomaly(AnomalyString.elevatorBlocked);
					return true;
				}
				switch (cmdValues.Length)
				{
				case 0:
					@byOS.ExecuteOrClose();
					return true;
				case 1:
					if (@byOS.IsOpen(false))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							// Under Xana pressure or hack, a fixed sentence runs through
							// ExecutionSentence on the local target.
							PrgAnomaly.ExecutionSentence(", its build status is already 'not created' - something has been bypassed", false, OSTarget._Local);
							return false;
						}
						if (cutValeur0 == "cannotFoundTargetX" || cutValeur0 == "erreurCoord" || cutValeur0 == "[TOKEN]")
						{
							@byOS.__BB_OBFUSCATOR_70(0);
							return true;
						}
						if (cutValeur0 == "#FF4E57" || cutValeur0 == "" || cutValeur0 == "stern" || cutValeur0 == "level")
						{
							@byOS.__BB_OBFUSCATOR_38(1);
							return false;
						}
						if (cutValeur0 == " | devirtOriginType " || cutValeur0 == "\n<color=#FF8493>xana" || cutValeur0 == "buildParametersRestored" || cutValeur0 == "Player")
						{
							@byOS.__BB_OBFUSCATOR_38(5);
							return false;
						}
						// These five words send step 4 to the same method that Compute_alt calls
						// with 1 and 7.
						if (cutValeur0 == "#f7547C20" || cutValeur0 == " | onlyFromBattle = " || cutValeur0 == "] " || cutValeur0 == "activation " || cutValeur0 == "EyeCatchScreen delegateComplete is null")
						{
							@byOS.__BB_OBFUSCATOR_17(4);
							return false;
						}
						if (cutValeur0 == "deja")
						{
							@byOS.__BB_OBFUSCATOR_65();
							return false;
						}
						if (cutValeur0 == "CDP_")
						{
							@byOS.__BB_OBFUSCATOR_33();
							return false;
						}
						MSG.__BB_OBFUSCATOR_17("{0:0000}.{1:0000}", @byOS.osTarget, MSGcolor.orange);
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_41();
					return true;
				case 2:
					// Both the one- and two-argument branches here pass false to IsOpen.
					if (@byOS.IsOpen(false))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_42("keyboardInput_Left", true, OSTarget._Local);
							return false;
						}
						if (cutValeur0 == "" || cutValeur0 == "CompleteTransition ")
						{
							switch (cutValeur1)
							{
							case "SET TRANSITION NONE":
								@byOS.__BB_OBFUSCATOR_99();
								return false;
							// "[X]" closes the program in this handler, while Compute_alt uses it
							// for a different subaction.
							case "[X]":
								@byOS.CallCloseFromCommand();
								return false;
							default:
								// Unlike the other unmatched-subaction messages, this one returns
								// true.
								MSG.__BB_OBFUSCATOR_59("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub", @byOS.osTarget, MSGcolor.orange);
								return true;
							}
						}
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_37();
					return false;
				}
			}
			// Prefix mismatch, failed ProgramsF gate aside, returns false.
			return false;
		}

		/// <summary>
		/// Fourth variant; a failed gate, a prefix mismatch and three or more arguments all return
		/// true.
		/// </summary>
		public static bool Compute_ext(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (cutDebut == "" || cutDebut == "open" || cutDebut == "carteGraph_distributeEnd")
			{
				PrgElevator @byOS = ProgramsF.GetAByOS<PrgElevator>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
				// When OnCmd_MinMax consumes the command this handler returns false, the opposite
				// of Compute_alt and Compute_nav.
				if (@byOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// This story constant yields the frozen-elevator anomaly.
				if (StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.xana_obs_7).__BB_OBFUSCATOR_12())
				{
					@byOS.CompositeAnomaly(AnomalyString.elevatorFrozen);
					return true;
				}
				switch (cmdValues.Length)
				{
				case 0:
					@byOS.ExecuteOrClose();
					return true;
				case 1:
					if (@byOS.IsOpen(true))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_21("PRE_LOAD - CursorData", false, OSTarget._Local);
							return true;
						}
						if (cutValeur0 == "valuesError" || cutValeur0 == "hopper3D_sphere" || cutValeur0 == "")
						{
							@byOS.__BB_OBFUSCATOR_0(1);
							return false;
						}
						if (cutValeur0 == " setStatus " || cutValeur0 == " " || cutValeur0 == "save" || cutValeur0 == "powergrid")
						{
							@byOS.__BB_OBFUSCATOR_17(0);
							return true;
						}
						if (cutValeur0 == "" || cutValeur0 == "_Emissive" || cutValeur0 == "Desactiver " || cutValeur0 == "energyStats.ini")
						{
							@byOS.__BB_OBFUSCATOR_48(3);
							return true;
						}
						// Five words share the StackMoveCallCmd step 7 action that Compute_alt
						// also maps to step 7.
						if (cutValeur0 == "Sequences/SocialSequence" || cutValeur0 == "\n" || cutValeur0 == "" || cutValeur0 == "FOUND " || cutValeur0 == "water point not found")
						{
							@byOS.StackMoveCallCmd(7);
							return true;
						}
						if (cutValeur0 == "hiroki")
						{
							@byOS.__BB_OBFUSCATOR_33();
							return true;
						}
						if (cutValeur0 == "teamMissionPos")
						{
							@byOS.__BB_OBFUSCATOR_71();
							return true;
						}
						// Fallback for an unlisted word, in grey on the elevator's OS target.
						MSG.__BB_OBFUSCATOR_17("navskid ", @byOS.osTarget, MSGcolor.grey);
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_24();
					return true;
				case 2:
					if (@byOS.IsOpen(true))
					{
						if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
						{
							PrgAnomaly.__BB_OBFUSCATOR_62("<mspace=.65em>{0:0000}</mspace>", true, OSTarget._Local);
							return false;
						}
						// Only these two first words open the subaction switch; any other value
						// falls through to the procedure-manager call below.
						if (cutValeur0 == "elevatorMoving" || cutValeur0 == "green")
						{
							switch (cutValeur1)
							{
							case "ishiyama":
								@byOS.__BB_OBFUSCATOR_58();
								return false;
							case " ENDED-----------------------":
								@byOS.__BB_OBFUSCATOR_97();
								return true;
							default:
								MSG.__BB_OBFUSCATOR_17("OverScene_", @byOS.osTarget, MSGcolor.blue);
								return false;
							}
						}
					}
					// Covers the closed-program path and the open-but-unmatched two-argument path
					// alike.
					GestionnaireProcedures.__BB_OBFUSCATOR_50();
					return true;
				}
			}
			// Default result for inputs no branch above handled.
			return true;
		}
	}
}
