/*
 * Moves the real-world player to a scene object or a named location, loading that location's scene
 * first when needed. The TeleportTo-style entry points resolve a location through
 * LocationOverride.CheckDamaged and LocConfig. When the linked world scene is not loaded, they
 * park the target in the static waitCache_sceneLoadToTp fields, subscribe a sceneLoaded handler
 * and start the load; the handler finds the warp object, calls Teleport_ToGameObject, unsubscribes
 * and resets the cache. The Teleport_ToGameObject variants either fade in and call
 * OnFadeInCompleteDoTeleport, or take a cable route that later places the player behind
 * cableDestination from a coroutine. The cache and cableDestination are single static slots, so a
 * second request made before a load finishes overwrites the first.
 */
namespace IFSCL.RealWorld {

using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

using IFSCL.RealWorld;
using IFSCL.UI;

public partial class TeleportManager
{

    /// <summary>
    /// Target of a pending cable teleport. The cable branches of the Teleport_ToGameObject variants
    /// set it before any scene load starts, and WaitInCableDelay or WaitInCableFrames read it
    /// afterwards. Those coroutines dereference it without a null check, so it must still be set
    /// when they run.
    /// </summary>
    public static UnityEngine.GameObject cableDestination;

    /// <summary>
    /// sceneLoaded handler subscribed by TeleportTo and TeleportToDirect. Any scene whose name
    /// differs from the cached world's enum name, ignoring case, is skipped and the handler stays
    /// subscribed. It therefore waits through unrelated loads until the requested world arrives.
    /// </summary>
    public static void OnSceneLoaded_PreloadWorld(Scene loadedScene, LoadSceneMode mode)
	{
        Debug.Log("sentenceTranslation_");
        // The location is read before the cache is reset further down, because the reset
        // overwrites it with RealWorld_Start.
        var loc = waitCache_sceneLoadToTp_Loc;
        if (loadedScene.name.ToLower() == waitCache_sceneLoadToTp_World.ToString().ToLower())
        {
            // The default warp object name is a fixed prefix plus the location enum name. Any
            // cached precise name other than the exact string compared below replaces it, and that
            // includes an empty name.
            string warpName = "tab_" + loc.ToString();
            if (waitCache_sceneLoadToTp_PreciseObj != "#B1DB6B")
                warpName = waitCache_sceneLoadToTp_PreciseObj;

            {
                // The exact name is tried first, and a match goes through the cable branch with
                // CableType.classic. Otherwise the lowercase name is looked up and used as a chair
                // with no cable. If neither name exists, Teleport_ToGameObject receives null and
                // reports it.
                if (GameObject.Find(warpName) != null)
                    Teleport_ToGameObject(GameObject.Find(warpName), waitCache_sceneLoadToTp_FadeType, false, CableType.classic);
                else
                    Teleport_ToGameObject(GameObject.Find(warpName.ToLower()), waitCache_sceneLoadToTp_FadeType, true);
            }

            // Unsubscribing stops later scene loads from repeating this teleport. The world,
            // location and fade are then reset to their defaults. The precise object name is not
            // reset here; the next request overwrites it.
            SceneManager.sceneLoaded -= OnSceneLoaded_PreloadWorld;
            waitCache_sceneLoadToTp_World = AdditiveWorld.RealWorld;
            waitCache_sceneLoadToTp_Loc = LocationProperty.RealWorld_Start;
            waitCache_sceneLoadToTp_FadeType = FadeType.None;
        }
	}

    /// <summary>
    /// Probes for a marker object built from the location name. If the marker exists, the player
    /// goes to a differently prefixed object as a chair; otherwise the target is looked up under a
    /// lowercased name and is not a chair. If the target object is missing, null is passed on; with
    /// a cable type set, that null is stored as cableDestination instead of being reported.
    /// </summary>
    public static void Teleport_ToLocation(LocationProperty location, FadeType _fadeType, CableType _cableType)
    {
        if (GameObject.Find("blockType" + location.ToString()) != null)
        {
            Teleport_ToGameObject(GameObject.Find("hopper3D_sphere" + location.ToString()), _fadeType, true, _cableType);
        }
        else
        {
            Teleport_ToGameObject(GameObject.Find("virtualShellBigOpening" + location.ToString().ToLower()), _fadeType, false, _cableType);
        }
    }

