/*
 * Switches Cinemachine virtual cameras when a non-kinematic collider with a given tag enters or
 * leaves a trigger zone. Each handler picks a location from RealPlayerParametersV2, fetches that
 * location's ClearShot child cameras through LocManager.GetInLoadedList, and rewrites their
 * priorities, also toggling GameObjects when useSetActiveCams is set. Enter handlers raise or
 * lower vCamRefA, reset the other cameras except the FPS camera, and record this zone in
 * latestCollide. Exit handlers adjust vCamRefA, then scan a second location's cameras. If another
 * camera there sits at a marker priority, they stop early. Otherwise they set vCamRefB and pass
 * latestCollide on to priorityOver or clear it.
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
        /// Handles entry for the tag below. It resolves a location, gives vCamRefA priority -70,
        /// and gives every other child camera except fpsVCam priority 0. With useSetActiveCams,
        /// vCamRefA and those other cameras are also deactivated.
        /// </summary>
        public void EnterZone(Collider other)
        {
            // Any other tag leaves camera priorities and latestCollide untouched.
            if (other.CompareTag("cadenasCloseAnm"))
            {
                // Expects the collider to carry a Rigidbody. Kinematic bodies are ignored, so only
                // physics-driven bodies switch cameras.
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                // Suppression rule: if the zone entered last names this zone as its priorityOver,
                // this entry is ignored and the earlier zone's camera setup stays in force.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name + "suppressionStarted " + latestCollide.gameObject.name + "ladder fade cancelled");
                    return;
                }
                Debug.Log("PRE_LOAD - List MusicPresetList"+gameObject.name
                          );
                // The current location is the default. It is replaced when the last location
                // matches, e.g. LastLocation() == Min120 makes the cameras come from Min122's
                // list.
                var location = RealPlayerParametersV2.instance.CurrentLocation();
                if (RealPlayerParametersV2.instance.LastLocation() == LocationProperty.Min120)
                {
                    location = LocationProperty.Min122;
                }

                // forInit is false here. The list's clearShot.ChildCameras array is the set whose
                // priorities are rewritten.
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        location, forInit :false).clearShot.ChildCameras;
                // Starting at index 1 leaves the first child camera's priority and active state
                // unchanged.
                for (int i = 1; i < cameras.Length; i++) 
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    // vCamRefA is matched by reference. The continue stops the general reset below
                    // from overwriting the -70 just assigned.
                    if (cam == vCamRefA)
                    {
                        cam.Priority = -70;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                            Debug.Log("TowerInterface_RetrieveData"+cam.gameObject.name
                                      );
                        }
                        continue;
                    }
                    
                    // fpsVCam keeps its current priority and active state. Every other
                    // non-vCamRefA camera from index 1 up drops to 0.
                    if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                    }
                }
                // Recording this zone lets the next enter on another zone test whether this zone's
                // priorityOver points at it.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Handles exit for the tag below in two passes. It first resets vCamRefA to 0 in the
        /// cached location's list. It then checks the last location's list and, unless blocked,
        /// sets vCamRefB to -73 and updates latestCollide.
        /// </summary>
        public void ExitZone(Collider other)
        {
            if (other.CompareTag("purple_1"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("[X]"+gameObject.name);
                // The cached location is read with forInit true. The same vCamRefA reference is
                // compared against each child from index 1.
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.GetLocationCached(), forInit :true).clearShot.ChildCameras;
                // Only vCamRefA is changed in this pass. With useSetActiveCams it is reactivated,
                // not deactivated as on entry.
                for (int i = 1; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                        continue;
                    }
                }
                
                // Blocking check: the scan covers the whole last-location list, including index 0.
                // If any camera other than vCamRefA and vCamRefB has priority exactly 52, the
                // method returns. vCamRefB and latestCollide then keep their previous values.
                CinemachineVirtualCameraBase[]
                    otherCameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.LastLocation(), forInit :true).clearShot.ChildCameras;
                for(int i = 0; i < otherCameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = otherCameras[i];
                
                    // Example: children [X, vCamRefA, Y] with Y.Priority == 52 return at Y. If Y
                    // had 51, the loop finishes and vCamRefB is updated.
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == 52)
                    {
                        return; 
                    }
                }
                // Reached only when no blocking camera was found. vCamRefB is accessed directly,
                // so it must be assigned by this point.
                vCamRefB.Priority = -73;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("R"+vCamRefB.gameObject.name);
                }
                // Handoff of latestCollide: with no priorityOver, the record is cleared so no zone
                // is treated as last entered.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                // If priorityOver shares this zone's non-null vCamRefB, it becomes latestCollide.
                // A later entry into the zone that priorityOver points to is then suppressed.
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                // A shared non-null vCamRefA hands over the same way. Either match is enough, and
                // B is tested first.
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                // priorityOver exists but shares neither camera, so the record is cleared.
                latestCollide = null;
            }
            return;
        }

        /// <summary>
        /// Exit variant. vCamRefA in the next location's list (forInit false) gets priority 1 and
        /// is activated. The block check then runs over the cached location's list with marker
        /// priority -46. If not blocked, vCamRefB gets 78 and is activated.
        /// </summary>
        public void ExitZoneAlt(Collider other)
        {
            if (other.CompareTag("domeVoid"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("desengager"+gameObject.name);
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.NextLocation(), forInit :false).clearShot.ChildCameras;
                // Index 0 is skipped, as in EnterZone. Only vCamRefA is touched.
                for (int i = 1; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                        continue;
                    }
                }
                
                CinemachineVirtualCameraBase[]
                    otherCameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.GetLocationCached(), forInit :true).clearShot.ChildCameras;
                // The whole cached list is scanned from index 0. Any camera other than the two
                // references at exactly -46 stops the method before vCamRefB changes.
                for (int i = 0; i < otherCameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = otherCameras[i];
                
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == -46)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 78;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log(""+vCamRefB.gameObject.name);
                }
                // Same latestCollide handoff as the other exits: null priorityOver clears the
                // record, and a shared B or A camera passes it on.
                if(priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if(priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if(priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
            return;
        }

        /// <summary>
        /// Entry variant. The location comes from GetLocationNotCached, with Min73 as the last
        /// location redirecting to Min4. vCamRefA gets 79 and is activated. Every other camera
        /// except fpsVCam gets 0 and is deactivated when useSetActiveCams is set.
        /// </summary>
        public void EnterZoneAlt(Collider other)
        {
            if (other.CompareTag("Uninstall_fullRemote  "))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                // Same suppression rule as EnterZone: a preceding zone whose priorityOver is this
                // zone blocks the switch.
                if (latestCollide != null && latestCollide.priorityOver == this) 
                {
                    Debug.Log(gameObject.name + "PremenuScene" + latestCollide.gameObject.name);
                    return;
                }
                Debug.Log("_BaseColor"+gameObject.name
                          );

                // Uses the uncached location, unlike the cached reads in the exit handlers. For
                // example, a last location of Min73 makes the lookup use Min4 instead.
                var location = RealPlayerParametersV2.instance.GetLocationNotCached();
                if (RealPlayerParametersV2.instance.LastLocation() == LocationProperty.Min73)
                {
                    location = LocationProperty.Min4;
                }

                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        location, forInit :false).clearShot.ChildCameras;
                // The loop starts at index 0, so the first child camera is also reset here, unlike
                // EnterZone.
                for (int i = 0; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 79;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log("no lyokowarrior has been set in memory analysis window"+cam.gameObject.name
                                      );
                        }
                        continue;
                    }
                    if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                    }
                }
                // Marks this zone as the last one entered for later suppression and exit handoff
                // checks.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Entry from the home location. The base location is HomeLocation(), and NextLocation() ==
        /// Min105 switches it to Min3. vCamRefA gets -26. Other cameras from index 1, except
        /// fpsVCam, get 1 and are activated rather than deactivated.
        /// </summary>
        public void EnterZoneFromHome(Collider other)
        {
            if (other.CompareTag("laptop"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                if (latestCollide != null && latestCollide.priorityOver == this) 
                {
                    Debug.Log("_FresnelColor" + gameObject.name + latestCollide.gameObject.name + "{0:0000}");
                    return;
                }
                Debug.Log("yes"+gameObject.name
                          );

                // The override depends on the next location, not the last one, e.g. a next
                // location of Min105 loads Min3's cameras.
                var location = RealPlayerParametersV2.instance.HomeLocation();
                if (RealPlayerParametersV2.instance.NextLocation() == LocationProperty.Min105)
                {
                    location = LocationProperty.Min3;
                }

                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        location, forInit :true).clearShot.ChildCameras;
                // Index 0 is skipped. Any camera that is neither vCamRefA nor fpsVCam ends at
                // priority 1, above the 0 used by other entry handlers.
                for(int i = 1; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = -26;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log("spinifexbird"+cam.gameObject.name
                                      );
                        }
                        continue;
                    }
                    
                    if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                    }
                }
                // Sets latestCollide even though the other cameras were activated rather than
                // deactivated here.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Exit toward the next location. vCamRefA in the next list (forInit false, from index 0)
        /// gets 0 and is activated. The cached list from index 1 is scanned for marker priority 71.
        /// If not blocked, vCamRefB gets 55 and is activated.
        /// </summary>
        public void ExitZoneToNext(Collider other)
        {
            if (other.CompareTag("notEnoughEnergy"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("holdBy"+gameObject.name
                          );
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.NextLocation(), forInit :false).clearShot.ChildCameras;
                for(int i = 0; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                        continue;
                    }
                }
                
                CinemachineVirtualCameraBase[]
                    otherCameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.GetLocationCached(), forInit :true).clearShot.ChildCameras;
                // The scan skips index 0, so a first child at 71 does not block the update of
                // vCamRefB.
                for (int i = 1; i < otherCameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = otherCameras[i];
                
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == 71)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 55;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("query_softwareInEditor"+vCamRefB.gameObject.name);
                }
                // Null priorityOver clears latestCollide, as in every exit handler here.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
        }

        /// <summary>
        /// Exit variant using foreach over whole lists. vCamRefA in the last location's list gets 0
        /// and is deactivated. Any other camera at -59 in the next location's list blocks.
        /// Otherwise vCamRefB gets 43 and is deactivated.
        /// </summary>
        public void ExitZoneUntagged(Collider other)
        {
            if (other.CompareTag(""))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("_"+gameObject.name
                          );
                // foreach covers every child, including index 0, unlike the indexed loops that
                // start at 1. There is no continue, but nothing else in the body runs for vCamRefA
                // anyway.
                foreach (var cam in LocManager.GetInLoadedList(
                    RealPlayerParametersV2.instance.LastLocation(), forInit :true).clearShot.ChildCameras)
                {
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                    }
                }
                // Example: if the next location holds a third camera at -59, the method returns.
                // vCamRefB stays unchanged and latestCollide is not reassigned.
                foreach (var cam in LocManager.GetInLoadedList(
                    RealPlayerParametersV2.instance.NextLocation(), forInit :true).clearShot.ChildCameras)
                {
                    if (cam != vCamRefA && cam != vCamRefB && cam.Priority == -59)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 43;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("SetLines: "+vCamRefB.gameObject.name);
                }
                // Handoff chain identical to ExitZone, applied after vCamRefB has been set to 43.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
            return;
        }

        /// <summary>
        /// Empty body: calling it changes no camera or zone state.
        /// </summary>
        public void RefreshZone()
        {
        }

        /// <summary>
        /// Entry from the last location. The base is GetLocationNotCached(), and LastLocation() ==
        /// Plus83 switches it to Plus100 with forInit true. vCamRefA gets 73. All other cameras
        /// from index 0, except fpsVCam, get 0 and are activated.
        /// </summary>
        public void EnterZoneFromLast(Collider other)
        {
            if (other.CompareTag("yellow_1"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                if (latestCollide != null && latestCollide.priorityOver == this) 
                {
                    Debug.Log("cannotBeScanned" + gameObject.name + "netcontrol" + latestCollide.gameObject.name + "musicVolume");
                    return;
                }
                Debug.Log("NORMAL"+gameObject.name
                          );

                // For example, when the last location is Plus83, Plus100's cameras are rewritten
                // instead of the uncached current location's.
                var location = RealPlayerParametersV2.instance.GetLocationNotCached();
                if (RealPlayerParametersV2.instance.LastLocation() == LocationProperty.Plus83)
                {
                    location = LocationProperty.Plus100;
                }

                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        location, forInit :true).clearShot.ChildCameras;
                // Index 0 is included. Cameras other than vCamRefA drop to 0 but stay or become
                // active when useSetActiveCams is set.
                for (int i = 0; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 73;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log("phonesloc"+cam.gameObject.name
                                      );
                        }
                        continue;
                    }
                    
                    if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                    }
                }
                // Records this zone so later entries can be suppressed through its priorityOver.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Empty body with no effect on state.
        /// </summary>
        public void RefreshZoneAlt()
        {
        }

        /// <summary>
        /// Empty body with no effect on state.
        /// </summary>
        public void ResetZone()
        {
        }

        /// <summary>
        /// Entry from the saved location. SavedLocation() is the base, replaced by Min52 when the
        /// cached location is Plus88. vCamRefA gets -11 and is activated. Every other child except
        /// fpsVCam gets 0 and is activated.
        /// </summary>
        public void EnterZoneFromSaved(Collider other)
        {
            if (other.CompareTag("behavior"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                if (latestCollide != null && latestCollide.priorityOver == this) 
                {
                    Debug.Log(gameObject.name + "unresolvedIssuesLeft" + "No implementation of OnCallEnter on: " + latestCollide.gameObject.name);
                    return;
                }
                Debug.Log("SetDate"+gameObject.name
                          );

                // The override tests GetLocationCached(), not LastLocation(), e.g. a cached
                // location of Plus88 loads Min52's list.
                var location = RealPlayerParametersV2.instance.SavedLocation();
                if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.Plus88)
                {
                    location = LocationProperty.Min52;
                }

                // foreach walks every child, including index 0. The continue keeps vCamRefA at -11
                // instead of falling into the reset branch.
                foreach (var cam in LocManager.GetInLoadedList(
                    location, forInit :true).clearShot.ChildCameras)
                {
                    if (cam == vCamRefA)
                    {
                        cam.Priority = -11;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log(" failed to load."+cam.gameObject.name
                                      );
                        }
                        continue;
                    }
                    if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                        }
                    }
                }
                // Sets latestCollide only after the whole list has been rewritten. An early return
                // above leaves the previous record intact.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Empty body with no effect on state.
        /// </summary>
        public void ResetZoneAlt()
        {
        }

        /// <summary>
        /// Exit variant. vCamRefA in the next list (forInit true, from index 1) gets 1 and is
        /// deactivated. The cached list (forInit false, all children) is scanned for marker 77. If
        /// not blocked, vCamRefB gets -117 and is activated.
        /// </summary>
        public void ExitZoneUntaggedAlt(Collider other)
        {
            if (other.CompareTag(""))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("superscan"+gameObject.name
                          );
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.NextLocation(), forInit :true).clearShot.ChildCameras;
                for (int i = 1; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                        continue;
                    }
                }
                
                // Any camera other than the two references at exactly 77 returns early, leaving
                // vCamRefB at its prior priority.
                foreach (var cam in LocManager.GetInLoadedList(
                    RealPlayerParametersV2.instance.GetLocationCached(), forInit :false).clearShot.ChildCameras)
                {
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == 77)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = -117;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("worldsInitialized set to true"+vCamRefB.gameObject.name);
                }
                // Same three-way latestCollide handoff as the other exits.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
            return;
        }

        /// <summary>
        /// Exit variant reading the cached list first. vCamRefA (from index 1) gets 1 and is
        /// deactivated. The next location's list (from index 1) is scanned for marker -45. If not
        /// blocked, vCamRefB gets 96 and is activated.
        /// </summary>
        public void ExitZoneFromCached(Collider other)
        {
            if (other.CompareTag("previousFollowTarget = "))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log(""+gameObject.name
                          );
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.GetLocationCached(), forInit :false).clearShot.ChildCameras;
                for (int i = 1; i < cameras.Length; i++) 
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                        continue;
                    }
                }
                
                CinemachineVirtualCameraBase[]
                    otherCameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.NextLocation(), forInit :true).clearShot.ChildCameras;
                // Index 0 of the next list is not checked, so only cameras from index 1 on can
                // block.
                for (int i = 1; i < otherCameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = otherCameras[i];
                
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == -45)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 96;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log(""+vCamRefB.gameObject.name);
                }
                // Handoff: null priorityOver clears the record, and a shared non-null vCamRefB or
                // vCamRefA makes priorityOver the latest zone.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
        }

        /// <summary>
        /// Exit variant. vCamRefA in the next list (forInit false, all children) gets 0 and is
        /// deactivated. The cached list from index 1 is scanned for marker 29. If not blocked,
        /// vCamRefB gets 64 and is activated.
        /// </summary>
        public void ExitZoneFromNext(Collider other)
        {
            if (other.CompareTag("indispo"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("{0:00}:{1:00}:{2:00}:{3:00}"+gameObject.name
                          );
                // Declared here but first assigned for the second pass below. The first pass
                // iterates its list directly.
                CinemachineVirtualCameraBase[] cameras;
                foreach (var cam in LocManager.GetInLoadedList(
                    RealPlayerParametersV2.instance.NextLocation(), forInit :false).clearShot.ChildCameras)
                {
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                    }
                }
                cameras = LocManager.GetInLoadedList(
                    RealPlayerParametersV2.instance.GetLocationCached(), forInit :true).clearShot.ChildCameras;
                // Example: cached children [W, vCamRefB, Z] with Z.Priority == 29 return at Z. W
                // at index 0 is never checked.
                for (int i = 1; i < cameras.Length; i++) 
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam != vCamRefA && cam != vCamRefB
                        && cam.Priority == 29)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 64;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("sectorXCreated"+vCamRefB.gameObject.name);
                }
                // Handoff of latestCollide, as in the other exits.
                if(priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if(priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if(priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
        }

        /// <summary>
        /// Exit from the last location. vCamRefA in its list (forInit true, from index 0) gets 1
        /// and is deactivated. The cached list (forInit false, from index 1) is scanned for marker
        /// 64. If not blocked, vCamRefB gets 117 and is deactivated.
        /// </summary>
        public void ExitZoneFromLast(Collider other)
        {
            if (other.CompareTag("brouillagePhone"))
            {
                if (other.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("erreurCoord"+gameObject.name
                          );
                CinemachineVirtualCameraBase[]
                    cameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.LastLocation(), forInit :true).clearShot.ChildCameras;
                for (int i = 0; i < cameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = cameras[i];
                 
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(false);
                        }
                        continue;
                    }
                }
                
                CinemachineVirtualCameraBase[]
                    otherCameras = LocManager.GetInLoadedList(
                        RealPlayerParametersV2.instance.GetLocationCached(), forInit :false).clearShot.ChildCameras;
                // The block marker 64 is the same value ExitZoneFromNext assigns to vCamRefB.
                // Cameras equal to vCamRefA or vCamRefB are excluded from this check.
                for (int i = 1; i < otherCameras.Length; i++)
                {
                    CinemachineVirtualCameraBase cam = otherCameras[i];
                
                    if (cam != vCamRefA
                        && cam != vCamRefB && cam.Priority == 64)
                    {
                        return; 
                    }
                }
                vCamRefB.Priority = 117;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("lgToCarthage.count "+vCamRefB.gameObject.name);
                }
                // Handoff of latestCollide after vCamRefB is set, as in the other exits.
                if (priorityOver == null) 
                {
                    latestCollide = null; 
                    return;
                }
                if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null) 
                {
                    latestCollide = priorityOver; 
                    return;
                }
                if (priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                {
                    latestCollide = priorityOver; 
                    return;
                }
                latestCollide = null;
            }
        }

        /// <summary>
        /// Empty body: calling it leaves cameras and latestCollide unchanged.
        /// </summary>
        public void ClearZone()
        {
        }
    }
}
