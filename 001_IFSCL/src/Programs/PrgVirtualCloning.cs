/*
 * Runs a cloning window as a state machine on cloneStatus, which moves from notCreated to
 * inCreation to created and back to notCreated. SetCloneLW picks the character to copy and SetCRD
 * picks the target coordinate. VirtClone checks both, reserves energy and starts the clonageSim
 * individual scanner. That scanner's OnCompleteScannerIndiv callback checks the coordinate again
 * and creates the clone guide under Lex.XANA. While the clone exists, UpdateTimers mirrors its
 * position and walk animation, and DoAnalysis/TryFollow make it chase a character in its
 * territory. Closing the window ends the clone and refunds energy, and OnCloseFinished resets
 * every field through Raz_FromRestart.
 */
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs {
	/// <summary>
	/// Create or delete the virtual clone of a Lyoko warrior
	/// </summary>
	public class PrgVirtualCloning : ProgramsF {
		/// <summary>
		/// Window component fetched in Initialisation and linked back to this program; most methods
		/// drive its animators and texts, so Initialisation must run first.
		/// </summary>
		public FVirtualCloningPrefab graph;
		/// <summary>
		/// Gates nearly every action: selection and VirtClone need notCreated, scanner cancel acts
		/// only on inCreation, and tracking, analysis and stopping need created.
		/// </summary>
		public VirtualBuildStatus cloneStatus;
		/// <summary>
		/// Target coordinate for the clone. OnOpenStarted sets it to null, so after each open
		/// VirtClone refuses until SetCRD or PreSelectAndExecute sets it again.
		/// </summary>
		public CRDManager CRDclonage = new();
		/// <summary>
		/// True while the clone chases a target started by TryFollow; StopMove clears it, and
		/// Switch_MoveAnalysisStop uses it to choose between stopping and analysing.
		/// </summary>
		public bool autoMove;
		public LyokoGuide lGuide;
		/// <summary>
		/// Character being copied; only SetCloneLW sets it, and only while cloneStatus is
		/// notCreated.
		/// </summary>
		public LyokoGuerrier lwSelected;
		/// <summary>
		/// Asks OnCompleteScannerIndiv to run DoAnalysis right after creation; it is cleared there
		/// whether or not the analysis ran.
		/// </summary>
		public bool analysisAfterVirt;
		/// <summary>
		/// Tracks whether the walk animation is playing, so UpdateTimers cross-fades only when
		/// movement starts or stops, not on every tick.
		/// </summary>
		public bool playingWalk;
		/// <summary>
		/// Character queued by PreSelectAndExecute while the window was closed; OnOpenFinished
		/// consumes it.
		/// </summary>
		public LyokoGuerrier DoCloneOnOpened;
		public bool isTransmittingData;

		public PrgVirtualCloning(params object[] args) : base(args) { }

		/// <summary>
		/// The energy profile created here is reserved by AskForEnergyAndSEND in VirtClone and
		/// returned by each GiveBackEnergy call on failure, cancel, close or reset.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject) {
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FVirtualCloningPrefab>();
			graph.linkedAction = this;
			procedureLink = GestionnaireProcedures.clone;
			Clonage3D.Instance.Hide(false);
			energyProfile = new EnergieNeeder(DepensesEnergetiques.virtualCloning, 0, "");
			DoCloneOnOpened = null;
			analysisAfterVirt = false;
		}

		/// <summary>
		/// Rejects coordinates that cannot be located, that point at a character who is not
		/// virtualised, or that point at a vehicle that is not materialised. Carthage, replika and
		/// territory checks happen later in VirtClone and OnCompleteScannerIndiv.
		/// </summary>
		public void SetCRD(CRDManager _crd) {
			if (_crd.IsNotLocalizable()) {
				Aff("erreurCoord", MSGcolor.red);
				CompositeAnomaly("erreurCoord");
				return;
			}
			if (_crd.GetLyokoGuerrier() != null && !_crd.GetLyokoGuerrier().IsVirt()) {
				Aff("erreurCoord", MSGcolor.red);
				CompositeAnomaly("erreurCoord");
				return;
			}
			if (_crd.GetVehicle() != null && !_crd.GetVehicle().IsMater()) { //coordonnées d'un OverV
				Aff("erreurCoord", MSGcolor.red);
				CompositeAnomaly("erreurCoord");
				return;
			}
			CRDclonage = _crd;
			PlayOneShot(BanqueSonore.instance.data.sonConfirmSector);
			graph.UpdateCases_TXT();
		}

		public override void OnSkidDemater(DematerOriginType dematerOriginType) {
			EndIfCloneWasOnReplika();
		}

		public void OnSkidChangeSector(Territoire _skidSector) {
			EndIfCloneWasOnReplika(_skidSector);
		}

		/// <summary>
		/// A null sector means the Skid dematerialised, which ends any created clone. A non-null
		/// sector ends the clone only when it stands in a replika supercomputer and the Skid moved
		/// to a different territory. EndClone(false) also closes the window.
		/// </summary>
		private void EndIfCloneWasOnReplika([CanBeNull] Object _skidSector = null) {
			if (cloneStatus == VirtualBuildStatus.created) {
				if (_skidSector != null) { //SKID CHANGE SECTEUR
					if (lGuide.GetSuperc().IsReplika() && _skidSector != lGuide.GetTerritoire()) { //si replika et iln'est pas sorti du replika à l'inverse
						CompAnomalySentence("linkToSkidLostClone");
						EndClone(false);
					}
				} else {//SKID DEMATERISATION
					CompAnomalySentence("linkToSkidLostClone");
					EndClone(false);
				}
			}
		}

		public void SetTransmitDataMode(bool onOff) {
			graph.mainAnimator.SetBool("transmitData", onOff);
			isTransmittingData = onOff;
		}

		/// <summary>
		/// Works only once the clone exists. It opens the VMap without an error message and starts
		/// a search at the clone guide's position.
		/// </summary>
		public void TryLocate() {
			if (IsOpen() && cloneStatus == VirtualBuildStatus.created) {
				GetAByOS<PrgVMap>(osTarget).Execution(false);
				GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C(lGuide, true));
			}
		}

		/// <summary>
		/// The clone is always targeted at Aelita's coordinate. When the window is open it clones
		/// at once, and refuses unless transferPtcModeVirtual is set. When closed it queues the
		/// character and opens the window, and OnOpenFinished repeats the same checks. Both paths
		/// set analysisAfterVirt, so the new clone starts chasing at once.
		/// </summary>
		public void PreSelectAndExecute(LyokoGuerrier lgg) {
			Debug.Log("CLONAGE PreSelectAndExecute " + lgg.nomTraduit);
			if (IsOpen()) {
				if (!VarG.otherData.transferPtcModeVirtual) {
					CompositeAnomaly(AnomalyString.virtCloning_aelitaInterditeSupra);
					return;
				}
				CRDclonage = CRDManager.C(VarG.aelita, false);
				SetCloneLW(lgg);
				analysisAfterVirt = true;
				VirtClone();
			} else {
				DoCloneOnOpened = lgg;
				analysisAfterVirt = true;
				Execution();
			}
		}


		public override void Execution(bool withErrorMessage = true, bool _direct = false) {
			// Links the clonageSim scanner to this program before opening, so its complete and
			// cancel callbacks arrive here.
			PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim).graph.SetLinkedAction(this);
			base.Execution(withErrorMessage);
		}

		public override void OnOpenStarted() {
			procedureLink.Initialiser(osTarget);
			Clonage3D.Instance.Show(false);
			CRDclonage = null;
			if (Clonage3D.Instance.model3dAnimator != null) {
				Clonage3D.Instance.model3dAnimator.Play("TPose");
			}
			graph.OnOpenStarted();
		}


		/// <summary>
		/// A cancel during inCreation rolls back to notCreated and refunds the energy reserved by
		/// VirtClone; in any other state nothing happens.
		/// </summary>
		public override void OnCancelScannerIndiv() {
			if (cloneStatus == VirtualBuildStatus.inCreation) {
				cloneStatus = VirtualBuildStatus.notCreated;
				energyProfile.GiveBackEnergy();
			}
		}

		public override void OnOpenFinished() {
			// The queued clone is handled before the base finish. DoCloneOnOpened is not cleared
			// here; Raz_FromRestart clears it.
			if (DoCloneOnOpened != null) {
				if (!VarG.otherData.transferPtcModeVirtual) {
					CompositeAnomaly(AnomalyString.virtCloning_aelitaInterditeSupra);
				} else {
					CRDclonage = CRDManager.C(VarG.aelita, false);
					SetCloneLW(DoCloneOnOpened);
					VirtClone();
				}
			}
			base.OnOpenFinished();
		}

		public void SetCloneLW(LyokoGuerrier _lg) {
			// Reset first, so the transmit flag is cleared even when the selection is then
			// refused.
			isTransmittingData = false;
			// Characters unknown to the supercomputer, Taldalor and Waldo cannot be cloned; no
			// selection happens.
			if (!_lg.isKnownFromSC || _lg.character == CharacterBase.taldalor || _lg.character == CharacterBase.waldo) {
				CompositeAnomaly("clonageImpossibleIncomp");
				return;
			}
			Debug.Log("SetCloneLW " + _lg.nomTraduit);
			PushFront();
			// A new character cannot be selected while a clone is being built or already exists.
			if (cloneStatus != VirtualBuildStatus.notCreated) {
				Aff("cloneErreur2", MSGcolor.red);
				CompositeAnomaly("cloneErreur2");
				return;
			}
			lwSelected = _lg;
			Clonage3D.Instance.SetCloneLw(lwSelected);
			AffMultiple(MSG.GetWord("selection") + VarG.twoPoints + _lg.nomTraduit, MSGcolor.blue);
			graph.UpdateCases_TXT();
		}

		/// <summary>
		/// Does nothing when a guide named XANA already exists. Otherwise it checks the coordinate
		/// again, since time passes during the scan: it must be set, a replika target needs the
		/// Skid materialised in the same territory, and the territory must not be a network or
		/// destroyed. Each failure refunds energy and resets to notCreated.
		/// </summary>
		public override void OnCompleteScannerIndiv() {
			if (LyokoGuide.GetByName(Lex.XANA) == null) {
				PushFront();
				if (CRDclonage == null) {
					CompositeAnomaly("erreurCoord");
					energyProfile.GiveBackEnergy();
					cloneStatus = VirtualBuildStatus.notCreated;
					return;
				}
				if (CRDclonage.GetSuperc().IsReplika()) {
					if (!VarG.skidbladnir.IsMater() || VarG.skidbladnir.GetGuide().GetTerritoire() != CRDclonage.GetTerritoire()) {
						CompositeAnomaly("erreurCoord");
						energyProfile.GiveBackEnergy();
						cloneStatus = VirtualBuildStatus.notCreated;
						return;
					}
				}
				if (CRDclonage.GetTerritoire().tType == TerritoireType.reseau || CRDclonage.GetTerritoire().GetStatus() == TerritoireStatus.destroyed) {
					CompositeAnomaly("erreurCoord");
					energyProfile.GiveBackEnergy();
					cloneStatus = VirtualBuildStatus.notCreated;
					return;
				}
				SetTransmitDataMode(false);
				lGuide = LyokoGuide.Create(Lex.XANA, LyokoGuide.VirtOrigin.Virtualised, CRDclonage, 0, true); //ID 0 for the clone !
				// Records which character the clone copies.
				lGuide.cloneFrom = lwSelected.Lex;
				cloneStatus = VirtualBuildStatus.created; //Créé le clone
				Aff("cloneCreate", MSGcolor.blue);
				Clonage3D.Instance.OnCloneVirt(); //Event
				graph.OnCloneCreated(lGuide);
				PlayOneShot(BanqueSonore.instance.data.clonageConfirm);
				GetAByOS<PrgVMap>(osTarget).Execution(false);
				GetAByOS<PrgVMap>(osTarget).StartResearch(CRDManager.C(lGuide, true));
				if (analysisAfterVirt) {
					DoAnalysis();
				}
				analysisAfterVirt = false;
			}
		}

		/// <summary>
		/// Checks run in this order: already building, already created, no character, no
		/// coordinate, coordinate on a character who is not virtualised or is in Carthage,
		/// coordinate in Carthage, vehicle not materialised, data flux busy, then energy. Only when
		/// all pass does status become inCreation; the result comes back through
		/// OnCompleteScannerIndiv or OnCancelScannerIndiv.
		/// </summary>
		public void VirtClone() {
			if (cloneStatus == VirtualBuildStatus.inCreation) {
				Aff("cloneErreurInCreation", MSGcolor.red);
				CompositeAnomaly("cloneErreurInCreation");
				return;
			}
			if (cloneStatus != VirtualBuildStatus.notCreated) {
				Aff("cloneErreur2", MSGcolor.red);
				CompositeAnomaly("cloneErreur2");
				return;
			}
			if (lwSelected == null) {
				Aff("noLwSelected", MSGcolor.red);
				CompositeAnomaly("noLwSelected");
				return;
			}
			if (CRDclonage == null) {
				Aff("erreurCoord", MSGcolor.red);
				CompositeAnomaly("erreurCoord");
				return;
			}
			if (CRDclonage.GetLyokoGuerrier() != null) {
				if (!CRDclonage.GetLyokoGuerrier().IsVirt()) {
					Aff("erreurCoord", MSGcolor.red);
					CompositeAnomaly("erreurCoord");
					return;
				}
				if (CRDclonage.GetLyokoGuerrier().GetGuide().GetTerritoire() == VarG.carthage) {
					Aff("erreurCoord", MSGcolor.red);
					CompAnomalyText(VarG.twoPointsIndispo + MSG.GetSentence("clonesForbidCarthage"));
					return;
				}
			}
			if (CRDclonage.GetTerritoire() == VarG.carthage) {
				Aff("erreurCoord", MSGcolor.red);
				CompAnomalyText(VarG.twoPointsIndispo + MSG.GetSentence("clonesForbidCarthage"));
				return;
			}
			if (CRDclonage.GetVehicle() != null && !CRDclonage.GetVehicle().IsMater()) {
				Aff("erreurCoord", MSGcolor.red);
				CompositeAnomaly("erreurCoord");
				return;
			}
			//Input data
			if (GetAByOS<PrgCarthageDataFlux>(osTarget).T_DataFluxInterval.IsRunning() || GetAByOS<PrgCarthageDataFlux>(osTarget).currentUser != null) {
				GetAByOS<PrgTransition>(osTarget).CompositeAnomaly(MSG.GetWord("Mmater") + VarG.twoPointsIndispo,
					MSG.GetAnomaly("impoInterfaceUtilisation"));
				return;
			}
			// On refusal no state changes and no scanner starts.
			if (!AskForEnergyAndSEND()) {
				return;
			}
			//Virtualise (next : OnCompleteScannerIndiv())
			PushFront();
			PrgScannerIndiv.GetSpecific(ScannerIndivType.clonageSim).Execution(true);
			cloneStatus = VirtualBuildStatus.inCreation;
		}


		//ProcedureLink
		public override void OnCloseStarted(bool direct = false) {
			// Ends the procedure started by Initialiser in OnOpenStarted.
			procedureLink.Terminer();
			if (Clonage3D.Instance.model3dAnimator != null) {
				if (cloneStatus != VirtualBuildStatus.notCreated) {
					Clonage3D.Instance.model3dAnimator.CrossFade("TPose", .3f);
				} else {
					Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", .3f);
				}
				playingWalk = false;
			}
			// Passes true so EndClone does not call CloseWin again during a close already under
			// way.
			EndClone(true);
			energyProfile.GiveBackEnergy();
		}

		public override void OnCloseFinished() {
			Clonage3D.Instance.ClearModel();
			Raz_FromRestart();
			base.OnCloseFinished();
		}

		/// <summary>
		/// Shows the clone's x and z coordinates each tick. When a walk ends because the RVO
		/// controller is locked or the guide stopped, the window's backToIdle is invoked after 2
		/// seconds instead of switching the animation at once.
		/// </summary>
		public override void UpdateTimers() {
			if (IsOpen() && cloneStatus == VirtualBuildStatus.created) {
				graph.coords.text = lGuide.transform.localPosition.x + "," + lGuide.transform.localPosition.z;
				if (playingWalk) {
					if (lGuide.rvoController.locked || !lGuide.isMoving) {
						graph.Invoke("backToIdle", 2);
						playingWalk = false;
					}
				}

				if (!playingWalk && lGuide.isMoving) {
					Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidWalk", .5f);
					playingWalk = true;
				}
			}
		}

		/// <summary>
		/// Checks the stop condition again at the later time, so a clone that started moving during
		/// the delay keeps walking. It returns early if the clone was removed in the meantime.
		/// </summary>
		public void ConfirmBackToIdle() {
			if (lGuide == null) {
				return;
			}
			if (lGuide.rvoController.locked || !lGuide.isMoving) {
				Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", .3f);
			}
		}

		/// <summary>
		/// Devirtualises any remaining clone guide with KILL and resets every field. The window
		/// animations are touched only if the graph still exists and is active.
		/// </summary>
		public override void Raz_FromRestart() {
			SetTransmitDataMode(false);
			cloneStatus = VirtualBuildStatus.notCreated;
			lwSelected = null;
			CRDclonage = null;
			if (lGuide != null) {
				lGuide.Devirtualiser(false, DematerOriginType.KILL, PreLw_DevirtType.classic);
			}
			lGuide = null;
			energyProfile.GiveBackEnergy();
			if (graph && graph.isActiveAndEnabled) {
				graph.mainAnimator.Play("clonageWindow_idleStart", 0, 0);
				graph.dna.Play("adnOff");
				graph.dna1.Play("adnOff");
			}
			Clonage3D.Instance.Hide(false);
			DoCloneOnOpened = null;
			analysisAfterVirt = false;
			playingWalk = false;
		}

		//---- BOUTONS

		public void StopMove() {
			// Does nothing unless the clone is chasing (autoMove).
			if (IsOpen() && cloneStatus == VirtualBuildStatus.created) {
				if (autoMove) {
					if (Clonage3D.Instance.model3dAnimator.isActiveAndEnabled) {
						Clonage3D.Instance.model3dAnimator.CrossFade("HumanoidIdle", .3f);
					}
					playingWalk = false;
					autoMove = false;
					graph.mainAnimator.Play("clonageWindow_onLwSet", 0, 1);
					graph.dna.Play("adnBlueAnim");
					graph.dna1.Play("adnBlueAnim");
					graph.targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0);
					graph.target.text = "---";
					AffMultiple(
						MSG.GetWord("disabled") + VarG.twoPoints + MSG.GetWord("cloneMove"),
                        MSGcolor.blue);
					if (lGuide != null) {
						lGuide.StopMove();
					}
				}
			}
		}

		public void Switch_MoveAnalysisStop() {
			if (autoMove) {
				StopMove();
			} else {
				DoAnalysis();
			}
		}

		/// <summary>
		/// Target priority: Aelita, then Taldalor, then the cloned character; stops if none shares the
		/// clone's territory.
		/// </summary>
		public void DoAnalysis() {
			if (IsOpen() && cloneStatus == VirtualBuildStatus.created) {
				//En attente du résultat
				lGuide.LaunchCloneAnalysis();
				//On regarde si aelita ou taldalor sont présent pour détecter la présence des clones
				if (!TryFollow(Lex.aelita.ToString())) {
					if (!TryFollow(Lex.taldalor.ToString())) {
						// Third choice is the copied character itself. If none of the three shares
						// the clone's territory, a missing-targets message is shown and movement
						// stops.
						if (!TryFollow(lwSelected.character.ToString())) {
							AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("ciblePlural") + " == " + MSG.GetWord("missing"), MSGcolor.yellow);
							StopMove();
						}
					}
				}
			}
		}

		/// <summary>
		/// Compares the named guide's territory with that of the guide named XANA, which is the
		/// clone. For example, if aelita exists but is in another territory, this returns false and
		/// DoAnalysis tries the next name. On a match it sets the objective, enables RVO, starts
		/// movement and sets autoMove.
		/// </summary>
		public bool TryFollow(string charaName) {
			Debug.Log("TryFollow " + charaName);
			if (LyokoGuide.GetByName(charaName) != null) {
				if (LyokoGuide.GetByName(charaName).territoire == LyokoGuide.GetByName(Lex.XANA).territoire) {
					lGuide.SetObjectif(LyokoGuide.GetByName(charaName));
					graph.targetTextFieldAnimator.Play("clonageLoadTarget", -1, 0);
					graph.target.text = MSG.GetWord("cible") + VarG.twoPoints +
					                    RefLyokoLife.Get(charaName).GetTranslatedName().ToUpper();
					lGuide.EnableRvoController();
					lGuide.StartMove();
					AffMultiple(
						MSG.GetWord("enabled") + VarG.twoPoints + MSG.GetWord("cloneMove"),
						MSGcolor.blue);
					graph.mainAnimator.Play("clonageWindow_onLwSet", 0, 1);
					graph.dna.Play("adnGreenAnim");
					graph.dna1.Play("adnGreenAnim");
					autoMove = true;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns early when nothing was created. The clone is found by name and skipped if it is
		/// already inDestruction, so a second call does not devirtualise it twice. cloneStatus is
		/// not changed here; Raz_FromRestart resets it.
		/// </summary>
		public void EndClone(bool appelDepuisFermeture = false) {
			if (cloneStatus == VirtualBuildStatus.notCreated) {
				return;
			}
			
			//Destroy clone & delete link
			if (LyokoGuide.GetByName(Lex.XANA) != null) {
				if (LyokoGuide.GetByName(Lex.XANA).status != VirtualBuildStatus.inDestruction) {
					LyokoGuide.GetByName(Lex.XANA)?.Devirtualiser(false, DematerOriginType.KILL);
				}
			}
			
			lGuide = null;
			SetTransmitDataMode(false);

			if (!appelDepuisFermeture) {
				CloseWin(false);
			}
		}
	}
}