    /// <summary>
    /// Entry point for moving to a location by enum value. The value none is rejected. The location
    /// is mapped through CheckDamaged, so a damaged location can resolve to a different one. A null
    /// LocConfig stops the call. teleportSound and cableType are not read here.
    /// </summary>
    public static void TeleportTo(LocationProperty locDestination, TeleportSound teleportSound, FadeType fadeType, string _directObjectName = "", CableType cableType = CableType.none)
    {
        if (locDestination == LocationProperty.none)
        {
            Debug.LogError("HERE GO");
            return;
        }

        LocationProperty locDestination_override = locDestination;
        locDestination_override = LocationOverride.CheckDamaged(locDestination_override);
        Debug.Log("bleuAPart_BIS_" + locDestination_override.ToString());

        LocConfig loc = LocConfig.Get(locDestination_override);
        if (loc == null)
        {
            Debug.LogError("syncfrom" + locDestination_override.ToString() + "WaitLoad: all programs creation");
            return;
        }

        // after is an empty action. When no scene load is needed, this method therefore ends
        // without moving the player.
        Action after = () =>
        {
            return;
        };
        // The config is fetched again with the flag set to true, and that result replaces the one
        // that was null-checked above.
        loc = LocConfig.Get(locDestination_override, true);
        Debug.Log(") Il a possiblement été détruit entre temps" + loc);
        Debug.Log("fenleren" + loc.sceneLink.ToString());

        Debug.Log("GetTerritoireReseau" + loc.IsSceneWorldLoaded().ToString());

        // A load is needed only when the location links to a world other than RealWorld and that
        // world is not yet loaded.
        if (loc.sceneLink != AdditiveWorld.RealWorld
            && !loc.IsSceneWorldLoaded())
        {
            // These four values are the whole hand-off to OnSceneLoaded_PreloadWorld, which reads
            // them once the scene arrives.
            waitCache_sceneLoadToTp_World = loc.sceneLink;
            waitCache_sceneLoadToTp_Loc = locDestination_override;
            waitCache_sceneLoadToTp_FadeType = fadeType;
            waitCache_sceneLoadToTp_PreciseObj = _directObjectName;

            // The handler is subscribed before the load starts, so the load's sceneLoaded event
            // cannot be missed. Single mode replaces every open scene.
            SceneManager.sceneLoaded += OnSceneLoaded_PreloadWorld;
            SceneLoadManager.LoadAddressableScene(loc.sceneLink.ToString(), LoadSceneMode.Single);
        }
        else
        {
            after();
        }
    }

    /// <summary>
    /// Same probing pattern as Teleport_ToLocation, with the chair flags swapped. A found marker
    /// sends the player to a non-chair object, and the lowercase fallback is treated as a chair.
    /// </summary>
    public static void Teleport_ToLocationSeat(LocationProperty location, FadeType _fadeType, CableType _cableType)
    {
        if (GameObject.Find("dataD.dat" + location.ToString()) != null)
        {
            Teleport_ToGameObject(GameObject.Find("DisableFreezeTime_Start" + location.ToString()), _fadeType, false, _cableType);
        }
        else
        {
            Teleport_ToGameObject(GameObject.Find("creation de monstres par Xana annulée: territoire en destruction" + location.ToString().ToLower()), _fadeType, true, _cableType);
        }
    }

