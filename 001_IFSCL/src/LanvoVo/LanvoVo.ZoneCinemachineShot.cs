/*
 * Chooses which Cinemachine virtual camera a zone favours when a non-kinematic collider with the
 * expected tag triggers it. It rewrites Priority, and when useSetActiveCams is set also the active
 * state, on the child cameras of a ClearShot fetched through LocManager.GetInLoadedList. The
 * ApplyEnterShot methods pick a location, give vCamRefA one priority and every other child except
 * CameraBrain.instance.fpsVCam another, then store this zone in latestCollide. The ApplyStayShot
 * methods adjust vCamRefA in one location and scan a location's children for one exact blocking
 * priority. Only if no camera holds that value do they set vCamRefB and pass latestCollide on to
 * priorityOver or clear it, and an enter is ignored while latestCollide names this zone as its
 * priorityOver.
 */
using UnityEngine;
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;

namespace LanvoVo
{
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
        /// <summary>
        /// Makes vCamRefA outrank its siblings. It gets 15 while every other child except the
        /// first-person camera drops to 1, and Cinemachine favours the higher priority. The tagged
        /// collider must carry a Rigidbody, because the result of GetComponent is read without a
        /// null check.
        /// </summary>
        public void ApplyEnterShotA(Collider c)
        {
            if (c.CompareTag("..."))
            {
                // Kinematic bodies are ignored, so only physics-driven colliders switch cameras
                // here.
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                // If the zone that last claimed the camera lists this zone as its priorityOver,
                // the enter is dropped and latestCollide keeps its value.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(this.gameObject.name + "[X]" + latestCollide.gameObject.name + "succeded");
                    return;
                }

                Debug.Log("es" + this.gameObject.name);

                // The location comes from one accessor and is replaced by a fixed LocationProperty
                // only when a second accessor returns the value tested on the next line. The
                // chosen location decides which ClearShot gets rewritten.
                var matchingCinemachineVs = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_48();
                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == (LocationProperty)(-59))
                    matchingCinemachineVs = (LocationProperty)(-17);

