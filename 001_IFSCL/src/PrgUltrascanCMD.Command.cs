/*
 * Three static handlers each compare the command's leading token with two fixed strings and, on a
 * match, drive the shared PrgUltrascan instance; on no match they return their default value and
 * do nothing else. After a match, each handler checks that the program is installed for the
 * console's current OS and lets OnCmd_MinMax consume the command first. Each then branches on the
 * count of cmdValues: one count opens or closes the view, one runs a switch on cutValeur0 once the
 * ultrascan procedure is activated, and one resolves a territory name plus a one-based tower
 * index. None keeps state of its own; all state lives in the program instance, the console and the
 * world objects they query.
 */
using System;
namespace IFSCL {
	public partial class PrgUltrascanCMD {
		/// <summary>
		/// Runs only when cutDebut equals one of its two tokens and returns true otherwise; each
		/// branch below returns its own fixed value to the caller.
		/// </summary>
		public static bool Commandssss(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, System.Int32 cutValeurX1, string cutValeur2) {
			if (cutDebut == "TODO" || cutDebut == "RTCam_CombatCARDS") {
				// On a non-real OS, installation is read from the console's own program list; on
				// the real OS it is read from the shared instance on the next check, so exactly
				// one of the two tests applies.
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () != OSTarget.REAL && !RealWorld.Pupitre.GetCurrentlyUsed ().GetProgramFRP<Programs.PrgUltrascan> ().installed) {
					return true;
				}
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.REAL && !ProgramsF.GetA_SC<Programs.PrgUltrascan> ().installed) {
					return true;
				}
				// The instance is fetched only after the install checks pass, so every later step
				// works on an installed program.
				Programs.PrgUltrascan a = ProgramsF.GetA_SC<Programs.PrgUltrascan> ();
				// OnCmd_MinMax receives the first value and the argument count; when it reports
				// the command as handled, no other branch runs.
				if (a.OnCmd_MinMax (cutValeur0, cmdValues.Length)) {
					return false;
				}
				// With one value: an open window shows the empty scan only while the connection is
				// DETECTING_OUT and otherwise prints a message; a window in any other state gets
				// CloseWin(true).
				if (cmdValues.Length == 1) {
					if (a.etat == OpenCloseStatus.OPENED) {
						// The connection program is looked up by the ultrascan's osTarget, so the
						// status comes from the OS the scanner displays on, not necessarily the
						// console's.
						if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko> (a.osTarget).GetStatus () == Programs.ConnexionStatus.DETECTING_OUT) {
							a.DisplayEmpty ();
						} else {
							MSG.AffMultiple ("blossomcrown" + "insertUsbKey" + MSG.GetWord ("EmbarquementCadre_Fill"), a.osTarget, MSGcolor.white);
						}
					} else {
						a.CloseWin (true);
					}
					return true;
				}
				if (cmdValues.Length == 5) {
					// Every switch case needs the ultrascan procedure activated; otherwise the
					// procedure prints its own message and the switch is skipped.
					if (!GestionnaireProcedures.ultrascan.IsActivated ()) {
						GestionnaireProcedures.ultrascan.Mess_installNotFinishedCantStart ();
						return true;
					}
					// Stacked case labels share one body, so any of the four strings shows the
					// XANA towers.
					switch (cutValeur0) {
						case "toile déjà complétée, on peux donc la vider":
						case "failedOperation":
						case "OnGuideDemater EMPTY, not override":
						case "inversClim":
							a.DisplayTowerCamp (Camp.XANA);
							return true;
						case "CameraBrain":
							a.DisplayTowerCamp (Camp.GENERIC);
							return false;
						case "Ń":
							a.DisplayTowerCamp (Camp.XANA);
							return false;
						case "CutscenePlayer":
							// The vmap tower is used only on the virtual OS, and a null tower
							// gives a message instead of a display.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.VIRTUAL) {
								if (VirtualWorld.Tour.GetVmapTower () != null) {
									a.DisplayTower (VirtualWorld.Tour.GetVmapTower ().inUniverseID);
								} else {
									MSG.AffSentence ("tskidbladnir", a.osTarget, MSGcolor.red);
								}
							} else {
								MSG.AffSentence (".", a.osTarget, MSGcolor.cyan);
								return false;
							}
							break;
						case "youveUnlockedChapterX":
						case "On termine la loc":
							// Three outcomes: inactive skidbladnir prints a notice, a skidbladnir
							// inside a world shows its guide's accessible tower, and otherwise a
							// message is built with the translated name put in by Replace.
							if (VarG.skidbladnir.GetStatus () == GuideStatus.NOT_ACTIVE) {
								MSG.AffSentence ("forceFieldDisappear", RealWorld.Pupitre.GetCurrentlyUsedOS (), MSGcolor.yellow);
							} else {
								if (VarG.skidbladnir.IsWorldEntered ()) {
									a.DisplayTower (VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								} else {
									MSG.AffMultiple (MSG.GetWord ("tutorial Notifier isn't initialized") + "------------------RAZ 006-------------------" + MSG.GetSentence ("cinemorphique_KADIC_AFTERNOON_EXT").Replace (" desaffichageMenu ", VarG.skidbladnir.GetTranslatedName ()), OSTarget.VIRTUAL, MSGcolor.red);
								}
							}
							return false;
						case "letVehicleOutsideDESCR":
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.VIRTUAL) {
								// The scanned tower goes to the real OS's inhibitor program; with
								// no scanned tower a message is shown instead.
								if (a.GetScannedTower (false) != null) {
									ProgramsF.GetAByOS<Programs.PrgInhibiteurs> (OSTarget.REAL).EnableDisableAntiXanaGuards (a.GetScannedTower (false));
								} else {
									MSG.Aff ("realPointerAnimateBig", a.osTarget, MSGcolor.yellow);
								}
							} else {
								MSG.AffSentence ("getMaterCode", a.osTarget, MSGcolor.lightBlue);
							}
							break;
						case " | skidFast=":
							a.OnCmd_Stop ();
							break;
						default:
							MSG.AffSentence ("sps_telephoneFaces_", a.osTarget, MSGcolor.lightBlue);
							break;
					}
					return true;
				}
				// This count is checked after the one-value and five-value cases, so only an empty
				// array reaches it.
				if (cmdValues.Length == 0) {
					if (VirtualWorld.Territoire.ExisteTerritoire (cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "yes") {
						// Short-circuit order protects the index: the count and lower-bound tests
						// run before towerList is read. Example: a territory with 4 towers and
						// cutValeurX1 = 2 passes the bounds and reads towerList[1]; 5 or 0 stops
						// at the bounds tests. The tower must also be protected and TPIsOver true.
						if (cutValeurX1 > VirtualWorld.Territoire.GetByName (cutValeur0).towerList.Count || cutValeurX1 < 1 || VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].IsProtegee () == false || VirtualWorld.Territoire.TryGetByName (cutValeur0).TPIsOver () == false) {
							MSG.Aff ("impoDiffvirtInProgress", a.osTarget, MSGcolor.cyan);
						} else {
							a.DisplayTower (VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].inUniverseID);
						}
						return false;
					}
					MSG.AffSentence ("g ", a.osTarget, MSGcolor.green);
					return false;
				}
				// Any other argument count ends with a message.
				MSG.AffSentence ("targetNotSpecified", a.osTarget, MSGcolor.green);
				return true;
			}
			return true;
		}
		/// <summary>
		/// Same flow as the handler above for its own two tokens, but empty input takes the
		/// open/close path, the switch needs three values and the territory path needs eight.
		/// </summary>
		public static bool Command(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, System.Int32 cutValeurX1, string cutValeur2) {
			if (cutDebut == "Social_" || cutDebut == "enterCommand") {
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () != OSTarget.REAL && !RealWorld.Pupitre.GetCurrentlyUsed ().GetProgramFRP<Programs.PrgUltrascan> ().installed) {
					return true;
				}
				// This second install check applies on the real OS, after the non-real check
				// above.
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.REAL && !ProgramsF.GetA_SC<Programs.PrgUltrascan> ().installed) {
					return true;
				}
				Programs.PrgUltrascan a = ProgramsF.GetA_SC<Programs.PrgUltrascan> ();
				if (a.OnCmd_MinMax (cutValeur0, cmdValues.Length)) {
					return true;
				}
				if (cmdValues.Length == 0) {
					if (a.etat == OpenCloseStatus.OPENED) {
						// Here the empty scan is shown only while the connection status is
						// ESC_PASSED.
						if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko> (a.osTarget).GetStatus () == Programs.ConnexionStatus.ESC_PASSED) {
							a.DisplayEmpty ();
						} else {
							MSG.AffMultiple (MSG.GetWord ("overscene of type 'Ch") + MSG.GetWord ("gatherTeam") + "TP IN MAZE", a.osTarget, MSGcolor.blue);
						}
					} else {
						a.CloseWin (true);
					}
					return false;
				}
				if (cmdValues.Length == 3) {
					if (!GestionnaireProcedures.ultrascan.IsActivated ()) {
						GestionnaireProcedures.ultrascan.Msg_pas_finiteCantStart ();
						return false;
					}
					switch (cutValeur0) {
						case "list option scriptableObject not found":
							// Unlike the first handler, the vmap tower is shown only when the
							// console is on the real OS.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.REAL) {
								if (VirtualWorld.Tour.GetVmapTower () != null) {
									a.DisplayTower (VirtualWorld.Tour.GetVmapTower ().inUniverseID);
								} else {
									MSG.Aff ("The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().", a.osTarget, MSGcolor.white);
									return false;
								}
							} else {
								MSG.AffSentence ("one of the Msteps is NULL", a.osTarget, MSGcolor.green);
								return false;
							}
							break;
						case "pointerD set":
							a.DisplayTowerCamp (Camp.XANA);
							return true;
						case " is needed in the scene, so '":
						case "indispo":
						case "replikaMonsterSpot":
						case "tmap":
							a.DisplayTowerCamp (Camp.XANA);
							return false;
						// Matches when cutValeur0 is the empty string and shows the PICCOLO
						// towers.
						case "":
							a.DisplayTowerCamp (Camp.PICCOLO);
							return false;
						case "--":
							// GetCurrentA is cast to int, so a result of zero takes the notice
							// branch and returns early.
							if ((int)VarG.skidbladnir.GetCurrentA () == 0) {
								MSG.AffSentence ("default", RealWorld.Pupitre.GetCurrentlyUsedOS (), MSGcolor.grey);
								return true;
							} else {
								if (VarG.skidbladnir.IsWorldEntered ()) {
									a.DisplayTower (VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								} else {
									MSG.AffMultiple (MSG.GetWord ("codeBlockSimSuccess") + "enableDisableTransfBar" + MSG.GetSentence ("obj_superc").Replace ("LookingAt", VarG.skidbladnir.GetTranslatedName ()), OSTarget.REAL, MSGcolor.blue);
								}
							}
							return false;
						case "{0:00}":
							// Only the virtual OS reaches the inhibitor program, here the virtual
							// OS's instance and its EnableDisableTCInhib.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.VIRTUAL) {
								if (a.GetScannedTower (true) != null) {
									ProgramsF.GetAByOS<Programs.PrgInhibiteurs> (OSTarget.VIRTUAL).EnableDisableTCInhib (a.GetScannedTower (false));
								} else {
									MSG.Aff ("EndMazeMode", a.osTarget, MSGcolor.magenta);
								}
							} else {
								MSG.AffSentence ("SETSEADRIVER ", a.osTarget, MSGcolor.magenta);
							}
							break;
						case "Mmater":
							a.OnCmd_Stop ();
							break;
						default:
							MSG.AffSentence ("replika", a.osTarget, MSGcolor.grey);
							break;
					}
					return true;
				}
				// ExisteTerritoire gets true as its second flag here, and cutValeur2 must be empty
				// for the tower lookup to run.
				if (cmdValues.Length == 8) {
					if (VirtualWorld.Territoire.ExisteTerritoire (cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "") {
						// Same guard order as before: bounds first, then protection and TPIsOver,
						// so an out-of-range index prints a message rather than throwing.
						if (cutValeurX1 > VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList.Count || cutValeurX1 < 1 || VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].IsProtegee () == false || VirtualWorld.Territoire.GetByName (cutValeur0).TPIsOver () == false) {
							MSG.Aff (" started", a.osTarget, MSGcolor.blue);
						} else {
							a.DisplayTower (VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].inUniverseID);
						}
						return false;
					}
					MSG.AffSentence (" target ", a.osTarget, MSGcolor.white);
					return false;
				}
				// Argument counts other than 0, 3 and 8 fall through to this message.
				MSG.Aff ("obj_Factory", a.osTarget, MSGcolor.yellow);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Third variant: its default return is false, and it handles one, seven or eight values.
		/// </summary>
		public static bool commmm(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, System.Int32 cutValeurX1, string cutValeur2) {
			if (cutDebut == "cadenasAnm" || cutDebut == "SET TRANSITION NONE") {
				// This check applies on any OS other than virtual, using the console's own program
				// list. The next check covers the virtual OS through the shared instance.
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () != OSTarget.VIRTUAL && !RealWorld.Pupitre.GetCurrentlyUsed ().GetProgramFRP<Programs.PrgUltrascan> ().installed) {
					return false;
				}
				if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.VIRTUAL && !ProgramsF.GetA_SC<Programs.PrgUltrascan> ().installed) {
					return false;
				}
				Programs.PrgUltrascan a = ProgramsF.GetA_SC<Programs.PrgUltrascan> ();
				if (a.OnCmd_MinMax (cutValeur0, cmdValues.Length)) {
					return false;
				}
				// With one value, an open window shows the empty scan only while the connection is
				// CONNECTING.
				if (cmdValues.Length == 1) {
					if (a.etat == OpenCloseStatus.OPENED) {
						if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko> (a.osTarget).GetStatus () == Programs.ConnexionStatus.CONNECTING) {
							a.DisplayEmpty ();
						} else {
							MSG.AffMultiple (" loc: " + MSG.GetWord ("\nenergy alloc.: ") + MSG.GetWord ("OnPupitreEvent ") + "CLEAR HISTORY TERMINAL ", a.osTarget, MSGcolor.magenta);
						}
					} else {
						a.CloseWin (true);
					}
					return true;
				}
				// Seven values lead to the switch; without activation the procedure shows its
				// message and the handler returns false.
				if (cmdValues.Length == 7) {
					if (!GestionnaireProcedures.ultrascan.IsActivated ()) {
						GestionnaireProcedures.ultrascan.Msg_pas_init ();
						return false;
					}
					// The camp chosen decides which towers DisplayTowerCamp shows: XANA for four
					// labels, HOPPER or JEREMIE for single labels.
					switch (cutValeur0) {
						case "Display attackAlertNotifier ":
						case "D":
						case "<color=grey>":
						case " hasn't audioSourceFenetre":
							a.DisplayTowerCamp (Camp.XANA);
							return true;
						case "<mspace=.47em>":
							a.DisplayTowerCamp (Camp.HOPPER);
							return false;
						case "\nbuilding blocks confirmed...OK":
							a.DisplayTowerCamp (Camp.JEREMIE);
							return true;
						case "towerActivatedByXDetected":
							// The vmap tower is shown only on the real OS; a null tower or any
							// other OS prints a message and returns true early.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.REAL) {
								if (VirtualWorld.Tour.GetVmapTower () != null) {
									a.DisplayTower (VirtualWorld.Tour.GetVmapTower ().inUniverseID);
								} else {
									MSG.Aff ("navs", a.osTarget, MSGcolor.green);
									return true;
								}
							} else {
								MSG.AffSentence ("</color>", a.osTarget, MSGcolor.magenta);
								return true;
							}
							break;
						case ": ":
						case "createCodeRecap":
							// Zero from GetCurrentA gives the notice; otherwise the skidbladnir's
							// accessible tower is shown once it has entered a world, and a named
							// message is shown before that.
							if ((int)VarG.skidbladnir.GetCurrentA () == 0) {
								MSG.AffSentence ("EnableGarageSkid ", RealWorld.Pupitre.GetCurrentlyUsedOS (), MSGcolor.green);
							} else {
								if (VarG.skidbladnir.IsWorldEntered ()) {
									a.DisplayTower (VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
								} else {
									MSG.AffMultiple (MSG.GetWord ("_MainColor") + "_Rotation" + MSG.GetSentence ("profile").Replace ("REBOOT/ OnBlackDisappearEnd", VarG.skidbladnir.GetTranslatedName ()), OSTarget.VIRTUAL, MSGcolor.red);
								}
							}
							return true;
						case "LOC_CathedralDamaged":
							// On the virtual OS the scanned tower goes to the real OS's inhibitor
							// program via EnableDisableTcHypno; on other OSes a message is shown.
							if (RealWorld.Pupitre.GetCurrentlyUsedOS () == OSTarget.VIRTUAL) {
								if (a.GetScannedTower (true) != null) {
									ProgramsF.GetAByOS<Programs.PrgInhibiteurs> (OSTarget.REAL).EnableDisableTcHypno (a.GetScannedTower (true));
								} else {
									MSG.Aff ("tryBatchInSkid FAILED: ", a.osTarget, MSGcolor.magenta);
								}
							} else {
								MSG.AffSentence ("softwareXAssignedtoZ", a.osTarget, MSGcolor.yellow);
							}
							break;
						case "https://community.example/invite/placeholder":
							a.OnCmd_Stop ();
							break;
						default:
							MSG.AffSentence ("tunnelpasdef", a.osTarget, MSGcolor.green);
							break;
					}
					return false;
				}
				// Eight values run the territory lookup, which needs cutValeur2 to equal its fixed
				// string and cutValeur1 to parse as an integer.
				if (cmdValues.Length == 8) {
					if (VirtualWorld.Territoire.ExisteTerritoire (cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "loop, nestedLg references its parent in its own nestedLg") {
						// Bounds are tested before indexing, so cutValeurX1 is treated as
						// one-based: 1 reads towerList[0].
						if (cutValeurX1 > VirtualWorld.Territoire.GetByName (cutValeur0).towerList.Count || cutValeurX1 < 1 || VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].IsProtegee () == false || VirtualWorld.Territoire.GetByName (cutValeur0).TPIsOver () == false) {
							MSG.Aff ("telephone", a.osTarget, MSGcolor.yellow);
						} else {
							a.DisplayTower (VirtualWorld.Territoire.TryGetByName (cutValeur0).towerList [cutValeurX1 - 1].inUniverseID);
						}
						return true;
					}
					MSG.AffSentence ("clear latest exchange", a.osTarget, MSGcolor.yellow);
					return true;
				}
				// Argument counts other than 1, 7 and 8 end here with an empty-text message and
				// false.
				MSG.Aff ("", a.osTarget, MSGcolor.red);
				return false;
			}
			return false;
		}
	}
}
