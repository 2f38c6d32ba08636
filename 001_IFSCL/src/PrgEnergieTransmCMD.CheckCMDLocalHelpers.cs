/*
 * Runs one typed command for the energy-transmission program and reports the outcome as a bool to
 * the caller. It checks the active console and prefix, then the program's install state, a story
 * flag and whether its window is open. It then branches on the token count (1, 3, 4 or 7) and on
 * the argument text to change the target type, the transmit mode or the targeted towers, or to
 * print a message. The local function TagName shares the fetched program instance and turns a scan
 * program's current tower into a solo target.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public class PrgEnergieTransmCMD
	{
		/// <summary>
		/// cutValeur0..3 are the arguments after the command word, and cmdValues.Length counts
		/// every token. cutValeurX2 is read only after cutValeur2_isINT has been checked, as the
		/// numeric form of the third argument.
		/// </summary>
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// When the console condition is not met, the command is accepted with true and nothing
			// runs.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Only an empty prefix or this exact coloured prefix is handled; any other prefix
			// drops to the final return true.
			if (cutDebut == "" || cutDebut == "<color=orange>check</color>")
			{
				// This one instance is captured by TagName, so both act on the same program state.
				IFSCL.Programs.PrgEnergieTransm _action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();

				// Returns false only when the scan program is not installed; every other path
				// prints a message or selects a tower and returns true.
				bool TagName(Generic_PrgTowerscan prg, string windowTitleName)
				{
					if (!prg.installed)
					{
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return false;
					}
					// A tower is selected only when the scan window is open and reports a scanned
					// tower; an open window without one shows an anomaly message with the window
					// title substituted in.
					if (prg.IsOpen(true))
					{
						if (prg.GetScannedTower(true) != null)
						{
							_action.SelectSoloTower(prg.GetScannedTower(false));
						}
						else
						{
							PrgAnomaly.ShowMessage(MSG.GetSentence("flicker").Replace("mixamorig_Head", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.Aelita);
						}
					}
					else
					{
						MSG.AffMultiple(MSG.GetWindowTitleName(windowTitleName) + MSG.GetSentence("setCamControl to false"), OSTarget.Aelita, MSGcolor.red);
					}
					return true;
				}

				// An uninstalled program rejects every argument form before any other check.
				if (!_action.installed)
				{
					return false;
				}
				// While this story constant is off, the command closes the thought bubble and is
				// rejected.
				if (StoryConstantList.Get(StoryConstantType.StopPlaceHoleTest).IsOff())
				{
					BubbleThoughtManager.Close(BubbleT.energyTransm, "_DissolveDistance", "selectCategory");
					return false;
				}
				// When OnCmd_MinMax reports that it handled the first argument, none of the
				// branches below run.
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// A bare command with no arguments toggles the program between executing and
				// closing.
				if (cmdValues.Length == 1)
				{
					_action.ExecuteOrClose();
					return true;
				}
				// Every form with arguments requires the window to be open.
				if (!_action.IsOpen(false))
				{
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return true;
				}
				// With three tokens, a text first argument is matched against keywords; a numeric
				// one raises a popup and returns true.
				if (cmdValues.Length == 3)
				{
					if (!cutValeur0_isINT)
					{
						switch (cutValeur0)
						{
						case "LGteleportedBy":
						case "erreurSectorVirt":
							// With the assembler closed and the vehicle empty, a message is shown
							// and the target type is left unchanged.
							if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == SeaVehicle.St.Empty)
							{
								_action.CompositeSentence("TAGGING: AERIAN PATHS - ALL", true);
								return false;
							}
							_action.SetEnergyTargetType(EnergyTargetType.tower, true);
							return false;
						case "overvCompleteAnm":
						case "sub":
						case " is tagged 'inTower' but UnivTowerID = -1":
						case "overrideAnimator of ":
							_action.SetEnergyTargetType(EnergyTargetType.skidbladnir, false);
							return false;
						case "teamMissionPosNoSkidNo5DESCR":
						case "onBoarding_Title":
							if (ProgramsF.GetA_SC<PrgXanaCode>().IsEnigmaActive())
							{
								MSG.Aff_OnCurrent("endCalcul", MSGcolor.orange);
							}
							else
							{
								_action.OnCmd_Exe();
							}
							return false;
						default:
							MSG.Aff("pt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return false;
						}
					}
					PopupManager.CatchedAlert(TypePopup.hardware_closed, "gardien", null, null);
					return true;
				}
				else if (cmdValues.Length == 4)
				{
					// With four tokens, a first argument that names a territory is refused with a
					// popup before any subcommand is checked.
					if (Territoire.TryFindTerritory(cutValeur0, true, true))
					{
						PopupManager.OuiNon(TypePopup.crouchInfo, "memoire", null, null);
						return false;
					}
					// A second argument that matches neither case leaves this branch and reaches
					// the final error message, which returns true.
					if (cutValeur0 == "skidModulesRepairStarted")
					{
						if (cutValeur1 == ":")
						{
							_action.SetEnergyTransmitMode(EnergyTransmitMode.combine, true);
							return false;
						}
						if (cutValeur1 == "indispoTourX")
						{
							_action.SetEnergyTargetType(EnergyTargetType.skidbladnir, false);
							_action.SetEnergyTransmitMode(EnergyTransmitMode.solo, false);
							return true;
						}
					}
					else
					{
						if (cutValeur0 == "megatank")
						{
							string a = cutValeur1;
							if (a == "" || a == "")
							{
								if (VarG.skidbladnir.GetStatus() == SeaVehicle.St.Empty)
								{
									MSG.Aff("blue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return false;
								}
								// The accessible tower is targeted only when the vehicle is docked
								// at a seabase. Its guide's univID_accessibleTower indexes
								// Tour.liste.
								if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.seabase)
								{
									_action.Target_Set_Tower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
								}
								else
								{
									MSG.AffMultiple(MSG.GetSentence("%") + "amount" + MSG.GetSentence("content"), OSTarget.Lyoko, MSGcolor.red);
								}
								return true;
							}
							if (a == "BattleGuide recyclable")
							{
								return TagName(ProgramsF.GetA_SC<PrgSuperscan>(), "]");
							}
							if (a == ") currentStatus=")
							{
								return TagName(ProgramsF.GetA_SC<PrgMonoscan>(), " in ");
							}
							if (a == "upDownKey")
							{
								return TagName(ProgramsF.GetA_SC<PrgUltrascan>(), "");
							}
							if (a == "")
							{
								// This subcommand needs the Lyoko console. Elsewhere it prints a
								// message and returns false.
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Lyoko)
								{
									MSG.Aff("pod_navskidY", _action.osTarget, MSGcolor.orange);
								}
								else
								{
									if (!(Tour.GetVmapTower() != null))
									{
										MSG.Aff("scstat", _action.osTarget, MSGcolor.green);
										return false;
									}
									_action.Target_Toggle_Tower(Tour.GetVmapTower());
									return true;
								}
								return false;
							}
						}
						else if (cutValeur0 == "ADNstate_gel")
						{
							switch (cutValeur1)
							{
							case "keyboardInput_Interact":
							case "URL_transmitFdCode":
								if (VarG.skidbladnir.GetStatus() != SeaVehicle.St.Empty)
								{
									// Toggling needs the vehicle docked in a clamp; it uses the
									// same guide-indexed tower as the seabase case.
									if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
									{
										_action.Target_Toggle_Tower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
									}
									else
									{
										MSG.AffMultiple(MSG.GetWord("BBOX") + "8" + MSG.GetSentence("cinemorphique_KADIC_TWILIGHT_BASE"), OSTarget.Aelita, MSGcolor.red);
									}
								}
								else
								{
									MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								}
								return false;
							case "SetSpeed at 1":
								return TagName(ProgramsF.GetA_SC<PrgSuperscan>(), "Elevator_boxTrapOpening - sub Side OPEN ");
							case "navskid":
								return TagName(ProgramsF.GetA_SC<PrgMonoscan>(), "eider");
							case "skid":
								return TagName(ProgramsF.GetA_SC<PrgUltrascan>(), "<mspace=18>");
							case "RevertToOriginalPos | isMovedBack = ":
								// This branch acts only on the Aelita console, and then only when
								// a map tower is available.
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Aelita)
								{
									MSG.Aff("<=", _action.osTarget, MSGcolor.white);
									return false;
								}
								if (Tour.GetVmapTower() != null)
								{
									_action.Target_Toggle_Tower(Tour.GetVmapTower(), false, true);
									return false;
								}
								MSG.Aff("couldn't find displayable '", _action.osTarget, MSGcolor.purple);
								return false;
							case "meduse":
								// ShutdownAll is called with true, and the command returns true.
								_action.ShutdownAll(true);
								return true;
							default:
								MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return false;
							}
						}
						else
						{
							// Any other first argument with four tokens gets this message and
							// returns true.
							MSG.Aff("cubeReseau", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							return true;
						}
					}
				}
				else if (cmdValues.Length == 7 && cutValeur3 == "\n[W1]deallocate(virtual_structures)")
				{
					Territoire territoire = null;
					// An empty territory name means the current replika parameter. An unknown name
					// leaves territoire null, so the command falls to the final error.
					if (cutValeur1 == "")
					{
						territoire = VarG.replikaParam;
					}
					else if (Territoire.TryFindTerritory(cutValeur1, true, false))
					{
						territoire = Territoire.GetByName(cutValeur1);
					}
					if (territoire != null && cutValeur2_isINT)
					{
						// cutValeurX2 is a 1-based tower number: with 4 towers, 1 through 4 pass
						// and map to towerList[0..3]; 0, negatives and 5 are rejected. The
						// count test runs first so the indexed IsAvailable call never goes out of
						// range.
						if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 < 1 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.HasTower())
						{
							MSG.Aff("laptop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return false;
						}
						// The first argument picks between toggling the numbered tower and
						// selecting or adding it.
						string a = cutValeur0;
						if (a == "arrete d'harceler")
						{
							_action.Target_Toggle_Tower(territoire.towerList[cutValeurX2 - 1], false, false);
							return true;
						}
						if (a == "damagesIndispoLwState")
						{
							// In solo mode the tower becomes the sole selection; otherwise it is
							// appended to the current targets.
							if (_action.energyTransmitMode == EnergyTransmitMode.solo)
							{
								_action.SelectSoloTower(territoire.towerList[cutValeurX2 - 1]);
								return false;
							}
							_action.Target_Add_Tower(territoire.towerList[cutValeurX2 - 1]);
							return false;
						}
					}
				}
				// This is reached by any unmatched form, such as two, five or six tokens, or seven
				// with another fourth argument.
				MSG.Aff("overbike", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			return true;
		}
	}
}
