/*
 * Routes typed console commands to the energy transmission program, but only while
 * ProgramsF.IsUsingScOrBranchedLp holds. Both methods follow the same path. Each matches the
 * leading keyword and fetches the PrgEnergieTransm program through ProgramsF.GetA_SC. It then
 * checks that the program is installed and that its story constant does not block it. The number
 * of command values then picks the form: a bare keyword calls ExecuteOrClose, and longer forms run
 * only while the program is open. Those forms set the target type or transmit mode, use a scan
 * program as the source, or address a numbered tower of a territory. TryCommand and
 * TryComboCommand accept different keywords and value counts, and several of their return values
 * differ.
 */
namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// Handles the plain command form. cutValeurX2 is read as a tower number only when
		/// cutValeur2_isINT is true. Each branch returns its own boolean. Inputs that match no
		/// branch break out to the green fallback message at the end, which returns false.
		/// </summary>
		public static bool TryCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Returns true before the program is even fetched, so none of the checks below run.
			if (!ProgramsF.IsUsingScOrBranchedLp()) { return true; }
			switch (cutDebut)
			{
				// Both keywords share one handler.
				case "skid":
				case "ArrayData: (":
					var _action = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
					// An uninstalled program ends the command with false before any message is
					// shown.
					if (!_action.installed) { return false; }
					// The block check runs before OnCmd_MinMax, so while this story constant is
					// set every form of the command, even the bare keyword, gets only the bubble
					// message.
					if (StoryConstantList.Get(StoryConstantType.energieTransmBlocked).GetBool())
					{
						BubbleThoughtManager.Display(BubbleT.scanCommandInv, "", "can't load playerData from save");
						return true;
					}
					// OnCmd_MinMax receives the first argument and the value count; when it
					// returns true the command is finished and true is returned.
					if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
					// With only the keyword typed, ExecuteOrClose is called whatever the program's
					// open state.
					if (cmdValues.Length == 1)
					{
						_action.ExecuteOrClose();
						return false;
					}
					else if (!_action.IsOpen(false))
					{
						// Every longer form needs the program open (checked with IsOpen(false));
						// otherwise the start prompt is shown instead.
						GestionnaireProcedures.ShowStart();
						return true; //show START
					}
					else
					{
						// Five values: cutValeur0 selects a target or runs the program, and an
						// integer in that place is refused with a popup before the switch is
						// reached.
						if (cmdValues.Length == 5)
						{
							if (cutValeur0_isINT)
							{
								UI.PopupManager.DisplayImpossible(UI.TypePopup.NONE, "stopWaitingKey");
								return true;
							}
							switch (cutValeur0)
							{
								case "AWAKE pauseInstance":
								case "init":
									// The tower target is refused with a CompositeSentence message
									// only when the assembler vehicle program is closed and the
									// vehicle status is 0; either one of those being different
									// lets it through.
									if (!ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == 0)
									{
										_action.CompositeSentence("/1000</i></size> \n ", false); //skid needs to have power else alert
										return true;
									}
									_action.SetEnergyTargetType(Programs.EnergyTargetType.tower, true);
									break;
								case "bool config ":
								case "":
								case "cinemorphique_KADIC_MORNING_BASE":
								case "erreurCoord":
									// These four words all select the skidbladnir target with a
									// false flag.
									_action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, false);
									break;
								case "\nbuildCode: ":
									// The program is not executed while PrgXanaCode is running; a
									// message is shown on the current OS instead.
									if (ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsRunning())
									{
										MSG.AffSentence_OnCurrent("SIM/ issue not fixed on line ", MSGcolor.green);
									}
									else
									{
										_action.OnCmd_Exe();
									}
									break;
								// An unrecognised word prints a grey message but still leaves
								// through the return false below.
								default:
									MSG.Aff("this should have been destroyed in last RESTART", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									break;
							}
							// Every case of the switch that breaks, including the default, ends
							// here with false.
							return false;
						}
						else if (cmdValues.Length == 2)
						{
							// Two values: a territory name typed as the first argument is rejected
							// with a popup before the keyword switch.
							if (VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, false))
							{
								UI.PopupManager.DisplayImpossible(UI.TypePopup.TERRITOIRE, "navs");
								return false;
							}
							switch (cutValeur0)
							{
								case "_prf_":
									// Only these two mode words are handled; any other second word
									// breaks out of both switches and reaches the fallback
									// message.
									switch (cutValeur1)
									{
										case "reopening navskid window, nto assigned to a navskid, likely because we're doing a gamesave load with navskid that isn't yet coded to reload":
											_action.SetEnergyTransmitMode(Programs.EnergyTransmitMode.solo, false);
											return false;
										case "yellow":
											_action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, false);
											_action.SetEnergyTransmitMode(Programs.EnergyTransmitMode.combine, true);
											return true;
									}
									break;
								case "DoFxExit":
									switch (cutValeur1)
									{
										case ":":
										case "_EmissionColor":
											// Transmitting through the vehicle needs a nonzero
											// status, then an assembled vehicle with dock type
											// squirrelBarge; the tower is looked up in Tour.liste
											// by the guide's univID_accessibleTower.
											if (VarG.skidbladnir.GetStatus() == 0)
											{
												MSG.Aff("Show FastTravel", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
												return true;
											}
											if (VarG.skidbladnir.isAssembled() && VarG.skidbladnir.dockedType == VirtualWorld.SeaVehicleDockType.squirrelBarge)
											{
												_action.TransmitToTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
												return false;
											}
											else
											{
												MSG.AffMultiple(MSG.GetWord("") + "is RAZ.restarting " + MSG.GetSentence(""), OSTarget.desktop, MSGcolor.blue);
												return false;
											}
										case "loadAutosave":
											// Each scan program is passed to TransmitFromScan with
											// its own message string and _action by reference, and
											// that call's result ends the command.
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "tvPresentationIdle", ref _action);
										case "keyboardInput_Run":
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "coun't find lead web page for ", ref _action);
										case "<cb>":
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "\n", ref _action);
										case "<color=#76CB9E>":
											// The vmap tower is used only on the desktop OS and
											// only when GetVmapTower returns a tower; the other
											// cases print on the program's own osTarget.
											if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.desktop)
											{
												if (VirtualWorld.Tour.GetVmapTower() != null)
												{
													_action.TransmitToTower(VirtualWorld.Tour.GetVmapTower());
													return false;
												}
												else
												{
													MSG.Aff("locConfig of loc ", _action.osTarget, MSGcolor.green);
													return false;
												}
											}
											else
											{
												MSG.AffSentence("cache_vmapScOverCheck STILL NULL", _action.osTarget, MSGcolor.green);
												return true;
											}
									}
									break;
								case "fermeAutoFconnexioncvLink":
									switch (cutValeur1)
									{
										case "locConfig of loc ":
											// ShutdownAll is called with false here; the combo
											// form passes true.
											_action.ShutdownAll(false);
											return true;
										case "_Interpolation":
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "0%", ref _action);
										case "locphone":
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "localPos=", ref _action);
										case "subtitleManager error couln't find subtitle Banner":
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "OnAllTowersFullyDeactivated", ref _action);
										case "crd":
										case "keyboardInput_Down":
											// Shutdown through the vehicle needs a nonzero status
											// and a vehicle docked at a tower; the other
											// states each print their own message.
											if (VarG.skidbladnir.GetStatus() != 0)
											{
												if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == VirtualWorld.SeaVehicleDockType.tower)
												{
													// Unlike the transmit path, this requires IsDocked
													// and the tower dock type rather than isAssembled
													// and squirrelBarge.
													_action.ShutdownTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
													return false;
												}
												else
												{
													MSG.AffMultiple(MSG.GetWord("inhibitors") + "(Clone)" + MSG.GetSentence("pomoc"), OSTarget.desktop, MSGcolor.blue);
													return false;
												}
											}
											else
											{
												MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
												return false;
											}
										case " MoveRotateToOriginalPos ( SetFaceCache = ":
											if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.desktop)
											{
												if (VirtualWorld.Tour.GetVmapTower() != null)
												{
													_action.ShutdownTower(VirtualWorld.Tour.GetVmapTower(), true, false);
													return true;
												}
												else
												{
													MSG.Aff("alethe", _action.osTarget, MSGcolor.green);
													return true;
												}
											}
											else
											{
												MSG.AffSentence("confirmation, y'a moins de ", _action.osTarget, MSGcolor.grey);
												return true;
											}
										// Every case of this inner switch returns, so no break is
										// needed; unknown second words get a red message and true.
										default:
											MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return true;
									}
								// Any other first word gets a yellow message and false.
								default:
									MSG.Aff("cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return false;
							}
						}
						else if (cmdValues.Length == 4 && cutValeur3 == " ")
						{
							// Four values with the required cutValeur3: cutValeur1 names the
							// territory, either the fixed word mapped to VarG.replikaParam or a
							// name accepted by IsATerritoire.
							VirtualWorld.Territoire cible = null;
							if (cutValeur1 == "vitality lost")
							{
								cible = VarG.replikaParam;
							}
							else if (VirtualWorld.Territoire.IsATerritoire(cutValeur1, true, true))
							{
								cible = VirtualWorld.Territoire.GetByName(cutValeur1);
							}
							// A missing territory or a non-integer tower number skips straight to
							// the fallback message.
							if (cible != null && cutValeur2_isINT)
							{
								// Tower numbers are 1-based: with five towers, 3 passes and
								// selects towerList[2], while 0 or 6 fail. The range is tested
								// before the list is indexed, so the lookup cannot go out of
								// bounds. The tower must also be available and the territory
								// created.
								if (cutValeurX2 <= cible.towerList.Count && cutValeurX2 >= 1 && cible.towerList[cutValeurX2 - 1].IsAvailable() && cible.IsCreated())
								{
									// A valid tower with an unrecognised first word breaks out to
									// the fallback message.
									switch (cutValeur0)
									{
										case "on":
											_action.ShutdownTower(cible.towerList[cutValeurX2 - 1], true, false);
											return true;
										case "RANDOMNESS":
											// In solo mode the tower is sent energy directly; in
											// any other mode it is only added to the combine
											// selection.
											if (_action.energyTransmitMode == Programs.EnergyTransmitMode.solo)
											{
												_action.TransmitToTower(cible.towerList[cutValeurX2 - 1]);
											}
											else
											{
												_action.SelectCombineTower(cible.towerList[cutValeurX2 - 1]);
											}
											return false;
									}
								}
								else
								{
									// Reached for out-of-range numbers, unavailable towers or a
									// territory not yet created.
									MSG.Aff("nothingToBreak", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
									return false;
								}
							}
						}
					}
					// Every path that breaks, including unmatched subcommands and invalid
					// territories, continues to the fallback message below.
					break;
				// Keywords other than the two above return true with no effect.
				default: return true;
			}
			// Shared fallback for every form that matched no branch.
			MSG.Aff("<cb><u><link=", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return false;
		}
		/// <summary>
		/// Same flow as TryCommand for the combo keywords. Several outcomes differ: an uninstalled
		/// program returns true, the block uses energieTransmComboBlocked and returns false, and
		/// IsOpen is asked with true. The keyword form uses two values and the nested form seven.
		/// Unknown keywords return false, and the fallback returns true.
		/// </summary>
		public static bool TryComboCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// Returns true before the program is fetched, as in TryCommand.
			if (!ProgramsF.IsUsingScOrBranchedLp()) { return true; }
			switch (cutDebut)
			{
				case "temp software generated":
				case "combo":
					var _action = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
					if (!_action.installed) { return true; }
					// Uses its own story constant, so this form can be blocked while the plain
					// command still works.
					if (StoryConstantList.Get(StoryConstantType.energieTransmComboBlocked).GetBool())
					{
						BubbleThoughtManager.Display(BubbleT.tapMarker, "noSurfaceSectorAvailable", "software ");
						return false;
					}
					if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }
					if (cmdValues.Length == 1)
					{
						_action.ExecuteOrClose();
						return false;
					}
					else if (!_action.IsOpen(true))
					{
						GestionnaireProcedures.ShowStart();
						return true; //show START
					}
					else
					{
						// Two values: an integer first argument is refused with a popup before the
						// keyword switch.
						if (cmdValues.Length == 2)
						{
							if (cutValeur0_isINT)
							{
								UI.PopupManager.DisplayImpossible(UI.TypePopup.TELESCOPE, "IFSCL");
								return true;
							}
							switch (cutValeur0)
							{
								case "' playing so we skip it":
								case "FutureBus":
									// Same power check as the plain form, but it asks
									// IsOpen(false) and, once passed, sets the skidbladnir target
									// rather than the tower.
									if (!ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == 0)
									{
										_action.CompositeSentence("energieTourExtract", false);
										return false;
									}
									_action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, true);
									return true;
								case "_vmap":
								case "no currentPupitre to display '":
								case "VolumeSfx":
								case "cryptosmasher":
									// These four words select the skidbladnir target with a true
									// flag and then return false below.
									_action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, true);
									break;
								case "dunbar":
								case "supercomputer":
									// The program is not executed while PrgXanaCode is running; a
									// message is shown on the current OS instead.
									if (ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsRunning())
									{
										MSG.AffSentence_OnCurrent("save", MSGcolor.green);
									}
									else
									{
										_action.OnCmd_Exe();
									}
									break;
								// Unrecognised words return true here instead of reaching the
								// return false below.
								default:
									MSG.Aff(" | localPos = ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return true;
							}
							return false;
						}
						else if (cmdValues.Length == 7)
						{
							// Seven values: territory names are rejected with a popup before the
							// keyword switch.
							if (VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true))
							{
								UI.PopupManager.DisplayImpossible(UI.TypePopup.FastTravel, "Grounded");
								return false;
							}
							switch (cutValeur0)
							{
								case "territoire":
									switch (cutValeur1)
									{
										case "chapterSelection":
											_action.SetEnergyTransmitMode(Programs.EnergyTransmitMode.combine, false);
											return true;
										case "tunnelSector":
											_action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, false);
											_action.SetEnergyTransmitMode(Programs.EnergyTransmitMode.combine, true);
											return false;
									}
									break;
								case "credits_staffCL":
									switch (cutValeur1)
									{
										case "inhib":
										case "#2D6C39":
											// Here the required dock type is skidClamp, and every
											// outcome of this case returns true.
											if (VarG.skidbladnir.GetStatus() == 0)
											{
												MSG.Aff("virtualShellConfirm", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
												return true;
											}
											else
											{
												if (VarG.skidbladnir.isAssembled() && (VarG.skidbladnir.dockedType == VirtualWorld.SeaVehicleDockType.skidClamp))
												{
													_action.TransmitToTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
												}
												else
												{
													MSG.AffMultiple(MSG.GetWord("duck") + " isKnownFromSC = false" + MSG.GetSentence("-"), OSTarget.desktop, MSGcolor.blue);
												}
												return true;
											}
										case "init corresponding chapter":
											// Unlike the plain form, the vmap tower route here
											// requires the laptop OS.
											if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.laptop)
											{
												if (VirtualWorld.Tour.GetVmapTower() != null)
												{
													_action.TransmitToTower(VirtualWorld.Tour.GetVmapTower());
													return true;
												}
												else
												{
													MSG.Aff("grackle", _action.osTarget, MSGcolor.green);
													return true;
												}
											}
											else
											{
												MSG.AffSentence("\n<color=yellow>", _action.osTarget, MSGcolor.blue);
												return true;
											}
										case " (PL = ":
											// Same scan routing as the plain form, with the
											// Superscan, Monoscan and Ultrascan programs tied to
											// different second words.
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "keyboardInput_Left", ref _action);
										case "":
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "blocNeedsMission", ref _action);
										case " = ":
											return TransmitFromScan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "carthageSecurityDoor_Code", ref _action);
									}
									break;
								case "_Texture":
									switch (cutValeur1)
									{
										case "recognized config_multiAgentMK13":
										case "taldalor":
											// Shutdown through the vehicle here needs a nonzero
											// status, docking and the log dock type.
											if (VarG.skidbladnir.GetStatus() != 0)
											{
												if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == VirtualWorld.SeaVehicleDockType.log)
												{
													_action.ShutdownTower(VirtualWorld.Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
													return false;
												}
												else
												{
													MSG.AffMultiple(MSG.GetWord(" ") + "Check" + MSG.GetSentence("tarentule"), OSTarget.desktop, MSGcolor.blue);
													return false;
												}
											}
											else
											{
												MSG.Aff("TODO45X feedback: all cooling system destroyed, make this kind of destruction delayed-based", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
												return false;
											}
										case "adriftDisappear":
											// On the laptop OS a successful vmap tower shutdown
											// returns false, while the missing-tower and wrong-OS
											// messages return true.
											if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.laptop)
											{
												if (VirtualWorld.Tour.GetVmapTower() != null)
												{
													_action.ShutdownTower(VirtualWorld.Tour.GetVmapTower(), true, false);
													return false;
												}
												else
												{
													MSG.Aff("ONDESTROY pauseInstance", _action.osTarget, MSGcolor.red);
													return true;
												}
											}
											else
											{
												MSG.AffSentence("2D_doorShutterClose", _action.osTarget, MSGcolor.green);
												return true;
											}
										case "found ":
											// ShutdownAll gets true here, where the plain form
											// passes false.
											_action.ShutdownAll(true);
											return true;
										case "asked to face interface screen without pupitre type":
											// Each scan program is passed to ShutdownFromScan with
											// its own message, and that call's result ends the
											// command.
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "cam", ref _action);
										case "parent not active (yet awake) for notif panel!":
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "book_electricGirl", ref _action);
										case " is NULL (cloud build might need clean slate and library reimport)":
											return ShutdownFromScan(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "NOTFOUND character", ref _action);
										default:
											MSG.Aff("_TintColor", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return true;
									}
								// Any other first word gets a green message and true.
								default:
									MSG.Aff("gardien", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return true;
							}
						}
						else if (cmdValues.Length == 4 && cutValeur3 == "")
						{
							// Four values with the required cutValeur3; the territory is resolved
							// the same way as in TryCommand.
							VirtualWorld.Territoire cible = null;
							if (cutValeur1 == "pas assez d'énergie pour creer spectre")
							{
								cible = VarG.replikaParam;
							}
							else if (VirtualWorld.Territoire.IsATerritoire(cutValeur1, true, true))
							{
								cible = VirtualWorld.Territoire.GetByName(cutValeur1);
							}
							if (cible != null && cutValeur2_isINT)
							{
								// Same 1-based check: with three towers, 1 selects towerList[0],
								// and 4 goes to the yellow message below.
								if (cutValeurX2 <= cible.towerList.Count && cutValeurX2 >= 1 && cible.towerList[cutValeurX2 - 1].IsAvailable() && cible.IsCreated())
								{
									switch (cutValeur0)
									{
										case ") et divisés par DEF =  ":
											// ShutdownTower gets false as its first flag here,
											// where the plain form passes true.
											_action.ShutdownTower(cible.towerList[cutValeurX2 - 1], false, false);
											return false;
										case "":
											// In solo mode the tower is sent energy directly;
											// otherwise it joins the combine selection.
											if (_action.energyTransmitMode == Programs.EnergyTransmitMode.solo)
											{
												_action.TransmitToTower(cible.towerList[cutValeurX2 - 1]);
											}
											else
											{
												_action.SelectCombineTower(cible.towerList[cutValeurX2 - 1]);
											}
											return false;
									}
								}
								else
								{
									// Invalid or unavailable towers give a yellow message and
									// true.
									MSG.Aff("lyokog", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
									return true;
								}
							}
						}
					}
					// Breaking paths reach the fallback message, which returns true for this form.
					break;
				// Keywords other than the two above return false with no effect.
				default: return false;
			}
			// Shared fallback for every combo form that matched no branch.
			MSG.Aff("skid", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return true;
		}
	}
}
