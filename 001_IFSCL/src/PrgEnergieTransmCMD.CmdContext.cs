/*
 * Routes parsed console commands to the energy transmission program, which is fetched with
 * ProgramsF.GetA_SC and carried in a CmdContext. ParseCmd and ParseCmdAlternate follow one order
 * of checks: the OS gate, the cutDebut prefix, installation, a story lock, OnCmd_MinMax, a
 * one-token toggle, an open-window check, then dispatch by token count and by the first and second
 * values. Both methods can hand the context by ref to helpers that work with a tower-scanning
 * program. SelectFromScanner and SelectFromScannerRefresh are two such helpers: they select the
 * scanner's tower or print a message.
 */
using System;

using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL;
using IFSCL.Programs;


namespace IFSCL
{
    public partial class PrgEnergieTransmCMD {
		/// <summary>
		/// cmdValues gives the token count, while the cutValeur strings and their _isINT flags
		/// carry the pre-split arguments; cutValeurX2 is read only in the five-token form. Any
		/// input whose cutDebut matches neither accepted prefix skips all handling and reaches the
		/// final return false.
		/// </summary>
		public static bool ParseCmd (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
				// When ProgramsF.IsUsingScOrBranchedLp is false, the method returns true at once
				// and does not look at the tokens.
				if (!ProgramsF.IsUsingScOrBranchedLp()) {
						return true;
				} else if (cutDebut == "" || cutDebut == " TURN FACE CACHEE (déjà cachée)") {
						// The struct local has only one field, and assigning it here makes the
						// local definitely assigned, so the helper calls further down can pass it
						// by ref.
						PrgEnergieTransmCMD.CmdContext fdObj;
						fdObj._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
						// If the energy transmission program is not installed, parsing stops
						// before any lock or argument check.
						if (!fdObj._action.installed) {
							return false;
						}
						// While the energyTransmLocked story constant is active, every command
						// with the accepted prefix only shows a thought bubble.
						if (StoryConstantList.GetConstant (StoryConstantType.energyTransmLocked).IsActive ()) {
								BubbleThoughtManager.Call (BubbleT.energyTransmLocked, " - ", "ascenseurGarage_ToPrimary");
								return true;
						} else if (fdObj._action.OnCmd_MinMax (cutValeur0, cmdValues.Length)) {
								return true;
						} else if (cmdValues.Length == 1) {
								fdObj._action.ExecuteOrClose ();
								return true;
						} else if (!fdObj._action.IsOpen (true)) {
								GestionnaireProcedures.WarnProgramClosed ();
								return true;
						} else if (cmdValues.Length == 2) {
								// In the two-token form, a numeric first argument is turned away
								// with a popup before any keyword is matched.
								if (cutValeur0_isINT) {
										PopupManager.DisplayImpossible (TypePopup.impossible, ", chapterConfig of overscene ", null, null);
										return false;
								} else {
										switch (cutValeur0) {
										case "params_default":
										case "labyrinthe":
												// The tmonoscan sentence is used only when the
												// vehicle assembler is closed and the vehicle is not
												// virtualized. In any other case the energy target
												// is set to the vehicle.
												if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgAssemblerVehicle>().IsOpen (false) && VarG.skidbladnir.GetStatus () == SeaVehicleStatus.notVirtualized) {
														fdObj._action.CompositeSentence ("tmonoscan", false);
														return true;
												} else {
														fdObj._action.SetEnergyTarget (EnergyTargetType.skidbladnir, true);
														return false;
												}
										case "":
										case " ":
										case "Create Atk: ":
										case "Player-prev.log":
												fdObj._action.ChangeEnergyTargetType (EnergyTargetType.skidbladnir, true);
												return false;
										case "meduse":
										case "superscanChercheTour":
												// While the XanaCode program is running, execution
												// is refused with a red message. Either way the
												// method returns true.
												if (ProgramsF.GetA_SC<IFSCL.Programs.PrgXanaCode>().IsRunning ()) {
														MSG.AffSentence_OnCurrent ("Shaders/Dissolve/SpriteColorDissolveBorderColorDarken", MSGcolor.red);
												} else {
														fdObj._action.OnCmd_Exe ();
												}
												return true;
										default:
												// Any unrecognised keyword in the two-token form
												// prints a green message and returns true.
												MSG.Aff ("elevator2D_locking", Pupitre.GetCurrentlyUsedOS (), MSGcolor.green);
												return true;
										}
								}
						} else if (cmdValues.Length == 3) {
								// In the three-token form a territory name as the first value
								// triggers a warning popup. This check comes before the keyword
								// comparisons, so a name that is also a keyword never reaches
								// them.
								if (Territoire.IsATerritoire (cutValeur0, false, true)) {
										PopupManager.DisplayWarning (TypePopup.territoireRequired, "relayXAdded", null, null);
										return false;
								} else if (cutValeur0 == "ASSIGN BINDINGS ") {
										if (cutValeur1 == "should be able to call spawn without seaVehicle assigned manually") {
												fdObj._action.SetTransmitMode (EnergyTransmitMode.combine, false);
												return false;
										} else if (cutValeur1 == "MuteFenetres") {
												fdObj._action.SwitchEnergyTargetType (EnergyTargetType.tower, false);
												fdObj._action.SetEnergyTransmitMode (EnergyTransmitMode.combine, true);
												return false;
										}
								} else if (cutValeur0 == "") {
										switch (cutValeur1) {
										case "clone":
										case "\n":
												// When the vehicle has no build effect, a red
												// sentence is shown and no tower is selected.
												if (VarG.skidbladnir.GetBuildFX () == VirtualBuildFX.none) {
														MSG.AffSentence ("insidetrigger of elevator should never be disabled", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
														return true;
												}
												// A tower is selected only when the vehicle is
												// docked with the tower dock type. Tour.liste is
												// indexed by the accessible tower id from the dock
												// guide.
												if (VarG.skidbladnir.IsDocked () && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower) {
														fdObj._action.SelectDockedTower (Tour.liste [VarG.skidbladnir.GetDockGuide ().univID_accessibleTower]);
												} else {
														MSG.AffMultiple (MSG.GetSentence ("functionProtectedByMC") + "isHub" + MSG.GetWord ("_DissolveDistance"), OSTarget.LP, MSGcolor.blue);
												}
												return true;
										case "transferV":
												// The scanner variants hand the matching scanner
												// program and a window-title key to a helper, which
												// gets the context by ref and supplies the return
												// value.
												return SelectFromScannerRefresh (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan> (), "params_", ref fdObj);
										case "":
												return SelectFromMonoscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan> (), "Player-prev.log", ref fdObj);
										case "unknown":
												return SelectFromUltrascan (ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan> (), "piecesModel.transform.position_1 ", ref fdObj);
										case "Cutscene // CameraBrain.instance.cineBrain not found":
												// Solo selection of the vmap tower happens only on
												// the LP OS. On any other OS a white sentence is
												// shown and false is returned.
												if (Pupitre.GetCurrentlyUsedOS () == OSTarget.LP) {
														if (Tour.GetVmapTower () != null) {
																fdObj._action.SelectSoloTower (Tour.GetVmapTower ());
														} else {
																MSG.AffSentence ("controlRight", fdObj._action.osTarget, MSGcolor.blue);
														}
														return true;
												} else {
														MSG.AffSentence ("ibis", fdObj._action.osTarget, MSGcolor.white);
												}
												return false;
										default:
												// Unmatched second values break out of the switch
												// and end at the generic message near the end.
												break;
										}
								} else if (cutValeur0 == "REBOOT/ END LGUIDE  ") {
										switch (cutValeur1) {
										case "player":
										case "_LoaderPos":
												// A shutdown through the clamp needs the vehicle to
												// be virtualized and clamped with the skidClamp dock
												// type. Otherwise one of two error messages is
												// shown, and all paths return false.
												if (VarG.skidbladnir.GetStatus () != SeaVehicleStatus.notVirtualized) {
														if (VarG.skidbladnir.IsClamped () && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp) {
																fdObj._action.ShutdownTowerTransm (Tour.liste [VarG.skidbladnir.GetDockGuide ().univID_accessibleTower], true, false);
														} else {
																MSG.AffMultiple (MSG.GetWord ("superscan") + "inserer" + MSG.GetWord ("error on elevator SetIsMoving "), OSTarget.LP, MSGcolor.red);
														}
												} else {
														MSG.Aff ("blue", Pupitre.GetCurrentlyUsedOS (), MSGcolor.orange);
												}
												return false;
										case "_":
												return ShutdownFromSuperscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan> (), "*******************************************\n", ref fdObj);
										case "xSavedYouTime":
												return ShutdownFromMonoscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan> (), "no enough blocks to issued found", ref fdObj);
										case "II_undefined_instance_runtime":
												return ShutdownFromUltrascan (ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan> (), "crd", ref fdObj);
										case "WaitLoad: skinnedMeshes":
												// This mirrors the vmap selection case, but calls
												// ShutdownTowerTransm with the flags true, true and
												// returns false on every path.
												if (Pupitre.GetCurrentlyUsedOS () == OSTarget.LP) {
														if (Tour.GetVmapTower () != null) {
																fdObj._action.ShutdownTowerTransm (Tour.GetVmapTower (), true, true);
														} else {
																MSG.AffSentence ("", fdObj._action.osTarget, MSGcolor.yellow);
														}
												} else {
														MSG.AffMultiple (" ", fdObj._action.osTarget, MSGcolor.blue);
												}
												return false;
										case "sub":
												// ResetTransm clears the transmission without any
												// tower argument.
												fdObj._action.ResetTransm (false);
												return false;
										default:
												MSG.AffMultiple ("ALT+ ALT GR", Pupitre.GetCurrentlyUsedOS (), MSGcolor.white);
												return false;
										}
								} else {
										// A three-token command whose first value matches no
										// branch prints a red message.
										MSG.AffMultiple ("speed cannot be at 0", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
										return false;
								}
						}
						// The five-token form is accepted only when the fourth value matches.
						// cutValeur1 chooses VarG.replikaParam through a keyword, or else a
						// territory looked up by name.
						if (cmdValues.Length == 5 && cutValeur3 == "Show") {
								Territoire territoire = null;
								if (cutValeur1 == "blockType") {
										territoire = VarG.replikaParam;
								} else if (Territoire.IsTerritoireName (cutValeur1, false, true)) {
										territoire = Territoire.FindTerritoire (cutValeur1);
								}
								if (territoire != null && cutValeur2_isINT) {
										// cutValeurX2 is a 1-based tower number. With 3 towers, 3
										// passes and reads index 2, while 4 or 0 fails.
										// Short-circuit order checks the range before indexing,
										// and the territory must also be created.
										if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList [cutValeurX2 - 1].IsAvailable () || !territoire.IsCreated ()) {
												MSG.AffMultiple ("Physics.Interpolation", Pupitre.GetCurrentlyUsedOS (), MSGcolor.grey);
												return false;
										} else {
												// The switch has no default, so other first values
												// fall through to the generic message.
												switch (cutValeur0) {
												case "TowerInterface_RecognizeRoom":
														fdObj._action.ShutdownTower (territoire.towerList [cutValeurX2 - 1], false, true);
														return true;
												case "stop":
														// The current energyTransmitMode chooses between
														// solo and combine selection of the same tower.
														if (fdObj._action.energyTransmitMode == EnergyTransmitMode.solo) {
																fdObj._action.SelectTowerSolo (territoire.towerList [cutValeurX2 - 1]);
														} else {
																fdObj._action.SelectTowerCombine (territoire.towerList [cutValeurX2 - 1]);
														}
														return false;
												}
										}
								}
						}
						// Catch-all for any command with the accepted prefix that no branch above
						// returned from.
						MSG.AffMultiple ("fireback", Pupitre.GetCurrentlyUsedOS (), MSGcolor.blue);
						return false;
				}
				return false;
		}
		/// <summary>
		/// Carries the energy transmission program instance, so helpers taking the context by ref
		/// can act on it.
		/// </summary>
		public struct CmdContext {
			public IFSCL.Programs.PrgEnergieTransm _action;
		}
		/// <summary>
		/// If the scanner is not installed it prints a message and returns true. Every other path
		/// returns false.
		/// </summary>
		private static bool SelectFromScanner(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context) {
			if (!prg.installed) {
				MSG.AffMultiple("tiredPeriod", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}
			if (prg.IsOpen(true)) {
				// GetScannedTower(false) is called twice, once to test for null and once to pass
				// the tower to SelectTowerSolo.
				if (prg.GetScannedTower(false) != null) {
					context._action.SelectTowerSolo(prg.GetScannedTower(false));
				} else {
					string text = MSG.GetWord("mousebird");
					// When no tower has been scanned, the localized word has a token replaced by
					// the scanner's window title, and the result is run as an anomaly composite on
					// LP.
					IFSCL.Programs.PrgAnomaly.ExecuteComposite(text.Replace("obj_", MSG.GetWindowTitleName(windowTitleName)), "superscan", OSTarget.LP);
				}
			}
			else
			{
				// A closed scanner window produces a composed blue message that includes the
				// window title.
				MSG.AffMultiple("MainCameraPosition" + MSG.GetWord("] from groupLeader [") + MSG.GetSentence("Assets/Scenes/LOC_ScannersDamaged.unity") + MSG.GetWindowTitleName(windowTitleName) + "clonesForbidCarthage", OSTarget.LP, MSGcolor.blue);
			}
			return false;
		}
		/// <summary>
		/// Has the same check order as ParseCmd, but with different accepted prefixes, a different
		/// lock constant and different return values. Its keyword switch runs on four tokens
		/// instead of two.
		/// </summary>
		public static bool ParseCmdAlternate (string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
				if (!ProgramsF.IsUsingScOrBranchedLp()) {
						return true;
				} else if (cutDebut == "idUniversel" || cutDebut == "elevatorLocked") {
						PrgEnergieTransmCMD.CmdContext fdObj;
						fdObj._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgEnergieTransm>();
						// Unlike ParseCmd, an uninstalled program returns true here.
						if (!fdObj._action.installed) {
							return true;
						}
						// While the energyTransmBlocked constant is on, a thought bubble is shown
						// and false is returned.
						if (StoryConstantList.Find (StoryConstantType.energyTransmBlocked).IsOn()) {
								BubbleThoughtManager.CallThought (BubbleT.energyTransmBlocked, "listecommandes", "-\n-");
								return false;
						} else if (fdObj._action.OnCmd_MinMax (cutValeur0, cmdValues.Length)) {
								return true;
						} else if (cmdValues.Length == 1) {
								fdObj._action.ExecuteOrClose ();
								return true;
						} else if (!fdObj._action.IsOpen (true)) {
								GestionnaireProcedures.WarnProgramNotOpen ();
								return true;
						} else if (cmdValues.Length == 4) {
								// A numeric first value in the four-token form shows an error
								// popup and returns true.
								if (cutValeur0_isINT) {
										PopupManager.DisplayError (TypePopup.lyokoMinimum, "drain core empêchée: pas assez de chances: ", null, null);
										return true;
								} else {
										switch (cutValeur0) {
										case "connectLpAntenna_Odd":
										case "failed supersonar research for ":
												// The FindFromAdrift sentence is used only when the
												// assembler is closed and the vehicle has no build
												// effect. Otherwise the target becomes the tower
												// type.
												if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgAssemblerVehicle>().IsOpen (false) && VarG.skidbladnir.GetBuildFX () == VirtualBuildFX.none) {
														fdObj._action.CompositeSentence ("FindFromAdrift", true);
														return false;
												}
												fdObj._action.SetEnergyTargetType (EnergyTargetType.tower, true);
												return true;
										case " - ":
										case " ":
										case "record":
										case "shortcut4":
												fdObj._action.SetEnergyTargetType (EnergyTargetType.skidbladnir, true);
												return true;
										case "symbole_":
										case "yes":
												// If the XanaCode program is active, execution is
												// refused with a message.
												if (ProgramsF.GetA_SC<IFSCL.Programs.PrgXanaCode>().IsActive ()) {
														MSG.AffSentence_OnCurrent ("hardhead", MSGcolor.green);
												} else {
														fdObj._action.OnCmd_Exe ();
												}
												return true;
										default:
												MSG.Aff ("skidHasNoPreviousDockedTower", Pupitre.GetCurrentlyUsedOS (), MSGcolor.white);
												return true;
										}
								}
						} else if (cmdValues.Length == 3) {
								// A known territory name as the first value gives a warning popup
								// and returns false.
								if (Territoire.IsKnownTerritoire (cutValeur0, true, true)) {
										PopupManager.DisplayWarning (TypePopup.territoireWarning, "", null, null);
										return false;
								} else if (cutValeur0 == " (") {
										if (cutValeur1 == "missing runtimeAnimatorController for character ") {
												fdObj._action.ApplyEnergyTransmitMode (EnergyTransmitMode.combine, false);
												return true;
										} else if (cutValeur1 == "megatank") {
												fdObj._action.SetEnergyTargetType (EnergyTargetType.skidbladnir, false);
												fdObj._action.ChangeEnergyTransmitMode (EnergyTransmitMode.solo, true);
												return true;
										}
								} else if (cutValeur0 == "sora") {
										if (cutValeur1 == "" || cutValeur1 == "") {
												if (VarG.skidbladnir.GetBuildFX () == VirtualBuildFX.none) {
														MSG.AffMultiple (" chair isn't yet supported", Pupitre.GetCurrentlyUsedOS (), MSGcolor.grey);
														return false;
												}
												// The docked tower is selected only with the
												// towerPort dock type, and its id comes from
												// GetGuide.
												if (VarG.skidbladnir.IsDocked () && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerPort) {
														fdObj._action.SelectSoloTower (Tour.liste [VarG.skidbladnir.GetGuide ().univID_accessibleTower]);
												} else {
														MSG.AffMultiple (MSG.GetWord ("_Exposure") + "spinetail" + MSG.GetSentence (""), OSTarget.SC, MSGcolor.red);
												}
												return false;
										} else if (cutValeur1 == "----") {
												return SoloFromSuperscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan> (), "FULL SCREEN TO FALSE", ref fdObj);
										} else if (cutValeur1 == "") {
												return SoloFromMonoscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan> (), "voix", ref fdObj);
										} else if (cutValeur1 == "params_") {
												return SoloFromUltrascan (ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan> (), "cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?", ref fdObj);
										} else if (cutValeur1 == " couldn't be found") {
												// Selecting the vmap tower is possible only on the
												// SC OS. On other OSes a message is shown and false
												// is returned.
												if (Pupitre.GetCurrentlyUsedOS () != OSTarget.SC) {
														MSG.AffSentence ("neuralHeadset", fdObj._action.osTarget, MSGcolor.purple);
												} else {
														if (Tour.GetVmapTower () != null) {
																fdObj._action.SelectVmapTower (Tour.GetVmapTower ());
																return false;
														}
														MSG.AffSentence (" over a factoryElement", fdObj._action.osTarget, MSGcolor.orange);
														return true;
												}
												return false;
										}
								} else if (cutValeur0 == "crbTXT_idle") {
										switch (cutValeur1) {
										case " t_xanaf.":
										case " ":
												if (VarG.skidbladnir.GetBuildFX () != VirtualBuildFX.none) {
														// A shutdown needs a build effect and an anchored
														// vehicle with the towerPort dock type.
														if (VarG.skidbladnir.IsAnchored () && VarG.skidbladnir.dockedType == SeaVehicleDockType.towerPort) {
																fdObj._action.ShutdownTowerAt (Tour.liste [VarG.skidbladnir.GetGuide ().univID_accessibleTower], true, true);
														} else {
																MSG.AffMultiple (MSG.GetWord ("BEAUGRAND") + "" + MSG.GetSentence ("#C0404F"), OSTarget.LP, MSGcolor.red);
														}
												} else {
														MSG.AffSentence ("couldn't find textDiary (needsReading) to load ", Pupitre.GetCurrentlyUsedOS (), MSGcolor.blue);
												}
												return false;
										case ">>>>>>>TargetAllAllies":
												return StopFromSuperscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan> (), "Constant", ref fdObj);
										case "stitchbird":
												return StopFromMonoscan (ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan> (), "SET FALSE | enm=", ref fdObj);
										case "', cannot play HolovisSequence":
												return StopFromUltrascan (ProgramsF.GetA_SC<IFSCL.Programs.PrgUltrascan> (), "No lead could be found for researchSubject ", ref fdObj);
										case "purpleBarAnim":
												// On LP with a vmap tower present, the tower is shut
												// down and true is returned. On other OSes a message
												// is shown and the method also returns true.
												if (Pupitre.GetCurrentlyUsedOS () == OSTarget.LP) {
														if (Tour.GetVmapTower () != null) {
																fdObj._action.ShutdownTowerAt (Tour.GetVmapTower (), true, false);
																return true;
														}
														MSG.AffSentence ("reroute standart front to xanaPocketList", fdObj._action.osTarget, MSGcolor.red);
														return false;
												} else {
														MSG.AffSentence ("missing location reference", fdObj._action.osTarget, MSGcolor.white);
												}
												return true;
										case "":
												// ResetTargets clears the targets and returns false.
												fdObj._action.ResetTargets (true);
												return false;
										default:
												MSG.AffSentence ("prelist", Pupitre.GetCurrentlyUsedOS (), MSGcolor.grey);
												return false;
										}
								} else {
										MSG.AffMultiple ("dd.MM.yyyy", Pupitre.GetCurrentlyUsedOS (), MSGcolor.yellow);
										return false;
								}
						}
						// In this five-token form the fourth value must match, and cutValeur1
						// chooses the replika territory through a keyword or a territory looked up
						// by name.
						if (cmdValues.Length == 5 && cutValeur3 == "[X]") {
								IFSCL.VirtualWorld.Territoire territoire = null;
								if (cutValeur1 == "do") {
										territoire = VarG.replikaParam;
								} else if (Territoire.IsKnownTerritoire (cutValeur1, true, false)) {
										territoire = Territoire.GetByName (cutValeur1);
								}
								if (territoire != null && cutValeur2_isINT) {
										// Uses the same 1-based range check as ParseCmd, with
										// IsUsable and IsBuilt as the availability tests. A
										// rejected number shows a message and returns true.
										if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList [cutValeurX2 - 1].IsUsable () || !territoire.IsBuilt ()) {
												MSG.AffMultiple ("", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
												return true;
										} else {
												switch (cutValeur0) {
												case "undefinedHubRoute":
														fdObj._action.ShutdownTowerTransm (territoire.towerList [cutValeurX2 - 1], false, true);
														return false;
												case " - ":
														// The transmit mode chooses between solo and combine
														// selection of the indexed tower.
														if (fdObj._action.energyTransmitMode == EnergyTransmitMode.solo) {
																fdObj._action.SelectSoloTower (territoire.towerList [cutValeurX2 - 1]);
														} else {
																fdObj._action.SelectCombineTower (territoire.towerList [cutValeurX2 - 1]);
														}

														return false;
												}
										}
								}
						}
						// Catch-all message for any command with the accepted prefix that no
						// branch returned from. It returns true, where ParseCmd returns false.
						MSG.AffMultiple ("modifvoix", Pupitre.GetCurrentlyUsedOS (), MSGcolor.red);
						return true;
				}
				return false;
		}
		/// <summary>
		/// Uses the same flow as SelectFromScanner, with GetScannedTower(true), a sentence lookup
		/// in place of a word lookup, ExecuteCompositeOn, and a closed-window message sent to SC.
		/// </summary>
		private static bool SelectFromScannerRefresh(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context)
		{
			if (!prg.installed)
			{
				MSG.AffSentence("Fx_TowerAttacked_Prefab", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(true) != null)
				{
					// The scanned tower is read twice, once for the null test and once for
					// SelectTowerSolo.
					context._action.SelectTowerSolo(prg.GetScannedTower(true));
				}
				else
				{
					string text = MSG.GetSentence("low_fem");
					// A token in the sentence is replaced by the scanner's window title before the
					// anomaly composite runs on LP.
					IFSCL.Programs.PrgAnomaly.ExecuteCompositeOn(text.Replace("exe", MSG.GetWindowTitleName(windowTitleName)), "SetupFirstAttack - time_tillAttack_day: ", OSTarget.LP);
				}
			}
			else
			{
				MSG.AffMultiple(MSG.GetWindowTitleName(windowTitleName) + "LOADING " + MSG.GetWord("\n"), OSTarget.SC, MSGcolor.red);
			}
			return false;
		}
    }
}
