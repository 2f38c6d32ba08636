using IFSCL.Programs;
using IFSCL.RealWorld;
using System;
using System.Runtime.InteropServices;
using Translations;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// Returns true early when either gate fails or when cutDebut matches no case; every case
		/// except the first pair returns inside the switch.
		/// </summary>
		public static bool __BB_OBFUSCATOR_8(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.realWorld).installed)
			{
				return true;
			}
			// Only the first case pair assigns this, and only that pair reaches the code after the
			// switch, so it is always set there.
			PrgSkidTrans stransc;
			switch (cutDebut)
			{
			case "energieTourIdle":
			case "Targetting, battleG_targetCount = ":
				stransc = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.realWorld);
				// When OnCmd_MinMax reports true, the command is treated as consumed and the
				// method returns false without the token-count handling below.
				if (stransc.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				break;
			case "Fx_CloneAnalysis_Prefab":
			case "merlin":
				// Any token count other than one is forwarded, including zero, which
				// ExecuteShipCommand rejects by returning false.
				if (cmdValues.Length != 1)
				{
					return ExecuteShipCommand(cmdValues, cutDebut, cutValeur0, cutValeur1, cutValeur1_isINT, cutValeurX1, cutValeur2_isINT, cutValeurX2);
				}
				// With the control window closed, the branch depends on the ship's build status;
				// with it open, both windows are closed instead.
				if (!ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
				{
					if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.inDestruction)
					{
						// The graph check decides between running the windows directly and raising
						// an anomaly query whose text depends on whether the last registered
						// sector's superc is a Replika.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_36())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
						}
						else
						{
							if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("<color=#B93E41FF>");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("rampant");
							}
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_111())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else
						{
							if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("ch01");
							}
							else
							{
								ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("maze");
							}
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_32(MSG.GetWord("waitingAgendaIdle"), OSTarget.realWorld, MSGcolor.blue);
					}
					// Every closed-window path returns true, even when only a status message was
					// shown.
					return true;
				}
				else
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
				}
				return false;
			default:
				return true;
			}
			// A bare label just toggles the PrgSkidTrans window and returns false.
			if (cmdValues.Length == 1)
			{
				stransc.ExecuteOrClose();
				return false;
			}
			else
			{
				// Arguments are only acted on while the transfer window is open; otherwise the
				// procedure call runs and true is returned.
				if (!stransc.IsOpen(true))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_35();
					return true;
				}
				if (!MissionManager.started)
				{
					MSG.__BB_OBFUSCATOR_89("skidbladnir", MSGcolor.green);
					return false;
				}
				// Only three-token commands go further; two tokens, or four or more, fall through
				// to the final return true.
				if (cmdValues.Length == 3)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
					{
						// The named warrior must be known from SC and available in the game, and
						// must not be VarG.jeremie or VarG.taldalor.
						if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0) != VarG.taldalor)
						{
							if (stransc.skidTransMode == SkidTransMode.nothing)
							{
								stransc.AffSentence("SIGNAL onReadyToQuit", MSGcolor.grey);
							}
							else
							{
								if (stransc.__BB_OBFUSCATOR_148(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0)))
								{
									stransc.__BB_OBFUSCATOR_107(LyokoGuerrier.GetByName(cutValeur0));
									stransc.AffMultiple(MSG.GetSentence("to").Replace("dLight_corridor", LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit), MSGcolor.blue);
								}
								else
								{
									stransc.__BB_OBFUSCATOR_52(LyokoGuerrier.GetByName(cutValeur0));
									stransc.AffMultiple(MSG.GetSentence("\n").Replace("ruby", LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit), MSGcolor.red);
								}
							}
							// Any accepted warrior name returns true, whichever branch ran.
							return true;
						}
						else
						{
							// A name that passes the lookup but fails the eligibility checks
							// returns false.
							MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
					}
					else
					{
						// A token that is not a warrior name is matched as a keyword; the empty
						// string is one of the accepted values.
						switch (cutValeur0)
						{
							case "Memory":
								if (stransc.skidTransMode != SkidTransMode.nothing)
								{
									stransc.__BB_OBFUSCATOR_125();
								}
								else
								{
									stransc.AffSentence("recherche_en_cours TO true", MSGcolor.white);
								}
								return false;
							case "public":
								stransc.OnCmd_Exe();
								return false;
							case "carthage":
							case "violet":
							case "ms":
							case "":
								Debug.Log("taldalor");
								// Resets the transfer mode to nothing; compare the translation,
								// detranslation and iris modes set by the later cases.
								stransc.__BB_OBFUSCATOR_50(SkidTransMode.nothing, true);
								return true;
							case "</color>":
							case "CreateMonsters_TYPE3":
								if (stransc.skidTransMode == SkidTransMode.embarquement)
								{
									stransc.AffSentence("bristlebill", MSGcolor.white);
								}
								else
								{
									stransc.__BB_OBFUSCATOR_8();
								}
								return false;
							case "ALT+ ALT GR":
							case "xana - veut prendre Controle de la Tour (ID universel):  ":
							case " ":
								stransc.__BB_OBFUSCATOR_64(SkidTransMode.translation, true);
								return true;
							case "GetOntoChair":
							case "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ":
							case "HyperscanMap_Idle":
								// Detranslation is allowed only while the ship is in a Replika;
								// elsewhere an anomaly response is shown and false is returned.
								if (VarG.skidbladnir.IsInReplika())
								{
									stransc.__BB_OBFUSCATOR_56(SkidTransMode.detranslation, true);
								}
								else
								{
									stransc.CompositeAnomaly(AnomalyString.RESPONSE_TEST);
								}
								return false;
							case "scstat":
							case "params_editor":
							case "jimmorales":
							case "blocMenu_levelonoff":
							case "scrubbird":
								// Iris mode is allowed only inside a Replika, as above, but this
								// case returns true on both paths.
								if (VarG.skidbladnir.IsInReplika())
								{
									stransc.__BB_OBFUSCATOR_116(SkidTransMode.iris, false);
								}
								else
								{
									stransc.CompositeAnomaly(AnomalyString.BENEDICTINE);
								}
								return true;
							default:
								// An unknown keyword shows a grey message and still returns true.
								MSG.__BB_OBFUSCATOR_17("cannot continue route to tower - it is not accessible anymore, back to origin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
						}
					}
				}
				return true;
			}
		}

		private static bool ExecuteShipCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Fewer than two tokens skip everything and reach the final return false.
			if (cmdValues.Length >= 2)
			{
				// A name or shortcut that resolves to a module takes priority over every other
				// keyword; only five-token forms open that module's panel, and both outcomes end
				// in false.
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length != 5)
					{
						return false;
					}
					SkidPanelManager.instance.__BB_OBFUSCATOR_43(module);
				}
				else
				{
					if (cmdValues.Length == 5)
					{
						// Five-token commands act only before the ship exists; in any other status
						// they return true with no action.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
						{
							// A non-zero transition on the linked guide blocks the command with a
							// red message.
							if (VarG.skidbladnir.linkedLGuide.lgTransition != 0)
							{
								MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("") + "align" + MSG.__BB_OBFUSCATOR_64("couldn't load PupitreSub saved data for "), OSTarget.superCalculateur, MSGcolor.red);
								return false;
							}
							switch (cutValeur0)
							{
								case "ideogrammes_idle":
									VarG.skidbladnir.Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.RTTP);
									return true;
								case "":
									VarG.skidbladnir.__BB_OBFUSCATOR_71();
									return true;
								default:
									return false;
							}
						}
						else
						{
							return true;
						}
					}
					else if (cmdValues.Length == 8)
					{
						// Eight tokens while the ship is not in power-up with power received: only
						// two cutValeur0 values reach the builder call, and any other value
						// returns true.
						if (((IFSCL.VirtualWorld.VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() != VirtualBuildStatus.inPowerUp || VarG.skidbladnir.rawPowerState != RawPowerState.PowerReceived)
						{
							if (!(cutValeur0 == "\nend type virtual_structure" || cutValeur0 == " "))
							{
								return true;
							}
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.structure, cutValeur1, "s.encrypt");
							return false;
						}
						else
						{
							// Powered ship: cutValeur0, together with cutValeur1 in some branches,
							// selects one action; a form that matches no branch falls through to
							// the final return false.
							if ((cutValeur0 == "rebootCaused" || cutValeur0 == "- missingReadmeName -") && cutValeur1 == "VolumeVoix")
							{
								// Under autopilot this form is ignored and returns false.
								if (VarG.skidbladnir.autopilot)
								{
									return false;
								}
								if (!VarG.skidbladnir.__BB_OBFUSCATOR_116())
								{
									MSG.__BB_OBFUSCATOR_90("</color>]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								}
								else
								{
									Skidbladnir.instance.__BB_OBFUSCATOR_40(true);
								}
								return false;
							}
							else if ((cutValeur0 == "" || cutValeur0 == "translation") && cutValeur1 == "wagtail")
							{
								if (VarG.skidbladnir.autopilot)
								{
									Skidbladnir.instance.__BB_OBFUSCATOR_79(true);
								}
								return true;
							}
							else if (cutValeur0 == "terminate" && cutValeur1_isINT)
							{
								// Rejected during a battle, while one is starting, or when there
								// is no driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("dive", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								}
								else
								{
									// Only values from -103 to -43 inclusive are accepted: -50 is
									// applied, while -40 and -110 both give the red error.
									if (cutValeurX1 > -43 || cutValeurX1 < -103)
									{
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("forest"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
									else
									{
										VarG.skidbladnir.__BB_OBFUSCATOR_43(cutValeurX1, false);
									}
									return false;
								}
							}
							else if (cutValeur0 == "purpleBarAnim" && cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.__BB_OBFUSCATOR_17("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
									return true;
								}
								else
								{
									// The integer is scaled so that 1199 maps to
									// SkidTurbohelix.maxTargetSpeed: 0 gives 0, and 600 gives
									// about half. The 1199f literal keeps the division in floating
									// point, so small values are not truncated to zero.
									VarG.skidbladnir.turboHelix.__BB_OBFUSCATOR_2(cutValeurX1 / 1199f * SkidTurbohelix.maxTargetSpeed, true, true);
									return true;
								}
							}
							else if (cutValeur0 == "RTCam_")
							{
								// Unlike the sibling branches, this guard does not require a
								// driver, so the first switch can run without one.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.__BB_OBFUSCATOR_17("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
									return false;
								}
								else
								{
									// A cutValeur1 that matches neither group here falls through
									// to the driver check and then the second switch.
									switch (cutValeur1)
									{
										case "noLwSelected":
										case " | destinationLoc = ":
										case "OnBehaviourPlay":
											if (!VarG.skidbladnir.TryDock())
											{
												MSG.__BB_OBFUSCATOR_59("<color=cyan>AFTERSTART</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
											}
											return false;
										case "letter":
										case "_Origin":
										case "xana voudrait créer des monstres mais c'est indispo dans le réseau pour l'instant":
											if (!VarG.skidbladnir.__BB_OBFUSCATOR_10(false, false, false, false))
											{
												MSG.__BB_OBFUSCATOR_17("SfxRealworld", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
											}
											return true;
									}
									// Every action in the switch below needs a driver.
									if (!VarG.skidbladnir.IsThereDriver())
									{
										MSG.__BB_OBFUSCATOR_59("replikaMonsterSpot", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
										return true;
									}
									switch (cutValeur1)
									{
										case "":
										case "xana":
											if (!VarG.skidbladnir.TryDive())
											{
												MSG.__BB_OBFUSCATOR_59("AUDIO_FR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											}
											return true;
										case "pt":
										case "<img>":
											if (!VarG.skidbladnir.TryLeaveCurrent())
											{
												MSG.__BB_OBFUSCATOR_59("SeekToAttack reset to 0", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											}
											return false;
										case "sentenceTranslation_":
										case "' LOAD ENDED in ":
											if (!VarG.skidbladnir.TryEnterCurrent())
											{
												MSG.__BB_OBFUSCATOR_59("inconnu", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black);
											}
											return true;
										case "diffvirt":
										case "- missingReadmeName -":
											if (!VarG.skidbladnir.TryAlignCurrent())
											{
												MSG.Aff("missing location reference", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
											}
											return true;
										default:
											return true;
									}
								}
							}
							else if (cutValeur0 == "<line-indent=29>systemicglobal</line-indent>\n")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.__BB_OBFUSCATOR_59("_UN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return true;
								}
								Debug.Log("...");
								// An integer argument is taken as a tower number; any other
								// argument is looked up as a territory name first and then as a
								// fixed destination keyword.
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
									{
										MSG.__BB_OBFUSCATOR_18("Physics.SimulateInMilliseconds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
									return true;
								}
								else
								{
									if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_28() == VarG.scLyoko)
									{
										if (IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_57(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
										}
										return true;
									}
									// A name that matches no case leaves the branch and returns
									// false.
									switch (cutValeur1)
									{
										case "velvetbreast":
											VarG.skidbladnir.TryGoToGarage();
											return false;
										case "OnNotify CommonMarker":
										case "pause":
											VarG.skidbladnir.TryGoToPassage();
											return false;
										case "tentative de minimisation de la fenetre":
										case ", FadeEndType is required":
											VarG.skidbladnir.TryGoToSea();
											return true;
									}
								}
							}
						}
					}
					else if (cmdValues.Length == 4)
					{
						Debug.Log(cutValeur0 + "scanPasses" + cutValeur1 + cutValeur2_isINT + "debutFermetureLabyrinthe_p3");
						// Four-token commands act only while the ship is in destruction and not
						// powered; otherwise execution reaches the final return false.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
						{
							// Rejected when the second value is not an integer, or when cutValeur0
							// is "undock" and cutValeur1 is none of the three allowed values; any
							// other cutValeur0 passes on the integer check alone.
							if ((cutValeur0 == "undock" && cutValeur1 != "meduse" && cutValeur1 != "fr" && cutValeur1 != MSG.__BB_OBFUSCATOR_11("carthageSecurityDoor_Code")) || !cutValeur2_isINT)
							{
								return false;
							}
							// Also refused when the ship is fully empty, with a yellow message and
							// a true result.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
							{
								MSG.Aff("global", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
							// Uses the second integer value as the tower number, unlike the
							// eight-token form, which uses the first.
							if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
							{
								MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							}
							return false;
						}
					}
					else
					{
						// Token counts other than 4, 5 or 8 that name no module return false.
						return false;
					}
				}
			}
			return false;
		}
	}
}
