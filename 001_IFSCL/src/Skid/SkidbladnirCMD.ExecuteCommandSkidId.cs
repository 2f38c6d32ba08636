/*
 * Dispatches one parsed console command for the Skidbladnir programs, using the split arguments
 * (cmdValues), the first token (cutDebut) and pre-parsed values with integer flags. The command
 * only runs if the SC or a branched LP is in use and the skid control program is installed. Two
 * groups of first tokens route to the transfer program of the current OS, which then falls through
 * to the transfer handling after the switch. Another group drives the vessel itself, chosen by
 * argument count and by the build, power, battle and driver state read from VarG.skidbladnir. Any
 * other first token returns false.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
namespace IFSCL.Skid
{
	public class SkidbladnirCMD
	{
		/// <summary>
		/// cmdValues.Length serves as the argument count, and the counts tested are 0, 3, 5 and 7.
		/// cutValeurX1 and cutValeurX2 are only read when cutValeur1_isINT or cutValeur2_isINT is
		/// set, respectively.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both guards return true before anything runs, so no branch below executes without
			// the SC or branched LP in use and the control program installed.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).installed)
			{
				return true;
			}
			// Only the first case group assigns aByOS and then breaks. Every other path returns
			// inside the switch, so the code after the switch always sees aByOS set.
			PrgSkidTrans aByOS;
			switch (cutDebut)
			{
			case "":
			case "vireo":
				// Takes the transfer program of the OS in current use, not necessarily the SC. If
				// OnCmd_MinMax handles the first value, the method returns true. Otherwise control
				// continues to the shared transfer handling below.
				aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.current);
				if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				break;
			case "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn":
			case "ERROR: TextDiary ":
				// With no arguments, an open control window is closed together with the docking
				// field. Otherwise the action depends on the build status.
				if (cmdValues.Length == 0)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
						return false;
					}
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.docked)
					{
						// When docked, the ship launches if the graph is ready. If not, an anomaly
						// query is made whose argument depends on whether
						// lastRegisteredSector.superc reports IsLyoko.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReadyToLaunch())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().OpenLaunch();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsLyoko())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("\n");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
						}
					}
					else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated)
					{
						// When not yet created, the ship is built through the docking field's
						// ExecuteOrClose if the graph is ready. Otherwise an anomaly query is
						// chosen by IsReplika.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReadyToBuild())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("failedOperation");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("préférer la fonction SetState que le SetStateMultiple");
						}
					}
					else
					{
						// Any other build status prints a word message on the SC.
						MSG.AffMultiple(MSG.GetWord("discord"), OSTarget.SC, MSGcolor.blue);
					}
					return false;
				}
				// A module found by name or shortcut takes precedence over the 7- and 3-argument
				// branches. It is shown only with exactly 5 arguments; any other count ends at the
				// final return true.
				if (cmdValues.Length >= 3)
				{
					if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
					{
						SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
						if (cmdValues.Length == 5)
						{
							SkidPanelManager.instance.ShowModule(module);
						}
					}
					else if (cmdValues.Length == 7)
					{
						// Navigation commands need the materialized status and nominal raw power.
						// Otherwise only the builder value command below is tried.
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.materialized && VarG.skidbladnir.rawPowerState == RawPowerState.nominal)
						{
							if (cutValeur0 == "</color>\n" || cutValeur0 == "</color>\n")
							{
								if (cutValeur1 == "PRE_LOAD - LocationsProperties")
								{
									// The autopilot starts only if it is off and a valid
									// destination exists. All these cases return false, including
									// when the autopilot is already running.
									if (!VarG.skidbladnir.autopilot)
									{
										if (!VarG.skidbladnir.HasValidDestination())
										{
											MSG.AffSentence("erreurCoord", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
										}
										else
										{
											Skidbladnir.instance.StartAutopilot(false);
										}
									}
									return false;
								}
							}
							if (cutValeur0 == "FadeOutMusicGroup" || cutValeur0 == " ")
							{
								if (cutValeur1 == "_Contrast")
								{
									// Stops the autopilot only if it is running, and returns true
									// either way.
									if (VarG.skidbladnir.autopilot)
									{
										Skidbladnir.instance.StopAutopilot(true);
									}
									return true;
								}
							}
							if (cutValeur0 == "veryhigh" & cutValeur1_isINT)
							{
								// The height command is refused during a battle, while a battle is
								// starting, or without a driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.AffSentence("Asset for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
									return true;
								}
								// The accepted range is -47 to 6 inclusive. For example, 6 sets
								// the height, while 7 or -48 only prints a message.
								if (cutValeurX1 < -47 || cutValeurX1 > 6)
								{
									MSG.AffMultiple(MSG.GetWord("Asset for "), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								else
								{
									VarG.skidbladnir.SetHeight(cutValeurX1, false);
								}
								return false;
							}
							if (cutValeur0 == "load started: LoadingScene" & cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("_content", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								// The divisor 42f forces float division, so 21 gives half of
								// maxTargetSpeed and 42 gives the full value. With an integer 42,
								// any value below 42 would yield 0. No clamping is done here.
								VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 42f * SkidTurbohelix.maxTargetSpeed, true, true);
								return false;
							}
							if (cutValeur0 == "allChallengesCompleted_offer")
							{
								// The battle check comes before docking and undocking. The driver
								// check only follows them, so docking and undocking work without a
								// driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.AffMultiple("UpdateColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
								}
								// This switch has no default, so unmatched values go on to the
								// driver check and the second switch.
								switch (cutValeur1)
								{
								case "carthageSensorsSmaller":
								case "targetXisntDockedTower":
								case "tpout":
									if (!VarG.skidbladnir.TryDock())
									{
										MSG.Aff("LineFadeInFromLG", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
									return false;
								case "height":
								case "":
								case "yellow":
									if (!VarG.skidbladnir.TryUndock(false, false, false, true))
									{
										MSG.AffSentence("null", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
									}
									return false;
								}
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.AffSentence("transBarreAlphaInOut", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return false;
								}
								// Results differ by action: enter, align, dive and unmatched
								// values return true, while leave returns false.
								switch (cutValeur1)
								{
								case "materCodeFrontiere":
								case "ShinySSR":
									if (!VarG.skidbladnir.TryEnterCurrent())
									{
										MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
									return true;
								case "Task_LOAD - GameSceneData COMPLETE":
								case "accentor":
									if (!VarG.skidbladnir.TryLeaveCurrent())
									{
										MSG.AffSentence("readyForSync", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return false;
								case "line withoutIssue: '":
								case "WaitForRenderJobs":
									if (!VarG.skidbladnir.TryAlignCurrent())
									{
										MSG.AffSentence("callVirtIllumination", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									return true;
								case "HideShop called":
								case "Aim":
									if (!VarG.skidbladnir.TryDive())
									{
										MSG.AffSentence("onTeleport, collide with ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								default:
									return true;
								}
							}
							if (cutValeur0 == "manta")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.AffSentence("VirtualCom3D", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								Debug.Log("TranslationMapIdle");
								// An integer value is treated as a sector number. Otherwise the
								// value is tried as a territory name whose superc is VarG.scLyoko.
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToSector(cutValeurX1))
									{
										MSG.Aff("open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									}
									return false;
								}
								// FindByName is checked first, so GetByNameInAnySuperc is only
								// called for a known name. VarG.carthage routes to the passage;
								// other territories route to their tunnel.
								if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByNameInAnySuperc(cutValeur1).GetSuperc() == VarG.scLyoko)
								{
									if (Territoire.GetByName(cutValeur1) == VarG.carthage)
									{
										VarG.skidbladnir.TryGoToPassage();
									}
									else
									{
										VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
									}
									return false;
								}
								switch (cutValeur1)
								{
								case "exiting tower which can't be found anymore (destroyed while trying to enter it?)":
									VarG.skidbladnir.TryGoToTower();
									return false;
								case "laptop as closed":
								case "M":
									VarG.skidbladnir.TryGoToPassage();
									return false;
								case "ContinueSetAndPlay: ":
								case "_scanlinesSpeed":
									VarG.skidbladnir.TryGoToSea();
									return true;
								default:
									return false;
								}
							}
							// Materialized with nominal power but no matching first value returns
							// true.
							return true;
						}
						if (cutValeur0 == "cancel comCard " || cutValeur0 == "avancerx")
						{
							// Without the materialized and nominal state, these first values are
							// passed to the virtual builder as a seaLevel setting.
							ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_SetValue(cutDebut, global::VirtualBuildValue.seaLevel, cutValeur1, ">>>>>>>>>STAY ON LYOKO");
							return true;
						}
						return true;
					}
					else if (cmdValues.Length == 3)
					{
						Debug.Log(string.Concat(cutValeur0, cutValeur1, cutValeur2_isINT.ToString(), "masterVolume"));
						// The three-argument sector jump requires the navigating status and
						// boosted raw power.
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.navigating && VarG.skidbladnir.rawPowerState == RawPowerState.boosted)
						{
							// The second value must equal the looked-up word for "skid", and that
							// word must also differ from both excluded literals. The third value
							// must parse as an integer; that integer is the target sector.
							if ((cutValeur0 == "mcode" && (!(cutValeur1 == "desert") && !(cutValeur1 == "Ch91") && cutValeur1 == MSG.GetWord("skid"))) & cutValeur2_isINT)
							{
								// Here IsFullyEmpty takes the place of the driver check used in
								// the materialized branch.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
								{
									MSG.AffMultiple("cannot find animator component on characterModel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return true;
								}
								if (!VarG.skidbladnir.TryGoToSector(cutValeurX2))
								{
									MSG.AffSentence(" (inNavskid!)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return true;
							}
							return true;
						}
					}
				}
				return true;
			default:
				return false;
			}
			// Shared transfer handling: no arguments toggles the transfer program. Then the
			// program window must be open and the mission started.
			if (cmdValues.Length == 0)
			{
				aByOS.ExecuteOrClose();
				return false;
			}
			if (!aByOS.IsOpen(false))
			{
				global::GestionnaireProcedures.Module_LogLengthInfo();
				return true;
			}
			if (!MissionManager.started)
			{
				global::IFSCL.MSG.Aff_OnCurrent("syncfrom", MSGcolor.white);
				return false;
			}
			// Only seven-argument commands are handled further; every other count returns false.
			if (cmdValues.Length == 7)
			{
				// Warrior ids are matched before the keyword switch, so a value that is a warrior
				// id never reaches it.
				if (global::LyokoGuerrier.IsFoundByIgSkidId(cutValeur0))
				{
					// Jeremie and Taldalor are excluded from transfer even when known and available.
					if (global::LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && global::LyokoGuerrier.GetStaticByIgSkidId(cutValeur0).IsGameAvailable() && global::LyokoGuerrier.GetNonStaticByIgSkidId(cutValeur0) != VarG.jeremie && global::LyokoGuerrier.GetNonStaticByIgSkidId(cutValeur0) != VarG.taldalor)
					{
						// In embarquement mode, list changes are refused with a message. Otherwise
						// a follow list is built if the look is already done, or a look list if it
						// is not.
						if (aByOS.skidTransMode == SkidTransMode.embarquement)
						{
							aByOS.AffSentence("_EmissionColor", MSGcolor.yellow);
						}
						else if (aByOS.IsLookAlreadyDone(global::LyokoGuerrier.GetByName(cutValeur0)))
						{
							aByOS.CreateListFollow(global::LyokoGuerrier.GetStaticByIgSkidId(cutValeur0));
							aByOS.AffMultiple(global::IFSCL.MSG.GetSentence("\n").Replace("STOPLOOK - cannot find lookActor: ", global::LyokoGuerrier.GetNonStaticByIgSkidId(cutValeur0).nomTraduit), MSGcolor.blue);
						}
						else
						{
							aByOS.CreateListLook(global::LyokoGuerrier.GetStaticByIgSkidId(cutValeur0));
							aByOS.AffMultiple(global::IFSCL.MSG.GetSentence("cbVertanimOff").Replace("", global::LyokoGuerrier.GetNonStaticByIgSkidId(cutValeur0).nomTraduit), MSGcolor.red);
						}
						return true;
					}
					// Warriors that are unknown from the SC, unavailable, or excluded above all
					// get this message.
					global::IFSCL.MSG.Aff("yumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
					return true;
				}
				switch (cutValeur0)
				{
				case "</img>":
				case "teamMembers":
					// Team selection is refused during embarquement.
					if (aByOS.skidTransMode == SkidTransMode.embarquement)
					{
						aByOS.AffSentence("", MSGcolor.white);
					}
					else
					{
						aByOS.SelectTeamMembers();
					}
					return true;
				case "SetupLwTabContent ":
					if (aByOS.skidTransMode != SkidTransMode.embarquement)
					{
						aByOS.SelectAll();
					}
					else
					{
						aByOS.AffSentence("fwdx", MSGcolor.white);
					}
					return true;
				case " ":
					aByOS.OnCmd_Exe();
					return true;
				case "couldn't find FVirtualShellPrefab component in parent: ":
				case "cadreTransfReverse":
				case "":
					Debug.Log("demarrage");
					// Switches the transfer program into embarquement through UpdateStatusMulti.
					aByOS.UpdateStatusMulti(SkidTransMode.embarquement, false);
					return true;
				case "aelita":
				case "-1":
				case "TestScene_RealPlayer":
					// Sets the translation status and, unlike the other keywords, returns false.
					aByOS.SetStatus(SkidTransMode.translation, false);
					return false;
				case "\\n":
				case "_Interpolation":
				case "w":
				case "Camera_Strategic":
					// Disembarking and detranslating are only possible while the ship is in a
					// Replika. Otherwise an anomaly is reported.
					if (VarG.skidbladnir.IsInReplika())
					{
						aByOS.UpdateStatusMulti(SkidTransMode.debarquement, true);
					}
					else
					{
						aByOS.CompositeAnomaly(AnomalyString.cannotDisembark);
					}
					return true;
				case " is not a LW":
				case " -- ":
				case "navskid":
				case " SHIELD | ":
					if (VarG.skidbladnir.IsInReplika())
					{
						aByOS.UpdateStatus(SkidTransMode.detranslation, false);
					}
					else
					{
						aByOS.CompositeAnomaly(AnomalyString.cannotDetranslate);
					}
					return true;
				default:
					// Any unmatched keyword prints a message and returns true.
					MSG.Aff(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return true;
				}
			}
			return false;
		}
	}
}
