/*
 * Switches Cinemachine virtual cameras when a tagged, non-kinematic physics body enters or leaves
 * a camera zone. Each Enter method picks a location and looks up the ClearShot camera group loaded
 * for it. It gives this zone's vCamRefA a fixed priority and sets the group's other cameras, apart
 * from the first-person camera, to 0 or 1. Each Exit method sets vCamRefA to 0 or 1, then assigns
 * vCamRefB a fixed priority unless some third camera in a checked group already holds a marker
 * priority. All of them share latestCollide: Enter stores this zone, Exit stores priorityOver or
 * null, and Enter does nothing while the stored zone names this zone as its priorityOver.
 */
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;
using UnityEngine;

namespace LanvoVo
{
    public partial class ZoneCinemachineShot : MonoBehaviour
    {
        public void ExitShotA(Collider c)
        {
            if (c.CompareTag(" - "))
            {
                // The tagged collider is expected to carry a Rigidbody. Kinematic bodies are
                // ignored, so they leave every priority and latestCollide as they were.
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("replikamountain" + gameObject.name);

                // DEL VCAMS !
                foreach (var vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), false)
                             .clearShot.ChildCameras)
                    if (vcam == vCamRefA)
                    {
                        // Only the child equal to vCamRefA changes. If this zone's vCamRefA is not
                        // in the group, the loop changes nothing.
                        vcam.Priority = 0;

                        // An inactive virtual camera drops out of Cinemachine's choice whatever
                        // its priority, so with useSetActiveCams on the lowered camera is also
                        // switched off.
                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }

                // Gate: if any third camera, neither vCamRefA nor vCamRefB, already has priority
                // exactly 7, the method returns before vCamRefB is touched and latestCollide keeps
                // its old value. Example: children [A, B, X] with X at 7 stop here, while X at 8
                // lets the method go on.
                foreach (var cam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot
                             .ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 7)
                        return;
                // ADD THE NEW CAM!

                vCamRefB.Priority = -85;

                // With useSetActiveCams on, vCamRefB is switched on, so the priority just set can
                // take effect even if the camera was inactive.
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("jeremie" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        // && binds tighter than ||, so priorityOver is kept when it shares a
                        // non-null vCamRefB or a non-null vCamRefA with this zone. The next Enter
                        // guard then tests that zone's priorityOver.
                        latestCollide = priorityOver;
                        return;
                    }


