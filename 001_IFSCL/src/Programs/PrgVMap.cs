/*
 * Drives a virtual map window that locates a target described by a CRDManager and then shows that
 * target's sector through the VmapCam 3D camera. StartResearch picks skid or map mode, stores the
 * target in CRDLOC_Extract and works out whether the search is accelerated. It then either
 * finishes at once or shows the raw locator and hands off to rawLocator.ConfirmLoc.
 * OnLocBarAnimEnded calls CompleteResearch, which either reports the target as not localizable or
 * hides the raw locator, switches sector with DisplaySector, centers the camera, opens the queued
 * control windows and calls ClearResearch. DisplayRawLocator fades the locator's CanvasGroup, and
 * its two completion callbacks set locateMode and the transition flags that the other methods
 * read.
 */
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
	/// <summary>
	/// Serves both as a program window and as the IVirtualMapView that other code reaches through
	/// the ProgramsBridge delegates registered in the constructor.
	/// </summary>
	public class PrgVMap : ProgramsF, IVirtualMapView
	{
		/// <summary>
		/// Window component taken from the prefab in Initialisation; nearly every method
		/// dereferences it, so they can only run after Initialisation.
		/// </summary>
		public FVMapPrefab graph;

		/// <summary>
		/// Sector currently rendered; null means the global raw-locator view. It is changed by
		/// DisplaySector and is cleared in OnCloseFinished.
		/// </summary>
		public Territoire displayedTerritoire { get; set; }

		public bool dezoomCompletActif;

		public CibleOver cibleOver;

		/// <summary>
		/// Set in StartResearch from the target kind and passed to rawLocator.ConfirmLoc; reset to
		/// false when a research starts with no previous target.
		/// </summary>
		private bool acceleratedLoc;

		/// <summary>
		/// True from the moment StartResearch calls ConfirmLoc until ClearResearch or the
		/// raw-locator hide completes; OnVirtualShellClosed ignores shell events while it is set.
		/// </summary>
		public bool isLocating { get; set; }

		/// <summary>
		/// Raised when the locator fade-in starts and lowered in OnRawLocatorShowCompleted or
		/// ClearResearch.
		/// </summary>
		public bool IsTransitioningTO_Raw { get; set; }

		/// <summary>
		/// Raised when the locator fade-out starts; while set, further hide requests skip the fade
		/// so it is not restarted mid-way.
		/// </summary>
		public bool IsTransitioningFROM_Raw { get; set; }

		/// <summary>
		/// True only when a new research replaces a current one in the same sector under a
		/// different object name; the vehicle branch of StartResearch then reads the new CRD
		/// directly.
		/// </summary>
		public bool isLocatingCoordinates;

		/// <summary>
		/// Empty DropPoint element built once in OnOpenCall; it marks coordinate targets so the
		/// camera can center on positions that have no object of their own.
		/// </summary>
		public GameObject localisateurCRD { get; set; }

		/// <summary>
		/// Current research target; null means no research is running. Set in StartResearch and
		/// nulled by ClearResearch.
		/// </summary>
		public CRDManager CRDLOC_Extract { get; set; }

		public RaycastHit hit;

		/// <summary>
		/// Toggled by SwapBehindLockCam; forwarded to the camera updates only while a sector is
		/// displayed.
		/// </summary>
		public bool behindLockCam;

		public IFSCL.AbstractWorld.Camera3D_Manager cam3D;

		/// <summary>
		/// Chosen per target in StartResearch and forwarded to Holo3D with the displayed sector.
		/// </summary>
		private bool skidMode;

		/// <summary>
		/// Starts true; OnRawLocatorShowCompleted sets it true and OnRawLocatorHideCompleted sets
		/// it false. LockCamControl only touches the mouse when it is false, and StartResearch
		/// completes instantly only when it is false.
		/// </summary>
		public bool locateMode { get; set; } = true;

		/// <summary>
		/// Warriors whose control windows are opened by CompleteResearch; StartResearch adds the
		/// located warrior and ClearResearch empties the list.
		/// </summary>
		public List<LyokoGuerrier> loc_comToOpen = new List<LyokoGuerrier>();

		/// <summary>
		/// Lowered when a research completes; raised by ClearResearch and whenever DisplaySector
		/// leaves no sector displayed.
		/// </summary>
		public bool logoCanChange = true;

		/// <summary>
		/// The bridge delegates read graph when they are invoked rather than now, so the chip
		/// callbacks only work once Initialisation has assigned it.
		/// </summary>
		public PrgVMap(params object[] args) : base(args)
		{
			ProgramsBridge.vmapScView = () => this;
			ProgramsBridge.vmapOnChipChange = () => graph.OnChipChange();
			ProgramsBridge.vmapUpdateChipStates = () => graph.rawLocator.UpdateChipStates();
		}

		/// <summary>
		/// Precondition: a sector must be displayed, because displayedTerritoire is dereferenced
		/// directly.
		/// </summary>
		public TerritoireType GetDisplayedTerritoireType() => displayedTerritoire.tType;

		/// <summary>
		/// The demater origin is discarded; every origin ends in the same skid-mode exit.
		/// </summary>
		void IVirtualMapView.OnSkidDemater(DematerOriginType dematerOriginType) => OnSkidDemater();

		public void SwapBehindLockCam()
		{
			behindLockCam = !behindLockCam;
			// Refreshes the upper button so it reflects the toggled state.
			graph.UpdateUpperBtn();
		}

		public void OnDestroyFilterComplete()
		{
			// Returns to the raw locator with the animated transition before the flicker clip
			// restarts from time 0.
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
			// The sea is hidden before displayedTerritoire is nulled, since afterwards the sector
			// can no longer be reached; Holo3D is then updated with a null sector.
			if (displayedTerritoire)
			{
				displayedTerritoire.DisplaySea(false);
			}
			IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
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

		/// <summary>
		/// The base check runs with no message; a set vmapSystemBroke story constant then blocks
		/// execution and raises the vatsOff anomaly instead.
		/// </summary>
		public override bool CanExecute(bool _withErrorMsg = false)
		{
			bool result;
			if (base.CanExecute(false))
			{
				if (StoryConstantList.GetREF(StoryConstantType.vmapSystemBroke).IsOn())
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

		/// <summary>
		/// graph must be fetched first because later steps use it. locateMode still holds its
		/// default of true here, so the LockCamControl(true) call leaves the mouse untouched.
		/// </summary>
		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);
			graph = fenetreGameObject.GetComponent<FVMapPrefab>();
			dezoomCompletActif = false;
			cam3D = IFSCL.VirtualWorld.VmapCam.instance;
			graph.rawLocator.camLocator = IFSCL.VirtualWorld.AbstractWorldStage.instance.camLocatorLOAD;
			cibleOver = GameObject.Find("CibleOver").GetComponent<CibleOver>();
			// Map mode is forced before any research; withMsg false keeps the holo target and
			// messages unchanged.
			SetSkidMode(false, false);
			cibleOver.Hide(null);
			graph.rawLocator.camLocator.GetComponent<UnityEngine.Camera>().enabled = true;
			IFSCL.VirtualWorld.AbstractWorldStage.instance.camLocatorParentLOAD.GetComponent<Animator>().Play("CamLocatorLoop", -1, 0f);
			graph.rawCollider.gameObject.SetActive(false);
			graph.rawLocator.gameObject.SetActive(true);
			IFSCL.VirtualWorld.VmapCam.instance.Init();
			graph.SetText("");
			LockCamControl(true);
			graph.Initialisation(this);
		}

		/// <summary>
		/// The locator object is created only on the first open and reused afterwards;
		/// FollowOnClick binds it to the RTS camera.
		/// </summary>
		public override void OnOpenCall()
		{
			if (localisateurCRD == null)
			{
				localisateurCRD = new GameObject("localisateurCRD");
				localisateurCRD.AddComponent<LyokoElement>();
				localisateurCRD.GetComponent<LyokoElement>().elementType = ElementTypes.DropPoint;
				localisateurCRD.AddComponent<FollowOnClick>().SetRtsCamera(IFSCL.VirtualWorld.VmapCam.instance.rtsCam);
			}
		}

		public override void OnOpenStarted()
		{
			// Every open starts on the raw locator without a fade.
			DisplayRawLocator(true, true);
			IFSCL.VirtualWorld.VmapCam.instance.Show(false);
			// The holo target is set to map only when none is set, so an existing skid target
			// survives reopening.
			if (Holo3D.InstanceLocator.holoTarget == HoloTargetType.none)
			{
				Holo3D.InstanceLocator.SetTarget(HoloTargetType.map, null);
			}
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
			graph.UpdateUpperBtn();
		}

		/// <summary>
		/// Closing also closes the WayTower and Legend windows and drops any research in progress.
		/// </summary>
		public override void OnCloseStarted(bool direct = false)
		{
			LockCamControl(true);
			ProgramsF.GetAByOS<PrgWayTower>(OSTarget.SC).CloseWin(false);
			ProgramsF.GetAByOS<PrgLegend>(OSTarget.SC).CloseWin(false);
			ClearResearch();
		}

		public override void CloseWinOnCondition()
		{
			// A set vmapCloseLocked constant turns the close request into a grey message.
			if (StoryConstantList.GetREF(StoryConstantType.vmapCloseLocked).IsOn())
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
			// Leaves skid mode with messages; a window showing the network sector is closed
			// because that view is tied to the skid.
			SetSkidMode(false, true);
			if (displayedTerritoire == VarG.reseau)
			{
				CloseWin(false);
			}
		}

		/// <summary>
		/// The holo target and its message change only when withMsg is set, the window is open and
		/// a locator instance exists. They also change only when the target actually differs, so
		/// repeated calls are silent. The lab hologram is refreshed in every case.
		/// </summary>
		public void SetSkidMode(bool onOff, bool withMsg)
		{
			DebugLogList.LogCarteVirtuelle("Set Skid Mode " + onOff);
			graph.HideShellAccess();
			skidMode = onOff;
			if (withMsg && IsOpen(false) && Holo3D.InstanceLocator != null)
			{
				if (skidMode)
				{
					if (Holo3D.InstanceLocator.holoTarget != HoloTargetType.skid)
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
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
		}

		/// <summary>
		/// Events are ignored while the window is closed or a research is running. When the closed
		/// shell's core sector is on screen, Carthage drops back to the raw locator and any other
		/// sector closes the window.
		/// </summary>
		public void OnVirtualShellClosed(Territoire coreSector)
		{
			if (!IsOpen())
			{
				return;
			}
			bool isLocating = this.isLocating;
			if (isLocating)
			{
				return;
			}
			if (displayedTerritoire == coreSector)
			{
				if (displayedTerritoire == VarG.carthage)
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
			// Opens the window first so the research that follows finds it open.
			Execution(false, false);
			if (_vworld == VarG.scLyoko)
			{
				StartResearch(CRDManager.C("carthage", "arena", true));
				IFSCL.VirtualWorld.VmapCam.DoFollow(VarG.carthageParam.arena.transform, true);
			}
			else
			{
				// For the other supercomputer, a research starts only when the skid is
				// materialized; otherwise only the window opens.
				if (IFSCL.Skid.Skidbladnir.instance.IsMater())
				{
					StartResearch(CRDManager.C(VarG.skidbladnir, true));
					IFSCL.VirtualWorld.VmapCam.DoFollow(VarG.skidbladnir.linkedLGuide.transform, true);
				}
			}
		}

		/// <summary>
		/// Reacts only while the camera follows something and the view shows the network. The new
		/// sector must not be the network, and the followed object must not be the skid's guide.
		/// </summary>
		public void OnSkidSectorChanged(Territoire _t)
		{
			if (!IsOpen())
			{
				return;
			}
			bool isFollowing = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing;
			if (isFollowing)
			{
				UnityEngine.Debug.Log("VmapCam.instance.rtsCam._followTarget.name = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.name);
				if (_t.tType != TerritoireType.reseau && displayedTerritoire == VarG.reseau && IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget != IFSCL.Skid.Skidbladnir.instance.GetGuide().transform)
				{
					LyokoGuide followedGuide = IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.GetComponent<LyokoGuide>();
					// A docked navskid guide of the JEREMIE camp is re-located in its new sector;
					// any other followed object closes the window.
					if (followedGuide != null && followedGuide.camp == global::Camp.JEREMIE && IFSCL.Skid.Navskid.GetNavskidByName(followedGuide.nom, false).IsDocked())
					{
						StartResearch(CRDManager.C(followedGuide, true));
					}
					else
					{
						CloseWin(false);
					}
				}
			}
		}

		/// <summary>
		/// Skipped during a restart. The locator marker is moved to the target, locate mode is
		/// entered, and camera mouse control gives way to dragging the window.
		/// </summary>
		private void OnRawLocatorShowCompleted()
		{
			bool restarting = RAZ.restarting;
			if (!restarting)
			{
				UnityEngine.Debug.Log("OnRawLocatorShowCompleted");
				IsTransitioningTO_Raw = false;
				if (CRDLOC_Extract != null && CRDLOC_Extract.GetTerritoire() != null && localisateurCRD != null)
				{
					DebugLogList.LogCarteVirtuelle("CRDLOC_Extract territoire = " + CRDLOC_Extract.GetTerritoire());
					localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
					localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
				}
				locateMode = true;
				graph.rawCollider.gameObject.SetActive(false);
				IFSCL.VirtualWorld.VmapCam.instance.SetMouseEnable(false);
				fGameObject.GetComponent<DragPanel>().enabled = true;
			}
		}

		/// <summary>
		/// A closed window ignores the call. direct true snaps the alpha and runs the completion
		/// callback at once; otherwise a 0.25 s fade runs and the callback fires when it ends.
		/// </summary>
		private void DisplayRawLocator(bool onOff, bool direct = false)
		{
			bool closed = !IsOpen();
			if (!closed)
			{
				DebugLogList.LogCarteVirtuelle(string.Concat("DisplayRawLocator => ", onOff, "  | currentLocateMode = ", locateMode, "  | direct = ", direct));
				DebugLogList.LogCarteVirtuelle("graph.rawLocator.gameObject.activeSelf = " + graph.rawLocator.gameObject.activeSelf);
				if (onOff)
				{
					// The fade-in runs only if the locator is not already fully shown: a sector is
					// displayed, the locator is inactive, or its alpha is 0.
					if (displayedTerritoire != null || !graph.rawLocator.gameObject.activeSelf || graph.rawLocator.GetComponent<CanvasGroup>().alpha == 0f)
					{
						IsTransitioningTO_Raw = true;
						// Without a research target the sector view is cleared, giving the global
						// view.
						if (CRDLOC_Extract == null)
						{
							DisplaySector(null);
						}
						graph.rawLocator.gameObject.SetActive(true);
						// Any running fade is killed first so two tweens never fight over the
						// alpha.
						graph.rawLocator.GetComponent<CanvasGroup>().DOKill(false);
						if (direct)
						{
							graph.rawLocator.GetComponent<CanvasGroup>().alpha = 1f;
							OnRawLocatorShowCompleted();
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0f);
						}
						else
						{
							graph.rawLocator.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).OnComplete(OnRawLocatorShowCompleted);
							// The field of view jumps to 170 and then eases back to 65 over 0.5 s,
							// a zoom-in that accompanies the fade.
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(170f, 0f);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0.5f);
						}
						return;
					}
				}
				else
				{
					// The locator is reset on every hide request, even when no fade follows.
					graph.rawLocator.RazLoc();
					// The fade-out starts only if none is running and the locator is still
					// visible; a second call during the fade does nothing more.
					if (!IsTransitioningFROM_Raw && graph.rawLocator.GetComponent<CanvasGroup>().alpha != 0f)
					{
						IsTransitioningFROM_Raw = true;
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Smoothing = true;
						// The raw collider is activated while the locator disappears;
						// OnRawLocatorShowCompleted deactivates it again.
						graph.rawCollider.gameObject.SetActive(true);
						graph.rawLocator.GetComponent<CanvasGroup>().DOKill(false);
						if (direct)
						{
							graph.rawLocator.GetComponent<CanvasGroup>().alpha = 0f;
							OnRawLocatorHideCompleted();
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 0f);
						}
						else
						{
							graph.rawLocator.GetComponent<CanvasGroup>().DOFade(0f, 0.25f).OnComplete(OnRawLocatorHideCompleted);
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(170f, 0f);
							// Same 170 to 65 field-of-view sweep, but over 1 s for the hide.
							IFSCL.VirtualWorld.VmapCam.instance.SetFieldOfView(65f, 1f);
						}
					}
				}
			}
		}

		/// <summary>
		/// Skipped during a restart. Locate mode and isLocating both end and the locator is
		/// deactivated; the tutorial is offered only while the window is active.
		/// </summary>
		private void OnRawLocatorHideCompleted()
		{
			bool restarting = RAZ.restarting;
			if (!restarting)
			{
				IsTransitioningFROM_Raw = false;
				bool activeAndEnabled = this.graph.isActiveAndEnabled;
				if (activeAndEnabled)
				{
					if (graph.rawLocator)
					{
						ReadmeOverlay.TryShowTuto(ReadmeCat.locateWithCrd, SavedProfileOptions.tutoCamControl_DisplayedOnce);
					}
				}
				if (graph.rawLocator)
				{
					locateMode = false;
					isLocating = false;
					graph.rawLocator.gameObject.SetActive(false);
				}
				// The pointer-check coroutine starts only on an active object, because Unity
				// cannot start coroutines on an inactive GameObject.
				bool activeInHierarchy = graph.gameObject.activeInHierarchy;
				if (activeInHierarchy)
				{
					graph.StartCoroutine(graph.AfterFramePointerCheck());
				}
				else
				{
					UnityEngine.Debug.LogWarning("couldn't start coroutine because object disabled");
				}
			}
		}

		/// <summary>
		/// Picks the camera base mode from the sector: network gives (true, false), Carthage or its
		/// Replika copy gives (false, true), and any other sector gives (false, false). With no
		/// sector, behindLockCam is forced to false.
		/// </summary>
		public override void UpdateTimers()
		{
			bool closed = !IsOpen();
			if (!closed)
			{
				if (displayedTerritoire != null)
				{
					if (displayedTerritoire.tType == TerritoireType.reseau)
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
				if (IsOpen(true) && displayedTerritoire != null)
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateOnSectorState(displayedTerritoire.GetStatus());
					// A tower's long-distance trigger is active only while rtCam is enabled and
					// farther than 200 units; a tower 250 units away turns it on, one at exactly
					// 200 turns it off.
					foreach (Tour tour in displayedTerritoire.towerList)
					{
						bool enabled = IFSCL.VirtualWorld.VmapCam.instance.rtCam.enabled;
						if (enabled)
						{
							float distance = Vector3.Distance(tour.transform.position, IFSCL.VirtualWorld.VmapCam.instance.rtCam.gameObject.transform.position);
							if (distance > 200f)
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

		/// <summary>
		/// The fast tick only tells the network sector apart; every other case passes false for
		/// both flags.
		/// </summary>
		public override void UpdateTimersFast()
		{
			bool closed = !IsOpen();
			if (!closed)
			{
				if (displayedTerritoire != null && displayedTerritoire.tType == TerritoireType.reseau)
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateBaseFast(true, behindLockCam);
				}
				else
				{
					IFSCL.VirtualWorld.VmapCam.instance.UpdateBaseFast(false, false);
				}
			}
		}

		/// <summary>
		/// a true disables the mouse and false enables it. The call has no effect in locate mode or
		/// when rtCam is missing.
		/// </summary>
		public override void LockCamControl(bool a)
		{
			if (!locateMode && IFSCL.VirtualWorld.VmapCam.instance.rtCam)
			{
				IFSCL.VirtualWorld.VmapCam.instance.SetMouseEnable(!a);
			}
		}

		/// <summary>
		/// A switch happens only for a non-null sector that differs from the current one. A null
		/// argument clears the view, and passing the displayed sector changes nothing but still
		/// refreshes graph and Holo3D.
		/// </summary>
		private void DisplaySector(Territoire _t)
		{
			if (_t != null && displayedTerritoire != _t)
			{
				DebugLogList.LogCarteVirtuelle("DisplaySector " + _t.nom);
				if (displayedTerritoire != null)
				{
					displayedTerritoire.DisplaySea(false);
				}
				// The follow ends and the old sector's elements are deselected before
				// displayedTerritoire changes, so they apply to the sector being left.
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				LyokoElement.DeselectAll(displayedTerritoire);
				displayedTerritoire = _t;
				Fx_Vmap.CheckAllEffectsVisibility();
				if (localisateurCRD == null)
				{
					UnityEngine.Debug.LogError("localisateurCRD is NULL");
				}
				// The locator marker is re-parented so its local position is expressed in the new
				// sector's space.
				localisateurCRD.transform.SetParent(_t.graph.transform);
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight = _t.graph.transform.position.y;
				UnityEngine.Debug.Log("SetLookHeight to " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight + " while MoveDampening is at " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.MoveDampening);
				// The camera is placed 500 units above the sector origin; an origin at y = 10 puts
				// it at y = 510.
				IFSCL.VirtualWorld.VmapCam.instance.rtCam.gameObject.transform.position = _t.graph.transform.position + Vector3.up * 500f;
				// With a research active, the marker moves to the target's local position and the
				// camera centers on it; otherwise the marker sits at the sector origin.
				if (CRDLOC_Extract != null)
				{
					localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
					this.Centrer(localisateurCRD.GetComponent<LyokoElement>());
				}
				else
				{
					localisateurCRD.transform.localPosition = Vector3.zero;
				}
				// Dampening and bounds are refreshed again after the camera and marker have moved.
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
				displayedTerritoire.DisplaySea(true);
				UpdateName();
			}
			else if (displayedTerritoire != _t)
			{
				displayedTerritoire = null;
			}
			// No sector left: the title is refreshed and the logo is allowed to change.
			if (displayedTerritoire == null)
			{
				UpdateName();
				logoCanChange = true;
			}
			graph.OnSectorChange();
			Holo3D.UpdateLab_FromVmap(displayedTerritoire, skidMode);
		}

		/// <summary>
		/// Nothing happens if CanExecute fails. Errors during setup are caught and shown, and the
		/// method still goes on to the open-window step.
		/// </summary>
		public void StartResearch(CRDManager CRDv)
		{
			bool cannotExecute = !CanExecute();
			if (!cannotExecute)
			{
				try
				{
					StopCentrage();
					Execution(false, false);
					// Skid mode is chosen by the first match: a vehicle name containing "skid" in
					// any case, an object name containing "skid", a network sector or a Replika
					// supercomputer, or a virtualized warrior in the sea or a Replika. Anything
					// else selects map mode.
					if (CRDv.GetVehicle() != null && CRDv.GetVehicle().GetNom().ToLower().Contains("skid"))
					{
						SetSkidMode(true, true);
					}
					else
					{
						if (CRDv.GetObjectName(false).ToLower().Contains("skid"))
						{
							SetSkidMode(true, true);
						}
						else
						{
							if (CRDv.GetTerritoire() != null && (CRDv.GetTerritoire().tType == TerritoireType.reseau || CRDv.GetSuperc().IsReplika()))
							{
								SetSkidMode(true, true);
							}
							else
							{
								if (CRDv.GetLyokoGuerrier() != null && CRDv.GetLyokoGuerrier().IsVirt() && CRDv.GetLyokoGuerrier().IsInSeavOrReplikaOrSea())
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
					// The window is pushed to the front.
					PushFront(false);
					DebugLogList.LogCarteVirtuelle("LOC START: CRDv " + CRDv.GetObjectName(true));
					// First target: the coordinate flag and acceleration are reset before the
					// target is stored.
					if (CRDLOC_Extract == null)
					{
						isLocatingCoordinates = false;
						acceleratedLoc = false;
						DebugLogList.LogCarteVirtuelle("CRDLOC_Extract SET TO " + CRDv.GetObjectName(true));
						CRDLOC_Extract = CRDv;
						if (CRDv.GetTerritoire())
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetTerritoire().name);
						}
						if (CRDv.GetTour() != null)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetTour().name);
						}
						if (CRDv.GetLyokoGuerrier() != null)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetLyokoGuerrier().nomTraduit);
						}
						if (CRDv.GetVehicle() != null)
						{
							DebugLogList.LogCarteVirtuelle("CRDv " + CRDv.GetVehicle().GetNom());
						}
						DebugLogList.LogCarteVirtuelle("IS PRINCIPAL");
					}
					else
					{
						DebugLogList.LogCarteVirtuelle("CRDLOC_Extract RESET TO " + CRDv.GetObjectName(true));
						// Replacing a target: a same-named object or a move to another sector
						// counts as a fresh search. Example: current "X" in sector A and new "Y"
						// in sector A sets the coordinate flag; new "Y" in sector B clears it.
						if (CRDv.GetObjectName(true) == CRDLOC_Extract.GetObjectName(true) || CRDv.GetTerritoire() != CRDLOC_Extract.GetTerritoire())
						{
							DebugLogList.LogCarteVirtuelle("LOC START: " + CRDv.GetObjectName(true));
							isLocatingCoordinates = false;
						}
						else
						{
							DebugLogList.LogCarteVirtuelle("LOC START: " + CRDv.GetObjectName(true));
							isLocatingCoordinates = true;
						}
						CRDLOC_Extract = CRDv;
					}
				}
				catch (Exception ex)
				{
					MSG.AffCriticalInfo("LocStart INIT " + ex);
					UnityEngine.Debug.LogException(ex);
				}
				// Without an open window only a message is shown; the stored target stays set.
				if (!IsOpen())
				{
					GestionnaireProcedures.Msg_pas_init_sansNom();
				}
				else
				{
					// Set only for a materialized skid in the skidWaitInBetween transition, which
					// also forces acceleration.
					bool skidFast = false;
					// A warrior target is queued so its control window opens on completion; its
					// character becomes the window text.
					if (CRDLOC_Extract.GetLyokoGuerrier() != null)
					{
						loc_comToOpen.AddMany(new LyokoGuerrier[]
						{
							CRDLOC_Extract.GetLyokoGuerrier()
						});
						graph.SetText(CRDLOC_Extract.GetLyokoGuerrier().character.ToString());
						acceleratedLoc = CRDLOC_Extract.GetLyokoGuerrier().CanAccelerateLoc();
					}
					else
					{
						if (CRDLOC_Extract.GetVehicle() != null)
						{
							if (isLocatingCoordinates)
							{
								graph.SetText(CRDv.GetVehicle().nom);
								// Acceleration applies to the skid, or to a materialized vehicle
								// whose driver's guide has a com card.
								acceleratedLoc = CRDv.GetVehicle() == VarG.skidbladnir || (CRDv.GetVehicle().IsMater() && CRDv.GetVehicle().IsThereDriver() && LyokoGuerrier.GetByCharacter(CRDv.GetVehicle().GetConducteur()).GetGuide(true).HasComCard());
							}
							else
							{
								graph.SetText(CRDLOC_Extract.GetVehicle().nom);
								if (CRDLOC_Extract.GetVehicle().IsMater())
								{
									if (CRDLOC_Extract.GetVehicle() == VarG.skidbladnir && VarG.skidbladnir.linkedLGuide.lgTransition == LgTransitions.skidWaitInBetween)
									{
										acceleratedLoc = true;
										skidFast = true;
									}
									else
									{
										if (CRDLOC_Extract.GetVehicle().IsThereDriver())
										{
											// Each of these guards clears acceleration and
											// returns, ending StartResearch before the raw locator
											// is shown or ConfirmLoc is called.
											if (CRDLOC_Extract.GetVehicle().GetConducteur() == CharacterBase.none)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has CharacterBase.none cell in user list");
												acceleratedLoc = false;
												return;
											}
											if (LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()) == null)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has conductor that isn't LyokoWarrior: " + CRDLOC_Extract.GetVehicle().GetConducteur());
												acceleratedLoc = false;
												return;
											}
											if (LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()).GetGuide(true) == null)
											{
												UnityEngine.Debug.LogWarning("vehicle LOC has CharacterBase, trying to find its guide but guide isn't VIRTUALIZED");
												acceleratedLoc = false;
												return;
											}
											acceleratedLoc = CRDLOC_Extract.GetVehicle().IsThereDriver() && LyokoGuerrier.GetByCharacter(CRDLOC_Extract.GetVehicle().GetConducteur()).GetGuide(true).HasComCard();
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
							if (CRDLOC_Extract.GetTour() != null)
							{
								// Tower targets are labelled with the translated sector name and
								// the tower's per-sector ID.
								graph.SetText(CRDLOC_Extract.GetTerritoire().GetTranslatedName() + " " + CRDLOC_Extract.GetTour().GetDisplayableID_perSector());
							}
							else
							{
								DebugLogList.LogCarteVirtuelle("coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées");
								DebugLogList.LogCarteVirtuelle("<color=white>localisateurCRD exists ?</color>");
								DebugLogList.LogCarteVirtuelle(localisateurCRD?.ToString() ?? "");
								// Coordinate-only target: the marker is placed in the target
								// sector and tagged with it.
								if (CRDLOC_Extract.GetTerritoire() != null)
								{
									localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
									localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
									localisateurCRD.GetComponent<LyokoElement>().SetTerritoire(CRDLOC_Extract.GetTerritoire());
									DebugLogList.LogCarteVirtuelle("LOCALISATION GetXYZ_localPos: " + CRDLOC_Extract.GetXYZ_localPos());
									graph.SetText(CRDLOC_Extract.GetTerritoire().GetTranslatedName());
									// Already looking at that sector outside locate mode, so the
									// result is immediate.
									if (IsOpen() && displayedTerritoire != null && displayedTerritoire == CRDLOC_Extract.GetTerritoire() && !locateMode)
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
					// If the target's sector is already on screen and the raw locator is not in
					// locate mode, the research completes without animation.
					if (IsOpen() && displayedTerritoire == CRDLOC_Extract.GetTerritoire() && displayedTerritoire != null && !locateMode)
					{
						DebugLogList.LogCarteVirtuelle("On termine la loc");
						CompleteResearch(false);
					}
					else
					{
						DebugLogList.LogCarteVirtuelle("On continue la loc");
						Execution(false, false);
						if (!locateMode)
						{
							// The raw locator is shown instantly if needed, then the locator
							// animation runs with the computed acceleration flags.
							DisplayRawLocator(true, true);
						}
						isLocating = true;
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateBounds();
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.UpdateMoveDampening();
						graph.rawLocator.ConfirmLoc(acceleratedLoc, skidFast);
					}
				}
			}
		}

		/// <summary>
		/// With no target, the research state is simply cleared. Otherwise the target is either
		/// reported as not localizable or displayed, centered and followed by its control windows.
		/// </summary>
		private void CompleteResearch(bool withEndMessage = true)
		{
			if (CRDLOC_Extract == null)
			{
				ClearResearch();
				graph.SetText("");
				return;
			}
			if (CRDLOC_Extract.GetTerritoire() != null)
			{
				DebugLogList.LogCarteVirtuelle("TerminerP1, la cible est sur le territoire: " + CRDLOC_Extract.GetTerritoire().GetNom());
			}
			logoCanChange = false;
			if (withEndMessage)
			{
				Aff("localTerm", MSGcolor.blue);
			}
			// Core sectors show whether the shell access is granted, based on whether the
			// supercomputer's shell is connected; other sectors hide the indicator.
			if (CRDLOC_Extract.GetTerritoire() != null && CRDLOC_Extract.GetTerritoire().isCoreSector)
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
			if (CRDLOC_Extract == null || CRDLOC_Extract.IsNotLocalizable())
			{
				// Before the error, a supercomputer whose status is not 0 can open a virtual-shell
				// prompt. That happens for discovered Carthage without a shell connection, or for
				// an unconnected Replika.
				if (CRDLOC_Extract != null && CRDLOC_Extract.GetTerritoire() != null && CRDLOC_Extract.GetSuperc().GetStatus() != 0)
				{
					if (CRDLOC_Extract.GetTerritoire() == VarG.carthage && !CRDLOC_Extract.GetSuperc().IsShellConnected() && VarG.otherData.carthageDiscovered)
					{
						CompositeDetailled(MSG.GetAnomaly("query_FifthSector_Co"), this, true, default(TimeSpan));
						PrgVirtualShell.GetByMV(CRDLOC_Extract.GetSuperc(), true).Execution(false, false);
					}
					if (CRDLOC_Extract.GetSuperc().IsReplika() && !CRDLOC_Extract.GetSuperc().IsShellConnected())
					{
						CompositeDetailled(MSG.GetAnomaly("query_ReplikaShell_Co"), this, true, default(TimeSpan));
						if (CRDLOC_Extract.GetSuperc() == null)
						{
							UnityEngine.Debug.LogError("couldn't find Superc of CRDLOC_Extract");
						}
						else
						{
							PrgVirtualShell.GetByMV(CRDLOC_Extract.GetSuperc(), true).Execution(false, false);
						}
					}
					if (CRDLOC_Extract.GetTerritoire() == VarG.reseau)
					{
						DebugLogList.LogCarteVirtuelle("reseau.isCreated " + VarG.reseau.IsCreated());
					}
				}
				// The locator shows its error, the localImpo anomaly is raised and the research
				// state is reset.
				graph.rawLocator.errorLoc();
				CompositeAnomaly("localImpo");
				ClearResearch();
				graph.SetText("");
				return;
			}
			if (CRDLOC_Extract.GetTerritoire() != null)
			{
				DebugLogList.LogCarteVirtuelle("TerminerP2, la cible est sur le territoire: " + CRDLOC_Extract.GetTerritoire().GetNom());
			}
			// The raw locator fades out before the sector switch.
			DisplayRawLocator(false, false);
			// Only a real sector change starts the camera fix coroutine, and only when the camera
			// object is active.
			if (CRDLOC_Extract.GetTerritoire() != displayedTerritoire)
			{
				DisplaySector(CRDLOC_Extract.GetTerritoire());
				bool activeSelf = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.gameObject.activeSelf;
				if (activeSelf)
				{
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.StartCoroutine(IFSCL.VirtualWorld.VmapCam.instance.rtsCam.CameraFIX());
				}
			}
			else
			{
				DisplaySector(CRDLOC_Extract.GetTerritoire());
			}
			try
			{
				// Centering priority: a warrior's current vehicle unless the warrior is translated
				// on a Replika, otherwise its guide. Then a vehicle's guide, a tower, a clone, and
				// finally the coordinate marker with lookHeight set to its height.
				if (CRDLOC_Extract.GetLyokoGuerrier() != null)
				{
					if (CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.current && !CRDLOC_Extract.GetLyokoGuerrier().IsTranslatedOnReplika())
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
			try
			{
				// Each queued virtualized warrior opens a window. A Seav named "skidbladnir" opens
				// skid control, plus the docking field when docked; another Seav opens its navskid
				// control. A warrior translated on a Replika opens the factory map, and any other
				// opens the com card.
				foreach (LyokoGuerrier lyokoGuerrier in loc_comToOpen)
				{
					if (lyokoGuerrier != null && lyokoGuerrier.IsVirt())
					{
						if (!lyokoGuerrier.IsTranslatedOnReplika() && lyokoGuerrier.GetGuide(true).vehicleProfile.current != null && lyokoGuerrier.GetGuide(true).vehicleProfile.current.lgType == LgTypes.Seav)
						{
							if (lyokoGuerrier.GetGuide(true).vehicleProfile.current.nom == "skidbladnir")
							{
								ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).Execution(false, false);
								bool docked = VarG.skidbladnir.IsDocked();
								if (docked)
								{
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
			catch (Exception ex)
			{
				MSG.AffCriticalInfo("LocEnd Part3 " + ex);
				UnityEngine.Debug.LogException(ex);
			}
			// Clearing at the end also empties loc_comToOpen.
			ClearResearch();
			graph.SetText("");
		}

		/// <summary>
		/// Completes the research with the end message.
		/// </summary>
		public void OnLocBarAnimEnded()
		{
			DebugLogList.LogCarteVirtuelle("OnLocAnimEnded");
			CompleteResearch(true);
		}

		public void OnNavskidSectorChanged(Territoire _t, LyokoGuide _navskid)
		{
			bool closed = !IsOpen();
			if (!closed)
			{
				// Re-locates a navskid that changed sector only while the camera is following that
				// navskid and it is docked.
				if (IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget == _navskid.transform && IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing && IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget == _navskid.transform && IFSCL.Skid.Navskid.GetNavskidByName(_navskid.nom, false).IsDocked())
				{
					UnityEngine.Debug.Log("VOnNavskidSectorChanged CONFIRM = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam._followTarget.name);
					StartResearch(CRDManager.C(_navskid, true));
				}
			}
		}

		/// <summary>
		/// true points the target marker at the element; false hides it for that element.
		/// </summary>
		public void DisplayCible(LyokoElement le, bool _onOff)
		{
			if (_onOff)
			{
				cibleOver.SetPoint(le);
			}
			else
			{
				cibleOver.Hide(le);
			}
		}

		/// <summary>
		/// Ignored during pause. Elements outside the displayed sector are refused, except
		/// DropPoints such as the coordinate marker.
		/// </summary>
		public void Centrer(LyokoElement gb)
		{
			if (VarG.modePause)
			{
				return;
			}
			bool ignored = gb.elementType != ElementTypes.DropPoint && gb.GetTerritoire() != displayedTerritoire;
			if (!ignored)
			{
				if (IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget != null)
				{
					DebugLogList.LogCarteVirtuelle("previousFollowTarget = " + IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget);
				}
				else
				{
					DebugLogList.LogCarteVirtuelle("previousFollowTarget = none");
				}
				DebugLogList.LogCarteVirtuelle("centrage " + gb.nom);
				// The objective line is reset, the follow started and a beep played only when the
				// target changes; OnFollowContinue runs on every call.
				if (IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget != gb.gameObject.transform)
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
			if (IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing)
			{
				DebugLogList.LogCarteVirtuelle("decentrage");
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				AbstractVirtualWorld.OnVmapCleanFollow();
			}
		}

		/// <summary>
		/// The follow ends only when g is the followed object, but the clean-follow notification
		/// runs whenever the camera is following.
		/// </summary>
		public void StopCentrageFor(GameObject g)
		{
			if (IFSCL.VirtualWorld.VmapCam.instance.rtsCam.IsFollowing)
			{
				DebugLogList.LogCarteVirtuelle("decentrageFor");
				if (g == IFSCL.VirtualWorld.VmapCam.instance.rtsCam.FollowTarget.gameObject)
				{
					IFSCL.VirtualWorld.VmapCam.instance.rtsCam.EndFollow(false);
				}
				AbstractVirtualWorld.OnVmapCleanFollow();
			}
		}

		/// <summary>
		/// Resets every research field and restores the coordinate readouts to "0000" and "-0000".
		/// </summary>
		public void ClearResearch()
		{
			DebugLogList.LogCarteVirtuelle("CRDLOC_Extract RAZ");
			graph.HideShellAccess();
			CRDLOC_Extract = null;
			graph.rawLocator.RazLoc();
			graph.rawLocator.crdX.text = "0000";
			graph.rawLocator.crdZ.text = "-0000";
			loc_comToOpen.Clear();
			isLocating = false;
			IsTransitioningTO_Raw = false;
			IsTransitioningFROM_Raw = false;
			logoCanChange = true;
		}

		/// <summary>
		/// Second step of the camera fix: smoothing is turned off, the marker is placed at the
		/// target and the camera centers on it at the marker's height.
		/// </summary>
		public void CameraFIX_P2()
		{
			if (CRDLOC_Extract != null && localisateurCRD != null)
			{
				UnityEngine.Debug.Log("CameraFIX_P2");
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.Smoothing = false;
				localisateurCRD.transform.SetParent(CRDLOC_Extract.GetTerritoire().graph.transform);
				localisateurCRD.transform.localPosition = CRDLOC_Extract.GetXYZ_localPos();
				Centrer(localisateurCRD.GetComponent<LyokoElement>());
				IFSCL.VirtualWorld.VmapCam.instance.rtsCam.lookHeight = localisateurCRD.transform.position.y;
			}
		}

		/// <summary>
		/// Before all programs load, only the window name is used. Reduced size shows the sector or
		/// "global" after VarG.twoPoints. Full size adds the displayMode label, and all variants
		/// except the reduced global one end with " - ".
		/// </summary>
		public override string GetDynamicTitleName()
		{
			string result;
			if (ProgramsF.allPrgLoaded)
			{
				if (IsTailleReduite())
				{
					if (displayedTerritoire != null)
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
					if (displayedTerritoire != null)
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

		/// <summary>
		/// A saved sector name makes the loader hide the raw locator instantly, display that sector
		/// and run the camera fix if the camera is active; null data leaves the state unchanged.
		/// </summary>
		public override void Load_Param_FromSavegame(ProgramsFData data)
		{
			bool noData = data == null;
			if (!noData)
			{
				if (data.vmapTerritoire != "")
				{
					DisplayRawLocator(false, true);
					DisplaySector(Territoire.GetByName(data.vmapTerritoire));
					bool activeSelf = IFSCL.VirtualWorld.VmapCam.instance.rtsCam.gameObject.activeSelf;
					if (activeSelf)
					{
						IFSCL.VirtualWorld.VmapCam.instance.rtsCam.StartCoroutine(IFSCL.VirtualWorld.VmapCam.instance.rtsCam.CameraFIX());
					}
				}
			}
		}

		/// <summary>
		/// Forwards the render texture to the window's raw image.
		/// </summary>
		public override void SetRawImageTexture(RenderTexture _rt)
		{
			graph.SetRawImageTexture(_rt);
		}
	}
}
