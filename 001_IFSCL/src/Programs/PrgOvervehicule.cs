/*
 * Runs the three overvehicle programs on the SC terminal. Each instance registers in a shared
 * three-slot array by its window config, then binds by name to a virtual-world vehicle once
 * vehicles are initialized. Terminal commands reach AutoCreate or Execution, which run a chain of
 * checks on the target warrior and either report the refusal or call ConfirmOpen to open the
 * window. Opening sets the appear animation; finishing starts materialization or a glitch when the
 * vehicle is flagged as bugged, and EndAnimMater decides whether it is kept and where it spawns.
 * OnAllPrgCreated must have filled every slot before any static loop here runs, since those loops
 * dereference each entry.
 */
using UnityEngine;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs {
	public class PrgOvervehicule : ProgramsF {
		public static CodeStudyProgression study = new CodeStudyProgression(StudyConfigName.overv);
		/// <summary>
		/// Slot 0 is overbike, 1 overboard and 2 overwing, filled by OnAllPrgCreated; the static
		/// loops below read every slot without a null check.
		/// </summary>
		public static PrgOvervehicule[] liste = new PrgOvervehicule[3];
		public FOvervehiculePrefab graph;
		public IFSCL.VirtualWorld.OverVehicle link;
		public LyokoGuerrier originalLwTarget;
		/// <summary>
		/// Same index order as liste, so the slot an instance lands in picks its matching vehicle
		/// name for graph.Init.
		/// </summary>
		private static readonly string[] namesAtInit = new string[] {
			"overbike", "overboard", "overwing"
		};

		public PrgOvervehicule(params object[] args) : base(args) {
		}

		public static void ClearLikeDomainReload() {
			// Leaves three empty slots; instances must register again through OnAllPrgCreated
			// before the static loops are used.
			liste = new PrgOvervehicule[3];
		}

		public static void RazALL() {
			liste = new PrgOvervehicule[3];
		}

		public override void Initialisation(FContentPrefab fenetreGameObject) {
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FOvervehiculePrefab>();
		}

		public override void OnAllPrgCreated() {
			switch (GetFenetreConfig()) {
				case ProgramConfigName.overbike:
					liste[0] = this;
					break;
				case ProgramConfigName.overboard:
					liste[1] = this;
					break;
				case ProgramConfigName.overwing:
					liste[2] = this;
					break;
			}
			// A config matching none of the three cases gives -1 here, and namesAtInit[-1] throws,
			// so every instance needs one of those configs.
			int index = System.Array.IndexOf<PrgOvervehicule>(liste, this);
			graph.Init(this, namesAtInit[index]);
		}

		/// <summary>
		/// Resolves each program's link by graph.nom and reports a critical info message when the
		/// lookup or the name check does not match, then resets that link's compilation time.
		/// </summary>
		public static void OnVehiclesInitEnded() {
			foreach (PrgOvervehicule prg in liste) {
				if (IFSCL.VirtualWorld.OverVehicle.GetByName(prg.graph.nom) == null) {
					MSG.AffCriticalInfo("Error overvehicle settingName for overvehicle " + prg.graph.nom);
				}
				prg.link = IFSCL.VirtualWorld.OverVehicle.GetByName(prg.graph.nom);
				if (prg.link == null) {
					MSG.AffCriticalInfo("setting LINK for overvehicle");
				}
				if (prg.link.GetNom() != prg.graph.nom) {
					MSG.AffCriticalInfo(prg.link.GetNom() + "!=af.nom");
				}
				prg.link.RazCompilationTime(false);
			}
		}

		public static PrgOvervehicule GetByName(string _nomOverV) {
			// Matching ignores case and accepts the internal or the translated name; "OverBike"
			// finds the program whose graph.nom is "overbike". The result is null when nothing
			// matches.
			_nomOverV = _nomOverV.ToLower();
			foreach (PrgOvervehicule prg in liste) {
				if (prg.graph.nom.ToLower() == _nomOverV || prg.graph.translatedName.ToLower() == _nomOverV) {
					return prg;
				}
			}
			return null;
		}

		public static bool AreInstalledOnSc() {
			return ProgramsF.GetA_SC<PrgOvervehicule>().installed;
		}

		/// <summary>
		///     Close window
		///     Declenchée par l'animation à la fin de son execution
		/// </summary>
		private void EndAnimDemater() {
			CloseWin(false);
		}

		//-------------------------------------------------------DEMATER
		public void OnDemater(IFSCL.VirtualWorld.DematerOriginType _origin) {
			// During a restart nothing runs, not even LeaveAllDrivers.
			if (RAZ.restarting)
				return;
			Debug.Log("OnDemater " + graph.nom + " / from: " + _origin.ToString());
			// An RTTP origin only runs the close cleanup, with no message, sound or CloseWin;
			// every other origin announces the dematerialization.
			if (_origin == IFSCL.VirtualWorld.DematerOriginType.RTTP) {
				OnCloseStarted();
			} else {
				AffMultiple(MSG.GetWord("Mdemater") + " " + graph.nom, MSGcolor.blue);
				// A MISSION_START origin skips the sound and is passed on as a direct close.
				if (_origin != IFSCL.VirtualWorld.DematerOriginType.MISSION_START) {
					BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.overvDemater, OSTarget.SC);
				}
				if (IsOpen(false)) {
					CloseWin(_origin == IFSCL.VirtualWorld.DematerOriginType.MISSION_START);
				} else {
					// With the window already shut, OnCloseStarted is called directly so the link
					// notification and beep cleanup still happen.
					OnCloseStarted(_origin == IFSCL.VirtualWorld.DematerOriginType.MISSION_START);
				}
			}
			link.LeaveAllDrivers();
		}

		//------------------------------------START OPEN

		public void Execution(string nomLG, bool withErrorMessage = true, bool direct = false) {
			// Checks run in this order and the first failure ends the call; each message appears
			// only when withErrorMessage is true, and nothing opens. The window must be fully
			// Closed and the vehicle unused.
			if (etat != OpenCloseStatus.Closed || link.IsUsed()) {
				if (withErrorMessage) {
					AffDejaInit(graph.nom, MSGcolor.blue);
				}
			} else {
				// Blocked while the Carthage data-flux interval runs or someone is using the
				// Carthage interface.
				if (ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).T_Intervale.IsRunning() || IFSCL.VirtualWorld.TerritoireCarthage.carthageInterfaceUser != null) {
					if (withErrorMessage) {
						CompositeAnomaly(MSG.GetWord("Mmater") + VarG.twoPoints + MSG.GetWord("indispo"), MSG.GetAnomaly("impoInterfaceUtilisation"));
					}
				} else {
					// A running reuse timer means the vehicle is still in its cooldown.
					if (link.time_TillReuse.IsRUNNING()) {
						if (withErrorMessage) {
							CompositeAnomaly(MSG.GetWord("Mmater") + VarG.twoPoints + MSG.GetWord("indispo"), MSG.GetAnomaly("programNotCompiledBefore"));
						}
					} else {
						if (link.IsThereDriver()) {
							if (withErrorMessage) {
								AffMultiple(graph.nom + " " + MSG.GetWord("dejaMater"), MSGcolor.blue);
							}
						} else {
							originalLwTarget = LyokoGuerrier.GetByName(nomLG);
							if (!originalLwTarget.IsVirt()) {
								if (withErrorMessage) {
									AffMultiple(nomLG + " " + MSG.GetWord("pasVirt") + ", " + graph.nom + " " + MSG.GetWord("pasMater"), MSGcolor.blue);
								}
							} else {
								if (originalLwTarget.IsInSkidbladnirOrNavskid(false)) {
									if (withErrorMessage) {
										AffMultiple(nomLG + VarG.twoPoints + MSG.GetWord("erreurCoord"), MSGcolor.blue);
									}
								} else {
									if (originalLwTarget.GetGuide(true).IsJammedByGuardian()) {
										if (withErrorMessage) {
											AffMultiple(nomLG + VarG.twoPoints + MSG.GetWord("erreurCoord"), MSGcolor.blue);
										}
									} else {
										if (originalLwTarget.controle != XanaControlStatus.None) {
											if (withErrorMessage) {
												AffMultiple(MSG.GetAnomaly("ImpoXanatif"), MSGcolor.grey);
											}
										} else {
											if (originalLwTarget.IsUnconscious() || originalLwTarget.GetGuide(true).IsSupersmoked()) {
												if (withErrorMessage) {
													AffMultiple(MSG.GetAnomaly("ImpoInconscient"), MSGcolor.grey);
												}
											} else {
												if (originalLwTarget.IsInTransporteur()) {
													if (withErrorMessage) {
														AffMultiple(MSG.GetAnomaly("ImpoTransporteur"), MSGcolor.grey);
													}
												} else {
													// A territory being destroyed does not refuse the
													// request: it flags the next materialization as
													// bugged and opens anyway, so the glitch path runs.
													if (originalLwTarget.GetGuide(true).GetTerritoire().GetStatus() == VirtualBuildStatus.inDestruction) {
														Debug.Log("SET NEXT overv MATER as BUGGUED for " + originalLwTarget.nomTraduit);
														link.nextMaterBuggued = true;
														ConfirmOpen(withErrorMessage, direct);
													} else {
														// Outside Carthage this path leaves nextMaterBuggued
														// as it was.
														if (originalLwTarget.GetGuide(true).GetTerritoire() != VarG.carthage) {
															ConfirmOpen(withErrorMessage, direct);
														} else {
															var gui = originalLwTarget.GetGuide(true);
															if (gui.GetTerritoire() == VarG.carthage) {
																// In Carthage the flag comes from
																// CanMaterOverVCarthage, so only the allowed dome
																// and core positions give a normal materialization.
																link.nextMaterBuggued = !CanMaterOverVCarthage(gui);
															}
															ConfirmOpen(withErrorMessage, direct);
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

		public void ConfirmOpen(bool _withErrorMessage, bool _direct) {
			// A bugged request on a vehicle that is not yet materialized only adds a warning; the
			// window still opens.
			if (!link.IsMater() && link.nextMaterBuggued) {
				if (_withErrorMessage) {
					Aff("indispoCond", MSGcolor.grey);
				}
			}
			OpenWin(_withErrorMessage, _direct);
		}

		public bool CanMaterOverVCarthage(IFSCL.VirtualWorld.LyokoGuide lg) {
			// Allowed positions are the dome bridge, the dome void, and the core room only when
			// HasElementProximity reports coreDown with argument 0; any other position returns
			// false.
			if (lg.carthageProfile.cPos == CarthagePos.domeBridge || lg.carthageProfile.cPos == CarthagePos.domeVoid || (lg.carthageProfile.cPos == CarthagePos.coreRoom && lg.carthageProfile.HasElementProximity(VarG.carthageParam.coreDown, 0))) {
				return true;
			}
			Debug.Log("SET NEXT overv MATER as BUGGUED for " + lg.nomTraduit);
			return false;
		}

		public void ExecuteOnlyIfMaterialized() {
			// Calls the two-bool Execution overload, not the warrior-targeted one above, and only
			// when the vehicle status is created.
			if (link.GetStatus() == VirtualBuildStatus.created) {
				Execution(false, false);
			} else {
				AffMultiple(link.nom + VarG.twoPoints + MSG.GetWord("noinit"), MSGcolor.grey);
			}
		}

		public static void AutoCreate(bool withErrorMessage = true) {
			// Stops with one message when all three vehicles are in use.
			if (VarG.overwing.IsUsed() && VarG.overbike.IsUsed() && VarG.overboard.IsUsed()) {
				MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("vehiculesTousPris"), OSTarget.SC, MSGcolor.grey);
				return;
			}
			// With Aelita as the only virtualized warrior, she gets the first free vehicle in the
			// order overwing, overbike, overboard, and only one vehicle is requested.
			if (VarG.aelita.IsVirt() && VarG.aelita.IsSoleVirtualized_JeremieWarrior()) {
				if (!VarG.overwing.IsUsed()) {
					GetByName("overwing").Execution("aelita", true, false);
					return;
				}
				if (!VarG.overbike.IsUsed()) {
					GetByName("overbike").Execution("aelita", true, false);
					return;
				}
				if (!VarG.overboard.IsUsed()) {
					GetByName("overboard").Execution("aelita", true, false);
					return;
				}
			} else {
				// Otherwise each fixed pairing is attempted on its own, and each Execution reports
				// its own failure.
				GetByName("overboard").Execution("odd", true, false);
				GetByName("overbike").Execution("ulrich", true, false);
				GetByName("overwing").Execution("yumi", true, false);
			}
		}

		/// <summary>
		/// Returns true when the command was consumed; it only acts on the SC with the program
		/// installed, and the localized aliases either auto-create or dematerialize all three with
		/// MANUAL origin.
		/// </summary>
		public static bool CheckCMD(string _cmd) {
			if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
				return false;
			if (!AreInstalledOnSc())
				return false;
			switch (_cmd) {
				case "overv":
				case "overvehicles":
				case "overvehicules":
				case "overvehículos":
					AutoCreate(true);
					return true;
				case "overv.demater":
				case "overvehicles.demater":
				case "overvehicules.demater":
				case "overvehículos.demater":
					VarG.overboard.Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
					VarG.overbike.Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
					VarG.overwing.Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// One value re-opens a materialized vehicle. Two values target a warrior known from the SC
		/// and available, or dematerialize on devirt, demater or dematerialiser; any other second
		/// value prints incorrectValue but still returns true. Other counts return false.
		/// </summary>
		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0) {
			if (!AreInstalledOnSc() || !ProgramsF.IsUsingScOrBranchedLp())
				return false;
			if (IFSCL.VirtualWorld.OverVehicle.IsOverV(cutDebut)) {
				switch (cmdValues.Length) {
					case 1:
						GetByName(cutDebut).ExecuteOnlyIfMaterialized();
						return true;
					case 2:
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable()) {
							GetByName(cutDebut).Execution(cutValeur0, true, false);
							return true;
						}
						if (cutValeur0 == "devirt" || cutValeur0 == "demater" || cutValeur0 == "dematerialiser") {
							IFSCL.VirtualWorld.OverVehicle.GetByName(cutDebut).Devirtualiser(IFSCL.VirtualWorld.DematerOriginType.MANUAL);
							return true;
						}
						MSG.Aff("incorrectValue", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
				}
			}
			return false;
		}

		public override void OnOpenStarted() {
			graph.errorBipLoop.Stop();
			// Re-opening an already materialized vehicle jumps both animations to their end at
			// normalized time 1.
			if (link.IsMater()) {
				graph.lastOpenIsManual = true;
				link.SetStatus(VirtualBuildStatus.created);
				graph.overvAnm.Play("mater" + graph.nom + "Complete", -1, 1f);
				graph.overvMainAnm.Play("overvCompleteAnmStand", -1, 1f);
				Debug.Log("rightBeforeClose");
			} else {
				graph.lastOpenIsManual = false;
				// Bugged: the pixel appear animation is frozen at its first frame with speed 0,
				// the error loop starts, and the compilation time is reset.
				if (link.nextMaterBuggued) {
					CompositeAnomaly(graph.nom, MSG.GetWord("overvCannotBeMat_ProtectedSpace"));
					graph.overvAnm.Play("mater" + graph.nom + "AppearPixel", -1, 0f);
					graph.overvAnm.speed = 0f;
					graph.overvMainAnm.Play("overvCompleteAnmPixel", -1, 0f);
					graph.errorBipLoop.Play();
					link.RazCompilationTime(false);
				} else if (link.AskForEnergy()) {
					graph.overvAnm.Play("mater" + graph.nom + "Appear", -1, 0f);
					graph.overvAnm.speed = 0f;
					graph.overvMainAnm.Play("overvCompleteAnmStand", -1, 0f);
				}
			}
			UpdateErrorBlipLoop();
		}
		//------------------------------------START OPEN
		//---------------------------------------------------------------------------END OPEN

		public override void OnOpenFinished() {
			graph.OnOpenFinished();
			// A bugged vehicle has materialization disabled, plays the glitch and is marked
			// inDestruction.
			if (link.nextMaterBuggued) {
				link.canMaterialize = false;
				graph.OnStartMaterGlitch();
				link.SetStatus(VirtualBuildStatus.inDestruction);
			} else {
				// An already materialized vehicle returns here, before base.OnOpenFinished.
				if (link.IsMater())
					return;
				link.canMaterialize = true;
				if (link.StartMaterialisation()) {
					graph.OnStartMater();
					PlayOneShot(BanqueSonore.instance.data.overvMater);
				}
			}
			base.OnOpenFinished();
		}

		public void EndAnimMater() {
			Debug.Log("EndAnimMater");
			if (link == null) {
				MSG.AffCriticalInfo("overv: link NOT SET!");
			}
			if (graph == null) {
				MSG.AffCriticalInfo("overv: graph NOT SET!");
			}
			if (graph.overvAnm == null) {
				MSG.AffCriticalInfo("overv: graph.overvAnm NOT SET!");
			}
			if (originalLwTarget == null) {
				MSG.AffCriticalInfo("originalLwTarget NOT SET!");
			}

			var garant = originalLwTarget.GetGuide(true);
			// The vehicle is dropped back to notCreated and the window closed when the window is
			// no longer open, the warrior is not virtualized, the guide is missing, disabled or
			// being destroyed, or the Carthage position is not allowed.
			if (!IsOpen(true) || originalLwTarget == null || !originalLwTarget.IsVirt() || garant == null || (garant.GetTerritoire() == VarG.carthage && !CanMaterOverVCarthage(garant)) || (garant.status == VirtualBuildStatus.inDestruction || garant.status == VirtualBuildStatus.disabled)) {
				link.SetStatus(VirtualBuildStatus.notCreated);
				CloseWin(false);
			} else {
				// The point 10 units below the warrior must lie above the digital sea; with y 12
				// and sea level 5, 12-10-5 = -3 rejects it, and with y 20 the result 5 keeps it.
				if (garant.transform.localPosition.y - 10 - garant.GetTerritoire().GetDigitalSeaLevel(false) <= 0) {
					Debug.Log("vehicle is virted inside digital sea (below sea line), so the lyokowarrior cannot go on it");
					link.SetStatus(VirtualBuildStatus.notCreated);
					CloseWin(false);
				} else {
					link.pv = 5;
					link.SetStatus(VirtualBuildStatus.created);
					graph.overvAnm.Play("mater" + graph.nom + "Complete");
					// A falling warrior with no walkable path gets the vehicle 10 units below,
					// takes it as its objective and boards at once; a floor distance of exactly
					// 99999f disables AI movement, and any other value allows it.
					if (garant.T_chute.IsRunning() && !garant.HasWalkablePathUnderneath(true)) {
						var customSpawnMLG = LyokoGuide.Create(graph.nom,
						CRDManager.C(garant.GetTerritoire(), garant.transform.localPosition - Vector3.up * 10, false),
						0, true, false, false);
						garant.SetObjectif(customSpawnMLG, false);
						garant.vehicleProfile.GetIn_Overvehicle(true);
						if (customSpawnMLG.rvoController.GetFloorDistance() == 99999f) {
							customSpawnMLG.AI.AllowsMoving(false);
						} else {
							customSpawnMLG.AI.AllowsMoving(true);
						}
					} else if (garant.carthageProfile.cPos == CarthagePos.domeBridge) {
						Debug.Log("Checking Appear points - onDomeBridge");
						var customSpawnMLG = LyokoGuide.Create(graph.nom,
						CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_VehicleAppearPoint(false).transform.localPosition, false),
						0, true, false, false);
						customSpawnMLG.carthageProfile.SetPos(CarthagePos.domeVoid);
					} else if (garant.carthageProfile.cPos == CarthagePos.coreRoom) {
						Debug.Log("Checking Appear points - inCoreRoom");
						var customSpawnMLG = LyokoGuide.Create(graph.nom,
						CRDManager.C(VarG.carthage, CarthageAppearPointElement.Get_VehicleAppearPoint(true).transform.localPosition, false),
						0, true, false, false);
						customSpawnMLG.carthageProfile.SetPos(CarthagePos.coreRoom);
					} else {
						Debug.Log("Checking Appear points - none");
						var customSpawnMLG = LyokoGuide.Create(graph.nom,
							CRDManager.C(garant, false),
							0, true, false, false);
					}
				}
			}
		}

		//---------------------------------------------------------------------------END OPEN

		public override void OnCloseStarted(bool direct = false) {
			// Notifies the link with this program, then recomputes every loop volume so another
			// bugged window can take over the beep.
			link.OnCloseWindow(this);
			graph.errorBipLoop.Stop();
			UpdateErrorBlipLoop();
		}

		public override void OnUpdateSoundMuting() {
			UpdateErrorBlipLoop();
		}

		public static void UpdateErrorBlipLoop() {
			// The first open, unmuted program whose link is bugged gets volume 1 and all others
			// get 0; with overbike muted and overboard and overwing both open and bugged,
			// overboard gets 1 and overwing 0.
			bool alreadyPlaying = false;
			foreach (PrgOvervehicule prg in liste) {
				if (!alreadyPlaying && !prg.audioSourceFenetre.mute && prg.IsOpen(false) && prg.link != null && prg.link.nextMaterBuggued) {
					prg.graph.errorBipLoop.volume = 1f;
					alreadyPlaying = true;
				} else {
					prg.graph.errorBipLoop.volume = 0f;
				}
			}
		}
	}

}
