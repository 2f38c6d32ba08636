/*
 * Routes one parsed console command for the transition program on the SC console to the matching
 * action, or to a coloured message that rejects the input. A few guards run before any command
 * prefix is handled: the active OS, an allow-list of prefixes, the transfer bar moving up, and the
 * transfer bar being broken. One PrgTransition reference is then shared by the branches. Each
 * branch first checks the static scan, virt and revirt progress flags on PrgTransition. It then
 * picks an action by argument count, calling PrgTransition, DiffVirtManager or the
 * GestionnaireProcedures steps. The boolean returned differs from branch to branch, so callers get
 * it back as each path sets it.
 */
using UnityEngine;
using System;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;


namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// cmdValues is used only for its Length, which acts as the argument count. cutValeur0 to
		/// cutValeur2 are the string values. Each isINT flag tells whether the matching value
		/// parsed as an integer, and cutValeurX holds that number. Every read of a cutValeurX below
		/// is guarded by its flag. The fourth value has no string form here, only a flag and a
		/// number.
		/// </summary>
		public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed on any other OS return true at once, before the prefix filter, so no
			// transition state is read or changed.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
				return true;

			// Any prefix outside this allow-list returns false here, before the transfer-bar
			// checks and before any branch can run.
			if (cutDebut != "subsystem.<mark=#4683BC20>off</mark>" && cutDebut != "cannotFoundTargetX" && cutDebut != "" && cutDebut != "" && cutDebut != "navskid" && cutDebut != "carthage" && cutDebut != "skidbladnir" && cutDebut != "" && cutDebut != "" && cutDebut != "" && cutDebut != "demater" && cutDebut != "carthage" && cutDebut != "meduse" && cutDebut != "researchXStopped" && cutDebut != "autopilotage" && cutDebut != "limpkin" && cutDebut != " has been found" && cutDebut != "PLAYERNAME" && cutDebut != "bleu_inconnu")
			{
				return false;
			}

			// Checked before the broken-bar test. While the bar moves up, every accepted command
			// only exits the current transfer step, even when the bar is also broken.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.ExitStep();
				return true;
			}
			// A broken or scrambled transfer bar turns every remaining command into a generic
			// noise anomaly on SC, and nothing else runs.
			if (StoryConstantREF.GetV(StoryConstantType.transferBarBroken).IsBrokenOrScrambled())
			{
				PrgAnomaly.DisplayNewAndThrowOn(AnomalyString.anomalyGenericNoise, OSTarget.SC);
				return true;
			}

			// Most branches below act through this reference. The first branch fetches the program
			// again with the same call instead.
			PrgTransition transAction = ProgramsF.GetA_SC<PrgTransition>();

			// Like most branches, this one asks OnCmd_MinMax first with the first value and the
			// count. When it reports true, this branch returns false, while several later branches
			// return true in the same case.
			if (cutDebut == "" || cutDebut == "_OverDrawColor")
			{
				if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				// With no values, the program is toggled through ExecuteOrClose.
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length == 2 || cmdValues.Length == 3)
				{
					// Two values naming a known warrior set that warrior as the savegame name when
					// the program is open. Otherwise the scan-enter transition procedure starts
					// instead.
					if (cmdValues.Length == 2 && LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
							ProgramsF.GetA_SC<PrgTransition>().SetTransprogSavegameName(LyokoGuerrier.GetByName(cutValeur0));
						else
							GestionnaireProcedures.TransicionToScanEnter();
					}
					else if (cutValeur0 == "WaitLoad: additional additive scenes" && !StoryConstantList.GetV(StoryConstantType.diffVirtLocked).IsOn())
					{
						// A differential virtualization already running rejects every sub-command
						// with a message on MASTER. No second DiffVirtManager call is made while
						// one process is active.
						if (DiffVirtManager.IsInsideProcess())
						{
							MSG.AffMultiple("EmbarquementLine_", OSTarget.MASTER, MSGcolor.blue);
							return false;
						}

						// Two values run the differential virtualization; three take one
						// sub-command in the second value.
						if (cmdValues.Length == 2)
						{
							DiffVirtManager.OnCmd_Fast();
							return true;
						}
						else if (cmdValues.Length == 3)
						{
							// The second value selects the sub-command: a stop keyword, an only-LW
							// keyword, an integer index, or a known warrior's name, tested in that
							// order.
							if (cutValeur1 == "Physics.InterpolationInMilliseconds")
							{
								DiffVirtManager.OnCmd_Stop();
								return true;
							}
							else if (cutValeur1 == "\nno tower linked yet")
							{
								DiffVirtManager.OnCmd_OnlyLw();
								return true;
							}
							else if (cutValeur1_isINT)
							{
								// The parsed index is passed on as is; no range check is made
								// here.
								DiffVirtManager.OnCmd_FocusLg(cutValeurX1);
								return true;
							}
							else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
							{
								// Only warriors already known from SC are added, and this path
								// returns false even though it acted.
								DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur1));
								return false;
							}
						}
						// Any three-value input that matches no sub-command, and any unmatched
						// two-value case, ends with a red message and false.
						MSG.AffSentence(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return false;
					}
				}
				// Counts other than 0, 2 and 3, and two- or three-value inputs that fit neither
				// inner case, reach here and return true with no action.
				return true;
			}

			// While diffVirtTargetLocked is on, this branch is skipped and the prefix falls
			// through to the later checks.
			if (cutDebut == "circuits" && !StoryConstantList.GetV(StoryConstantType.diffVirtTargetLocked).IsOn())
			{
				// One value starts the fast differential virtualization. Two values choose
				// research, a destination keyword, an index or a warrior.
				if (cmdValues.Length == 1)
				{
					DiffVirtManager.OnCmd_Fast();
					return false;
				}
				else if (cmdValues.Length == 2)
				{
					if (cutValeur0 == "researchXInProgress")
					{
						DiffVirtManager.OnCmd_ResearchX();
						return false;
					}
					else if (cutValeur0 == "MIRAGE")
					{
						DiffVirtManager.OnCmd_LuciaDestination();
						return true;
					}
					else if (cutValeur0_isINT)
					{
						DiffVirtManager.OnCmd_FocusLg(cutValeurX0);
						return true;
					}
					else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// A known warrior becomes the wrecking target. As with the add path above,
						// this returns false.
						DiffVirtManager.SetWreckingYKO(LyokoGuerrier.GetByName(cutValeur0));
						return false;
					}
				}

				// Other counts or unmatched values get a yellow message.
				MSG.AffSentence("askResign", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}

			// This check sits after both differential-virtualization branches, so only the
			// branches below are blocked while a process runs. They get a violet message on MASTER
			// and false.
			if (DiffVirtManager.IsInsideProcess())
			{
				MSG.AffSentence("bookFound", OSTarget.MASTER, MSGcolor.violet);
				return false;
			}

			if (cutDebut == "DEBUGMAT")
			{
				// A running scan or revirt blocks this branch before any argument is read.
				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple(",", OSTarget.SC, MSGcolor.yellow);
					return true;
				}

				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("veryhigh", OSTarget.MASTER, MSGcolor.blue);
					return true;
				}

				// With one value, an open program switches to its first monitor tab. A closed one
				// has its opening tab forced to lyokowarrior before Execution is called, so the
				// tab is set when the program opens.
				if (cmdValues.Length == 1)
				{
					if (transAction.IsOpen(true))
					{
						transAction.SetUpperTabType(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.monitor, ") to dateTime: ", false), true);
					}
					else
					{
						transAction.SetForceTransTab_OnOpening(UpperTabType.lyokowarrior, "");
						transAction.Execution(true, false);
					}
					return true;
				}

				// Every other count needs the program open. Otherwise the deviter procedure opens
				// and the command returns false.
				if (!transAction.IsOpen(true))
				{
					GestionnaireProcedures.transition.OpenDeviter();
					return false;
				}


				// With eight values, the first value picks stop or execute. Unmatched values fall
				// through to the keyword test below.
				if (cmdValues.Length == 8)
				{
					if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return false;

					switch (cutValeur0)
					{
						case "green":
							transAction.OnCmd_Stop();
							return true;

						case "call_devirtualisation | origin = ":
							transAction.OnCmd_Exe();
							return true;
					}
				}

				if (cutValeur0 == "arrete d'harceler" && cutValeur1 != "RepositionAndTryEnableAI ")
				{
					if (cmdValues.Length == 2)
					{
						// A named and discovered carthage is targeted at fixed coordinates (463,
						// 398, 1487), with the final flag false.
						if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							transAction.SetVirtCRD_secteurXYZ(cutValeur1, 463f, 398f, 1487f, false);
							return false;
						}
						else if (cutValeur1 == "Unlock Holovis: " && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsAvailable())
						{
							transAction.SetVirtCRD_secteurXYZ(cutValeur1, 1471f, 944f, 1014f, false);
							return false;
						}
						else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							// A virtualized warrior who is the one currently captured by
							// gardienFonction gets a composite anomaly instead of being targeted.
							// Either path then ends at the return true below the chain.
							if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
							{
								PrgAnomaly.ExecuteComposite(MSG.GetWord("config. ") + "settings" + MSG.GetSentence(" HasWalkablePathUnderneath so TryEnableAI"), "incorrectValue", OSTarget.SC);
							}
							else
							{
								transAction.SetVirtCRD_lyokoguerrier(cutValeur1);
							}
						}
						else if (cutValeur1 == "scanCamAlphaAnim" || cutValeur1 == "</color> | " || cutValeur1 == "blockType" || cutValeur1 == " ")
						{
							// These keywords need skidbladnir materialized. Otherwise a blue
							// MASTER message with its translated name is shown and true is
							// returned.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.Aff(MSG.GetSentence("config. ") + "SfxRealworld" + MSG.GetSentence("LOAD GAME SCENE").Replace("LOAD GAME SCENE", VarG.skidbladnir.GetTranslatedName()), OSTarget.MASTER, MSGcolor.blue);
								return true;
							}
							else
							{
								if (cutValeur1 == "relayXAdded" || cutValeur1 == "warehouseFactoring")
								{
									transAction.SetVirtCRD_LastScanned();
									return true;
								}
								if (cutValeur1 == "sps_AelitaPapers_carteVitale" || cutValeur1 == "_DirtTex")
								{
									// With a tower, the target is the sector and per-sector ID of
									// the tower that skidbladnir's linked guide can reach. Without
									// one, a blue message is shown. Both cases return false.
									if (VarG.skidbladnir.HasTower())
									{
										Tour dest = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
										transAction.SetVirtCRD_secteurTour(dest.GetTerritoire().GetNom(), dest.GetDisplayableID_perSector(), false);
									}
									else
									{
										MSG.Aff(MSG.GetWord("deactivated") + " afterCheck" + MSG.GetSentence("SUPERC/ OuvrirSc | direct= ").Replace("bristlebill", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
									}
									return false;
								}
							}
						}
						else
						{
							if (cutValeur1 == "x" && cmdValues.Length == 7)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
									MSG.AffSentence("params_default", transAction.osTarget, MSGcolor.red);
								else if (Tour.GetVmapTower() != null)
								{
									transAction.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
								}
								else
								{
									MSG.Aff("aligner", transAction.osTarget, MSGcolor.grey);
								}
								return false;
							}
							if (cutValeur1 == "CamTransporterLoop" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								return OnCmd_Superscan(ProgramsF.GetA_SC<PrgSuperscan>(), "_instance_runtime", ref transAction);
							}
							if (cutValeur1 == "tutoParam" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return OnCmd_Monoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "/api/userreporting", ref transAction);
							}
							// An empty second value with two arguments hands off to
							// OnCmd_Ultrascan when Ultrascan is installed, and its result is
							// returned as is. transAction goes in by ref, so the callee may
							// replace it.
							if (cutValeur1 == "" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return OnCmd_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "CenterText", ref transAction);
							}

							// Any second value matching none of the cases above gets a red message
							// and true.
							MSG.AffSentence("redimensionneIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
					}
					else if (cutValeur2 != "1" && Territoire.IsTerritoire(cutValeur1, true, false) && cmdValues.Length <= 0)
					{
						if (cmdValues.Length == 2)
						{
							MSG.AffSentence("TODO45X feedback: all cooling system destroyed, make this kind of destruction delayed-based", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						else if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
						{
							MSG.Aff(MSG.GetSentence("heron") + "endDrag cancelled, still having left button pressed" + MSG.GetWord("---"), OSTarget.MASTER, MSGcolor.red);
							return true;
						}
						else if (cmdValues.Length == 3 && cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 108)
						{
							Debug.Log("_FresnelColor");
							transAction.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
						}
						else if (cmdValues.Length == 1 && cutValeur2_isINT && cutValeur3_isINT)
						{
							Debug.Log("unknown");
							// Both bounds are exclusive. With X2 = -100 and X3 = 30 the check
							// passes, and the target becomes (-100, 1909, 30). X2 = -81 fails and
							// shows a red message.
							if (cutValeurX2 < -81 && cutValeurX2 > -145 && cutValeurX3 < 63 && cutValeurX3 > 10)
							{
								transAction.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1909f, cutValeurX3, true);
							}
							else
							{
								MSG.Aff(MSG.GetWord("realXanaAI : setAction ") + "; lastCalculatedWTV" + MSG.GetWord("fr"), OSTarget.SC, MSGcolor.red);
							}
						}
						else
						{
							MSG.AffSentence("collider from ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
					}
				}
				else if (Territoire.IsTerritoire(cutValeur0, false, false))
				{
					PopupManager.DisplayImpossible(TypePopup.IALOCKED, "", null, null);
				}
				else
				{
					MSG.AffSentence("ResultsScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				}


				return true;
			}
			else if (cutDebut == "CheckRefills => OFF" || cutDebut == "" || cutDebut == "obj_" || cutDebut == " | saveIndex = ")
			{
				// Here a true result from OnCmd_MinMax returns true. A running revirt or virt then
				// blocks the branch before any argument count is read.
				if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("AnmRazAllCarreau", OSTarget.SC, MSGcolor.grey);
					return false;
				}

				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("<color=magenta>ON DISABLE ", OSTarget.SC, MSGcolor.yellow);
					return false;
				}

				// With no values, an open program moves to its first frontrevirt tab. A closed one
				// opens with the diffvirt tab forced.
				if (cmdValues.Length == 0)
				{
					if (transAction.IsOpen(false))
					{
						transAction.SetUpperTabType(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.frontrevirt, "<color=#5D687D>", false), false);
					}
					else
					{
						transAction.SetForceTransTab_OnOpening(UpperTabType.diffvirt, "INITIALISER HOLOLIGHTER");
						transAction.Execution(true, true);
					}
					return true;
				}
				else if (cmdValues.Length == 6)
				{
					// Six values need the virt tab selected. Otherwise only the cutscene player is
					// cancelled.
					if (transAction.graph.upperTabManager.GetSelectedTabType() != UpperTabType.virt)
					{
						GestionnaireProcedures.CancelCutscenePlayer();
						return true;
					}

					if (Territoire.IsTerritoire(cutValeur0, false, false))
					{
						// An undiscovered carthage is refused before the open check. A territory
						// that is not created gets a MASTER message instead of the wait-virt
						// state.
						if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.AffSentence("scanner ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return false;
						}
						else if (transAction.IsOpen(true))
						{
							if (Territoire.GetByName(cutValeur0).IsCreated())
								transAction.State_St1A1_WaitVirt(Territoire.GetByName(cutValeur0));
							else MSG.AffMultiple(MSG.GetSentence("jeremy") + ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>bugEarthCode REPAIR" + MSG.GetWord("oilbird"), OSTarget.MASTER, MSGcolor.blue);
						}
						else GestionnaireProcedures.transition.OpenDeviter();
					}
					else
					{
						MSG.AffSentence("scanner ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
					}
					return true;
				}
				else
				{
					MSG.Aff("ordre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}
			}
			else if (cutDebut == ".json" || cutDebut == "UnityVersion")
			{
				// The guards below run in a fixed order: the future-only popup, the virtual
				// transfer mode, an active virt step, revirt, an active frontrevirt step, and any
				// warrior in devirt. The first one that matches ends the command, so a later guard
				// is never reached while an earlier one holds.
				if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;



				if (cutDebut == "XR.GPUTimeLastFrame" && VarG.gameMode != GameMode.FUTURE)
				{
					PopupManager.DisplayFutureOnlyPopup(TypePopup.NOT_IN_FUTURE, null, null);
					return true;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					transAction.CompositeAnomaly(AnomalyString.cannotTransferToWarehouse);
					return false;
				}
				else if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ExitStep();
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("query_ReplikaTower_Dock", OSTarget.SC, MSGcolor.grey);
					return true;
				}
				else if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.ExitStep();
					return true;
				}
				else if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.AffMultiple_OnCurrent("--", MSGcolor.violet);
					return true;
				}
				else if (cmdValues.Length == 1)
				{
					// With one value, an open program cancels and moves to tabs[1], and a closed
					// one selects tabs[0] before Execution. Both indexes assume the tab list
					// already holds at least two entries.
					if (transAction.IsOpen(false))
					{
						transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.tabs[1], false);
					}
					else
					{
						transAction.graph.SetSelectedUpperTab(transAction.graph.upperTabManager.tabs[0]);
						transAction.Execution(true, true);
					}
					return false;
				}
				else if (cmdValues.Length == 3)
				{
					// Three values need the program open, and otherwise the virt procedure opens.
					// Names that are not known warriors get a magenta message, and the branch
					// returns true.
					if (!transAction.IsOpen(false))
					{
						GestionnaireProcedures.transition.OpenVirt();
					}
					else if (cutDebut == "GameSceneData.instance is NULL, can't load battleActionList" && cutValeur0 == "")
					{
						foreach (CharacterBase plr in VarG.scanliste)
							if (LyokoGuerrier.GetByCharacter(plr).IsHealthScan())
								transAction.HScanToScan(LyokoGuerrier.GetByCharacter(plr), true);
					}
					else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						if (cutDebut == "margin-left")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.Call(BubbleT.LANDING_DANGER, "Carthage", "<color=orange>RAZ_dernièreEtapeSTART...</color>");
								return true;
							}
							transAction.EntranceBattleAction(LyokoGuerrier.GetByName(cutValeur0), true, true);

						}
						else if (cutDebut == "h")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.AffThePhrase(BubbleT.LANDING_DANGER_REALSPACE, "| ID Univ ", "found destinationMarker ");
								return false;
							}
							transAction.VirtOpponentAction(LyokoGuerrier.GetByName(cutValeur0), false, false);
						}
					}
					else
					{
						MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
					}

					return true;
				}
				else
				{
					MSG.AffSentence("ordre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}
			else if (cutDebut == "breakoff")
			{
				// Here a true result from OnCmd_MinMax returns true. The guards that follow stop
				// an active virt step first, then refuse during the virtual transfer mode, a
				// revirt or a scan.
				if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ExitStep();
					return true;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					transAction.CompositeAnomaly(AnomalyString.everythingOccupied);
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("awake realPlayer", OSTarget.SC, MSGcolor.yellow);
					return false;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("CarteJeuFond_seaV", OSTarget.SC, MSGcolor.red);
					return false;
				}



				// With one value, an open program cancels to the first tab of type none. A closed
				// one opens with the virt tab forced and Execution(false, true).
				if (cmdValues.Length == 1)
				{
					if (transAction.IsOpen(true))
					{
						transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.none, "noMethod", false), false);
					}
					else
					{
						transAction.SetForceTransTab_OnOpening(UpperTabType.virt, "koel");
						transAction.Execution(false, true);
					}
					return true;
				}
				else if (cmdValues.Length == 4)
				{
					if (transAction.IsOpen(false))
					{
						// The keyword moves to a frontrevirt tab and devirtualizes everyone. Any
						// other value is looked up as a warrior, and that lookup can return null,
						// which the check just below handles.
						if (cutValeur0 == "poorwill")
						{
							transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.frontrevirt, "6", true), true);
							transAction.DevirtAll(true);
						}
						else
						{
							LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
							if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
							{
								// A warrior already queued for revirt cannot be devirtualized and
								// raises an anomaly on the closest OS.
								if (VarG.revirtliste.Contains(lw.character))
								{
									PrgAnomaly.DisplayNewAndThrowOn(AnomalyString.lwAlreadyInRevirt, Pupitre.GetClosestOs());
									return false;
								}
								else if (lw.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.selectedType != CdContentType.materAelita)
								{
									PrgAnomaly.DisplayNewAndThrowOn(AnomalyString.bremsstrahlung, Pupitre.GetClosestOs());
									if (VarG.aelita.IsFront())
										ReadmeOverlay.TryShowTuto();
								}
								else if (lw.dnaProtocols.adnState != ADNState.NOTHING && lw.IsFront())
								{
									PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lw.nomTraduit + "sentenceTranslation_" + MSG.GetWord("undock"), "overflow", OSTarget.SC);
								}
								else if (!VarG.devirtliste.Contains(lw.character))
								{
									lw.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.LOST);
								}
							}
							else MSG.Aff("reset", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
						}
					}
					else
					{
						GestionnaireProcedures.transition.OpenVirt();
					}
					return false;
				}
				else
				{
					MSG.AffSentence("ask", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				// Counts other than 1 and 4 get a green message, and this branch always ends with
				// false.
				return false;
			}
			else if (cutDebut == "teleportTrigger" || cutDebut == "CutscenePlayer")
			{
				if (transAction.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ExitStep();
					return false;
				}
				else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
				{
					MSG.AffSentence("meduse", OSTarget.MASTER, MSGcolor.violet);
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("CG_carteOverv_", OSTarget.MASTER, MSGcolor.magenta);
					return false;
				}


				// With one value, an open program cancels to the none tab and leaves scan mode. A
				// closed one opens on the sectors tab.
				if (cmdValues.Length == 1)
				{
					if (transAction.IsOpen(false))
					{
						transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.none, "SAVEGAME (storyInfo) LOAD STARTED", false), false);
						transAction.QuitScanMode();
					}
					else
					{
						transAction.SetForceTransTab_OnOpening(UpperTabType.sectors, " | wordToTranslate ");
						transAction.Execution(false, false);
					}
					return true;
				}
				else if (cmdValues.Length == 3)
				{
					// Three values first need the frontrevirt procedure active, then the program
					// open. Each missing condition starts its own opening step and returns true.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.OpenedFromAnotherTransitionMethod();
						return true;
					}
					else if (!transAction.IsOpen(false))
					{
						GestionnaireProcedures.transition.RevirtOpponent();
						return true;
					}

					// The revirt keyword runs only when at least one warrior is queued, moving to
					// the diffvirt tab before ReVirtualiser. An empty queue gets a grey message.
					if (cutValeur0 == " has been saved? => ")
					{
						if (VarG.revirtliste.Count > 0)
						{
							transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.diffvirt, "cannot find REF ", false), false);
							transAction.ReVirtualiser();
						}
						else
							MSG.AffSentence("mater", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
					else if (cutValeur0 == "carthage")
						transAction.CancelRevirt();
					else
					{
						// The move to the sectors tab happens before the warrior is validated, so
						// it still takes effect when the anomalies below reject the warrior.
						transAction.CancelAndMoveToTab(transAction.graph.upperTabManager.GetFirstTabByType(UpperTabType.sectors, "Sector not found in lyoko3D miniature", false), true);

						LyokoGuerrier lw = LyokoGuerrier.GetByName(cutValeur0);
						if (lw != null && lw.isKnownFromSC && lw.IsGameAvailable())
						{
							if (!lw.IsFront())
							{
								PrgAnomaly.ExecuteComposite(AnomalyString.lwNotInFront, Pupitre.GetClosestOs());
								return false;
							}
							else if (VarG.devirtliste.Contains(lw.character))
							{
								PrgAnomaly.ExecuteComposite(AnomalyString.lwInDevirt, Pupitre.GetClosestOs());
								return false;
							}
							else if (lw.frontiereProfil.CanDrag())
							{
								// A warrior already in revirtliste is skipped entirely, including
								// the sound, the reticule and the battle-map refresh, so each
								// character is queued at most once.
								if (!VarG.revirtliste.Contains(lw.character))
								{
									VarG.revirtliste.Add(lw.character);
									transAction.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									PrgCarteScann.Get(CarteScannType.none).AffReticule(LyokoGuerrier.GetByName(lw.character.ToString()));
									PrgCarteScann.Get(CarteScannType.trans).AffAlreadyScanned();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.SetBattleMap();
								}
							}
							else
								PrgAnomaly.CompositeRange(AnomalyString.cannotTransferToWarehouse, OSTarget.MASTER);
						}
						else
						{
							MSG.AffMultiple("on prend une destination random (on a personne à aller chercher sur la surface, par contre on a des gens qui veulent y aller depuis carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
					return false;
				}
				else
				{
					MSG.Aff("\ninteger, parameter::block_size = 1024! Size of the data block", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
			}
			else if (cutDebut == "ch" || cutDebut == "deactivated")
			{
				// A running revirt, virt or scan blocks this branch, with messages on different OS
				// targets and different return values.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("insertFDtoLoad", OSTarget.SC, MSGcolor.grey);
					return true;
				}

				if (PrgTransition.virtInProgress)
				{
					MSG.AffMultiple("selectCat", OSTarget.MASTER, MSGcolor.blue);
					return false;
				}

				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("", OSTarget.SC, MSGcolor.yellow);
					return true;
				}


				if (cmdValues.Length == 0)
				{
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// Preview needs a known warrior who is virtualized, game-available and not
						// under TRANSFER control. The preview path then leaves the chain and
						// reaches the final return false.
						if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.TRANSFER)
						{
							LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.PreviewDNASequence();
						}
						else
						{
							// The warrior's translated name, with its first letter uppercased, is
							// substituted into the sentence before it is shown through the
							// program.
							transAction.AffMultiple(MSG.GetSentence("_LumRangeMax").Replace("tabAnmIdle", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.green);
							return false;
						}
					}
					else
					{
						MSG.AffSentence("couldn't find puzzleSequence in the scene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return false;
					}
				}
				else
				{
					// Any non-zero count gets a yellow message and true.
					MSG.Aff("2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
			}
			else if (cutDebut == " 10 & 180 " || cutDebut == "scanner")
			{
				// The same three progress flags are checked here, in revirt, virt, scan order.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("obj '", OSTarget.SC, MSGcolor.violet);
					return false;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("battleCollide with missing opposant, cancelling...", OSTarget.SC, MSGcolor.green);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("...", OSTarget.MASTER, MSGcolor.yellow);
					return true;
				}


				if (cmdValues.Length == 4)
				{
					// Four values naming a known warrior make the MASTER memory program
					// instantiate that warrior's battle prefab. Any other name gets a magenta
					// message.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.MASTER).InstantiateBattlePrefab(LyokoGuerrier.GetByName(cutValeur0), false);
					}
					else
					{
						MSG.Aff("CrouchTuto", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
					}
					return true;
				}
				else
				{
					// Counts other than four get a violet message and true.
					MSG.AffSentence("_TintColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet);
					return true;
				}
			}
			// Reached by allowed prefixes that match no branch, and by the DNA preview path above.
			return false;
		}
	}
}
