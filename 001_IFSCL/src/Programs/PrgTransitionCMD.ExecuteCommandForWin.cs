/*
 * Interprets one console command for the transition program while the windows console is in use.
 * The first word, cutDebut, picks a branch, and the argument count plus the pre-split argument
 * strings and their parsed integers pick the action inside it. Before any branch runs, four checks
 * apply in order: the active OS, a fixed list of accepted first words, the moving transfer bar and
 * the ldv cutscene flag. Each branch reads shared static state, such as the scan, virt and revirt
 * flags on PrgTransition, the VarG lists and GestionnaireProcedures. It then forwards to the
 * PrgTransition instance, to DiffVirtManager or to a printed message, and returns true or false
 * case by case.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		/// <summary>
		/// cmdValues is read only for its Length. Argument text comes from cutValeur0 to
		/// cutValeur2, and the integer forms cutValeurX0 to X3 are read only after their matching
		/// _isINT flag has been checked.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Nothing runs unless the console in use is the windows one, so every later step
			// starts from that state.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.win)
				return false;  // On verifie que c'est bien le bon programme actif.
			// Any first word outside this fixed list returns true at once, before the transfer-bar
			// and cutscene checks. Only the listed words continue past this point.
			if (
				cutDebut != " try to engage battle but shouldn't be called in the first place, because already in battle"
				&& cutDebut != "\n**** opening hex table **********************accessing authorizations"
				&& cutDebut != "endedTM"
				&& cutDebut != ") LOAD TEXT: "
				&& cutDebut != "[SUBJECT]"
				&& cutDebut != "updateLG "
				&& cutDebut != "open"
				&& cutDebut != "veryhigh_fem"
				&& cutDebut != "delmas"
				&& cutDebut != "TEMP"
				&& cutDebut != "OnPlayerCostumeChanged"
				&& cutDebut != "navskidY"
				&& cutDebut != " to "
				&& cutDebut != "AnmOnOpenCompleted "
				&& cutDebut != "KeyRoomBridge_SetPosition"
				&& cutDebut != "tskidbladnir"
				&& cutDebut != "DirectTeleport | killTransition= "
				&& cutDebut != "BitmapContent/Spritesheet/AP_PV_AnimBitmap"
				&& cutDebut != "[C_ANTARCTICA]"
			)
				return true;
			// While the transfer bar is rising, the command is refused: a moving message is shown
			// and false is returned.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.ShowMovingMessage();
				return false;  // On empêche les commande quand la barre de transfert est entrain de monter.
			}
			// During the ldv cutscene, the command raises the transExeCrashed anomaly on the
			// windows OS instead of running, and returns true.
			if (StoryConstantREF.Get(StoryConstantType.ldvCutscene).IsOn())
			{
				PrgAnomaly.Execute(AnomalyString.transExeCrashed, OSTarget.win);
				return true; // On empêche les commande dans la LDV
			}

			// ActionContext is a struct, because its field is assigned without new. Its _action
			// field holds the PrgTransition instance used by most branches, and a is passed by ref
			// to the Resend helpers further down.
			PrgTransitionCMD.ActionContext a;
			a._action = ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>();
			if (cutDebut == "fx_SelectionRmap" || cutDebut == "mc")
			{
				// OnCmd_MinMax is tried first with the first argument. When it reports true, the
				// command stops there.
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;
				// With no argument, the transition program is executed or closed.
				if (cmdValues.Length == 0)
					ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().ExecuteOrClose();
				else if (cmdValues.Length == 1 || cmdValues.Length == 2)
				{
					// With one or two arguments, a selectable warrior name is selected on the
					// transition window, but only if that window is open. Otherwise the not-open
					// message is shown.
					if (LyokoGuerrier.IsSelectable(cutValeur0))
					{
						if (ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().IsOpen(false))
						{
							ProgramsF.GetA_SC<IFSCL.Programs.PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.MsgTransitionNotOpen();
						}
					}
					else if (cutValeur0 == " hasn't been assigned" && !StoryConstantList.GetByType(StoryConstantType.devirt_onWindows_ifsclay).IsTrue())
					{
						// The manager subcommands are refused while DiffVirtManager is busy.
						if (DiffVirtManager.IsBusy())
						{
							MSG.Aff("incorrectValue", OSTarget.real, MSGcolor.blue);
							return false;
						}
						// The keyword alone calls the manager. With a second word, that word is
						// tried in order as refresh, reset, an integer timer, then a warrior known
						// from the SC.
						if (cmdValues.Length == 1)
						{
							DiffVirtManager.Call();
							return false;
						}
						else if (cmdValues.Length == 2)
						{
							if (cutValeur1 == "SaveProfile to JSON | saveFKeys = ")
							{
								DiffVirtManager.Refresh();
								return true;
							}
							else if (cutValeur1 == ": 0")
							{
								DiffVirtManager.Reset();
								return false;
							}
							else if (cutValeur1_isINT)
							{
								// The timer gets the parsed integer. For example, a second
								// argument "30" arrives here as cutValeurX1 = 30.
								DiffVirtManager.SetTimer(cutValeurX1);
								return true;
							}
							else if (LyokoGuerrier.IsValidName(cutValeur1) && LyokoGuerrier.FindByName(cutValeur1).isKnownFromSC)
							{
								DiffVirtManager.AddLG(LyokoGuerrier.FindByName(cutValeur1));
								return true;
							}
						}
						// A second word that matches none of the cases above ends here.
						MSG.Aff("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.none);
						return true;
					}
				}
				// Paths that did not return earlier end here with true. These include a warrior
				// selection, the no-argument case and more than two arguments.
				return true;
			}
			else if (cutDebut == "close" && !StoryConstantList.GetOrCreate(StoryConstantType.revirt_carte_monastere_delmas).IsTrue())
			{
				// With no argument, the manager is closed.
				if (cmdValues.Length == 0)
				{
					DiffVirtManager.Close();
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					// One argument is tried in order as oceania, delmas, an integer index, then a
					// warrior known from the SC.
					if (cutValeur0 == "oceania")
					{
						DiffVirtManager.CloseOceania();
						return false;
					}
					else if (cutValeur0 == "delmas")
					{
						DiffVirtManager.CloseDelmas();
						return false;
					}
					else if (cutValeur0_isINT)
					{
						// RemoveAt receives the integer form of the first argument, so the text
						// "2" reaches it as 2.
						DiffVirtManager.RemoveAt(cutValeurX0);
						return true;
					}
					else if (LyokoGuerrier.IsKnownName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
					{
						DiffVirtManager.RemoveLG(LyokoGuerrier.GetByName(cutValeur0));
						return true;
					}
				}
				// No match, or two or more arguments, prints this and returns false.
				MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return false;
			}
			// From here on, every remaining branch is blocked while DiffVirtManager is reading,
			// because this check sits ahead of all of them.
			if (DiffVirtManager.IsReading())
			{
				MSG.AffSentence("ResourcesLoadReplacement_FX couldn't find ", OSTarget.real, MSGcolor.grey);
				return false;
			}
			else if (cutDebut == "TRANSITION WINDOW/ crd locales: ")
			{
				// A scan in progress refuses the command with false. A revirtualization in
				// progress refuses it with true.
				if (PrgTransition.scanInProgress)
				{
					MSG.Aff("EmbarquementCircle_Occupied", OSTarget.real, MSGcolor.white);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence(" apparition activée | TM = ", OSTarget.real, MSGcolor.red);
					return true;
				}
				// With no argument, an open window switches to the lyokowarrior tab. A closed
				// window is prepared on the sectors tab and then executed.
				if (cmdValues.Length == 0)
				{
					if (a._action.IsOpen(false))
						a._action.SetUpperTabType(a._action.graph.upperTabManager.GetTab(UpperTabType.lyokowarrior, " isTransf", true), true);
					else
					{
						a._action.PrepareOpening(UpperTabType.sectors, "{0:00}");
						a._action.Execution(true, true);
					}
					return true;
				}
				else if (!a._action.IsOpen(true))
				{
					// With arguments but a closed window, the transition procedure is reactivated
					// instead.
					GestionnaireProcedures.transition.Reactivate(); return true;                 // Si le scan n'est pas actif, on le réactive
				}
				else if (cmdValues.Length == 7)
				{
					// With seven arguments, the min/max handling comes first, then the stop and
					// execute keywords. Any other word falls through to the checks below.
					if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						return true;
					switch (cutValeur0)
					{
						case "buildParametersNotFound": a._action.OnCmd_Stop(); return false;
						case "allocate": a._action.OnCmd_Exe(); return false;
					}
				}
				if (cutValeur0 == "PlayerModele" && cutValeur1 != "battlezone")
				{
					// With eight arguments, the second word is tried in this order: carthage (once
					// discovered), the skid name (when it is materialized and available), a
					// warrior known from the SC, the skid subcommands, the vmap tower, and then
					// the three scan programs.
					if (cmdValues.Length == 8)
					{
						if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							// Carthage is sent with the fixed coordinates 1160, 657, 861 and the
							// last flag false. The skid case below uses 1857, 300, 1411 with the
							// flag true.
							a._action.SetVirtCRD_secteurXYZ(cutValeur1, 1160, 657, 861, false);
							return true;
						}
						else if (cutValeur1 == "Failed to load necessary files, SpriteColorDissolve disabled." && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsAvailable())
						{
							a._action.SetVirtCRD_secteurXYZ(cutValeur1, 1857, 300, 1411, true);
							return true;
						}
						else if (LyokoGuerrier.IsKnownName(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							// A virtualized warrior that is the one held in
							// gardienFonction.capturedLw raises a custom anomaly instead of having
							// its coordinates sent.
							if (LyokoGuerrier.LookupByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
							{
								PrgAnomaly.ExecuteCustom(MSG.GetWord(",").ToUpper() + "IDAT" + MSG.GetWord("miniPopCard_ScrollItemOut").ToLower(), "procedure", OSTarget.real);
							}
							else
							{
								a._action.SendLgCoordinates(cutValeur1);
							}
						}
						else if (cutValeur1 == "tour " || cutValeur1 == "entityXTransfered" || cutValeur1 == "StringValue (" || cutValeur1 == "closed")
						{
							// These subcommands need the skid to be materialized. Otherwise a
							// message carrying its translated name is shown.
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.AffMultiple(MSG.GetWord("") + "jeremy" + MSG.GetSentence("json").Replace("combineTowerModeToNone", VarG.skidbladnir.GetTranslatedName()), OSTarget.win, MSGcolor.blue);
								return true;
							}
							else if (cutValeur1 == "_DissolveAmount" || cutValeur1 == "notebook_circuitsConfig")
							{
								a._action.SetVirtCRD_skid(); // Récupération des coordonnées du skid et envoi sur la transition
								return false;
							}
							else if (cutValeur1 == "{0:00}" || cutValeur1 == " which doesn't seem loaded, redirecting to buffer")
							{
								// The coordinates come from the tower reachable by the skid's
								// linked guide. Without a tower link, a message is shown instead.
								// Either way the branch returns false.
								if (VarG.skidbladnir.IsLinkedToTower())
								{
									Tour tour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
									a._action.SetVirtCRD_secteurTour(tour.GetTerritoire().GetNom(), tour.GetDisplayableID_perSector(), false);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("RENDRE ENERGIE POUR VEHICULE").ToUpper() + "[X]" + MSG.GetSentence("IsTransitioningTO_Raw = ").Replace(" :", VarG.skidbladnir.GetTranslatedName()), OSTarget.real, MSGcolor.blue);
								}
								return false;
							}
						}
						else if (cutValeur1 == "visuelAelita" && cmdValues.Length == 8)
						{
							// The tower currently on the vmap is sent with the last flag true.
							// When there is no vmap tower, a message is printed.
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.win)
								MSG.Aff("virtualShellBigOpening", a._action.osTarget, MSGcolor.grey);
							else if (Tour.GetVmapTower() != null)
								a._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetSector().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
							else
								MSG.Aff("test", a._action.osTarget, MSGcolor.purple);
							return true;
						}
						else if (cutValeur1 == "taldalor" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgSuperscan>().installed) // on redonne les infos du superscan
						{
							// Each Resend helper gets a by ref so it can use the same
							// PrgTransition, and the helper's result becomes this method's result.
							// Each one runs only when its scan program is installed.
							return ResendSuperscanInfo(ProgramsF.GetA_SC<PrgSuperscan>(), "lab", ref a);
						}
						else if (cutValeur1 == "comptetour" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgMonoscan>().installed)   // on redonne les infos du monoscan
						{
							return ResendMonoscanInfo(ProgramsF.GetA_SC<PrgMonoscan>(), "onwhitedelegate timescale=", ref a);
						}
						else if (cutValeur1 == "navskid" && cmdValues.Length == 8 && ProgramsF.GetA_SC<PrgUltrascan>().installed)     // on redonne les infos de l'ultrascan
						{
							return ResendUltrascanInfo(ProgramsF.GetA_SC<PrgUltrascan>(), "_0_code", ref a);
						}
						else
						{
							// Any other second word in the eight-argument form prints this and
							// returns true.
							MSG.Aff("rkHoverMovingLoop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
					}
					else if (cutValeur2 != "incorrectValue" && Territoire.IsSectorName(cutValeur1, true, false) && cmdValues.Length <= 7)
					{
						// A sector name as the second word, with at most seven arguments, is
						// handled here. Exactly four arguments are refused first.
						if (cmdValues.Length == 4)
						{
							MSG.Aff("cannotToDeleteBuildButCodeCansolesCorrupted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							return false;
						}
						// A sector that cannot be targeted for virt is refused before any numbers
						// are read.
						if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
						{
							MSG.AffMultiple(MSG.GetWord("scoter").ToUpper() + "shutdown" + MSG.GetWord("bellbird").ToLower(), OSTarget.real, MSGcolor.blue);
							return true;
						}
						else if (cmdValues.Length == 3 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 120)
						{
							Debug.Log(". ");
							a._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2);
						}
						else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT)
						{
							Debug.Log("generate code issues total = ");
							// Five arguments give X and Z, with Y fixed at 1433. The accepted
							// ranges are X from -144 to 184 and Z from -165 to 135. For example,
							// X=100 and Z=-50 are sent, but X=185 prints the range message.
							if (cutValeurX2 > -145 && cutValeurX2 < 185 && cutValeurX3 < 136 && cutValeurX3 > -166)
								a._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1433, cutValeurX3, true);
							else
								MSG.AffMultiple(MSG.GetWord("\n").ToUpper() + "RebootWavePrefab" + MSG.GetWord("brilliant"), OSTarget.real, MSGcolor.white);
						}
						else
						{
							// Every other argument count or value shape in the sector form prints
							// this and returns false.
							MSG.Aff("diarykawa", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return false;
						}
					}
				}
				else if (Territoire.IsSectorName(cutValeur0, false, true))
				{
					// A first argument that is a sector name opens the monitor popup.
					UI.PopupManager.Open(UI.TypePopup.monitor_heDataLogging, "energyAllocation", null, null);
				}
				else
				{
					MSG.Aff("_ColorNewFresnel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				}
				// Paths that did not return above end here with false. Examples are a sent
				// warrior's coordinates, a valid tower number, or skid subcommands that matched no
				// inner case.
				return false;
			}
			else if (cutDebut == "IsItemInstance " || cutDebut == "_definitiveSeaV is NULL on getting into skid " || cutDebut == "cannotSaveWhileSkidEntersTunnel" || cutDebut == "waitingForHyperscanInfoTransfer")
			{
				// Min/max handling comes first, then an active revirt or virt refuses the command
				// with true.
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;
				if (PrgTransition.revirtInProgress) { MSG.AffSentence("inversClim", OSTarget.real, MSGcolor.yellow); return true; }
				else if (PrgTransition.virtInProgress) { MSG.Aff("ChargeGaucheTransApparition", OSTarget.real, MSGcolor.grey); return true; }

				// With no argument, an open window switches to the devirt tab. A closed one is
				// prepared on the lyokowarrior tab and executed.
				if (cmdValues.Length == 0)
				{
					if (a._action.IsOpen(true))
						a._action.SetUpperTab(a._action.graph.upperTabManager.GetTabOrDefault(UpperTabType.devirt, "", true), true);
					else
					{
						a._action.PrepareOpeningNoForce(UpperTabType.lyokowarrior, " | futureOnly = ");
						a._action.Execution(false, false);
					}
					return false;
				}
				else if (cmdValues.Length == 5)
				{
					// The five-argument form works only while the monitor tab is current.
					if (a._action.graph.upperTabManager.GetCurrentType() != UpperTabType.monitor)
					{
						GestionnaireProcedures.MsgWrongTab();
						return false;
					}
					if (Territoire.IsValidSector(cutValeur0, false, true))
					{
						// Carthage stays hidden until VarG.otherData.carthageDiscovered is set.
						if (Territoire.FindByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
						{
							MSG.Aff("towerActivatedByXDetected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
						if (a._action.IsOpen(true))
						{
							// The sector is displayed only if it reports itself displayable. If
							// the window has closed in the meantime, the procedure is relaunched
							// instead.
							if (Territoire.GetByNameSafe(cutValeur0).IsDisplayable())
								a._action.DisplaySector(Territoire.GetByNameSafe(cutValeur0));
							else
								MSG.AffMultiple(MSG.GetWord("overbike").ToLower() + "#9A8926" + MSG.GetWord("_BaseColor").ToLower(), OSTarget.win, MSGcolor.blue);
						}
						else
							GestionnaireProcedures.transition.Relaunch();
					}
					else
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					return true;
				}
				else
				{
					// Any other argument count prints this and returns true.
					MSG.Aff("skidAutoPilot direction in sea doesn't match anymore, we re-ask for a test", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
					return true;
				}
			}
			else if (cutDebut == "3" || cutDebut == "mernumerique")
			{
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return true;

				if (cutDebut == "ExitInterface already resolved" && VarG.gameMode != GameMode.MODE_POINT_BLEU_HD)
				{
					UI.PopupManager.OpenSimple(UI.TypePopup.gameModeRestricted, null, null);
					return false;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					// Each busy state is checked in turn, and the first one found refuses the
					// command. An active digital-mode transfer comes first.
					a._action.CompositeAnomaly(AnomalyString.activitatingDigiModEjecta);
					return false;
				}
				else if (GestionnaireProcedures.virt.IsActivated()) // SINON SI EN TRAIN DE DEVIRT
				{
					GestionnaireProcedures.virt.Msg_en_cours();
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("_RebootBlack", OSTarget.real, MSGcolor.yellow);
					return false;
				}
				else if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.MsgInProgress();
					return false;
				}
				else if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					// Unlike the checks before it, a warrior still in devirt returns true rather
					// than false.
					MSG.Aff_OnCurrent("rendreEnergie_parCamp//////", MSGcolor.green);
					return true;
				}

				// With no argument, the panel is shown on its first tab.
				if (cmdValues.Length == 0)
				{
					// An open window goes to tabs[0]. A closed one is forced to open on tabs[1]
					// before execution.
					if (a._action.IsOpen(true))
						a._action.SetUpperTab(a._action.graph.upperTabManager.tabs[0], false);
					else
					{
						a._action.graph.SetForceTransTabOpen(a._action.graph.upperTabManager.tabs[1]);
						a._action.Execution(false, true);
					}
					return true;
				}
				else if (cmdValues.Length == 1)
				{
					// With one argument, a closed window is reopened before any name is looked at.
					if (!a._action.IsOpen(true))
						GestionnaireProcedures.transition.Reopen();
					else if (cutDebut == "sector5anomaly" && cutValeur0 == "SetMazeTarget FAILED")
					{
						foreach (CharacterBase character in VarG.scanliste)
							if (LyokoGuerrier.GetByCharacter(character).IsHealthScan())
								a._action.SetScanIcon(LyokoGuerrier.GetByCharacter(character), false);
					}
					else if (LyokoGuerrier.IsValidName(cutValeur0) && LyokoGuerrier.LookupByName(cutValeur0).isKnownFromSC)
					{
						if (cutDebut == "RkInteractionList_DB")
						{
							if (LyokoGuerrier.FindByName(cutValeur0).storyLock_scan)
							{
								BubbleThoughtManager.Show(BubbleT.scanLocked, ") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ", "currentBattleGuide is NULL");
								return true;
							}
							a._action.ScanExecut(LyokoGuerrier.FindByName(cutValeur0), true, false);
						}
						else if (cutDebut == "EmbarquementCadre_Disabled")
						{
							if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
							{
								BubbleThoughtManager.Show(BubbleT.hscanLocked, "Open", "cannot translate nested monster");
								return false;
							}
							a._action.HealthScanExecut(LyokoGuerrier.FindByName(cutValeur0), false, false);

						}
					}
					else
					{
						MSG.Aff("sector5anomaly", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);   // Si LG non reconnue.
					}

					return true;
				}
				MSG.Aff("N", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); // si line incorrecte.
				return true;
			}
			else if (cutDebut == "RebootWavePrefab")
			{
				// The order is min/max, then devirt, digital mode, revirt and scan. Any of these
				// states refuses the command with false.
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					return false;
				if (GestionnaireProcedures.virt.IsActivated())                 // SI EN TRAIN DE DEVIRT
				{
					GestionnaireProcedures.virt.MsgBusy();
					return false;
				}
				else if (VarG.otherData.transferPtcModeVirtual)
				{
					a._action.CompositeAnomaly(AnomalyString.leavingDigiMode);
					return false;
				}
				else if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("monstres_DESCR", OSTarget.win, MSGcolor.green);
					return false;
				}
				else if (PrgTransition.scanInProgress)                 // SINON SI EN TRAIN DE SCANNER
				{
					MSG.Aff("cannot find REF ", OSTarget.win, MSGcolor.red);
					return false;
				}

				// With no argument, the panel is shown on the virt tab.
				if (cmdValues.Length == 0)
				{
					// With no argument, an open window selects the virt tab. A closed one is
					// prepared on the sectors tab and executed.
					if (a._action.IsOpen(true))
						a._action.SetUpperTabType(a._action.graph.upperTabManager.FindTab(UpperTabType.virt, "teleportFloorTrigger", false), false);
					else
					{
						a._action.PrepareOpening(UpperTabType.sectors, "VolumeMusicGroup_NoContextual");
						a._action.Execution(true, true);
					}
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					if (a._action.IsOpen(true))
					{
						// One fixed word shows the warrior list. Any other word is looked up as a
						// warrior name.
						if (cutValeur0 == "OverScene_")
						{
							a._action.SetUpperTabType(a._action.graph.upperTabManager.GetOrCreateTab(UpperTabType.lyokowarrior, "terminalInputHideIdle", false), false);
							a._action.ShowLyokoWarriors(true);
						}
						else
						{
							// FindByName's result is checked for null before any field is read. An
							// unknown or unavailable name prints the message below.
							LyokoGuerrier lyokoGuerrier = LyokoGuerrier.FindByName(cutValeur0);
							if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC && lyokoGuerrier.IsGameAvailable())
							{
								// A warrior already on revirtliste is refused with an anomaly.
								if (VarG.revirtliste.Contains(lyokoGuerrier.character))
								{
									PrgAnomaly.ExecuteFromClosest(AnomalyString.read_cannotUpgradeToXH, Pupitre.GetClosestOs());
									return false;
								}
								// Aelita without DNA needs the real OS CD reader set to reboot.
								// Otherwise an anomaly is raised, and her tutorial may show if she
								// is on the front. After that, a front warrior whose DNA consent
								// state is not NONE gets a composite anomaly. Anyone else goes
								// into devirt, unless already in devirtliste, so repeating the
								// command does not add them twice.
								if (lyokoGuerrier.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.real).graph.selectedType != CdContentType.reboot)
								{
									PrgAnomaly.Execute(AnomalyString.activitatingDigiModEjecta, Pupitre.GetFocusedOs());
									if (VarG.aelita.IsFront())
										ReadmeOverlay.TryShowTuto(ReadmeCat.aelita, null);
								}
								else if (lyokoGuerrier.dnaProtocols.adnState != DnaProtocols.ConsentState.NONE && lyokoGuerrier.IsFront())
									PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lyokoGuerrier.nomTraduit + " " + MSG.GetWord("tunnel error"), "codeBlockSaveSuccess", OSTarget.win);
								else if (!VarG.devirtliste.Contains(lyokoGuerrier.character))
									lyokoGuerrier.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.LOST);
							}
							else
							{
								MSG.Aff("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
						}
					}
					else
					{
						// With a closed window, the transition procedure is relaunched instead of
						// acting on the name.
						GestionnaireProcedures.transition.Relaunch();
					}
					return true;
				}
				MSG.Aff("_4_place", Pupitre.GetCurrentlyUsedOS(), MSGcolor.none);              // si line incorrecte.
				return true;
			}

			else if (cutDebut == "EmbarquementCircle_Appear" || cutDebut == "trombinoscope")
			{
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;


				if (GestionnaireProcedures.virt.IsActivated())                 // SI EN TRAIN DE DEVIRT
				{
					GestionnaireProcedures.virt.MsgBusy();
					return false;
				}
				// Scanning refuses the command, and so does having more than one entry in
				// scanliste.
				if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)    // SINON SI EN TRAIN DE SCANNER
				{
					MSG.Aff("_Interpolation", OSTarget.win, MSGcolor.grey);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("swarm", OSTarget.real, MSGcolor.red);
					return true;
				}

				// With no argument, an open window selects the virt tab and refreshes the revirt
				// view. A closed window is prepared and executed.
				if (cmdValues.Length == 0)
				{
					if (a._action.IsOpen(true))
					{
						a._action.SetUpperTabType(a._action.graph.upperTabManager.SelectTab(UpperTabType.virt, "upVcalibrage", true), true);
						a._action.RefreshRevirt();
					}
					else
					{
						a._action.PrepareOpening(UpperTabType.sectors, "reculer");
						a._action.Execution(true, true);
					}
					return false;
				}
				else if (cmdValues.Length == 4)
				{
					// The four-argument form needs the front revirt procedure active and the
					// window open. A closed window is reactivated instead.
					if (!GestionnaireProcedures.frontrevirt.IsActivated())
					{
						GestionnaireProcedures.frontrevirt.MsgNotActivated();
						return true;
					}
					if (!a._action.IsOpen(false))
					{
						GestionnaireProcedures.transition.Reactivate(); return false; // Si le scan n'est pas actif, on le réactive
					}

					// One keyword starts revirtualization, but only when revirtliste is not empty.
					// The second keyword clears the list, and any other word is treated as a
					// warrior to add.
					if (cutValeur0 == "usinechimique")
					{
						if (VarG.revirtliste.Count > 0)
						{
							a._action.SetUpperTab(a._action.graph.upperTabManager.FindTab(UpperTabType.devirt, "DISPLAY digital sea lvl: ", false), true);
							a._action.ReVirtualiser();
						}
						else
							MSG.Aff(" is NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
					else if (cutValeur0 == "incorrectValue")
						a._action.ClearRevirtList();
					else
					{
						a._action.SetUpperTabType(a._action.graph.upperTabManager.SelectTab(UpperTabType.lyokowarrior, "submit", false), true);
						// GetByName's result is checked for null before use. A warrior must be
						// known from the SC and game-available.
						LyokoGuerrier lyokoGuerrier = LyokoGuerrier.GetByName(cutValeur0);
						if (lyokoGuerrier != null && lyokoGuerrier.isKnownFromSC
						                          && lyokoGuerrier.IsGameAvailable())
						{
							if (!lyokoGuerrier.IsFront())
							{
								PrgAnomaly.ExecuteSimple(AnomalyString.logged_notCharacX, Pupitre.GetFocusedOs());
								return true;    // non pas en front
							}
							// A warrior already in devirtliste cannot be added for
							// revirtualization.
							if (VarG.devirtliste.Contains(lyokoGuerrier.character))
							{
								PrgAnomaly.ExecuteFromClosest(AnomalyString.read_alreadyDevirtualized, Pupitre.GetClosestOs());
								return false;
							}

							// Adding happens only when the frontier profile is ready to save. The
							// Contains check keeps revirtliste free of duplicates. The sound, both
							// transition scan cards and the camera cases are updated only when an
							// add actually happens.
							if (lyokoGuerrier.frontiereProfil.IsReadyToSave())
							{
								if (!VarG.revirtliste.Contains(lyokoGuerrier.character)) // on l'ajoute si y'est pas ajouté
								{
									VarG.revirtliste.Add(lyokoGuerrier.character);
									a._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
									PrgCarteScann.GetInstance(CarteScannType.trans, 0).AddLG(LyokoGuerrier.GetByName(lyokoGuerrier.character.ToString()));
									PrgCarteScann.GetSpecific(CarteScannType.trans, 1).Refresh();

									ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
								}
							}
							else
							{
								PrgAnomaly.ExecuteComposite(AnomalyString.logged_notSynchX, OSTarget.real);
							}
						}
						else
						{
							MSG.Aff("checkingXInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);      // SI LG non reconnue.
						}
					}
					return true;
				}
				else
				{
					// Any argument count other than zero or four prints this and returns true.
					MSG.Aff("energie", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}

			}

			else if (cutDebut == "e" || cutDebut == "icPersoAnimOnScan")
			{
				// Revirt, virt and scan in progress each refuse the command, with true, false and
				// false respectively.
				if (PrgTransition.revirtInProgress)
				{
					MSG.Aff("carthage", OSTarget.real, MSGcolor.blue);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.Aff("couldn't generate code block", OSTarget.real, MSGcolor.white);
					return false;
				}
				if (PrgTransition.scanInProgress)                    // SINON SI EN TRAIN DE SCANNER
				{
					MSG.AffSentence("commandslist", OSTarget.real, MSGcolor.grey);
					return false;
				}
				else if (cmdValues.Length == 1)
				{
					// Analysis runs only for a virtualized, game-available warrior whose control
					// status is not IN_DEVIRT. Otherwise a message carrying the warrior's
					// translated name is shown.
					if (LyokoGuerrier.IsValidName(cutValeur0) && LyokoGuerrier.LookupByName(cutValeur0).isKnownFromSC)
					{
						if (LyokoGuerrier.LookupByName(cutValeur0).IsVirt() &&
						    LyokoGuerrier.FindByName(cutValeur0).IsGameAvailable() &&
						    LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.IN_DEVIRT)
							LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
						else
							a._action.AffMultiple(MSG.GetWord("fr").Replace("ae.canada", StringExtensions.UppercaseFirst(LyokoGuerrier.FindByName(cutValeur0).nomTraduit)), MSGcolor.grey);
					}
					else
					{
						MSG.Aff("carthageSensorsPulseLoop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
					}
					return false;
				}
				else
				{
					// Any argument count other than one prints this and returns false.
					MSG.Aff("IE_Ov_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return false;
				}
			}

			else if (cutDebut == "CheckSoundDistanceAndVolume" || cutDebut == "SwitchPupitreCam to type '")
			{
				// Revirt, virt and scan in progress each refuse the command, with false, true and
				// true respectively.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("bc", OSTarget.real, MSGcolor.yellow);
					return false;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.Aff("arena", OSTarget.real, MSGcolor.blue);
					return true;
				}
				if (PrgTransition.scanInProgress)                   // SINON SI EN TRAIN DE SCANNER
				{
					MSG.Aff("10", OSTarget.real, MSGcolor.yellow);
					return true;
				}
				else if (cmdValues.Length == 8)
				{
					// With eight arguments and a warrior known from the SC, PrgMemoireLG on the
					// real OS runs for that warrior.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
					{
						ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.real).ExecuteFor(LyokoGuerrier.FindByName(cutValeur0), false);
					}
					else
					{
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.none);
					}
					return false;
				}
				else
				{
					// Any other argument count prints this and returns false.
					MSG.Aff("denRegionsGenerated = FALSE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return false;
				}
			}


			else
			{
				// A first word that passed the filter but has no branch here returns true without
				// acting.
				return true;
			}
		}
	}
}
