/*
 * Dispatches superscan console commands in three variants, each of which acts only when the
 * command head cutDebut equals one of two strings. Otherwise it falls straight to a fixed final
 * return. Within a match, a variant checks that PrgSuperscan is installed and usable remotely on
 * one OS target, fetches the shared PrgSuperscan instance, and lets OnCmd_MinMax claim the
 * arguments first. The argument count then picks a branch: none toggles the window, one count
 * dispatches on cutValeur0, and another handles open/autoscan options or a
 * territory-plus-tower-number lookup.
 */
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
public partial class PrgSuperscanCMD {
/// <summary>
/// Checks installation and remote origin against IPU; a failure at either step ends the command
/// with true.
/// </summary>
public static bool scp_1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
			{
				if (cutDebut == "schaeffer" || cutDebut == "/")
				{
					if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.IPU))
					{
						return true;
					}
					if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.IPU))
					{
						return true;
					}
					// Every later call in this method works on this one PrgSuperscan instance.
					PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<PrgSuperscan>();
					// OnCmd_MinMax sees the first argument and the count before any other branch;
					// if it reports true, nothing else runs.
					if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					if (cmdValues.Length == 0)
					{
						// A closed window opens empty only when the connection program on the
						// scanner's OS reports AFTER through GetState_SC; an open window is closed
						// with CloseWin(false).
						if (prgSuperscan.etat == OpenCloseStatus.Closed)
						{
							if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgSuperscan.osTarget).GetState_SC() == ConnexionStatus.AFTER)
							{
								prgSuperscan.DisplayEmpty();
							}
							else
							{
								MSG.AffMultiple("CANVAS GROUP HIDE NOW" + MSG.GetWord("checkAFTER => cannot bring LW to skidbladnir, no place left in whatever seaV") + MSG.GetSentence("-") + MSG.GetSentence("EndOpening "), prgSuperscan.osTarget, MSGcolor.orange);
							}
						}
						else
						{
							prgSuperscan.CloseWin(false);
						}
						return false;
					}
					else if (cmdValues.Length == 4)
					{
						// Every four-argument subcommand requires the superscan procedure to be
						// activated; otherwise Msg_pas_init is shown and no subcommand runs.
						if (!GestionnaireProcedures.superscan.IsActivated())
						{
							GestionnaireProcedures.superscan.Msg_pas_init();
							return false;
						}
						// Most cases filter the display by camp (NEUTRAL or JEREMIE); the
						// remaining cases show a specific tower, inhibit, or stop.
						switch (cutValeur0)
						{
						case "macroModeX":
							prgSuperscan.DisplayTowerCamp(Camp.NEUTRAL);
							return false;
						case "locatorBigBarConfirm":
							prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case "_EmissionColor":
						case "_prf_":
						case " setDNAState : ":
						case " cannot be added. Already in currentGame":
							prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case " called over another one - KILL CURRENT":
							// Shows the tower from Tour.GetVmapTower only when the console in use
							// is OS_ET and that call returns non-null; otherwise a message is
							// shown instead.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_ET)
							{
								MSG.Aff(" ", prgSuperscan.osTarget, MSGcolor.yellow);
								return true;
							}
							if (Tour.GetVmapTower() != null)
							{
								prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return true;
							}
							MSG.Aff("\n", prgSuperscan.osTarget, MSGcolor.blue);
							return false;
						case "clockWait":
						case "":
							// A Skidbladnir in NORMAL status only gets a message on the current
							// OS; otherwise its linked guide's accessible tower is shown if
							// IsAccessibleAsLegitCode allows it.
							if (VarG.skidbladnir.GetStatus() == SkidbladnirState.NORMAL)
							{
								MSG.Aff(" on ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
							if (VarG.skidbladnir.IsAccessibleAsLegitCode())
							{
								prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								return true;
							}
							// The Skidbladnir's translated name is substituted into the sentence
							// with Replace before the message goes to OS_ET.
							MSG.AffMultiple(MSG.GetWord("OnEndDynamicTalk [ chair = ") + "bool config " + MSG.GetSentence(": ").Replace(" hasn't been set properly when previously sent to front", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_ET, MSGcolor.blue);
							return true;
						case "STARTUP_ARMCHAIR":
							// Inhibiting needs IPU as the current console and IDUniv_tour_aff
							// other than -1; the tower from GetScannedTower(true) is passed to the
							// OS_ET inhibitor program.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.IPU)
							{
								MSG.Aff("Wait for intro cutscene to play", prgSuperscan.osTarget, MSGcolor.red);
							}
							else if (prgSuperscan.IDUniv_tour_aff != -1)
							{
								ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_ET).InhibitTower(prgSuperscan.GetScannedTower(true));
							}
							else
							{
								MSG.Aff(" ", prgSuperscan.osTarget, MSGcolor.yellow);
							}
							return true;
						case "macrocodeRulesExceptions":
							prgSuperscan.OnCmd_Stop();
							return true;
						default:
							MSG.Aff("TRY SKIP ", prgSuperscan.osTarget, MSGcolor.white);
							return false;
						}
					}
					else if (cmdValues.Length == 1)
					{
						// Two fixed second-argument values start SetupAutoScan(true, false) or
						// OpenScan(false, false); any other value falls through to the territory
						// lookup.
						if (cutValeur0 == "reducImpo")
						{
							if (cutValeur1 == "clone")
							{
								PrgSuperscan.SetupAutoScan(true, false, prgSuperscan.osTarget);
								return false;
							}
							if (cutValeur1 == "vitality lost")
							{
								PrgSuperscan.OpenScan(false, false, prgSuperscan.osTarget);
								return true;
							}
						}
						// The territory form needs a known territory name (IsATerritoire with
						// true, false), a numeric second argument and a fixed third word.
						if (Territoire.IsATerritoire(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "[HIDENAME]")
						{
							// The tower number is 1-based and checked against the range before
							// indexing; && short-circuits, so e.g. 3 on a four-tower territory
							// reads towerList[2], while 0 or 5 stops before any index is used.
							if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 >= 1 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].HasScanInformation() && Territoire.GetByName(cutValeur0).HasScannedTower())
							{
								prgSuperscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
							}
							else
							{
								MSG.Aff("lyokoguide_", prgSuperscan.osTarget, MSGcolor.yellow);
							}
							return true;
						}
						// Any other one-argument input that matched neither form ends here with a
						// message.
						MSG.Aff("{0:0000}", prgSuperscan.osTarget, MSGcolor.orange);
						return true;
					}
					else
					{
						// Argument counts other than 0, 4 and 1 only print a message.
						MSG.Aff("VolumeSfx", prgSuperscan.osTarget, MSGcolor.yellow);
						return false;
					}
				}
				// A head that matches neither string returns true without touching the scanner.
				return true;
			}

			/// <summary>
			/// Same structure as scp_1, but it keys on another pair of heads and dispatches on one
			/// argument, with the territory form taking two.
			/// </summary>
			public static bool scp_2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
			{
				if (cutDebut == " not found in " || cutDebut == "")
				{
					// Here a missing install returns false, while a failed remote-origin check
					// returns true.
					if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.IPU))
					{
						return false;
					}
					if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.IPU))
					{
						return true;
					}
					PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<PrgSuperscan>();
					if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					if (cmdValues.Length == 0)
					{
						if (prgSuperscan.etat == OpenCloseStatus.Closed)
						{
							// Opening empty depends on GetState() being VIRTUAL; an open window is
							// closed with CloseWin(true).
							if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgSuperscan.osTarget).GetState() == ConnexionStatus.VIRTUAL)
							{
								prgSuperscan.DisplayEmpty();
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("Memory.TotalReservedMemoryInBytes") + "StartCC " + "off" + MSG.GetSentence("sort"), prgSuperscan.osTarget, MSGcolor.orange);
							}
						}
						else
						{
							prgSuperscan.CloseWin(true);
						}
						return true;
					}
					else if (cmdValues.Length == 1)
					{
						// Without an activated superscan procedure, Msg_fail is shown instead of
						// running a subcommand.
						if (!GestionnaireProcedures.superscan.IsActivated())
						{
							GestionnaireProcedures.superscan.Msg_fail();
							return true;
						}
						// Camp filters here cover JEREMIE, NEUTRAL and XANA.
						switch (cutValeur0)
						{
						case "":
						case "Physics.ProcessingInMilliseconds":
						case "dnaAnalysisProblem":
						case "Assets/Scenes/LOC_CathedralDamaged.unity":
							prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case "supercomputer (replika in sea) or Hub undefined while crypto start working":
							prgSuperscan.DisplayTowerCamp(Camp.NEUTRAL);
							return true;
						case "No implementation of CryptoStart on: ":
							prgSuperscan.DisplayTowerCamp(Camp.XANA);
							return true;
						case "buildParametersRestored":
							// The vmap-tower case in this variant requires IPU as the current
							// console rather than OS_ET.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.IPU)
							{
								MSG.AffSentence("65", prgSuperscan.osTarget, MSGcolor.orange);
								return false;
							}
							if (Tour.GetVmapTower() != null)
							{
								prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.Aff(" ", prgSuperscan.osTarget, MSGcolor.white);
							return true;
						case "</line-indent>\n":
						case "0123":
							// Uses the same Skidbladnir status-then-accessibility order as scp_1;
							// the fallback message is sent to OS_ET.
							if (VarG.skidbladnir.GetStatus() == SkidbladnirState.NORMAL)
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
								return false;
							}
							if (VarG.skidbladnir.IsAccessibleAsLegitCode())
							{
								prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								return true;
							}
							MSG.AffMultiple(MSG.GetWord("CallHide ") + "_glow" + MSG.GetSentence("william").Replace(" | direct=", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_ET, MSGcolor.red);
							return true;
						case "SlowUpdate":
							// Inhibition runs only on IPU with a displayed tower id other than -1;
							// returning true inside skips the message below.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.IPU)
							{
								MSG.AffSentence("adrift", prgSuperscan.osTarget, MSGcolor.green);
							}
							else
							{
								if (prgSuperscan.IDUniv_tour_aff != -1)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.OS_ET).InhibitTower(prgSuperscan.GetScannedTower(true));
									return true;
								}
								MSG.Aff("SCHAEFFER", prgSuperscan.osTarget, MSGcolor.blue);
							}
							return true;
						case "TODO 46X need to go back on main display error message":
							prgSuperscan.OnCmd_Stop();
							return false;
						default:
							MSG.Aff("engage", prgSuperscan.osTarget, MSGcolor.yellow);
							return true;
						}
					}
					else if (cmdValues.Length == 2)
					{
						// The close head with one of two fixed second arguments opens the scan
						// with OpenScan(true, false) or starts autoscan with SetupAutoScan(false,
						// false).
						if (cutValeur0 == "close")
						{
							if (cutValeur1 == "<mark=#F0000040><color=#FF8493>")
							{
								PrgSuperscan.OpenScan(true, false, prgSuperscan.osTarget);
								return false;
							}
							if (cutValeur1 == "virtFondLyokoEarthReverse_anm")
							{
								PrgSuperscan.SetupAutoScan(false, false, prgSuperscan.osTarget);
								return false;
							}
						}
						// The territory check uses the flags false, true, and the third word must
						// equal its fixed string.
						if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "Monitor")
						{
							// The bounds are checked before the index is read: number N maps to
							// towerList[N - 1], so only 1..Count is accepted.
							if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 >= 1 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].HasScanInformation() && Territoire.GetByName(cutValeur0).HasScannedTower())
							{
								prgSuperscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
							}
							else
							{
								MSG.Aff("cannotStartMissionWarning", prgSuperscan.osTarget, MSGcolor.yellow);
							}
							return false;
						}
						MSG.Aff("unnamedHub", prgSuperscan.osTarget, MSGcolor.yellow);
						return false;
					}
					else
					{
						MSG.Aff(" Search :  ? ", prgSuperscan.osTarget, MSGcolor.green);
						return false;
					}
				}
				// A head that matches neither string returns false in this variant.
				return false;
			}

			/// <summary>
			/// This variant checks installation and remote origin against OS_ET instead of IPU.
			/// </summary>
			public static bool scp_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
			{
				if (cutDebut == ": " || cutDebut == "{0:0000}")
				{
					if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.OS_ET))
					{
						return true;
					}
					if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.OS_ET))
					{
						return false;
					}
					PrgSuperscan prgSuperscan = ProgramsF.GetA_SC<PrgSuperscan>();
					if (prgSuperscan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return false;
					}
					// With no arguments, a Closed window reopens empty only in the AFTER
					// direction. Every other state closes the window.
					if (cmdValues.Length == 0)
					{
						if (prgSuperscan.etat == OpenCloseStatus.Closed)
						{
							if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgSuperscan.osTarget).GetDirection() == ConnexionStatus.AFTER)
							{
								prgSuperscan.DisplayEmpty();
							}
							else
							{
								MSG.AffMultiple("WaitLoad: all programs creation" + MSG.GetSentence("ERIKSEN") + MSG.GetWord("") + MSG.GetWord("") + "object found", prgSuperscan.osTarget, MSGcolor.red);
							}
						}
						else
						{
							prgSuperscan.CloseWin(true);
						}
						return true;
					}
					else if (cmdValues.Length == 6)
					{
						// The six-argument subcommands also require an activated superscan
						// procedure.
						if (!GestionnaireProcedures.superscan.IsActivated())
						{
							GestionnaireProcedures.superscan.Msg_fail();
							return false;
						}
						string text = cutValeur0;
						// Four values are checked before the switch and select the XANA camp.
						if (text == "{0} {1:0000}" || text == "teleport valueLocation " || text == "Cannot find MeshRenderer for " || text == "notResponding")
						{
							prgSuperscan.DisplayTowerCamp(Camp.XANA);
							return false;
						}
						// An empty first argument selects Camp.NONE, so no tower camp is filtered.
						if (text == "")
						{
							prgSuperscan.DisplayTowerCamp(Camp.NONE);
							return false;
						}
						switch (text)
						{
						case "-\n-":
							prgSuperscan.DisplayTowerCamp(Camp.JEREMIE);
							return false;
						case "CheckCriticalLeft":
							// Shows the vmap tower only when OS_ET is the current console.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_ET)
							{
								MSG.Aff("sendingEncryption", prgSuperscan.osTarget, MSGcolor.red);
								return true;
							}
							if (Tour.GetVmapTower() != null)
							{
								prgSuperscan.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.Aff("_EmissionColor", prgSuperscan.osTarget, MSGcolor.white);
							return true;
						case " = <color=white>":
						case "blue":
							// Uses the same Skidbladnir order as the other variants, but the
							// fallback message goes to IPU.
							if (VarG.skidbladnir.GetStatus() == SkidbladnirState.NORMAL)
							{
								MSG.Aff("procedure", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return false;
							}
							if (VarG.skidbladnir.IsAccessibleAsLegitCode())
							{
								prgSuperscan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								return true;
							}
							MSG.AffMultiple(MSG.GetWord(" ") + "mixamorig:Hips" + MSG.GetSentence("whimbrel").Replace("mastercode", VarG.skidbladnir.GetTranslatedName()), OSTarget.IPU, MSGcolor.red);
							return true;
						case "garageskid":
							// The roles are reversed: OS_ET must be current, the inhibitor program
							// on IPU is used, and GetScannedTower receives false.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_ET)
							{
								MSG.Aff("SetXanaColor", prgSuperscan.osTarget, MSGcolor.yellow);
							}
							else
							{
								if (prgSuperscan.IDUniv_tour_aff != -1)
								{
									ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.IPU).InhibitTower(prgSuperscan.GetScannedTower(false));
									return false;
								}
								MSG.Aff("{0:00}:{1:00}:{2:00}:{3:00}", prgSuperscan.osTarget, MSGcolor.yellow);
							}
							return false;
						case "tmap":
							prgSuperscan.OnCmd_Stop();
							return true;
						default:
							MSG.Aff("ascenseurDome_ToSecondary", prgSuperscan.osTarget, MSGcolor.green);
							return true;
						}
					}
					else if (cmdValues.Length == 1)
					{
						// An empty or fixed second argument triggers OpenScan(true, false) or
						// SetupAutoScan(false, true); any other value continues to the territory
						// form.
						if (cutValeur0 == "FULL SCREEN TO FALSE")
						{
							if (cutValeur1 == "")
							{
								PrgSuperscan.OpenScan(true, false, prgSuperscan.osTarget);
								return true;
							}
							if (cutValeur1 == ", ")
							{
								PrgSuperscan.SetupAutoScan(false, true, prgSuperscan.osTarget);
								return false;
							}
						}
						if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "balletsystem")
						{
							// The lower bound is written as > 0, which for an int accepts the same
							// numbers as >= 1 in the other variants.
							if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].HasScanInformation() && Territoire.GetByName(cutValeur0).HasScannedTower())
							{
								prgSuperscan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
							}
							else
							{
								MSG.Aff("obj_", prgSuperscan.osTarget, MSGcolor.white);
							}
							return false;
						}
						MSG.Aff("default", prgSuperscan.osTarget, MSGcolor.red);
						return true;
					}
					else
					{
						// Counts other than 0, 6 and 1 print a message and return false.
						MSG.Aff("203", prgSuperscan.osTarget, MSGcolor.red);
						return false;
					}
				}
				return true;
			}
    }
}
