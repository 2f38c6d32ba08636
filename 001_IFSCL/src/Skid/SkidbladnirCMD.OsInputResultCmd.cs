/*
 * Interprets one typed console command aimed at the Skidbladnir vehicle and its transport program,
 * and hands a bool back to the caller. The single static method first checks the console mode and
 * that PrgSkidControl is installed. It then switches on the leading word: one pair of words drives
 * the PrgSkidTrans program (crew selection and mode changes), another pair acts on the vehicle
 * itself, and any other word returns true at once. Vehicle commands are split by argument count,
 * then by VarG.skidbladnir's build status and power state, before any Try... call is made, and
 * failed actions print a coloured message on the console in use.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// cutDebut picks the command group, cutValeur0 and cutValeur1 are the first and second
		/// argument texts, and cutValeurX1 and cutValeurX2 are read only when the matching isINT
		/// flag is true.
		/// </summary>
		public static bool OS_InputResult_CMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// When ProgramsF.IsUsingScOrBranchedLp() is false the command is not handled here, and
			// true is returned before any program is looked up.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Every command below needs PrgSkidControl installed on the skidbladnir OS; without it
			// false is returned, unlike the true of the previous guard.
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidbladnir).installed)
			{
				return false;
			}
			// aByOS stays null unless the first case group sets it; the later aByOS != null test
			// uses this to tell transport-program commands from vehicle commands.
			PrgSkidTrans aByOS = null;
			switch (cutDebut)
			{
				case "exchange marker notified!":
				case "transporter ended, no more LW to go look for or drop":
					aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.skidbladnir);
					// OnCmd_MinMax gets the first look at the argument and the argument count;
					// when it returns true, this method returns false at once and none of the
					// later transport checks run.
					if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					break;
				case "***** InvalidOperationException was caught!":
				case "[LG_NAME]":
					// With no arguments the second group acts on windows and status; with
					// arguments it breaks out and falls through to the vehicle command handling
					// further down.
					if (cmdValues.Length == 0)
					{
						// An open control window takes priority: both the control and docking
						// field windows are closed and nothing else happens.
						if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
							ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
							return true;
						}
						// Otherwise the action depends on the build status; any status other than
						// inDestruction or notCreated prints a red message instead.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction)
						{
							// During inDestruction an interactable receiver list item makes the
							// control program execute or close and notifies the docking field;
							// otherwise the anomaly query is chosen by whether the last registered
							// sector's superc IsOpen().
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReceiveruIListItemInteractable())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
								ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.IsOpen())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("storyModeMain");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("RvColorList_DB");
							}
						}
						else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
						{
							// During notCreated a visible fallback record lets the docking field
							// execute or close; otherwise the anomaly query is chosen by whether
							// the last registered sector's superc IsReplika().
							if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsFallBackRecordVisible())
							{
								ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
							}
							else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("green");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" most likely because skidbladnir isn't there anymore");
							}
						}
						else
						{
							// This message targets OSTarget.superCalculateur directly, while most
							// other messages here go to Pupitre.GetCurrentlyUsedOS().
							MSG.AffMultiple(MSG.GetSentence("MenuScene"), OSTarget.superCalculateur, MSGcolor.red);
						}
						return true;
					}
					break;
				default:
					return true;
			}
			if (aByOS != null)
			{
				// Transport commands are checked in a fixed order: no argument toggles the
				// program, then a closed window and then a mission not yet started each stop the
				// command before any argument is read.
				if (cmdValues.Length == 0)
				{
					aByOS.ExecuteOrClose();
					return true;
				}
				if (!aByOS.IsOpen(true))
				{
					GestionnaireProcedures.Invoke_FindNumericalIdentifier();
					return true;
				}
				if (!MissionManager.started)
				{
					MSG.Aff_OnCurrent("researchXCompleted", MSGcolor.red);
					return true;
				}
				if (cmdValues.Length == 1)
				{
					// A single argument is first tried as a crew member type; only text that
					// IsTypeTextValid accepts reaches the name-based lookups.
					if (LyokoGuerrier.IsTypeTextValid(cutValeur0))
					{
						// A crew member can be picked only if the supercomputer knows them and
						// they are available in this game. VarG.jeremie and the VarG.taldalor type
						// are always excluded.
						if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetTypeEnum(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetTypeEnum(cutValeur0) != VarG.taldalor)
						{
							// An eligible member is then handled by the transport mode: mode
							// nothing only shows a red sentence, a member flagged by
							// GetListOfTaggedDeselectedOrImpossible is deselected, and anyone else
							// is added to the control list and sent at the core. Both confirmation
							// sentences have a placeholder replaced by the member's nomTraduit.
							if (aByOS.skidTransMode == SkidTransMode.nothing)
							{
								aByOS.AffSentence("bgLoop", MSGcolor.red);
							}
							else if (aByOS.GetListOfTaggedDeselectedOrImpossible(LyokoGuerrier.GetByName(cutValeur0)))
							{
								aByOS.DeselectLW(LyokoGuerrier.GetTypeEnum(cutValeur0));
								aByOS.AffMultiple(MSG.GetSentence("Step ").Replace("\ninteger ::data(chunk_size)", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							else
							{
								aByOS.AddControlToLWControlListAndSendAtCore(LyokoGuerrier.GetByName(cutValeur0));
								aByOS.AffMultiple(MSG.GetSentence(" | useCutscenePlayer = ").Replace("RENDRE ENERGIE POUR VEHICULE", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							return false;
						}
						// Valid type text that fails the eligibility test ends here with a red
						// message and true.
						MSG.AffSentence("taldalor", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red, false);
						return true;
					}
					else
					{
						// Single arguments that are not crew types map, by groups of synonyms, to
						// transport actions, and every case returns true.
						switch (cutValeur0)
						{
							case "yes":
							case "TODO 48X":
								if (aByOS.skidTransMode == SkidTransMode.nothing)
								{
									aByOS.AffSentence("<mark=#3B935580><color=#76CB9E>", MSGcolor.green);
								}
								else
								{
									// This is the program's own parameterless OS_InputResult_CMD,
									// not a recursive call to this static method.
									aByOS.OS_InputResult_CMD();
								}
								return true;
							case ".":
								// The dot command is refused with a grey message while in
								// embarquement mode and is passed to OnCmd_Dot otherwise.
								if (aByOS.skidTransMode == SkidTransMode.embarquement)
								{
									aByOS.AffSentence("Prefab", MSGcolor.grey);
								}
								else
								{
									aByOS.OnCmd_Dot();
								}
								return true;
							case "Hide MiniPopCard":
								aByOS.OnCmd_Exe();
								return true;
							case "heightMap":
							case "Diffvirt AddLG ":
							case " ":
							case "_Interpolation":
								UnityEngine.Debug.Log("G");
								aByOS.SelectMode(SkidTransMode.embarquement, false);
								return true;
							case "3":
							case "locatorBigBarConfirm":
							case "DisableAI":
							case "', cannot play SocialSequence":
								aByOS.ChangeMode(SkidTransMode.nothing, true);
								return true;
							case "deja":
							case "  failed to load.":
							case " -":
							case "cloneForGuardian":
								// Entering garantonoxonal mode requires
								// VarG.skidbladnir.IsInReplika(); outside a replika an anomaly
								// string is raised instead.
								if (VarG.skidbladnir.IsInReplika())
								{
									aByOS.ChangeMode(SkidTransMode.garantonoxonal, true);
								}
								else
								{
									aByOS.CompositeAnomaly(AnomalyString.jeremie_notCloneForGuardianStr);
								}
								return true;
							case "\n\n":
							case "ShowInput":
							case "adnGreenAnim":
							case "[X]":
							case "#FF9E7A":
								// Resetting the mode to nothing through SetMode also requires
								// IsInReplika(), with a different anomaly string when it fails.
								if (VarG.skidbladnir.IsInReplika())
								{
									aByOS.SetMode(SkidTransMode.nothing, false);
								}
								else
								{
									aByOS.CompositeAnomaly(AnomalyString.garonmiths_onlineConnectionInError);
								}
								return true;
							default:
								// Unknown single arguments print a yellow message and still return
								// true.
								MSG.Aff("rttp", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
						}
					}
				}
				else
				{
					// Two or more arguments are not handled by the transport program and give
					// false.
					return false;
				}
			}
			if (cmdValues.Length >= 0)
			{
				// Reached only for the second cutDebut group with at least one argument. A first
				// argument naming a skid module by name or shortcut shows its panel through
				// ShowNoClose only when there are five values; any other count ends at the final
				// return false.
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 5)
					{
						SkidPanelManager.instance.ShowNoClose(module_ByNameOrShortcut);
					}
				}
				else
				{
					if (cmdValues.Length == 3)
					{
						// Three values create or destroy the vehicle, and only while the status is
						// inCreation; any other status returns false.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
						{
							// While linkedLGuide.lgTransition is non-zero, neither create nor
							// destroy is tried and a two-sentence blue message is shown instead.
							if (VarG.skidbladnir.linkedLGuide.lgTransition != 0)
							{
								MSG.AffMultiple(MSG.GetSentence("diffvirt") + " " + MSG.GetSentence(" HULL"), OSTarget.skidbladnir, MSGcolor.blue);
								return true;
							}
							switch (cutValeur0)
							{
								case "clichy":
									// Creation is tagged DematerOriginType.MANUAL, and its success
									// is not checked here.
									VarG.skidbladnir.TryCreate(DematerOriginType.MANUAL);
									return false;
								case "terreTourneWhiteAnim":
									VarG.skidbladnir.TryDestroy();
									return true;
								default:
									return true;
							}
						}
						return false;
					}
					else if (cmdValues.Length == 2)
					{
						// Two-value commands act on the vehicle only when it is created and at
						// full raw power; otherwise only the two words forwarded to
						// PrgVirtualBuilder below are handled.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.full)
						{
							if (cutValeur0 == "miniWindow parent.parent = " || cutValeur0 == "Screenshot.ReadPixels")
							{
								if (cutValeur1 == "</color>")
								{
									// Autopilot is engaged only if it is off and
									// CanEngageAutopilot() allows it; when it is already on,
									// nothing happens and true is returned.
									if (!VarG.skidbladnir.autopilot)
									{
										if (!VarG.skidbladnir.CanEngageAutopilot())
										{
											MSG.AffSentence(" | good one being: ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										else
										{
											Skidbladnir.instance.OnCmdAutopilot(true);
										}
									}
									return true;
								}
							}
							if (cutValeur0 == "cancel debug TP" || cutValeur0 == "Textures/SpriteColorRamps")
							{
								if (cutValeur1 == "bee-eater")
								{
									// Abort is called only while autopilot is on, but this second
									// value returns false either way.
									if (VarG.skidbladnir.autopilot)
									{
										Skidbladnir.instance.OnCmdAutopilotAbort(false);
									}
									return false;
								}
							}
							if (cutValeur0 == "<size=13>")
							{
								if (cutValeur1_isINT)
								{
									// Movement commands share a guard: no battle, no battle
									// starting and a driver present. Each command answers the
									// guard with its own message and return value.
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.AffSentence("book_punicWars", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return false;
									}
									// Only -69 to -63 inclusive is accepted: -65 moves the vehicle
									// to that Z, while -62 or -70 prints the grey message and
									// still returns true.
									if (cutValeurX1 > -63 || cutValeurX1 < -69)
									{
										MSG.AffMultiple(MSG.GetSentence("1"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									else
									{
										VarG.skidbladnir.MoveToZ(cutValeurX1, false);
									}
									return true;
								}
							}
							if (cutValeur0 == "turkey")
							{
								if (cutValeur1_isINT)
								{
									if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
									{
										MSG.Aff("loading", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										return true;
									}
									// The integer is scaled linearly against 1174, so 587 gives
									// half of SkidTurbohelix.maxTargetSpeed and 1174 the full
									// value. The division is done in float, so 1 gives a small
									// fraction rather than zero. No clamping is done here, so
									// values above 1174 or below zero scale past that range.
									VarG.skidbladnir.turboHelix.SetRotSpeedTarget((float)cutValeurX1 / 1174f * global::SkidTurbohelix.maxTargetSpeed, false, false);
									return false;
								}
							}
							if (cutValeur0 == "NO LW found to debark in : ")
							{
								// Docking and undocking need only the battle checks; the driver
								// check comes after them, so both work without a driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.AffSentence("diaryaelita", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return false;
								}
								switch (cutValeur1)
								{
									case "cd_remoteSc":
									case "FinishMater EMPTY, not override":
									case "Textures/SpriteColorRamps":
										if (!VarG.skidbladnir.TryDock())
										{
											MSG.Aff("<color=", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
										}
										return true;
									case "<size=13>":
									case "diaryName":
									case "territoireVmap":
										if (!VarG.skidbladnir.TryUndock(true, true, true, false))
										{
											MSG.AffSentence("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green, false);
										}
										return false;
								}
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.AffSentence("IsTeamStartOnSkidSelected = false", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return true;
								}
								// Entering, leaving, aligning with a current and diving all need a
								// driver, and each prints its own message when its Try call
								// returns false.
								switch (cutValeur1)
								{
									case "GUI.RepaintInMilliseconds":
									case "nextRegenPass":
										if (!VarG.skidbladnir.TryEnterCurrent())
										{
											MSG.Aff("connexionLyoko", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return false;
									case "' not found":
									case "TRY AddBattleGuideCalled CANNOT BE ADDED TO BATTLE : ":
										if (!VarG.skidbladnir.TryLeaveCurrent())
										{
											MSG.Aff("CooldownWaitNextAssault STARTED", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										}
										return false;
									case "solitaire":
									case "DataPreload failed - installation likely corrupted - please reinstall the game":
										if (!VarG.skidbladnir.TryAlignCurrent())
										{
											MSG.AffSentence("curassow", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
										}
										return true;
									case "OnTriggerEnter '":
									case "call LogOut ":
										if (!VarG.skidbladnir.TryDive())
										{
											MSG.AffSentence("_FadeCharacter", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
										}
										return false;
									default:
										return true;
								}
							}
							if (cutValeur0 == "voicem")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.AffSentence("CALL delegateUnselect ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
								UnityEngine.Debug.Log("OnWhiteScreen_4");
								// An integer second value is passed unchanged to
								// GoToWorldTerritoire. Text is looked up as a Territoire name, and
								// only territories whose world is VarG.scLyoko are accepted:
								// carthage goes to the passage and any other to its tunnel.
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.GoToWorldTerritoire(cutValeurX1))
									{
										MSG.AffSentence("DeleteObjectif", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									return true;
								}
								else
								{
									if (IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).GetWorld() == VarG.scLyoko)
									{
										if (IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
										}
										return true;
									}
									else
									{
										// Names that are not such a territory fall back to fixed
										// words for the garage, the passage or the outside.
										switch (cutValeur1)
										{
											case "lyokoGuide_":
												VarG.skidbladnir.TryGoToGarage();
												return true;
											case "researchXInProgress":
											case "reculer":
												VarG.skidbladnir.TryGoToPassage();
												return true;
											case "workSession":
											case "tryOpening tower for journal decrypt unhandled. tower=NULL":
												VarG.skidbladnir.TeleportToOutside();
												return false;
											default:
												return true;
										}
									}
								}
							}
							// Any other first word under the created, full-power condition returns
							// false.
							return false;
						}
						else if (cutValeur0 == "ResolutionRefreshRate" || cutValeur0 == "capercaillie")
						{
							// These two words are forwarded with cutDebut and the second value to
							// PrgVirtualBuilder.CallArg as a skidbladnirCommand, whatever the
							// status or power.
							ProgramsF.GetA_SC<PrgVirtualBuilder>().CallArg(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, " was waiting outside core (battle occured ?), he's sent back in the core");
							return true;
						}
						return true;
					}
					else if (cmdValues.Length == 7)
					{
						UnityEngine.Debug.Log("fx_SelectionRmap" + cutValeur0 + "secretarybird" + cutValeur1 + "" + cutValeur2_isINT.ToString());
						// Seven-value commands need connect status and missileO power state;
						// otherwise they fall through to the final false.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.connect && VarG.skidbladnir.rawPowerState == RawPowerState.missileO)
						{
							// The test passes when the first value differs from the listed word,
							// or when the second value is one of three fixed strings or a
							// translated sentence. In both cases the third value must be an
							// integer, and cutValeurX2 then sets the direction.
							if ((cutValeur0 != "apalis" || cutValeur1 == "tunnelSectorShort" || cutValeur1 == "guide detected, can't put " || cutValeur1 == MSG.GetSentence("foliage-gleaner")) && cutValeur2_isINT)
							{
								// Direction is refused during battle, while a battle is starting,
								// or when IsFullyEmpty() is true.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
								{
									MSG.AffSentence("roubaix", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red, false);
									return true;
								}
								if (!VarG.skidbladnir.SetDirectionRabs(cutValeurX2))
								{
									MSG.AffSentence("systemic", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green, false);
								}
								return false;
							}
							return true;
						}
					}
					else
					{
						// Argument counts other than two, three or seven, when no module matches,
						// return false.
						return false;
					}
				}
			}
			// Paths that set no result of their own end here with false: module commands, and
			// seven-value commands whose status or power check fails.
			return false;
		}
	}
}
