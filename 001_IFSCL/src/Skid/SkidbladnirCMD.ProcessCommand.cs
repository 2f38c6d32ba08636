/*
 * Routes one console command for the vehicle held in VarG.skidbladnir to the skid control, docking
 * field, virtual builder and transfer programs, or to the vehicle itself. ProcessCommand first
 * requires ProgramsF.IsUsingScOrBranchedLp and an installed PrgSkidControl on HOME. It then picks
 * a command family from cutDebut and an action from the argument count and from cutValeur0 and
 * cutValeur1. Refusals and failures are reported through MSG, mostly on the OS given by
 * Pupitre.GetCurrentlyUsedOS. Every path ends by returning a bool.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid;

public partial class SkidbladnirCMD
{
	/// <summary>
	/// cmdValues is only used for its length, which selects the form of a command. cutValeurX1 and
	/// cutValeurX2 are read only after the matching cutValeur1_isINT or cutValeur2_isINT flag has
	/// been checked, so their values are ignored when the flag is false.
	/// </summary>
	public static bool ProcessCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
	{
		if (!ProgramsF.IsUsingScOrBranchedLp())
		{
			return true;
		}
		// The lookup is by HOME, so a skid control program installed only on another OS still ends
		// every command here with true.
		if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.HOME).installed)
		{
			return true;
		}
		// Each family returns from inside the switch except the first case pair. When OnCmd_MinMax
		// returns false for that pair, execution breaks out and continues with the PrgSkidTrans
		// handling below the switch. Any other cutDebut returns true without doing anything.
		switch (cutDebut)
		{
		case " skidbladnir - ":
		case "</color>":
		{
			PrgSkidTrans aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.HOME);
			// cutValeur0 and the argument count are passed through unchanged, and a true answer
			// ends the command with false.
			if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			break;
		}
		case "x":
		case "Show PopCard: ":
			// With no arguments, an open control window is closed together with the docking field
			// window. Otherwise the action depends on the build status of the vehicle: created,
			// notCreated, or any other status, which gets a red message.
			if (cmdValues.Length == 1)
			{
				if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
				{
					ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
					ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
					return false;
				}
				if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.created)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_36())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<PrgSkidDockingField>().__BB_OBFUSCATOR_25();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_67())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("BitmapContent/Spritesheet/sps_scanPortraits");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Lyoko API got an issue accessing files");
					}
				}
				else if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.notCreated)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().graph.__BB_OBFUSCATOR_92())
					{
						ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.__BB_OBFUSCATOR_28())
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("body");
					}
					else
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("[X]");
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("_BaseTex"), OSTarget.HOME, MSGcolor.red);
				}
				return true;
			}
			// Arguments are only read here when there are at least two values.
			if (cmdValues.Length >= 2)
			{
				// The module is looked up by cutValeur0 as either a name or a shortcut. Only an
				// exact count of two opens it through SkidPanelManager. Longer counts whose first
				// argument names a module fall through to the return false at the end of the
				// family.
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule module_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 2)
					{
						SkidPanelManager.instance.__BB_OBFUSCATOR_26(module_ByNameOrShortcut);
					}
				}
				else
				{
					if (cmdValues.Length == 8)
					{
						// Eight values require a virtualized vehicle. With a free squad transition
						// only the two listed actions run. Any other transition state prints an
						// error on CDLOCAL instead.
						if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus.virtualized)
						{
							return true;
						}
						if (VarG.skidbladnir.linkedLGuide.lgTransition == SquadTransition.free)
						{
							switch (cutValeur0)
							{
							case "sub":
								((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_35(DematerOriginType.RTTP);
								return true;
							case "TeleportTo ":
								VarG.skidbladnir.__BB_OBFUSCATOR_76();
								return true;
							default:
								return false;
							}
						}
						MSG.__BB_OBFUSCATOR_32(MSG.GetWord("DF_day4500") + "missingMatercodesBypassedWithSkid" + MSG.GetSentence("potdecolle"), OSTarget.CDLOCAL, MSGcolor.red);
						return false;
					}
					if (cmdValues.Length == 2)
					{
						// Two-value commands act on a vehicle that is inCreation with initialized
						// raw power. In any other state the else branch further down handles them.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.initialized)
						{
							if ((cutValeur0 == "virtualShellBigOpening" || cutValeur0 == "vehicle is virted inside digital sea (below sea line), so the lyokowarrior cannot go on it") && cutValeur1 == "SETUP TOOLBAR")
							{
								if (!VarG.skidbladnir.autopilot)
								{
									if (VarG.skidbladnir.__BB_OBFUSCATOR_116())
									{
										Skidbladnir.instance.__BB_OBFUSCATOR_79(earlyBool: true);
									}
									else
									{
										MSG.__BB_OBFUSCATOR_18("initialized", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
								}
								return false;
							}
							if ((cutValeur0 == "lecteur NextStep called for item " || cutValeur0 == "ą") && cutValeur1 == "energieCase1Anm")
							{
								if (VarG.skidbladnir.autopilot)
								{
									Skidbladnir.instance.__BB_OBFUSCATOR_79(earlyBool: false);
								}
								return true;
							}
							if (cutValeur0 == "confirm action" && cutValeur1_isINT)
							{
								// Steering commands share the same gate: no battle under way, no
								// battle starting, and a driver on board.
								if (!VarG.skidbladnir.linkedLGuide.battleProfile.inBattle && !VarG.skidbladnir.startingBattle && VarG.skidbladnir.IsThereDriver())
								{
									// Only integers from -179 to -97 inclusive are accepted. For
									// example, -120 is passed to SetCapTarget with
									// alignWithImmediately false, while -90 or -180 only prints
									// the green message.
									if (cutValeurX1 <= -97 && cutValeurX1 >= -179)
									{
										VarG.skidbladnir.SetCapTarget(cutValeurX1, alignWithImmediately: false);
									}
									else
									{
										MSG.__BB_OBFUSCATOR_32(MSG.GetWord("loopWaitCodeMarker"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									}
								}
								else
								{
									MSG.__BB_OBFUSCATOR_59("grey", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return false;
							}
							if (cutValeur0 == "trogon" && cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("autobus", Pupitre.GetCurrentlyUsedOS(), MSGcolor.italic);
								}
								else
								{
									// The integer is scaled against 202 using float division. For
									// example, 101 gives 101 / 202 = 0.5, so the target is half of
									// SkidTurbohelix.maxTargetSpeed.
									VarG.skidbladnir.turboHelix.SetSpeedTarget(cutValeurX1 / 202f * SkidTurbohelix.maxTargetSpeed, true, true);
								}
								return true;
							}
							if (cutValeur0 == "lyoko")
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.Aff("_UN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.italic);
									return true;
								}
								switch (cutValeur1)
								{
								case "Texture2D_62122E41":
								case "RemoveSlidePortraitDirectly":
								case "push black manta to follow supersmoked character after battle":
									if (!VarG.skidbladnir.TryDock())
									{
										MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
									return true;
								case "Asset for ":
								case "chachalaca":
								case "es-ES":
									if (!VarG.skidbladnir.__BB_OBFUSCATOR_64(earlyBool: true, doin: true, prioDeck: false, drop2ndPlace: true))
									{
										MSG.__BB_OBFUSCATOR_59("overwing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									}
									return false;
								}
								// Any value not matched by the switch needs a driver before
								// entering, leaving or aligning.
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("replika isn't morphed, avoid touching territoire component", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return false;
								}
								if (cutValeur1 == "apalis" || cutValeur1 == "locked")
								{
									if (!VarG.skidbladnir.TryEnterCurrent())
									{
										MSG.Aff("Sprites/Default", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								}
								if (cutValeur1 == "" || cutValeur1 == "_vmap")
								{
									if (!VarG.skidbladnir.TryLeaveCurrent())
									{
										MSG.Aff("tour ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.very_red);
									}
									return false;
								}
								if (cutValeur1 == "hasGarageAtkOnce should be false" || cutValeur1 == "")
								{
									if (!VarG.skidbladnir.TryAlignCurrent())
									{
										MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								}
								if (cutValeur1 == "" || cutValeur1 == "storyDate")
								{
									if (!VarG.skidbladnir.__BB_OBFUSCATOR_31())
									{
										MSG.__BB_OBFUSCATOR_17("Sector not found in lyoko3D miniature", Pupitre.GetCurrentlyUsedOS(), MSGcolor.very_red);
									}
									return false;
								}
								return true;
							}
							if (cutValeur0 == "")
							{
								if (!VarG.skidbladnir.linkedLGuide.battleProfile.inBattle && !VarG.skidbladnir.startingBattle && VarG.skidbladnir.IsThereDriver())
								{
									Debug.Log("_EmissionColor");
									if (cutValeur1_isINT)
									{
										if (!VarG.skidbladnir.__BB_OBFUSCATOR_108(cutValeurX1))
										{
											MSG.__BB_OBFUSCATOR_18("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										}
										return false;
									}
									if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).__BB_OBFUSCATOR_87() == VarG.scLyoko)
									{
										if (Territoire.__BB_OBFUSCATOR_46(cutValeur1) == VarG.carthage)
										{
											VarG.skidbladnir.TryGoToPassage();
										}
										else
										{
											VarG.skidbladnir.TryGoToTunnel(Territoire.__BB_OBFUSCATOR_46(cutValeur1));
										}
										return true;
									}
									// The three handled values break and return false. Any unknown
									// value returns true with no action.
									switch (cutValeur1)
									{
									case "0000.00":
										VarG.skidbladnir.__BB_OBFUSCATOR_107();
										break;
									case " | delay = ":
									case "":
										VarG.skidbladnir.TryGoToPassage();
										break;
									case " has terrainSurvol component so should have the same named layer mask":
									case "arena":
										VarG.skidbladnir.TryGoToSea();
										break;
									default:
										return true;
									}
									return false;
								}
								MSG.__BB_OBFUSCATOR_59("<", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								return true;
							}
						}
						else
						{
							if (cutValeur0 == "shellNotConnected" || cutValeur0 == "*******************************************\n")
							{
								// cutDebut is forwarded as given, together with
								// VirtualBuildValue.seaVehicle and cutValeur1. Both this path and
								// any other value return true.
								ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "replikaFactoryDanger");
								return true;
							}
							return true;
						}
					}
					if (cmdValues.Length == 8)
					{
						// string.Concat treats the null slots as empty strings. The logged text
						// therefore joins cutValeur0, the two fixed pieces, cutValeur1 and the
						// True or False text of cutValeur2_isINT.
						string[] obj = new string[9] { "telecoms", null, "SetRequiredConfig ", null, null, null, null, null, null };
						obj[0] = cutValeur0;
						obj[3] = "programNotCompiledBefore";
						obj[6] = cutValeur1;
						obj[2] = "SetRequiredConfig ";
						obj[8] = cutValeur2_isINT.ToString();
						Debug.Log(string.Concat(obj));
						if (((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.initialized)
						{
							// The tower number comes from the second integer, cutValeurX2, and is
							// used only when cutValeur2_isINT is set. A vehicle in battle,
							// starting a battle, or reported fully empty is refused.
							if ((cutValeur0 == "transfptc_terrestrial" && (cutValeur1 == "AmbianceManager" || cutValeur1 == "VirtualCom" || cutValeur1 == MSG.__BB_OBFUSCATOR_11("william"))) && cutValeur2_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
								{
									MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.very_red);
								}
								else if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
								{
									MSG.AffSentence("IFSCL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								return false;
							}
							return true;
						}
					}
					else
					{
						// Argument counts not handled by the branches above end here with false.
						return false;
					}
				}
			}
			return false;
		default:
			return true;
		}
		PrgSkidTrans aByOS2 = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.HOME);
		// From here on, each command targets the PrgSkidTrans program on HOME. With no arguments,
		// the window is toggled. Any further arguments require the window to be open, a started
		// mission, and exactly seven values.
		if (cmdValues.Length == 1)
		{
			aByOS2.ExecuteOrClose();
			return false;
		}
		if (!aByOS2.IsOpen(false))
		{
			GestionnaireProcedures.__BB_OBFUSCATOR_75();
			return true;
		}
		if (!MissionManager.started)
		{
			MSG.__BB_OBFUSCATOR_15("*******************************************\n", MSGcolor.green);
			return true;
		}
		if (cmdValues.Length != 7)
		{
			return true;
		}
		if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur0))
		{
			// A warrior can only be toggled in the selection when known from the supercomputer and
			// available in the game, and never when it is Jeremie or Taldalor. While boarding is in
			// progress, selection changes are refused.
			if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0) != VarG.jeremie && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0) != VarG.taldalor)
			{
				if (aByOS2.skidTransMode == SkidTransMode.embarquement)
				{
					aByOS2.AffSentence("classicviewMode", MSGcolor.cyan);
				}
				else if (aByOS2.__BB_OBFUSCATOR_101(LyokoGuerrier.GetByName(cutValeur0)))
				{
					aByOS2.DeselectLW(LyokoGuerrier.GetByName(cutValeur0));
					aByOS2.AffMultiple(MSG.__BB_OBFUSCATOR_64("tit").Replace("allcaps", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
				}
				else
				{
					aByOS2.__BB_OBFUSCATOR_136(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
					aByOS2.AffMultiple(MSG.__BB_OBFUSCATOR_64("FocusNew: ").Replace("cd-fd", LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit), MSGcolor.blue);
				}
				return true;
			}
			MSG.Aff("Editor GameSave", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return true;
		}
		if (cutValeur0 == "jeremie" || cutValeur0 == "specialMap")
		{
			// Clearing the selection needs a transfer mode other than nothing. In mode nothing
			// only a message is shown.
			if (aByOS2.skidTransMode == SkidTransMode.nothing)
			{
				aByOS2.AffSentence("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", MSGcolor.italic);
			}
			else
			{
				aByOS2.UnSelectAll();
			}
			return false;
		}
		if (cutValeur0 == "")
		{
			if (aByOS2.skidTransMode == SkidTransMode.nothing)
			{
				aByOS2.AffSentence("$presetDefault", MSGcolor.red);
			}
			else
			{
				aByOS2.__BB_OBFUSCATOR_69();
			}
			return true;
		}
		if (cutValeur0 == " ")
		{
			aByOS2.OnCmd_Exe();
			return false;
		}
		if (cutValeur0 == " " || cutValeur0 == "VIDEO PrepareCompleted" || cutValeur0 == "" || cutValeur0 == "")
		{
			Debug.Log("looparound");
			// Each mode request starts automatically through autoStart true: mode nothing here and
			// embarquement below.
			aByOS2.__BB_OBFUSCATOR_64(SkidTransMode.nothing, autoStart: true);
			return true;
		}
		if (cutValeur0 == "Interactions[index]: " || cutValeur0 == "ID: {0:00}, " || cutValeur0 == "" || cutValeur0 == "terrainSurvol")
		{
			aByOS2.__BB_OBFUSCATOR_116(SkidTransMode.embarquement, autoStart: true);
			return false;
		}
		if (cutValeur0 == "tpin" || cutValeur0 == "osToolbarScaleDown" || cutValeur0 == "hasGarageAtkOnce should be false" || cutValeur0 == "termine effacement")
		{
			// Debarquement and detranslation are started only while the vehicle is inside a
			// replika. Otherwise a composite anomaly is shown, double_pole for the first and
			// remote for the second.
			if (VarG.skidbladnir.IsInReplika())
			{
				aByOS2.__BB_OBFUSCATOR_56(SkidTransMode.debarquement, recallDeck: false);
			}
			else
			{
				aByOS2.CompositeAnomaly(AnomalyString.double_pole);
			}
			return false;
		}
		if (cutValeur0 == "EnablePauseAndFreeze" || cutValeur0 == " " || cutValeur0 == "FULL SCREEN TO FALSE" || cutValeur0 == "RANDOMNESS" || cutValeur0 == "reseau")
		{
			if (VarG.skidbladnir.IsInReplika())
			{
				aByOS2.__BB_OBFUSCATOR_116(SkidTransMode.detranslation, autoStart: true);
			}
			else
			{
				aByOS2.CompositeAnomaly(AnomalyString.remote);
			}
			return false;
		}
		// Any first argument not matched above prints this very red message and returns false.
		MSG.Aff("fd_materAelita", Pupitre.GetCurrentlyUsedOS(), MSGcolor.very_red);
		return false;
	}
}
