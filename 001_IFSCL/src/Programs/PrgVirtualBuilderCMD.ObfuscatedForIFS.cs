/*
 * Handles one console command for the virtual builder program. It returns true at once unless the
 * current OS is IFS and a PrgVirtualBuilder is installed. Past that, it tries two routes in turn
 * on the same builder instance. The first runs when a static lookup on cutDebut gives a non-null
 * result. It switches on cutValeur0, usually requires the builder window's open state and an exact
 * argument count, then submits a VirtualBuildValue built from cutValeur1. The second runs only for
 * two literal cutDebut values and covers story gating, toggling the window, min/max handling and
 * subcommands that take exactly four values.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			bool result;
			// Any OS other than IFS ends here with true and no side effects.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.IFS)
			{
				result = true;
			}
			else
			{
				// The single instance fetched here is used by both routes below, so state changed
				// by one call is visible to the next.
				PrgVirtualBuilder a_SC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
				if (!a_SC.installed)
				{
					result = true;
				}
				else
				{
					// Both tests must pass; otherwise, or when no case label matches, control
					// drops through to the cutDebut comparison further down.
					if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
					{
						switch (cutValeur0)
						{
							case " : create real guide":
							case "":
							case "skidbladnir":
								// Acts as a toggle: an open window is closed; a closed one leads
								// to the procedure call instead.
								if (a_SC.IsOpen(true))
								{
									a_SC.CloseWin(false);
									return true;
								}
								GestionnaireProcedures.__BB_OBFUSCATOR_76();
								return true;
							case "action ":
							case "AudioManager.Update":
							case "terminalInputShow":
							case "max":
								if (!a_SC.IsOpen(true))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_9();
									return false;
								}
								// For example, a command split into 5 values gets a warning and
								// returns true without submitting anything.
								if (cmdValues.Length != 6)
								{
									MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.warning);
									return true;
								}
								a_SC.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "decrease charactersBeingSpawned (");
								return true;
							case "sps_jeremieFiles_friends":
							case "Mouse Y":
							case " ":
							case "open":
							case "skid":
								// Unlike the group above, this group checks IsOpen with false as
								// its argument.
								if (!a_SC.IsOpen(false))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_76();
									return true;
								}
								if (cmdValues.Length != 7)
								{
									MSG.Aff("logoTerritoireWait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.warning);
									return false;
								}
								a_SC.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, " - ");
								return false;
							case "LaunchResolve of door ":
							case "Mmater":
							case "damagePressure":
							case "cannotSaveWhileVbuild":
								if (!a_SC.IsOpen(true))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_41();
									return false;
								}
								if (cmdValues.Length != 7)
								{
									MSG.__BB_OBFUSCATOR_17("SUPERC/ no enough nuclear energy", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return false;
								}
								a_SC.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "common");
								return false;
							case " = ":
							case " is not AttackTarget":
							case "<color=#28FF00FF>":
							case "sector":
							case "virt":
							case "completed":
								if (!a_SC.IsOpen(false))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_20();
									return true;
								}
								if (cmdValues.Length != 4)
								{
									MSG.__BB_OBFUSCATOR_17("fragment", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								a_SC.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.energy, cutValeur1, "frolion");
								return false;
							case "geniusHelp":
							case "navskid":
							case "frontiereChargesComplete":
							case " - ":
							case "Elevator_redTrapOpen":
							case "obj_":
							case "grenoble":
								if (!a_SC.IsOpen(false))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_10();
									return true;
								}
								// The log call comes before the count check, so it records
								// rejected attempts as well.
								Debug.Log("#463137" + cmdValues.Length + "" + cutValeur1);
								if (cmdValues.Length != 6)
								{
									MSG.__BB_OBFUSCATOR_17("classified", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return true;
								}
								a_SC.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "indispo");
								return true;
							case "carthage":
							case "ę":
							case "UNKNOWN.gpbs":
							case "SPAWN character: ":
							case "STT_Ov_":
							case " doors hasbeenCalled set to FALSE":
							case "sandpiper":
							case "\n":
							case "Speed":
							case "OnBloqueurSet call Update ActionCard":
							case "DoLock ":
								if (!a_SC.IsOpen(false))
								{
									GestionnaireProcedures.__BB_OBFUSCATOR_35();
									return false;
								}
								if (cmdValues.Length != 5)
								{
									MSG.Aff("storyMode", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								}
								// Only this group passes cutValeur2 through as the last argument
								// instead of a fixed string.
								Debug.Log(cutValeur1 + "available" + cutValeur2);
								a_SC.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
								return false;
						}
					}
					// Reached only when the first route did not return, including when its switch
					// found no matching case.
					if (cutDebut == " écarte arrivée, il tombe au même endroit que " || cutDebut == "SUBS")
					{
						// The story flag is tested before anything else, so while it is set even a
						// bare command only shows the bubble thought.
						if (StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.flag32ConsoEngine_offDoorName_starting).__BB_OBFUSCATOR_76())
						{
							BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.CONSO, "SETSEADRIVER ", "");
							return true;
						}
						// With no arguments, ExecuteOrClose runs without any check on whether the
						// window is open.
						if (cmdValues.Length == 0)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
							return true;
						}
						if (!a_SC.IsOpen(true))
						{
							GestionnaireProcedures.__BB_OBFUSCATOR_66();
							return false;
						}
						// A true result from OnCmd_MinMax means the command was handled, so
						// nothing below runs.
						if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return false;
						}
						// Subcommand dispatch applies only to exactly four values; any other count
						// falls through to the final false.
						if (cmdValues.Length == 4)
						{
							Debug.Log("nethack");
							switch (cutValeur0)
							{
								case "newUser":
								case "clone_polymorphe_":
								case "":
								case "Fx_ChuteColumn_Prefab":
								case ")":
									a_SC.__BB_OBFUSCATOR_35();
									return true;
								case "cannotStartSessionBcMissionWarning":
								case "DP_MUSIC_CONTEXTUAL_":
									a_SC.__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, "", "target doesn't exist anymore, it has probably been devirted after opening the menu and before clicking on the button");
									// The build code is submitted only when the most recently
									// modified build is the garage skid, and only after the
									// bipolar coordinate.
									if (a_SC.latestBuildModified == VarG.garageSkid)
									{
										a_SC.TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "");
									}
									return true;
								case "/":
								case "createLW":
								case "tattler":
								case "SlowUpdate":
									a_SC.__BB_OBFUSCATOR_74();
									return true;
								case "Task_LOAD - StringValue START":
									a_SC.StartCompile();
									return true;
								case "carthageSensorsBigger":
									a_SC.OnCmd_Stop();
									return true;
								case "impoInDestruct":
									a_SC.OnCmd_Exe();
									return false;
							}
							// Any unmatched token other than this one literal is treated as a
							// value: the substring tests choose between a skidbladnirCommand and a
							// wayTowerRoad submission.
							if (cutValeur0 != "- missingReadmeName -")
							{
								if (cutValeur0.Contains("TryFollow ") && !cutValeur0.Contains("\nbipolar coord: ") && !cutValeur0.Contains("_Color"))
								{
									a_SC.__BB_OBFUSCATOR_81(cutValeur0, VirtualBuildValue.skidbladnirCommand, "", "wayTowerRoad");
								}
								else
								{
									a_SC.__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.wayTowerRoad, " HULL", "territoireVmap");
								}
								return true;
							}
						}
					}
					// Every path that was not handled explicitly returns false.
					result = false;
				}
			}
			return result;
		}
	}
}
