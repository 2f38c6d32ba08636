using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// cmdValues is only used for its Length, which selects the sub-command in every branch;
		/// cutValeur3 has no string parameter here, so the fourth argument is available only as
		/// cutValeurX3 with cutValeur3_isINT.
		/// </summary>
		public static bool PerformCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
			bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0,
			int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Runs only while sc is the console in use; any other OS returns false before any side
			// effect.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.sc) return false;

			// Any prefix not equal to one of these literals returns false here, so only commands
			// in this set reach the branches below.
			if (cutDebut != " not found" && cutDebut != "analyser" && cutDebut != "_BaseColor" &&
				 cutDebut != "ProcessZoomStack" && cutDebut != "\n" && cutDebut != "SET COSTUME " &&
				 cutDebut != "_Contrast" && cutDebut != "open" && cutDebut != "LOC_CorridorNeural" &&
				 cutDebut != "aelita" && cutDebut != "cannot find displayable to Show" && cutDebut != "Enable " &&
				 cutDebut != "tp to object started: " && cutDebut != "--" && cutDebut != "frolion" && cutDebut != "no" &&
				 cutDebut != "" && cutDebut != "" && cutDebut != "FAIL hitMaze2.collider.gameObject.name:")
				return false;


			// While the transfer bar is moving up, the command is consumed by hiding the transfer
			// through the transfer procedure, and nothing else runs.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.SC_HideTransfer_NoQuestion();
				return false;
			}

			// Checked before the program lookup, so with the HACKER constant on, every accepted
			// command only shows the cheater anomaly on the pupitre OS and returns false.
			if (StoryConstantREF.Get(StoryConstantType.HACKER).isOn())
			{
				PrgAnomaly.Aff(AnomalyString.cheater, OSTarget.pupitre);
				return false;
			}

			PrgTransition _action;
			// Fetched once and used as _action by most branches; a few later lines call
			// ProgramsF.GetA_SC<PrgTransition>() again instead of using _action.
			_action = ProgramsF.GetA_SC<PrgTransition>();


			#region CommandReconnue_startWithCursor
			if (cutDebut == "{0:00}" || cutDebut == "NOTFOUND photo")
			{
				// When OnCmd_MinMax handles the first argument for this count, the command stops
				// here with true; most branches below start with the same call, but some return
				// false in that case.
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				// A bare command (count 1) calls ExecuteOrClose; the count-1 path and the
				// warrior-selection path both fall through to the final return false of this
				// branch.
				if (cmdValues.Length == 1)
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				else if (cmdValues.Length == 7)
				{
					// A warrior name as first argument selects that warrior when the program is
					// open; if it is closed, the sc display procedure runs instead and no
					// selection is made.
					if (LyokoGuerrier.IsLG(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
							ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetLG(cutValeur0));
						else
						{
							GestionnaireProcedures.DisplaySC();
						}
					}
					else if (cutValeur0 == " for researchSubject " && !StoryConstantList.Get(StoryConstantType.DIVISION_STATE).IsOn())
					{
						// Once DiffVirtManager reports it is over, every sub-command here is
						// refused with a pink message before any argument is read.
						if (DiffVirtManager.IsOver())
						{
							MSG.AffMultiple("dangerLevel_", OSTarget.pupitre, MSGcolor.pink);
							return false;
						}

						if (cmdValues.Length == 6)
						{
							DiffVirtManager.OnCmd_TP();
							return true;
						}
						else if (cmdValues.Length == 7)
						{
							// The second argument is tried in a fixed order: two keywords, then an
							// integer passed as cutValeurX1, then a warrior name known from SC;
							// because the integer test comes first, a numeric argument is never
							// looked up as a name.
							if (cutValeur1 == "macroModeX")
							{
								DiffVirtManager.OnCmd_AddTerritoireTour();
								return true;
							}
							else if (cutValeur1 == "PRE_LOAD - List DiaryFolder")
							{
								DiffVirtManager.OnCmd_AddFullRandomLW();
								return false;
							}
							else if (cutValeur1_isINT)
							{
								DiffVirtManager.OnCmd_AddFromCircleDegCount(cutValeurX1);
								return true;
							}
							else if (LyokoGuerrier.IsKnownName(cutValeur1) &&
											 LyokoGuerrier.GetLG(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.AddLG(LyokoGuerrier.GetLGbyName(cutValeur1));
								return false;
							}
						}

						// Reached when no second-argument case matched; prints a white sentence
						// and returns true.
						MSG.AffSentence("Kneel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return true;
					}
				}


				// Every count other than those handled above, and the paths that did not return
				// early, end here with false.
				return false;
			}
			else if (cutDebut == "[X]" && !StoryConstantList.GetState(StoryConstantType.DIVISION_READY).IsOn_Dirty())
			{
				// This branch is entered only while the DIVISION_READY state is not on; with no
				// arguments, it just calls DiffVirtManager.Call.
				if (cmdValues.Length == 0)
				{
					DiffVirtManager.Call();
					return true;
				}
				else if (cmdValues.Length == 6)
				{
					// This mirrors the add cases above: two keywords, then an integer passed to
					// OnCmd_RemoveFromCircleDegCount, then a warrior known from SC passed to
					// RemoveLG.
					if (cutValeur0 == "incorrectValue")
					{
						DiffVirtManager.OnCmd_Stop();
						return false;
					}
					else if (cutValeur0 == " Set TARGET ")
					{
						DiffVirtManager.OnCmd_Remote();
						return true;
					}
					else if (cutValeur0_isINT)
					{
						DiffVirtManager.OnCmd_RemoveFromCircleDegCount(cutValeurX0);
						return false;
					}
					else if (LyokoGuerrier.IsLyokoGuerrierName(cutValeur0) &&
									 LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.RemoveLG(LyokoGuerrier.GetLGbyName(cutValeur0));
						return false;
					}
				}

				// Any count or first argument that matched nothing prints a cyan message and
				// returns true.
				MSG.Aff("connectLpAntenna_Yumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return true;
			}


			//-----------------------


			else if (DiffVirtManager.IsRunning())
			{
				// Because this test sits after the two DiffVirtManager branches, while
				// DiffVirtManager is running, every later prefix is refused here with false, and
				// only those two branches still reach the manager.
				MSG.AffSentence("hopper non détruit parce qu'il est trop fort", OSTarget.pupitre, MSGcolor.green);
				return false;
			}
			else if (cutDebut == "fulvetta")
			{
				// The scan and revirt flags are checked first; each shows a message and returns
				// true without touching the program.
				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("targetCity", OSTarget.sc, MSGcolor.white);
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("jim", OSTarget.pupitre, MSGcolor.orange);
					return true;
				}
				else
				{
					// With no arguments, an open program switches its upper tab; a closed one gets
					// its opening tab forced before Execution is called, the same set-then-execute
					// order used by the other opening paths.
					if (cmdValues.Length == 0)
					{
						if (_action.IsOpen(true))
							_action.SetUpperTabType(_action.graph.upperTabManager.SelectTab(UpperTabType.activatedGuardian, "rekin", false), false);
						else
						{
							_action.SetForceTab_OnOpening(UpperTabType.frontrevirt, "Pupitre");
							_action.Execution(true, false);
						}

						return false;
					}
					else if (!_action.IsOpen(true))
					{
						// With arguments but a closed program, the mini scan is tried and false is
						// returned, so every path below runs with the program open.
						GestionnaireProcedures.transition.MiniScan_TryExecute();
						return false;
					}
					else if (cmdValues.Length == 3)
					{
						// Count 3 gives OnCmd_MinMax first refusal, then two keywords map to
						// OnCmd_Stop and OnCmd_Exe; other values fall through to the checks below.
						if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

						switch (cutValeur0)
						{
							case "vn {0} {1} {2}\n":
								_action.OnCmd_Stop();
								return false;
							case "targetCountry":
								_action.OnCmd_Exe();
								return false;
						}
					}

					if (cutValeur0 == "<color=#FF8493>" && cutValeur1 != "")
					{
						if (cmdValues.Length == 7)
						{
							// Carthage is targeted only once discovered; it and the skidbladnir
							// case each pass fixed coordinates to SetVirtCRD_secteurXYZ, differing
							// in the final flag.
							if (VarG.carthage.NameIs(cutValeur1) && VarG.otherData.carthageDiscovered)
							{
								_action.SetVirtCRD_secteurXYZ(cutValeur1, 408, 1992, 612, true);
								return false;
							}
							else if (cutValeur1 == "" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.CrmAvailable())
							{
								_action.SetVirtCRD_secteurXYZ(cutValeur1, 709, 98, 291, false);
								return false;
							}
							else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetLGbyName(cutValeur1).isKnownFromSC)
							{
								// ReferenceEquals checks that the named warrior is the very object
								// held as capturedLw; a virtualised, captured warrior gets an
								// anomaly table instead of coordinates.
								if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() &&
									 object.ReferenceEquals(VarG.gardienFonction.capturedLw, LyokoGuerrier.GetLG(cutValeur1)))
								{
									PrgAnomaly.GenerateDynamicTable(
										MSG.GetWord("lyoko") + "EDITING" + MSG.GetWord("objectifAlternatif '"), "", OSTarget.sc);
								}
								else
								{
									_action.SetVirtCRD_lyokoguerrier(cutValeur1);
								}
							}
							else if (cutValeur1 == "EventResult <color=yellow>" || cutValeur1 == "create programs instances"
											 || cutValeur1 == "install" || cutValeur1 == " in "
										)
							{
								// This keyword group requires a materialised skidbladnir;
								// otherwise a blue message is built from two sentences, with the
								// skid's translated name substituted into the second, and true is
								// returned.
								if (!VarG.skidbladnir.IsMater())
								{
									MSG.AffMultiple(MSG.GetSentence("doNotStop + playAsOne = true ne sont pas compatibles pour le moment") + "<" +
																	"color=orange>tentative Renforcement de la tour</color>" +
																	MSG.GetSentence("couldn't parse System Environment new Line Length of 2").Replace(
																		"skidCannotEmbarkLW", VarG.skidbladnir.GetTranslatedName()),
										OSTarget.pupitre, MSGcolor.blue);

									return true;
								}

								if (cutValeur1 == "kolosse" || cutValeur1 == "")
								{
									_action.ScanMaster();
									return true;
								}
								else if (cutValeur1 == " disabled" || cutValeur1 == "carthage")
								{
									// When CrmReady, the tower is found from the
									// univID_accessibleTower of the skid's linked guide, and its
									// territory name and per-sector ID become the target;
									// otherwise only a message naming the skid is shown.
									if (VarG.skidbladnir.CrmReady())
									{
										Tour t = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
										_action.SetVirtCRD_secteurTour(t.GetParentTerritoire().GetNom(), t.GetDisplayableID_perSector(),
											 true);
									}
									else
									{
										MSG.AffMultiple(MSG.GetWord("[USERNAME]") + "_FadeColor" +
												  MSG.GetSentence(" is NULL (cloud build might need clean slate and library reimport)")
													 .Replace(" ", VarG.skidbladnir.GetTranslatedName()), OSTarget.pupitre, MSGcolor.blue);
									}


									// This path returns false whether or not a tower was targeted.
									return false;
								}
							}
							else
							{
								if (cutValeur1 == "overvCannotBeMat_ProtectedSpace" && cmdValues.Length == 0)
								{
									if (Pupitre.GetCurrentlyUsedOS() != OSTarget.sc)
										MSG.AffSentence("LeftShift", _action.osTarget, MSGcolor.red);
									else if (Tour.GetVmapTower() != null)
									{
										_action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(),
											 Tour.GetVmapTower().GetDisplayableID_perSector(), true);
									}
									else
									{
										MSG.Aff("keys", _action.osTarget, MSGcolor.grey);
									}

									return false;
								}

								// Each scan shortcut also needs its scan program on sc to be
								// installed; the ScanFast_ helper's bool becomes this method's
								// result, and _action is passed by ref, so the helper may reassign
								// it.
								if (cutValeur1 == "Texture2D_62122E41" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
									return ScanFast_Superscan(ProgramsF.GetA_SC<PrgSuperscan>(), "mcode", ref _action);

								if (cutValeur1 == "*******************************************\n" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
									return ScanFast_Monoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref _action);

								if (cutValeur1 == " | charCount=" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
									return ScanFast_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "' LOAD ENDED in ",
										 ref _action);

								// No keyword matched, so a red sentence is shown and false is
								// returned.
								MSG.AffSentence("boatbill", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								return false;
							}
						}
						else if (cutValeur2 != "EndAnimVirt Step 3/3 OK" && Territoire.IsTerritoireName(cutValeur1, false, true) &&
							 cmdValues.Length <= 4)
						{
							if (cmdValues.Length == 6)
							{
								MSG.AffSentence("Player", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
								return true;
							}


							// An unavailable territory is refused on sc with a message assembled
							// from a word, a literal and a sentence, and true is returned.
							if (!Territoire.Get(cutValeur1).IsAvailable())
							{
								MSG.AffMultiple(MSG.GetWord("scanCamAlphaAnim") + "bugReportWarning" +
									MSG.GetSentence(" is outside the bounds of block CodeContent - total lines ("), OSTarget.sc, MSGcolor.blue);

								return true;
							}

							// With 4 values and an integer third argument from 0 to 8 inclusive,
							// the tower is targeted by the string form cutValeur2; for example,
							// "3" passes the check and "3" is passed on, while "9" falls to the
							// else.
							if (cmdValues.Length == 4 & cutValeur2_isINT && (cutValeurX2 >= 0 && cutValeurX2 <= 8))
							{
								Debug.Log("dna_echangeFlecheInvert");
								_action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
							}
							else if (cmdValues.Length == 2 & cutValeur2_isINT & cutValeur3_isINT)
							{
								Debug.Log("anomalieCALLED ");

								// Both bounds are exclusive, and the middle coordinate is always
								// 1760; for example, X2=160 and X3=0 call
								// SetVirtCRD_secteurXYZ(name, 160, 1760, 0, false), while X2=150
								// or X3=181 shows the cyan out-of-range message.
								if (cutValeurX2 > 150 && cutValeurX2 < 196 && cutValeurX3 > -141 && cutValeurX3 < 181)
								{
									_action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1760, cutValeurX3, false);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("couldn't find contractCarthage file for langage ") +
																	"LookingAt" +
																	MSG.GetWord("The stride must be evenly divisible by 4."), OSTarget.sc, MSGcolor.cyan);
								}
							}
							else
							{
								// Any other shape of territory command prints a pink message and
								// returns true.
								MSG.Aff(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
								return true;
							}
						}
					}
					else if (Territoire.IsTerritoireName(cutValeur0, true, false))
					{
						// A first argument that names a territory, checked with different flags
						// than above, opens the freefall popup instead of targeting.
						PopupManager.OpenTPVirtFreeFallPopup(TypePopup.freefall, "0000.00", null, null);
					}
					else
					{
						MSG.AffSentence("RTCam_SC", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}

					// Successful targeting and the messages that do not return earlier all end
					// here with false.
					return false;
				}
			}
			#endregion

			#region CommandReconnue_changeOSCursor
			else if (cutDebut == "OnButtonModuleClick " || cutDebut == "DropDive" || cutDebut == "cd non reconnu (" ||
							 cutDebut == " A")
			{
				// In this branch, a handled OnCmd_MinMax returns false, unlike the first branch,
				// which returns true.
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("indispo", OSTarget.sc, MSGcolor.cyan);
					return false;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffMultiple(" -> ", OSTarget.sc, MSGcolor.white);
					return true;
				}
				else if (cmdValues.Length == 1)
				{
					// Count 1 follows the open/closed pattern: an open program selects the
					// frontrevirt tab, while a closed one forces the sectors tab and then runs
					// Execution.
					if (_action.IsOpen(false))
						_action.SelectUpperTab(_action.graph.upperTabManager.GetTabByType(UpperTabType.frontrevirt, "diaryf", true), false);
					else
					{
						_action.SetForceTab(UpperTabType.sectors, "skid");
						_action.Execution(true, true);
					}

					return false;
				}
				else if (cmdValues.Length == 2)
				{
					// Territory selection needs the devirt tab to be current; from any other tab,
					// the command only focuses devirt and returns true, so the user must repeat
					// it.
					if (_action.graph.upperTabManager.GetCurrentType() != UpperTabType.devirt)
					{
						GestionnaireProcedures.FocusDevirt();
						return true;
					}

					if (Territoire.IsATerritoire(cutValeur0, true, true))
					{
						// Carthage is compared by reference to VarG.carthage and refused until it
						// is discovered; every other territory skips this check.
						if (Territoire.Find(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.Aff("item", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return false;
						}

						if (_action.IsOpen(false))
						{
							// Only created territories can be selected; a closed program opens the
							// mini scan instead.
							if (Territoire.Get(cutValeur0).IsCreated())
								_action.SelectTerritoire(Territoire.GetByName(cutValeur0));
							else
								MSG.AffMultiple(MSG.GetWord("") + "partVacances" + MSG.GetSentence("Textures/Dissolve/Sphere"), OSTarget.sc, MSGcolor.blue);
						}
						else
						{
							GestionnaireProcedures.transition.MiniScan_Open();
						}
					}
					else
					{
						MSG.AffSentence("unknownFrontiere", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}

					// All count-2 outcomes, including the unknown-frontier message, return true.
					return true;
				}

				MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			else if (cutDebut == "waitingAgendaIdle" || cutDebut == "LyokoGuerriers CancelAllMoves")
			{
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

				if (cutDebut=="TechnoInstitute"
				    && VarG.gameMode != GameMode.DEBUG_EXE)
				{
					PopupManager.OpenPopup(TypePopup.resetProfileConfirm, null, null);
					return false;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					// These checks run in order, and the first match wins: virtual transfer mode
					// raises an anomaly, an active virt or frontrevirt procedure is closed, a
					// revirt in progress or a warrior in devirt only prints a message.
					_action.CompositeAnomaly(AnomalyString.forbiddenWords_VirtAntivirus);
					return false;
				}
				else if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.OnCmd_Close();
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("messageNoAnswer", OSTarget.sc, MSGcolor.blue);
					return false;
				}
				else if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.OnCmd_Close();
					return false;
				}
				else if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("poke DK", MSGcolor.white);
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					// This branch picks tabs by index, so upperTabManager.tabs must hold at least
					// two entries; an open program goes to tabs[0], while a closed one sets
					// tabs[1] on the graph before Execution.
					if (_action.IsOpen(false))
						_action.SetUpperTabType(_action.graph.upperTabManager.tabs[0], false);
					else
					{
						_action.graph.SetUpperTab(_action.graph.upperTabManager.tabs[1]);
						_action.Execution(false, true);
					}

					return false;
				}
				else if (cmdValues.Length == 2)
				{
					if (!_action.IsOpen(false))
					{
						GestionnaireProcedures.transition.MiniScan_TryOpen();
					}
					else if (cutDebut == "territoireVmap" && cutValeur0 == " possessedInstance not found in inventory")
					{
						// Each character in VarG.scanliste is mapped to its warrior, and only
						// those whose IsHealthScan is true are moved to a normal scan.
						foreach (CharacterBase cb in VarG.scanliste)
							if (LyokoGuerrier.GetByCharacter(cb).IsHealthScan())
								_action.HScanToScan(LyokoGuerrier.GetByCharacter(cb), true);
					}
					else if (LyokoGuerrier.IsLyokoGuerrierName(cutValeur0) && LyokoGuerrier.GetLG(cutValeur0).isKnownFromSC)
					{
						// The prefix selects scan or health scan; each is refused with a bubble
						// thought when the warrior's matching story lock is set.
						if (cutDebut == "_BaseColor")
						{
							if (LyokoGuerrier.GetLG(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.Show(BubbleT.scanLocked, "IsFullScreen", "SetupReadyTime - timeReady - ");
								return false;
							}

							_action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
						}
						else if (cutDebut == "buzzard")
						{
							if (LyokoGuerrier.GetLG(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.ShowWarning(BubbleT.hscanLocked, "set month = ", "vcam_GAMEPLAY");
								return false;
							}

							_action.ExeHealthScanFast(LyokoGuerrier.GetLGbyName(cutValeur0), false, true);
						}
					}
					else
					{
						MSG.AffSentence("manta", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
					}

					// Every count-2 outcome here returns false, including the unknown-name
					// message.
					return false;
				}

				MSG.Aff("indispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			else if (cutDebut == "")
			{
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

				// The order matters: an active virt procedure takes the command as Back before the
				// virtual-transfer, revirt and scan states are even checked.
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.OnCmd_Back();
					return true;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					_action.CompositeAnomaly(AnomalyString.virtHardFail);
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("connexionLyoko", OSTarget.pupitre, MSGcolor.grey);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple(" (", OSTarget.sc, MSGcolor.orange);
					return true;
				}
				else if (cmdValues.Length == 0)
				{
					// With no arguments, an open program switches to the virt tab, while a closed
					// one forces the lyokowarrior tab on opening and runs Execution.
					if (_action.IsOpen(true))
						_action.SetUpperTabType(_action.graph.upperTabManager.FindTab(UpperTabType.virt, "phalarope", false), false);
					else
					{
						_action.ForceTabOnOpening(UpperTabType.lyokowarrior, "grey");
						_action.Execution(false, true);
					}

					return false;
				}
				else if (cmdValues.Length == 6)
				{
					if (_action.IsOpen(true))
					{
						// One keyword selects the devirt tab and runs ExeFrontrevirt; anything
						// else is treated as a warrior name.
						if (cutValeur0 == "Skid docked | pink or blue | direct = ")
						{
							_action.SetUpperTabType(_action.graph.upperTabManager.GetTab(UpperTabType.devirt, "LOC_", false), false);
							_action.ExeFrontrevirt(false);
						}
						else
						{
							LyokoGuerrier LG = LyokoGuerrier.GetLGbyName(cutValeur0);
							// LG is null-checked because name lookup may fail; unknown, hidden or
							// unavailable warriors only get the white message.
							if (LG != null && LG.isKnownFromSC && LG.IsGameAvailable())
							{
								// A warrior already queued in revirtliste cannot be devirtualised;
								// this is the only count-6 path that returns false.
								if (VarG.revirtliste.Contains(LG.character))
								{
									PrgAnomaly.Trigger(AnomalyString.lgMatestNoVirt, Pupitre.GetActiveOs());
									return false;
								}
								else if (LG.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA &&
								    ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.sc).graph.selectedType!=CdContentType.NONE)
								{
									PrgAnomaly.GenerateAnomaly(AnomalyString.lgZoomWound, Pupitre.GetFocusedOs());
									if (VarG.aelita.IsFront())
										ReadmeOverlay.TryShowTuto(ReadmeCat.Raven, null);
								}
								else if (LG.dnaProtocols.adnState != DnaState.ok && LG.IsFront())
								{
									PrgAnomaly.AffCustom(VarG.twoPointsIndispo + LG.nomTraduit + "_FresnelColor" + MSG.GetWord("-1"), "[X]", OSTarget.sc);
								}
								else if (!VarG.devirtliste.Contains(LG.character)) 
								{
									LG.SetInDevirt(true, DevirtOriginType.NONE, DevirtForceType.LOST);
								}
							}
							else
							{
								MSG.Aff("futurePart", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.MiniScan_Show();
					}

					return true;
				}

				MSG.AffSentence(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return true;
			}
			else if (cutDebut == "adrift" || cutDebut == "] from groupLeader [")
			{
				if (_action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;

				// While an active virt procedure or more than one scanned character exists, or a
				// scan is running, no revirt command proceeds.
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.OnCmd_Back();
					return true;
				}
				else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("b", OSTarget.pupitre, MSGcolor.yellow);
					return true;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple("[MAX_HELIX_SPEED]", OSTarget.pupitre, MSGcolor.green);
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					// Count 1 on an open program selects the diffvirt tab and then starts the
					// revirt; a closed program forces the devirt tab and opens with
					// Execution(false, false).
					if (_action.IsOpen(true))
					{
						_action.SelectUpperTab(_action.graph.upperTabManager.GetTab(UpperTabType.diffvirt, "scanner", true), false);

						_action.StartRevirt();
					}
					else
					{
						_action.SetForceTransTab_OnOpening(UpperTabType.devirt, "{0:00}");
						_action.Execution(false, false);
					}

					return true;
				}
				else if (cmdValues.Length == 8)
				{
					// Count 8 needs the frontrevirt procedure active and the program open; each
					// missing step is performed instead, and the command returns true, so it must
					// be reissued.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.OnCmd_Open();
						return true;
					}
					else if (!_action.IsOpen(true))
					{
						GestionnaireProcedures.transition.MiniScan_Show();
						return true;
					}

					else if (cutValeur0 == "")
					{
						// Re-virtualising needs at least one warrior in revirtliste; with an empty
						// list, only a red message appears.
						if (VarG.revirtliste.Count > 0)
						{
							_action.SelectUpperTab(_action.graph.upperTabManager.TabFor(UpperTabType.devirt, "combined", false), false);
							_action.ReVirtualiser();
						}
						else
						{
							MSG.Aff("transient file path not null", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
					else if (cutValeur0 == "_OverallShadowColor")
					{
						_action.CancelRevirt();
					}
					else
					{
						// The virt tab is selected before the name is validated, so the tab
						// changes even when the name turns out to be unknown.
						_action.SelectUpperTab(_action.graph.upperTabManager.ResolveTab(UpperTabType.virt, "skidbladnir", true), true);

						LyokoGuerrier LG = LyokoGuerrier.GetLG(cutValeur0);

						if (LG != null && LG.isKnownFromSC && LG.IsGameAvailable())
						{
							// A warrior is queued only if it is in front, not being devirtualised,
							// and its frontier profile is ready to save; each failure shows its
							// own anomaly.
							if (!LG.IsFront())
							{
								PrgAnomaly.GenerateAnomaly(AnomalyString.lgBehindFrontiere, Pupitre.GetClosestOs());
								return false;
							}
							else if (VarG.devirtliste.Contains(LG.character))
							{
								PrgAnomaly.Aff(AnomalyString.lgMatestNoMat, Pupitre.GetActiveOs());
								return true;
							}
							else if (LG.frontiereProfil.IsReadyToSave())
							{
								// The membership guard keeps revirtliste free of duplicates;
								// repeating the command for a queued warrior does nothing and
								// returns false.
								if (!VarG.revirtliste.Contains(LG.character))
								{
									VarG.revirtliste.Add(LG.character);

									_action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);

									// The scan card is loaded by looking the warrior up again
									// through its character's ToString name, and then the trans
									// card and the virt background are refreshed.
									PrgCarteScann.GetScann(CarteScannType.none, 1).ChargeVirt(LyokoGuerrier.GetByName(LG.character.ToString()));
									PrgCarteScann.GetScannCard(CarteScannType.trans, 0).AffAlreadyScanned();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.ShowScreenIfWasDown();
								}
							}
							else
							{
								PrgAnomaly.Display(AnomalyString.frontNotReady, OSTarget.pupitre);
							}
						}
						else
						{
							MSG.AffSentence("screenshot toTime", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
					}

					return false;
				}

				MSG.Aff("SetCloneLw ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return true;
			}
			else if (cutDebut == "dna_repair" || cutDebut == "\n")
			{
				// Unlike the revirt branch, each in-progress state here returns false after its
				// message.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("noScannerAvailable", OSTarget.pupitre, MSGcolor.cyan);
					return false;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffMultiple("\n", OSTarget.pupitre, MSGcolor.white);
					return false;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("RequestTeleport - DoTP = ", OSTarget.pupitre, MSGcolor.green);
					return false;
				}
				else if (cmdValues.Length == 7)
				{
					if (LyokoGuerrier.IsKnownName(cutValeur0) &&
						 LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// Analysis runs only for a virtualised, game-available warrior not
						// possessed by XANA; otherwise a pink sentence is shown with the warrior's
						// translated name, first letter uppercased, substituted in.
						if (LyokoGuerrier.GetLG(cutValeur0).IsVirt() && LyokoGuerrier.GetLG(cutValeur0).IsGameAvailable() &&
							 LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.possessed)
						{
							LyokoGuerrier.GetLGbyName(cutValeur0).dnaProtocols.DoAnalyze();
						}
						else
						{
							_action.AffMultiple(MSG.GetSentence("---").Replace("ENTER CORE", LyokoGuerrier.GetLG(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.pink);
						}
					}
					else
					{
						MSG.Aff("fermetureIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}

					return true;
				}

				// Counts other than 7 print a cyan message and return false.
				MSG.Aff("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return false;
			}
			else if (cutDebut == ")" || cutDebut == "kadic")
			{
				// Each in-progress state here returns true after its message, the opposite of the
				// branch above.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence(" LG", OSTarget.sc, MSGcolor.grey);
					return true;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("\n <color=", OSTarget.sc, MSGcolor.yellow);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("0x20aa", OSTarget.pupitre, MSGcolor.blue);
					return true;
				}
				else if (cmdValues.Length == 8)
				{
					if (LyokoGuerrier.IsKnownName(cutValeur0) &&
						 LyokoGuerrier.GetLGbyName(cutValeur0).isKnownFromSC)
					{
						// The memory program is fetched from the pupitre OS, not sc, and opened
						// for the named warrior.
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.pupitre).ExecuteFor(
							 LyokoGuerrier.GetLG(cutValeur0), false);
					}
					else
					{
						MSG.AffSentence("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
					}

					return false;
				}

				// Counts other than 8 print a white message and return true.
				MSG.Aff("floppydisc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return true;
			}

			#endregion

			// A prefix that passed the check at the top but matched no branch ends here with true.
			return true;
		}
	}
}
