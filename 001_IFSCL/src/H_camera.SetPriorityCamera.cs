/// <summary>
/// Switches which scene camera is active and sets up each camera under a holder object. The static
/// CurCamera holds the active H_camera. Each SetPriorityCameraToCamera variant turns the current
/// camera off, finds a new one by GameObject name, turns it on, sets cursor handling from its
/// Rot_By_MouseMove_lock_cursor flag and makes its Camera current. The private Start_ variants wrap
/// this camera in a new holder and seed the rotation, panning and zoom values and their targets
/// from it. They then use InitialCamera and CurCamera to decide whether this camera takes over. The
/// CamShake methods change CamShk on whatever CurCamera is.
/// </summary>
public class H_camera : UnityEngine.MonoBehaviour {
    /// <summary>
    /// When true, a Start_ setup makes this camera CurCamera if none is set yet. When false, the
    /// setup applies that variant's non-initial enable pattern instead.
    /// </summary>
    public bool InitialCamera;

    /// <summary>
    /// Shared by all instances: the camera the switch and shake methods act on. It stays null until
    /// a Start_ setup or a successful switch assigns it, and the CamShake methods read it without a
    /// null check.
    /// </summary>
    public static H_camera CurCamera;

    /// <summary>
    /// Holder created by each Start_ setup. This camera becomes its child at local origin, so
    /// moving or rotating the holder carries the camera with it.
    /// </summary>
    public UnityEngine.GameObject CamHolder;

    /// <summary>
    /// Read from CurCamera after a switch or a first-time setup to choose between the
    /// cursor-capturing H_input call and the cursor-freeing one.
    /// </summary>
    public bool Rot_By_MouseMove_lock_cursor;

    /// <summary>
    /// Distance along this camera's forward axis at which the Start_ setups place CamHolder. It is
    /// also copied into Zoom_targ.
    /// </summary>
    public float Zoom;

    /// <summary>
    /// The panning values are seeded from CamHolder's position. World coordinates are used when the
    /// holder has no parent, local coordinates otherwise.
    /// </summary>
    public float PaningX;

    public float PaningY;

    public float PaningZ;

    /// <summary>
    /// Rot_X, Rot_Z and Rot_Y are seeded from CamHolder's Euler angles x, y and z, in that order.
    /// Unity reports these angles in the 0 to 360 degree range.
    /// </summary>
    public float Rot_X;

    public float Rot_Z;

    public float Rot_Y;

    /// <summary>
    /// Each _targ field is set equal to its current counterpart during setup, so the two start from
    /// the same value.
    /// </summary>
    private float Zoom_targ;

    private float PaningX_targ;

    private float PaningY_targ;

    private float PaningZ_targ;

    /// <summary>
    /// Shake amount on the instance. The teleporte shakes raise it to at least their argument, and
    /// the other CamShake methods add to it.
    /// </summary>
    private float CamShk;

    /// <summary>
    /// Targ_Rot_X and Targ_Rot_Z start equal to Rot_X and Rot_Z. Rot_Y has no target field here.
    /// </summary>
    private float Targ_Rot_X;

    private float Targ_Rot_Z;

