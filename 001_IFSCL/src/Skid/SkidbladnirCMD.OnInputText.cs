/*
 * Handles typed console commands for the Skidbladnir controls. Two gates run first: the console
 * must be in use, and the control program must be installed on lyokOs. The prefix in cutDebut then
 * picks one of two groups, and within each group the count of cmdValues and the first and second
 * values choose an action. One group drives the PrgSkidTrans window, selecting warriors and
 * switching its modes. The other opens or closes the control and docking-field windows, toggles
 * module panels, and runs autopilot, docking, current and territory commands on the shared
 * VarG.skidbladnir; the returned bool varies by branch and is left to the caller.
 */
using System;
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
	public partial class SkidbladnirCMD
	{
		/// <summary>
		/// cutValeurX1 is only read in branches that have just tested cutValeur1_isINT as true, and
		/// cutValeurX2 only after cutValeur2_isINT.
		/// </summary>
		public static bool OnInputText(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Both gates return false before any argument is looked at, so nothing below runs
			// without them.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.lyokOs).installed)
			{
				return false;
			}
			switch (cutDebut)
			{
			case "Show PopCard: ":
			case " cannot be added. Already in currentGame":
			{
				// The transfer program is fetched for OSTarget.lyoko, a different target from the
				// lyokOs used by the installation gate.
				PrgSkidTrans aByOS = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.lyoko);
				// OnCmd_MinMax gets the first chance to consume the command; when it returns true,
				// nothing else in this group runs.
				if (aByOS.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A bare prefix with no values opens or closes the window instead of issuing an
				// action.
				if (cmdValues.Length == 0)
				{
					aByOS.ExecuteOrClose();
					return true;
				}
				// Order matters: the window must be open and a mission started before any argument
				// is parsed, and each failing check prints a message and stops.
				if (!aByOS.IsOpen(false))
				{
					GestionnaireProcedures.AnnounceInterfaceUnavailable();
					return true;
				}
				if (!MissionManager.started)
				{
					MSG.Aff_OnCurrent("", MSGcolor.purple);
					return true;
				}
				if (cmdValues.Length == 5)
				{
					// A known warrior name toggles that warrior's selection: if already selected
					// its indexors are removed, otherwise added, and the translated name is
					// inserted into a localized template. VarG.jeremie and VarG.taldalor fall to
					// the message below even when known and available.
					if (LyokoGuerrier.IsKnown(cutValeur0))
					{
						if (LyokoGuerrier.GetRef(cutValeur0).isKnownFromSC && LyokoGuerrier.Get(cutValeur0).IsGameAvailable() && LyokoGuerrier.Get(cutValeur0) != VarG.jeremie && LyokoGuerrier.Get(cutValeur0) != VarG.taldalor)
						{
							// In embarkation mode, warrior selection only prints a sentence.
							if (aByOS.skidTransMode == SkidTransMode.embarquement)
							{
								aByOS.AffSentence("object not found", MSGcolor.orange);
							}
							else if (aByOS.IsLwSelected(LyokoGuerrier.GetRef(cutValeur0)))
							{
								aByOS.RemoveIndexors(LyokoGuerrier.GetRef(cutValeur0));
								aByOS.AffMultiple(MSG.GetWord("inversClim").Replace("scInterface", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
							}
							else
							{
								aByOS.AddIndexors(LyokoGuerrier.GetByName(cutValeur0));
								aByOS.AffMultiple(MSG.GetSentence("vCam_shotEnd").Replace("no delegateIfConfirm to call", LyokoGuerrier.GetRef(cutValeur0).nomTraduit), MSGcolor.blue);
							}
							return false;
						}
						MSG.Aff("cannot find REF ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
						return false;
					}
					// This branch and the next act only outside embarkation mode; in it they print
					// a sentence instead.
					if (cutValeur0 == "Assets/AddressableAssets/HelpPictos/" || cutValeur0 == " but should't do it because is on Xana's Side")
					{
						if (aByOS.skidTransMode == SkidTransMode.embarquement)
						{
							aByOS.AffSentence("bleu_", MSGcolor.cyan);
						}
						else
						{
							aByOS.ShowGuide();
						}
						return false;
					}
					if (cutValeur0 == "pt-BR")
					{
						if (aByOS.skidTransMode == SkidTransMode.embarquement)
						{
							aByOS.AffSentence("", MSGcolor.white);
						}
						else
						{
							aByOS.Luminator();
						}
						return true;
					}
					if (cutValeur0 == "moveToTunnel")
					{
						aByOS.OnCmd_Exe();
						return false;
					}
					// These keywords call Shwoo towards embarkation, while the next group calls
					// SwitchMode towards it; they are separate paths on the window.
					if (cutValeur0 == "_Rotation" || cutValeur0 == "..." || cutValeur0 == "W" || cutValeur0 == "")
					{
						UnityEngine.Debug.Log("carthage");
						aByOS.Shwoo(SkidTransMode.embarquement, true);
						return true;
					}
					if (cutValeur0 == "" || cutValeur0 == "ReplikaFactorySwapUp" || cutValeur0 == "territoireVmap" || cutValeur0 == "overbike")
					{
						aByOS.SwitchMode(SkidTransMode.embarquement, true);
						return false;
					}
					// Translation and Vertigo are only allowed while the ship is inside a Replika;
					// elsewhere an anomaly is composed from a fixed AnomalyString.
					if (cutValeur0 == "" || cutValeur0 == "WindowFrame_SansEchec" || cutValeur0 == "hoopoe-lark" || cutValeur0 == "RAZbyFENLEREN_step02")
					{
						if (VarG.skidbladnir.IsInReplika())
						{
							aByOS.SwitchMode(SkidTransMode.translation, false);
						}
						else
						{
							aByOS.CompositeAnomaly(AnomalyString.unknBricole50);
						}
						return true;
					}
					if (cutValeur0 == "_ColorNew" || cutValeur0 == "" || cutValeur0 == "' not found for subtitle: " || cutValeur0 == "memoryWindowAppear" || cutValeur0 == "krabe")
					{
						if (VarG.skidbladnir.IsInReplika())
						{
							aByOS.Vertigo(SkidTransMode.embarquement, false);
						}
						else
						{
							aByOS.CompositeAnomaly(AnomalyString.roadblock);
						}
						return false;
					}
					// Any other first value with five values falls through to a generic message.
					MSG.Aff("unavailableTillMissionEnds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return true;
				}
				return false;
			}
			case "BitmapContent/Spritesheet/carteJeuPortrait":
			case "loadAutosave":
				// With no values the command toggles. An open control window closes together with
				// the docking field. Otherwise the build status decides: the windows open when the
				// graph allows it, else an anomaly query is chosen from the last registered
				// sector.
				if (cmdValues.Length == 0)
				{
					if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
					{
						ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
						ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(false);
						return true;
					}
					if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.playing)
					{
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
							ProgramsF.GetA_SC<PrgSkidDockingField>().TryGo();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("<color=");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(" n'est plus paralysé");
						}
					}
					else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
					{
						// When the ship is not created, only the docking field opens, not the
						// control window.
						if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
						}
						else if (VarG.skidbladnir.lastRegisteredSector.superc.IfSpawnedInVirtual())
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("jeremie");
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("voicefalse");
						}
					}
					else
					{
						// Any other build status only prints a sentence.
						MSG.AffMultiple(MSG.GetSentence("used"), OSTarget.lyoko, MSGcolor.blue);
					}
					return false;
				}
				// One or two values end here with true.
				if (cmdValues.Length < 3)
				{
					return true;
				}
				// A module matched by name or shortcut takes precedence over every length-specific
				// branch below.
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule skidModule_ByNameOrShortcut = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 1)
					{
						SkidPanelManager.instance.PanelToggle(skidModule_ByNameOrShortcut);
					}
					return true;
				}
				if (cmdValues.Length == 3)
				{
					// Virtualising and devirtualising are only accepted while building with the
					// linked guide at home. While building with the guide away, an error built
					// from two localized words is shown.
					if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.building)
					{
						if (VarG.skidbladnir.linkedLGuide.lgTransition == LGuideStatus.atHome)
						{
							switch (cutValeur0)
							{
							case "1000-00-00":
								VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
								return true;
							case "DisableFreezeTime_Complete":
								VarG.skidbladnir.Virtualiser();
								return false;
							default:
								return false;
							}
						}
						MSG.AffMultiple(MSG.GetWord("[WORLDpos] AFTER TeleportToPos (WORLD: ") + "" + MSG.GetWord("valuesError"), OSTarget.lyokOs, MSGcolor.red);
						return true;
					}
					return true;
				}
				if (cmdValues.Length == 6)
				{
					// Six-value commands need both the inDestruction status and received power;
					// otherwise only the sea-level submission further down can run.
					if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
					{
						if ((cutValeur0 == " | andDockRequirement = " || cutValeur0 == "engage") && cutValeur1 == "couldn't open a new tab, cancelling all")
						{
							// Engaging does nothing if autopilot is already on, and prints a
							// sentence when the ship is not ready.
							if (!VarG.skidbladnir.autopilot)
							{
								if (VarG.skidbladnir.IsAutopilotReady())
								{
									Skidbladnir.instance.EngageAutopilot(true);
								}
								else
								{
									MSG.AffSentence("[SWAP_SHORTCUT]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
								}
							}
							return true;
						}
						if ((cutValeur0 == "aelita" || cutValeur0 == "StandingTrapWall") && cutValeur1 == "SupersmokeAelita")
						{
							// Power-out only fires while autopilot is on.
							if (VarG.skidbladnir.autopilot)
							{
								Skidbladnir.instance.PowerOut(true);
							}
							return false;
						}
						if (cutValeur0 == "--------------------------------\n" && cutValeur1_isINT)
						{
							// Instrument, speed and territory commands are refused during a
							// battle, while one is starting, or with no driver aboard.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								return false;
							}
							// The accepted range is -189 to -131 inclusive: -150 switches
							// instruments, while -130 or -190 only prints a message.
							if (cutValeurX1 <= -131 && cutValeurX1 >= -189)
							{
								VarG.skidbladnir.TrySwitch_Instruments(cutValeurX1, false);
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord(" is Inactive"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							}
							return false;
						}
						if (cutValeur0 == "razScanProgress" && cutValeur1_isINT)
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("OnTriggerExit ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
								return false;
							}
							// The integer is scaled against 1089, and the float cast keeps the
							// division from truncating. For example, 544 gives about 0.4995 of
							// maxTargetSpeed, where integer division would give 0.
							VarG.skidbladnir.turboHelix.StepUp((float)cutValeurX1 / 1089f * SkidTurbohelix.maxTargetSpeed, false, true);
							return false;
						}
						if (cutValeur0 == "autosaveStory")
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
							{
								MSG.Aff("tabAnmIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
							}
							// Docking and undocking are matched before the driver test, so they
							// work with no driver; the current commands in the second switch need
							// one.
							switch (cutValeur1)
							{
							case "CancelRevirt procedure call":
							case "":
							case "<color=white>display confirm | hasClickedToStart:</color> ":
								if (!VarG.skidbladnir.TryDock())
								{
									MSG.Aff("question", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return false;
							case "shortcut5":
							case "interrupted":
							case "BOODES":
								if (!VarG.skidbladnir.UnDock(false, false, true, false))
								{
									MSG.Aff("go-away-bird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								return true;
							}
							if (!VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff("LOC_scanners", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return false;
							}
							switch (cutValeur1)
							{
							case "_EmissionColor":
							case "amiens":
								if (!VarG.skidbladnir.TryEnterCurrent())
								{
									MSG.Aff("Scanner initiated, id ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								return true;
							case "indispoVersion":
							case "ę":
								if (!VarG.skidbladnir.TryLeaveCurrent())
								{
									MSG.Aff("rebootInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return false;
							case "goldfinch":
							case "callToAction: leader is NULL, we hide":
								if (!VarG.skidbladnir.TryAlignCurrent())
								{
									MSG.Aff("link", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return true;
							case "holosocle_open":
							case "_TextureColor":
								if (!VarG.skidbladnir.TryDive())
								{
									MSG.Aff("Untagged", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								}
								return true;
							default:
								return true;
							}
						}
						if (cutValeur0 == "keyboardInput_Run")
						{
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
							{
								MSG.Aff(".psd[", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return true;
							}
							UnityEngine.Debug.Log("procDevirtImpo");
							// An integer picks the active territory by number. Otherwise the value
							// is tried as a territory name on the Lyoko screen, and last as a
							// fixed keyword.
							if (cutValeur1_isINT)
							{
								if (!VarG.skidbladnir.TrySwitchActiveTer(cutValeurX1))
								{
									MSG.Aff("\nauto reorg*********************ok", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								}
								return true;
							}
							if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetScreen() == VarG.scLyoko)
							{
								// Carthage is reached through the passage rather than a tunnel.
								if (Territoire.GetByName_NoCreate(cutValeur1) == VarG.carthage)
								{
									VarG.skidbladnir.TryGoToPassage();
								}
								else
								{
									VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName_NoCreate(cutValeur1));
								}
								return false;
							}
							switch (cutValeur1)
							{
							case "emplacements_DESCR":
								VarG.skidbladnir.TryGoToGarage();
								return false;
							case "crane":
							case "[X]":
								VarG.skidbladnir.TryGoToPassage();
								return true;
							case "DESCR":
							case "GetTotalChars() ":
								VarG.skidbladnir.TryGoToSea();
								return false;
							default:
								return true;
							}
						}
						return true;
					}
					if (cutValeur0 == "ok" || cutValeur0 == "_")
					{
						// The original prefix is passed along with the sea-level value to the
						// builder.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "");
						return true;
					}
					return true;
				}
				if (cmdValues.Length == 4)
				{
					// Slots 3, 4, 6 and 7 stay null, which string.Concat writes as empty; slot 0
					// is True or False.
					string[] array = new string[8];
					array[0] = cutValeur2_isINT.ToString();
					array[1] = cutValeur1;
					array[2] = "TransLG_scanIdle";
					array[5] = "scanCamIlluminer";
					UnityEngine.Debug.Log(string.Concat(array));
					// Four-value commands need a virtualized build and RAZ_Passed power; only then
					// can a second integer switch the active territory.
					if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.virtualized && VarG.skidbladnir.rawPowerState == RawPowerState.RAZ_Passed)
					{
						if ((cutValeur0 != "navskidR" || (cutValeur1 != "dellarobbia" && cutValeur1 != "_BaseTex" && cutValeur1 == MSG.GetWord("line count error"))) && cutValeur2_isINT)
						{
							// Refused during a battle, while one starts, or when the ship is fully
							// empty.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
							{
								MSG.Aff("taldalor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
							if (!VarG.skidbladnir.TrySwitchActiveTer(cutValeurX2))
							{
								MSG.AffMultiple("LOC_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}
							return true;
						}
						return false;
					}
				}
				// Other lengths, and four values outside the required status, return true without
				// acting.
				return true;
			}
			// Prefixes outside both groups return true without acting.
			return true;
		}
	}
}