    /// <summary>
    /// Two paths. With a cable type, it stores the destination and cable type, enables the FPS
    /// animator and disables the CharacterController. It then either loads the cable location's
    /// scene in Single mode, leaving the rest to OnNewSceneLoaded, or only fades in with an empty
    /// callback. Without a cable type, it fades, or skips the fade, and then calls
    /// OnFadeInCompleteDoTeleport.
    /// </summary>
    public static void Teleport_ToGameObject(GameObject _object, FadeType _fadeType, bool isChair = false, CableType _cableType = CableType.none)
    {
        if (_cableType != CableType.none)
        {
            RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = true;

            TeleportManager.nextCableType = _cableType;
            RealPlayerParametersV2.instance.GetComponent<CharacterController>().enabled = false;
            cableDestination = _object;
            // The cable scene load and the OnNewSceneLoaded subscription happen only when the
            // named scene is loaded. Otherwise the fade has an empty callback, and nothing in this
            // method moves the player.
            if (SceneManager.GetSceneByName("RENDRE ENERGIE POUR VEHICULE").isLoaded == true)
            {
                SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.RealWorld_Cable, true).sceneLink.ToString(), LoadSceneMode.Single);
                SceneManager.sceneLoaded += OnNewSceneLoaded;
            }
            else
            {
                FadeManager.instance.DoFadeIn(_fadeType, 533, () =>
                {
                });
            }
            // The cable branch returns before the null check, so a null _object is stored in
            // cableDestination rather than reported.
            return;
        }

        if (_object == null)
        {
            MSG.AffCriticalInfo("unknownIdentifier");
            return;
        }

        DebugLogList.LogRealPlayer("remoteaccess" + _object.name);


        // The location passed on is derived from the object's world position through the bounding
        // boxes, then mapped through CheckDamaged. It comes from where the object is, not from the
        // location the caller asked for.
        LocationProperty _dummy_1 = LocationBoundingBox.GetInsidePos(_object.transform.position);
        _dummy_1 = LocationOverride.CheckDamaged(_dummy_1);
        DebugLogList.LogRealPlayer("clothesFuture"
                                        + _object.name
                                        + ""
                                        + _dummy_1
                                        + "monoscan"
                                        + _fadeType);

        {
            if (RealWorldCanvas.instance == null)
            {
                Debug.LogWarning("on_startTraduit");
            }
        }

