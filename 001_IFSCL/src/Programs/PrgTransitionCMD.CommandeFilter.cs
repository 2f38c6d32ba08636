/*
 * Parses one console command for the transition program and runs the matching action. It first
 * checks that the console in use is the instance OS, that cutDebut is one of a fixed set of keys,
 * and two global blockers. It then routes on cutDebut. Each branch checks the scan, virt and
 * revirt in-progress flags and the token count in cmdValues before acting. Arguments arrive by
 * position in cutValeur0–2, with _isINT flags and cutValeurX values holding their integer forms.
 * Work goes through the PrgTransition instance stored in a CommandContext, static managers such as
 * DiffVirtManager and GestionnaireProcedures, and LyokoGuerrier lookups, and a refused command
 * prints through MSG or raises an anomaly.
 */
using System;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// Each branch picks its own bool result, so callers can't read true as success; the early
		/// guards return false, and a whitelisted cutDebut with no branch returns true. cmdValues
		/// is used only for its Length, which picks the sub-form within a branch, while the
		/// argument text comes from the cut parameters.
		/// </summary>
		public static bool CommandeFilter(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed on any other OS are refused here before any state is read or changed.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.instance)
			{
				return false;
			}
				
			// Whitelist of accepted keys, compared with ordinal, case-sensitive equality, so
			// spaces count: "coding.text.Length " with its trailing space matches, but the same
			// text without it returns false.
			if (cutDebut != "completed" && cutDebut != "refPrgCarteScan not set" && cutDebut != "webDataResearch" && cutDebut != "ECNOMUS" && cutDebut != "bushtit" && cutDebut != "coding.text.Length " && cutDebut != " " && cutDebut != "devirt : " && cutDebut != "pauseInstance couldn't be found" && cutDebut != "TotalATT_PlayerGuides " && cutDebut != "stonechat" && cutDebut != "indispo" && cutDebut != "lyoko" && cutDebut != "wordTranslation_" && cutDebut != "beingDestroyed" && cutDebut != "pcInterface" && cutDebut != "" && cutDebut != "_" && cutDebut != "scanJaugeAnim")
			{
				return false;
			}
			
			// While the transfer bar moves up, the command only sends it back down and is dropped,
			// not queued.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.BarretDown();
				return false;
			}
			// While this story constant is on, every whitelisted command raises the
			// blocked-virtualization anomaly and stops.
			if (StoryConstantREF.GetByCstType(StoryConstantType.diffvirtRiseByLyoko).IsOn())
			{
				PrgAnomaly.DoAnomaly(AnomalyString.virtBlocked, OSTarget.instance);
				return false;
			}
			// CommandContext is filled field by field without new, so it is a value type; only
			// _action is set, and it is passed by ref to the scan check helpers further down.
			PrgTransitionCMD.CommandContext context;
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			if (cutDebut == "researchXCompleted" || cutDebut == "indispo")
			{
				// OnCmd_MinMax gets the first look at the argument; when it reports that it
				// handled the command, nothing else runs.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A bare command (one token) hands over to ExecuteOrClose; longer forms read
				// cutValeur0.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length > 1)
				{
					// A warrior name highlights that warrior's report only while the transition
					// program is open; otherwise an alert is raised.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
						{
							ProgramsF.GetA_SC<PrgTransition>().ForceVirtualHiglightOnLGReport(LyokoGuerrier.GetByName(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.DoAlert();
						}
					}
					else if (string.Equals(cutValeur0, "currentBattleActionSelected is none") && !StoryConstantList.GetByCstType(StoryConstantType.diffvirtDisabled).IsOn())
					{
						// The diffvirt sub-commands are refused while its linked program is not
						// open.
						if (DiffVirtManager.IsLinkedToProgramNotOpen())
						{
							MSG.Aff("' not found for subtitle: ", OSTarget.instance, MSGcolor.orange);
							return false;
						}
						// With two tokens the sector image reloads; with three, the second
						// argument is tested in order: empty, "[X]", an integer, then a known
						// warrior. For example, "4" with cutValeur1_isINT set calls
						// SelectSectorImage(4).
						if (cmdValues.Length == 2)
						{
							DiffVirtManager.ReloadSectorImage();
							return true;
						}
						if (cmdValues.Length == 3)
						{
							if (string.Equals(cutValeur1, ""))
							{
								DiffVirtManager.DoPreviousSectorImage();
								return false;
							}
							if (string.Equals(cutValeur1, "[X]"))
							{
								DiffVirtManager.ResetTowerIdCorrection();
								return true;
							}
							if (cutValeur1_isINT)
							{
								DiffVirtManager.SelectSectorImage(cutValeurX1);
								return true;
							}
							if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur1));
								return false;
							}
						}
						// Reached for lengths other than two or three, or for a third token that
						// matched none of the tests.
						MSG.Aff("{0:0000}.{1:0000}", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						return false;
					}
				}
				// Longer commands whose first argument matched nothing also end here with true.
				return true;
			}
			// This branch runs only while the sector-limits lock constant for the targeted tower
			// is off.
			if (string.Equals(cutDebut, "obj_none") && !StoryConstantList.GetFromCstTypeWhereTowerIsTargeted(StoryConstantType.sectorLimitsLocked).IsOn())
			{
				if (cmdValues.Length == 1)
				{
					DiffVirtManager.ReloadSectorImage();
					return false;
				}
				// With eight tokens the first argument is checked against two literal keys, then
				// as an integer, then as a known warrior; cutValeurX0 = 5 gives CountDownUnit(5).
				if (cmdValues.Length == 8)
				{
					if (string.Equals(cutValeur0, "streamertail"))
					{
						DiffVirtManager.OnCmd_Stop();
						return false;
					}
					if (string.Equals(cutValeur0, "place not found for teleportCloserToLG"))
					{
						DiffVirtManager.CountDownGrid();
						return false;
					}
					if (cutValeur0_isINT)
					{
						DiffVirtManager.CountDownUnit(cutValeurX0);
						return false;
					}
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
						return true;
					}
				}
				// Any other length, or an unmatched argument, prints the NOTFOUND key in red.
				MSG.Aff("NOTFOUND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			// Once the first branches are passed, every later command is refused while diffvirt
			// targets any tower.
			if (DiffVirtManager.diffVirtIsTargetingAnyTower())
			{
				MSG.AffMultiple(" ", OSTarget.instance, MSGcolor.orange);
				return false;
			}
			if (string.Equals(cutDebut, "ReceiveEnergy"))
			{
				// A running scan refuses the command with false; a running revirt refuses it but
				// returns true.
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("<line-indent=29>systemic</line-indent>", OSTarget.instance, MSGcolor.blue);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("uploadingFd", OSTarget.laptop, MSGcolor.cyan);
					return true;
				}
				// A bare command shows the diffvirt tab: when the program is open the tab switches
				// at once; otherwise the tab is registered with SetForceTransTab_OnOpening before
				// Execution opens the program.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.diffvirt, "fr", false), false);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.diffvirt, ")");
						context._action.Execution(true, false);
					}
					return true;
				}
				// Every longer form needs the program open and reports Msg_pas_init otherwise.
				if (!context._action.IsOpen(false))
				{
					GestionnaireProcedures.transition.Msg_pas_init();
					return false;
				}
				// With three tokens, OnCmd_MinMax is tried first, then two literal keys map to
				// OnCmd_Stop and OnCmd_Exe; other values fall through to the checks below.
				if (cmdValues.Length == 3)
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					switch ((cutValeur0))
					{
						case "supercomputer":
							context._action.OnCmd_Stop();
							return false;
						
						case "ks256":
							context._action.OnCmd_Exe();
							return false;
					}
				}
				// Coordinate targeting: cutValeur0 is this key, cutValeur1 the target, and "yes"
				// is excluded from the target.
				if (string.Equals(cutValeur0, "noTowerSelected") && !string.Equals(cutValeur1, "yes"))
				{
					if (cmdValues.Length == 3)
					{
						// Carthage is accepted only after it has been discovered; it and the
						// skidbladnir sector use fixed coordinate triples, passed with different
						// final flags.
						if (VarG.carthage.IsBySectorName(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1296f, 1660f, 366f, false);
							return true;
						}
						if (string.Equals(cutValeur1, "AttackAnimationD") && VarG.skidbladnir.IsMater() && VarG.skidbladnir.CanProcessLinkButtonWithForeignSector())
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1037f, 556f, 1706f, true);
							return false;
						}
						// A known warrior is targeted by their own coordinates, unless they are
						// virtualized and are the one held as capturedLw, which raises an anomaly
						// instead.
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
							{
								PrgAnomaly.DoAnomaly(MSG.GetWord("whip-poor-will") + "charlemagne" + MSG.GetWord("VolumeMusique"), "navskidS", OSTarget.instance);
							}
							else
							{
								context._action.SetVirtCRD_lyokoguerrier(cutValeur1);
							}
						}
						else if (string.Equals(cutValeur1, "grillesConnexionAnimReverse") || string.Equals(cutValeur1, "NOTFOUND") || string.Equals(cutValeur1, "N") || string.Equals(cutValeur1, "TransferAdriftToReconZone"))
						{
							// These targets need skidbladnir to report IsMater; otherwise the
							// error text has its placeholder replaced by the ship's translated
							// name.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.AffMultiple(MSG.GetWord("discord") + "finalization" + MSG.GetSentence("ERROR btnArray[_a] == null ! - still trying to find the origin").Replace("rail", VarG.skidbladnir.GetTranslatedName()), OSTarget.instance, MSGcolor.red);
								return false;
							}
							if (string.Equals(cutValeur1, "no dna problem solved for ") || string.Equals(cutValeur1, "gardien"))
							{
								context._action.LaunchProcedureDependingOnSelectedLG();
								return false;
							}
							if (string.Equals(cutValeur1, "$") || string.Equals(cutValeur1, "*****************************************\n"))
							{
								if (VarG.skidbladnir.HasLinkedLG())
								{
									Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
									context._action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), false);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("(") + "odd" + MSG.GetSentence("selected").Replace("valString", VarG.skidbladnir.GetTranslatedName()), OSTarget.instance, MSGcolor.blue);
								}
								return true;
							}
						}
						else
						{
							// Targets the tower currently picked on the map when one exists,
							// otherwise prints a notice; the result is false either way.
							if (string.Equals(cutValeur1, "RealWorldCanvas.instance is NULL") && cmdValues.Length == 3)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.instance)
								{
									MSG.AffSentence("", context._action.osTarget, MSGcolor.grey);
								}
								else if (Tour.GetVmapTower() != null)
								{
									context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.AffMultiple("pod_navskidS", context._action.osTarget, MSGcolor.yellow);
								}
								return false;
							}
							// Each installed scanner program (Superscan, Monoscan, Ultrascan,
							// tested in that order) passes its own key to a check helper, and the
							// helper's result becomes this command's result.
							if (string.Equals(cutValeur1, " disable cam") && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								return CheckConditionsManual(ProgramsF.GetA_SC<PrgSuperscan>(), "Cam_View2", ref context);
							}
							if (string.Equals(cutValeur1, "init") && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return CheckConditionsManual(ProgramsF.GetA_SC<PrgMonoscan>(), "arena", ref context);
							}
							if (string.Equals(cutValeur1, "") && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return CheckConditionsScan(ProgramsF.GetA_SC<PrgUltrascan>(), "actionAlreadyPerformed", ref context);
							}
							// A target that matches nothing prints a notice and returns true.
							MSG.Aff("revirt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							return true;
						}
					}
					else if (!string.Equals(cutValeur2, "--") && Territoire.IsATerritoire(cutValeur1, false, true) && cmdValues.Length <= 3)
					{
						if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
						{
							MSG.AffMultiple(MSG.GetWord(" | ") + "scanCamAlphaAnim" + MSG.GetWord(""), OSTarget.laptop, MSGcolor.red);
							return true;
						}
						// The tower number must parse as an integer in 0..35 inclusive, yet the
						// raw string cutValeur2 is what gets passed on; "7" targets tower 7 of
						// that sector, while "36" or "x" prints an error and returns false.
						if (cmdValues.Length == 3 && cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 35)
						{
							Debug.Log("monjita");
							context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
						}
						else
						{
							MSG.Aff("dna_exchange", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return false;
						}
					}
				}
				else if (Territoire.IsATerritoire(cutValeur0, false, true))
				{
					// When the first argument is a sector name rather than the coordinate key, an
					// error popup opens instead of targeting.
					PopupManager.CreatePopupErrorCanvasXanaCrd(TypePopup.errorNoVirtZone, "errorNoVirtZone", null, null);
				}
				else
				{
					MSG.Aff("resetProfile", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				return true;
			}
			if (string.Equals(cutDebut, "laptop") || string.Equals(cutDebut, "sps_tlsPortrait_") || string.Equals(cutDebut, "graudrossel") || string.Equals(cutDebut, "toile déjà complétée, on peux donc la vider"))
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// A running revirt refuses with true; a running virt refuses with false.
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff(", de la part de: ", OSTarget.instance, MSGcolor.white);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("avancerx", OSTarget.laptop, MSGcolor.purple);
					return false;
				}
				// A bare command switches to the diffvirt tab when the program is open, but opens
				// the program on the virt tab when it is closed.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.diffvirt, "buildParametersSaved", false), false);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.virt, "overscene '");
						context._action.Execution(true, false);
					}
					return false;
				}
				if (cmdValues.Length == 8)
				{
					// The eight-token form acts only when the cached tab type is devirt; otherwise
					// an alert is raised.
					if (context._action.graph.upperTabManager.GetFromCacheList_getTabType() != UpperTabType.devirt)
					{
						GestionnaireProcedures.DoAlert();
						return true;
					}
					if (Territoire.IsATerritoire(cutValeur0, false, true))
					{
						// Undiscovered Carthage is refused before the open check; a known sector
						// is switched to by its id only once it has been created.
						if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.AffMultiple("seuilDegats", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
						if (context._action.IsOpen(false))
						{
							if (Territoire.GetByName(cutValeur0).IsCreated())
							{
								context._action.ChangeSectorVirt(Territoire.GetIdByName(cutValeur0));
							}
							else
							{
								MSG.AffMultiple(MSG.GetWord("scan") + "mark" + MSG.GetWord("IUserReportingPlatform"), OSTarget.laptop, MSGcolor.blue);
							}
						}
						else
						{
							GestionnaireProcedures.transition.Msg_pas_init();
						}
					}
					else
					{
						MSG.AffMultiple("meduse", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
					return true;
				}
				// Any other token count prints an error and returns true.
				MSG.AffMultiple("clone est détruit au contact de la méduse (elle n'avait personne sous son contrôle), et reciproquement", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			if (string.Equals(cutDebut, "Choisir la langue") || string.Equals(cutDebut, "Category"))
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				if (string.Equals(cutDebut, " demande à sortir de l'élévateur mais est taggué comme n'étant pas dedans") && VarG.gameMode != GameMode.TUTORIAL_4)
				{
					PopupManager.CreatePopupError(TypePopup.errorShip, null, null);
					return false;
				}
				// The order of these guards decides which blocker wins: virtual transfer mode,
				// then an active virt procedure, revirt, front revirt, and a warrior in devirt.
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.xanaCrdAccessAsked);
					return false;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ClicVirtFront();
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("QUALITY LEVEL RESET", OSTarget.laptop, MSGcolor.yellow);
					return false;
				}
				if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.ClicVirtFront();
					return false;
				}
				if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("skidbladnir", MSGcolor.green);
					return false;
				}
				// A bare command uses tab indexes directly: tabs[0] when the program is open,
				// tabs[1] when opening it, so tabs must hold at least two entries.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.tabs[0], true);
					}
					else
					{
						context._action.graph.SelectTab(context._action.graph.upperTabManager.tabs[1]);
						context._action.Execution(false, false);
					}
					return false;
				}
				// Other lengths echo the key and count; for example, "Category" with three tokens
				// prints "Open GUI Mode Category with 3 values."
				MSG.AffMultiple("Open GUI Mode " + cutDebut + " with " + cmdValues.Length.ToString() + " values.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			if (string.Equals(cutDebut, "Lock"))
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// The guards stop the command, in order, for an active virt procedure, virtual
				// transfer mode, a revirt and a scan.
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ClicVirtFront();
					return false;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.actionImpossible);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("BitmapContent/Spritesheet/TransitionElements", OSTarget.laptop, MSGcolor.red);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("ajout AP regain anm error ", OSTarget.laptop, MSGcolor.orange);
					return false;
				}
				// A bare command switches to the diffvirt tab when open; when closed it opens on
				// the virt tab.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(false))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.diffvirt, "generatingConv", false), false);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.virt, "leave");
						context._action.Execution(false, false);
					}
					return false;
				}
				if (cmdValues.Length == 8)
				{
					if (context._action.IsOpen(true))
					{
						// This key moves to the monitor tab and sets the front line to the
						// warriors; any other value is looked up as a warrior name.
						if (string.Equals(cutValeur0, "_HDRColor"))
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.monitor, "spiderQueen2D", true), true);
							context._action.SetFrontLineToLyokoGuerrier(false);
						}
						else
						{
							LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
							// An unknown name gives null and falls to the message below, as does a
							// warrior that isn't known from the supercomputer or not available in
							// play.
							if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
							{
								// A warrior already queued for revirt raises an anomaly; Aelita,
								// when an earth code is needed, also requires the CD reader to
								// hold the enhancedRttpMk2 type.
								if (VarG.revirtliste.Contains(byName.character))
								{
									PrgAnomaly.DoAnomaly(AnomalyString.xanaCrdAccessAsked2, Pupitre.GetStringOSName());
									return false;
								}
								if (byName.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.instance).graph.selectedType != CdContentType.enhancedRttpMk2)
								{
									PrgAnomaly.DoAnomaly(AnomalyString.actionImpossible, Pupitre.GetStringCurrentOS());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.searchtwo, null);
									}
								}
								else if (byName.dnaProtocols.adnState != DnaProtocols.AdnStateType.None && byName.IsFront())
								{
									PrgAnomaly.DoAnomaly(VarG.twoPointsIndispo + byName.nomTraduit + "dLight_day" + MSG.GetWord("bowerbird"), "doMoveY ", OSTarget.laptop);
								}
								else if (!VarG.devirtliste.Contains(byName.character))
								{
									byName.RequestRevirtualize(true, DevirtOriginType.MANUAL, DevirtForceType.LOST);
								}
							}
							else
							{
								MSG.AffMultiple("_Origin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.Msg_pas_init();
					}
					// The eight-token form returns false whatever it did.
					return false;
				}
				MSG.AffMultiple("hololighter_activation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			if (string.Equals(cutDebut, "-") || string.Equals(cutDebut, " - <color="))
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.ClicOut();
					return false;
				}
				// A non-empty scan queue blocks this just as a running scan does, and returns
				// true.
				if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
				{
					MSG.Aff("Base Layer", OSTarget.instance, MSGcolor.orange);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("00:00:00", OSTarget.instance, MSGcolor.grey);
					return false;
				}
				if (cmdValues.Length == 1)
				{
					// When open, the tab is cleared to none and the warning timer is started; when
					// closed, the program opens with the none tab forced.
					if (context._action.IsOpen(false))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.none, "1", true), false);
						context._action.InitializeWarningAdhocTimer();
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.none, "incorrectValue");
						context._action.Execution(true, false);
					}
					return false;
				}
				if (cmdValues.Length == 4)
				{
					// The first four-token command only activates front revirt and stops, so a
					// second command is needed to act on an argument.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.ClicVirtFront();
						return false;
					}
					if (!context._action.IsOpen(false))
					{
						GestionnaireProcedures.transition.Msg_pas_init();
						return false;
					}
					// With an empty argument, re-virtualization starts only when revirtliste holds
					// at least one entry. For example, with no queued character it shows an
					// error.
					if (string.Equals(cutValeur0, ""))
					{
						if (VarG.revirtliste.Count > 0)
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.virt, "\n ", true), true);
							context._action.ReVirtualiser();
						}
						else
						{
							MSG.AffMultiple("transBarreAlphaInOut", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
					}
					else if (string.Equals(cutValeur0, "Canteen"))
					{
						context._action.addHighlightedElement();
					}
					else
					{
						// The monitor tab is shown before the name is checked, so the tab changes
						// even when the name is rejected.
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetByType(UpperTabType.monitor, "incorrectValue", true), false);
						LyokoGuerrier g = LyokoGuerrier.GetByName(cutValeur0);
						if (g != null && g.isKnownFromSC && g.IsGameAvailable())
						{
							// A warrior must be at the front, not in devirtliste, and out of its
							// frontier profile. For example, if that warrior is already in
							// revirtliste, the command does nothing and still returns true.
							if (!g.IsFront())
							{
								PrgAnomaly.DoAnomaly(AnomalyString.xanaCrdAccessAsked3, Pupitre.GetStringOSName());
								return true;
							}
							if (VarG.devirtliste.Contains(g.character))
							{
								PrgAnomaly.DoAnomaly(AnomalyString.xanaAskedToCrd, Pupitre.GetStringOSName());
								return true;
							}
							if (g.frontiereProfil.IsOut())
							{
								if (!VarG.revirtliste.Contains(g.character))
								{
									// On first adding, a sound plays, front scan card 1 shows the
									// warrior, card 0 transfers out of revirt, and the camera
									// cases refresh.
									VarG.revirtliste.Add(g.character);
									context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									PrgCarteScann.GetByFrontSpot(CarteScannType.none, 1).SetVisionnedCharacter(LyokoGuerrier.GetByName(g.character.ToString()));
									PrgCarteScann.GetByFrontSpot(CarteScannType.none, 0).TransferOutOfRevirt();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
								}
							}
							else
							{
								PrgAnomaly.DoAnomaly(AnomalyString.xanaAskedToCrd2, OSTarget.laptop);
							}
						}
						else
						{
							MSG.AffMultiple("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
					}
					return true;
				}
				MSG.Aff("territoireVmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return false;
			}
			if (string.Equals(cutDebut, "impoRevirtInProgress") || string.Equals(cutDebut, "#AD5200"))
			{
				// The analysis command is refused while a revirt, virt or scan runs, tested in
				// that order.
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff(" - skid - ", OSTarget.laptop, MSGcolor.blue);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("transfimpo", OSTarget.instance, MSGcolor.white);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("_", OSTarget.laptop, MSGcolor.purple);
					return false;
				}
				if (cmdValues.Length == 2)
				{
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// Analysis runs only for a virtualized, available warrior whose controle
						// is anything other than NOT_CONTROLED; otherwise a message carries the
						// translated name with its first letter uppercased.
						if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.NOT_CONTROLED)
						{
							LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
						}
						else
						{
							context._action.AffMultiple(MSG.GetWord("directionalLightUHD not found").Replace("reference cannot be found for dLight named ", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.purple);
						}
					}
					else
					{
						MSG.Aff("r", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					return true;
				}
				MSG.AffMultiple("ParticleSystem.EndUpdateAllInMilliseconds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return false;
			}
			if (string.Equals(cutDebut, "DISABLE ") || string.Equals(cutDebut, "impoScanInProgress"))
			{
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence(" ", OSTarget.laptop, MSGcolor.grey);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("\n<color=red>error</color>", OSTarget.laptop, MSGcolor.grey);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("002E5.png", OSTarget.instance, MSGcolor.purple);
					return false;
				}
				if (cmdValues.Length == 2)
				{
					// A known warrior's memory program runs on the laptop OS whichever OS issued
					// the command.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.laptop).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), false);
					}
					else
					{
						MSG.Aff("niltava", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					}
					return true;
				}
				MSG.AffMultiple("...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			// A whitelisted key with no branch, such as "completed", does nothing and returns
			// true.
			return true;
		}
	}
}
