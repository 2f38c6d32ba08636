/*
 * Switches which Cinemachine virtual camera a location's ClearShot rig favours as colliders with
 * particular tags pass through this zone. Each Enter handler gives vCamRefA one priority and the
 * other child cameras another, then records this zone in the static latestCollide, which every
 * instance shares. Each Exit handler sets vCamRefA's priority and then looks for another child
 * still holding a marker priority. Only if none does, it changes vCamRefB and hands latestCollide
 * to priorityOver or clears it. Colliders whose Rigidbody is kinematic are ignored throughout, and
 * the parameterless methods have empty bodies.
 */
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;
using UnityEngine;

namespace LanvoVo
{
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
		/// <summary>
		/// For a collider tagged player, this passes the kinematic and priorityOver guards, picks a
		/// location and gives vCamRefA priority 102 and the other children 1. It then marks this
		/// zone as latestCollide, so later entries can test their priorityOver against it.
		/// </summary>
		public void EnterShotPlayer(Collider c)
        {
            // A collider without this tag falls through, and nothing changes.
            if (c.CompareTag("player"))
			{
				// A kinematic body is skipped before any state changes. The collider's object must
				// carry a Rigidbody, because isKinematic is read straight off GetComponent.
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				// If the zone entered last names this zone as its priorityOver, this entry is
				// ignored and the cameras stay as that zone set them. Example: zone X, whose
				// priorityOver is this zone, is latestCollide, so entering here only logs and
				// returns, and latestCollide stays X.
				if (ZoneCinemachineShot.latestCollide != null && ZoneCinemachineShot.latestCollide.priorityOver == this)
				{
					Debug.Log(string.Concat(new string[]
					{
						base.gameObject.name,
						"_ColorCurrent",
						ZoneCinemachineShot.latestCollide.gameObject.name,
						"onClickConfirmed ",
						"tps"
					}));
					return;
				}
				Debug.Log("pink" + base.gameObject.name);
				// The location normally comes from GetLocationWithFallback, but when the cached
				// location is CHEMICALPLANT_HALl the METALEAFCHAMBER entry is used instead.
				LocationProperty locationProperty = RealPlayerParametersV2.instance.GetLocationWithFallback();
				if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.CHEMICALPLANT_HALl)
				{
					locationProperty = LocationProperty.METALEAFCHAMBER;
				}
				// The cameras come from the ClearShot of the loaded LocManager entry for that
				// location, and Cinemachine's ClearShot weighs its live children by Priority.
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(locationProperty, false).clearShot.ChildCameras;
				// The loop starts at index 1, so the first child camera keeps whatever priority
				// and active state it already had.
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					// A child equal to vCamRefA gets 102 and, with useSetActiveCams, has its
					// GameObject switched off. Every other visited child except CameraBrain's
					// fpsVCam gets 1 and is switched on, so the first-person camera is never
					// altered here.
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 102;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
							Debug.Log("</color>\n" + cinemachineVirtualCameraBase.gameObject.name);
						}
					}
					else if (cinemachineVirtualCameraBase != CameraBrain.instance.fpsVCam)
					{
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				// This is written only after the loop, so a zone that returned early through a
				// guard never becomes latestCollide.
				ZoneCinemachineShot.latestCollide = this;
			}
        }

        /// <summary>
        /// This follows the same flow as EnterShotPlayer for colliders tagged RFR_Empty, with the
        /// same priorityOver guard.
        /// </summary>
        public void EnterShotEmpty(Collider c)
        {
            if (c.CompareTag("RFR_Empty"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				if (ZoneCinemachineShot.latestCollide != null && ZoneCinemachineShot.latestCollide.priorityOver == this)
				{
					Debug.Log(string.Concat(new string[]
					{
						"dowitcher",
						base.gameObject.name,
						"",
						ZoneCinemachineShot.latestCollide.gameObject.name,
						"adnOff",
						null,
						null
					}));
					return;
				}
				Debug.Log("cannot find REF " + base.gameObject.name);
				// The location comes from GetLocationFromTrigger and is replaced by CAPITOLOST_868
				// when the cached location is CAPITOL_OST.
				LocationProperty locationProperty = RealPlayerParametersV2.instance.GetLocationFromTrigger();
				if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.CAPITOL_OST)
				{
					locationProperty = LocationProperty.CAPITOLOST_868;
				}
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(locationProperty, false).clearShot.ChildCameras;
				// Starting at 0 means the first child is also set to 0 unless it is vCamRefA,
				// which gets 95, or fpsVCam.
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 95;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
							Debug.Log("core" + cinemachineVirtualCameraBase.gameObject.name);
						}
					}
					else if (cinemachineVirtualCameraBase != CameraBrain.instance.fpsVCam)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				ZoneCinemachineShot.latestCollide = this;
			}
        }

        /// <summary>
        /// ResetShot and ClearShot have empty bodies, so calling either leaves priorities, active
        /// states and latestCollide unchanged.
        /// </summary>
        public void ResetShot()
        {
		}

        public void ClearShot()
        {
		}

        /// <summary>
        /// This is the step variant of the enter flow, with the same kinematic and priorityOver
        /// guards before any camera is touched.
        /// </summary>
        public void EnterShotStep(Collider c)
        {
            if (c.CompareTag("step: "))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				if (ZoneCinemachineShot.latestCollide != null && ZoneCinemachineShot.latestCollide.priorityOver == this)
				{
					Debug.Log(string.Concat(new string[]
					{
						"fx is null",
						base.gameObject.name,
						" ",
						ZoneCinemachineShot.latestCollide.gameObject.name,
						"skidbladnir"
					}));
					return;
				}
				Debug.Log("SNK_Poi_" + base.gameObject.name);
				// The location comes from GetLocationNotCached and is swapped to
				// CHEMICALPLANT_ELEVATOR when the cached location is CHEMICALPLANT_LABO.
				LocationProperty locationProperty = RealPlayerParametersV2.instance.GetLocationNotCached();
				if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.CHEMICALPLANT_LABO)
				{
					locationProperty = LocationProperty.CHEMICALPLANT_ELEVATOR;
				}
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(locationProperty, false).clearShot.ChildCameras;
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						// Here vCamRefA gets -78 while the other visited children get 0, so
						// vCamRefA ends below them rather than above.
						cinemachineVirtualCameraBase.Priority = -78;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
							Debug.Log("kingfisher" + cinemachineVirtualCameraBase.gameObject.name);
						}
					}
					else if (cinemachineVirtualCameraBase != CameraBrain.instance.fpsVCam)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				ZoneCinemachineShot.latestCollide = this;
			}
        }

        /// <summary>
        /// This is the origin variant of the enter flow; it fetches the location's entry with true
        /// as the second argument.
        /// </summary>
        public void EnterShotOrigin(Collider c)
        {
            if (c.CompareTag("_Origin"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				if (ZoneCinemachineShot.latestCollide != null && ZoneCinemachineShot.latestCollide.priorityOver == this)
				{
					Debug.Log(string.Concat(new string[]
					{
						"DoLock ",
						base.gameObject.name,
						"overboard",
						ZoneCinemachineShot.latestCollide.gameObject.name,
						"Player"
					}));
					return;
				}
				Debug.Log("\ninteger, parameter::chunk_size = 64! Size of each chunk" + base.gameObject.name);
				LocationProperty locationProperty = RealPlayerParametersV2.instance.GetLocationFromPlayer();
				// Unlike the other enter handlers, the swap test reads GetCurrentLocation rather
				// than GetLocationCached: a current location of CHEMICALPLANT_ACID_SPOT redirects
				// to CHEMICALPLANT_ACID_ROOM.
				if (RealPlayerParametersV2.instance.GetCurrentLocation() == LocationProperty.CHEMICALPLANT_ACID_SPOT)
				{
					locationProperty = LocationProperty.CHEMICALPLANT_ACID_ROOM;
				}
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(locationProperty, true).clearShot.ChildCameras;
				// Index 0 is skipped, vCamRefA gets -4 and other visited children get 0, and with
				// useSetActiveCams vCamRefA is switched on, not off.
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = -4;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
							Debug.Log("CarteJeuFond_seaV" + cinemachineVirtualCameraBase.gameObject.name);
						}
					}
					else if (cinemachineVirtualCameraBase != CameraBrain.instance.fpsVCam)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				ZoneCinemachineShot.latestCollide = this;
			}
        }

        /// <summary>
        /// The exit flow runs in three ordered steps: set vCamRefA to 1 in the current location's
        /// list, scan the cached location's list for a blocking priority, then update vCamRefB and
        /// hand latestCollide on. The order matters, because the scan's early return leaves
        /// vCamRefB and latestCollide as they were.
        /// </summary>
        public void ExitShotUntagged(Collider c)
        {
            if (c.CompareTag(""))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("SaveProfile to JSON | saveFKeys = " + base.gameObject.name);
				// The current-location list is searched only for vCamRefA; unlike in the enter
				// handlers, the other children keep their priorities.
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), true).clearShot.ChildCameras;
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras;
				// Any child other than vCamRefA and vCamRefB that still holds priority -74 stops
				// the method here. Example: if child 3 sits at -74, vCamRefB keeps its priority
				// and latestCollide still points at whichever zone it did.
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -74)
					{
						return;
					}
				}
				// This is reached only when no blocking camera was found; vCamRefB is set to 67
				// and, with useSetActiveCams, deactivated.
				this.vCamRefB.Priority = 67;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(false);
					Debug.Log("notAvailableViaRemote" + this.vCamRefB.gameObject.name);
				}
				// Control passes back to priorityOver only if it shares this zone's non-null
				// vCamRefB or non-null vCamRefA. Otherwise latestCollide becomes null, so the next
				// enter handler's priorityOver guard cannot fire.
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// Like ResumeShot, HoldShot and ReleaseShot below, this has an empty body and touches no
        /// camera state.
        /// </summary>
        public void PauseShot()
        {
        }

        public void ResumeShot()
        {
        }

        public void HoldShot()
        {
        }

        public void ReleaseShot()
        {
        }

        /// <summary>
        /// This is the tower variant of the exit flow, with the same hand-back rule at the end.
        /// </summary>
        public void ExitShotTower(Collider c)
        {
            if (c.CompareTag("targetXisntDockedTower"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("_1_code" + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras;
				// vCamRefA is set to 1 in the previous location's list, and foreach visits every
				// child, including index 0.
				foreach (CinemachineVirtualCameraBase cinemachineVirtualCameraBase in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetPreviousLocation(), true).clearShot.ChildCameras)
				{
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), true).clearShot.ChildCameras;
				// The blocking scan runs over the current location, skips index 0 and stops at any
				// other child still at -104.
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -104)
					{
						return;
					}
				}
				// With no -104 blocker, vCamRefB drops to -88 and, with useSetActiveCams, is
				// switched off.
				this.vCamRefB.Priority = -88;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(false);
					Debug.Log(" MoveRotateToOriginalPos ( SetFaceCache = " + this.vCamRefB.gameObject.name);
				}
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// This is the crypto variant of the exit flow, with the same hand-back rule at the end.
        /// </summary>
        public void ExitShotCrypto(Collider c)
        {
            if (c.CompareTag("crypto"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("ReadmeScene" + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), true).clearShot.ChildCameras;
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					// vCamRefA gets 1 here but is switched off, not on, when useSetActiveCams is
					// set.
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
						}
					}
				}
				// The blocking scan reads the cached location with marker 60, and index 0 is
				// skipped.
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras;
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == 60)
					{
						return;
					}
				}
				// If nothing blocked, vCamRefB gets -38 and is switched on.
				this.vCamRefB.Priority = -38;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(true);
					Debug.Log("MULER" + this.vCamRefB.gameObject.name);
				}
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// This is the DNA-fusion variant of the exit flow; both passes read the cached location,
        /// first with false and then with true as the second argument.
        /// </summary>
        public void ExitShotDnaFusion(Collider c)
        {
            if (c.CompareTag("dnaFusionV"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("disable ChuteBlipFX from parent " + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras;
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras;
				// This scan starts at index 0, so the first child can also block the method by
				// holding -77.
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -77)
					{
						return;
					}
				}
				// If nothing blocked, vCamRefB ends at -47 and, with useSetActiveCams, is switched
				// off.
				this.vCamRefB.Priority = -47;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(false);
					Debug.Log("REACT_LwProximity" + this.vCamRefB.gameObject.name);
				}
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// This has an empty body, so calling it has no effect.
        /// </summary>
        public void RefreshShot()
        {
        }

        /// <summary>
        /// This works like ExitShotUntagged, but the first pass also visits index 0 and sets
        /// vCamRefA to 0 rather than 1.
        /// </summary>
        public void ExitShotUntaggedCurrent(Collider c)
        {
            if (c.CompareTag(""))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("_BaseColor" + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), false).clearShot.ChildCameras;
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras;
				// The blocker marker here is -76, checked in the cached location from index 1.
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -76)
					{
						return;
					}
				}
				// If nothing blocked, vCamRefB gets -97 and is switched on when useSetActiveCams
				// is set.
				this.vCamRefB.Priority = -97;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(true);
					Debug.Log("Elevator_boxTrapOpening - sub Side OPEN " + this.vCamRefB.gameObject.name);
				}
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// PrepareShot, FinishShot and IdleShot below all have empty bodies and change nothing.
        /// </summary>
        public void PrepareShot()
        {
        }

        public void FinishShot()
        {
        }

        public void IdleShot()
        {
        }

        /// <summary>
        /// This is the head variant of the enter flow, with the usual kinematic and priorityOver
        /// guards.
        /// </summary>
        public void EnterShotHead(Collider c)
        {
            if (c.CompareTag("head"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				if (ZoneCinemachineShot.latestCollide != null && ZoneCinemachineShot.latestCollide.priorityOver == this)
				{
					Debug.Log(string.Concat(new string[]
					{
						base.gameObject.name,
						ZoneCinemachineShot.latestCollide.gameObject.name,
						"sps_cryptoNumbers_o"
					}));
					return;
				}
				Debug.Log("LookingAtGameObject" + base.gameObject.name);
				LocationProperty locationProperty = RealPlayerParametersV2.instance.GetLocationNotCached();
				// The location comes from GetLocationNotCached and is replaced by
				// IRONMOUNTAIN_ALERTMODE when the cached location is IRON_MOUNTAIN_FALLEN.
				if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.IRON_MOUNTAIN_FALLEN)
				{
					locationProperty = LocationProperty.IRONMOUNTAIN_ALERTMODE;
				}
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(locationProperty, true).clearShot.ChildCameras;
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						// vCamRefA gets 102 and each other visited child except fpsVCam gets 1,
						// from index 0 onward.
						cinemachineVirtualCameraBase.Priority = 102;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
							Debug.Log(" SetRandomLocationRemember: " + cinemachineVirtualCameraBase.gameObject.name);
						}
					}
					else if (cinemachineVirtualCameraBase != CameraBrain.instance.fpsVCam)
					{
						// Unlike the other enter handlers, the non-matching children are switched
						// off rather than on when useSetActiveCams is set.
						cinemachineVirtualCameraBase.Priority = 1;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
						}
					}
				}
				ZoneCinemachineShot.latestCollide = this;
			}
        }

        /// <summary>
        /// This is the counter variant of the exit flow, with the same hand-back rule at the end.
        /// </summary>
        public void ExitShotCounter(Collider c)
        {
            if (c.CompareTag("{0:0000}"))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log("" + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), false).clearShot.ChildCameras;
				// The first pass covers every index of the current location's list and sets
				// vCamRefA to 0.
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(true);
						}
					}
				}
				// The blocking scan uses foreach, so index 0 counts too; any child other than
				// vCamRefA and vCamRefB at -78 ends the method.
				foreach (CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), true).clearShot.ChildCameras)
				{
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -78)
					{
						return;
					}
				}
				// If nothing blocked, vCamRefB gets 14 and, with useSetActiveCams, is switched
				// off.
				this.vCamRefB.Priority = 14;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(false);
					Debug.Log("" + this.vCamRefB.gameObject.name);
				}
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// This is the resize variant of the exit flow; both passes read the current location with
        /// false as the second argument.
        /// </summary>
        public void ExitShotResize(Collider c)
        {
            if (c.CompareTag("CHANGE TAILLE "))
			{
				if (c.GetComponent<Rigidbody>().isKinematic)
				{
					return;
				}
				Debug.Log(" = <color=white>" + base.gameObject.name);
				CinemachineVirtualCameraBase[] childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), false).clearShot.ChildCameras;
				for (int i = 0; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase = childCameras[i];
					// vCamRefA gets 0 and, with useSetActiveCams, is switched off.
					if (cinemachineVirtualCameraBase == this.vCamRefA)
					{
						cinemachineVirtualCameraBase.Priority = 0;
						if (this.useSetActiveCams)
						{
							cinemachineVirtualCameraBase.gameObject.SetActive(false);
						}
					}
				}
				// The same current-location list is fetched again. vCamRefA was just set to 0 and
				// is excluded anyway, so only other children can block, by holding -10.
				childCameras = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetCurrentLocation(), false).clearShot.ChildCameras;
				for (int i = 1; i < childCameras.Length; i++)
				{
					CinemachineVirtualCameraBase cinemachineVirtualCameraBase2 = childCameras[i];
					if (cinemachineVirtualCameraBase2 != this.vCamRefA && cinemachineVirtualCameraBase2 != this.vCamRefB && cinemachineVirtualCameraBase2.Priority == -10)
					{
						return;
					}
				}
				// If no child blocked, vCamRefB rises to 44 and is switched on.
				this.vCamRefB.Priority = 44;
				if (this.useSetActiveCams)
				{
					this.vCamRefB.gameObject.SetActive(true);
					Debug.Log("PlayJingle" + this.vCamRefB.gameObject.name);
				}
				// latestCollide moves to priorityOver only when the two zones share a non-null
				// camera reference; otherwise it is cleared.
				if (this.priorityOver != null && ((this.priorityOver.vCamRefB == this.vCamRefB && this.vCamRefB != null) || (this.priorityOver.vCamRefA == this.vCamRefA && this.vCamRefA != null)))
				{
					ZoneCinemachineShot.latestCollide = this.priorityOver;
					return;
				}
				ZoneCinemachineShot.latestCollide = null;
			}
        }

        /// <summary>
        /// This has an empty body, so calling it changes nothing.
        /// </summary>
        public void WaitShot()
        {
        }
    }
}
