/*
 * Static controller for the diffvirt procedure on the SC OS, which sends the characters in the
 * diffvirt scan cards to the territory and spot of a stored reference virtualisation. Call opens
 * the procedure and its tab in the transition program, while AddLG and SetTimer fill the cards and
 * set a 10 to 180 second countdown that OnCmd_Exe launches. When the countdown ends,
 * OnCountdownComplete starts T_diffVirtConfirm, and UpdateTimersFast then scans cards 0 to 2 one
 * per tick, waits for every open card to finish, and applies or fails the transfer. All state is
 * static and shared, so Initialisation must run first and UpdateTimersFast must be called
 * regularly.
 */
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public class DiffVirtManager
	{
		/// <summary>
		/// Started by OnCountdownComplete; each time it reaches its increment, UpdateTimersFast
		/// starts the scan on one more card.
		/// </summary>
		public static MainTimer T_diffVirtConfirm = new MainTimer(1f);

		/// <summary>
		/// Created in Initialisation with OnCountdownComplete as its end callback; it is null until
		/// then, which is the only case Raz checks.
		/// </summary>
		public static CountdownUnit countdownUnit;

		public static IFSCL.Programs.Countdown graph;

		/// <summary>
		/// Set once a card has started scanning and cleared when all open cards report scanEnded,
		/// or by Raz.
		/// </summary>
		public static bool waitEndScanToVirt;

		/// <summary>
		/// Set after the transfer is applied and held until every diffvirt card is Closed, so
		/// IsRunning stays true while windows close.
		/// </summary>
		public static bool waitAllCardsClosed;

		/// <summary>
		/// Index into PrgCarteScann.listeDiffvirt of the next card to scan; reset to 0 when the
		/// countdown ends and never advanced past 2.
		/// </summary>
		private static int lastScanIndex;

		/// <summary>
		/// If the procedure is already active, only the diffvirt tab is selected; otherwise a Lyoko
		/// connection is required before it can start.
		/// </summary>
		public static void Call()
		{
			if (GestionnaireProcedures.diffvirt.IsActivated()) {
				ProgramsF.GetA_SC<PrgTransition>().SetUpperTabType(ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetTabByType(UpperTabType.diffvirt, "", false), false);
				return;
			}

			if ((ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).GetStatus() == ConnexionStatus.CONNECTED)) {
				// Clears leftover timers and flags before the checks, since the procedure is not
				// active at this point.
				Raz();
				if ((GestionnaireProcedures.virt.IsActivated() && !PrgTransition.virtInProgress)) {
					MSG.AffMultiple((VarG.twoPointsIndispo + MSG.GetWord("virt") + " " + MSG.GetWord("procedure") + " " + MSG.GetWord("init")), OSTarget.SC, MSGcolor.blue);
					return;
				}

				if (PrgTransition.revirtInProgress) {
					MSG.AffMultiple((VarG.twoPointsIndispo + MSG.GetWord("revirt") + " " + MSG.GetWord("procedure") + " " + MSG.GetWord("init")), OSTarget.SC, MSGcolor.blue);
					return;
				}

				GestionnaireProcedures.diffvirt.Initialiser(OSTarget.SC);
				// An open transition window only needs its tab switched; a closed one is told
				// which tab to show on opening and then executed.
				if (ProgramsF.GetA_SC<PrgTransition>().IsOpen()) {
					ProgramsF.GetA_SC<PrgTransition>().SetUpperTabType(ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetTabByType(UpperTabType.diffvirt, "", false), false);
					return;
				}

				ProgramsF.GetA_SC<PrgTransition>().SetForceTransTab_OnOpening(UpperTabType.diffvirt, "");
				ProgramsF.GetA_SC<PrgTransition>().Execution(false, false);
				return;
			}

			MSG.AffMultiple((VarG.twoPointsIndispo + MSG.GetWord("connexionLyoko") + " " + MSG.GetWord("deactivated")), OSTarget.SC, MSGcolor.blue);
		}

		/// <summary>
		/// Setting a duration also activates the procedure if the transition window already shows
		/// the diffvirt tab; a running procedure ignores the call without a message.
		/// </summary>
		public static void SetTimer(int sec)
		{
			if ((GestionnaireProcedures.diffvirt.IsActivated() || (ProgramsF.GetA_SC<PrgTransition>().IsOpen() && (ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelectedTabType() == UpperTabType.diffvirt)))) {
				if (!GestionnaireProcedures.diffvirt.IsActivated())
				{
					GestionnaireProcedures.diffvirt.Initialiser(OSTarget.SC);
				}

				if ((!IsRunning())) {
					// Bounds are inclusive: 10 and 180 are accepted, while 9 or 181 only print the
					// range message.
					if (((sec >= 10) && (sec <= 180))) {
						graph.Setup(ProgramsF.GetA_SC<PrgTransition>());
						countdownUnit.SetTimer(sec, false, true);
						if ((sec != 0)) {
							ProgramsF.GetA_SC<PrgTransition>().PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
						}
					}
					else {
						MSG.AffMultiple(((MSG.GetWord("countdownDiffVirtImpo") + " 10 & 180 ") + MSG.GetWord("secondes")), OSTarget.SC, MSGcolor.blue);
					}
				}
			}
			else {
				GestionnaireProcedures.diffvirt.Msg_pas_init();
			}
		}

		/// <summary>
		/// True during every phase, from countdown through confirm ticks and scan waiting to card
		/// closing, so callers treat any phase as busy.
		/// </summary>
		public static bool IsRunning()
		{
			return (((countdownUnit.IsRunning() || T_diffVirtConfirm.IsRunning()) || waitAllCardsClosed) || waitEndScanToVirt);
		}

		/// <summary>
		/// Launches the countdown after refusing in this order: Carthage data flux busy or a user
		/// in the Carthage interface, already running, transfer protocol in virtual mode, duration
		/// out of range.
		/// </summary>
		public static void OnCmd_Exe()
		{
			if (GestionnaireProcedures.diffvirt.IsActivated()) {
				if ((ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).T_Intervale.IsRunning() || (TerritoireCarthage.carthageInterfaceUser != null))) {
					ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CompositeAnomaly(((MSG.GetWord("Mmater") + VarG.twoPoints) + MSG.GetWord("indispo")), MSG.GetAnomaly("impoInterfaceUtilisation"));
				}
				else {
					if (IsRunning()) {
						GestionnaireProcedures.diffvirt.Msg_deja_init();
					}
					else {
						if (VarG.otherData.transferPtcModeVirtual) {
							ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CompositeAnomaly(AnomalyString.transferPtcMustBeTerrestrial);
						}
						else {
							// The duration is read back as minutes in x and seconds in y, e.g.
							// x=2, y=30 gives 150 and launches, while x=3, y=1 gives 181 and is
							// refused.
							if (((graph.unit.timer.y + (graph.unit.timer.x * 60f)) >= 10f) && ((graph.unit.timer.y + (graph.unit.timer.x * 60f)) <= 180f)) {
								countdownUnit.Launch();
							}
							else {
								MSG.AffMultiple(((MSG.GetWord("countdownDiffVirtImpo") + " 10 & 180 ") + MSG.GetWord("secondes")), OSTarget.SC, MSGcolor.blue);
							}
						}
					}
				}
			}
			else {
				GestionnaireProcedures.diffvirt.Msg_pas_init();
			}
		}

		public static void OnCmd_Stop()
		{
			Raz();
		}

		/// <summary>
		/// Stops the timers and clears waitEndScanToVirt, but leaves waitAllCardsClosed and
		/// lastScanIndex as they are. The full teardown runs only when the procedure is active: it
		/// closes cards 0 to 2, ends the procedure, empties the scanners and resets transfers.
		/// </summary>
		public static void Raz()
		{
			if ((countdownUnit != null)) {
				countdownUnit.Stop();
				T_diffVirtConfirm.Stop();
			}

			waitEndScanToVirt = false;
			if (GestionnaireProcedures.diffvirt.IsActivated()) {
				UnityEngine.Debug.Log("CLOSE ALL DIFFVIRT SCANCARDS WINDOWS");
				PrgCarteScann.GetSpecific(CarteScannType.diffvirt, 0).CloseWin(false);
				PrgCarteScann.GetSpecific(CarteScannType.diffvirt, 1).CloseWin(false);
				PrgCarteScann.GetSpecific(CarteScannType.diffvirt, 2).CloseWin(false);
				GestionnaireProcedures.diffvirt.Terminer(true);
				IFSCL.Scanner.OnVirt_ViderEnScan();
				RAZ.Transferts();
				if (ProgramsF.GetA_SC<PrgTransition>().autoCloseVirtDevirt)
				{
					ProgramsF.GetA_SC<PrgTransition>().CloseWin(false);
				}
			}
		}

		/// <summary>
		/// Reports the interruption as an anomaly before resetting, so the user sees why the cards
		/// closed.
		/// </summary>
		public static void AnnulationError()
		{
			PrgAnomaly.ExecuteDetailled(OSTarget.SC, "diffVirtInterrupted", ProgramsF.GetA_SC<PrgTransition>());
			Raz();
		}

		/// <summary>
		/// Only the countdown phase is cancelled; a change after the countdown has ended leaves the
		/// scan phase untouched.
		/// </summary>
		public static void OnScanographe_BranchingChange()
		{
			if ((countdownUnit.IsRunning() == true)) {
				AnnulationError();
			}
		}

		/// <summary>
		/// Runs four phases in order: confirm ticks, countdown guards, scan completion, card
		/// closing.
		/// </summary>
		public static void UpdateTimersFast()
		{
			// Scans are staggered: the first tick scans card 0, the second card 1, and the third
			// card 2, after which the timer stops. A card is skipped if it is closed or is a trans
			// card.
			if ((T_diffVirtConfirm.IncrementReach() == true)) {
				// A character entering devirt before the scans aborts the whole procedure.
				if ((LyokoGuerrierUtils.IsThereInDevirt() == false)) {
					if ((LyokoGuide.diffVirtInfo_lastVirt.Count >= 1)) {
						PrgCarteScann carteScann = PrgCarteScann.listeDiffvirt[lastScanIndex];
						if (((carteScann.carteType != CarteScannType.trans) && (carteScann.IsOpen() == true))) {
							carteScann.LGselect.DoScanner(false);
							carteScann.Scanner(carteScann.LGselect);
							waitEndScanToVirt = true;
						}

						if ((lastScanIndex == 2)) {
							T_diffVirtConfirm.Stop();
							return;
						}

						lastScanIndex++;
					}
					else {
						// Without a stored reference there is nothing to copy, so the procedure is
						// reset.
						MSG.AffMultiple(((VarG.twoPointsIndispo + MSG.GetSentence("diffVirtNoRef"))), OSTarget.SC, MSGcolor.grey);
						Raz();
					}
				}
				else {
					UnityEngine.Debug.Log("DIFFVIRT ANNULATION - devirt inattendue");
					AnnulationError();
				}
			}

			// During the countdown, any devirt or a switch of the transfer protocol to virtual
			// mode cancels the procedure.
			if ((countdownUnit.IsRunning() == true)) {
				if ((LyokoGuerrierUtils.IsThereInDevirt() == true)) {
					UnityEngine.Debug.Log("DIFFVIRT ANNULATION - devirt inattendue");
					AnnulationError();
				}

				if ((VarG.otherData.transferPtcModeVirtual == true)) {
					UnityEngine.Debug.Log("DIFFVIRT ANNULATION - protocolsChanged");
					AnnulationError();
					return;
				}
			}

			if ((waitEndScanToVirt == true)) {
				int allProgWindows = 0;
				int progFinished = 0;
				// Counts only open cards, so with no open card both counts are 0 and the transfer
				// is applied at once.
				foreach (PrgCarteScann prg in PrgCarteScann.listeDiffvirt) {
					if ((prg.IsOpen() == true)) {
						allProgWindows = (allProgWindows + 1);
						if ((prg.scanEnded == true)) {
							progFinished = (progFinished + 1);
						}
					}
				}

				if ((progFinished == allProgWindows)) {
					T_diffVirtConfirm.Stop();
					waitEndScanToVirt = false;
					// The newest entry of diffVirtInfo_lastVirt is the reference; an empty list or
					// a null newest entry fails the transfer.
					if (((LyokoGuide.diffVirtInfo_lastVirt.Count > 0) && (LyokoGuide.diffVirtInfo_lastVirt[(LyokoGuide.diffVirtInfo_lastVirt.Count - 1)] != null))) {
						ApplyDiffVirt(LyokoGuide.diffVirtInfo_lastVirt[(LyokoGuide.diffVirtInfo_lastVirt.Count - 1)]);
						ProgramsF.GetA_SC<PrgTransition>().graph.stayContent.UpdateScanographesGauges();
					}
					else {
						FailTheDiff();
					}

					// Set before Raz closes the cards, so the procedure still counts as running
					// until the windows have finished closing.
					waitAllCardsClosed = true;
					Raz();
				}
			}

			if ((waitAllCardsClosed == true)) {
				bool allClosed = true;
				foreach (PrgCarteScann prg in PrgCarteScann.listeDiffvirt) {
					if ((prg.etat != OpenCloseStatus.Closed)) {
						allClosed = false;
						break;
					}
				}

				// The flag stays set while any card is in a state other than Closed.
				waitAllCardsClosed = (allClosed == false);
			}
		}

		/// <summary>
		/// Loads one character into a free diffvirt card. The checks run in order and only the
		/// first failing one is reported: unknown, in front, transferring, waiting to transfer,
		/// scanning, virtualised, inside a scanner, too tired to revirt, not at the scanners.
		/// </summary>
		public static void AddLG(LyokoGuerrier LG)
		{
			if ((LG != null)) {
				UnityEngine.Debug.Log(("Diffvirt AddLG " + LG.nomTraduit));
			}

			if (IsRunning()) {
				GestionnaireProcedures.diffvirt.Msg_deja_init();
			}
			else {
				if ((GestionnaireProcedures.diffvirt.IsActivated() || (ProgramsF.GetA_SC<PrgTransition>().IsOpen() && (ProgramsF.GetA_SC<PrgTransition>().graph.upperTabManager.GetSelectedTabType() == UpperTabType.diffvirt)))) {
					if (!GestionnaireProcedures.diffvirt.IsActivated())
					{
						GestionnaireProcedures.diffvirt.Initialiser(OSTarget.SC);
					}

					// A reference virtualisation must exist before any character can be added.
					if ((LyokoGuide.diffVirtInfo_lastVirt.Count < 1)) {
						UnityEngine.Debug.Log(("LyokoGuide.diffVirtInfo_lastVirt.Count " + LyokoGuide.diffVirtInfo_lastVirt.Count));
						MSG.AffMultiple(((VarG.twoPointsIndispo + MSG.GetSentence("diffVirtNoRef"))), OSTarget.SC, MSGcolor.grey);
					}
					else {
						if ((LG.IsGameAvailable() == false)) {
							PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetSentence("unknownIdentifier")), OSTarget.SC);
						}
						else {
							if ((LG.IsFront() == true)) {
								PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("infront")), OSTarget.SC);
							}
							else {
								if ((LG.IsTransf() == true)) {
									PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("transferV")), OSTarget.SC);
								}
								else {
									if ((LG.IsWanabeTransf() == true)) {
										PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("wanabeTransf")), OSTarget.SC);
									}
									else {
										if ((LG.IsScan() == true)) {
											PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("scanV")), OSTarget.SC);
										}
										else {
											if ((LG.IsVirt() == true)) {
												PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("virtV")), OSTarget.SC);
											}
											else {
												if ((LG.IsInScanner() == true)) {
													PrgAnomaly.ExecuteComposite(LG.nomTraduit, (VarG.twoPointsIndispo + MSG.GetWord("insideScanner")), OSTarget.SC);
												}
												else {
													if ((LG.CanVirt_ConsideringFatigue() == false)) {
														PrgAnomaly.ExecuteDetailled(OSTarget.SC, (LG.nomTraduit + (VarG.twoPoints + MSG.GetWord("cannotRevirtYet"))), ProgramsF.GetA_SC<PrgTransition>(), true);
													}
													else {
														if ((LG.GetLocation() != LocationProperty.scanners)) {
															PrgAnomaly.ExecuteDetailled(OSTarget.SC, (LG.nomTraduit + (VarG.twoPoints + MSG.GetWord("isIndispoFactoryScanners"))), ProgramsF.GetA_SC<PrgTransition>(), true);
														}
														else {
															// An unconscious character only triggers a thought
															// bubble and is not loaded.
															if ((LG.IsUnconscious() == true)) {
																BubbleThoughtManager.Call(BubbleT.lostCarriableObject, "", "");
															}
															else {
																if ((Scanner.GetScanographeAndCheck(LG.character, true) == true)) {
																	// The character goes into the first closed card that
																	// is not a trans card; the break keeps one character
																	// to one card.
																	foreach (PrgCarteScann prg in PrgCarteScann.listeDiffvirt) {
																		if (((prg.carteType != CarteScannType.trans) && (prg.IsOpen() == false))) {
																			prg.LGselect = LG;
																			prg.Execution(true, false);
																			if ((prg.IsOpen() == false)) {
																				UnityEngine.Debug.LogWarning(("window " + (prg.GetFenetre_OriginalName() + " didn't open as it should have")));
																			}

																			PrgTelephone.OnTransferEvent(LG);
																			prg.ChargeVirt(LG);
																			// Listed as waiting to transfer, which makes the
																			// IsWanabeTransf check refuse the same character
																			// next time.
																			VarG.wanabeTransfListe.Add(LG.character);
																			if ((LG.realGuide == false)) {
																				break;
																			}

																			LG.realGuide.GetIn_scanographe(false);
																			break;
																		}
																	}

																	ProgramsF.GetA_SC<PrgTransition>().graph.stayContent.UpdateScanographesGauges();
																}
																else {
																	UnityEngine.Debug.Log("no GetScanographeAndCheck");
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else {
					GestionnaireProcedures.diffvirt.Msg_pas_init();
				}
			}
		}

		/// <summary>
		/// Called by countdownUnit at the end of the countdown. It resets the card index, ends the
		/// graph's display, notifies the scanner of each listed transfer from last to first, then
		/// starts the confirm ticks.
		/// </summary>
		public static void OnCountdownComplete()
		{
			lastScanIndex = 0;
			graph.unit.EndAll(true, true);
			MSG.Aff("upVcalibrage", OSTarget.SC, MSGcolor.blue);
			BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.diffVirtEnd, OSTarget.SC);
			for (int i = (VarG.transfertliste.Count - 1); (i >= 0); i--) {
				CharacterBase guerrierScan = VarG.transfertliste[i];
				if ((IFSCL.Scanner.GetScannerByName(guerrierScan) != null)) {
					IFSCL.Scanner.GetScannerByName(guerrierScan).OnDiffvirtTimerEnded();
				}
			}

			T_diffVirtConfirm.Start();
		}

		/// <summary>
		/// For each character in the scan list, last to first, copies the reference into the shared
		/// virt data. If the reference character can be a target, a guide is created at the
		/// reference coordinates, or at the Carthage arena for Carthage. Otherwise the character is
		/// virtualised at random in the reference territory, or on a random surface territory when
		/// the reference is in Carthage.
		/// </summary>
		internal static void ApplyDiffVirt(LyokoGuide saveDiffVirtInfo)
		{
			bool cSurface = false;
			for (int i = (VarG.scanliste.Count - 1); (i >= 0); i--) {
				UnityEngine.Debug.Log((("scanList= (" + i) + ")"));
				UnityEngine.Debug.Log((("scanList[index] content: " + VarG.scanliste[i]) + ""));
				CharacterBase sCharacter = VarG.scanliste[i];
				IFSCL.Scanner playerScanner = IFSCL.Scanner.GetScannerByName(sCharacter);
				GameScene.gVirtData.SetAll_FromLG(saveDiffVirtInfo);
				if (LyokoGuerrier.GetByName(saveDiffVirtInfo.nom).CanBeDiffVirtTarget()) {
					if ((saveDiffVirtInfo.GetTerritoire() == VarG.carthage)) {
						LyokoGuide.Create(sCharacter.ToString(), CRDManager.C("carthage", "arena", false), 0, true, false, false);
					}
					else {
						LyokoGuide.Create(sCharacter.ToString(), CRDManager.C(saveDiffVirtInfo, false), 0, true, false, false);
					}

					EndGameStats.localStats.nbVirt = (EndGameStats.localStats.nbVirt + 1);
				}
				else {
					if ((saveDiffVirtInfo.GetTerritoire() == VarG.carthage)) {
						// With no surface sector the Carthage fallback has nowhere to go, so the
						// transfer fails. cSurface is not reset inside the loop, so later
						// characters are also emptied with the failed action.
						if ((VarG.scLyoko.GetExistingSurfaceSector(false).Count == 0)) {
							FailTheDiff();
							cSurface = true;
						}
						else {
							ProgramsF.GetA_SC<PrgTransition>().RandomVirt(Territoire.GetRandomTerritoire(true, IFSCL.VirtualWorld.TerritoireType.surface), sCharacter.ToString(), true);
						}
					}
					else {
						ProgramsF.GetA_SC<PrgTransition>().RandomVirt(saveDiffVirtInfo.GetTerritoire(), sCharacter.ToString(), true);
					}
				}

				if (cSurface) {
					playerScanner.Vider(RealWorld.ScannerEnergyAction.diffvirt_or_virt_failed, false);
				}
				else {
					playerScanner.Vider(RealWorld.ScannerEnergyAction.diffvirt, false);
				}
			}
		}

		/// <summary>
		/// Raises the diffvirt anomaly and puts every character in the scan list into devirt marked
		/// DIFFVIRTFAILED.
		/// </summary>
		private static void FailTheDiff()
		{
			PrgAnomaly.ExecuteComposite("diffvirt", OSTarget.SC);
			for (int i = 0; (i < VarG.scanliste.Count); i++) {
				LyokoGuerrier.GetByCharacter(VarG.scanliste[i]).SetInDevirt(true, DevirtOriginType.DIFFVIRTFAILED, DevirtForceType.NONE);
			}
		}

		/// <summary>
		/// Must run before any other member: it binds the countdown graph from the loaded
		/// transition prefab and wires OnCountdownComplete as the countdown callback.
		/// </summary>
		public static void Initialisation(FTransitionPrefab loadedGraph)
		{
			graph = loadedGraph.CRB;
			countdownUnit = CountdownUnit.CreateNew("diffvirt", graph, new System.Action(OnCountdownComplete));
		}
	}
}
