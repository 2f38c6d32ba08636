/*
 * Routes an already-split text command to actions on the PrgEnergieTransm program instance. It
 * first runs a chain of gates: program mode, the cutDebut marker, whether the program is
 * installed, a story lock and OnCmd_MinMax. After that it branches on cmdValues.Length (1, 5 or 8)
 * and then on cutValeur0 and cutValeur1. Each branch calls a method on the program, prints a
 * message through MSG, or passes a scan program and the shared struct by ref to a helper whose
 * bool becomes the result. The four private methods below share one shape: not installed, open, or
 * closed.
 */
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// The branches depend only on cmdValues.Length, the cut strings and the isINT flags.
		/// cutValeurX2 is read only in the final click block, as a one-based tower number.
		/// </summary>
		public static bool __BB_OBFUSCATOR_68(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// This is the earliest gate: unless ProgramsF.IsUsingScOrBranchedLp() holds, nothing
			// else runs, not even the program lookup.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// cutDebut must equal one of exactly two strings. Any other value, null included,
			// returns false before any state is read.
			if (!(cutDebut == " by IA of action " || cutDebut == "\n  player in Range = "))
			{
				return false;
			}
			// Only _action is filled in. The same struct is later handed by ref to the helper
			// calls, so they act on this same program instance.
			PrgEnergieTransmCMD.fd _struct = default(PrgEnergieTransmCMD.fd);
			_struct._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
			// A missing install returns true, while the neighbouring early exits return false.
			if (!_struct._action.installed)
			{
				return true;
			}
			// The story lock shows a bubble and stops the command before any argument is looked
			// at.
			if (StoryConstantList.__BB_OBFUSCATOR_80(StoryConstantType.socialEncourageLocked).__BB_OBFUSCATOR_59())
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.programLocked, "", " - ");
				return false;
			}
			// OnCmd_MinMax sees cutValeur0 and the argument count first. When it returns true, the
			// rest is skipped.
			if (_struct._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}
			// With no arguments the command only toggles the program. Every longer form below
			// needs the window open.
			if (cmdValues.Length == 1)
			{
				_struct._action.ExecuteOrClose();
				return false;
			}
			if (!_struct._action.IsOpen(true))
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_35();
				return false;
			}
			// A numeric cutValeur0 triggers the popup and stops, so the switch only ever sees
			// non-integer words.
			if (cmdValues.Length == 5)
			{
				if (cutValeur0_isINT)
				{
					PopupManager.__BB_OBFUSCATOR_81(TypePopup.alertsManager, "cancel comCard ", null, null);
					return true;
				}
				switch (cutValeur0)
				{
				case ".":
				case " envoyé : ":
					// Tower targeting is refused only when both conditions hold: the assembler is
					// closed and the skidbladnir status is unloadedTime. Either one alone falls
					// through to the call at 63.
					if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == SkidbladnirStatus.unloadedTime)
					{
						_struct._action.CompositeSentence("scannerBeingUsed", false);
						return true;
					}
					_struct._action.__BB_OBFUSCATOR_12(EnergyTargetType.tower, false);
					return true;
				case "visorbearer":
				case "gameOver_vitality":
				case "impoRevirtInProgress":
				case "_BaseMap":
					_struct._action.__BB_OBFUSCATOR_64(EnergyTargetType.skidbladnir, false);
					return false;
				case "noname":
				case "W":
					// The PrgXanaCode check decides between printing a message and running
					// OnCmd_Exe.
					if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_8())
					{
						MSG.__BB_OBFUSCATOR_50("{0:00}", MSGcolor.blue);
					}
					else
					{
						_struct._action.OnCmd_Exe();
					}
					return false;
				// Any unlisted word ends the five-value form with an orange message.
				default:
					MSG.Aff("AutoPilot_RotateTo...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return false;
				}
			}
			if (cmdValues.Length == 8)
			{
				// Territory names are tested before the keyword branches. A match opens the popup
				// and returns, so a territory name never reaches them.
				if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, true, true))
				{
					PopupManager.__BB_OBFUSCATOR_17(TypePopup.deleteSaveGame, "Arrival at ", null, null);
					return true;
				}
				if (cutValeur0 == "Monitor")
				{
					// Within "Monitor" only cutValeur1 values "" and "replika" are handled.
					// Anything else leaves this block and reaches the click check at 201.
					if (cutValeur1 == "")
					{
						_struct._action.__BB_OBFUSCATOR_58(EnergyTransmitMode.combine, false);
						return true;
					}
					if (cutValeur1 == "replika")
					{
						_struct._action.__BB_OBFUSCATOR_83(EnergyTargetType.skidbladnir, false);
						// The target is set to skidbladnir before the solo mode call.
						_struct._action.__BB_OBFUSCATOR_7(EnergyTransmitMode.solo, true);
						return false;
					}
				}
				else if (cutValeur0 == "OnBehaviourPlay")
				{
					// This switch has no default, so an unmatched cutValeur1 falls through to the
					// click check at 201.
					switch (cutValeur1)
					{
					case "NOREBIND":
					case "jérèmie":
						if (VarG.skidbladnir.GetStatus() == SkidbladnirStatus.unloadedTime)
						{
							MSG.__BB_OBFUSCATOR_59("shortcut5", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
							return true;
						}
						// The guide's univID_accessibleTower is used as an index into Tour.liste,
						// and only while docked in the garage.
						if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
						{
							_struct._action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(string.Concat(MSG.GetWord("NOTFOUND"), "", MSG.GetSentence("supercomputer")), OSTarget.supercomputer, MSGcolor.blue);
						}
						return false;
					case "SetLocationProperties: ":
						// Each of these three cases passes a different scan program plus the
						// shared struct. The called method's bool is returned unchanged.
						return __BB_OBFUSCATOR_93(ProgramsF.GetA_SC<PrgSuperscan>(), "Y", ref _struct);
					case "\n<color=red>error</color>":
						return __BB_OBFUSCATOR_33(ProgramsF.GetA_SC<PrgMonoscan>(), "devirtStep1 ", ref _struct);
					case "Elevator_boxTrapClose":
						return __BB_OBFUSCATOR_32(ProgramsF.GetA_SC<PrgUltrascan>(), "core", ref _struct);
					case "replikasMap3D = ok":
						// Only the replika OS gets past this check. There, a null Vmap tower
						// prints a message and returns true.
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.replika)
						{
							if (Tour.GetVmapTower() != null)
							{
								_struct._action.__BB_OBFUSCATOR_48(Tour.GetVmapTower());
								return false;
							}
							MSG.__BB_OBFUSCATOR_59("alertBar_", _struct._action.osTarget, MSGcolor.white);
							return true;
						}
						MSG.AffSentence("Target vsync : ", _struct._action.osTarget, MSGcolor.orange);
						return true;
					}
				}
				else if (cutValeur0 == "TryFastConnexion ")
				{
					// This switch has a default, so every "TryFastConnexion " command returns
					// inside it.
					switch (cutValeur1)
					{
					case "navs":
					case "blackcap":
						if (!VarG.skidbladnir.__BB_OBFUSCATOR_5())
						{
							MSG.Aff("N", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						else if (VarG.skidbladnir.__BB_OBFUSCATOR_4() && VarG.skidbladnir.dockedType == SeaVehicleDockType.streetSkid)
						{
							_struct._action.__BB_OBFUSCATOR_50(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("videoPlaybackStopped") + "videor" + MSG.__BB_OBFUSCATOR_64("alreadyInstalledProgram"), OSTarget.supercomputer, MSGcolor.blue);
						}
						return true;
					case "jeremieFiles_sp":
						return __BB_OBFUSCATOR_1(ProgramsF.GetA_SC<PrgSuperscan>(), "demater", ref _struct);
					case "":
						return __BB_OBFUSCATOR_20(ProgramsF.GetA_SC<PrgMonoscan>(), "tv", ref _struct);
					case "StartPower ":
						return __BB_OBFUSCATOR_1(ProgramsF.GetA_SC<PrgUltrascan>(), "reloadAP_DESCR", ref _struct);
					case "\nend type virtual_structure":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.replika)
						{
							if (Tour.GetVmapTower() != null)
							{
								_struct._action.__BB_OBFUSCATOR_89(Tour.GetVmapTower(), false, true);
								return true;
							}
							MSG.__BB_OBFUSCATOR_17("", _struct._action.osTarget, MSGcolor.red);
							return true;
						}
						MSG.AffSentence("alreadyOccupiedExchange", _struct._action.osTarget, MSGcolor.translucent);
						return false;
					case "transBarreAlphaInOut":
						_struct._action.ShutdownAll(false);
						return true;
					default:
						MSG.__BB_OBFUSCATOR_59("no", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
						return true;
					}
				}
				else
				{
					// Any other first word in the eight-value form ends here with a grey message.
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}
			// With eight values this is reached only through the two fall-throughs noted above,
			// and it also needs cutValeur3 to be "click".
			if (cmdValues.Length == 8 && cutValeur3 == "click")
			{
				Territoire territoire = null;
				// The territory is either replikaParam or a name lookup. Otherwise it stays null
				// and the whole block is skipped, as it is when cutValeur2 is not an integer.
				if (cutValeur1 == "_Interpolation")
				{
					territoire = VarG.replikaParam;
				}
				else if (Territoire.__BB_OBFUSCATOR_18(cutValeur1, true, true))
				{
					territoire = Territoire.__BB_OBFUSCATOR_57(cutValeur1);
				}
				if (territoire != null && cutValeur2_isINT)
				{
					// The range tests come before towerList[cutValeurX2 - 1], so indexing only
					// happens in range. With 4 towers, values 1..4 map to indices 0..3, while 0,
					// negatives and 5 print the grey message. The tower and territory checks must
					// also pass.
					if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].__BB_OBFUSCATOR_26() || !territoire.__BB_OBFUSCATOR_39())
					{
						MSG.__BB_OBFUSCATOR_17("confirmation, il y'a moins de 8 monstres (actuellement ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
					// Only the two cutValeur0 strings below act. Any other value falls out to the
					// final message.
					if (cutValeur0 == "")
					{
						_struct._action.__BB_OBFUSCATOR_86(territoire.towerList[cutValeurX2 - 1], false, false);
						return true;
					}
					if (cutValeur0 == "TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active")
					{
						if (_struct._action.energyTransmitMode == EnergyTransmitMode.down)
						{
							_struct._action.__BB_OBFUSCATOR_48(territoire.towerList[cutValeurX2 - 1]);
						}
						else
						{
							_struct._action.__BB_OBFUSCATOR_96(territoire.towerList[cutValeurX2 - 1]);
						}
						return true;
					}
				}
			}
			// This is the shared fall-through, also reached by any count other than 1, 5 or 8.
			MSG.Aff("_BorderUVScale", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			return false;
		}

		/// <summary>
		/// The caller gets true on every path. The scan window is checked with IsOpen(false), and
		/// the closed and anomaly messages go to the replika OS.
		/// </summary>
		private static bool CmdTowerscanTarget(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd _struct)
		{
			bool result;
			if (!prg.installed)
			{
				MSG.Aff(") cancelled, cutscene is playing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				result = true;
			}
			else if (prg.IsOpen(false))
			{
				// GetScannedTower(false) is called twice. The second call's result is the one
				// passed on.
				if (prg.GetScannedTower(false) != null)
				{
					_struct._action.__BB_OBFUSCATOR_25(prg.GetScannedTower(false));
				}
				else
				{
					// The translated window title replaces the marker inside the sentence before
					// the anomaly composite runs.
					PrgAnomaly.ExecuteComposite(MSG.__BB_OBFUSCATOR_64("erreurCoord").Replace("_HDRColor", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "close", OSTarget.replika);
				}
				result = true;
			}
			else
			{
				MSG.AffMultiple(string.Concat(new string[]
				{
					MSG.__BB_OBFUSCATOR_43("<color=\"white\">"),
					"\n[W1]<color=red>error implenting block parameter</color>",
					MSG.__BB_OBFUSCATOR_70(windowTitleName),
					">> ",
					MSG.__BB_OBFUSCATOR_11("nanterre")
				}), OSTarget.replika, MSGcolor.red);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// This has the same shape as CmdTowerscanTarget but tests IsOpen(true), selects a solo
		/// tower, and sends the anomaly to the supercomputer. It returns true on every path.
		/// </summary>
		private static bool CmdTowerscanSolo(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd _struct)
		{
			bool result;
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("Call delayed EventResult ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				result = true;
			}
			else if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(false) != null)
				{
					_struct._action.SelectSoloTower(prg.GetScannedTower(true));
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.GetSentence("").Replace("FALSE 6", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.supercomputer);
				}
				result = true;
			}
			else
			{
				MSG.AffMultiple(string.Concat(new string[]
				{
					MSG.GetWord(" activ= "),
					MSG.GetWord("sauf qu'on fait pas un random si on est dans carthage, car le perso, si c'en est un (apparaitra n'imp)"),
					MSG.GetWindowTitleName(windowTitleName),
					"TOWERINTERFACE"
				}), OSTarget.replika, MSGcolor.red);
				result = true;
			}
			return result;
		}

		private static bool CmdTowerscanTransmit(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd _struct)
		{
			bool result;
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.translucent);
				result = false;
			}
			else if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(true) != null)
				{
					_struct._action.__BB_OBFUSCATOR_94(prg.GetScannedTower(false));
				}
				else
				{
					PrgAnomaly.ExecuteComposite(MSG.GetSentence("tm_").Replace("it", MSG.GetWindowTitleName(windowTitleName)), " - ", OSTarget.supercomputer);
				}
				result = false;
			}
			else
			{
				MSG.AffMultiple(string.Concat(new string[]
				{
					MSG.__BB_OBFUSCATOR_43("\n"),
					"SetSpeed at 1",
					MSG.GetWindowTitleName(windowTitleName),
					"",
					MSG.__BB_OBFUSCATOR_11("")
				}), OSTarget.replika, MSGcolor.red);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A missing install returns true, and every other path returns false. The window is
		/// checked with IsOpen(true), and the anomaly goes to the replika OS.
		/// </summary>
		private static bool CmdTowerscanTransmitOpen(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.fd _struct)
		{
			bool result;
			if (!prg.installed)
			{
				MSG.Aff("successfulSimMissing", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				result = true;
			}
			else if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(false) != null)
				{
					_struct._action.__BB_OBFUSCATOR_94(prg.GetScannedTower(false));
				}
				else
				{
					PrgAnomaly.ExecuteComposite(MSG.GetSentence("_replika").Replace("visuelAelitaImpo", MSG.GetWindowTitleName(windowTitleName)), "\n............................................................\n", OSTarget.replika);
				}
				result = false;
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(string.Concat(new string[]
				{
					MSG.GetWord("call Incorrect value"),
					"#00C5FF",
					MSG.__BB_OBFUSCATOR_70(windowTitleName),
					".json",
					MSG.__BB_OBFUSCATOR_43("</color>")
				}), OSTarget.replika, MSGcolor.blue);
				result = false;
			}
			return result;
		}
	}
}
