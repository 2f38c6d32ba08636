/*
 * Collider handlers of a camera zone that rewrite the priorities of the Cinemachine child cameras
 * under a loaded location's ClearShot. Each EnterShotVariant method filters the collider by its
 * own tag and by a non-kinematic Rigidbody. It then yields to the zone in latestCollide when that
 * zone names this one as priorityOver, picks a location, gives vCamRefA one priority and the other
 * visited children except CameraBrain's fpsVCam another, and stores itself in latestCollide. Each
 * ExitShotVariant method resets vCamRefA and sets vCamRefB unless another child holds a marker
 * priority, then hands latestCollide to priorityOver or clears it. useSetActiveCams also switches
 * camera objects on or off.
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
        /// The priorityOver guard works like this: when the zone stored in latestCollide names this
        /// zone as its priorityOver, this entry is ignored. The overlapping zone therefore keeps
        /// its camera until it is left.
        /// </summary>
        public void EnterShotVariant1(Collider c)
        {
            // A collider whose tag differs from this variant's tag is ignored.
            if (!c.CompareTag( " | useCutscenePlayer = "))
            {
                return;
            }

            // Kinematic bodies are skipped, so only a collider carrying a non-kinematic Rigidbody
            // switches cameras.
            if (c.GetComponent<Rigidbody>().isKinematic) return;

            //don't enter if we are in priorityOver zone, because it is high priority
            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log("couldn't find scanographe " + "closeInv" + latestCollide.gameObject.name);
                return;
            }

            Debug.Log("e" + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_48();
            if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.BACKSTAGE) pls = LocationProperty.ARENA_TOWER;

            // GetInLoadedList is dereferenced directly, so it must return an entry with a
            // clearShot for this location. Its ChildCameras array is the set whose priorities are
            // rewritten.
            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras;
            // Starts at index 0, so every child is visited.
            for (int i=0;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // Example: vCamRefA gets 99 while the other visited children get 1, so it
                    // holds the highest of the rewritten priorities.
                    cam.Priority = 99;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(true);
                        Debug.Log("LUTATIUS" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    // fpsVCam is never rewritten, so the first-person camera keeps whatever
                    // priority it had; every other child drops to 1.
                    cam.Priority = 1;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                    }
                }
            }

            // Stored so that the next entry into any zone can check whether this zone has priority
            // over it.
            latestCollide = this;
        }

        /// <summary>
        /// Same guards and order as EnterShotVariant1, but here vCamRefA is pushed below the other
        /// children instead of above them.
        /// </summary>
        public void EnterShotVariant2(Collider c)
        {
            if (!c.CompareTag("DESCR"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log("{0:000000}" + "navskidP" + "drive" + latestCollide.gameObject.name);
                return;
            }

            Debug.Log("RvColorList_DB" + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_48();
            if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.HOLD_CHAMBER) pls = LocationProperty.SANCTUARY;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras;
            // Starts at index 1, so the child at index 0 keeps its priority and active state.
            for (int i=1;i<images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // Example: vCamRefA at -22 sits below the 0 given to the other visited
                    // children. With useSetActiveCams it is switched off while they are switched
                    // on.
                    cam.Priority = -22;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                        Debug.Log("-----------------------RAZ CALL (QUICKSCENE) of " + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 0;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }

        public void EnterShotVariant3(Collider c)
        {
            if (!c.CompareTag("territoireVmap"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log(gameObject.name + "" + latestCollide.gameObject.name + "tmonoscan");
                return;
            }

            Debug.Log("SceneManager.sceneCountInBuildSettings: " + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62();
            if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.IMMUWIKI_MAIN) pls = LocationProperty.MULTIUSER_AREA;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, false).clearShot.ChildCameras;
            for (int i=1;i<images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // -117 puts vCamRefA below the 1 given to the children visited from index 1.
                    // It is switched off while they are switched on.
                    cam.Priority = -117;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                        Debug.Log("curlew" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }

        public void EnterShotVariant4(Collider c)
        {
            if (!c.CompareTag("shoebill"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log(gameObject.name + ""+"selectBookToRead" + latestCollide.gameObject.name + "cutValeur0: ");
                return;
            }

            Debug.Log("transf" + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();
            if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.WESTEND) pls = LocationProperty.CITY;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras;
            for (int i=1;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // vCamRefA gets -100, under the others' 1, yet useSetActiveCams switches it on
                    // just like them.
                    cam.Priority = -100;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(true);
                        Debug.Log("." + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }

        public void ExitShotVariant1(Collider c)
        {
            if (!c.CompareTag("onBoarding_0"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;
            Debug.Log("BitmapContent/Spritesheet/MiniCarte" + gameObject.name);

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot.ChildCameras;
            // Starting from index 1, only vCamRefA is touched: it is set back to 1 and switched
            // on.
            for (int i = 1; i < images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            // A second pass over a fresh read of the same list looks for any child other than
            // vCamRefA and vCamRefB still at 45.
            images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105(), true).clearShot.ChildCameras;
            for (int i = 1; i < images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam != vCamRefA && cam != vCamRefB)
                {
                    // A child at 45 ends the method here, leaving vCamRefB and latestCollide
                    // unchanged.
                    if (cam.Priority == 45) return;
                }
            }

            // Example: with no child at 45, vCamRefB goes to 80, far above the 1 just given to
            // vCamRefA. It is switched off when useSetActiveCams is set.
            vCamRefB.Priority = 80;
            if (useSetActiveCams)
            {
                vCamRefB.gameObject.SetActive(false);
                Debug.Log("osprey" + vCamRefB.gameObject.name);
            }


            //if we overlap lastZone exit, set latestCollide to prvious zone
            if (priorityOver != null)
            {
                // When priorityOver shares a non-null vCamRefB or vCamRefA with this zone,
                // latestCollide is handed back to it, so later entry guards compare against that
                // zone. Otherwise latestCollide is cleared below.
                if ((priorityOver.vCamRefB == vCamRefB && vCamRefB != null) || (priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                    return;
                }
            }

            latestCollide = null;
        }

        public void EmptyStep1()
        {
        }


        public void EmptyStep2()
        {
        }
        
        //switch to the vCamA
        public void EnterShotVariant5(Collider c)
        {
            if (!c.CompareTag("tarentule"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log("\n- " + gameObject.name + latestCollide.gameObject.name + "DisableAllTowers ");
                return;
            }

            Debug.Log(" ! " + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_1();
            if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == LocationProperty.WAITING_GROUND_A5) pls = LocationProperty.MOUNTAIN;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, false).clearShot.ChildCameras;
            for (int i=1;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // 110 lifts vCamRefA above the 1 of the other visited children, and under
                    // useSetActiveCams all of them are switched on.
                    cam.Priority = 110;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(true);
                        Debug.Log("cannotSaveWhileVbuild" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }

        public void EnterShotVariant6(Collider c)
        {
            if (!c.CompareTag("alreadyInProgress"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log(gameObject.name + latestCollide.gameObject.name + " ! ");
                return;
            }

            Debug.Log("" + gameObject.name);



            // Uses the uncached location, unless the cached one is WAITING_GROUND_SECTOR5, in
            // which case PROLO_CAVERNS is used.
            LocationProperty pls = RealPlayerParametersV2.instance.GetLocationNotCached();
            if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.WAITING_GROUND_SECTOR5) pls = LocationProperty.PROLO_CAVERNS;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras;
            // From index 0, so every child is visited.
            for (int i=0;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // Example: 34 against 1 gives vCamRefA the top rewritten priority.
                    cam.Priority = 34;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(true);
                        Debug.Log("partridge" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }
        
        public void EmptyStep3()
        {
        }

        public void ExitShotVariant2(Collider c)
        {
            if (!c.CompareTag("astrapia"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;
            
            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90(), true).clearShot.ChildCameras;
            Debug.Log("NO LW found to debark in : " + gameObject.name);
            // From index 0, vCamRefA is set to 1 and switched off.
            for (int i=0;i<images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                    }
                }
            }

            images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras;
            for (int i = 0; i < images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam != vCamRefA && cam != vCamRefB)
                {
                    // Any other child at -40 stops the method before vCamRefB or latestCollide
                    // change.
                    if (cam.Priority == -40) return;
                }
            }

            // Example: with no child at -40, vCamRefB drops to -73, below the 1 just given to
            // vCamRefA, and is switched off.
            vCamRefB.Priority = -73;
            if (useSetActiveCams)
            {
                vCamRefB.gameObject.SetActive(false);
                Debug.Log(""+vCamRefB.gameObject.name);
            }


            //if we overlap lastZone exit, set latestCollide to prvious zone
            if (priorityOver != null)
            {
                // Same hand-back of latestCollide to a priorityOver that shares a camera reference
                // as in ExitShotVariant1.
                if ((priorityOver.vCamRefB == vCamRefB && vCamRefB != null) || (priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                    return;
                }
            }

            latestCollide = null;
        }

        public void EnterShotVariant7(Collider c)
        {
            if (!c.CompareTag("current locationBoundingBox found is NONE"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log("" + "meduse" + latestCollide.gameObject.name + "delmas");
                return;
            }

            Debug.Log("tskidbladnir" + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.__BB_OBFUSCATOR_62();
            if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_105() == LocationProperty.WAITING_GROUND_B4) pls = LocationProperty.MOUNTAIN_SUMMIT;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, false).clearShot.ChildCameras;
            // From index 0, so every child is visited.
            for (int i=0;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // 66 outranks the 1 set on the rest, so this camera takes the view.
                    cam.Priority = 66;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(true);
                        Debug.Log(" ne va pas attaquer pas car occupé" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    // Every visited child other than vCamRefA and fpsVCam drops to 1 and is
                    // switched on.
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            latestCollide = this;
        }



        public void EnterShotVariant8(Collider c)
        {
            if (!c.CompareTag("Invalid JSON string"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log(gameObject.name + "stopInterface" + "playableAsset ");
                return;
            }

            Debug.Log("REVEILLER" + gameObject.name);



            LocationProperty pls = RealPlayerParametersV2.instance.GetLocationNotCached();
            if (RealPlayerParametersV2.instance.__BB_OBFUSCATOR_90() == LocationProperty.ONBOARD_CAVE_END) pls = LocationProperty.ONBOARD_CAVE_START;

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras;
            for (int i=0;i<images.Length; i++ )
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // vCamRefA gets -9, under the others' 1. With useSetActiveCams, every visited
                    // child except fpsVCam is switched off, vCamRefA included.
                    cam.Priority = -9;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                        Debug.Log("', cannot play SocialSequence" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(false);
                }
            }

            latestCollide = this;
        }

        public void EmptyStep4()
        {
        }

        public void EmptyStep5()
        {
        }

        public void EmptyStep6()
        {
        }

        public void EmptyStep7()
        {
        }

        /// <summary>
        /// Both passes of this exit use the cached location. The first is fetched with false and
        /// visited from index 1; the second is fetched with true and visited from index 0.
        /// </summary>
        public void ExitShotVariant3(Collider c)
        {
            if (!c.CompareTag("jeremie"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            Debug.Log("align" + gameObject.name);

            CinemachineVirtualCameraBase[] images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.ChildCameras;
            for (int i = 1; i < images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam == vCamRefA)
                {
                    // Only vCamRefA changes in this pass: it goes back to 1 and is switched on.
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            images = LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), true).clearShot.ChildCameras;
            for (int i = 0; i < images.Length; i++)
            {
                CinemachineVirtualCameraBase cam = images[i];
                if (cam != vCamRefA && cam != vCamRefB)
                {
                    // A child other than vCamRefA and vCamRefB at 50 ends the method early.
                    if (cam.Priority == 50) return;
                }
            }

            // Example: with no child at 50, vCamRefB is set to -48 and switched off, and
            // latestCollide then follows priorityOver as in the other exits.
            vCamRefB.Priority = -48;
            if (useSetActiveCams)
            {
                vCamRefB.gameObject.SetActive(false);
                Debug.Log("loaded LG REF LIFES : " + vCamRefB.gameObject.name);
            }


            //if we overlap lastZone exit, set latestCollide to prvious zone
            if (priorityOver != null)
            {
                if ((priorityOver.vCamRefB == vCamRefB && vCamRefB != null) || (priorityOver.vCamRefA == vCamRefA && vCamRefA != null))
                {
                    latestCollide = priorityOver;
                    return;
                }
            }

            latestCollide = null;
        }

        public void EnterShotVariant9(Collider c)
        {
            if (!c.CompareTag(" is NULL"))
            {
                return;
            }

            if (c.GetComponent<Rigidbody>().isKinematic) return;

            if (latestCollide != null && latestCollide.priorityOver == this)
            {
                Debug.Log(gameObject.name + latestCollide.gameObject.name + "lyokog" + "LeftShift");
                return;
            }

            Debug.Log(" " + gameObject.name);



            // Uncached location, replaced by SECTOR_B1_LOWER_SEVERED when the cached one is
            // SECTOR_B1_LOWER_NOT_SEVERED.
            LocationProperty pls = RealPlayerParametersV2.instance.GetLocationNotCached();
            if (RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.SECTOR_B1_LOWER_NOT_SEVERED) pls = LocationProperty.SECTOR_B1_LOWER_SEVERED;

            // foreach walks every child, as the loops starting at index 0 do.
            foreach (CinemachineVirtualCameraBase cam in LocManager.GetInLoadedList(pls, true).clearShot.ChildCameras)
            {
                if (cam == vCamRefA)
                {
                    // -115 puts vCamRefA under the others' 1, and it is switched off while they
                    // are switched on.
                    cam.Priority = -115;
                    if (useSetActiveCams)
                    {
                        cam.gameObject.SetActive(false);
                        Debug.Log("keyboardInput_Run" + cam.gameObject.name);
                    }
                }
                else if (cam != CameraBrain.instance.fpsVCam)
                {
                    cam.Priority = 1;
                    if (useSetActiveCams)
                        cam.gameObject.SetActive(true);
                }
            }

            // Stored even though vCamRefA ended lowest, so the priorityOver guard of the next
            // entry checks against this zone.
            latestCollide = this;
        }

        public void EmptyStep8()
        {
        }
    }
}
