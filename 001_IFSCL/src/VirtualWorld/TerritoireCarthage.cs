/*
 * Sets up and drives the Carthage sector on top of the base territory: its embarking pods, the
 * maze, the maze disc, the garage skid and the interface terminal. Initialisation hides the scene
 * pieces, builds the navskid pod array and may attach a maze manager, and it must run before the
 * pod lookups. The garage skid is built and torn down by DOTween tweens on the shared
 * garageSkidMaterials, and the onCompleteCalled flag gates which finishing step runs. Destruction
 * is handled in two steps: OnDestructionStarted notifies the SC programs and clears the interface
 * user, and OnDestructionEnded resets the maze status.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
	public class TerritoireCarthage : Territoire
	{
		/// <summary>
		/// Static, so one interface user is shared by every instance. SetCarthageInterface_User
		/// sets it and KillCarthageInterface_User clears it.
		/// </summary>
		public static LyokoGuide carthageInterfaceUser;
		public List<MazeSpecialTile> mazeSpecialTiles = new List<MazeSpecialTile>();
		[HeaderAttribute("carthage specifics")]
		public GameObject carthageInterfaceChild;
		public GameObject maze3d;
		public GameObject garageSkid3d;
		public CarthageElement garageSkidEntry;
		public CarthageElement embarkingPod_skidbladnir;
		public CarthageElement embarkingPod_navskidP;
		public CarthageElement embarkingPod_navskidS;
		public CarthageElement embarkingPod_navskidY;
		public CarthageElement embarkingPod_navskidR;
		[HideInInspector]
		public CarthageElement[] embarkingPod_ForNavskids;
		public CarthageElement embarkingPod_entrance;
		public List<CarthageBridge> bridges = new List<CarthageBridge>();
		public CarthageElement[] garageAppearPoints;
		public CarthageElement[] coreAppearPoints;
		public MeshFilter anneauCarthageMeshFilter;
		public MeshRenderer stairsMeshRenderer;
		public Mesh anneauSkidMesh;
		public Mesh anneauMesh;
		public GameObject corePlane;
		public GameObject coreRegenFX;
		public ParticleSystem shieldDownFX;
		public GameObject antiFallMazeClosingCollider;
		[HeaderAttribute("tunnels")]
		public CarthageTunnelElement tunnelBanquise;
		public CarthageTunnelElement tunnelDesert;
		public CarthageTunnelElement tunnelForet;
		public CarthageTunnelElement tunnelMontagne;
		[HeaderAttribute("autres")]
		public CarthageElement domeBridge;
		public CarthageElement garageSkid;
		public CarthageElement domeVoid;
		public CarthageElement arena;
		public CarthageElement core;
		public CarthageElement coreDown;
		public CarthageElement southPole;
		public CarthageElement destroyFX;
		public CarthageElement carthageInterface;
		public CarthageElement mazeDisc;
		public CarthageElement towerCarthage;
		public CarthageElement skidbladnirAnchor;
		public CarthageElement outGarageSkidAnchor;
		public GameObject fixPathNoMaze;
		public GameObject navmeshFlee;
		public Collider mazeEntryCollider;
		public GameObject towerRoomZone;
		public GameObject domeBridgeZone;
		public GameObject coreRoomZone;
		public GameObject garageRoomZone;
		public GameObject keyRoomZone;
		public GameObject arenaZone;
		public GameObject arenaZone2;
		public GameObject garageElevatorZone;
		public GameObject domeElevatorZone;
		public GameObject mazeEntryZone;
		public GameObject carthageDomeSensors;
		/// <summary>
		/// The garage skid dissolve is drawn by tweening "_DissolveDistance", "_Interpolation" and
		/// "_Origin" on these materials. Creation ends at 3350 and destruction ends at 3000.
		/// </summary>
		public Material[] garageSkidMaterials;
		/// <summary>
		/// Set by DelayedAppear so the elevator and skid appear only once per creation. It is
		/// cleared at the start of EnableGarageSkid and by FinishGarageSkidCreation.
		/// FinishGarageSkidDestruction does nothing while it is true.
		/// </summary>
		private bool onCompleteCalled;
		/// <summary>
		/// Returns the first of the four navskid pods (order P, R, Y, S) that no virtualized
		/// warrior holds. When all four are taken and withCockpit is true, the skidbladnir pod is
		/// returned only if no virtualized warrior holds it. Otherwise returns null.
		/// </summary>
		public CarthageElement GetEmptyPod(bool withCockpit = false, bool  excludeTargetedOnes = true) {
			CarthageElement elementChoisi = null;
			foreach (CarthageElement podEnCourse in embarkingPod_ForNavskids) {
				// The pod is taken as the answer first and dropped as soon as any virtualized
				// warrior's guide is found holding it.
				elementChoisi = podEnCourse;
				foreach (LyokoGuerrier guerrierEnVen in LyokoGuerrier.listeLG) {
					if (guerrierEnVen.IsVirt()) {			
						if (guerrierEnVen.GetGuide(true).skidPodProfile.GetCurrentPod() == podEnCourse) {
							elementChoisi = null;
							break;
						}
					}
				}
				if (elementChoisi != null) {
					return elementChoisi;
				}
			}
			if (withCockpit) {
				foreach (LyokoGuerrier guerrierEnVen in LyokoGuerrier.listeLG) {
					if (guerrierEnVen.IsVirt()) {		
						if (guerrierEnVen.GetGuide(true).skidPodProfile.GetCurrentPod() == embarkingPod_skidbladnir) {
							return null;
						}
					}
				}
				return embarkingPod_skidbladnir;
			}
			return null;
		}

		/// <summary>
		/// Matches by substring, not by exact name. The navskid pods are checked in array order
		/// before the skidbladnir pod, so the first name that contains _pod wins. Logs an error and
		/// returns null when nothing matches.
		/// </summary>
		public CarthageElement GetPodFromName(string _pod) {
			foreach (CarthageElement element in embarkingPod_ForNavskids) {
				if (element.name.Contains(_pod)) {
					return element;
				}
			}
			if (embarkingPod_skidbladnir.name.Contains(_pod)) {
				return embarkingPod_skidbladnir;
			}
			Debug.LogError("pod not found");
			return null;
		}

		/// <summary>
		/// A pod counts as occupied only when a warrior that is currently virtualized has it as its
		/// guide's current pod. Pods held by devirtualized warriors count as empty.
		/// </summary>
		public bool IsPodEmpty(CarthageElement _pod) {
			foreach (LyokoGuerrier guerrierEnVen in LyokoGuerrier.listeLG) {
				if (guerrierEnVen.IsVirt()) {
					if (guerrierEnVen.GetGuide(true).skidPodProfile.GetCurrentPod() == _pod) {
						return false;
					}
				}
			}
			return true;
		}

		public bool IsPodEmpty(string _seaVname) {
			return IsPodEmpty(GetPodFromName(_seaVname));
		}

		/// <summary>
		/// The SC tunnel program, the garage skid, the interface user, the maze manager and the
		/// sensors program are each told before base.OnDestructionStarted runs.
		/// </summary>
		public override void OnDestructionStarted() {
			Fx_Vmap.Create(FxType.destructionCarthage, VarG.carthage.gameObject.transform.position, this, gameObject.layer, null);
			ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).OnCarthageStartDestruction();
			VarG.garageSkid.OnCarthageStartDestruction();
			KillCarthageInterface_User();
			GetSuperc().mazeManager.Raz();
			ProgramsF.GetAByOS<PrgCarthageSensors>(OSTarget.SC).OnCarthageStartDestruction();
			base.OnDestructionStarted();
		}

		/// <summary>
		/// Closes the data flux window first, even when no one is using the interface. The reset
		/// and the disappear animation run only when a user is set.
		/// </summary>
		public void KillCarthageInterface_User() {
			if (ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).IsOpen(false)) {
				ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).CloseWin(false);
			}
			if (carthageInterfaceUser != null) {	
				carthageInterfaceUser.currentActionInterface = ActionInterface.none;
				carthageInterfaceUser = null;
				carthageInterfaceChild.GetComponent<Animator>().Play("TowerInterface_Disappear");
			}
		}

		public void OnDestructionEnded() {
			ProgramsF.GetAByOS<PrgCarthageCoreStatus>(OSTarget.SC).OnCarthageDestruction();
			// Unlike OnDestructionStarted, this step checks that a maze manager exists before
			// resetting it to notCreated.
			if (superc.mazeManager) {
				superc.mazeManager.SetStatus(VirtualBuildStatus.notCreated);
			}
		}

		/// <summary>
		/// Opposite of KillCarthageInterface_User: shows the terminal, plays the appear animation
		/// and opens the data flux program.
		/// </summary>
		public void CallInterface() {
			carthageInterface.gameObject.SetActive(true);
			carthageInterfaceChild.SetActive(true);
			carthageInterfaceChild.GetComponent<Animator>().Play("TowerInterface_Appear");
			ProgramsF.GetAByOS<PrgCarthageDataFlux>(OSTarget.SC).Execution(true, false);
		}

		private void OnGarageSkidCreationTweenComplete() {
			FinishGarageSkidCreation();
		}


		/// <summary>
		/// maze3d is hidden in both cases; OnMazeOpenEnded shows it again later. Turning the maze
		/// on hides the fixed path, closes the maze as unresolved and disables the bridges. Turning
		/// it off does the reverse.
		/// </summary>
		public void EnableMaze(bool onOff) {
			Debug.Log("EnableMaze: " + onOff);
			fixPathNoMaze.SetActive(!onOff);
			maze3d.SetActive(false);

			if (onOff) {
				GetMaze().statusM = MazeStatus.closed_Unresolved;
				CarthageBridge.EnableBridges(false);
			} else {
				GetMaze().statusM = MazeStatus.resolved_OR_Disabled;
				CarthageBridge.EnableBridges(true);
			}
		}

		/// <summary>
		/// Closes every tunnel. A maze still inCreation is marked created, and any other maze
		/// status is left alone.
		/// </summary>
		public void OnSectorCreated(bool direct) {
			ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC).CloseAllTunneOnCreation();
			if (GetMaze().GetStatus() == VirtualBuildStatus.inCreation) {
				GetMaze().SetStatus(VirtualBuildStatus.created);
			}
		}

		/// <summary>
		/// Skips a running skid tween by killing it and snapping the dissolve to its end value:
		/// 3350 for creation and 3000 for destruction. It then runs the matching finish step at
		/// once.
		/// </summary>
		public void OnClockTimeSkip() {
			if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation) { 
				foreach (Material material in garageSkidMaterials) { 
					material.DOKill();
					material.SetFloat("_DissolveDistance", 3350); 
				} 
				FinishGarageSkidCreation(); 
			}
			if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inDestruction) {
				foreach (Material material in garageSkidMaterials) { 
					material.DOKill();
					material.SetFloat("_DissolveDistance", 3000);
				}
				FinishGarageSkidDestruction();
			}
		}

		/// <summary>
		/// Example: with lyokoOnStartup true and sector5ExtrasOnStartup 2 or more, the maze is
		/// notCreated and the garage skid is built at once. A value of 1 gives a created maze and
		/// no skid, and 0 or less gives neither. Without lyokoOnStartup, neither is present.
		/// </summary>
		public void SetupWithOptions(bool matercodeCarthage, bool lyokoOnStartup, int sector5ExtrasOnStartup) {
			if (matercodeCarthage) {
				VarG.carthage.ObtainMaterCodes(false);
			} else {
				VarG.carthage.LooseMaterCodes();
			}
			if (lyokoOnStartup) {	
				if (sector5ExtrasOnStartup >= 2) {
					this.GetMaze().SetStatus(VirtualBuildStatus.notCreated);
					EnableGarageSkid(true, true);
					return;
				} else if (sector5ExtrasOnStartup == 1) {
					this.GetMaze().SetStatus(VirtualBuildStatus.created);
				} else {
					this.GetMaze().SetStatus(VirtualBuildStatus.notCreated);
				}
				EnableGarageSkid(false, true);
			} else {
				this.GetMaze().SetStatus(VirtualBuildStatus.notCreated);
				EnableGarageSkid(false, true);
			}
		}

		public void EnableMazeDisc(float distance) {
			// DOKill stops a shrink that DisableMazeDisc may have started, so the new scale set
			// here is not overwritten.
			navmeshFlee.SetActive(true);
			mazeDisc.transform.DOKill();
			mazeDisc.transform.localScale = new Vector3(distance, 1f, distance);
			mazeDisc.gameObject.SetActive(true);
		}

		public void DisableMazeDisc() {
			// Shrinks only X and Z to 0 over 0.5 s and leaves the disc object active. KillMazeDisc
			// is the call that hides it.
			mazeDisc.transform.DOScaleX(0, 0.5f).SetEase(Ease.Linear);
			mazeDisc.transform.DOScaleZ(0, 0.5f).SetEase(Ease.Linear);
			navmeshFlee.SetActive(false);
		}

		public void UpdateMazeDiscSize(float distance) {
			mazeDisc.transform.DOKill();
			mazeDisc.transform.localScale = new Vector3(distance, 1f, distance);
		}

		public void KillMazeDisc() {
			mazeDisc.transform.DOKill();
			mazeDisc.GetComponentInChildren<MeshRenderer>(true).material.DOKill(); // found while hidden: Carthage's set-up hides the disc
			mazeDisc.gameObject.SetActive(false);
			navmeshFlee.SetActive(false);
		}

		public void ResolveMazeKey() {
			// Resolves only a maze whose status is created. Otherwise it just shows a debug
			// message and changes nothing.
			if (GetMaze().GetStatus() == VirtualBuildStatus.created) {
				Debug.Log("ResolveMazeKey");
				maze3d.SetActive(false);
				CarthageBridge.EnableBridges(true);
				fixPathNoMaze.SetActive(true);
				GetMaze().statusM = MazeStatus.resolved_OR_Disabled;
			} else {
				MSG.AffDebugInfo("resolve maze key but maze isn't created, maze resolution partially failed");
			}
		}

		public void OnMazeOpenEnded() {
			maze3d.SetActive(true);
		}

		/// <summary>
		/// Building the skid needs it to be notCreated and needs energy. When AskAndSendEnergy
		/// refuses, the method returns before OnNewStatus and before the ring mesh swap. Removal
		/// applies only when the skid is inCreation or created. The ring mesh follows onOff even
		/// when the status did not change.
		/// </summary>
		public void EnableGarageSkid(bool onOff, bool direct = false) {
			Debug.Log("EnableGarageSkid " + onOff);
			onCompleteCalled = false;
			if (onOff && VarG.garageSkid.GetStatus() == VirtualBuildStatus.notCreated) {
				if (VarG.garageSkid.AskAndSendEnergy()) {
					VarG.garageSkid.SetStatus(VirtualBuildStatus.inCreation);
					// withFx is the opposite of direct, so an instant build spawns no elevator
					// effect.
					DelayedAppear(!direct);
					foreach (Material material in garageSkidMaterials) {
						material.DOKill();
						material.DOFloat(1f, "_Interpolation", 1f); 
						material.SetVector("_Origin", new Vector4(0, -14996, 0, 0));

						if (direct) {
							material.SetFloat("_DissolveDistance", 3350);			
							FinishGarageSkidCreation();
						} else {
							// Example: when carthageParam is created, the dissolve runs from 3000
							// to 3350 over 30 s. Otherwise it runs from 2800 to 3350 over 70 s.
							// Each material's tween calls the finish step when it completes.
							if (VarG.carthageParam.GetStatus() == VirtualBuildStatus.created) {
								material.SetFloat("_DissolveDistance", 3000);	
								material.DOFloat(3350f, "_DissolveDistance", 30f).OnComplete(OnGarageSkidCreationTweenComplete);
							} else {
								material.SetFloat("_DissolveDistance", 2800);
								material.DOFloat(3350f, "_DissolveDistance", 70f).OnComplete(() => {FinishGarageSkidCreation();});
							}
						}

					}
				} else {
					return;
				} 	
			} else if (!onOff) {
				if (VarG.garageSkid.GetStatus() == VirtualBuildStatus.inCreation || VarG.garageSkid.GetStatus() == VirtualBuildStatus.created) {
					VarG.garageSkid.SetStatus(VirtualBuildStatus.inDestruction);
					foreach (Material material in garageSkidMaterials) {
						material.DOKill();
						material.SetVector("_Origin", new Vector4(0, -14996, 0, 0)); 
						if (direct) {
							material.SetFloat("_DissolveDistance", 3000);
							FinishGarageSkidDestruction();
						} else {
							if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.inCreation) {
								material.SetFloat("_DissolveDistance", 3500);
							}
							// Removal tweens the dissolve down to 3000 over 15 s, then calls
							// FinishGarageSkidDestruction.
							material.DOFloat(3000f, "_DissolveDistance", 15).OnComplete(
								() => {FinishGarageSkidDestruction();}
							);
						}
					} 
					
					// The skid model is turned on again so the dissolve-out can be seen, and the
					// elevator effect plays. The elevator object itself is hidden at once, whether
					// direct or not.
					if (!direct) {
						garageSkid3d.SetActive(true);
						Fx_Vmap.Create(FxType.ascenseurAppear, CarthageAscenseur.ascenseurGarage.axis.transform.position, VarG.carthage, CarthageAscenseur.ascenseurGarage.gameObject.layer, CarthageAscenseur.ascenseurGarage.axis.gameObject);
					}
					CarthageAscenseur.ascenseurGarage.gameObject.SetActive(false);
					VarG.garageSkid.OnDestruction();
				} 
			} 
			 
			VarG.garageSkid.OnNewStatus();

			if (onOff) {
				anneauCarthageMeshFilter.mesh = anneauSkidMesh;
			} else {
				anneauCarthageMeshFilter.mesh = anneauMesh;
			}
		}

		public override Territoire Initialisation(string a,Vector2Int _bipolarCoordinates, Supercalculateur MONDEV, TerritoireType territoireType, 
		bool withMazeManager = false, bool _materCodesObtenus = false, bool _isCoreSector = false) {
			// The base is set up first. Then the maze-closing collider, interface, destroy effect,
			// maze disc, flee navmesh and stairs are hidden, and the dome sensors are shown.
			base.Initialisation(a,_bipolarCoordinates,MONDEV,territoireType, withMazeManager, _materCodesObtenus, _isCoreSector);
			antiFallMazeClosingCollider.SetActive(false);
			carthageInterface.gameObject.SetActive(false);
			destroyFX.gameObject.SetActive(false);
			destroyFX.gameObject.GetComponent<MeshRenderer>().enabled = false;
			mazeDisc.gameObject.SetActive(false);
			navmeshFlee.SetActive(false);
			carthageDomeSensors.SetActive(true);
			stairsMeshRenderer.enabled = false;
			VarG.garageSkid.OnCarthageInit(garageSkid3d);
			embarkingPod_ForNavskids = new CarthageElement[] {embarkingPod_navskidP, embarkingPod_navskidR, embarkingPod_navskidY, embarkingPod_navskidS};
			if (withMazeManager) {
				// The MazeManager is added to the game scene object, not to this territory, and is
				// stored on the supercomputer.
				superc.mazeManager = GameScene.Instance.gameObject.AddComponent<MazeManager>();
				superc.mazeManager.Init(this);
			}
			foreach (Material material in garageSkidMaterials) {
				material.SetFloat("_Interpolation", 1f);
			}
			return this;
		}

		/// <summary>
		/// Marks the skid build as ended and eases "_Interpolation" back to 0.1 over 1 s. It clears
		/// onCompleteCalled so a later destruction can finish.
		/// </summary>
		private void FinishGarageSkidCreation() {
			VarG.garageSkid.OnCreationEnded();
			onCompleteCalled = false;
			foreach (Material material in garageSkidMaterials) {
				material.DOFloat(0.1f, "_Interpolation", 1f);
			}
		}

		private void DelayedAppear(bool withFx) {
			if (onCompleteCalled) {
				return;
			}
			onCompleteCalled = true;
			CarthageAscenseur.ascenseurGarage.gameObject.SetActive(true);
			if (withFx) {
				Fx_Vmap.Create(FxType.ascenseurAppear, CarthageAscenseur.ascenseurGarage.axis.transform.position, VarG.carthage, CarthageAscenseur.ascenseurGarage.gameObject.layer, CarthageAscenseur.ascenseurGarage.axis.gameObject);
			}
			garageSkid3d.SetActive(true);
		}

		/// <summary>
		/// Hides the skid model, sets the status to notCreated and eases "_Interpolation" to 0.1.
		/// All of this is skipped while the appear flag from DelayedAppear is still set.
		/// </summary>
		public void FinishGarageSkidDestruction() {
			if (onCompleteCalled) {
				return;
			}
			garageSkid3d.SetActive(false);
			onCompleteCalled = false;
			VarG.garageSkid.SetStatus(VirtualBuildStatus.notCreated);
			foreach (Material material in garageSkidMaterials) {
				material.DOFloat(0.1f, "_Interpolation", 1f);
			}
		}

		public void SetCarthageInterface_User(LyokoGuide lg) {
			// Passing null clears the user with no log.
			if (lg != null) { Debug.Log("SET CARTHAGE INTERFACE USER " + lg.nom); }
			carthageInterfaceUser = lg;
		}
	}
}
