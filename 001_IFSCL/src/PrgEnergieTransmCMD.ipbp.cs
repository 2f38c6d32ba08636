/*
 * Interprets a command that has already been split into tokens and turns it into calls on the
 * single PrgEnergieTransm instance that ProgramsF returns. Both methods run the same gates in the
 * same order: the IsUsingScOrBranchedLp check, an accepted prefix, the installed flag, a story
 * lock, OnCmd_MinMax, a bare command that toggles the program, and finally a requirement that the
 * window is open. Only after those gates do they branch on the token count. One count picks a
 * target type or starts execution. Another selects or shuts down towers through the vehicle, a
 * scanner or the Vmap tower. A third addresses a tower by territory and 1-based number. The two
 * methods differ in the counts and literal tokens they match and in the booleans each branch
 * returns.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// Older dispatcher with the same gate order as ExecuteHypothesis, but token counts 8, 6
		/// and 4 take the places that 2, 4 and 7 hold there. cutValeurX2 is read only after
		/// cutValeur2_isINT is true, and it is then used as a tower number.
		/// </summary>
		public static bool ExecuteHypothesis_Old(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// When the check fails, nothing else runs and this variant returns false, whereas
			// ExecuteHypothesis returns true in the same case.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return false;
			}
			// Only an empty prefix or the single literal compared here gets past this point; any
			// other prefix returns false with no message.
			if (cutDebut != "" && cutDebut != "_")
			{
				return false;
			}
			PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
			// An uninstalled program makes the command end silently with true, before the story
			// lock or any token is examined.
			if (!_action.installed)
			{
				return true;
			}
			// While the story constant is enabled, the command only shows a thought bubble and
			// none of the program's state changes.
			if (StoryConstantList.Get(StoryConstantType.EnnemyTowerLoaded).IsEnabled())
			{
				BubbleThoughtManager.ShowBubbleFor(BubbleT.iaTowerVisit, "incorrectValue", "it");
				return true;
			}
			// OnCmd_MinMax sees the first token and the token count first; when it returns true
			// the command is treated as handled and no later branch runs.
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A command with no arguments just toggles the program through ExecuteOrClose.
			if (cmdValues.Length == 1)
			{
				_action.ExecuteOrClose();
				return false;
			}
			// Every form that carries arguments needs the window open; here the overlay is
			// force-closed instead, and ExecuteHypothesis force-opens it in the same case.
			if (!_action.IsOpen(false))
			{
				GestionnaireProcedures.ForceCloseOverlay();
				return true;
			}
			// With eight tokens the first one must be a keyword, so a numeric first token is
			// rejected with a popup before the switch is reached.
			if (cmdValues.Length == 8)
			{
				if (cutValeur0_isINT)
				{
					PopupManager.DisplayImpossible(TypePopup.Prg, "", null, null);
					return false;
				}
				switch (cutValeur0)
				{
				case "aelita":
				case "book_mobyDick":
					// The CompositeSentence message is shown only when the assembler window is
					// closed and the vehicle is shut down; if either condition is not met, the
					// tower target type is fixed instead.
					if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == VehicleStatus.SHUTDOWN)
					{
						_action.CompositeSentence("", false);
						return true;
					}
					_action.FixEnergyTargetType_tower(EnergyTargetType.tower, true);
					return true;
				case "F":
				case "":
				case "Approach_interfaceEnd":
				case "overv: link NOT SET!":
					_action.FixEnergyTargetType_tower(EnergyTargetType.tower, true);
					return false;
				case "malleefowl":
				case "_EmissionColor":
					// In local-index-only mode the command prints a message rather than executing,
					// so OnCmd_Exe is never reached there.
					if (ProgramsF.GetA_SC<PrgXanaCode>().isInLocalIndexOnly())
					{
						MSG.Aff_OnCurrent(" | last lineIndex tested= ", MSGcolor.grey);
					}
					else
					{
						_action.OnCmd_Exe();
					}
					return true;
				}
				// A first token that matches no case ends here with a message and returns true.
				MSG.Aff("RAYCAST ERROR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return true;
			}
			else if (cmdValues.Length == 6)
			{
				// A territory name in the first slot is refused at this token count, before the
				// keyword branches are checked.
				if (Territoire.IsATerritoire(cutValeur0, false, false))
				{
					PopupManager.DisplayImpossible(TypePopup.Meteo, "", null, null);
					return true;
				}
				// When the keyword matches but the second token matches neither value, control
				// drops out of this block and ends at the final message.
				if (cutValeur0 == "Physics.SimulateInMilliseconds")
				{
					if (cutValeur1 == "replika")
					{
						_action.FixEnergyTransmitMode(EnergyTransmitMode.solo, true);
						return true;
					}
					if (cutValeur1 == "")
					{
						_action.FixEnergyTargetType(EnergyTargetType.tower, true);
						_action.FixEnergyTransmitMode_force(EnergyTransmitMode.solo, true);
						return true;
					}
				}
				else if (cutValeur0 == " skidbladnir - ")
				{
					switch (cutValeur1)
					{
					case "controlUp":
					case "DEBUGMAT":
						if (VarG.skidbladnir.GetStatus() == VehicleStatus.SHUTDOWN)
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
						// Selecting a tower through the vehicle needs it to be docked at this dock
						// type. The tower is then looked up in Tour.liste by the
						// univID_accessibleTower of the vehicle's virtual-world data.
						if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.toppleCraneCenter)
						{
							_action.SelectSoloTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetWorldToVirtual().univID_accessibleTower]);
						}
						else
						{
							MSG.Aff(MSG.GetWord(")") + ")" + MSG.GetSentence(" onSector "), OSTarget.kadic, MSGcolor.red);
						}
						return false;
					case "behavior":
						// Scanner-based selection is handed to helpers that receive the scanner
						// program and _action by ref; their result becomes this method's return
						// value.
						return SelectSuperscanTower_Old(ProgramsF.GetA_SC<PrgSuperscan>(), " GetCrdToVirt: X= ", ref _action);
					case "vehicule non reconnu pour la translation":
						return SelectMonoscanTower_Old(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref _action);
					case "244":
						return SelectUltrascanTower_Old(ProgramsF.GetA_SC<PrgUltrascan>(), "ResultsScene", ref _action);
					case "clone_polymorphe":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.maya)
						{
							// The Vmap tower is used only when the maya OS is current and
							// Tour.GetVmapTower returns a non-null object; otherwise only a
							// message is shown.
							if ((UnityEngine.Object)Tour.GetVmapTower() != (UnityEngine.Object)null)
							{
								_action.InformJumpToIceCave(Tour.GetVmapTower());
								return true;
							}
							MSG.Aff("_Color", _action.osTarget, MSGcolor.yellow);
							return true;
						}
						MSG.Aff("_ColorNewFresnel", _action.osTarget, MSGcolor.orange);
						return true;
					}
				}
				else if (cutValeur0 == "accessDenied")
				{
					switch (cutValeur1)
					{
					case "":
					case "\n\n______\n______":
						// A shutdown through the vehicle needs it to be running and docked at a
						// skidClamp, and it uses the tower index from GetGuide; the other outcomes
						// only print messages.
						if (VarG.skidbladnir.GetStatus() != VehicleStatus.SHUTDOWN)
						{
							if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
							{
								_action.ShutdownTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
							}
							else
							{
								MSG.Aff(MSG.GetWord(" ") + " " + MSG.GetSentence("jumpPoint"), OSTarget.maya, MSGcolor.red);
							}
						}
						else
						{
							MSG.Aff("modifvoix", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					case "woodpecker":
						return ShutdownSuperscanTower_Old(ProgramsF.GetA_SC<PrgSuperscan>(), "par", ref _action);
					case " était dans apparemment scanner (mais liste déjà delete) parce que devirt est renvoyé sur terre(ou sur lyoko si aelita (CT))":
						return ShutdownMonoscanTower_Old(ProgramsF.GetA_SC<PrgMonoscan>(), "NOREBIND", ref _action);
					case "screenFolder":
						return ShutdownUltrascanTower_Old(ProgramsF.GetA_SC<PrgUltrascan>(), "error getting Player-prev.log bytes ", ref _action);
					case "[X]":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.kadic)
						{
							if ((UnityEngine.Object)Tour.GetVmapTower() != (UnityEngine.Object)null)
							{
								_action.ShutdownTower(Tour.GetVmapTower(), false, true);
								return true;
							}
							MSG.Aff(" should have been lost because virtual world '", _action.osTarget, MSGcolor.blue);
							return true;
						}
						MSG.Aff("clone", _action.osTarget, MSGcolor.grey);
						return false;
					case "core":
						// This keyword shuts down every tower in one call, with no territory or
						// index needed.
						_action.ShutdownAllTowers(true);
						return true;
					}
					// A second token that matches no shutdown case prints this message and returns
					// false.
					MSG.Aff(", territoire : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
				else
				{
					MSG.Aff("create new filename params_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
			}
			// With four tokens and the fourth token matching, the second token names a territory.
			// One literal maps to VarG.replikaParam and any other valid name is looked up with
			// Territoire.GetByName; if it is neither, territoire stays null.
			if (cmdValues.Length == 4 && cutValeur3 == "ieOverride in list is NULL ")
			{
				Territoire territoire = null;
				if (cutValeur1 == "URL_workWithFloppy")
				{
					territoire = VarG.replikaParam;
				}
				else if (Territoire.IsATerritoire(cutValeur1, false, true))
				{
					territoire = Territoire.GetByName(cutValeur1);
				}
				if ((UnityEngine.Object)territoire != (UnityEngine.Object)null && cutValeur2_isINT)
				{
					// The Count and <=0 tests come first so that the short-circuit prevents
					// indexing out of range before IsCreated is called. For example, with 3
					// towers, the value 3 selects towerList[2], while 0 or 4 print the error. An
					// uncreated tower or territory is also rejected here.
					if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsCreated() || !territoire.IsCreated())
					{
						MSG.Aff("#00ABFF", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return false;
					}
					switch (cutValeur0)
					{
					case "copies)":
						_action.ShutdownTower(territoire.towerList[cutValeurX2 - 1], true, true);
						return false;
					case "NOTFOUND":
						// The current energyTransmitMode decides whether the indexed tower becomes
						// the solo target or is added as a combine target.
						if (_action.energyTransmitMode == EnergyTransmitMode.solo)
						{
							_action.SelectSoloTower(territoire.towerList[cutValeurX2 - 1]);
							return true;
						}
						_action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
						return true;
					}
				}
			}
			// Everything unmatched ends here, including a null territory, a non-integer tower
			// number, or an unknown first token in the indexed form.
			MSG.Aff("ReadmeScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
			return false;
		}

		/// <summary>
		/// Current dispatcher. It differs from ExecuteHypothesis_Old in the accepted prefix, the
		/// story constant, the token counts, the literals and the returned booleans, while keeping
		/// the same gate order.
		/// </summary>
		public static bool ExecuteHypothesis(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			if (cutDebut != "" && cutDebut != "cannotSaveWhileProgramXOpen")
			{
				return false;
			}
			PrgEnergieTransm _action = ProgramsF.GetA_SC<PrgEnergieTransm>();
			if (!_action.installed)
			{
				return true;
			}
			if (StoryConstantList.Get(StoryConstantType.tvResearchNotifyLocked).IsEnabled())
			{
				BubbleThoughtManager.ShowBubbleFor(BubbleT.iaEnergyTransm, "fillToileRoute", "dockField_useTransmTooltip");
				return true;
			}
			if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			if (cmdValues.Length == 1)
			{
				_action.ExecuteOrClose();
				return true;
			}
			// IsOpen is called with true here, whereas the old variant passes false.
			if (!_action.IsOpen(true))
			{
				GestionnaireProcedures.ForceOpenOverlay();
				return true;
			}
			// The two-token form chooses a target type or starts execution; a numeric first token
			// is refused with a solvable-impossible popup.
			if (cmdValues.Length == 2)
			{
				if (cutValeur0_isINT)
				{
					PopupManager.DisplayImpossibleSolvable(TypePopup.impossibleInfo, "Wait for circuits Update", null, null);
					return true;
				}
				switch (cutValeur0)
				{
				case "AudioManager.FixedUpdate":
				case "</color>":
					if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true) && VarG.skidbladnir.GetStatus() == VehicleStatus.SHUTDOWN)
					{
						_action.CompositeSentence(".gpbs", true);
						return false;
					}
					// If the assembler is open or the vehicle is running, the target type is set
					// to tower; the fallthrough keywords just below set it to skidbladnir.
					_action.SetEnergyTargetType(EnergyTargetType.tower, false);
					return true;
				case "<color=orange>---------SET-casevirt ":
				case "":
				case "targetOriginPivot NULL ERROR":
				case "{0:0000}":
					_action.SetEnergyTargetType(EnergyTargetType.skidbladnir, true);
					return false;
				case "infront":
				case "CTL_":
					if (ProgramsF.GetA_SC<PrgXanaCode>().isInLocalIndexOnly())
					{
						MSG.Aff_OnCurrent("enumerate", MSGcolor.green);
					}
					else
					{
						_action.OnCmd_Exe();
					}
					return true;
				}
				MSG.Aff("nunbird", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return false;
			}
			if (cmdValues.Length == 4)
			{
				if (Territoire.IsATerritoire(cutValeur0, true, false))
				{
					PopupManager.DisplayImpossible(TypePopup.Territoire, "clé", null, null);
					return false;
				}
				// The second token switches mode. One value sets combine, and the other sets the
				// skidbladnir target and then solo; both are applied with false.
				if (cutValeur0 == "noinit")
				{
					if (cutValeur1 == " ")
					{
						_action.FixEnergyTransmitMode(EnergyTransmitMode.combine, false);
						return true;
					}
					if (cutValeur1 == "_Origin")
					{
						_action.SetEnergyTargetType(EnergyTargetType.skidbladnir, false);
						_action.FixEnergyTransmitMode(EnergyTransmitMode.solo, false);
						return false;
					}
				}
				else if (cutValeur0 == "cannotRevirtYet")
				{
					switch (cutValeur1)
					{
					case "":
					case "maxportraits PHONE reached":
						if (VarG.skidbladnir.GetStatus() == VehicleStatus.SHUTDOWN)
						{
							MSG.Aff("mainAxisLocked", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						// This selection requires the toppleCraneSide dock type, whereas the old
						// variant checks toppleCraneCenter; the tower index comes from GetGuide.
						if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.toppleCraneSide)
						{
							_action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("executant.inBattle && !opposant.inBattle") + "escape" + MSG.GetSentence("SILVERMAN"), OSTarget.kadic, MSGcolor.blue);
						}
						return true;
					case "yellow_1":
						return SelectSuperscanTower(ProgramsF.GetA_SC<PrgSuperscan>(), "shutter", ref _action);
					case "GetTerritoireDesert":
						return SelectMonoscanTower(ProgramsF.GetA_SC<PrgMonoscan>(), "confirmed over domeBridge", ref _action);
					case " - ":
						return SelectUltrascanTower(ProgramsF.GetA_SC<PrgUltrascan>(), "jérémie", ref _action);
					case "Signal_InstallProgramsReady":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.maya)
						{
							if ((UnityEngine.Object)Tour.GetVmapTower() != (UnityEngine.Object)null)
							{
								_action.SelectSoloTower(Tour.GetVmapTower());
								return false;
							}
							MSG.Aff(")", _action.osTarget, MSGcolor.white);
							return false;
						}
						MSG.Aff("Textures/SpriteColorRamps", _action.osTarget, MSGcolor.cyan);
						return true;
					}
				}
				else if (cutValeur0 == "apalis")
				{
					switch (cutValeur1)
					{
					case "":
					case "#AD5200":
						if (VarG.skidbladnir.GetStatus() != VehicleStatus.SHUTDOWN)
						{
							// Shutdown through the vehicle requires it running and docked at a
							// tower.
							if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
							{
								// The shutdown flags passed here are true and false, which differ
								// from those used in the Vmap-tower shutdown below.
								_action.ShutdownTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
							}
							else
							{
								MSG.Aff(MSG.GetWord("") + " n'a plus que " + MSG.GetSentence("aelita"), OSTarget.kadic, MSGcolor.blue);
							}
						}
						else
						{
							MSG.Aff("orderTowerAtk", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
						}
						return false;
					case "new destination: ":
						return ShutdownSuperscanTower(ProgramsF.GetA_SC<PrgSuperscan>(), "ShakeHead", ref _action);
					case "targetCoordScrambled":
						return ShutdownMonoscanTower(ProgramsF.GetA_SC<PrgMonoscan>(), "scStatus_showCards", ref _action);
					case "TODO 48X : Effect":
						return ShutdownUltrascanTower(ProgramsF.GetA_SC<PrgUltrascan>(), "completed", ref _action);
					case "obj":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.maya)
						{
							if ((UnityEngine.Object)Tour.GetVmapTower() != (UnityEngine.Object)null)
							{
								_action.ShutdownTower(Tour.GetVmapTower(), false, true);
								return false;
							}
							MSG.Aff("click", _action.osTarget, MSGcolor.orange);
							return false;
						}
						MSG.Aff("{0:0000}", _action.osTarget, MSGcolor.green);
						return false;
					case "hypocolius":
						// Shuts down all towers, passing false, where the old variant passes true.
						_action.ShutdownAllTowers(false);
						return false;
					}
					MSG.Aff("II_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					return false;
				}
				else
				{
					MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
					return false;
				}
			}
			// The indexed form in this variant needs seven tokens and a different fourth-token
			// literal, but resolves the territory and checks bounds in the same way as the old
			// one.
			if (cmdValues.Length == 7 && cutValeur3 == "WaitForTargetFPS")
			{
				Territoire territoire = null;
				if (cutValeur1 == "\n")
				{
					territoire = VarG.replikaParam;
				}
				else if (Territoire.IsATerritoire(cutValeur1, true, true))
				{
					territoire = Territoire.GetByName(cutValeur1);
				}
				if ((UnityEngine.Object)territoire != (UnityEngine.Object)null && cutValeur2_isINT)
				{
					// The bounds check matches the old method: for a territory with 2 towers, only
					// 1 or 2 are accepted, and any failure prints a message and returns true.
					if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsCreated() || !territoire.IsCreated())
					{
						MSG.Aff("teleport Failed: cannot find ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return true;
					}
					switch (cutValeur0)
					{
					case "ulrich":
						_action.ShutdownTower(territoire.towerList[cutValeurX2 - 1], false, false);
						return false;
					case "_TextureColor":
						if (_action.energyTransmitMode == EnergyTransmitMode.solo)
						{
							_action.SelectSoloTower(territoire.towerList[cutValeurX2 - 1]);
							return false;
						}
						_action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
						return false;
					}
				}
			}
			// Any form not handled above prints this message and returns true.
			MSG.Aff("?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
			return true;
		}
	}
}
