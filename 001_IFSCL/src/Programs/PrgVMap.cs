using PrgWayTower = EVVANO.Programs.PrgWayTower;
using System;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using RTSCam;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class PrgVMap : ProgramsF, IVirtualMapView
	{
		public FVMapPrefab graph;

		public Territoire displayedTerritoire { get; set; }

		public bool dezoomCompletActif;

		public CibleOver cibleOver;

		private bool acceleratedLoc;

		public bool isLocating { get; set; }

		public bool IsTransitioningTO_Raw { get; set; }

		public bool IsTransitioningFROM_Raw { get; set; }

		public bool isLocatingCoordinates;

		public GameObject localisateurCRD { get; set; }

		public CRDManager CRDLOC_Extract { get; set; }

		public RaycastHit hit;

		public bool behindLockCam;

		public IFSCL.AbstractWorld.Camera3D_Manager cam3D;

		private bool skidMode;

		public bool locateMode { get; set; } = true;

		public List<LyokoGuerrier> loc_comToOpen = new List<LyokoGuerrier>();

		public bool logoCanChange = true;

		public PrgVMap(params object[] args) : base(args)
		{
			ProgramsBridge.vmapScView = () => this;
			ProgramsBridge.vmapOnChipChange = () => graph.OnChipChange();
			ProgramsBridge.vmapUpdateChipStates = () => graph.rawLocator.UpdateChipStates();
		}

		public TerritoireType GetDisplayedTerritoireType() => displayedTerritoire.tType;

		void IVirtualMapView.OnSkidDemater(DematerOriginType dematerOriginType) => OnSkidDemater();

		public void SwapBehindLockCam()
		{
			behindLockCam = !behindLockCam;
			graph.UpdateUpperBtn();
		}

		public void OnDestroyFilterComplete()
		{
			DisplayRawLocator(true, false);
			graph.filtreAnimator.Play("visuelVmap_FiltreFlicker", -1, 0f);
		}

		public void CallDestroyFilter()
		{
			graph.filtreAnimator.Play("visuelVmap_Destroy", -1, 0f);
		}

		public void CallDestroyEndSound()
		{
			PlayOneShot(BanqueSonore.instance.data.sectorDestructionConclusion);
		}

		public override void OnCloseFinished()
		{
			// Unity's object-to-bool conversion, so a destroyed sector counts as absent as well as
			// null.
			bool flag = displayedTerritoire;
			if (flag)
			{
				displayedTerritoire.DisplaySea(false);
			}
			IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
			// Cleared before the lab update below, so the hologram lab is refreshed as if no
			// sector were shown.
			displayedTerritoire = null;
			graph.rawCollider.gameObject.SetActive(false);
			graph.SetText("");
			IFSCL.VirtualWorld.VmapCam.instance.Hide(false);
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
			base.OnCloseFinished();
		}

		public override IFSCL.AbstractWorld.Camera3D_Manager GetCam3D()
		{
			return cam3D;
		}

		public override bool CanExecute(bool _withErrorMsg = false)
		{
			// The base check runs without its own message; the broken-system anomaly is the only
			// message this override can raise.
			bool flag = base.CanExecute(false);
			bool flag2 = flag;
			bool result;
			if (flag2)
			{
				bool flag3 = StoryConstantList.GetREF(StoryConstantType.vmapSystemBroke).IsOn();
				bool flag4 = flag3;
				bool flag5 = flag4;
				if (flag5)
				{
					CompositeAnomaly(AnomalyString.vatsOff);
					result = false;
				}
				else
				{
					result = true;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FVMapPrefab>();
			dezoomCompletActif = false;
			cam3D = IFSCL.VirtualWorld.VmapCam.instance;
			graph.rawLocator.camLocator = IFSCL.VirtualWorld.AbstractWorldStage.instance.camLocatorLOAD;
			cibleOver = GameObject.Find("CibleOver").GetComponent<CibleOver>();
			SetSkidMode(false, false);
			cibleOver.Hide(null);
			graph.rawLocator.camLocator.GetComponent<UnityEngine.Camera>().enabled = true;
			// Restarts the locator camera loop from its first frame each time the window is
			// initialised.
			IFSCL.VirtualWorld.AbstractWorldStage.instance.camLocatorParentLOAD.GetComponent<Animator>().Play("CamLocatorLoop", -1, 0f);
			graph.rawCollider.gameObject.SetActive(false);
			graph.rawLocator.gameObject.SetActive(true);
			IFSCL.VirtualWorld.VmapCam.instance.Init();
			graph.SetText("");
			// Has effect only once locateMode is false; see LockCamControl.
			LockCamControl(true);
			graph.Initialisation(this);
		}

		public override void OnOpenCall()
		{
			bool flag = localisateurCRD == null;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				localisateurCRD = new GameObject("localisateurCRD");
				// DropPoint is the one element type Centrer accepts even when it is not in the
				// displayed sector.
				localisateurCRD.AddComponent<LyokoElement>();
				localisateurCRD.GetComponent<LyokoElement>().elementType = ElementTypes.DropPoint;
				localisateurCRD.AddComponent<FollowOnClick>().SetRtsCamera(IFSCL.VirtualWorld.VmapCam.instance.rtsCam);
			}
		}

		public override void OnOpenStarted()
		{
			DisplayRawLocator(true, true);
			IFSCL.VirtualWorld.VmapCam.instance.Show(false);
			// Only a hologram with no target is switched to the map; a skid or other target
			// already chosen is kept.
			if (Holo3D.InstanceLocator.holoTarget == HoloTargetType.none)
			{
				Holo3D.InstanceLocator.SetTarget(HoloTargetType.map, null);
			}
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
			graph.UpdateUpperBtn();
		}

		public override void OnCloseStarted(bool direct = false)
		{
			LockCamControl(true);
			ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).CloseWin(false);
			ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).CloseWin(false);
			ClearResearch();
		}

		public override void CloseWinOnCondition()
		{
			bool flag = StoryConstantList.GetREF(StoryConstantType.vmapCloseLocked).IsOn();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				Aff("fermetureIndispo", MSGcolor.grey);
			}
			else
			{
				CloseWin(false);
			}
		}

		public override void OnSkidDemater()
		{
			SetSkidMode(false, true);
			// After dematerialisation the network view has nothing to follow, so the window closes
			// only when the network is the displayed sector.
			bool flag = displayedTerritoire == VarG.reseau;
			if (flag)
			{
				CloseWin(false);
			}
		}

		public void SetSkidMode(bool onOff, bool withMsg)
		{
			// The shell access badge is hidden on every mode change, including a change to the
			// current mode.
			DebugLogList.LogCarteVirtuelle("Set Skid Mode " + onOff);
			graph.HideShellAccess();
			skidMode = onOff;
			// Hologram switch and message happen only with withMsg, an open window and an existing
			// locator hologram, and only when the target really changes.
			bool flag = withMsg && IsOpen(false) && Holo3D.InstanceLocator != null;
			bool flag2 = flag;
			if (flag2)
			{
				bool flag3 = skidMode;
				bool flag4 = flag3;
				if (flag4)
				{
					bool flag5 = Holo3D.InstanceLocator.holoTarget != HoloTargetType.skid;
					bool flag6 = flag5;
					if (flag6)
					{
						Holo3D.InstanceLocator.SetTarget(HoloTargetType.skid, null);
						Aff("vmapToSkid", MSGcolor.blue);
					}
				}
				else if (Holo3D.InstanceLocator.holoTarget != HoloTargetType.map)
				{
					Holo3D.InstanceLocator.SetTarget(HoloTargetType.map, null);
					Aff("vmapToLyoko", MSGcolor.blue);
				}
			}
			// Runs even when nothing else changed, so the lab always reflects the current sector
			// and mode.
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
		}

		public void OnVirtualShellClosed(Territoire coreSector)
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				return;
			}
			// A search in progress owns the view, so a shell closing during it is ignored.
			bool isLocating = this.isLocating;
			bool flag4 = isLocating;
			bool flag5 = flag4;
			if (flag5)
			{
				return;
			}
			bool flag6 = displayedTerritoire == coreSector;
			bool flag7 = flag6;
			bool flag8 = flag7;
			if (flag8)
			{
				// The Carthage sector falls back to the raw locator instead of closing the window.
				bool flag9 = displayedTerritoire == VarG.carthage;
				bool flag10 = flag9;
				bool flag11 = flag10;
				if (flag11)
				{
					DisplayRawLocator(true, false);
				}
				else
				{
					CloseWin(false);
				}
			}
		}

		public void OnVirtualShellCoreClick(Supercalculateur _vworld)
		{
			Execution(false, false);
			bool flag = _vworld == VarG.scLyoko;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				StartResearch(CRDManager.C("carthage", "arena", true));
				IFSCL.VirtualWorld.VmapCam.DoFollow(VarG.carthageParam.arena.transform, true);
			}
			else
			{
				bool flag4 = IFSCL.Skid.Skidbladnir.instance.IsMater();
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					StartResearch(CRDManager.C(VarG.skidbladnir, true));
					IFSCL.VirtualWorld.VmapCam.DoFollow(VarG.skidbladnir.linkedLGuide.transform, true);
				}
			}
		}

		public void OnSkidSectorChanged(Territoire _t)
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				return;
			}
			bool isFollowing = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing;
			bool flag4 = isFollowing;
			bool flag5 = flag4;
			if (flag5)
			{
				UnityEngine.Debug.Log("VmapCam.instance.rtsCam._followTarget.name = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.name);
				// Reacts only when the skid leaves the network while the network is shown and the
				// camera follows some other guide.
				bool flag8 = _t.tType != TerritoireType.reseau && displayedTerritoire == VarG.reseau && IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget != IFSCL.Skid.Skidbladnir.instance.GetGuide().transform;
				bool flag9 = flag8;
				bool flag10 = flag9;
				if (flag10)
				{
					LyokoGuide component = IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.GetComponent<LyokoGuide>();
					// A docked navskid of the player's camp is relocated into its new sector; any
					// other followed target closes the window.
					bool flag11 = component != null && component.camp == global::Camp.JEREMIE && IFSCL.Skid.Navskid.GetNavskidByName(component.nom, false).IsDocked();
					bool flag12 = flag11;
					bool flag13 = flag12;
					if (flag13)
					{
						StartResearch(CRDManager.C(component, true));
					}
					else
					{
						CloseWin(false);
					}
				}
			}
		}

		private void OnRawLocatorShowCompleted()
		{
			// Tween callbacks that land during a restart must not touch state being rebuilt.
			bool restarting = RAZ.restarting;
			bool flag = restarting;
			bool flag2 = flag;
			if (!flag2)
			{
				UnityEngine.Debug.Log("OnRawLocatorShowCompleted");
				IsTransitioningTO_Raw = false;
				// Re-anchors the drop point to the target sector in case the sector graph changed
				// while the locator was fading in.
				bool flag3 = CRDLOC_Extract != null && CRDLOC_Extract.GetTerritoire() != null && localisateurCRD != null;
				bool flag4 = flag3;
				bool flag5 = flag4;
				if (flag5)
				{
					DebugLogList.LogCarteVirtuelle("CRDLOC_Extract territoire = " + CRDLOC_Extract.GetTerritoire());
					localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
					localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
				}
				// While locateMode is true the map ignores the mouse and the window can be dragged
				// instead.
				locateMode = true;
				graph.rawCollider.gameObject.SetActive(false);
				IFSCL.VirtualWorld.VmapCam.instance.SetMouseEnable(false);
				fGameObject.GetComponent<DragPanel>().enabled = true;
			}
		}

		private void DisplayRawLocator(bool onOff, bool direct = false)
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				DebugLogList.LogCarteVirtuelle(string.Concat("DisplayRawLocator => ", onOff, "  | currentLocateMode = ", locateMode, "  | direct = ", direct));
				DebugLogList.LogCarteVirtuelle("graph.rawLocator.gameObject.activeSelf = " + graph.rawLocator.gameObject.activeSelf);
				bool flag4 = onOff;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					// Shows only when a sector is displayed, or the locator is inactive or fully
					// transparent. A locator that is already visible is left alone.
					bool flag7 = displayedTerritoire != null || !graph.rawLocator.gameObject.activeSelf || graph.rawLocator.GetComponent<CanvasGroup>().alpha == 0f;
					bool flag8 = flag7;
					bool flag9 = flag8;
					if (flag9)
					{
						IsTransitioningTO_Raw = true;
						// With no pending search the sector is cleared, so the locator shows the
						// global view.
						bool flag10 = CRDLOC_Extract == null;
						bool flag11 = flag10;
						bool flag12 = flag11;
						if (flag12)
						{
							DisplaySector(null);
						}
						graph.rawLocator.gameObject.SetActive(true);
						// Stops any running fade first so a fade-out cannot finish after this
						// fade-in and hide the locator again.
						graph.rawLocator.GetComponent<CanvasGroup>().DOKill(false);
						bool flag13 = direct;
						bool flag14 = flag13;
						bool flag15 = flag14;
						if (flag15)
						{
							graph.rawLocator.GetComponent<CanvasGroup>().alpha = 1f;
							OnRawLocatorShowCompleted();
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0f);
						}
						else
						{
							// The fade takes 0.25 s while the field of view jumps to 170 and eases
							// back to 65 over 0.5 s.
							graph.rawLocator.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).OnComplete(OnRawLocatorShowCompleted);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(170f, 0f);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0.5f);
						}
						return;
					}
				}
				else
				{
					// Progress is reset on every hide request, even when the locator is already
					// hidden or fading out.
					graph.rawLocator.RazLoc();
					// IsTransitioningFROM_Raw stops a second hide from restarting the fade.
					bool flag16 = !IsTransitioningFROM_Raw && graph.rawLocator.GetComponent<CanvasGroup>().alpha != 0f;
					bool flag17 = flag16;
					bool flag18 = flag17;
					if (flag18)
					{
						IsTransitioningFROM_Raw = true;
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Smoothing = true;
						// The raw collider is enabled as soon as hiding starts and stays on while
						// the sector is shown.
						graph.rawCollider.gameObject.SetActive(true);
						graph.rawLocator.GetComponent<CanvasGroup>().DOKill(false);
						bool flag19 = direct;
						bool flag20 = flag19;
						bool flag21 = flag20;
						if (flag21)
						{
							graph.rawLocator.GetComponent<CanvasGroup>().alpha = 0f;
							OnRawLocatorHideCompleted();
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0f);
						}
						else
						{
							// Hiding eases the field of view over 1 s, twice as long as showing.
							graph.rawLocator.GetComponent<CanvasGroup>().DOFade(0f, 0.25f).OnComplete(OnRawLocatorHideCompleted);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(170f, 0f);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 1f);
						}
					}
				}
			}
		}

		private void OnRawLocatorHideCompleted()
		{
			bool restarting = RAZ.restarting;
			bool flag = restarting;
			bool flag2 = flag;
			if (!flag2)
			{
				IsTransitioningFROM_Raw = false;
				bool activeAndEnabled = this.graph.isActiveAndEnabled;
				bool flag3 = activeAndEnabled;
				bool flag4 = flag3;
				if (flag4)
				{
					// Unity existence checks; a destroyed locator skips the tutorial and the mode
					// reset.
					bool flag5 = graph.rawLocator;
					bool flag6 = flag5;
					bool flag7 = flag6;
					if (flag7)
					{
						ReadmeOverlay.TryShowTuto(ReadmeCat.locateWithCrd, SavedProfileOptions.tutoCamControl_DisplayedOnce);
					}
				}
				bool flag8 = graph.rawLocator;
				bool flag9 = flag8;
				bool flag10 = flag9;
				if (flag10)
				{
					// Leaving locate mode here lets LockCamControl give the mouse back to the map.
					locateMode = false;
					isLocating = false;
					graph.rawLocator.gameObject.SetActive(false);
				}
				bool activeInHierarchy = graph.gameObject.activeInHierarchy;
				bool flag11 = activeInHierarchy;
				bool flag12 = flag11;
				if (flag12)
				{
					// The pointer check needs a running coroutine, which Unity refuses on an
					// inactive object.
					graph.StartCoroutine(graph.AfterFramePointerCheck());
				}
				else
				{
					UnityEngine.Debug.LogWarning("couldn't start coroutine because object disabled");
				}
			}
		}

		public override void UpdateTimers()
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				bool flag4 = displayedTerritoire != null;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					// The network gets its own camera base, Carthage and its Replika another, and
					// every other sector a third. Without a sector, behindLockCam is ignored.
					bool flag7 = displayedTerritoire.tType == TerritoireType.reseau;
					bool flag8 = flag7;
					bool flag9 = flag8;
					if (flag9)
					{
						IFSCL.VirtualWorld.VmapCam.instance.UpdateBase(true, false, behindLockCam);
					}
					else if (displayedTerritoire.IsCarthageOrReplikaCarthage())
					{
						IFSCL.VirtualWorld.VmapCam.instance.UpdateBase(false, true, behindLockCam);
					}
					else
					{
						IFSCL.VirtualWorld.VmapCam.instance.UpdateBase(false, false, behindLockCam);
					}
				}
				else
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateBase(false, false, false);
				}
				bool flag10 = IsOpen(true) && displayedTerritoire != null;
				bool flag11 = flag10;
				bool flag12 = flag11;
				if (flag12)
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateOnSectorState(displayedTerritoire.GetStatus());
					// Tower triggers are refreshed every tick so they follow camera movement.
					foreach (Tour tour in displayedTerritoire.towerList)
					{
						bool enabled = IFSCL.VirtualWorld.VmapCam.instance.rtCam.enabled;
						bool flag13 = enabled;
						bool flag14 = flag13;
						bool flag15 = flag14;
						if (flag15)
						{
							float num = Vector3.Distance(tour.transform.position, IFSCL.VirtualWorld.VmapCam.instance.rtCam.gameObject.transform.position);
							// Towers farther than 200 units from the map camera show their
							// long-distance trigger. At 200 exactly or nearer it is hidden, and it
							// is always hidden while that camera is disabled.
							bool flag16 = num > 200f;
							bool flag17 = flag16;
							bool flag18 = flag17;
							if (flag18)
							{
								tour.longDistanceTrigger.SetActive(true);
							}
							else
							{
								tour.longDistanceTrigger.SetActive(false);
							}
						}
						else
						{
							tour.longDistanceTrigger.SetActive(false);
						}
					}
				}
				IFSCL.VirtualWorld.VmapCam.instance.SetSensibility();
			}
		}

		public override void UpdateTimersFast()
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				// Only the network uses the fast update with behindLockCam; everything else passes
				// false.
				bool flag4 = displayedTerritoire != null && displayedTerritoire.tType == TerritoireType.reseau;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateBaseFast(true, behindLockCam);
				}
				else
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateBaseFast(false, false);
				}
			}
		}

		public override void LockCamControl(bool a)
		{
			// In locate mode the mouse state is left as it is, so locking has no effect until the
			// raw locator is hidden.
			bool flag = !locateMode;
			bool flag2 = flag && IFSCL.VirtualWorld.VmapCam.instance.rtCam;
			bool flag3 = flag2;
			bool flag4 = flag3;
			if (flag4)
			{
				IFSCL.VirtualWorld.VmapCam.instance.SetMouseEnable(!a);
			}
		}

		private void DisplaySector(Territoire _t)
		{
			// Rebuilds the view only for a new, non-null sector. Null clears the sector, and the
			// same sector only refreshes the title hooks below.
			bool flag = _t != null && displayedTerritoire != _t;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				DebugLogList.LogCarteVirtuelle("DisplaySector " + _t.nom);
				bool flag4 = displayedTerritoire != null;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					// The old sector's sea is hidden before displayedTerritoire is replaced,
					// because nothing else holds the old reference afterwards.
					displayedTerritoire.DisplaySea(false);
				}
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				// Deselection uses the sector being left, so it must run before the assignment.
				LyokoElement.DeselectAll(displayedTerritoire);
				displayedTerritoire = _t;
				Fx_Vmap.CheckAllEffectsVisibility();
				bool flag7 = localisateurCRD == null;
				bool flag8 = flag7;
				bool flag9 = flag8;
				if (flag9)
				{
					// Only logged: the SetParent below still needs the drop point and throws
					// without it.
					UnityEngine.Debug.LogError("localisateurCRD is NULL");
				}
				localisateurCRD.transform.SetParent(_t.graph.transform);
				// Bounds and dampening are recomputed here and again after the drop point moves,
				// so both see the new sector and the final target.
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight = _t.graph.transform.position.y;
				UnityEngine.Debug.Log("SetLookHeight to " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight + " while MoveDampening is at " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.MoveDampening);
				// The map camera starts 500 units straight above the sector's origin, for example
				// a sector at y = 20 puts it at y = 520.
				IFSCL.VirtualWorld.VmapCam.instance.rtCam.gameObject.transform.position = _t.graph.transform.position + Vector3.up * 500f;
				bool flag10 = CRDLOC_Extract != null;
				bool flag11 = flag10;
				bool flag12 = flag11;
				if (flag12)
				{
					localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
					// With a pending search the camera centres on the target coordinates;
					// otherwise the drop point sits at the sector origin.
					this.Centrer(localisateurCRD.GetComponent<LyokoElement>());
				}
				else
				{
					localisateurCRD.transform.localPosition = Vector3.zero;
				}
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
				displayedTerritoire.DisplaySea(true);
				UpdateName();
			}
			else if (displayedTerritoire != _t)
			{
				displayedTerritoire = null;
			}
			bool flag13 = displayedTerritoire == null;
			bool flag14 = flag13;
			bool flag15 = flag14;
			if (flag15)
			{
				UpdateName();
				logoCanChange = true;
			}
			graph.OnSectorChange();
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
		}

		public void StartResearch(CRDManager CRDv)
		{
			// CanExecute may show the broken-system anomaly and stop the search here.
			bool flag = !CanExecute();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				try
				{
					// Any previous follow is dropped before a new target is chosen.
					StopCentrage();
					Execution(false, false);
					// Skid mode is chosen in this order: skid vehicle, object named skid, network
					// or Replika sector, virtualised warrior in a vehicle, sea or Replika.
					// Anything else returns to map mode.
					bool flag5 = CRDv.GetVehicle() != null && CRDv.GetVehicle().GetNom().ToLower().Contains("skid");
					bool flag6 = flag5;
					bool flag7 = flag6;
					if (flag7)
					{
						SetSkidMode(true, true);
					}
					else
					{
						bool flag8 = CRDv.GetObjectName(false).ToLower().Contains("skid");
						bool flag9 = flag8;
						bool flag10 = flag9;
						if (flag10)
						{
							SetSkidMode(true, true);
						}
						else
						{
							bool flag11 = CRDv.GetTerritoire() != null && (CRDv.GetTerritoire().tType == TerritoireType.reseau || CRDv.GetSuperc().IsReplika());
							bool flag12 = flag11;
							bool flag13 = flag12;
							if (flag13)
							{
								SetSkidMode(true, true);
							}
							else
							{
								bool flag14 = CRDv.GetLyokoGuerrier() != null && CRDv.GetLyokoGuerrier().IsVirt() && CRDv.GetLyokoGuerrier().IsInSeavOrReplikaOrSea();
								bool flag15 = flag14;
								bool flag16 = flag15;
								if (flag16)
								{
									SetSkidMode(true, true);
								}
								else
								{
									SetSkidMode(false, true);
								}
							}
						}
					}
					PushFront(false);
					DebugLogList.LogCarteVirtuelle("LOC START: CRDv " + CRDv.GetObjectName(true));
					// A null CRDLOC_Extract means no search is in progress, so this one starts
					// fresh with normal speed.
					bool flag17 = CRDLOC_Extract == null;
					bool flag18 = flag17;
					bool flag19 = flag18;
					if (flag19)
					{
						isLocatingCoordinates = false;
						acceleratedLoc = false;
						DebugLogList.LogCarteVirtuelle("CRDLOC_Extract SET TO " + CRDv.GetObjectName(true));
						CRDLOC_Extract = CRDv;
						bool flag20 = CRDv.GetTerritoire();
						bool flag21 = flag20;
						bool flag22 = flag21;
						if (flag22)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetTerritoire().name);
						}
						bool flag23 = CRDv.GetTour() != null;
						bool flag24 = flag23;
						bool flag25 = flag24;
						if (flag25)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetTour().name);
						}
						bool flag26 = CRDv.GetLyokoGuerrier() != null;
						bool flag27 = flag26;
						bool flag28 = flag27;
						if (flag28)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetLyokoGuerrier().nomTraduit);
						}
						bool flag29 = CRDv.GetVehicle() != null;
						bool flag30 = flag29;
						bool flag31 = flag30;
						if (flag31)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetVehicle().GetNom());
						}
						DebugLogList.LogCarteVirtuelle("IS PRINCIPAL");
					}
					else
					{
						DebugLogList.LogCarteVirtuelle("CRDLOC_Extract RESET TO " + CRDv.GetObjectName(true));
						CRDLOC_Extract = CRDv;
						bool flag32 = CRDv.GetObjectName(true) == CRDLOC_Extract.GetObjectName(true) || CRDv.GetTerritoire() != CRDLOC_Extract.GetTerritoire();
						bool flag33 = flag32;
						bool flag34 = flag33;
						if (flag34)
						{
							DebugLogList.LogCarteVirtuelle("LOC START: " + CRDv.GetObjectName(true));
							isLocatingCoordinates = false;
						}
						else
						{
							// Any failure while preparing is reported and the search still
							// continues with whatever CRDLOC_Extract holds.
							DebugLogList.LogCarteVirtuelle("LOC START: " + CRDv.GetObjectName(true));
							isLocatingCoordinates = true;
						}
					}
				}
				catch (Exception ex)
				{
					MSG.AffCriticalInfo("LocStart INIT " + ex);
					UnityEngine.Debug.LogException(ex);
				}
				bool flag35 = !IsOpen();
				bool flag36 = flag35;
				bool flag37 = flag36;
				if (flag37)
				{
					GestionnaireProcedures.Msg_pas_init_sansNom();
				}
				else
				{
					// Set only for the skid waiting between sectors; ConfirmLoc receives it with
					// acceleration forced on.
					bool flag38 = false;
					bool flag39 = CRDLOC_Extract.GetLyokoGuerrier() != null;
					bool flag40 = flag39;
					bool flag41 = flag40;
					if (flag41)
					{
						// Warriors queued here get their control panels opened when the search
						// completes; ClearResearch empties the queue.
						loc_comToOpen.AddMany(new LyokoGuerrier[]
						{
							CRDLOC_Extract.GetLyokoGuerrier()
						});
						graph.SetText(CRDLOC_Extract.GetLyokoGuerrier().character.ToString());
						acceleratedLoc = CRDLOC_Extract.GetLyokoGuerrier().CanAccelerateLoc();
					}
					else
					{
						bool flag42 = CRDLOC_Extract.GetVehicle() != null;
						bool flag43 = flag42;
						bool flag44 = flag43;
						if (flag44)
						{
							bool flag45 = isLocatingCoordinates;
							bool flag46 = flag45;
							bool flag47 = flag46;
							if (flag47)
							{
								graph.SetText(CRDv.GetVehicle().nom);
								// The Skidbladnir always gets a fast search. Another vehicle needs
								// to be materialised and have a driver whose guide carries a com
								// card.
								bool flag48 = CRDv.GetVehicle() == VarG.skidbladnir || (CRDv.GetVehicle().IsMater() && CRDv.GetVehicle().IsThereDriver() && LyokoGuerrier.GetByCharacter(CRDv.GetVehicle().GetConducteur()).GetGuide(true).HasComCard());
								bool flag49 = flag48;
								bool flag50 = flag49;
								acceleratedLoc = flag50;
							}
							else
							{
								graph.SetText(CRDLOC_Extract.GetVehicle().nom);
								bool flag51 = CRDLOC_Extract.GetVehicle().IsMater();
								bool flag52 = flag51;
								bool flag53 = flag52;
								if (flag53)
								{
									bool flag54 = CRDLOC_Extract.GetVehicle() == VarG.skidbladnir && VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidWaitInBetween;
									bool flag55 = flag54;
									bool flag56 = flag55;
									if (flag56)
									{
										acceleratedLoc = true;
										flag38 = true;
									}
									else
									{
										bool flag57 = CRDLOC_Extract.GetVehicle().IsThereDriver();
										bool flag58 = flag57;
										bool flag59 = flag58;
										if (flag59)
										{
											// Each check below returns before ConfirmLoc, with
											// acceleration off.
											bool flag60 = CRDLOC_Extract.GetVehicle().GetConducteur() == CharacterBase.none;
											bool flag61 = flag60;
											bool flag62 = flag61;
											if (flag62)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has CharacterBase.none cell in user list");
												acceleratedLoc = false;
												return;
											}
											bool flag63 = LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()) == null;
											bool flag64 = flag63;
											bool flag65 = flag64;
											if (flag65)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has conductor that isn't LyokoWarrior: " + CRDLOC_Extract.GetVehicle().GetConducteur());
												acceleratedLoc = false;
												return;
											}
											bool flag66 = LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()).GetGuide(true) == null;
											bool flag67 = flag66;
											bool flag68 = flag67;
											if (flag68)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has CharacterBase, trying to find its guide but guide isn't VIRTUALIZED");
												acceleratedLoc = false;
												return;
											}
											bool flag69 = CRDLOC_Extract.GetVehicle().IsThereDriver() && LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()).GetGuide(true).HasComCard();
											bool flag70 = flag69;
											bool flag71 = flag70;
											acceleratedLoc = flag71;
										}
										else
										{
											acceleratedLoc = false;
										}
									}
								}
								else
								{
									acceleratedLoc = false;
								}
							}
						}
						else
						{
							bool flag72 = CRDLOC_Extract.GetTour() != null;
							bool flag73 = flag72;
							bool flag74 = flag73;
							if (flag74)
							{
								// A tower is labelled with its sector name and its per-sector
								// number.
								graph.SetText(CRDLOC_Extract.GetTerritoire().GetTranslatedName() + " " + CRDLOC_Extract.GetTour().GetDisplayableID_perSector());
							}
							else
							{
								DebugLogList.LogCarteVirtuelle("coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées");
								DebugLogList.LogCarteVirtuelle("<color=white>localisateurCRD exists ?</color>");
								DebugLogList.LogCarteVirtuelle(localisateurCRD?.ToString() ?? "");
								bool flag75 = CRDLOC_Extract.GetTerritoire() != null;
								bool flag76 = flag75;
								bool flag77 = flag76;
								if (flag77)
								{
									// Plain coordinates: the drop point is placed in the target
									// sector now so the locator can show it.
									localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
									localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
									localisateurCRD.GetComponent<LyokoElement>().SetTerritoire(CRDLOC_Extract.GetTerritoire());
									DebugLogList.LogCarteVirtuelle("LOCALISATION GetXYZ_localPos: " + CRDLOC_Extract.GetXYZ_localPos());
									graph.SetText(CRDLOC_Extract.GetTerritoire().GetTranslatedName());
									// When the target sector is already displayed and not in
									// locate mode, the result is shown at once without the locator
									// animation.
									bool flag78 = IsOpen() && displayedTerritoire != null && displayedTerritoire == CRDLOC_Extract.GetTerritoire() && !locateMode;
									bool flag79 = flag78;
									bool flag80 = flag79;
									if (flag80)
									{
										DebugLogList.LogCarteVirtuelle("FIN LOC DDC");
										CompleteResearch(false);
										return;
									}
								}
								else
								{
									DebugLogList.LogCarteVirtuelle("résultat de CRDLOC_Extract.GetTerritoire(): null");
								}
							}
						}
					}
					// The same shortcut for every target kind: an already displayed sector
					// finishes immediately.
					bool flag81 = IsOpen() && displayedTerritoire == CRDLOC_Extract.GetTerritoire() && displayedTerritoire != null && !locateMode;
					bool flag82 = flag81;
					bool flag83 = flag82;
					if (flag83)
					{
						DebugLogList.LogCarteVirtuelle("On termine la loc");
						CompleteResearch(false);
					}
					else
					{
						DebugLogList.LogCarteVirtuelle("On continue la loc");
						Execution(false, false);
						bool flag84 = !locateMode;
						bool flag85 = flag84;
						bool flag86 = flag85;
						if (flag86)
						{
							// Raw locator shown instantly so the animation starts at once.
							DisplayRawLocator(true, true);
						}
						isLocating = true;
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
						// The locator animation ends in OnLocBarAnimEnded, which completes the
						// search.
						graph.rawLocator.ConfirmLoc(acceleratedLoc, flag38);
					}
				}
			}
		}

		private void CompleteResearch(bool withEndMessage = true)
		{
			// Without a target only the state and label are reset.
			bool flag = CRDLOC_Extract == null;
			if (flag)
			{
				ClearResearch();
				graph.SetText("");
				return;
			}
			bool flag2 = CRDLOC_Extract.GetTerritoire() != null;
			if (flag2)
			{
				DebugLogList.LogCarteVirtuelle("TerminerP1, la cible est sur le territoire: " + CRDLOC_Extract.GetTerritoire().GetNom());
			}
			// The logo keeps the result until ClearResearch allows changes again.
			logoCanChange = false;
			if (withEndMessage)
			{
				Aff("localTerm", MSGcolor.blue);
			}
			// Core sectors show whether the shell of their machine is connected.
			bool flag3 = CRDLOC_Extract.GetTerritoire() != null && CRDLOC_Extract.GetTerritoire().isCoreSector;
			if (flag3)
			{
				bool shellConnected = CRDLOC_Extract.GetSuperc().IsShellConnected();
				if (shellConnected)
				{
					graph.ShowShellAccessGranted();
				}
				else
				{
					graph.ShowShellAccessRefused();
				}
			}
			else
			{
				graph.HideShellAccess();
			}
			bool flag4 = CRDLOC_Extract == null || CRDLOC_Extract.IsNotLocalizable();
			if (flag4)
			{
				// An unreachable target on a running machine may first open the matching virtual
				// shell to explain why.
				bool flag5 = CRDLOC_Extract != null && CRDLOC_Extract.GetTerritoire() != null && CRDLOC_Extract.GetSuperc().GetStatus() != 0;
				if (flag5)
				{
					bool flag6 = CRDLOC_Extract.GetTerritoire() == VarG.carthage && !CRDLOC_Extract.GetSuperc().IsShellConnected() && VarG.otherData.carthageDiscovered;
					if (flag6)
					{
						CompositeDetailled(MSG.GetAnomaly("query_FifthSector_Co"), this, true, default(TimeSpan));
						PrgVirtualShell.GetByMV(CRDLOC_Extract.GetSuperc(), true).Execution(false, false);
					}
					bool flag7 = CRDLOC_Extract.GetSuperc().IsReplika() && !CRDLOC_Extract.GetSuperc().IsShellConnected();
					if (flag7)
					{
						CompositeDetailled(MSG.GetAnomaly("query_ReplikaShell_Co"), this, true, default(TimeSpan));
						bool flag8 = CRDLOC_Extract.GetSuperc() == null;
						if (flag8)
						{
							UnityEngine.Debug.LogError("couldn't find Superc of CRDLOC_Extract");
						}
						else
						{
							PrgVirtualShell.GetByMV(CRDLOC_Extract.GetSuperc(), true).Execution(false, false);
						}
					}
					bool flag9 = CRDLOC_Extract.GetTerritoire() == VarG.reseau;
					if (flag9)
					{
						DebugLogList.LogCarteVirtuelle("reseau.isCreated " + VarG.reseau.IsCreated());
					}
				}
				// Every unreachable target ends with the error display and the impossible-location
				// anomaly.
				graph.rawLocator.errorLoc();
				CompositeAnomaly("localImpo");
				ClearResearch();
				graph.SetText("");
				return;
			}
			bool flag10 = CRDLOC_Extract.GetTerritoire() != null;
			if (flag10)
			{
				DebugLogList.LogCarteVirtuelle("TerminerP2, la cible est sur le territoire: " + CRDLOC_Extract.GetTerritoire().GetNom());
			}
			// The locator starts fading before the sector switch so the new sector appears
			// underneath the fade.
			DisplayRawLocator(false, false);
			bool flag11 = CRDLOC_Extract.GetTerritoire() != displayedTerritoire;
			if (flag11)
			{
				DisplaySector(CRDLOC_Extract.GetTerritoire());
				bool activeSelf = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.gameObject.activeSelf;
				if (activeSelf)
				{
					// CameraFIX runs only on an active camera, because Unity cannot start a
					// coroutine on an inactive object.
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.StartCoroutine(IFSCL.VirtualWorld.VmapCam.instance.rtsCam.CameraFIX());
				}
			}
			else
			{
				DisplaySector(CRDLOC_Extract.GetTerritoire());
			}
			try
			{
				bool flag12 = CRDLOC_Extract.GetLyokoGuerrier() != null;
				if (flag12)
				{
					// A warrior in a vehicle is followed through the vehicle, unless the warrior
					// is translated onto a Replika.
					bool flag13 = CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.current && !CRDLOC_Extract.GetLyokoGuerrier().IsTranslatedOnReplika();
					if (flag13)
					{
						Centrer(CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.current);
					}
					else
					{
						Centrer(CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true));
					}
				}
				else if (CRDLOC_Extract.GetVehicle() != null)
				{
					Centrer(CRDLOC_Extract.GetVehicle().GetGuide());
				}
				else if (CRDLOC_Extract.GetTour() != null)
				{
					Centrer(CRDLOC_Extract.GetTour());
				}
				else if (CRDLOC_Extract.GetClone() != null)
				{
					Centrer(CRDLOC_Extract.GetClone());
				}
				else
				{
					DebugLogList.LogCarteVirtuelle("FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): " + CRDLOC_Extract);
					// Plain coordinates: the camera follows the drop point, and the look height
					// matches the drop point's height.
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
					Centrer(localisateurCRD.GetComponent<LyokoElement>());
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight = localisateurCRD.transform.position.y;
				}
			}
			catch (Exception ex)
			{
				MSG.AffCriticalInfo("LocEnd Part2 " + ex);
				UnityEngine.Debug.LogException(ex);
			}
			// Panel opening is guarded separately so a failure cannot skip the reset below.
			try
			{
				foreach (LyokoGuerrier lyokoGuerrier in loc_comToOpen)
				{
					bool flag14 = lyokoGuerrier != null && lyokoGuerrier.IsVirt();
					if (flag14)
					{
						// Seav vehicles open the skid or navskid controls, Replika warriors the
						// factory map, and others the com card.
						bool flag15 = !lyokoGuerrier.IsTranslatedOnReplika() && lyokoGuerrier.GetGuide(true).vehicleProfile.current != null && lyokoGuerrier.GetGuide(true).vehicleProfile.current.lgType == LgTypes.Seav;
						if (flag15)
						{
							bool flag16 = lyokoGuerrier.GetGuide(true).vehicleProfile.current.nom == "skidbladnir";
							if (flag16)
							{
								ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).Execution(false, false);
								bool docked = VarG.skidbladnir.IsDocked();
								if (docked)
								{
									// The docking field opens together with skid control only
									// while the skid is docked.
									ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).Execution(false, false);
								}
							}
							else
							{
								PrgNavskidControl.TryOpenFor(lyokoGuerrier.character.ToString(), IFSCL.Skid.Navskid.GetNavskidByName(lyokoGuerrier.GetGuide(true).vehicleProfile.current.nom, false), false);
							}
						}
						else if (lyokoGuerrier.IsTranslatedOnReplika())
						{
							ProgramsF.GetA_SC<PrgReplikaFactoryMap>().Execution(true, false);
						}
						else
						{
							PrgComCarte.OpenFor(lyokoGuerrier.character, false);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				MSG.AffCriticalInfo("LocEnd Part3 " + ex2);
				UnityEngine.Debug.LogException(ex2);
			}
			ClearResearch();
			graph.SetText("");
		}

		public void OnLocBarAnimEnded()
		{
			DebugLogList.LogCarteVirtuelle("OnLocAnimEnded");
			CompleteResearch(true);
		}

		public void OnNavskidSectorChanged(Territoire _t, LyokoGuide _navskid)
		{
			bool flag = !IsOpen();
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				bool flag6 = IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget == _navskid.transform && IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing && IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget == _navskid.transform && IFSCL.Skid.Navskid.GetNavskidByName(_navskid.nom, false).IsDocked();
				bool flag7 = flag6;
				bool flag8 = flag7;
				if (flag8)
				{
					UnityEngine.Debug.Log("VOnNavskidSectorChanged CONFIRM = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.name);
					StartResearch(CRDManager.C(_navskid, true));
				}
			}
		}

		public void DisplayCible(LyokoElement le, bool _onOff)
		{
			bool flag = _onOff;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				cibleOver.SetPoint(le);
			}
			else
			{
				cibleOver.Hide(le);
			}
		}

		public void Centrer(LyokoElement gb)
		{
			bool flag = VarG.modePause;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				return;
			}
			// Elements from another sector are ignored unless they are drop points.
			bool flag7 = gb.elementType != ElementTypes.DropPoint && gb.GetTerritoire() != displayedTerritoire;
			bool flag8 = flag7;
			bool flag9 = flag8;
			if (!flag9)
			{
				bool flag10 = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget != null;
				bool flag11 = flag10;
				bool flag12 = flag11;
				if (flag12)
				{
					DebugLogList.LogCarteVirtuelle("previousFollowTarget = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget);
				}
				else
				{
					DebugLogList.LogCarteVirtuelle("previousFollowTarget = none");
				}
				DebugLogList.LogCarteVirtuelle("centrage " + gb.nom);
				// Start effects and the beep happen only when the follow target changes; the
				// continue step always runs.
				bool flag13 = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget != gb.gameObject.transform;
				bool flag14 = flag13;
				bool flag15 = flag14;
				if (flag15)
				{
					AbstractVirtualWorld.objectiveLine.SetNull();
					gb.OnFollowStart();
					ASF_PlayOneShot(BanqueSonore.instance.data.sonLyokoGuideBip, 1f);
				}
				gb.OnFollowContinue();
			}
		}

		public void StopCentrage()
		{
			bool flag = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				DebugLogList.LogCarteVirtuelle("decentrage");
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				AbstractVirtualWorld.OnVmapCleanFollow();
			}
		}

		public void StopCentrageFor(GameObject g)
		{
			bool flag = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				DebugLogList.LogCarteVirtuelle("decentrageFor");
				// Ends the follow only for the given object, but the follow cleanup runs either
				// way.
				bool flag4 = g == IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget.gameObject;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				}
				AbstractVirtualWorld.OnVmapCleanFollow();
			}
		}

		public void ClearResearch()
		{
			DebugLogList.LogCarteVirtuelle("CRDLOC_Extract RAZ");
			graph.HideShellAccess();
			CRDLOC_Extract = null;
			graph.rawLocator.RazLoc();
			// Coordinate readouts return to their placeholder text.
			graph.rawLocator.crdX.text = "0000";
			graph.rawLocator.crdZ.text = "-0000";
			loc_comToOpen.Clear();
			isLocating = false;
			// Clearing both transition flags lets the next show or hide run even when a fade was
			// cut short.
			IsTransitioningTO_Raw = false;
			IsTransitioningFROM_Raw = false;
			logoCanChange = true;
		}

		public void CameraFIX_P2()
		{
			bool flag = CRDLOC_Extract != null && localisateurCRD != null;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (flag3)
			{
				UnityEngine.Debug.Log("CameraFIX_P2");
				// Smoothing is turned off so the camera jumps to the drop point instead of
				// gliding.
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Smoothing = false;
				localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
				localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
				Centrer(localisateurCRD.GetComponent<LyokoElement>());
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight = localisateurCRD.transform.position.y;
			}
		}

		public override string GetDynamicTitleName()
		{
			// Before all programs are loaded only the plain window name is available.
			bool flag = ProgramsF.allPrgLoaded;
			bool flag2 = flag;
			bool flag3 = flag2;
			string result;
			if (flag3)
			{
				// The reduced window puts the sector after a colon; the full window adds the
				// display-mode label. Both end in " - " when a sector is shown.
				bool flag4 = IsTailleReduite();
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					bool flag7 = displayedTerritoire != null;
					bool flag8 = flag7;
					bool flag9 = flag8;
					if (flag9)
					{
						result = GetFenetre_TranslatedName() + VarG.twoPoints + displayedTerritoire.GetTranslatedName() + " - ";
					}
					else
					{
						result = GetFenetre_TranslatedName() + VarG.twoPoints + MSG.GetWord("global");
					}
				}
				else
				{
					bool flag10 = displayedTerritoire != null;
					bool flag11 = flag10;
					bool flag12 = flag11;
					if (flag12)
					{
						result = GetFenetre_TranslatedName() + " - " + MSG.GetWord("displayMode") + VarG.twoPoints + displayedTerritoire.GetTranslatedName() + " - ";
					}
					else
					{
						result = GetFenetre_TranslatedName() + " - " + MSG.GetWord("displayMode") + VarG.twoPoints + MSG.GetWord("global") + " - ";
					}
				}
			}
			else
			{
				result = GetFenetre_TranslatedName();
			}
			return result;
		}

		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			bool flag = data == null;
			bool flag2 = flag;
			bool flag3 = flag2;
			if (!flag3)
			{
				// An empty saved name means the global view, so the sector is restored only when a
				// name was saved.
				bool flag4 = data.vmapTerritoire != "";
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					// The locator is hidden instantly so the restored sector is visible at once.
					DisplayRawLocator(false, true);
					DisplaySector(Territoire.GetByName(data.vmapTerritoire));
					bool activeSelf = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.gameObject.activeSelf;
					bool flag7 = activeSelf;
					bool flag8 = flag7;
					if (flag8)
					{
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.StartCoroutine(IFSCL.VirtualWorld.VmapCam.instance.rtsCam.CameraFIX());
					}
				}
			}
		}

		public override void SetRawImageTexture(RenderTexture _rt)
		{
			graph.SetRawImageTexture(_rt);
		}
	}
}
