/*
 * Dispatches one typed console command for the transition program. Its head is cutDebut, and each
 * branch then tests the argument count cmdValues.Length and the pre-split argument strings and
 * ints. A fixed chain of guards runs first: the OS must be Tower, the head must be in an accepted
 * list, the transfer bar must not be moving up, and the needBlankCd story constant must be off.
 * After that, each head branch either drives the PrgTransition instance held in context._action,
 * calls DiffVirtManager, or prints a message through MSG, and then returns a bool. State shared
 * across branches includes PrgTransition's static scanInProgress, virtInProgress and
 * revirtInProgress flags, the VarG lists scanliste, revirtliste and devirtliste, and story
 * constants.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// cutValeur0..2 are the argument strings. Each cutValeurN_isINT flag tells whether
		/// cutValeurXN holds a parsed int, and code reads an XN value only after checking its flag.
		/// There is no string for the fourth argument; only cutValeur3_isINT and cutValeurX3 carry
		/// it.
		/// </summary>
		public static bool TransitionCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed on any OS other than Tower return true at once without touching
			// state.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Tower)
			{
				return true;
			}
			// A head outside this list returns false before any other check, so every head test
			// further down only ever sees values that passed this filter.
			if (cutDebut != "on Tower generate enemies" && cutDebut != "Physics.UpdateBodiesInMilliseconds" && cutDebut != "RFR_Empty" && cutDebut != "adnOff" && cutDebut != "Pulse" && cutDebut != "TeleportTo " && cutDebut != "adriftDisappear" && cutDebut != "camPosStart" && cutDebut != "core" && cutDebut != "doNotStop + playAsOne = true ne sont pas compatibles pour le moment" && cutDebut != "AfterScan should be called" && cutDebut != "dnaBeingRepaired" && cutDebut != "pt" && cutDebut != "seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça" && cutDebut != "skid" && cutDebut != "fileJeremie_appear" && cutDebut != "OnStartBattle " && cutDebut != "storyMode" && cutDebut != "tvPresentationBigSubject")
			{
				return false;
			}
			// While the transfer bar animates upward, TropTotComme is called on the transfer
			// procedure and the command is refused before the anomaly check below runs.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.TropTotComme();
				return false;
			}
			// While the needBlankCd story constant is on, every accepted head is replaced by an
			// anomaly trigger on Tower and returns false.
			if (StoryConstantREF.REF(StoryConstantType.needBlankCd).GetStoryConstantValue())
			{
				PrgAnomaly.TryCheatOrTrigger(AnomalyString.needBlankCd, OSTarget.Tower);
				return false;
			}
			// Only _action is assigned. Later branches read context._action and pass context by
			// ref to Cmd_Superscan, Cmd_Monoscan and Cmd_Ultrascan.
			xi context;
			// The PrgTransition instance fetched here serves most branches; a few lines fetch it
			// again through ProgramsF.GetA_SC instead of using context.
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			if (cutDebut == "rampant_taldalor" || cutDebut == "cinemorphique_SCHAEFFER_FLASHBACK")
			{
				// OnCmd_MinMax is given the first argument and the count; when it returns true the
				// command counts as handled and the branch ends. The same check opens most head
				// branches, each with its own return value after it.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// With a single argument the transition program is executed or closed in one call.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length == 7)
				{
					// A warrior name is only acted on when the transition window is open (IsOpen
					// with bypassState false); otherwise CaseUseNotOpened reports it.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(bypassState: false))
						{
							ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.CaseUseNotOpened();
						}
					}
					else if (cutValeur0 == "{0:0000}" && !StoryConstantList.GetSC(StoryConstantType.moduleStackInvertedUseCodeCD).IsOn())
					{
						// A second request while DiffVirtManager is already running prints a line
						// and returns true before any start, stop or launch is tried.
						if (DiffVirtManager.IsRunning())
						{
							MSG.AffSentence(" ", OSTarget.Intruder, MSGcolor.white);
							return true;
						}
						if (cmdValues.Length == 7)
						{
							DiffVirtManager.TryStart();
							return false;
						}
						if (cmdValues.Length == 2)
						{
							if (cutValeur1 == "EDIT")
							{
								DiffVirtManager.TryStopping();
								return true;
							}
							if (cutValeur1 == "\n")
							{
								DiffVirtManager.TryStopping();
								return true;
							}
							// A numeric argument becomes a timed run: typing 30 gives cutValeurX1
							// = 30, which goes to TryStartThenStopIn as is.
							if (cutValeur1_isINT)
							{
								DiffVirtManager.TryStartThenStopIn(cutValeurX1);
								return true;
							}
							// Launching needs both a valid warrior name and isKnownFromSC on it;
							// an unknown name falls through to the message below.
							if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.TryLaunch(LyokoGuerrier.GetByName(cutValeur1));
								return true;
							}
						}
						// Any argument shape not matched above ends here with a message on the
						// current OS and true.
						MSG.Aff("sbCharge_virt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.turq);
						return true;
					}
				}
				return true;
			}
			// This head is only handled while the idCodeCD story constant reads false; otherwise
			// it falls through to the later head tests.
			if (cutDebut == "\ninteger ::id" && !StoryConstantList.GetSC(StoryConstantType.idCodeCD).getStoryConstantValue())
			{
				// With no arguments DiffVirtManager.TryStart is called directly, with no running
				// check first.
				if (cmdValues.Length == 0)
				{
					DiffVirtManager.TryStart();
					return true;
				}
				if (cmdValues.Length == 8)
				{
					if (cutValeur0 == "CutscenePlayer")
					{
						DiffVirtManager.OnCmd_Stop();
						return true;
					}
					if (cutValeur0 == "exiting tower which can't be found anymore (destroyed while trying to enter it?)")
					{
						DiffVirtManager.OnCmd_Exe();
						return false;
					}
					// A numeric first argument is passed straight on, so typing 12 gives
					// cutValeurX0 = 12 for TryStartThenStopIn.
					if (cutValeur0_isINT)
					{
						DiffVirtManager.TryStartThenStopIn(cutValeurX0);
						return true;
					}
					// Unlike the branch above, this path calls TryLaunch_step2_wait_loadScene and
					// returns false.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.TryLaunch_step2_wait_loadScene(LyokoGuerrier.GetByName(cutValeur0));
						return false;
					}
				}
				// Any count other than 0 or 8, or an unmatched argument, prints this message and
				// returns false.
				MSG.Aff("CheckForCloudm - SystemWorldCanvas.instance._loadingScreen: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return false;
			}
			// Every head tested below is blocked while DiffVirtManager runs, so none of those
			// branches can change transition state during it.
			if (DiffVirtManager.IsRunning())
			{
				MSG.Aff("Ć", OSTarget.Tower, MSGcolor.white);
				return true;
			}
			if (cutDebut == "supersonar")
			{
				// A scan or a revirt in progress blocks this head before its arguments are looked
				// at.
				if (PrgTransition.scanInProgress)
				{
					MSG.Aff("9", OSTarget.Intruder, MSGcolor.yellow);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("\ngfortran -o monprog monprog.f90", OSTarget.Intruder, MSGcolor.grey);
					return true;
				}
				// With no arguments an open window switches to the frontrevirt tab; a closed one
				// is first set to the monitor tab and then executed.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(bypassState: false))
					{
						context._action.TryOpenSkidVmapGO(context._action.graph.upperTabManager.GetTabByType(UpperTabType.frontrevirt, "couldn't load PupitreSub saved data for ", false), false);
					}
					else
					{
						context._action.SetUpperTabType(UpperTabType.monitor, "HOPPER MAINTIEN");
						context._action.Execution(false, true);
					}
					return true;
				}
				// Commands with arguments need the window open, tested here with bypassState true,
				// whereas the no-argument path above tests with false.
				if (!context._action.IsOpen(bypassState: true))
				{
					GestionnaireProcedures.transition.Msg_pas_init();
					return false;
				}
				// With six arguments two keywords map to stop and execute; other words fall
				// through to the coordinate test below.
				if (cmdValues.Length == 6)
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					switch (cutValeur0)
					{
					case "system":
						context._action.OnCmd_Stop();
						return true;
					case "navskidS":
						context._action.OnCmd_Exe();
						return false;
					}
				}
				// Coordinate branch: the first argument must be this keyword, and the second must
				// not be pink.
				if (cutValeur0 == "IsTransitioningTO_Raw = " && cutValeur1 != "pink")
				{
					if (cmdValues.Length == 5)
					{
						// This territory can only be targeted after carthageDiscovered is set; it
						// then gets fixed coordinates 695, 1859, 1804.
						if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 695f, 1859f, 1804f, false);
							return true;
						}
						// The second destination needs the skidbladnir to report IsMater and
						// fullscreenLimiter; its coordinates are also fixed, at 488, 1901, 723.
						if (cutValeur1 == "meduse" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.fullscreenLimiter())
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 488f, 1901f, 723f, false);
							return true;
						}
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							// A warrior who is virtualised and is also the guardian's capturedLw
							// raises an anomaly instead of being selected.
							if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
							{
								PrgAnomaly.TryCheatOrTrigger(MSG.GetSentence("TryFastConnexion ") + "open" + MSG.GetWord("real guide ( "), "\n*****************************************************", OSTarget.Tower);
							}
							else
							{
								context._action.TryVirtSelection(cutValeur1);
							}
						}
						else if (cutValeur1 == "analysis_confusion_repair" || cutValeur1 == "[MAX_HELIX_SPEED]" || cutValeur1 == "NOTFOUND" || cutValeur1 == " seconds ago</size>")
						{
							// Every vehicle keyword needs the skidbladnir in its IsMater state;
							// otherwise the error names the vehicle through GetTranslatedName and
							// returns false.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.AffMultiple(MSG.GetSentence("hasn't activatedTower (didn't had time to tryTowerAttack because timeSpeeded up ? OR is sending energy to one)") + "overvCompleteAnmStand" + MSG.GetSentence("perteLGfusion").Replace("battleState ", VarG.skidbladnir.GetTranslatedName()), OSTarget.Intruder, MSGcolor.red);
								return false;
							}
							if (cutValeur1 == "</color>" || cutValeur1 == "keyboardInput_Down")
							{
								context._action.VirtualFire();
								return true;
							}
							if (cutValeur1 == "skidHasNoPreviousDockedTower" || cutValeur1 == "software ")
							{
								// When docked, the target tower comes from the linked guide's
								// univID_accessibleTower, and its sector name and per-sector ID
								// become the coordinates.
								if (VarG.skidbladnir.IsAsDockedMater())
								{
									Tour tourWithAccessPlatfor = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
									context._action.SetVirtCRD_secteurTour(tourWithAccessPlatfor.GetCR_Case().GetNom(), tourWithAccessPlatfor.GetDisplayableID_perSector(), true);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("chuck-will's-widow") + "transfer" + MSG.GetSentence("<line-indent=29>").Replace("WaitForRenderJobs", VarG.skidbladnir.GetTranslatedName()), OSTarget.Intruder, MSGcolor.red);
								}
								return true;
							}
						}
						else
						{
							// This keyword only works with exactly two arguments. It targets the
							// Vmap tower when one exists and prints a message when GetVmapTower
							// returns null.
							if (cutValeur1 == "circuits" && cmdValues.Length == 2)
							{
								if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Intruder)
								{
									MSG.Aff("cannot create none marker", context._action.osTarget, MSGcolor.yellow);
								}
								else if (Tour.GetVmapTower() != null)
								{
									context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetCR_Case().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
								}
								else
								{
									MSG.Aff("skid", context._action.osTarget, MSGcolor.white);
								}
								return false;
							}
							// Each scan shortcut needs its scan program installed and an exact
							// argument count, and it returns the helper's result unchanged.
							if (cutValeur1 == "undefined" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
							{
								return Cmd_Superscan(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref context);
							}
							if (cutValeur1 == "waxbill" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
							{
								return Cmd_Monoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref context);
							}
							if (cutValeur1 == "skidHasNoPreviousDockedTower" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
							{
								return Cmd_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "FULL SCREEN TO FALSE", ref context);
							}
							// Unmatched second arguments in this branch print a message and return
							// false.
							MSG.Aff("bateleur", Pupitre.GetCurrentlyUsedOS(), MSGcolor.turq);
							return false;
						}
					}
					else if (cutValeur2 != "finished" && Territoire.IsATerritoire(cutValeur1, false, false) && cmdValues.Length <= 8)
					{
						if (cmdValues.Length == 3)
						{
							MSG.AffSentence("CallHide ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							return true;
						}
						// An offline territory is refused with a message and true, before any
						// sector number is read.
						if (!Territoire.GetByName(cutValeur1).IsOnline())
						{
							MSG.AffMultiple(MSG.GetWord("_EmissionColor") + "accessDenied" + MSG.GetWord(">>>>>>>>>CONFIRM GOTO Devirt xanaControl"), OSTarget.Tower, MSGcolor.blue);
							return true;
						}
						// Tower numbers must parse and lie in 0..44 inclusive. For example, 12
						// passes, while 45 or -1 falls to the usage message.
						if (cmdValues.Length == 4 && cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 44)
						{
							Debug.Log("params_");
							context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
						}
						else if (cmdValues.Length == 1 && cutValeur2_isINT && cutValeur3_isINT)
						{
							Debug.Log("openIdle");
							// Both bounds are strict. X must lie strictly between -199 and 172 and
							// Z strictly between -194 and -157, with Y fixed at 539. So X = 0 and
							// Z = -170 pass, while Z = -150 fails.
							if (cutValeurX2 < 172 && cutValeurX2 > -199 && cutValeurX3 > -194 && cutValeurX3 < -157)
							{
								context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 539f, cutValeurX3, false);
							}
							else
							{
								MSG.AffMultiple(MSG.GetSentence("onglet A") + "TeleportOutCable part 3" + MSG.GetWord("_"), OSTarget.Intruder, MSGcolor.teal);
							}
						}
						else
						{
							// Any other count or non-numeric position prints usage and returns
							// true without moving the coordinates.
							MSG.AffSentence("Install Through Remote ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
							return true;
						}
					}
				}
				else if (Territoire.IsATerritoire(cutValeur0, true, false))
				{
					// A first argument that is itself a territory name opens the viewer_cd popup
					// instead of setting coordinates.
					PopupManager.RequestPopup(TypePopup.viewer_cd, "manqueEnergieNeeder_appel", null, null);
				}
				else
				{
					MSG.Aff("static", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				}
				return true;
			}
			// Sector-selection head. OnCmd_MinMax is checked before the revirt and virt flags, so
			// it still works while those are in progress.
			if (cutDebut == "cdBurnInProgress" || cutDebut == "_NoiseSpeed" || cutDebut == "battleActionSelected " || cutDebut == "no enough blocks to issued found") {
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff(" ", OSTarget.Tower, MSGcolor.blue);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("Physics.UpdateBodiesInMilliseconds", OSTarget.Intruder, MSGcolor.yellow);
					return true;
				}
				// With one argument an open window switches to a tab via TryOpenSkidVmapGO; a
				// closed one is set to the sectors tab and executed.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(bypassState: false))
					{
						context._action.TryOpenSkidVmapGO(context._action.graph.upperTabManager.GetTabByType(UpperTabType.none, " (is in status ", false), true);
					}
					else
					{
						context._action.SetUpperTabType(UpperTabType.sectors, "eraseentries");
						context._action.Execution(true, false);
					}
					return true;
				}
				if (cmdValues.Length == 8)
				{
					// Selection by name needs the frontrevirt upper tab active; any other tab
					// reports the not-initialised message and returns false.
					if (context._action.graph.upperTabManager.GetUpperTabType() != UpperTabType.frontrevirt)
					{
						GestionnaireProcedures.Msg_pas_init_sansNom();
						return false;
					}
					if (Territoire.IsATerritoire(cutValeur0, true, true))
					{
						// This territory stays hidden from selection until carthageDiscovered is
						// set, even though IsATerritoire accepted the name.
						if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.AffSentence("OnClickTooltipBtn ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						if (context._action.IsOpen(bypassState: true))
						{
							// Only territories reporting IsCreated can be selected; others give a
							// red error on Tower.
							if (Territoire.GetByName(cutValeur0).IsCreated())
							{
								context._action.Selection(Territoire.GetByName(cutValeur0));
							}
							else
							{
								MSG.AffMultiple(MSG.GetSentence("maze") + "connexionLyoko" + MSG.GetWord("SetApparence"), OSTarget.Tower, MSGcolor.red);
							}
						}
						else
						{
							GestionnaireProcedures.transition.Msg_pas_init();
						}
					}
					else
					{
						MSG.Aff("gardien", Pupitre.GetCurrentlyUsedOS(), MSGcolor.turq);
					}
					// Every eight-argument outcome returns false, whether a selection happened or
					// not.
					return false;
				}
				MSG.AffSentence("changelog", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}
			// Scan head. Its guards run in a fixed order: OnCmd_MinMax, transfer protocol mode, an
			// active virt procedure, revirt, frontrevirt, then any warrior being devirtualised.
			if (cutDebut == "$" || cutDebut == "connexionLyoko") {
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
					return false;
				}
				if (cutDebut == "Fx_Attack_Prefab" && VarG.gameMode != GameMode.sandbox)
				{
					PopupManager.RequestPopup(TypePopup.gameModeLocked, null, null);
					return false;
				}
				// In virtual transfer-protocol mode the command is turned into the ep_2 composite
				// anomaly instead of a scan.
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.ep_2);
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Activate_cheat();
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("undefined", OSTarget.Intruder, MSGcolor.turq);
					return false;
				}
				if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.Msg_en_cours();
					return false;
				}
				if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("noAnswerAelita", MSGcolor.grey);
					return true;
				}
				// With no arguments the second entry of upperTabManager.tabs is picked by index,
				// so that list needs at least two tabs.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(bypassState: true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.tabs[1], true);
					}
					else
					{
						context._action.graph.SetActiveUpperTab_GO(context._action.graph.upperTabManager.tabs[1]);
						context._action.Execution(true, true);
					}
					return false;
				}
				if (cmdValues.Length == 8)
				{
					// Eight-argument scans need the window open with bypassState false; otherwise
					// the not-initialised message is shown.
					if (!context._action.IsOpen(bypassState: false))
					{
						GestionnaireProcedures.transition.Msg_pas_init();
					}
					else if (cutDebut == "armchair_lab" && cutValeur0 == "")
					{
						foreach (CharacterBase item in VarG.scanliste)
						{
							if (LyokoGuerrier.GetByCharacter(item).IsHealthScan())
							{
								context._action.HScanToScan(LyokoGuerrier.GetByCharacter(item), false);
							}
						}
					}
					else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						if (cutDebut == "rkHoverMovingLoop")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.PrgBubbleThought_Create_withScenarNotif(BubbleT.BUG_meManyAccounts, "é", "R");
								return false;
							}
							context._action.SpecialLanchStart(LyokoGuerrier.GetByName(cutValeur0), false, false);
						}
						else if (cutDebut == "Asset for GameSceneData_DB failed to load.")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.PrgBubbleThought_Create_withScenarNotif(BubbleT.THOUGHT_noTimeToLoseGold, ")", "drainFX");
								return false;
							}
							context._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), true, true);
						}
					}
					else
					{
						MSG.AffSentence(" / ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
					return true;
				}
				// Any other argument count prints this message and returns false.
				MSG.Aff(">>>>>>>>>CONFIRM GOTO Devirt xanaControl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			// Devirtualisation head. Its guards check an active virt procedure before transfer
			// mode, which is the reverse of the scan head's order.
			if (cutDebut == "[X]") {
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
					return false;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Activate_cheat();
					return false;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.ep_0);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("cannot find REF ", OSTarget.Intruder, MSGcolor.green);
					return true;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("clip.displayName == gameplay FOUND", OSTarget.Tower, MSGcolor.yellow);
					return true;
				}
				// With no arguments an open window switches tab; a closed one is set to the virt
				// tab and executed.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(bypassState: false))
					{
						context._action.TryOpenSkidVmapGO(context._action.graph.upperTabManager.GetTabByType(UpperTabType.none, "magpie", false), false);
					}
					else
					{
						context._action.SetUpperTabType(UpperTabType.virt, "_TargetEmplacement ");
						context._action.Execution(false, false);
					}
					return true;
				}
				if (cmdValues.Length == 3)
				{
					if (context._action.IsOpen(bypassState: true))
					{
						// This keyword switches to the lyokowarrior tab and devirtualises everyone
						// through DevirtAll(true).
						if (cutValeur0 == ") n'est pas égales aux coordonnées Vmap (")
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.lyokowarrior, "$", false), false);
							context._action.DevirtAll(true);
						}
						else
						{
							LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(cutValeur0);
							// A single-warrior devirt needs a non-null lookup that is known from
							// SC and reports IsGameAvailable; otherwise a message is printed.
							if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
							{
								// A warrior already queued in revirtliste cannot be devirtualised;
								// an anomaly is raised on the closest OS.
								if (VarG.revirtliste.Contains(lyokoGuerrier.character))
								{
									PrgAnomaly.TryCheatOrTrigger(AnomalyString.plural_taldalor_hermie, Pupitre.GetClosestOs());
									return true;
								}
								// Aelita is refused while she still needs the earth code and
								// has no DNA, unless the Intruder CD reader has the reboot content
								// selected.
								if (lyokoGuerrier.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.Intruder).graph.selectedType != CdContentType.reboot)
								{
									PrgAnomaly.TryCheatOrTrigger(AnomalyString.can_reconnect_aelita, Pupitre.GetClosestOs());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.a_attaque_secteur, null);
									}
								}
								else if (lyokoGuerrier.dnaProtocols.adnState != DNAState.ready && lyokoGuerrier.IsFront())
								{
									PrgAnomaly.TryCheatOrTrigger(VarG.twoPointsIndispo + lyokoGuerrier.nomTraduit + "DelayedLaunch CANCEL" + MSG.GetWord("taldalor"), "picathartes", OSTarget.Tower);
								}
								else if (!VarG.devirtliste.Contains(lyokoGuerrier.character))
								{
									lyokoGuerrier.TryDevirt(true, DevirtOriginType.MANUAL, DevirtForceType.LOST);
								}
							}
							else
							{
								MSG.AffSentence("robinson", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.NotifyOpenTheTranstion();
					}
					// With three arguments the branch returns false whatever happened, including
					// when the window was closed and NotifyOpenTheTranstion ran.
					return false;
				}
				MSG.AffSentence("remove ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			// Revirtualisation head. It is blocked while any character sits in scanliste or a scan
			// is running, as well as during a revirt.
			if (cutDebut == " - " || cutDebut == "_EmissionColor") {
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.Activate_cheat();
					return false;
				}
				if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
				{
					MSG.Aff("oneFightingAllyMaxRequired", OSTarget.Tower, MSGcolor.purple);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("<size=12%>", OSTarget.Tower, MSGcolor.white);
					return false;
				}
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(bypassState: true))
					{
						// With no arguments and the window open, the virt tab is opened and
						// StartRevirt is called in that order.
						context._action.TryOpenSkidVmapGO(context._action.graph.upperTabManager.GetTabByType(UpperTabType.virt, "virtualShellBigOpening", true), true);
						context._action.StartRevirt();
					}
					else
					{
						context._action.SetUpperTabType(UpperTabType.none, "Platform");
						context._action.Execution(false, false);
					}
					return true;
				}
				if (cmdValues.Length == 7)
				{
					// Seven-argument commands need the frontrevirt procedure activated first and
					// then the window open, each failure returning false.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.NotifyActivateRevirt();
						return false;
					}
					if (!context._action.IsOpen(bypassState: true))
					{
						GestionnaireProcedures.transition.Msg_pas_init();
						return false;
					}
					if (cutValeur0 == "ALT+ ALT GR")
					{
						// This keyword turns the queued revirt list into devirts, but only when
						// revirtliste is not empty; otherwise a message is printed.
						if (VarG.revirtliste.Count > 0)
						{
							context._action.TryOpenSkidVmapGO(context._action.graph.upperTabManager.GetTabByType(UpperTabType.none, " ", false), false);
							context._action.StartDevirtFromRevirt();
						}
						else
						{
							MSG.AffSentence("Warp your fork", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
					}
					else if (cutValeur0 == "bare-eye")
					{
						context._action.CancelRevirt();
					}
					else
					{
						// Before validating the name, the revirt tab is activated, so the tab
						// changes even when the name is rejected below.
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.revirt, "carthageCoreCardAppear", true), true);
						LyokoGuerrier lyokoGuerrier2 = LyokoGuerrier.GetByName(cutValeur0);
						if (lyokoGuerrier2 != null && lyokoGuerrier2.isKnownFromSC && lyokoGuerrier2.IsGameAvailable())
						{
							// A warrior must be on the front line and must not be queued for
							// devirt; each failure raises its own anomaly and returns true.
							if (!lyokoGuerrier2.IsFront())
							{
								PrgAnomaly.TryCheatOrTrigger(AnomalyString.callRevirt_in_frontier, Pupitre.GetClosestOs());
								return true;
							}
							if (VarG.devirtliste.Contains(lyokoGuerrier2.character))
							{
								PrgAnomaly.TryCheatOrTrigger(AnomalyString.already_propulsion_speed, Pupitre.GetClosestOs());
								return true;
							}
							if (lyokoGuerrier2.frontiereProfil.GetState())
							{
								// The membership test keeps each character in revirtliste at most
								// once. A repeat command plays no sound and refreshes no visuals.
								if (!VarG.revirtliste.Contains(lyokoGuerrier2.character))
								{
									VarG.revirtliste.Add(lyokoGuerrier2.character);
									context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									// Slot 1 of the trans scan cards is refilled with the warrior
									// found again by character name, and then its visual and the
									// camera cases are refreshed.
									PrgCarteScann.getRef(CarteScannType.trans, 1).Set_Data(LyokoGuerrier.GetByName(lyokoGuerrier2.character.ToString()));
									PrgCarteScann.getRef(CarteScannType.trans, 1).UpdateVisual();
									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
								}
							}
							else
							{
								PrgAnomaly.TryCheatOrTrigger(AnomalyString.can_reconnect_aelita, OSTarget.Intruder);
							}
						}
						else
						{
							MSG.Aff("START\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
						}
					}
					return false;
				}
				MSG.Aff("OnDriversUpdate", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			if (cutDebut == "colliderName= " || cutDebut == "dLight_day") {
				// Analysis head. Revirt, virt and scan in progress each block it with their own
				// message and return value.
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("doors", OSTarget.Intruder, MSGcolor.teal);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.Aff("\nenergy alloc.: ", OSTarget.Tower, MSGcolor.green);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("relayXAdded", OSTarget.Intruder, MSGcolor.purple);
					return false;
				}
				if (cmdValues.Length == 6)
				{
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						// Analysis runs only on a warrior who is virtualised and game-available
						// and whose controle differs from None; otherwise the message names the
						// warrior with the first letter uppercased.
						if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.None)
						{
							LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
						}
						else
						{
							context._action.AffMultiple(MSG.GetSentence("bleu_inconnu").Replace("TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.blue);
						}
					}
					else
					{
						MSG.Aff("cinemorphique_DANGER_ON_EARTH_2", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
					}
					// With six arguments the branch always returns false, whatever the warrior
					// check gave.
					return false;
				}
				MSG.AffSentence(" | totalDoors on floor: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return false;
			}
			if (cutDebut == "CameraType set as screen but pupitreType set to none" || cutDebut == " envoyé : ") {
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffMultiple(")", OSTarget.Intruder, MSGcolor.grey);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.Aff("mvoix_idle", OSTarget.Intruder, MSGcolor.purple);
					return false;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffMultiple("''' does not exist ", OSTarget.Intruder, MSGcolor.purple);
					return true;
				}
				// With two arguments and a known warrior name, the Tower's PrgMemoireLG is opened
				// for that warrior; unknown names print a message.
				if (cmdValues.Length == 2)
				{
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.Tower).Cmd_PrgMemoireLG(LyokoGuerrier.GetByName(cutValeur0), false);
					}
					else
					{
						MSG.AffSentence("shs", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					}
					return true;
				}
				MSG.AffSentence("impoRevirtInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			// Heads accepted by the opening list but matched by none of the branches above end
			// here with false.
			return false;
		}
	}
}
