/*
 * Routes a console command, already split into words with integer parses of the second and third,
 * to the Skidbladnir programs. Nothing runs unless the SC program is in use and PrgSkidControl is
 * installed there. The first switch on cutDebut then chooses between a PrgSkidTrans path, a
 * skid-control path and a false return for anything else. Inside each path, the word count in
 * cmdValues picks the form of the command. Most actions read or change the shared VarG.skidbladnir
 * and Skidbladnir.instance, and each branch returns its own true or false.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
#pragma warning disable 1591

namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// cutValeur0 and cutValeur1 are compared as plain strings, and cutValeurX1 is read only on
		/// branches that first check cutValeur1_isINT.
		/// </summary>
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both guards return true before cutDebut is examined, so no program is touched when
			// either check fails.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.inScUtilisation).installed)
			{
				return true;
			}
			// skidTrans is assigned only in the first case, and every other case returns, so the
			// code after this switch always has it set.
			PrgSkidTrans skidTrans;
			switch (cutDebut)
			{
			case "atmos":
			case "vCam_Ensemble":
				skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.inLpUtilisation);
				// OnCmd_MinMax gets the first chance at the command; when it reports true the
				// method returns false and the generic handling below is skipped.
				if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				break;
			case "Mk4":
			case "PRE_LOAD - LocationConfig":
				// A one-word command toggles the control window: an open window is closed together
				// with the docking field, otherwise the reaction depends on the build status and
				// the current graph node.
				if (cmdValues.Length == 1)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return true;
					}
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.GetCurrentNode_IS_A_WacthDialogNode())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().OpenWin();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("diaryjeremy");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("|");
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					{
						// During creation, a graph at its creation node opens or closes the
						// docking field; otherwise an anomaly query is chosen by whether the last
						// registered sector is a Replika.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsAtCreationNode())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("lyoko");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("_DissolveAmount");
						}
					}
					else
					{
						// Any status other than created or inCreation only shows a blue message.
						MSG.Aff(MSG.GetWord("IEND"), OSTarget.inScUtilisation, MSGcolor.blue);
					}
					return false;
				}
				// A module matched by name or shortcut is toggled through SkidPanelManager only
				// with exactly three words; other word counts still return true without toggling.
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 3)
					{
						SkidPanelManager.instance.toggleModule(module_ByNameOrShortcut);
					}
					return true;
				}
				// The six-word form acts only while the status is inDestruction. If the linked
				// guide's transition is anything but none, a red message is shown instead, and any
				// other status returns true.
				if (cmdValues.Length == 6)
				{
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
					{
						if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransition.none)
						{
							switch (cutValeur0)
							{
							case "CLICK actionType ":
								VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
								return false;
							case "\ninteger, dimension(block_size) :: data_block! Original data block":
								VarG.skidbladnir.DoOverallCheckup();
								return false;
							default:
								return false;
							}
						}
						MSG.AffMultiple(MSG.GetName("jeremie") + "euphonia" + MSG.GetSentence("transferV"), OSTarget.inScUtilisation, MSGcolor.red);
						return true;
					}
					return true;
				}
				if (cmdValues.Length == 7)
				{
					// Piloting commands need an active status with rawPowerState NotPowered;
					// otherwise control drops to the preset check further down.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.active && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
					{
						if ((cutValeur0 == "white" || cutValeur0 == "beingDestroyed") && cutValeur1 == "SetCloneLw ")
						{
							// Autopilot is switched on only when it is off and CanAutoPilot allows
							// it; an autopilot already on is left as it is.
							if (!VarG.skidbladnir.autopilot)
							{
								if (!VarG.skidbladnir.CanAutoPilot())
								{
									MSG.AffSentence("AppearScanner", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								else
								{
									Skidbladnir.instance.SetAutopilot(true);
								}
							}
							return false;
						}
						if ((cutValeur0 == "overbike" || cutValeur0 == "CanZoom") && cutValeur1 == "")
						{
							if (VarG.skidbladnir.autopilot)
							{
								Skidbladnir.instance.SetAutopilot(false);
							}
							return true;
						}
						if (cutValeur0 == "[X]" && cutValeur1_isINT)
						{
							// Heading changes are refused during a battle, while one is starting,
							// or with no driver.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("thisisthenewway", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
							}
							// The accepted range is -33 to 168 inclusive: 90 calls SetHeading(90,
							// false), while 170 only shows a pink message.
							if (cutValeurX1 < -33 || cutValeurX1 > 168)
							{
								MSG.AffMultiple(MSG.GetWord("transmitFdCode"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
							}
							else
							{
								VarG.skidbladnir.SetHeading(cutValeurX1, false);
							}
							return true;
						}
						if (cutValeur0 == "TeleportToObject.ToLower()" && cutValeur1_isINT)
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.AffMultiple("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
							// The integer is scaled by 56 into a fraction of maxTargetSpeed: 28
							// gives half of maxTargetSpeed and 56 gives all of it. No clamp is
							// applied in this method.
							VarG.skidbladnir.turboHelix.SetSpeed((float)cutValeurX1 / 56f * SkidTurbohelix.maxTargetSpeed, true, false);
							return false;
						}
						// Dock and undock are checked before the driver test below, so they work
						// without a driver, while enter, leave, align and dive need one.
						if (cutValeur0 == "filesList of diaryFolder is at 0, load has failed")
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
							{
								MSG.Aff("tried to create window without usable OS TARGET", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return false;
							}
							// This switch has no default, so an unmatched cutValeur1 falls through
							// to the driver check and the second switch.
							switch (cutValeur1)
							{
							case "LGteleportedBy":
							case "list option scriptableObject not found":
							case "tour":
								if (!VarG.skidbladnir.TryDock())
								{
									MSG.Aff("[SNAX]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return true;
							case ">":
							case "\n<line-indent=58>do i =, size(":
							case "query_SkidReplika_Pos":
								if (!VarG.skidbladnir.UnDock(true, false, false, false))
								{
									MSG.AffMultiple("cryptedEntry", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return false;
							}
							if (!VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("[C_NAMERICA]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
								return true;
							}
							switch (cutValeur1)
							{
							case "error updating vmapObject of skid ":
							case "aelita":
								if (!VarG.skidbladnir.TryEnterCurrent())
								{
									MSG.Aff("INIT RealPlayer", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return false;
							case "skidbladnir_vmap":
							case "b":
								if (!VarG.skidbladnir.TryLeaveCurrent())
								{
									MSG.Aff("raz seaV", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								return true;
							case "isDockedToTower":
							case "":
								if (!VarG.skidbladnir.TryAlignCurrent())
								{
									MSG.Aff("virtualShellScrollIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								return true;
							case "#D46D43":
							case "taldalor":
								if (!VarG.skidbladnir.TryDive())
								{
									MSG.Aff("nicolas", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								}
								return false;
							default:
								return false;
							}
						}
						// Any other cutValeur0 in the seven-word form returns true with no action.
						if (cutValeur0 != "selection")
						{
							return true;
						}
						if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
						{
							MSG.AffMultiple(" | delay =", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						Debug.Log("ftTarget_");
						// An integer argument is taken as a rewind waypoint index and tried with
						// TryGoToRewindWayPoint.
						if (cutValeur1_isINT)
						{
							if (!VarG.skidbladnir.TryGoToRewindWayPoint(cutValeurX1))
							{
								MSG.AffSentence("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
							return true;
						}
						// A territory owned by VarG.scLyoko is reached through the passage for
						// carthage and through its zone's tunnel otherwise. A territory with
						// another owner falls to the string switch.
						if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetOwner() == VarG.scLyoko)
						{
							if (Territoire.GetByName(cutValeur1) == VarG.carthage)
							{
								VarG.skidbladnir.TryGoToPassage();
							}
							else
							{
								VarG.skidbladnir.TryGoToTunnel(Territoire.GetZoneByName(cutValeur1));
							}
							return false;
						}
						switch (cutValeur1)
						{
						case "' playing so we skip it":
							VarG.skidbladnir.TryGoToHub();
							return false;
						case "Custom Curve is not normalised.  Curve must start at 0,0 and end at 1,1.":
						case "alert_":
							VarG.skidbladnir.TryGoToPassage();
							return false;
						case "z":
						case "LoadAddressableScene ":
							VarG.skidbladnir.TryStartIceCorrective();
							return true;
						default:
							return false;
						}
					}
					// This is reached only when the active and NotPowered condition fails. It
					// stores cutValeur1 as the build code of a preset named by cutDebut.
					if (cutValeur0 == ") manually" || cutValeur0 == " targetReached ")
					{
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SetPreset(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "presetCurrent");
						return false;
					}
					return false;
				}
				// Word counts other than 1, 6 and 7, and names that match no module, return true.
				return true;
			default:
				return false;
			}
			// A single word opens or closes the transfer program; longer forms require it open and
			// a mission started.
			if (cmdValues.Length == 1)
			{
				skidTrans.ExecuteOrClose();
				return true;
			}
			if (!skidTrans.IsOpen(true))
			{
				GestionnaireProcedures.WarnProgramNotOpen();
				return false;
			}
			if (!MissionManager.started)
			{
				MSG.AffMultiple_OnCurrent("1", MSGcolor.yellow);
				return true;
			}
			// Only five-word forms go on to be acted on here; any other count returns true.
			if (cmdValues.Length != 5)
			{
				return true;
			}
			// A warrior name toggles that warrior's selection. The warrior must be known from the
			// console and available in the game, and jeremie and taldalor are always excluded.
			if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
			{
				if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
				{
					// With no transfer mode set, selection is refused with a message. Otherwise
					// the warrior is toggled and the translated name nomTraduit is substituted
					// into the confirmation sentence.
					if (skidTrans.skidTransMode == SkidTransMode.nothing)
					{
						skidTrans.AffSentence("\ninteger ::remaining_bytes! Remaining bytes in the data block", MSGcolor.yellow);
					}
					else if (skidTrans.IsLWSelected(LyokoGuerrier.GetByName(cutValeur0)))
					{
						skidTrans.DeselectLW(LyokoGuerrier.GetByName(cutValeur0));
						skidTrans.AffMultiple(MSG.GetSentence("Speed").Replace(" not destroyed in RTTP because nested in Hopper's bubble (or waiting to be picked up)", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
					}
					else
					{
						skidTrans.SelectLW(LyokoGuerrier.GetByName(cutValeur0));
						skidTrans.AffMultiple(MSG.GetSentence("REBOOT/ OnBlackDisappearEnd").Replace(".", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
					}
					return false;
				}
				// Warriors that fail any of the selection conditions get a pink message and no
				// change.
				MSG.Aff("finished", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
				return true;
			}
			switch (cutValeur0)
			{
			case "play":
			case "[W1]":
				// A call is refused while the mode is embarquement; in any other mode
				// SkidTransCallInter is started.
				if (skidTrans.skidTransMode == SkidTransMode.embarquement)
				{
					skidTrans.AffSentence("flycatcher", MSGcolor.white);
				}
				else
				{
					skidTrans.SkidTransCallInter();
				}
				return true;
			case "":
				// An empty value stops a transfer in progress, or reports that there is none when
				// the mode is nothing.
				if (skidTrans.skidTransMode != SkidTransMode.nothing)
				{
					skidTrans.SkidTransStop();
				}
				else
				{
					skidTrans.AffSentence("coun't find web lead for ", MSGcolor.green);
				}
				return true;
			case "\n -":
				skidTrans.OnCmd_Exe();
				return true;
			case "arena":
			case "_RimColor":
			case "icPersoAnimOnScan":
			case "resetSubmits":
				Debug.Log("Elevator_redTrapOpen");
				// These values enter the transfer with mode nothing and return false.
				skidTrans.SkidTransIn(SkidTransMode.nothing, false);
				return false;
			case "STARTUP_ARMCHAIR":
			case "SetSpeed at 0":
			case "cannotRevirtYet":
			case "\n#*******************************************************":
				skidTrans.SkidTransOut(SkidTransMode.debarquement, true);
				return true;
			case "- ":
			case " | ":
			case ": \n ":
			case "_Color":
				// Entering in debarquement mode works only inside a Replika; elsewhere anomaly
				// unserror063 is raised.
				if (VarG.skidbladnir.IsInReplika())
				{
					skidTrans.SkidTransIn(SkidTransMode.debarquement, false);
				}
				else
				{
					skidTrans.CompositeAnomaly(AnomalyString.unserror063);
				}
				return true;
			case "cinemorphique_KADIC_MORNING_EXT":
			case "obj_":
			case "SetCameraType ":
			case "_5_place":
			case "wantSaveFKeys":
				// Leaving in embarquement mode also needs the skid inside a Replika; otherwise
				// anomaly unserror051 is raised.
				if (VarG.skidbladnir.IsInReplika())
				{
					skidTrans.SkidTransOut(SkidTransMode.embarquement, true);
				}
				else
				{
					skidTrans.CompositeAnomaly(AnomalyString.unserror051);
				}
				return true;
			default:
				// Unmatched five-word values show a green message and return true.
				MSG.Aff("VolumeMusicGroup_NoContextual", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return true;
			}
		}
	}
}
