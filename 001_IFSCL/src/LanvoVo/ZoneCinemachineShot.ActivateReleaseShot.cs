/*
 * Changes which Cinemachine virtual camera a location's clear-shot rig uses when a collider
 * touches a camera zone, and accepts the collider only if it has the method's tag and a
 * non-kinematic Rigidbody. In one pattern, the method fetches the clear-shot children for a chosen
 * location from LocManager, gives vCamRefA a set priority, resets the other children except the
 * first-person camera, and stores this zone in latestCollide. In the other pattern, the method
 * lowers vCamRefA, then stops if another child holds a given priority; otherwise it sets
 * vCamRefB's priority and hands latestCollide to priorityOver or clears it. When useSetActiveCams
 * is on, the camera GameObjects are switched on or off along with the priority changes.
 */
using UnityEngine;
using Cinemachine;
using DG.Tweening;
using IFSCL;
using IFSCL.RealWorld;
using UnityEngine.Playables;
using UnityEngine.Profiling;

namespace LanvoVo
{
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
        /// <summary>
        /// Makes vCamRefA the preferred child of the clear shot for the player's current shot
        /// location, unless the latest zone names this zone as its priorityOver.
        /// </summary>
        public void ActivateShotFromLocation(Collider c)
        {
            // Colliders with any other tag are ignored completely, so nothing changes and
            // latestCollide keeps its value.
            if (c.CompareTag("_DissolveFrontiere"))
            {
                // Calls GetComponent without a null check, so the tagged collider needs a
                // Rigidbody; a kinematic body makes the method return before it changes any
                // camera.
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                
                // latestCollide holds the last zone that took or kept the shot; if that zone lists
                // this one as priorityOver, this zone does not take the shot from it.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name + "cannot find animator component on characterModel" + latestCollide.gameObject.name + "spawn ");
                    return;
                }

                Debug.Log("_Color" + gameObject.name);
                // The location comes from the player parameters, but a specific location of
                // KadicShanty is redirected to the KadicShantyOutside rig, so the cameras set are
                // the outside ones.
                LocationProperty key = RealPlayerParametersV2.instance.GetLocationForShot();
                if (RealPlayerParametersV2.instance.GetSpecificLocationCached() == LocationProperty.KadicShanty)
                {
                    key = LocationProperty.KadicShantyOutside;
                }

                var clearShot = LocManager.GetInLoadedList(key, blocking: true).clearShot;
                // Every child is visited: vCamRefA gets 4, and every other child except fpsVCam
                // gets 0, so vCamRefA ends up with the highest priority set here. The first-person
                // camera keeps whatever priority it already had.
                foreach (CinemachineVirtualCameraBase elt in clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 4;
                        if (useSetActiveCams)
                        {
                            // With useSetActiveCams, every camera touched in this loop is turned
                            // on, including the ones just dropped to 0.
                            elt.gameObject.SetActive(true);
                            Debug.Log("_Target" + elt.gameObject.name);
                        }
                    }
                    else if (elt != CameraBrain.instance.fpsVCam)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(true);
                        }
                    }
                    
                }

                // Recording this zone lets later activations check its priorityOver and lets the
                // release methods hand the shot back.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Lowers vCamRefA in the zone-location rig, then raises vCamRefB in the specific-location
        /// rig unless another camera there already holds priority 40.
        /// </summary>
        public void ReleaseShotToFallback(Collider c)
        {
            if (c.CompareTag("s"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                    
                Debug.Log("MATERIALIZATION" + gameObject.name);

                // Only vCamRefA is changed in this pass; it drops to 0 and, with useSetActiveCams,
                // is switched off.
                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetZoneLocationCached(), blocking: true).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                }

                // This list comes from the specific location, while the loop above used the zone
                // location, so the two passes can look at different rigs.
                CinemachineVirtualCameraBase[] cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetSpecificLocationCached(), blocking: true).clearShot.ChildCameras;
                // The scan starts at index 1, so the child at index 0 is not compared.
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    // If any other child has exactly 40 (for example a camera that another zone
                    // has raised), the method returns here, so vCamRefB and latestCollide stay as
                    // they were.
                    if (elt != vCamRefA && elt != vCamRefB && elt.Priority == 40)
                    {
                        return;
                    }
                }

                // vCamRefB is used without a null check here, even though the handoff test below
                // allows it to be null.
                vCamRefB.Priority = 32;
                
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("SetAndPlayTimelineAsset: " + vCamRefB.gameObject.name);
                }

                // If priorityOver shares this zone's vCamRefB or vCamRefA (with that reference
                // non-null), priorityOver becomes the latest zone so its own guard stays in force;
                // otherwise no zone is recorded.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                }
                else
                {
                    latestCollide = null;
                }
            }
        }

        /// <summary>
        /// Same release sequence as ReleaseShotToFallback, but it reads the general location
        /// without blocking, checks the zone location for priority 89, and sets vCamRefB to 97 and
        /// switches it on.
        /// </summary>
        public void ReleaseShotWithActivation(Collider c)
        {
            if (c.CompareTag("indispo"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("cannotBeScanned" + gameObject.name);
                // Unlike the lookup further down, this one passes blocking: false, and the
                // location comes from GetLocationCached.
                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), blocking: false).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                }

                CinemachineVirtualCameraBase[] cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetZoneLocationCached(), blocking: true).clearShot.ChildCameras;
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    // For example, a child other than vCamRefA or vCamRefB at priority 89 stops
                    // the method before vCamRefB is raised to 97.
                    if (elt != vCamRefA && elt != vCamRefB && elt.Priority == 89)
                    {
                        return;
                    }
                }

                vCamRefB.Priority = 97;
                if (useSetActiveCams)
                {
                    // In this method vCamRefB is switched on rather than off when useSetActiveCams
                    // is set.
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("=" + vCamRefB.gameObject.name);
                }

                // Same handoff rule as the other release methods: a shared camera with
                // priorityOver keeps that zone recorded, and otherwise latestCollide is cleared.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                }
                else
                {
                    latestCollide = null;
                }
            }
        }

        /// <summary>
        /// Release sequence where both scans skip index 0: vCamRefA is set to 1 and switched off,
        /// and vCamRefB gets 53 but is also switched off.
        /// </summary>
        public void ReleaseShotKeepInactive(Collider c)
        {
            if (c.CompareTag("coucal"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("hiroki" + gameObject.name);

                CinemachineVirtualCameraBase[] cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), blocking: false).clearShot.ChildCameras;
                // Unlike the foreach passes, this one starts at index 1, so vCamRefA is not
                // lowered if it is the first child of the rig.
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 1;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                }

                cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetZoneLocationCached(), blocking: false).clearShot.ChildCameras;
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    // The method returns early only when another child has a priority of exactly
                    // -7.
                    if (elt != vCamRefA && elt != vCamRefB && elt.Priority == -7)
                    {
                        return;
                    }
                }

                // vCamRefB gets 53 even when useSetActiveCams then deactivates its GameObject.
                vCamRefB.Priority = 53;
                
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("destinationName" + vCamRefB.gameObject.name);
                }

                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                }
                else
                {
                    latestCollide = null;
                }
            }
        }

        #region Init & Destroy

        /// <summary>
        /// Empty, so the component does no setup when it wakes; the fields used here must be
        /// assigned some other way.
        /// </summary>
        public void Awake()
        {
        }

        #endregion

        /// <summary>
        /// Works entirely on the specific-location rig: vCamRefA goes to 1 and is switched off, and
        /// vCamRefB goes to 115 and is switched on unless another child holds 37.
        /// </summary>
        public void ReleaseShotFromSpecificLocation(Collider c)
        {
            if (c.CompareTag("FULL SCREEN TO FALSE"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                
                Debug.Log("yes" + gameObject.name);

                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetSpecificLocationCached(), blocking: false).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 1;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                }

                // This fetches the same specific-location list a second time, this time indexed
                // from 1 for the priority scan.
                CinemachineVirtualCameraBase[] cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetSpecificLocationCached(), blocking: false).clearShot.ChildCameras;
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    // For example, children at 0, 37 and 5 (after index 0) make the method return
                    // because of the 37, so vCamRefB is not raised to 115.
                    if (elt != vCamRefA && elt != vCamRefB && elt.Priority == 37)
                    {
                        return;
                    }
                }

                vCamRefB.Priority = 115;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("Head" + vCamRefB.gameObject.name);
                }

                // The handoff runs only after vCamRefB has been raised; the early return above
                // skips it.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                }
                else
                {
                    latestCollide = null;
                }
            }
        }

        /// <summary>
        /// Activation variant keyed on the camera-block location: vCamRefA gets -26 and is switched
        /// off, while the other children get 0 and are switched on.
        /// </summary>
        public void ActivateShotForCameraBlock(Collider c)
        {
            if (c.CompareTag("no"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                // This is the same yield check as in ActivateShotFromLocation: the zone does
                // nothing while the latest zone names it as priorityOver.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name + latestCollide.gameObject.name + "xanaIsAboutToAttack" + "\n");
                    return;
                }

                Debug.Log("OnStayingInsideTrapFor_1_Minute" + gameObject.name);
                // A specific location of AndroidQuartier is redirected to the AndroidBridge rig,
                // and any other location uses PlayerLocationForCameraBlock as it is.
                LocationProperty key = RealPlayerParametersV2.instance.PlayerLocationForCameraBlock();
                if (RealPlayerParametersV2.instance.GetSpecificLocationCached() == LocationProperty.AndroidQuartier)
                {
                    key = LocationProperty.AndroidBridge;
                }
                
                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(key, blocking: false).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        // Here vCamRefA gets -26, which is below the 0 given to the other
                        // children, so within this rig it ranks lowest among the cameras set.
                        elt.Priority = -26;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                            Debug.Log("loadAutosave" + elt.gameObject.name);
                        }
                    }
                    else if (elt != CameraBrain.instance.fpsVCam)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(true);
                        }
                    }
                    
                }

                // The zone is recorded as latest even though its own camera was lowered.
                latestCollide = this;
            }
        }

        /// <summary>
        /// Activation variant using the camera-block location, with PrisonCellAsh as the zone
        /// location redirected to CC_Main; vCamRefA gets -64, and all touched cameras are switched
        /// on.
        /// </summary>
        public void ActivateShotAndEnableAll(Collider c)
        {
            if (c.CompareTag(" has FadeEnd but it's end hasn't been early enough called by a fade Marker"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name + latestCollide.gameObject.name + "sissidelmas" + "callToAction: leader starts moving again, we hide");
                    return;
                }

                Debug.Log("currentChapter not found whereas story is enabled" + gameObject.name);
                LocationProperty key = RealPlayerParametersV2.instance.PlayerLocationForCameraBlock();
                // This override tests the zone location, while the other activation methods test
                // the specific location.
                if (RealPlayerParametersV2.instance.GetZoneLocationCached() == LocationProperty.PrisonCellAsh)
                {
                    key = LocationProperty.CC_Main;
                }
                
                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(key, blocking: false).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        // At -64 vCamRefA ranks below the 0 given to the other non-fps children,
                        // even though its GameObject is enabled.
                        elt.Priority = -64;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(true);
                            Debug.Log("isMovedBack to TRUE" + elt.gameObject.name);
                        }
                    }
                    else if (elt != CameraBrain.instance.fpsVCam)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(true);
                        }
                    }
                    
                }

                latestCollide = this;
            }
        }

        /// <summary>
        /// Release variant that lowers vCamRefA to 0 in the general-location rig, and then sets
        /// vCamRefB to -22 unless a child in the zone-location rig holds 67.
        /// </summary>
        public void ReleaseShotMixedLists(Collider c)
        {
            if (c.CompareTag(" has a collider but shouldn't | parent="))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                Debug.Log("w" + gameObject.name);
                // This lookup blocks, but the zone-location lookup below does not, so the two
                // lists are fetched in different ways.
                CinemachineVirtualCameraBase[] cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), blocking: true).clearShot.ChildCameras;
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    if (elt == vCamRefA)
                    {
                        elt.Priority = 0;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                }

                cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetZoneLocationCached(), blocking: false).clearShot.ChildCameras;
                for (int i = 1; i < cams.Length; i++)
                {
                    CinemachineVirtualCameraBase elt = cams[i];
                    // Only an exact priority of 67 on a camera other than vCamRefA or vCamRefB
                    // stops the method.
                    if (elt != vCamRefA && elt != vCamRefB && elt.Priority == 67)
                    {
                        return;
                    }
                }

                // vCamRefB is set to -22 and, with useSetActiveCams, switched off, so this release
                // pushes it down rather than raising it.
                vCamRefB.Priority = -22;
                
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("error getting Player-prev.log bytes " + vCamRefB.gameObject.name);
                }

                // The handoff works the same way as in the other release methods.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                }
                else
                {
                    latestCollide = null;
                }
            }
        }

        /// <summary>
        /// Activation variant using PlayerLocationForCamera, with ZoneOfCodes redirected to
        /// ZoneOfCodesHub; vCamRefA gets -46 and the other non-fps children get 1, and with
        /// useSetActiveCams all of them are switched off.
        /// </summary>
        public void ActivateShotDisableOthers(Collider c)
        {
            if (c.CompareTag("MENU SCENE WAITING FOR LOAD - wait for loadingScene to be active"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                {
                    return;
                }
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name + "hscan" + latestCollide.gameObject.name + "g");
                    return;
                }

                Debug.Log("gardien non détruit par le fenleren car il utilise son pouvoir" + gameObject.name);
                LocationProperty key = RealPlayerParametersV2.instance.PlayerLocationForCamera();
                if (RealPlayerParametersV2.instance.GetSpecificLocationCached() == LocationProperty.ZoneOfCodes)
                {
                    key = LocationProperty.ZoneOfCodesHub;
                }
                
                foreach (CinemachineVirtualCameraBase elt in LocManager.GetInLoadedList(key, blocking: false).clearShot.ChildCameras)
                {
                    if (elt == vCamRefA)
                    {
                        // Because the other children are set to 1, vCamRefA at -46 ranks below
                        // them within this rig.
                        elt.Priority = -46;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                            Debug.Log("\nhasDrainSkidAtkOnce = " + elt.gameObject.name);
                        }
                    }
                    else if (elt != CameraBrain.instance.fpsVCam)
                    {
                        // Unlike the other activation methods, the remaining children get 1
                        // instead of 0 and are deactivated instead of activated.
                        elt.Priority = 1;
                        if (useSetActiveCams)
                        {
                            elt.gameObject.SetActive(false);
                        }
                    }
                    
                }

                // The zone is still recorded as latest, so later activations of zones it lists as
                // priorityOver are refused until a release clears it or replaces it.
                latestCollide = this;
            }
        }
    }
}