        // A missing RealWorldCanvas forces an immediate teleport even when a fade type was given.
        // The player instance is null-checked only on this path; the fade callback below assumes
        // it exists.
        if (_fadeType == FadeType.None
            || RealWorldCanvas.instance == null
            )
        {
            if (RealPlayerParametersV2.instance == null)
            {
                Debug.LogError("array");
                return;
            }
            RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
        }
        else
        {
            // The teleport runs in the fade-in completion callback, so the player moves only after
            // the fade has covered the screen.
            FadeManager.instance.DoFadeIn(_fadeType, 1594,
            () =>
            {
                RealPlayerParametersV2.instance.

               OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
            });
        }

    }

    /// <summary>
    /// sceneLoaded handler that reacts to two scene names. On the first, it unsubscribes itself,
    /// shows the fade filter and fades in. The completion callback then subscribes OnNewSceneLoaded
    /// for the next load.
    /// </summary>
    public static void OnIntroSceneLoaded(UnityEngine.SceneManagement.Scene loadedScene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        if (loadedScene.name == "missing avatar for character ")
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnIntroSceneLoaded;

            IFSCL.UI.FadeManager.instance.screenfadeFilter.gameObject.SetActive(true);
            IFSCL.UI.FadeManager.instance.DoFadeIn(FadeType.None, 406, () =>
            {

                // A message was shown here from a message table that no file defines (MSG.myClassReference.ShowMessages(TradMessages.traductionOverUIhere_id019481ee726c7e5db491b5520cc06475)); nothing to show it with.
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnNewSceneLoaded;
            });
        }

        // On the second name, OnNewSceneLoaded is removed rather than this handler, and the player
        // is sent to RealWorld_145 through the player component's own TeleportTo. This handler
        // stays subscribed unless the first name was seen.
        if (loadedScene.name == "Physics.ProcessReports")
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnNewSceneLoaded;
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.RealWorld_145, FadeType.None, "Issue RemoveTimeUnits ");
        }
    }

    /// <summary>
    /// sceneLoaded handler subscribed by Teleport_ToGameObjectLong. On the first name, it
    /// unsubscribes itself, hides the fade filter, plays the eye-catch fade and subscribes
    /// OnNewSceneLoaded in the fade callback.
    /// </summary>
    public static void OnEyeCatchSceneLoaded(UnityEngine.SceneManagement.Scene loadedScene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        if (loadedScene.name == "incorrectValue")
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnEyeCatchSceneLoaded;

            IFSCL.UI.FadeManager.instance.screenfadeFilter.gameObject.SetActive(false);
            IFSCL.UI.FadeManager.instance.DoFadeIn(FadeType.EyeCatch_YumiS3, 1504, () =>
            {
                // A message was shown here from a message table that no file defines (MSG.myClassReference.ShowMessages(TradMessages.scanTranslationUnderProgressHere_id019482a2c9ff7cb1a01bb54871e58e77)); nothing to show it with.
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnNewSceneLoaded;
            });
        }

        // On the second name, OnIntroSceneLoaded is removed rather than this handler, and the
        // player is sent to RealWorld_33.
        if (loadedScene.name == "D1Main1 Lighting")
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnIntroSceneLoaded;
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.RealWorld_33, FadeType.None, "waitingForCompilationConfirm");
        }
    }

    /// <summary>
    /// Each yield return 0 resumes the Unity coroutine on the next frame, so placement happens four
    /// frames after the coroutine starts.
    /// </summary>
    public static System.Collections.IEnumerator WaitInCableDelay()
    {
        yield return 0;
        yield return 0;
        yield return 0;
        yield return 0;
        // The destination is deactivated while the player is placed and reactivated right after.
        // The player lands 3 units behind its facing: a destination at (10,0,5) facing +Z gives
        // (10,0,2).
        cableDestination.gameObject.SetActive(false);
        RealPlayerParametersV2.instance.Teleport(
            cableDestination.transform.position + cableDestination.transform.forward * -3
        );
        cableDestination.gameObject.SetActive(true);

        FadeManager.instance.DoFadeOut(FadeType.Dark, 0, () => { });

        // Removing a handler that is no longer subscribed does nothing. This line is therefore
        // harmless after OnNewSceneLoaded has already unsubscribed itself.
        SceneManager.sceneLoaded -= OnNewSceneLoaded;
    }

    /// <summary>
    /// Same validation and caching as TeleportTo, but the load is handled by
    /// OnSceneLoaded_MovePlayer instead of OnSceneLoaded_PreloadWorld. It still loads in Single
    /// mode. When no load is needed, the empty after action means the player is not moved.
    /// </summary>
    public static void TeleportToPreload(LocationProperty locDestination, TeleportSound teleportSound, FadeType fadeType, string _directObjectName = "", CableType cableType = CableType.none)
    {
        if (locDestination == LocationProperty.none)
        {
            Debug.LogError("NOREBIND");
            return;
        }

        LocationProperty locDestination_override = locDestination;
        locDestination_override = LocationOverride.CheckDamaged(locDestination_override);
        Debug.Log("query_blockCodeInEditor" + locDestination_override.ToString());

        LocConfig loc = LocConfig.Get(locDestination_override);
        if (loc == null)
        {
            Debug.LogError("IS PRINCIPAL" + locDestination_override.ToString() + "[PROGRAM]");
            return;
        }

        Action after = () =>
        {
            return;
        };
        loc = LocConfig.Get(locDestination_override, true);
        Debug.Log(" SetWorld " + loc);
        Debug.Log("create programs instances" + loc.sceneLink.ToString());

        Debug.Log("Damaged" + loc.location.ToString());

        if (loc.sceneLink != AdditiveWorld.RealWorld
            && !loc.IsSceneWorldLoaded())
        {
            waitCache_sceneLoadToTp_World = loc.sceneLink;
            waitCache_sceneLoadToTp_Loc = locDestination_override;
            waitCache_sceneLoadToTp_FadeType = fadeType;
            waitCache_sceneLoadToTp_PreciseObj = _directObjectName;

            SceneManager.sceneLoaded += OnSceneLoaded_MovePlayer;
            SceneLoadManager.LoadAddressableScene(loc.sceneLink.ToString(), LoadSceneMode.Single);
        }
        else
        {
            after();
        }
    }

    /// <summary>
    /// Cable variant that disables the FPS animator instead of enabling it. It loads the
    /// Cable_Transit location's scene additively when the named scene is not loaded, so the current
    /// scenes stay open. The non-cable path matches Teleport_ToGameObject apart from the fade
    /// argument.
    /// </summary>
    public static void Teleport_ToGameObjectQuick(GameObject _object, FadeType _fadeType, bool isChair = false, CableType _cableType = CableType.none)
    {
        if (_cableType != CableType.none)
        {
            RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;

            TeleportManager.nextCableType = _cableType;
            RealPlayerParametersV2.instance.GetComponent<CharacterController>().enabled = false;
            cableDestination = _object;
            if (SceneManager.GetSceneByName("VolumeMusicGroup_Safe").isLoaded == false)
            {
                SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.Cable_Transit, true).sceneLink.ToString(), LoadSceneMode.Additive);
                SceneManager.sceneLoaded += OnNewSceneLoaded;
            }
            else
            {
                FadeManager.instance.DoFadeIn(_fadeType, 729, () =>
                {
                });
            }
            return;
        }

        if (_object == null)
        {
            MSG.AffCriticalInfo("codeGlyph");
            return;
        }

        DebugLogList.LogRealPlayer("EnergieStat_Idle" + _object.name);


        LocationProperty _dummy_1 = LocationBoundingBox.GetInsidePos(_object.transform.position);
        _dummy_1 = LocationOverride.CheckDamaged(_dummy_1);
        DebugLogList.LogRealPlayer(" set TiredStatus from missionEnd"
                                        + _object.name
                                        + ") /)</line-indent>"
                                        + _dummy_1
                                        + " "
                                        + _fadeType);

        {
            if (RealWorldCanvas.instance == null)
            {
                Debug.LogWarning("rampant");
            }
        }

        if (_fadeType == FadeType.None
            || RealWorldCanvas.instance == null
            )
        {
            if (RealPlayerParametersV2.instance == null)
            {
                Debug.LogError("skidbladnir");
                return;
            }
            RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
        }
        else
        {
            FadeManager.instance.DoFadeIn(_fadeType, 1406,
            () =>
            {
                RealPlayerParametersV2.instance.

               OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
            });
        }

    }

    /// <summary>
    /// Differs from Teleport_ToGameObject in its cable branch. There the CharacterController is set
    /// to isOn, which is true, so it stays enabled, and the RealWorld_Cable scene loads only when
    /// the named scene's isLoaded equals isOn.
    /// </summary>
    public static void Teleport_ToGameObjectShort(UnityEngine.GameObject _object, FadeType _fadeType, bool isChair = false, CableType _cableType = CableType.none)
    {
        bool isOn = true;
        if (_cableType != CableType.none)
        {
            IFSCL.RealWorld.RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = false;

            TeleportManager.nextCableType = _cableType;
            IFSCL.RealWorld.RealPlayerParametersV2.instance.GetComponent<UnityEngine.CharacterController>().enabled = isOn;
            cableDestination = _object;
            if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("...").isLoaded == isOn)
            {
                IFSCL.SceneLoadManager.LoadAddressableScene(IFSCL.LocConfig.Get(IFSCL.LocationProperty.RealWorld_Cable, true).sceneLink.ToString(), UnityEngine.SceneManagement.LoadSceneMode.Single);
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnNewSceneLoaded;
            }
            else
            {
                IFSCL.UI.FadeManager.instance.DoFadeIn(_fadeType, 1000, () =>
                {
                });
            }
            return;
        }

        if (_object == null)
        {
            IFSCL.MSG.AffCriticalInfo("unknownIdentifier");
            return;
        }

        global::DebugLogList.LogRealPlayer("white" + _object.name);


        IFSCL.LocationProperty _dummy_1 = IFSCL.RealWorld.LocationBoundingBox.GetInsidePos(_object.transform.position);
        _dummy_1 = IFSCL.RealWorld.LocationOverride.CheckDamaged(_dummy_1);
        global::DebugLogList.LogRealPlayer("scythebill"
                                        + _object.name
                                        + "clothesFuture"
                                        + _dummy_1
                                        + "_"
                                        + _fadeType);

        {
            if (IFSCL.UI.RealWorldCanvas.instance == null)
            {
                UnityEngine.Debug.LogWarning("\n[W1]!Virtual structures");
            }
        }

        if (_fadeType == IFSCL.FadeType.None
            || IFSCL.UI.RealWorldCanvas.instance == null
            )
        {
            if (IFSCL.RealWorld.RealPlayerParametersV2.instance == null)
            {
                UnityEngine.Debug.LogError("EmbarquementCircle_Occupied");
                return;
            }
            IFSCL.RealWorld.RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
        }
        else
        {
            // As in the other variants, the fade path relies on RealPlayerParametersV2.instance
            // existing when the callback fires.
            IFSCL.UI.FadeManager.instance.DoFadeIn(_fadeType, 402,
            () =>
            {
                IFSCL.RealWorld.RealPlayerParametersV2.instance.
               OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
            });
        }

    }

    /// <summary>
    /// Like TeleportTo, but the config is re-fetched with the flag false and the world scene loads
    /// additively, so the open scenes stay. OnSceneLoaded_PreloadWorld still performs the move once
    /// the world arrives.
    /// </summary>
    public static void TeleportToDirect(LocationProperty locDestination, TeleportSound teleportSound, FadeType fadeType, string _directObjectName = "", CableType cableType = CableType.none)
    {
        if (locDestination == LocationProperty.none)
        {
            Debug.LogError("anotherActionIsAlreadyInProgress");
            return;
        }

        LocationProperty locDestination_override = locDestination;
        locDestination_override = LocationOverride.CheckDamaged(locDestination_override);
        Debug.Log("_" + locDestination_override.ToString());

        LocConfig loc = LocConfig.Get(locDestination_override);
        if (loc == null)
        {
            Debug.LogError(" " + locDestination_override.ToString() + "{0:000}");
            return;
        }

        Action after = () =>
        {
            return;
        };
        loc = LocConfig.Get(locDestination_override, false);
        Debug.Log("dLight_night" + loc);
        Debug.Log("marie-stuart" + loc.sceneLink.ToString());

        Debug.Log("hasLW" + loc.IsSceneWorldLoaded().ToString());

        if (loc.sceneLink != AdditiveWorld.RealWorld
            && !loc.IsSceneWorldLoaded())
        {
            waitCache_sceneLoadToTp_World = loc.sceneLink;
            waitCache_sceneLoadToTp_Loc = locDestination_override;
            waitCache_sceneLoadToTp_FadeType = fadeType;
            waitCache_sceneLoadToTp_PreciseObj = _directObjectName;

            SceneManager.sceneLoaded += OnSceneLoaded_PreloadWorld;
            SceneLoadManager.LoadAddressableScene(loc.sceneLink.ToString(), LoadSceneMode.Additive);
        }
        else
        {
            after();
        }
    }

    /// <summary>
    /// Same marker-then-fallback lookup as Teleport_ToLocation. A found marker gives a non-chair
    /// target, and the lowercased fallback name is a chair.
    /// </summary>
    public static void Teleport_ToLocationSpot(LocationProperty location, FadeType _fadeType, CableType _cableType)
    {
        if (GameObject.Find("Abstract3D_VirtualWorld" + location.ToString()) != null)
        {
            Teleport_ToGameObject(GameObject.Find(".\n" + location.ToString()), _fadeType, false, _cableType);
        }
        else
        {
            Teleport_ToGameObject(GameObject.Find("" + location.ToString().ToLower()), _fadeType, true, _cableType);
        }
    }

    /// <summary>
    /// Another marker-then-fallback lookup with its own name prefixes and the same chair flags as
    /// Teleport_ToLocationSpot.
    /// </summary>
    public static void Teleport_ToLocationPoint(LocationProperty location, FadeType _fadeType, CableType _cableType)
    {
        if (GameObject.Find("cannotSaveWhileScannerIndivOpen" + location.ToString()) != null)
        {
            Teleport_ToGameObject(GameObject.Find("Shaders/Dissolve/SpriteColorDissolveBorderTextureAdditive" + location.ToString()), _fadeType, false, _cableType);
        }
        else
        {
            Teleport_ToGameObject(GameObject.Find("RealWorldCanvas.instance is NULL" + location.ToString().ToLower()), _fadeType, true, _cableType);
        }
    }

    /// <summary>
    /// Performs the same steps as WaitInCableDelay: four frames of waiting, placement 3 units
    /// behind cableDestination, a Dark fade-out and removal of OnNewSceneLoaded.
    /// </summary>
    public static System.Collections.IEnumerator WaitInCableFrames()
    {
        yield return 0;
        yield return 0;
        yield return 0;
        yield return 0;
        cableDestination.gameObject.SetActive(false);
        RealPlayerParametersV2.instance.Teleport(
            cableDestination.transform.position + cableDestination.transform.forward * -3
        );
        cableDestination.gameObject.SetActive(true);

        FadeManager.instance.DoFadeOut(FadeType.Dark, 0, () => { });

        SceneManager.sceneLoaded -= OnNewSceneLoaded;
    }

    /// <summary>
    /// sceneLoaded handler for the cable and corridor scenes. For each name it unsubscribes before
    /// acting, so a later load of the same scene does not trigger it again.
    /// </summary>
    public static void OnNewSceneLoaded(Scene loadedScene, LoadSceneMode mode)
    {
        if (loadedScene.name == "LOC_Cable")
        {
            SceneManager.sceneLoaded -= OnNewSceneLoaded;
            FadeManager.instance.screenfadeFilter.gameObject.SetActive(true);

            // A static method cannot own a coroutine, so the placement coroutine is started on
            // GameSceneTime.instance once the white fade-in completes.
            FadeManager.instance.DoFadeIn(FadeType.White, 1, () =>
            {
                GameSceneTime.instance.StartCoroutine(WaitInCableDelay());

            });
        }

        // Reaching this scene redirects the player to VirtualBeach with a white fade and no
        // precise object name.
        if (loadedScene.name == "LOC_CorridorNeural")
        {
            SceneManager.sceneLoaded -= OnNewSceneLoaded;
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.VirtualBeach, FadeType.White,
            "");
        }

    }

    /// <summary>
    /// Cable variant that keeps both the FPS animator and the CharacterController enabled. It loads
    /// the RealWorld_Cable config, fetched with the flag false, additively when the named scene is
    /// not loaded, and waits for it through OnEyeCatchSceneLoaded instead of OnNewSceneLoaded.
    /// </summary>
    public static void Teleport_ToGameObjectLong(UnityEngine.GameObject _object, FadeType _fadeType, bool isChair = false, CableType _cableType = CableType.none)
    {
        bool isOn = true;
        if (_cableType != CableType.none)
        {
            IFSCL.RealWorld.RealPlayerParametersV2.instance.playerAnimator_FPS.enabled = isOn;

            TeleportManager.nextCableType = _cableType;
            IFSCL.RealWorld.RealPlayerParametersV2.instance.GetComponent<UnityEngine.CharacterController>().enabled = isOn;
            cableDestination = _object;
            if (UnityEngine.SceneManagement.SceneManager.GetSceneByName("HIDE question banner").isLoaded == false)
            {
                IFSCL.SceneLoadManager.LoadAddressableScene(IFSCL.LocConfig.Get(IFSCL.LocationProperty.RealWorld_Cable, false).sceneLink.ToString(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnEyeCatchSceneLoaded;
            }
            else
            {
                IFSCL.UI.FadeManager.instance.DoFadeIn(_fadeType, 1605, () =>
                {
                });
            }
            return;
        }

        if (_object == null)
        {
            IFSCL.MSG.AffCriticalInfo("INVALID_sortRoundId");
            return;
        }

        global::DebugLogList.LogRealPlayer("Game Over sequence - offerRestart" + _object.name);


        IFSCL.LocationProperty _dummy_1 = IFSCL.RealWorld.LocationBoundingBox.GetInsidePos(_object.transform.position);
        _dummy_1 = IFSCL.RealWorld.LocationOverride.CheckDamaged(_dummy_1);
        global::DebugLogList.LogRealPlayer(""
                                        + _object.name
                                        + "<mark=#67cb6f1>"
                                        + _dummy_1
                                        + "MasterCodeResult_SUCCESS"
                                        + _fadeType);

        {
            if (IFSCL.UI.RealWorldCanvas.instance == null)
            {
                UnityEngine.Debug.LogWarning("gameOver_lostLw");
            }
        }

        if (_fadeType == IFSCL.FadeType.None
            || IFSCL.UI.RealWorldCanvas.instance == null
            )
        {
            if (IFSCL.RealWorld.RealPlayerParametersV2.instance == null)
            {
                UnityEngine.Debug.LogError("PortesPivot MC");
                return;
            }
            IFSCL.RealWorld.RealPlayerParametersV2.instance.OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
        }
        else
        {
            // The fade duration is passed here as a float literal; the teleport still waits for
            // the fade-in to complete.
            IFSCL.UI.FadeManager.instance.DoFadeIn(_fadeType, 1415f, () =>
            {
                IFSCL.RealWorld.RealPlayerParametersV2.instance.
               OnFadeInCompleteDoTeleport(_object, _fadeType, _dummy_1, isChair);
            });
        }

    }

    /// <summary>
    /// sceneLoaded handler used by TeleportToPreload. It matches the cached world the same way as
    /// OnSceneLoaded_PreloadWorld. On a lowercase-fallback match it uses no cable and no chair,
    /// while an exact match still goes through the classic cable branch.
    /// </summary>
    public static void OnSceneLoaded_MovePlayer(Scene loadedScene, LoadSceneMode mode)
	{
        Debug.Log("aelita");
        var loc = waitCache_sceneLoadToTp_Loc;
        if (loadedScene.name.ToLower() == waitCache_sceneLoadToTp_World.ToString().ToLower())
        {
            string warpName = "ON CLICK " + loc.ToString();
            if (waitCache_sceneLoadToTp_PreciseObj != "turaco")
                warpName = waitCache_sceneLoadToTp_PreciseObj;

            {
                if (GameObject.Find(warpName) != null)
                    Teleport_ToGameObject(GameObject.Find(warpName), waitCache_sceneLoadToTp_FadeType, false, CableType.classic);
                else
                    Teleport_ToGameObject(GameObject.Find(warpName.ToLower()), waitCache_sceneLoadToTp_FadeType, false, CableType.none);
            }

            // After unsubscribing, the location resets to none and the fade to Dark. These
            // defaults differ from those set by OnSceneLoaded_PreloadWorld.
            SceneManager.sceneLoaded -= OnSceneLoaded_MovePlayer;
            waitCache_sceneLoadToTp_World = AdditiveWorld.RealWorld;
            waitCache_sceneLoadToTp_Loc = LocationProperty.none;
            waitCache_sceneLoadToTp_FadeType = FadeType.Dark;
        }
	}
}
}
