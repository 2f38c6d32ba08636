/*
 * Interprets a split console command for the Skidbladnir vehicle and its control, docking and
 * transfer programs, branching first on cutDebut and then on the value count and the values
 * themselves. Two guards must pass before any handling: a supercomputer setup check and an
 * installed control program on the standalone OS. One case group drives the vehicle directly:
 * windows, build status, modules, autopilot, heading, speed, docking, currents and navigation. The
 * other case group breaks out of the switch to handle crew selection and modes in the transfer
 * program.
 */
using UnityEngine;

namespace IFSCL.Skid {
public partial class SkidbladnirCMD
{
    /// <summary>
    /// cmdValues.Length picks most branches. cutValeurX1 and cutValeurX2 are read only where
    /// cutValeur1_isINT or cutValeur2_isINT has been checked true on the same path.
    /// </summary>
    public static bool OnCmdSkidbladnir(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
	{
		// Both guards return true before any command handling, so nothing below runs unless the
		// setup check passes and the standalone control program is installed.
		if (!ProgramsF.IsUsingScOrBranchedLp())
		{
			return true;
		}
		if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidControl>(OSTarget.StandAlone).installed)
		{
			return true;
		}
		// This is assigned only in the first case group. The second group and default return on
		// every path, so the code after the switch is reached only from the first group, which is
		// why prgSkidTrans can be used there.
		IFSCL.Programs.PrgSkidTrans prgSkidTrans;
		switch (cutDebut)
		{
		case "towerroad":
		case "transmit":
			prgSkidTrans = ProgramsF.GetAByOS<IFSCL.Programs.PrgSkidTrans>(OSTarget.StandAlone);
			// If OnCmd_MinMax returns true the command ends here; otherwise control breaks out to
			// the transfer handling after the switch.
			if (prgSkidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			break;
		case "\n":
		case "KeyRoomBridge_TryErase":
			// A bare command toggles: an open control window closes together with the docking
			// field, otherwise the action depends on the vehicle's build status.
			if (cmdValues.Length == 1)
			{
				if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().IsOpen(false))
				{
					ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CloseWin(true);
					ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().CloseWin(true);
					return true;
				}
				if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created)
				{
					// When the graph cannot execute, the anomaly argument depends on whether
					// lastRegisteredSector.superc reports IsReplika.
					if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.CanBeExecuted())
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().ExecuteOrClose();
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().RefreshDisplay();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("elevateur");
					}
					else
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("[PlayerName]");
					}
				}
				else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inCreation)
				{
					// While the build is inCreation only the docking field opens; the same replika
					// test picks the anomaly argument otherwise.
					if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().graph.CanBeOpened())
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidDockingField>().ExecuteOrClose();
					}
					else if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("Ch91");
					}
					else
					{
						ProgramsF.GetA_SC<IFSCL.Programs.PrgSkidControl>().CompositeAnomalyQuery("b");
					}
				}
				else
				{
					MSG.AffMultiple(MSG.GetWord("researchXStarted"), OSTarget.StandAlone, MSGcolor.red);
				}
				return false;
			}
			// With four or more values, a value naming a module is clicked only when there are
			// exactly four. With more values and a module match nothing happens, and the case
			// returns false at its end.
			if (cmdValues.Length >= 4)
			{
				if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
				{
					SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
					if (cmdValues.Length == 4)
					{
						SkidPanelManager.instance.ModuleClicked(skidModule);
					}
				}
				else
				{
					if (cmdValues.Length == 7)
					{
						// Seven values act only when GetStatus reports notCreated and
						// linkedLGuide.lgTransition is 0; two literal values materialize the
						// vehicle or run a checkup, and any other value returns false.
						if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
						{
							if (VarG.skidbladnir.linkedLGuide.lgTransition == 0)
							{
								switch (cutValeur0)
								{
								case "EnterMaze2":
									VarG.skidbladnir.Materialize(IFSCL.VirtualWorld.DematerOriginType.RTTP);
									return false;
								case "sps_cryptoNumbers_s0":
									VarG.skidbladnir.DoOverallCheckup();
									return true;
								default:
									return false;
								}
							}
							MSG.AffMultiple(string.Concat(MSG.GetWord("EASY"), "", MSG.GetSentence(" UUID = ")), OSTarget.StandAlone, MSGcolor.red);
							return false;
						}
						return true;
					}
					if (cmdValues.Length == 6)
					{
						// Six values act only while GetBuildStatus, not the GetStatus used for
						// seven values, reports inDestruction and raw power is on.
						if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.inDestruction && VarG.skidbladnir.rawPowerState == RawPowerState.on)
						{
							if ((cutValeur0 == " Search for objective link" || cutValeur0 == "loadAutosave") && cutValeur1 == "(P3) Issue on CombatSceneTurnStep1 ")
							{
								// Autopilot is switched on only if it is off and CanAutoPilot
								// allows it; if it is already on nothing changes and true is still
								// returned.
								if (!VarG.skidbladnir.autopilot)
								{
									if (!VarG.skidbladnir.CanAutoPilot())
									{
										MSG.AffSentence("  ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
									else
									{
										Skidbladnir.instance.ToggleAutopilot(true);
									}
								}
								return true;
							}
							if ((cutValeur0 == "attaque coeur empêchée: Xana attaque déjà avec une tour EXTERIEURE à Lyoko" || cutValeur0 == "ADNstate_triangulate") && cutValeur1 == "erreurCoord")
							{
								// The matching off command toggles only when autopilot is on, so
								// repeating it has no further effect.
								if (VarG.skidbladnir.autopilot)
								{
									Skidbladnir.instance.ToggleAutopilot(true);
								}
								return false;
							}
							if (cutValeur0 == "started" && cutValeur1_isINT)
							{
								// Heading and speed changes are refused during a battle, while one
								// is starting, or without a driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("anotherActionIsAlreadyInProgress", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return true;
								}
								// Bounds are inclusive: -52 and 160 are passed to SetCapTarget,
								// while -53 or 161 only prints a message.
								if (cutValeurX1 < -52 || cutValeurX1 > 160)
								{
									MSG.AffMultiple(MSG.GetWord("transIdle"), IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								else
								{
									VarG.skidbladnir.SetCapTarget(cutValeurX1, true);
								}
								return true;
							}
							if (cutValeur0 == "waterhen" && cutValeur1_isINT)
							{
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("playerAgenda instance is NULL", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								}
								// The integer is scaled linearly so that 1930 maps to
								// SkidTurbohelix.maxTargetSpeed; for example 965 / 1930f gives
								// 0.5, half the maximum. The f suffix keeps the division in
								// floating point, since integer division would turn every value
								// below 1930 into zero.
								VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 1930f * SkidTurbohelix.maxTargetSpeed, false, false);
								return false;
							}
							if (cutValeur0 == "_Outline_Color_1")
							{
								// Docking and undocking only require being out of battle; the
								// current-related actions after the first switch also require a
								// driver.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
								{
									MSG.Aff("DeleteFleeBattle", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								switch (cutValeur1)
								{
								case "":
								case "btnSkidLwAppear":
								case " ConfirmInRealPlace ( ":
									if (!VarG.skidbladnir.TryDock())
									{
										MSG.Aff(" targetReached ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								case "[HIDENAME]":
								case "DirectVirt_FromTeamPositionValue for ":
								case "RTCam_":
									if (!VarG.skidbladnir.TryUndock(true, false, true, false))
									{
										MSG.Aff("common", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									}
									return false;
								}
								if (!VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("Base Layer", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.rouge);
									return true;
								}
								// Values the first switch did not match reach this one; an
								// unmatched value returns false without a message.
								switch (cutValeur1)
								{
								case "' NOT already loaded, loading...":
								case "cloneSelect":
									if (!VarG.skidbladnir.TryEnterCurrent())
									{
										MSG.Aff(" not found in current timeline of source ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									return false;
								case "":
								case " was waiting outside core (battle occured ?), he's sent back in the core":
									if (!VarG.skidbladnir.TryLeaveCurrent())
									{
										MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
									}
									return false;
								case "$":
								case "EmbarquementCadre_Fill":
									if (!VarG.skidbladnir.TryAlignCurrent())
									{
										MSG.Aff("shop", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									}
									return false;
								case "ShopFile assets failed to load.":
								case "SetPotentialSeaFallEnabled ":
									if (!VarG.skidbladnir.TryStopCurrent())
									{
										MSG.Aff("_EmissionColor", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									}
									return true;
								}
								return false;
							}
							if (cutValeur0 == "obj_cathedral_from_bridgeFactory")
							{
								// Navigation uses the same battle and driver gate. An integer
								// value is a tower target; otherwise the value is tried as a
								// territory name and then as one of the fixed literals.
								if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
								{
									MSG.Aff("_remove", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								}
								Debug.Log("name");
								if (cutValeur1_isINT)
								{
									if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
									{
										MSG.AffSentence("#6C3669", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									}
									return false;
								}
								// A name is accepted only if it resolves to a territory of
								// VarG.scLyoko. The loose lookup then chooses the passage for
								// VarG.carthage and a tunnel to the named territory for any other.
								if (IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1) != null && IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1).GetSuperc() == VarG.scLyoko)
								{
									if (IFSCL.VirtualWorld.Territoire.GetByNameLoose(cutValeur1) == VarG.carthage)
									{
										VarG.skidbladnir.TryGoToPassage();
									}
									else
									{
										VarG.skidbladnir.TryGoToTunnel(IFSCL.VirtualWorld.Territoire.GetByName(cutValeur1));
									}
									return false;
								}
								if (cutValeur1 == "")
								{
									VarG.skidbladnir.TryGoToGarage();
									return true;
								}
								switch (cutValeur1)
								{
								case "\n*******************************************************":
									VarG.skidbladnir.TryGoToPassage();
									return true;
								case "erreurCoord":
								case "S":
									VarG.skidbladnir.TryGoToExit();
									return false;
								}
								return false;
							}
						}
						else
						{
							// Outside the inDestruction-with-power state, either of two first
							// values is forwarded to the virtual builder as a bipolarCrd value
							// with "/" as the last argument.
							if (cutValeur0 == "on" || cutValeur0 == "_Strength")
							{
								ProgramsF.GetA_SC<IFSCL.Programs.PrgVirtualBuilder>().OnCmdValue(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, "/");
								return true;
							}
							return true;
						}
					}
					// Five values, or six values left unmatched in either state, end here with
					// true.
					if (cmdValues.Length != 4)
					{
						return true;
					}
					// Null entries in the array are concatenated as empty strings, so this log
					// call does not throw.
					Debug.Log(string.Concat(new string[] { "", cutValeur0, null, null, null, cutValeur2_isINT.ToString(), "IntroVideoScene", null, cutValeur1 }));
					// A move needs the vehicle virtualized with full raw power, an integer third
					// value, and either a non-empty first value or one of three second values, one
					// of them a localized word from MSG.GetWord. Outside that state the case
					// returns false at its end.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized && VarG.skidbladnir.rawPowerState == RawPowerState.full)
					{
						if ((cutValeur0 != "" || (cutValeur1 == " not found in DataLoader" || cutValeur1 == "scanner" || cutValeur1 == MSG.GetWord("cg couldn't spawn"))) && cutValeur2_isINT)
						{
							// Moves are refused in battle, while one starts, or when IsFullyEmpty
							// is true; otherwise TryMoveTo receives cutValeurX2 and reports
							// failure with a message.
							if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
							{
								MSG.Aff("meduse", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return false;
							}
							if (!VarG.skidbladnir.TryMoveTo(cutValeurX2))
							{
								MSG.Aff("z", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							}
							return false;
						}
						return true;
					}
				}
			}
			return false;
		default:
			return false;
		}
		// With no values the transfer program only toggles through ExecuteOrClose.
		if (cmdValues.Length == 0)
		{
			prgSkidTrans.ExecuteOrClose();
			return true;
		}
		// Later steps need the transfer window open and a started mission; each unmet condition
		// opens the window or prints a message and stops.
		if (!prgSkidTrans.IsOpen(true))
		{
			GestionnaireProcedures.OpenSkidTrans();
			return false;
		}
		if (!MissionManager.started)
		{
			MSG.Aff_OnCurrent("kadikeon_btn1", MSGcolor.blue);
			return false;
		}
		if (cmdValues.Length == 4)
		{
			// A recognised crew name toggles that member's docking selection, except in
			// embarquement mode, where only a message is shown. The translated name is inserted
			// into the confirmation sentence with Replace.
			if (LyokoGuerrier.ContainsName(cutValeur0))
			{
				// The member must be known to the supercomputer, available in the game, and
				// neither Jeremie nor Taldalor.
				if (LyokoGuerrier.ByName_LooseInArray(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.old_ByNameLO(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
				{
					if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.embarquement)
					{
						prgSkidTrans.AffSentence("\n", MSGcolor.green);
					}
					else if (prgSkidTrans.IsLwSelected(LyokoGuerrier.old_ByNameLO(cutValeur0)))
					{
						LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
						prgSkidTrans.UnselectLW(byName);
						prgSkidTrans.AffMultiple(MSG.GetSentence("_Interpolation").Replace("_DissolveColor", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
					}
					else
					{
						prgSkidTrans.SelectLWForDocking(LyokoGuerrier.old_ByNameLO(cutValeur0));
						prgSkidTrans.AffMultiple(MSG.GetSentence("RecastGraph_replika").Replace("diaryfranz", LyokoGuerrier.ByName_LooseInArray(cutValeur0).nomTraduit), MSGcolor.blue);
					}
					return false;
				}
				// Known names that fail the eligibility test get a message and return true.
				MSG.Aff("missingDetailCoord", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return true;
			}
			// Other values map to transfer-program actions: clearing the selection, a prompt,
			// execution, two mode resets, and two rendering modes that require IsInReplika and
			// otherwise report a generic anomaly.
			switch (cutValeur0)
			{
			case "fail saving properly scannerData ":
			case "/api/userreporting":
				if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.nothing)
				{
					prgSkidTrans.AffSentence("error trying to get tower of univ ID: ", MSGcolor.blue);
				}
				else
				{
					prgSkidTrans.UnSelectAll();
				}
				return true;
			case "dotterel":
				if (prgSkidTrans.skidTransMode == IFSCL.Programs.SkidTransMode.embarquement)
				{
					prgSkidTrans.AffSentence("[X]", MSGcolor.yellow);
				}
				else
				{
					prgSkidTrans.WhatDoYouWant();
				}
				return false;
			case "TrySkidDrain":
				prgSkidTrans.OnCmd_Exe();
				return false;
			case "[ICON_ALERT]":
			case "sheet '":
			case "activated":
			case "_RimColor":
				Debug.Log("videorecorder");
				prgSkidTrans.SetMode(IFSCL.Programs.SkidTransMode.nothing, false);
				return true;
			case "dgk":
			case "":
			case "hitmaz success":
			case "replika isn't morphed, fallback to immediate destruction":
				prgSkidTrans.ResetMode(IFSCL.Programs.SkidTransMode.nothing, true);
				return false;
			case "Cam_View1":
			case "gardien":
				if (VarG.skidbladnir.IsInReplika())
				{
					prgSkidTrans.SetLwRendering(IFSCL.Programs.SkidTransMode.translation, false);
				}
				else
				{
					prgSkidTrans.CompositeAnomaly(AnomalyString.generic6);
				}
				return false;
			case "LUDANOV":
			case "navskidY":
			case "remove alert ":
			case "PremenuScene":
			case "Scenes/":
				if (VarG.skidbladnir.IsInReplika())
				{
					prgSkidTrans.SwitchLwRendering(IFSCL.Programs.SkidTransMode.port, true);
				}
				else
				{
					prgSkidTrans.CompositeAnomaly(AnomalyString.generic11);
				}
				return false;
			}
			MSG.Aff(" in ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.rouge);
			return false;
		}
		// After the window and mission checks, any count other than zero or four returns false
		// without action.
		return false;
	}
}
}