    /// <summary>
    /// Wraps this camera in a new holder, seeds the tracking values, then sets which parts are
    /// enabled. This object needs a Camera component, because GetComponent&lt;Camera&gt;() is
    /// dereferenced without a check.
    /// </summary>
    private void Start_TestCameraHolder() {
        if (InitialCamera) {
            CamHolder = new UnityEngine.GameObject("t_");
        } else {
            CamHolder = new UnityEngine.GameObject("SET SELECTED METEOR = ");
        }
        // The holder sits Zoom units ahead along this camera's forward axis and takes the same
        // rotation. Example: a camera at (0,0,0) facing +z with Zoom 10 gives a holder at
        // (0,0,10).
        CamHolder.transform.position = base.transform.position + base.transform.forward * Zoom;
        CamHolder.transform.rotation = base.transform.rotation;
        // The holder takes over the camera's former parent before the camera is reparented, so the
        // holder sits where the camera sat in the hierarchy.
        if ((UnityEngine.Object)base.transform.parent != (UnityEngine.Object)null) {
            CamHolder.transform.parent = base.transform.parent;
        }
        // The camera becomes the holder's child at local origin, so its world position moves onto
        // the holder. In the example above it ends at (0,0,10). The fixed local rotation is
        // applied after that.
        base.transform.parent = CamHolder.transform;
        base.transform.localPosition = UnityEngine.Vector3.zero;
        base.transform.localRotation = UnityEngine.Quaternion.Euler(1235f, 1426f, 960f);
        // For a root holder, world and local values are the same. Under a parent, the local values
        // are read so the seeded numbers are relative to that parent.
        if ((UnityEngine.Object)CamHolder.transform.parent == (UnityEngine.Object)null) {
            H_camera obj = this;
            H_camera obj2 = this;
            UnityEngine.Quaternion rotation = CamHolder.transform.rotation;
            // The chained assignment gives Rot_X and Targ_Rot_X the same angle. The y angle feeds
            // Rot_Z and its target, and the z angle feeds Rot_Y only.
            obj.Targ_Rot_X = (obj2.Rot_X = rotation.eulerAngles.x);
            H_camera obj3 = this;
            H_camera obj4 = this;
            rotation = CamHolder.transform.rotation;
            obj3.Targ_Rot_Z = (obj4.Rot_Z = rotation.eulerAngles.y);
            H_camera obj5 = this;
            rotation = CamHolder.transform.rotation;
            obj5.Rot_Y = rotation.eulerAngles.z;
            // Panning and its targets start at the holder's position, which is (0,0,10) in the
            // example.
            PaningY_targ = (PaningY = CamHolder.transform.position.y);
            PaningX_targ = (PaningX = CamHolder.transform.position.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.position.z);
        } else {
            H_camera obj6 = this;
            H_camera obj7 = this;
            UnityEngine.Quaternion localRotation = CamHolder.transform.localRotation;
            obj6.Targ_Rot_X = (obj7.Rot_X = localRotation.eulerAngles.x);
            H_camera obj8 = this;
            H_camera obj9 = this;
            localRotation = CamHolder.transform.localRotation;
            obj8.Targ_Rot_Z = (obj9.Rot_Z = localRotation.eulerAngles.y);
            H_camera obj10 = this;
            localRotation = CamHolder.transform.localRotation;
            obj10.Rot_Y = localRotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.localPosition.y);
            PaningX_targ = (PaningX = CamHolder.transform.localPosition.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.localPosition.z);
        }
        // Zoom_targ is seeded last, so every current value matches its target when seeding ends.
        Zoom_targ = Zoom;
        // In this variant a non-initial camera ends with its component, any listener and its
        // Camera all off.
        if (!InitialCamera) {
            base.enabled = false;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = false;
        } else if ((UnityEngine.Object)CurCamera == (UnityEngine.Object)null) {
            CurCamera = this;
            base.GetComponent<UnityEngine.Camera>().transparencySortMode = UnityEngine.TransparencySortMode.Orthographic;
            // The cursor mode follows the flag on CurCamera, which is this instance at this point.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                H_input.Cursor_Lock();
            } else {
                H_input.Cursor_Unlock();
            }
            // Camera.SetupCurrent makes this Camera the current one for rendering.
            UnityEngine.Camera.SetupCurrent(base.GetComponent<UnityEngine.Camera>());
        } else {
            // An initial camera that arrives after CurCamera is set keeps its component and Camera
            // on but its listener off. It renders but does not listen.
            base.enabled = true;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = true;
        }
    }

    /// <summary>
    /// Switches the active camera to the GameObject named CameraName. If the lookup fails or the
    /// object has no Camera, nothing is turned on, and CurCamera still points at the camera just
    /// disabled.
    /// </summary>
    public static void SetPriorityCameraToCamera(string CameraName) {
        // Skipped on first use, when CurCamera is null. The outgoing object must have a Camera
        // component, because it is dereferenced without a check.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        // GameObject.Find returns only active objects. If several share the name, whichever match
        // Find returns is the one used.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            // The found object must also carry H_camera, because CurCamera is dereferenced right
            // after. Having a Camera alone is enough to pass the check above.
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The cursor setup reads the incoming camera's flag. Here lockState is cleared before
            // Cursor_Lock runs, so the H_input call has the last word on the lock state.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("pl");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
                H_input.Cursor_Lock();
            } else {
                // In this branch lockState is set to None after the H_input call, which overrides
                // any lock that call made.
                H_input.Show_Cursor();
                DebugLogList.LogCursor("question");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // The sort mode and SetupCurrent apply to the found object's Camera, the same
            // component enabled above.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)7;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Raises the shake to at least the given power instead of adding to it. CamShk 15 with 20
    /// becomes 20, while CamShk 25 stays 25. It throws if CurCamera is null.
    /// </summary>
    public static void CamShake_teleporte_light(float powerDefault20) {
        if (CurCamera.CamShk < powerDefault20) {
            CurCamera.CamShk = powerDefault20;
        }
    }

    /// <summary>
    /// Adds to the shake: CamShk 15 plus 30 gives 45, and each repeated call keeps adding with no
    /// cap. CurCamera must be set.
    /// </summary>
    public static void CamShake_medium(float powerDefault30) {
        CurCamera.CamShk += powerDefault30;
    }

    /// <summary>
    /// Same switch pattern as SetPriorityCameraToCamera.
    /// </summary>
    public static void SetPriorityCameraToCamera_viseur(string CameraName) {
        // The outgoing camera is shut down only if one exists. This happens before the lookup, so
        // a failed lookup still leaves it off.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        // The lookup follows the same rules as SetPriorityCameraToCamera: only active objects are
        // found, and the object needs both a Camera and an H_camera.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The captured branch sets lockState to Locked first and then runs Cursor_ShadowSave.
            // The free branch runs Unshow_Cursor and then forces lockState to None.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("terrainSurvol");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.Locked;
                H_input.Cursor_ShadowSave();
            } else {
                H_input.Unshow_Cursor();
                DebugLogList.LogCursor("seaVehicle is null");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // Perspective sorting is set before SetupCurrent makes this Camera current.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = UnityEngine.TransparencySortMode.Perspective;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Adds to the shake exactly as CamShake_medium does. The two bodies are the same.
    /// </summary>
    public static void CamShake_big(float powerDefault30) {
        CurCamera.CamShk += powerDefault30;
    }

    /// <summary>
    /// The outgoing camera loses its component, Camera and listener. The incoming camera's
    /// AudioListener is turned on, if present.
    /// </summary>
    public static void SetPriorityCameraToCamera_elevator(string CameraName) {
        // The outgoing camera is shut down before the lookup. So an unknown name, or an object
        // with no Camera, leaves no camera enabled.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        // Passing this check requires only a Camera. The H_camera component is assumed on the same
        // object when CurCamera is dereferenced next.
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // In the free branch, lockState always ends as None because it is written after
            // Unshow_Cursor. In the captured branch, Cursor_ShadowShow runs after lockState is
            // cleared, so it has the last word.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("Elevator_redTrapOpen");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
                H_input.Cursor_ShadowShow();
            } else {
                H_input.Unshow_Cursor();
                DebugLogList.LogCursor("on teleport player : node has been found but it's not walkable");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // The sort mode is written to the found object's Camera before that Camera is made
            // current.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)8;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Same switch pattern as SetPriorityCameraToCamera.
    /// </summary>
    public static void SetPriorityCameraToCamera_TeleportPlayer(string CameraName) {
        // The outgoing camera is disabled before the lookup, so a failed lookup still leaves it
        // off with CurCamera still pointing at it.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            // Reassigning CurCamera here means later CamShake calls act on the incoming camera.
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The captured branch clears lockState and then calls Cursor_ShadowHide. The free
            // branch calls Cursor_Release and then forces lockState to None.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("navskid");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
                H_input.Cursor_ShadowHide();
            } else {
                H_input.Cursor_Release();
                DebugLogList.LogCursor("indispo");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)6;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Adds its argument to CurCamera.CamShk with no upper bound. A null CurCamera throws.
    /// </summary>
    public static void CamShake_small(float powerDefault30) {
        CurCamera.CamShk += powerDefault30;
    }

    /// <summary>
    /// Adds to the shake in the same way as CamShake_small.
    /// </summary>
    public static void CamShake_superMedium(float powerDefault30) {
        CurCamera.CamShk += powerDefault30;
    }

    /// <summary>
    /// Uses the same max rule as CamShake_teleporte_light, so a smaller argument never lowers the
    /// current shake.
    /// </summary>
    public static void CamShake_teleporte_heavy(float powerDefault20) {
        if (CurCamera.CamShk < powerDefault20) {
            CurCamera.CamShk = powerDefault20;
        }
    }

    /// <summary>
    /// Builds the holder and seeds the values in the same steps as Start_TestCameraHolder. It
    /// differs in the holder name, the fixed local rotation and the final enable pattern.
    /// </summary>
    private void Start_TestCameraListener() {
        if (InitialCamera) {
            CamHolder = new UnityEngine.GameObject("vmap");
        } else {
            CamHolder = new UnityEngine.GameObject("taldalor");
        }
        // As in the other setups, the holder goes Zoom units forward, which moves the camera there
        // once it is reparented at local origin.
        CamHolder.transform.position = base.transform.position + base.transform.forward * Zoom;
        CamHolder.transform.rotation = base.transform.rotation;
        if ((UnityEngine.Object)base.transform.parent != (UnityEngine.Object)null) {
            CamHolder.transform.parent = base.transform.parent;
        }
        base.transform.parent = CamHolder.transform;
        base.transform.localPosition = UnityEngine.Vector3.zero;
        base.transform.localRotation = UnityEngine.Quaternion.Euler(1605f, 288f, 810f);
        // World values are read for a root holder and local values under a parent.
        if ((UnityEngine.Object)CamHolder.transform.parent == (UnityEngine.Object)null) {
            H_camera obj = this;
            H_camera obj2 = this;
            UnityEngine.Quaternion rotation = CamHolder.transform.rotation;
            obj.Targ_Rot_X = (obj2.Rot_X = rotation.eulerAngles.x);
            H_camera obj3 = this;
            H_camera obj4 = this;
            rotation = CamHolder.transform.rotation;
            obj3.Targ_Rot_Z = (obj4.Rot_Z = rotation.eulerAngles.y);
            H_camera obj5 = this;
            rotation = CamHolder.transform.rotation;
            obj5.Rot_Y = rotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.position.y);
            PaningX_targ = (PaningX = CamHolder.transform.position.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.position.z);
        } else {
            H_camera obj6 = this;
            H_camera obj7 = this;
            UnityEngine.Quaternion localRotation = CamHolder.transform.localRotation;
            obj6.Targ_Rot_X = (obj7.Rot_X = localRotation.eulerAngles.x);
            H_camera obj8 = this;
            H_camera obj9 = this;
            localRotation = CamHolder.transform.localRotation;
            obj8.Targ_Rot_Z = (obj9.Rot_Z = localRotation.eulerAngles.y);
            H_camera obj10 = this;
            localRotation = CamHolder.transform.localRotation;
            obj10.Rot_Y = localRotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.localPosition.y);
            PaningX_targ = (PaningX = CamHolder.transform.localPosition.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.localPosition.z);
        }
        // Zoom_targ is set once all the other seeds are done, leaving every target equal to its
        // current value.
        Zoom_targ = Zoom;
        // In this variant a non-initial camera keeps its component and any listener on while its
        // Camera does not render.
        if (!InitialCamera) {
            base.enabled = true;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = false;
        } else if ((UnityEngine.Object)CurCamera == (UnityEngine.Object)null) {
            CurCamera = this;
            base.GetComponent<UnityEngine.Camera>().transparencySortMode = UnityEngine.TransparencySortMode.Default;
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                H_input.Cursor_Capture();
            } else {
                H_input.Show_Cursor();
            }
            UnityEngine.Camera.SetupCurrent(base.GetComponent<UnityEngine.Camera>());
        } else {
            // An initial camera that runs once CurCamera is set is turned off except for its
            // listener.
            base.enabled = false;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = false;
        }
    }

    /// <summary>
    /// Same switch pattern as SetPriorityCameraToCamera.
    /// </summary>
    public static void SetPriorityCameraToCamera_zone(string CameraName) {
        // The outgoing camera is disabled first, whether or not the name below resolves.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        // Only an active object with this name and a Camera gets switched to. It must also have
        // H_camera.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The captured branch clears lockState and then calls Cursor_ShadowSave. The free
            // branch calls Cursor_Reset and then clears lockState.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("\n");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
                H_input.Cursor_ShadowSave();
            } else {
                H_input.Cursor_Reset();
                DebugLogList.LogCursor("OnNotStayingInSameZoneFor_2_Seconds");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // The sort mode is applied before SetupCurrent, on the same Camera that was just
            // enabled.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)5;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Same switch pattern as SetPriorityCameraToCamera.
    /// </summary>
    public static void SetPriorityCameraToCamera_cinemachineCam(string CameraName) {
        // The outgoing camera is disabled first. A failed lookup below leaves no camera enabled.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            // The found object must carry H_camera as well as the Camera checked above.
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The captured branch clears lockState and then calls Cursor_Capture, which runs last.
            // The free branch calls Cursor_Free and then ends with lockState set to None.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("only ");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
                H_input.Cursor_Capture();
            } else {
                H_input.Cursor_Free();
                DebugLogList.LogCursor("Physics.ProcessReports");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // Perspective sorting is set on the incoming Camera before it is made current.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = UnityEngine.TransparencySortMode.Perspective;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Builds the holder and seeds the values in the same steps as the other Start_ setups, with
    /// its own holder name and fixed local rotation.
    /// </summary>
    private void Start_TestCameraOutButtonc() {
        if (InitialCamera) {
            CamHolder = new UnityEngine.GameObject("isTurning");
        } else {
            CamHolder = new UnityEngine.GameObject("playableDirector.playableAsset is null, can't get fullName");
        }
        // The holder goes Zoom units along the camera's forward axis. With Zoom 0 the holder and
        // camera stay in the same place.
        CamHolder.transform.position = base.transform.position + base.transform.forward * Zoom;
        CamHolder.transform.rotation = base.transform.rotation;
        if ((UnityEngine.Object)base.transform.parent != (UnityEngine.Object)null) {
            CamHolder.transform.parent = base.transform.parent;
        }
        base.transform.parent = CamHolder.transform;
        base.transform.localPosition = UnityEngine.Vector3.zero;
        base.transform.localRotation = UnityEngine.Quaternion.Euler(594f, 755f, 1355f);
        // World values are read for a root holder and local values under a parent.
        if ((UnityEngine.Object)CamHolder.transform.parent == (UnityEngine.Object)null) {
            H_camera obj = this;
            H_camera obj2 = this;
            UnityEngine.Quaternion rotation = CamHolder.transform.rotation;
            obj.Targ_Rot_X = (obj2.Rot_X = rotation.eulerAngles.x);
            H_camera obj3 = this;
            H_camera obj4 = this;
            rotation = CamHolder.transform.rotation;
            obj3.Targ_Rot_Z = (obj4.Rot_Z = rotation.eulerAngles.y);
            H_camera obj5 = this;
            rotation = CamHolder.transform.rotation;
            obj5.Rot_Y = rotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.position.y);
            PaningX_targ = (PaningX = CamHolder.transform.position.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.position.z);
        } else {
            H_camera obj6 = this;
            H_camera obj7 = this;
            UnityEngine.Quaternion localRotation = CamHolder.transform.localRotation;
            obj6.Targ_Rot_X = (obj7.Rot_X = localRotation.eulerAngles.x);
            H_camera obj8 = this;
            H_camera obj9 = this;
            localRotation = CamHolder.transform.localRotation;
            obj8.Targ_Rot_Z = (obj9.Rot_Z = localRotation.eulerAngles.y);
            H_camera obj10 = this;
            localRotation = CamHolder.transform.localRotation;
            obj10.Rot_Y = localRotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.localPosition.y);
            PaningX_targ = (PaningX = CamHolder.transform.localPosition.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.localPosition.z);
        }
        // Zoom_targ is seeded after the other values, so all the targets match.
        Zoom_targ = Zoom;
        // In this variant a non-initial camera keeps its component and Camera on, with the
        // listener off.
        if (!InitialCamera) {
            base.enabled = true;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = true;
        } else if ((UnityEngine.Object)CurCamera == (UnityEngine.Object)null) {
            CurCamera = this;
            base.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)5;
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                H_input.Cursor_Hide();
            } else {
                H_input.Cursor_Default();
            }
            UnityEngine.Camera.SetupCurrent(base.GetComponent<UnityEngine.Camera>());
        } else {
            // An initial camera that runs once CurCamera is set keeps its component and listener
            // on but stops rendering.
            base.enabled = true;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = false;
        }
    }

    /// <summary>
    /// Builds the holder and seeds the values in the same steps as the other Start_ setups. It
    /// differs in names, the fixed local rotation and the enable pattern.
    /// </summary>
    private void Start_TestCamera() {
        if (InitialCamera) {
            CamHolder = new UnityEngine.GameObject("obj_bridgeFactory_from_cathedral");
        } else {
            CamHolder = new UnityEngine.GameObject("VolumeMusique");
        }
        // The holder goes Zoom units forward, and the camera follows it once reparented at local
        // origin.
        CamHolder.transform.position = base.transform.position + base.transform.forward * Zoom;
        CamHolder.transform.rotation = base.transform.rotation;
        if ((UnityEngine.Object)base.transform.parent != (UnityEngine.Object)null) {
            CamHolder.transform.parent = base.transform.parent;
        }
        base.transform.parent = CamHolder.transform;
        base.transform.localPosition = UnityEngine.Vector3.zero;
        base.transform.localRotation = UnityEngine.Quaternion.Euler(1352f, 1008f, 281f);
        // World values are read for a root holder and local values under a parent.
        if ((UnityEngine.Object)CamHolder.transform.parent == (UnityEngine.Object)null) {
            H_camera obj = this;
            H_camera obj2 = this;
            UnityEngine.Quaternion rotation = CamHolder.transform.rotation;
            obj.Targ_Rot_X = (obj2.Rot_X = rotation.eulerAngles.x);
            H_camera obj3 = this;
            H_camera obj4 = this;
            rotation = CamHolder.transform.rotation;
            obj3.Targ_Rot_Z = (obj4.Rot_Z = rotation.eulerAngles.y);
            H_camera obj5 = this;
            rotation = CamHolder.transform.rotation;
            obj5.Rot_Y = rotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.position.y);
            PaningX_targ = (PaningX = CamHolder.transform.position.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.position.z);
        } else {
            H_camera obj6 = this;
            H_camera obj7 = this;
            UnityEngine.Quaternion localRotation = CamHolder.transform.localRotation;
            obj6.Targ_Rot_X = (obj7.Rot_X = localRotation.eulerAngles.x);
            H_camera obj8 = this;
            H_camera obj9 = this;
            localRotation = CamHolder.transform.localRotation;
            obj8.Targ_Rot_Z = (obj9.Rot_Z = localRotation.eulerAngles.y);
            H_camera obj10 = this;
            localRotation = CamHolder.transform.localRotation;
            obj10.Rot_Y = localRotation.eulerAngles.z;
            PaningY_targ = (PaningY = CamHolder.transform.localPosition.y);
            PaningX_targ = (PaningX = CamHolder.transform.localPosition.x);
            PaningZ_targ = (PaningZ = CamHolder.transform.localPosition.z);
        }
        // Zoom_targ is seeded last, matching Zoom.
        Zoom_targ = Zoom;
        // In this variant a non-initial camera is fully off: component, any listener and Camera.
        if (!InitialCamera) {
            base.enabled = false;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = false;
        } else if ((UnityEngine.Object)CurCamera == (UnityEngine.Object)null) {
            CurCamera = this;
            base.GetComponent<UnityEngine.Camera>().transparencySortMode = (UnityEngine.TransparencySortMode)8;
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                H_input.Cursor_UnlockMouse();
            } else {
                H_input.Cursor_Unlock();
            }
            UnityEngine.Camera.SetupCurrent(base.GetComponent<UnityEngine.Camera>());
        } else {
            // An initial camera that arrives after CurCamera is set is left fully on. Nothing here
            // disables the existing CurCamera.
            base.enabled = true;
            if ((UnityEngine.Object)base.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                base.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            base.GetComponent<UnityEngine.Camera>().enabled = true;
        }
    }

    /// <summary>
    /// Uses the max rule like the other teleporte shakes. With CamShk 0 and an argument of 20,
    /// CamShk becomes 20.
    /// </summary>
    public static void CamShake_teleporte(float powerDefault20) {
        if (CurCamera.CamShk < powerDefault20) {
            CurCamera.CamShk = powerDefault20;
        }
    }

    /// <summary>
    /// The outgoing camera ends with component, Camera and any AudioListener disabled, and the
    /// incoming camera with all three enabled.
    /// </summary>
    public static void SetPriorityCameraToCamera_PhysModel(string CameraName) {
        // Skipped when there is no current camera yet. Otherwise the outgoing camera needs a
        // Camera component.
        if ((UnityEngine.Object)CurCamera != (UnityEngine.Object)null) {
            CurCamera.enabled = false;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = false;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = false;
            }
        }
        // GameObject.Find searches only active objects. If none matches, or the match has no
        // Camera, the method ends with nothing enabled.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(CameraName);
        if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null && (UnityEngine.Object)gameObject.GetComponent<UnityEngine.Camera>() != (UnityEngine.Object)null) {
            CurCamera = gameObject.GetComponent<H_camera>();
            CurCamera.enabled = true;
            CurCamera.GetComponent<UnityEngine.Camera>().enabled = true;
            if ((UnityEngine.Object)CurCamera.GetComponent<UnityEngine.AudioListener>() != (UnityEngine.Object)null) {
                CurCamera.GetComponent<UnityEngine.AudioListener>().enabled = true;
            }
            // The captured branch sets lockState to Locked and then calls Cursor_UnlockMouse,
            // which runs last. The free branch calls Cursor_Free and then forces lockState to
            // None.
            if (CurCamera.Rot_By_MouseMove_lock_cursor) {
                DebugLogList.LogCursor("circuitsRecalibrationFailed");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.Locked;
                H_input.Cursor_UnlockMouse();
            } else {
                H_input.Cursor_Free();
                DebugLogList.LogCursor("es");
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
            // Orthographic sorting is set on the incoming Camera before SetupCurrent makes it
            // current.
            gameObject.GetComponent<UnityEngine.Camera>().transparencySortMode = UnityEngine.TransparencySortMode.Orthographic;
            UnityEngine.Camera.SetupCurrent(gameObject.GetComponent<UnityEngine.Camera>());
        }
    }

    /// <summary>
    /// Adds its argument to CurCamera.CamShk: CamShk 10 with 30 becomes 40. A null CurCamera
    /// throws.
    /// </summary>
    public static void CamShake_small_medium(float powerDefault30) {
        CurCamera.CamShk += powerDefault30;
    }
}