                // With no shared camera, the record is cleared, and the next Enter of any zone
                // passes its guard because the guard needs a non-null latestCollide.
                latestCollide = null;
            }
        }

        public void ExitShotB(Collider c)
        {
            if (c.CompareTag("ERIKSEN"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("LyceeOpening" + gameObject.name);

                // DEL VCAMS !
                foreach (var vcam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot
                             .ChildCameras)
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 0;

                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }

                // Returns early when another child sits at 120. By then vCamRefA has already been
                // set to 0, so an early return still leaves the zone's own camera lowered.
                foreach (var cam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot
                             .ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 120)
                        return;
                // ADD THE NEW CAM!

                vCamRefB.Priority = 27;

                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log( "" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        /// <summary>
        /// Handles a collider entering the zone. It raises this zone's vCamRefA to 77 and records
        /// this zone in latestCollide so the later Exit can decide what to store.
        /// </summary>
        public void EnterShotA(Collider c)
        {
            if (c.CompareTag(" SetTimeTillReuse: 24"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                // The whole switch is skipped when the last recorded zone has this zone as its
                // priorityOver. Nothing changes then, not even latestCollide.
                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(latestCollide.gameObject.name
                              + gameObject.name
                              + "megatank"
                              + "ae.canada");
                    return;
                }

                Debug.Log("" + gameObject.name);

                var loc = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == LocationProperty.DragonsFollyHut)
                    loc = LocationProperty.DragonsFollyToolsIndoors;

                // Every child except vCamRefA and CameraBrain.instance.fpsVCam drops to 0, which
                // leaves vCamRefA at 77, above all the cameras this loop changes. The first-person
                // camera keeps whatever priority and active state it had.
                foreach (var cam in LocManager.GetInLoadedList(loc, true).clearShot.ChildCameras)
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 77;

                        if (useSetActiveCams)
                        {
                            // With useSetActiveCams on, the raised camera is switched on as well.
                            cam.gameObject.SetActive(true);
                            Debug.Log("relayXAdded" + cam.gameObject.name);
                        }
                    }
                    else if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        // With useSetActiveCams on, the demoted cameras are switched on as well,
                        // so they remain candidates at priority 0.
                        if (useSetActiveCams) cam.gameObject.SetActive(true);
                    }

                // SAVE THIS CAMZONE REFERENCE FOR LATER ! OVER(before me) FOR NEW CAMZONE
                latestCollide = this;
            }
        }

        public void ResetShotA()
        {
        }

        public void ExitShotC(Collider c)
        {
            if (c.CompareTag("REBOOT/ OnWaitEnd"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("navskidR" + gameObject.name);

                // DEL VCAMS !
                foreach (var vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true)
                             .clearShot.ChildCameras)
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;

                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }

                // Example: children [A, B, X] with X at -105 end the method here, leaving B at its
                // old priority and latestCollide unchanged.
                foreach (var cam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), false)
                             .clearShot.ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == -105)
                        return;
                // ADD THE NEW CAM! 108

                vCamRefB.Priority = 108;

                if (useSetActiveCams)
                {
                    // In this method the camera is switched off right after its priority is set
                    // when useSetActiveCams is on.
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("mastercode" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        public void EnterShotB(Collider c)
        {
            if (c.CompareTag("snipe"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("_FadeCharacter"
                              + ""
                              + latestCollide.gameObject.name
                              + "LUTATIUS");
                    return;
                }

                Debug.Log("vireo" + gameObject.name);

                var loc = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.Pupitre)
                    loc = LocationProperty.PupitreCrash;

                var cams = LocManager.GetInLoadedList(loc, true).clearShot.ChildCameras;
                // The loop starts at index 1, so the group's first child keeps its priority and
                // active state even if it is vCamRefA. With one child or none the loop does
                // nothing, but latestCollide is still set to this zone.
                for (var i = 1; i < cams.Length; i++)
                {
                    var cam = cams[i];
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 34;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log( "" + cam.gameObject.name );
                        }
                    }
                    else if (cam != CameraBrain.instance.fpsVCam)
                    {
                        // Demoted cameras go to 0, below vCamRefA's 34. Example: [X, A, Y] ends as
                        // X unchanged, A at 34 and Y at 0.
                        cam.Priority = 0;
                        if (useSetActiveCams) cam.gameObject.SetActive(true);
                    }
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER ! OVER(before me) FOR NEW CAMZONE
                latestCollide = this;
            }
        }

        public void ResetShotB()
        {
        }

        public void ExitShotD(Collider c)
        {
            if (c.CompareTag("deja"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete" + gameObject.name);

                // DEL VCAMS !
                foreach (var vcam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true)
                             .clearShot.ChildCameras)
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;

                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }

                var cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), false)
                    .clearShot.ChildCameras;
                // Index 0 is skipped in the gate check, so a first child at 87 does not stop
                // vCamRefB from being set.
                for (var i = 1; i < cams.Length; i++)
                {
                    var cam = cams[i];
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 87)
                        return;
                }
                // ADD THE NEW CAM! 104

                vCamRefB.Priority = 104;

                // vCamRefB is switched on here, so with useSetActiveCams it becomes a live
                // candidate at 104.
                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("Physics.SimulateInMilliseconds" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        /// <summary>
        /// vCamRefA drops to 1, but with useSetActiveCams on it is switched on rather than off.
        /// vCamRefB is then set to -43 unless another camera in the GetLocationCached() group sits
        /// at 14.
        /// </summary>
        public void ExitShotE(Collider c)
        {
            if (c.CompareTag("cancel sneakCatch: is fading screen in or playing cutscene"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("GameScene" + gameObject.name);

                // DEL VCAMS !
                var vcams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true)
                    .clearShot.ChildCameras;
                // Both loops start at index 1. If vCamRefA is the group's first child, its
                // priority is left as it was, and a first child at 14 does not trigger the gate.
                for (var i = 1; i < vcams.Length; i++)
                {
                    var vcam = vcams[i];
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;

                        if (useSetActiveCams) vcam.gameObject.SetActive(true);
                    }
                }

                var cams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true)
                    .clearShot.ChildCameras;
                for (var i = 1; i < cams.Length; i++)
                {
                    var cam = cams[i];
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 14)
                        return;
                }
                // ADD THE NEW CAM!

                vCamRefB.Priority = -43;

                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("adnRedAnim" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        public void ExitShotF(Collider c)
        {
            if (c.CompareTag("letter"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("Pupitre RAZ_FromRestart End" + gameObject.name);

                // DEL VCAMS !
                var vcams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true)
                    .clearShot.ChildCameras;
                for (var i = 1; i < vcams.Length; i++)
                {
                    var vcam = vcams[i];
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;

                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }
                }

                // This gate uses foreach, so unlike the loop above it also checks the first child.
                // A first child at -100 ends the method.
                foreach (var cam in LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false)
                             .clearShot.ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == -100)
                        return;
                // ADD THE NEW CAM! -78

                vCamRefB.Priority = -78;

                if (useSetActiveCams)
                {
                    // With useSetActiveCams on, vCamRefB is switched off after being given -78.
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("impoRevirtInProgress" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        public void EnterShotC(Collider c)
        {
            if (c.CompareTag("https://userreporting.cloud.unity3d.com"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("missing pilot in cockpit, moving LW from navskid to cockpit..."
                              + gameObject.name
                              + "FXtargetAnm"
                              + "");
                    return;
                }

                Debug.Log("ms" + gameObject.name);

                var loc = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.WeaponFactory)
                    loc = LocationProperty.WeaponFactoryIndoor;

                foreach (var cam in LocManager.GetInLoadedList(loc, false).clearShot.ChildCameras)
                    if (cam == vCamRefA)
                    {
                        // Here the zone's own camera ends lowest of the cameras touched. Example:
                        // group [A, X, fps] ends with A at -4, X at 1 and fps unchanged.
                        cam.Priority = -4;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log( "" + cam.gameObject.name );
                        }
                    }
                    else if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 1;
                        if (useSetActiveCams) cam.gameObject.SetActive(true);
                    }

                // SAVE THIS CAMZONE REFERENCE FOR LATER ! OVER(before me) FOR NEW CAMZONE
                latestCollide = this;
            }
        }

        public void EnterShotD(Collider c)
        {
            if (c.CompareTag("megatank"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log(gameObject.name
                              + "location "
                              + "ReadmeScene"
                              + latestCollide.gameObject.name);
                    return;
                }

                Debug.Log("ReplikaFactorySwapIdle" + gameObject.name);

                var loc = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == LocationProperty.Beach)
                    loc = LocationProperty.BeachShip;

                foreach (var cam in LocManager.GetInLoadedList(loc, false).clearShot.ChildCameras)
                    if (cam == vCamRefA)
                    {
                        cam.Priority = 47;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log("toucan" + cam.gameObject.name);
                        }
                    }
                    else if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 1;
                        // Unlike EnterShotA to EnterShotC, the demoted cameras are switched off
                        // here when useSetActiveCams is on. vCamRefA is then the only camera this
                        // method switches on.
                        if (useSetActiveCams) cam.gameObject.SetActive(false);
                    }

                // SAVE THIS CAMZONE REFERENCE FOR LATER ! OVER(before me) FOR NEW CAMZONE
                latestCollide = this;
            }
        }

        public void ExitShotG(Collider c)
        {
            if (c.CompareTag("failedOperation"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("fullscreen" + gameObject.name);

                // DEL VCAMS !
                var vcams = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true)
                    .clearShot.ChildCameras;
                for (var i = 1; i < vcams.Length; i++)
                {
                    var vcam = vcams[i];
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 1;

                        if (useSetActiveCams) vcam.gameObject.SetActive(false);
                    }
                }

                foreach (var cam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot
                             .ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 125)
                        return;
                // ADD THE NEW CAM! -49

                vCamRefB.Priority = -49;

                if (useSetActiveCams)
                {
                    // vCamRefB is switched off after its priority is set when useSetActiveCams is
                    // on.
                    vCamRefB.gameObject.SetActive(false);
                    Debug.Log("greenbul" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }

        public void EnterShotE(Collider c)
        {
            if (c.CompareTag("timeleft"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                if (latestCollide != null && latestCollide.priorityOver == this)
                {
                    Debug.Log("F"
                              + gameObject.name
                              + "No implementation of CryptoComplete on: "
                              + "XanaActivityDetected");
                    return;
                }

                Debug.Log("_TargetLGuerrier " + gameObject.name);

                var loc = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62();

                if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.Alt_Dogmatix)
                    loc = LocationProperty.Alt66;

                var cams = LocManager.GetInLoadedList(loc, true).clearShot.ChildCameras;
                // The loop starts at index 1. Example: [X, A, Y] ends with X unchanged, A at -76
                // and Y at 0 (switched off with useSetActiveCams). If A is at index 0 it is not
                // changed at all.
                for (var i = 1; i < cams.Length; i++)
                {
                    var cam = cams[i];
                    if (cam == vCamRefA)
                    {
                        cam.Priority = -76;
                        if (useSetActiveCams)
                        {
                            cam.gameObject.SetActive(true);
                            Debug.Log("dunnock" + cam.gameObject.name);
                        }
                    }
                    else if (cam != CameraBrain.instance.fpsVCam)
                    {
                        cam.Priority = 0;
                        if (useSetActiveCams) cam.gameObject.SetActive(false);
                    }
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER ! OVER(before me) FOR NEW CAMZONE
                latestCollide = this;
            }
        }

        /// <summary>
        /// Both lookups call GetLocationCached() with false, so the same group is set and then
        /// checked. vCamRefA goes to 0 and, with useSetActiveCams on, is switched on. The gate
        /// value is 41 and vCamRefB is set to -119.
        /// </summary>
        public void ExitShotH(Collider c)
        {
            if (c.CompareTag("ReadmeScene"))
            {
                if (c.GetComponent<Rigidbody>().isKinematic) return;

                Debug.Log("" + gameObject.name);

                // DEL VCAMS !
                foreach (var vcam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot
                             .ChildCameras)
                    if (vcam == vCamRefA)
                    {
                        vcam.Priority = 0;

                        if (useSetActiveCams) vcam.gameObject.SetActive(true);
                    }

                // vCamRefA and vCamRefB are excluded, so the new 0 on vCamRefA cannot trip the
                // gate. Only the other children are compared with 41.
                foreach (var cam in LocManager
                             .GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot
                             .ChildCameras)
                    if (cam != vCamRefA
                        && cam != vCamRefB
                        && cam.Priority == 41)
                        return;
                // ADD THE NEW CAM! -119

                vCamRefB.Priority = -119;

                if (useSetActiveCams)
                {
                    vCamRefB.gameObject.SetActive(true);
                    Debug.Log("endMission" + vCamRefB.gameObject.name);
                }

                // SAVE THIS CAMZONE REFERENCE FOR LATER !
                if (priorityOver != null)
                    if (priorityOver.vCamRefB == vCamRefB && vCamRefB != null
                        || priorityOver.vCamRefA == vCamRefA && vCamRefA != null)
                    {
                        // Keeping priorityOver here means a later Enter on the zone that
                        // priorityOver names is skipped by that method's guard.
                        latestCollide = priorityOver;
                        return;
                    }


                latestCollide = null;
            }
        }
    }

}