                // vCamRefA is matched by reference. If it is not a child of this ClearShot,
                // nothing is raised but every other non-first-person child is still lowered to 1.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 15;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                            Debug.Log("IntroVideoScene" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        // The first-person camera is excluded by the else-if, so its priority and
                        // active state are left untouched by this loop.
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // Set only after the loop. Later enters check this zone's priorityOver, and stay
                // handlers decide whether to hand it on.
                latestCollide = this;
            }
        }

        public void ApplyStayShotA(Collider c)
        {
            if (c.CompareTag("#FF9E7A"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("navskid" + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // This scan reads a different location from the loop above, so the blocking camera
                // may sit in another ClearShot. The first match ends the whole method.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == 7)
                        return;

                // Reached only when no blocking camera was found. vCamRefB is used directly here,
                // so it must be assigned for this step to run.
                vCamRefB.Priority = -99;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("navskidS" + vCamRefB.gameObject.name);
                }

                // && binds tighter than ||, so the test is (same vCamRefB and it is not null) or
                // (same vCamRefA and it is not null). Two zones that both leave a reference null
                // therefore do not count as sharing it. On a match, the next enter is checked
                // against priorityOver's own priorityOver; otherwise latestCollide is cleared and
                // no enter is blocked.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        public void EmptyHandlerA()
        {
        }

        public void ApplyStayShotB(Collider c)
        {
            if (c.CompareTag("Animal"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("transform " + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                        }
                    }
                }

                // Only an exact 90 blocks. A sibling at 91 or 1 lets the method go on to change
                // vCamRefB.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == 90)
                        return;

                vCamRefB.Priority = -74;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("question" + vCamRefB.gameObject.name);
                }

                // The shared-camera rule for the hand-off is the same as in ApplyStayShotA.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        public void ApplyStayShotC(Collider c)
        {
            if (c.CompareTag("</color></mark>"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("SetTowerZoomedMode : " + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // A sibling that another zone left at exactly 64 stops vCamRefB from being changed
                // by this call.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == 64)
                        return;

                vCamRefB.Priority = -29;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log(" (" + vCamRefB.gameObject.name);
                }

                // An early return leaves latestCollide as it was. Only a call that runs to the end
                // reassigns it.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        /// <summary>
        /// vCamRefA is set to 0 yet activated, and vCamRefB is raised to 22 but deactivated when
        /// useSetActiveCams is set. Priority and active state move in opposite directions for both
        /// cameras.
        /// </summary>
        public void ApplyStayShotD(Collider c)
        {
            if (c.CompareTag("MuteFenetresOverall: "))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("FollowOnClick.OnClick - no RtsCamera instance found in this Scene!" + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                        }
                    }
                }

                // Example: siblings left at 0 or 1 by an enter method do not equal -92, so the
                // method carries on to vCamRefB.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == -92)
                        return;

                vCamRefB.Priority = 22;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("nunlet" + vCamRefB.gameObject.name);
                }

                // Same hand-off: priorityOver takes over only when it shares a non-null vCamRefA
                // or vCamRefB with this zone.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        public void EmptyHandlerB()
        {
        }

        public void EmptyHandlerC()
        {
        }

        public void ApplyEnterShotB(Collider c)
        {
            if (c.CompareTag("navskid"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                // Same guard as ApplyEnterShotA: the call is skipped when
                // latestCollide.priorityOver is this zone.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(" " + this.gameObject.name + "transMode" + latestCollide.gameObject.name + "gardien");
                    return;
                }

                Debug.Log("..." + this.gameObject.name);

                var matchingCinemachineVs = RealPlayerParametersV2.instance.GetLocationNotCached();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == (LocationProperty)49)
                    matchingCinemachineVs = (LocationProperty)21;

                // Every child the loop visits except fpsVCam ends at either 12 or 1, so the result
                // does not depend on the priorities before the call.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 12;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                            Debug.Log("Fx_FleeBattle_Prefab" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // Recorded only when the guard let the call through, so a blocked enter never
                // takes over latestCollide.
                latestCollide = this;
            }
        }

        public void EmptyHandlerD()
        {
        }

        public void EmptyHandlerE()
        {
        }

        /// <summary>
        /// Enter variant that queries the list with false. vCamRefA gets 8 and its siblings 0, so A
        /// still leads, by 8.
        /// </summary>
        public void ApplyEnterShotC(Collider c)
        {
            if (c.CompareTag("tourroute"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("hawk" + this.gameObject.name + "initialized" + latestCollide.gameObject.name + "pont");
                    return;
                }

                Debug.Log("$" + this.gameObject.name);
                var matchingCinemachineVs = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == (LocationProperty)83)
                    matchingCinemachineVs = (LocationProperty)(-2);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 8;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                            Debug.Log(" Resolve Called" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        vcam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // Stored even though A's lead here is smaller than in the other enter variants.
                latestCollide = this;
            }
        }

        /// <summary>
        /// In this variant vCamRefA gets -33 and is deactivated while its siblings get 1, so A ends
        /// below every camera this loop rewrites. latestCollide still becomes this zone.
        /// </summary>
        public void ApplyEnterShotD(Collider c)
        {
            if (c.CompareTag("' was created with DontDestroyOnLoad."))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    // Guarded the same way as the other enter methods, returning before any
                    // priority changes.
                    Debug.Log("w" + "...");
                    return;
                }

                Debug.Log("" + this.gameObject.name);

                var matchingCinemachineVs = RealPlayerParametersV2.instance.GetLocationNotCached();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == (LocationProperty)2)
                    matchingCinemachineVs = (LocationProperty)(-56);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = -33;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                            Debug.Log("\nno tower linked yet" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // Taking latestCollide lets this zone's priorityOver block a later enter even
                // though A was pushed down.
                latestCollide = this;
            }
        }

        /// <summary>
        /// vCamRefA gets -101 and its siblings 0. With useSetActiveCams set, every child this loop
        /// visits is deactivated, so fpsVCam is the only one whose active state this method leaves
        /// alone.
        /// </summary>
        public void ApplyEnterShotE(Collider c)
        {
            if (c.CompareTag("no hub proximity and shouldn't have offered this possibility"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(this.gameObject.name + "yellow" + latestCollide.gameObject.name);
                    return;
                }

                Debug.Log("UpdateDynamicPos as SELECTED" + this.gameObject.name);
                var matchingCinemachineVs = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_48();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == (LocationProperty)68)
                    matchingCinemachineVs = (LocationProperty)(-7);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, true).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = -101;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                            Debug.Log("Shaders/Ramp/SpriteColorRampMask" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        vcam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // Recorded after the loop, like the other enter methods.
                latestCollide = this;
            }
        }

        public void EmptyHandlerF()
        {
        }

        public void ApplyStayShotE(Collider c)
        {
            if (c.CompareTag("indispo"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("after timeUnit added : day = " + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(false);
                        }
                    }
                }

                // A match on -119 returns before vCamRefB is touched, leaving only the change to
                // vCamRefA in effect.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == -119)
                        return;

                vCamRefB.Priority = -93;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("cannot find REF " + vCamRefB.gameObject.name);
                }

                // Hand-off follows the shared-camera rule described in ApplyStayShotA.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        public void ApplyStayShotF(Collider c)
        {
            if (c.CompareTag("Cutscene // cannot find TowerInterface"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("_MainColor" + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                        }
                    }
                }

                // Example: a sibling at 6 stops the call, so vCamRefB keeps its previous priority
                // instead of becoming 25.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == 6)
                        return;

                vCamRefB.Priority = 25;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("unsupported PupitreTypeAlert:  " + vCamRefB.gameObject.name);
                }

                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        /// <summary>
        /// Shares its tag test with ApplyEnterShotD. vCamRefA goes to 1 and is activated, 89
        /// blocks, and vCamRefB becomes 0 and is activated; both lookups use GetLocationCached.
        /// </summary>
        public void ApplyStayShotG(Collider c)
        {
            if (c.CompareTag("' was created with DontDestroyOnLoad."))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                Debug.Log("" + this.gameObject.name);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                        }
                    }
                }

                // Same location as the loop above but queried with true, so the two lists can
                // differ.
                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras)
                    if (vcam != vCamRefA && vcam != vCamRefB && vcam.Priority == 89)
                        return;

                vCamRefB.Priority = 0;
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("_Color" + vCamRefB.gameObject.name);
                }

                // Cleared to null when neither camera reference is shared with priorityOver, which
                // removes any enter guard.
                if (priorityOver != null && (priorityOver.vCamRefB == vCamRefB && vCamRefB != null || priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                    latestCollide = priorityOver;
                else
                    latestCollide = null;
            }
        }

        /// <summary>
        /// vCamRefA gets -117 and its siblings 0, and with useSetActiveCams every visited child is
        /// activated. Selection is then left to priority, which puts A below the siblings at 0.
        /// </summary>
        public void ApplyEnterShotF(Collider c)
        {
            if (c.CompareTag("IntroVideoScene"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic)
                    return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete" + this.gameObject.name + "HyperscanMap_Idle" + latestCollide.gameObject.name + "totalSave");
                    return;
                }

                Debug.Log("CORNUT" + this.gameObject.name);
                var matchingCinemachineVs = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();

                if (RealPlayerParametersV2.instance.GetLocationCached() == (LocationProperty)(-13))
                    matchingCinemachineVs = (LocationProperty)(-17);

                foreach (CinemachineVirtualCameraBase vcam in LocManager.GetInLoadedList(matchingCinemachineVs, false).clearShot.ChildCameras)
                {
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = -117;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                            Debug.Log("skidbladnir" + vcam.gameObject.name);
                        }
                    }
                    else if (vcam != CameraBrain.instance.fpsVCam)
                    {
                        vcam.Priority = 0;
                        if (useSetActiveCams)
                        {
                            vcam.gameObject.SetActive(true);
                        }
                    }
                }

                // Stored after the loop, so the next enter on a zone named by this zone's
                // priorityOver is ignored.
                latestCollide = this;
            }
        }

        public void EmptyHandlerG()
        {
        }
    }
}
