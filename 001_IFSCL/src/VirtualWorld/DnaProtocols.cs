/*
 * Tracks one character's DNA affliction and the timed repair, exchange and fusion processes acting
 * on it, advancing them on each UpdateProtocols call by Time.deltaTime. Each instance belongs to
 * one CharacterBase and can be linked to a partner instance through counterpart; paired operations
 * set flags on both sides, and EndClean and EndCleanCounterpart clear them afterwards. State
 * changes normally go through SetSoloState, which refuses the paired modes and raises the shared
 * oneWith_DnaProblem flag when an affliction is set, while CheckNoMoreDnaProblem recomputes that
 * flag across all warriors. Exchange and mix or confusion repair only start once another warrior
 * in the same tower is also ready.
 */
using UnityEngine;
using System.Collections.Generic;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{


	public class DnaProtocols
	{
		/// <summary>
		/// Shared by every instance: raised whenever an affliction is set, and lowered only by
		/// CheckNoMoreDnaProblem after scanning all warriors.
		/// </summary>
		public static bool oneWith_DnaProblem = false;
		
		public DnaModes adnState;
		public bool affichageADN = false;
		public bool analyzed = false;

		public CharacterBase character;
		public DnaProtocols counterpart;
		public bool destabilizedHealth = false;

		/// <summary>
		/// Grows by 2.5 per second in UpdateProtocols, so an exchange finishes after about 40
		/// seconds.
		/// </summary>
		public float exchangeQuantity = 0; //0 -> 100
		public bool exchangeReady = false;

		/// <summary>
		/// State held before the exchange; the partner's EndExchange takes it over, and
		/// CancelOperations restores it.
		/// </summary>
		public DnaModes exchangeSavedType;
		public float fusionQuantity = 0;

		public bool isRepairing = false;

		/// <summary>
		/// Counts UpdateProtocols calls; blips play only once it passes 20, so at most once every
		/// 21 calls.
		/// </summary>
		int nextSound = 0;
		public float repairQuantity = 0;
		public bool repairReady = false;

		/// <summary>
		/// Set back to 100 by StartHealthDestabilization and lowered by RemoveHealthStab.
		/// </summary>
		public int stabilizedHealthQuantity = 100;


		

		public DnaProtocols (CharacterBase _character)
		{
			character = _character;
		}




		public void UpdateProtocols ()
		{
			// Incremented on every call, whatever the state, so the blip throttle keeps counting
			// between operations.
			nextSound++;
			if (GetState () == DnaModes.exchange) {
				// The blip plays only while this character is selected in the transition program
				// and that program shows a DNA mode.
				if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character && ProgramsF.GetA_SC<PrgTransition>().DnaMode != DnaModes.nothing && nextSound > 20) {
					ProgramsF.GetA_SC<PrgTransition>().PlayOneShot (BanqueSonore.instance.data.dnaExchangeBlip);
					nextSound = 0;
				}
				// At 60 frames per second each frame adds about 0.042, reaching 100 after 40
				// seconds; the value is clamped to 100 before EndExchange swaps the states.
				exchangeQuantity += Time.deltaTime * 2.5f;
				if (exchangeQuantity >= 100) {
					exchangeQuantity = 100;
					EndExchange ();
				}
			}



			if (isRepairing) {
				if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character && ProgramsF.GetA_SC<PrgTransition>().IsDnaCurrentlyDisplayed && nextSound > 20) {
					ProgramsF.GetA_SC<PrgTransition>().PlayOneShot (BanqueSonore.instance.data.dnaCorrectionBlip);
					nextSound = 0;
				}

				// when we are repairing, there can be things that go wrong, let se see all that :
				repairQuantity += Time.deltaTime * 2f;
				if (repairQuantity >= 100) {
					repairQuantity = 100;
					DnaEC_FinishRepair ();
				} else {
					// While the repair runs, the tower the warrior's guide can access is checked
					// every update; if it becomes activated by the neutral side or by XANA, the
					// repair is cancelled.
					Tour towerWeAreIn = Tour.GetByUnivID (LyokoGuerrier.GetByCharacter (character).GetGuide (true).univID_accessibleTower);
					if (towerWeAreIn.IsActivatedBy (Camp.NEUTRE) || towerWeAreIn.IsActivatedBy (Camp.XANA)) {
						CancelOperations ();
					}
				}
			}

			if (GetState () == DnaModes.fusion) {
				// At 0.5 per second, fusion goes from 0 to 100 in 200 seconds and then
				// devirtualizes the warrior. GetState is read again here, so a repair that just
				// finished and cleared the state skips this block.
				fusionQuantity += Time.deltaTime * 0.5f;
				if (fusionQuantity >= 100) {
					fusionQuantity = 100;
					Dna_fusionGameOver ();
				}
			}
		}

		/// <summary>
		/// Resets only the partner; this instance's counterpart reference stays until EndClean
		/// clears it.
		/// </summary>
		void EndCleanCounterpart ()
		{
			if (counterpart != null) {
				counterpart.SetSoloState (DnaModes.nothing);
				counterpart.counterpart = null;
				counterpart.isRepairing = false;
				counterpart.repairReady = false;
			}
		}

		public void DoAnalyze ()
		{
			// The transition program must be able to run. The success message is shown only the
			// first time, but the tab and DNA view open on every call.
			if (ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CanExecute()) {
				if (LyokoGuerrier.GetByCharacter (character).IsVirt () && LyokoGuerrier.GetByCharacter (character).GetGuide ().inTour && !analyzed) {
					analyzed = true;
					MSG.AffMultiple (LyokoGuerrier.GetByCharacter (character).nomTraduit + VarG.twoPoints + MSG.GetWord ("dnaAnalyzed"), OSTarget.SC, MSGcolor.blue);
				}
                ProgramsF.GetA_SC<PrgTransition>().SetForceTransTab_OnOpening (UpperTabType.lyokowarrior, LyokoGuerrier.GetByCharacter (character).nomTraduit);
                ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, true, true);
			}
		}

		public void StartHealthDestabilization ()
		{
			// The quantity restarts at 100, and the scanner display is refreshed only while the
			// warrior is inside a closed scanner.
			destabilizedHealth = true;
			stabilizedHealthQuantity = 100;
			if (LyokoGuerrier.GetByCharacter (character).IsInsideClosedScanner ()) {
				ProgramsF.GetA_SC<PrgScanners>().UpdateHealth(Scanner.GetScannerByName (character).id);
			}
		}

		public void StopHealthDestabilization ()
		{
			// Does nothing unless health is currently destabilized, so repeated calls are
			// harmless.
			if (destabilizedHealth) {
				Debug.Log ("StopHealthDestabilization for " + character.ToString ());
				destabilizedHealth = false;
				if (LyokoGuerrier.GetByCharacter (character).IsInsideClosedScanner ()) {
					ProgramsF.GetA_SC<PrgScanners>().UpdateHealth(Scanner.GetScannerByName (character).id);
				}
			}
		}

		public void RemoveHealthStab ()
		{
			// Loses 1 point while IsHealthScan is true and 2 otherwise: from 100, a warrior
			// without a health scan reaches 0 after 50 calls.
			if (LyokoGuerrier.GetByCharacter (character).IsHealthScan ()) {
				stabilizedHealthQuantity--;
			} else {
				stabilizedHealthQuantity -= 2;
			}
			if (LyokoGuerrier.GetByCharacter (character).IsInsideClosedScanner ()) {
				ProgramsF.GetA_SC<PrgScanners>().UpdateHealth(Scanner.GetScannerByName (character).id);
			}
		}

		public CharacterBase GetCounterpartName ()
		{
			if (counterpart != null) {
				return counterpart.character;
			}

			// CharacterBase.none stands for no partner.
			return CharacterBase.none;
		}


		public void SetSoloState (DnaModes type = DnaModes.nothing, bool aleatoire = false, bool fromLost = false)
		{
			// When a mix or confusion is lost, the partner repairs itself first; this path reads
			// counterpart without a null check.
			if(fromLost)
            {
				if (adnState == DnaModes.melange || adnState == DnaModes.confusion) {
					counterpart.AutoRepairMixOrConf_OnCounterpartLost ();
				}
			}
			// A warrior who is not virtualized can only be cleared to nothing; any other type is
			// silently ignored.
			if (!LyokoGuerrier.GetByCharacter (character).IsVirt ()) {
				if (type != DnaModes.nothing) {
					return;
				}
			}

			// Paired modes are refused with an error and adnState is left unchanged, yet the guide
			// notification at the end still runs.
			if (type == DnaModes.exchange || type == DnaModes.melange || type == DnaModes.confusion) {
				Debug.LogError ("préférer la fonction SetStateMultiple que le SetState");
			} else {
				switch (type) {
				// Clearing and the earth code bug skip CanReceiveDnaAffliction, so they are
				// accepted even when Aelita is blocked from afflictions.
				case DnaModes.nothing:
				case DnaModes.bugEarthCode:
					break;
				default:
					if (!CanReceiveDnaAffliction ()) {
						Debug.LogWarning (character.ToString () + " cannot receive dnaState of type " + type.ToString ());
						return;
					}
					break;
				}

				DebugLogList.LogGuerrier (character.ToString () + " setDNAState : " + type.ToString ());

				adnState = type;
				if (type != DnaModes.nothing) {
					if (type == DnaModes.manquant) {
						MSG.AffMultiple (MSG.GetWord ("codesADNvol") + " " + character.ToString () + " " + MSG.GetWord ("codesADNvolSuite"), OSTarget.SC, MSGcolor.blue);
					}
					if (type == DnaModes.fusion) {
						fusionQuantity = 0;
					}
					if (type != DnaModes.exchange) {
						// Any affliction raises the shared flag; setting nothing does not lower
						// it, which is left to CheckNoMoreDnaProblem.
						oneWith_DnaProblem = true;
						PrgTerminal.OnDNAchanged ();
					}
				}
			}

			// During a restart the guide is not notified.
			if (RAZ.restarting) {
				return;
			}
			if (LyokoGuerrier.GetByCharacter (character).IsVirt ()) {
				LyokoGuerrier.GetByCharacter (character).GetGuide ().OnDnaStated ();
			}
		}

		public DnaModes GetState ()
		{
			return adnState;
		}

		public bool StillDnaProblem ()
		{
			// An exchange only counts as a problem when the state saved before it was a real
			// affliction. Example: an exchange with saved type nothing returns false, one with
			// saved fusion returns true.
			if (GetState () != DnaModes.nothing) {
				if (GetState () == DnaModes.exchange) {
					if (exchangeSavedType != DnaModes.exchange && exchangeSavedType != DnaModes.nothing) {
						return true;
					}
				} else {
					return true;
				}
			}
			return false;
		}


		void EndClean ()
		{
			// A missing-DNA state that left the warrior with zero memory gets the memory restored
			// before the state is cleared.
			if (adnState == DnaModes.manquant) {
				if (LyokoGuerrier.GetByCharacter (character).memoire == 0) { //Virt has no memory
					LyokoGuerrier.GetByCharacter (character).ResetMemory ();
				}
			}

			// Clears state, partner link and repair flags, but not repairQuantity, which
			// DnaEC_FinishRepair resets itself.
			SetSoloState (DnaModes.nothing);
			counterpart = null;

			isRepairing = false;
			repairReady = false;
		}


		public void Raz_FromRestart ()
		{
			// The state reset is skipped while the application is quitting; the other fields are
			// reset either way.
			if (!VarG.isQuittingApplication) {
				SetSoloState ();
			}
			analyzed = false;
			counterpart = null;
			repairQuantity = 0;
			isRepairing = false;
			repairReady = false;
			destabilizedHealth = false;
			stabilizedHealthQuantity = 100;
		}




		public static void CheckNoMoreDnaProblem ()
		{
			if (RAZ.restarting) {
				return;
			}
			// If the flag was already down it stays down. Otherwise only warriors that are
			// available, virtualized and not lost in Lyoko are checked, stopping at the first one
			// still afflicted.
			bool _problems = false;
			if (oneWith_DnaProblem) {
				foreach (var lw in LyokoGuerrier.listeLG) {
					if (lw.IsGameAvailable () && lw.IsVirt () && lw.GetWorld () != WorldType.LostInLyoko) {
						_problems = lw.dnaProtocols.StillDnaProblem ();
						if (_problems) {
							break;
						}
					}
				}
			}
			oneWith_DnaProblem = _problems;
			// The terminal is notified on every call that is not made during a restart.
			PrgTerminal.OnDNAchanged ();
		}



		public void EndExchange (bool withMessage = true)
		{
			// Needs a linked partner. A fusion held by the partner brings its progress across, so
			// the fusion timer continues from the partner's amount instead of restarting.
			if (counterpart.adnState == DnaModes.fusion) {
				fusionQuantity = counterpart.fusionQuantity;
			}
			Debug.Log ("endExchange : counterpart.exchangeSavedType " + counterpart.exchangeSavedType.ToString ());
			// Each side takes the state the other saved before the swap. This is what actually
			// exchanges the afflictions.
			// A mix is refused by SetSoloState, so it is taken directly and the partner stays as
			// its counterpart.
			if (counterpart.exchangeSavedType == DnaModes.melange) {
				adnState = DnaModes.melange;
				oneWith_DnaProblem = true;
				PrgTerminal.OnDNAchanged ();
				if (!RAZ.restarting && LyokoGuerrier.GetByCharacter (character).IsVirt ()) {
					LyokoGuerrier.GetByCharacter (character).GetGuide ().OnDnaStated ();
				}
			} else {
				// Any other saved type goes through SetSoloState, and the link is dropped.
				SetSoloState (counterpart.exchangeSavedType);
				counterpart = null;
			}
			exchangeReady = false;
			exchangeQuantity = 0;
			if (withMessage) {
				MSG.AffMultiple (MSG.GetWord ("dna_exchange") + " " + MSG.GetWord ("completed"), OSTarget.SC, MSGcolor.blue);
                // The yellow resolve popup opens only if one is not already shown.
                if (!PrgResolve.isThereYellowOpened())
                {
                    PrgResolve.ExecutionMultiple(OSTarget.SC, "yellow");
                }
			}

			// The exchange animation plays only while the transition program is open on this
			// character.
			if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false) && ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character) {
				ProgramsF.GetA_SC<PrgTransition>().graph.analysisEnsemble.exchange.GetComponent<Animator> ().Play ("analysis_exchange_repair");
			}
		}


		/// <summary>
		/// Refuses when any other virtualized warrior in the same accessible tower is already
		/// repairing or exchanging, showing a message unless withMSG is false.
		/// </summary>
		bool CanRepairOrExchange_WhereIam (bool withMSG = true)
		{
			foreach (var lw in LyokoGuerrier.listeLG) {
				if (lw.dnaProtocols != this) {
					if (lw.IsVirt () && lw.GetGuide ().inTour && lw.GetGuide ().univID_accessibleTower == LyokoGuerrier.GetByCharacter (character).GetGuide ().univID_accessibleTower) {
						if (lw.dnaProtocols.isRepairing) {
							if (withMSG) {
								MSG.AffMultiple (MSG.GetWord ("indispo") + ":" + MSG.GetWord ("alreadyOccupiedRepair"), OSTarget.SC, MSGcolor.blue);
							}
							return false;
						}
						if (lw.dnaProtocols.GetState () == DnaModes.exchange) {
							if (withMSG) {
								MSG.AffMultiple (MSG.GetWord ("indispo") + ":" + MSG.GetWord ("alreadyOccupiedExchange"), OSTarget.SC, MSGcolor.blue);
							}
							return false;
						}
					}
				}
			}
			return true;
		}

		public bool DnaEC_trySetReadyRepairing (bool openTransition = true)
		{
			// Every early return reports the current repairReady, which may still be true from an
			// earlier call.
			if (LyokoGuerrier.GetByCharacter (character).IsVirt () && LyokoGuerrier.GetByCharacter (character).GetGuide ().inTour) {
				//ça ne peut pas démarrer la réparation en cours d'éjesction de la tour
				if (Tour.GetByUnivID (LyokoGuerrier.GetByCharacter (character).GetGuide ().univID_accessibleTower).inhibitorsActivated) {
					PrgAnomaly.ExecuteComposite ("impoInhibActifs", OSTarget.SC);
					return repairReady;
				}
				if (adnState == DnaModes.nothing) {
					Debug.Log ("no dna problem to solve for " + character.ToString ());
					return repairReady;
				}
				if (!CanRepairOrExchange_WhereIam (true)) {
					return repairReady;
				}
				repairReady = true; //pour dire que je suis pret à démarrer la réparation si un ADN avec cette capacité en tour était là
				// Fusion and earth code bug repair start alone. Confusion and mix start only if
				// another warrior in the same tower is already ready to repair; both are marked as
				// repairing, and the break leaves the loop at the first match. Missing DNA only
				// becomes ready here.
				switch (adnState) {
				case DnaModes.fusion:
					isRepairing = true;
					MSG.AffMultiple (MSG.GetWord ("dna_repair") + " " + MSG.GetWord ("started"), OSTarget.SC, MSGcolor.blue);
					break;
				case DnaModes.bugEarthCode:
					isRepairing = true;
					MSG.AffMultiple (MSG.GetWord ("earthCode_repair") + " " + MSG.GetWord ("started"), OSTarget.SC, MSGcolor.blue);
					break;
				case DnaModes.confusion:
				case DnaModes.melange:
					foreach (var lw in LyokoGuerrier.listeLG) {
						if (lw.dnaProtocols != this) {
							if (lw.IsVirt () && lw.GetGuide ().inTour && lw.GetGuide ().univID_accessibleTower == LyokoGuerrier.GetByCharacter (character).GetGuide ().univID_accessibleTower) {
								if (lw.dnaProtocols.repairReady) {
									isRepairing = true;
									lw.dnaProtocols.isRepairing = true;
									MSG.AffMultiple (MSG.GetWord ("dna_repair") + " " + MSG.GetWord ("started"), OSTarget.SC, MSGcolor.blue);
									break;
								}
							}
						}
					}
					break;
				}

				// When nothing started, the DNA view opens and a message asks for the other
				// affected warrior.
				if (!isRepairing) {
					if (openTransition) {
						ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, true, false);
					}
					MSG.Aff ("needTheOtherLGAffected", OSTarget.SC, MSGcolor.blue);
				}
			}
			return repairReady;
		}



		public bool TrySetReadyExchange ()
		{
			if (LyokoGuerrier.GetByCharacter (character).IsVirt () && LyokoGuerrier.GetByCharacter (character).GetGuide ().inTour) {

				// Fusion, missing DNA and confusion all refuse an exchange with the same anomaly.
				if (adnState == DnaModes.fusion) {
					PrgAnomaly.ExecuteComposite ("dnaExchangeLimit", OSTarget.SC);
					return exchangeReady;
				}

				if (adnState == DnaModes.manquant) {
					PrgAnomaly.ExecuteComposite ("dnaExchangeLimit", OSTarget.SC);
					return exchangeReady;
				}

				if (adnState == DnaModes.confusion) {
					PrgAnomaly.ExecuteComposite ("dnaExchangeLimit", OSTarget.SC);
					return exchangeReady;
				}


				if (!CanRepairOrExchange_WhereIam ()) {
					return exchangeReady;
				}

				exchangeReady = true;

				// Pairing only happens with the first other warrior in the same tower that is
				// already ready; both are then marked analyzed and displayed so the DNA view opens
				// at once.
				if (ProgramsF.GetAByOS<PrgTransition>(OSTarget.SC).CanExecute ()) {
					foreach (var lw in LyokoGuerrier.listeLG) {
						if (lw.dnaProtocols != this && lw.IsVirt () && lw.GetGuide ().inTour && lw.GetGuide ().univID_accessibleTower == LyokoGuerrier.GetByCharacter (character).GetGuide ().univID_accessibleTower) {
							if (lw.dnaProtocols.exchangeReady) {
								LyokoGuerrierUtils.SetStateMultiple (DnaModes.exchange, LyokoGuerrier.GetByCharacter (character), lw);
								analyzed = true;
								affichageADN = true;
								lw.dnaProtocols.analyzed = true;
								lw.dnaProtocols.affichageADN = true;
								ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, true, true);
								break;
							}
						}
					}
				}
			}

			return exchangeReady;
		}

		public static string GetStateName (BlocageType _type)
		{
			// Indexed by the enum's integer value: the first two entries are empty, and a value
			// above 7 throws ArgumentOutOfRangeException. The list is rebuilt on every call.
			return new List<string> {
				"",
				"",
				MSG.GetWord ("ADNstate_supersmoke"),
				MSG.GetWord ("ADNstate_poison"),
				MSG.GetWord ("ADNstate_gel"),
				MSG.GetWord ("ADNstate_confus"),
				MSG.GetWord ("ADNstate_triangulate"),
				MSG.GetWord ("state_inconscient")
			} [(int)_type];
		}



		public void DnaEC_FinishRepair (bool withPopup = true)
		{
			if (adnState != DnaModes.nothing) {
				// A fusion whose quantity is exactly 0 is not repaired. Example: a fusion that was
				// just set, with no update yet, leaves this call without effect.
				if (GetState () != DnaModes.fusion || (GetState () == DnaModes.fusion && fusionQuantity != 0)) {
					repairQuantity = 0;
					fusionQuantity = 0;

					if (adnState == DnaModes.bugEarthCode) {
						Debug.Log (">>>>>>>>>>>>>>>>>>>>>>>>>>>>>bugEarthCode REPAIR");

						MSG.Aff ("earthCode_Repaired", OSTarget.SC, MSGcolor.blue);
						if (withPopup) {
							PrgResolve.ExecutionMultiple (OSTarget.SC, "purple");
							if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false) && ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character) {
								if (!affichageADN) {
									ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, false, true);
								}
								ProgramsF.GetA_SC<PrgTransition>().graph.analysisEnsemble.bugEarthCode.GetComponent<Animator> ().Play ("analysis_bugEarthCode_repair");
							}
						}
					} else {
						MSG.Aff ("dna_Repaired", OSTarget.SC, MSGcolor.blue);
						if (withPopup) {
							PrgResolve.ExecutionMultiple (OSTarget.SC, "green");
						}

						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false)) {
							// With the transition program open on this character, missing DNA and
							// fusion clean up and return early, skipping the final EndClean since
							// it has already run.
							if (adnState == DnaModes.manquant || adnState == DnaModes.fusion) {
								if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character) {
									switch (adnState) {
									case DnaModes.manquant:
										EndClean ();
										if (!affichageADN) {
											ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, false, false);
										}
										ProgramsF.GetA_SC<PrgTransition>().ForceUpdateTransTab ();
										return;

									case DnaModes.fusion:
										EndClean ();
										if (!affichageADN) {
											ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, false, false);
										}
										Debug.Log ("clear DNA STATE FUSION");
										ProgramsF.GetA_SC<PrgTransition>().graph.analysisEnsemble.fusion.GetComponent<Animator> ().Play ("analysis_fusion_repair");
										return;
									}
								}
							} else {
								// For paired afflictions the partner's progress resets, and the
								// DNA view opens on whichever of the two is selected.
								if (counterpart != null) {
									counterpart.repairQuantity = 0;
									if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == character || ProgramsF.GetA_SC<PrgTransition>().selectedLwName == counterpart.character) {
										switch (adnState) {
										case DnaModes.confusion:
											if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == counterpart.character) {
												if (!counterpart.affichageADN) {
													ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (counterpart.character, false, true);
												}
											} else {
												if (!affichageADN) {
													ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, false, false);
												}
											}

											ProgramsF.GetA_SC<PrgTransition>().graph.analysisEnsemble.confusion.GetComponent<Animator> ().Play ("analysis_confusion_repair");
											break;
										case DnaModes.melange:
											if (ProgramsF.GetA_SC<PrgTransition>().selectedLwName == counterpart.character) {
												if (!counterpart.affichageADN) {
													ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (counterpart.character, false, true);
												}
											} else {
												if (!affichageADN) {
													ProgramsF.GetA_SC<PrgTransition>().ExecutDNA (character, false, false);
												}
											}
											ProgramsF.GetA_SC<PrgTransition>().graph.analysisEnsemble.melange.GetComponent<Animator> ().Play ("analysis_melange_repair");
											break;
										}
									}
								}
								// The partner is reset here only while the transition program is
								// open; otherwise it keeps its flags.
								EndCleanCounterpart ();
							}
						}
					}

					// Also clears a repair that finished while no transition view was open.
					EndClean ();
				}
			} else {
				Debug.Log ("no dna problem solved for " + character.ToString ());
			}
		}

		public bool CanReceiveDnaAffliction ()
		{
			if (character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA) { //aelitaEarthCodeNeeded_hasNoDNA = permet d'éviter un bug d'impossibilité d'éjecter aelita en vers grace à l'ecode terre de par le fait qu'on ne pouvait pas poser de adn sur elle
				return false;
			}
			return true;
		}

		public void Dna_fusionGameOver (bool withMessage = true)
		{
			// Returns the warrior to the real world, devirtualizes through the guide with the
			// fusion type, then tells the transition program.
			LyokoGuerrier.GetByCharacter (character).SetWorld (WorldType.real, true);
			LyokoGuerrier.GetByCharacter (character).GetGuide ().PreLW_Devirt (PreLw_DevirtType.fusion);
			ProgramsF.GetA_SC<PrgTransition>().OnDna_fusionGameOver (character);
			fusionQuantity = 0;
		}

		public void CancelOperations (bool withMessage = true)
		{
			Debug.Log ("CancelDNAOperations");
			exchangeReady = false;
			if (adnState == DnaModes.exchange) {
				// Restores the state held before the exchange. If the partner was also ready, its
				// saved state is restored too.
				SetSoloState (exchangeSavedType);
				exchangeQuantity = 0;
				if (withMessage) {
					MSG.AffMultiple (MSG.GetWord ("dna_exchange") + " " + MSG.GetWord ("cancelled"), OSTarget.SC, MSGcolor.blue);
				}
				if (counterpart != null && counterpart.exchangeReady) {
					counterpart.exchangeReady = false;
					counterpart.exchangeQuantity = 0;
					counterpart.SetSoloState (counterpart.exchangeSavedType);
					SetSoloState (exchangeSavedType);
				}
				// The link is dropped here, so the partner check in the repair block below does
				// not apply after an exchange.
				counterpart = null;
			}

			repairReady = false;
			if (isRepairing) {
				if (withMessage) {
					if (adnState == DnaModes.bugEarthCode) {
						MSG.AffMultiple (MSG.GetWord ("earthCode_repair") + " " + MSG.GetWord ("cancelled"), OSTarget.SC, MSGcolor.blue);
					} else {
						MSG.AffMultiple (MSG.GetWord ("dna_repair") + " " + MSG.GetWord ("cancelled"), OSTarget.SC, MSGcolor.blue);
					}
				}
				isRepairing = false;
				repairQuantity = 0;
				// Partner repair flags are cleared only when a counterpart is still linked and
				// also repairing.
				if (counterpart != null && counterpart.isRepairing) {
					counterpart.isRepairing = false;
					counterpart.repairReady = false;
					counterpart.repairQuantity = 0;
				}
			}
		}

		public void AutoRepairMixOrConf_OnCounterpartLost ()
		{
			DebugLogList.LogGuerrier ("AutoRepairDirectMelange_OnCounterpartLost for " + character.ToString () + " which has current dnaState :" + adnState.ToString ());
			// Runs when the partner of a mix or confusion is lost; each case ends in a full repair
			// with its popup.
			if (adnState == DnaModes.melange) {
				DnaEC_FinishRepair ();
			}
			if (adnState == DnaModes.confusion) {
				DnaEC_FinishRepair ();
			}
		}
	}
}
