/*
 * Drives the single real-world camera rig built on Cinemachine: which virtual camera is live, the
 * lens, culling and clipping settings, post-process volumes, the audio listener and mouse look.
 * SetupFromLocation applies a location's camera configuration and hands the ClearShot priority
 * (99) to that location's ClearShot, lowering all the others to 1. SetCameraType switches between
 * first-person, third-person and console ("pupitre") views, and SwitchPupitreCam wraps it for
 * entering or leaving a console screen. Initialisation must run once after the player exists,
 * because it takes the FPS virtual camera from the player. A repeating timer started in Awake sets
 * the console sound volume from the distance to the closest console.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using IFSCL.AbstractWorld;
using DG.Tweening;
using UnityEngine.Rendering;
using IFSCL.Cutscenes;
using UnityEngine.EventSystems;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    public class CameraBrain : MonoBehaviour
    {

        /// <summary>
        /// Singleton assigned in Awake; in play mode any later instance destroys its own
        /// GameObject, and the static helpers read this field.
        /// </summary>
        public static CameraBrain instance;
        /// <summary>
        /// Unity camera rendered through the Cinemachine brain; its culling mask and far clip plane
        /// are set per location.
        /// </summary>
        public Camera cam;

        public GameObject blurPostProcess;
        public GameObject mirrorWorldPostProcess;
        /// <summary>
        /// Volume whose weight is tweened in by DisplayPP_SnkBlur; Awake starts it switched off.
        /// </summary>
        public Volume snkPostProcess;
        /// <summary>
        /// Volume whose profile SetPPP replaces with the ambiance profile each time the location
        /// changes.
        /// </summary>
        public Volume realPostProcess;

        public AudioListenerManager audioListenerObject;

        public Cinemachine.CinemachineBrain cineBrain;
        /// <summary>
        /// Assigned in Initialisation from the player's own FPS virtual camera; priority 101 makes
        /// it win over any location ClearShot (99).
        /// </summary>
        public Cinemachine.CinemachineVirtualCamera fpsVCam;
        /// <summary>
        /// Current view mode; SetCameraType changes it only when the requested mode differs, except
        /// for pupitre, which is always reapplied.
        /// </summary>
        public RealCameraType realCameraType = RealCameraType.fps;
        // The preset of the fps zone the player is in, set by RealPlayer.EnterFpsZone and ChairUsageProfile (helper realworld3).
        public FpsCamPresetType fpsCamPresetType;
        // The console the camera was last set on (SetCameraType), NONE when not on a console.
        public PupitreType realPupitreType = PupitreType.NONE;
        /// <summary>
        /// Noise component of fpsVCam, cached during Initialisation.
        /// </summary>
        Cinemachine.CinemachineBasicMultiChannelPerlin fpsVcam_perlin;

		/// <summary>
		/// Location whose configuration was last applied by SetupFromLocation; it is compared first
		/// so that a repeated location is skipped.
		/// </summary>
		public LocationProperty latestCamLocation = LocationProperty.none;

		/// <summary>
		/// Set at the end of a successful Initialisation, so an init that returned early can be run
		/// again.
		/// </summary>
		public bool isInit = false;
		/// <summary>
		/// Pending ReActivate coroutine, kept so a new request can stop it first.
		/// </summary>
		Coroutine ReactivateCC;

        /// <summary>
        /// When true, SetupFromLocation still applies culling and clipping but leaves the camera
        /// type and look target alone.
        /// </summary>
        public bool disableCamTypeChange = false;
		/// <summary>
		/// Most recent ClearShot seen active by OnActivatedEvent; GetCurrentVCam falls back to it.
		/// </summary>
		private Cinemachine.CinemachineClearShot lastClearShot;

		/// <summary>
		/// Canvas that receives UI events; SwitchPupitreCam points its worldCamera at a console's
		/// render camera, or back at cam when leaving.
		/// </summary>
		public Canvas eventStage;
        /// <summary>
        /// Distance to the closest console, written by CheckSoundDistanceAndVolume; it is set to
        /// 9999 when sound is muted for a popup or cutscene.
        /// </summary>
        public float totalDistance;

        /// <summary>
        /// Set while a meteor close to impact shakes the view (RealMeteore.DoUpdate).
        /// </summary>
        public bool cameraShake;

        public void SetCameraShake(bool _shake)
        {
            cameraShake = _shake;
        }

        /// <summary>
        /// Only logs the cut; no state changes here.
        /// </summary>
        public void OnCutEvent()
        {
            DebugLogList.LogCameraBrain("HAS CUT");
        }

        #region ClearShot
        /// <summary>
        /// Runs each time a virtual camera goes live: it remembers the ClearShot if one is live and
        /// applies or removes the Dutch tilt on the resolved FPS camera according to
        /// vcamTiltedMode. It does nothing outside play mode or before VarG.otherData exists.
        /// </summary>
        public void OnActivatedEvent()
        {
            if (Application.isPlaying && VarG.otherData != null)
            {
                if (cineBrain.ActiveVirtualCamera.VirtualCameraGameObject == null)
                {
                    return;
                }
                DebugLogList.LogCameraBrain(cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.name + " HAS ACTIVATED");
                // Resolved before lastClearShot is updated, which does not change the result
                // because GetCurrentVCam checks the active camera for a ClearShot first.
                CinemachineVirtualCamera activeFpsCamera = GetCurrentVCam();


                if (cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineClearShot>() != null)
                {
                    lastClearShot = cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineClearShot>();
                }

                if (activeFpsCamera == null)
                {
                    return;
                }

                if (VarG.otherData.vcamTiltedMode)
                {
                    // Tilt is added only to an untilted lens, so a Dutch value set elsewhere is
                    // not overwritten.
                    if (activeFpsCamera.m_Lens.Dutch == 0)
                    {
                        activeFpsCamera.m_Lens.Dutch = -5.123f;
                    }
                }
                else
                {
                    // Only this exact value is reset, so only the tilt applied above is removed
                    // and any other Dutch angle is kept.
                    if (activeFpsCamera.m_Lens.Dutch == -5.123f)
                    {
                        activeFpsCamera.m_Lens.Dutch = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the camera actually rendering: the live child of the active ClearShot;
        /// otherwise the live child of the last remembered ClearShot, even if another camera is
        /// active now; and only when no ClearShot was ever seen, the active camera itself. The
        /// result can be null when that object has no CinemachineVirtualCamera.
        /// </summary>
        public CinemachineVirtualCamera GetCurrentVCam()
        {
            if (cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineClearShot>() != null)
            {
                return cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineClearShot>().LiveChild.VirtualCameraGameObject.GetComponent<CinemachineVirtualCamera>();
            }
            else
            {
                if (lastClearShot != null)
                {
                    return lastClearShot.LiveChild.VirtualCameraGameObject.GetComponent<CinemachineVirtualCamera>();
                }
                else
                {
                    return cineBrain.ActiveVirtualCamera.VirtualCameraGameObject.GetComponent<CinemachineVirtualCamera>();
                }
            }
        }
        #endregion

        public void DisplayPP_SnkBlur(bool onOff)
        {
            if (snkPostProcess == null)
            {
                return;
            }

            // Disabling also resets the weight to 0, so the next enable always fades from zero.
            snkPostProcess.gameObject.SetActive(onOff);

            snkPostProcess.weight = 0f;

            if (onOff)
            {
                // Fades the weight from 0 to 1 over 0.3 s; SetUpdate(true) lets the tween run
                // independently of Time.timeScale, so it also plays while the game is paused.
                DOTween.To(() => snkPostProcess.weight, x => snkPostProcess.weight = x, 1, 0.3f).SetUpdate(true);
            }
        }

        /// <summary>
        /// Location changes are tracked from trigger contacts only while a cutscene moves the
        /// camera. The first activated bounding box in list order that contains the camera position
        /// wins; if none contains it, the location stays as it was.
        /// </summary>
        public void OnTriggerEnter(Collider col)
        {
            if (!CutsceneManager.IsPlayingCutscene())
            {
                return;
            }

            foreach (var locationBoundingBox in LocationBoundingBox.GetList())
            {
                if (locationBoundingBox != null && locationBoundingBox.IsPointInsideActivatedBox(this.transform.position))
                {
                    SetupFromLocation(locationBoundingBox.location);
                    RealWorldStage.UpdateExtLoc();
                    break;
                }
            }
        }
        /// <summary>
        /// Does the same test as on enter, using the camera's current position, so leaving one box
        /// while inside an overlapping one selects that other box.
        /// </summary>
        public void OnTriggerExit(Collider col)
        {
            if (!CutsceneManager.IsPlayingCutscene())
            {
                return;
            }
            foreach (var locationBoundingBox in LocationBoundingBox.GetList())
            {
                if (locationBoundingBox != null && locationBoundingBox.IsPointInsideActivatedBox(this.transform.position))
                {
                    SetupFromLocation(locationBoundingBox.location);
                    RealWorldStage.UpdateExtLoc();
                    break;
                }
            }
        }

        /// <summary>
        /// FPS camera preset of a seat at a console: the laptop and Carthage chairs have their own,
        /// every other seat the default (helper real, from ChairUsageProfile).
        /// </summary>
        public void SetFpsCamPresetByPupitre(PupitreType _pupitreType)
        {
            switch (_pupitreType)
            {
                case PupitreType.LP:
                    fpsCamPresetType = FpsCamPresetType.fpsChairLaptop;
                    break;
                case PupitreType.CA:
                    fpsCamPresetType = FpsCamPresetType.fpsChairCarthage;
                    break;
                // Every other console type, NONE included, gets the default preset.
                default:
                    fpsCamPresetType = FpsCamPresetType.fpsDefault;
                    break;
            }
        }

        /// <summary>
        /// Outside play mode this returns none without touching instance, so it is usable in the
        /// editor when no instance exists.
        /// </summary>
        public static LocationProperty GetLatestVIEW_Location()
        {
            if (!Application.isPlaying)
            {
                return LocationProperty.none;
            }
            return instance.latestCamLocation;
        }

        /// <summary>
        /// True for the factory, the lab and Jeremie's room, and also for whatever location the
        /// laptop currently sits in. The laptop test is skipped when the laptop or its position is
        /// missing.
        /// </summary>
        public static bool HasLocation_WithPupitreProximity()
        {
            return instance.latestCamLocation == LocationProperty.factory
                || instance.latestCamLocation == LocationProperty.lab
                || instance.latestCamLocation == LocationProperty.JEREMIE_ROOM
                || (LaptopDynamic.instance != null && LaptopDynamic.instance.currentPos != null && instance.latestCamLocation == LaptopDynamic.instance.currentPos.loc);
        }

        /// <summary>
        /// Applies a location's camera setup and notifies the systems that depend on it. Steps run
        /// in order: other ClearShots are demoted, the lens and mode are set, the old location's
        /// manager gets OnCameraBrainExit before latestCamLocation changes and the new one gets
        /// OnCameraBrainEnter after, then ambiance, consoles and render cameras are updated. The
        /// winning ClearShot is raised to 99 last, and only if a manager for the location exists.
        /// </summary>
        public void SetupFromLocation(LocationProperty _locProperty = LocationProperty.none)
        {
            if (latestCamLocation == _locProperty)
            {
                return; // dont do if already same loc
            }

            DebugLogList.LogCameraBrain("setup from loc : " + _locProperty.ToString());

            LocManager correspondingManager = LocManager.GetInLoadedList(_locProperty, false);
            // Each loaded location other than the target gets priority 1, so only the target's
            // ClearShot (raised to 99 at the end) competes with the FPS camera at 101.
            foreach (var manager in LocManager.loadedList)
            {
                if (correspondingManager != manager)
                {
                    if (manager.clearShot != null)
                    {
                        manager.clearShot.m_Priority = 1;
                    }
                }
            }

            if (_locProperty == LocationProperty.none)
            {
                // With no location, defaults are used: the default culling mask, a 1500-unit far
                // plane, the FPS view and the skybox.
                Setcam_CullingMask(LayerMaskParameterList.instance.defaultCullingMask);
                Setcam_ClippingDistance(1500);
                SetCameraType(RealCameraType.fps);
                cam.clearFlags = CameraClearFlags.Skybox;
            }
            else
            {
                LocManager correspondingManagerBis = LocManager.GetInLoadedList(_locProperty, false);
                Setcam_CullingMask(LayerMaskParameterList.GetFromMixedMask(correspondingManagerBis.locConfig.camCullingMask));
                Setcam_ClippingDistance(correspondingManagerBis.locConfig.camClippingDistance);

                // While seated at a console the camera mode is kept, so a location change does not
                // pull the player out of the screen view.
                if (realCameraType != RealCameraType.pupitre)
                {
                    if (disableCamTypeChange == false)
                    {
                        //Set fps cam but keep pupitre mode intact
                        //pupitre mode will be exited if player moves
                        SetCameraType(correspondingManagerBis.locConfig.camTypeBase);
                        if (correspondingManagerBis.locConfig.camTypeBase == RealCameraType.fps)
                        {
                            //Set fps look at
                            if (correspondingManagerBis.fpsLookAtTarget)
                            {
                                instance.fpsVCam.GetComponent<MouseLookFPS>().SetLookFace(correspondingManagerBis.fpsLookAtTarget);
                            }
                        }
                    }
                }

                // Skybox is restored on every location change because only the frontier switches
                // to a solid colour, and the clear mode would otherwise persist.
                cam.clearFlags = CameraClearFlags.Skybox;
                if (_locProperty == LocationProperty.frontier)
                {
                    cam.backgroundColor = ColorParameterList.instance.frontierSkyColor;
                    cam.clearFlags = CameraClearFlags.Color;
                }

            }

            // The lookup with true is used only as an existence check; the exit and enter calls
            // run only when a manager is found.
            if (LocManager.GetInLoadedList(latestCamLocation, true) != null)
            {
                LocManager.GetInLoadedList(latestCamLocation, false).OnCameraBrainExit();
            }

            latestCamLocation = _locProperty;

            if (LocManager.GetInLoadedList(latestCamLocation, true) != null)
            {
                LocManager.GetInLoadedList(latestCamLocation, false).OnCameraBrainEnter();
            }

            // Post-process and ambiance are set after latestCamLocation is updated, so they see
            // the new location.
            SetPPP(AmbianceManager.instance.GetPPP());
            AmbianceManager.instance.OnLocationSet(_locProperty);

            if (GameScene.Instance)
            {
                Pupitre.OnLocationSet(_locProperty);
                PupitreSideScreens.CheckVisibility(_locProperty == LocationProperty.lab, !(instance.realCameraType == RealCameraType.pupitre));

                #region OPTIM => Always active RT camera
                Camera3D_Manager.CheckRtCam_Visibility_ALL();
                // Evaluated with latestCamLocation already set to the new location. Near a console
                // the scene's always-active render-texture cameras are switched on; anywhere else
                // they are switched off.
                if (HasLocation_WithPupitreProximity())
                {
                    DebugLogList.LogCameraBrain(_locProperty.ToString() + " is loc - on active les RT cam des éléments du sc");
                    foreach (var item in GameScene.Instance.alwaysActiveCams)
                    {
                        item.enabled = true;
                    }
                }
                else
                {
                    DebugLogList.LogCameraBrain(_locProperty.ToString() + " is loc - on désactive les RT cam des éléments toujours actifs du sc");
                    foreach (var item in GameScene.Instance.alwaysActiveCams)
                    {
                        item.enabled = false;
                    }
                }
                #endregion
            }
            else
            {
                // Only reports when neither scene type exists; with a QuickScene alone the console
                // and render-camera steps are skipped.
                if (QuickScene.instance == null && GameScene.Instance == null)
                {
                    Debug.LogError("error : both QuickScene Instance et GameScene Instance are null");
                }
            }

            // Returns before the priority raise, so the previous ClearShot priorities stay as they
            // were set above.
            if (LocManager.HasManager(_locProperty) == false)
            {
                MSG.AffCriticalInfo("cannot find manager for " + _locProperty.ToString());
                return;
            }

            if (LocManager.GetInLoadedList(_locProperty, false).clearShot != null)
            {
                LocManager.GetInLoadedList(_locProperty, false).clearShot.m_Priority = 99;
            }
        }

        #region AUTO FUNCTIONS

        public static void SyncDebugMaterialsVisiblity()
        {
            if (instance && Application.isPlaying)
            {
                // Removes the Triggers layer from the camera's culling mask, so trigger volumes
                // are not drawn.
                CameraBrain.instance.cam.LayerCullingHide("Triggers");
            }
        }

        #endregion

        public void LateUpdate()
        {
            if (realCameraType == RealCameraType.fps)
            {
                // Grey editor ray whose length is the mouse interaction reach, showing what the
                // FPS view can interact with.
                Debug.DrawRay(cam.transform.position, cam.transform.forward * InteractiveElement.mouseMaxInteractionDistance, Color.grey);
            }

            // Checked every frame and reported again each frame while the Default layer stays out
            // of the culling mask.
            if (cam.LayerCullingIncludes("Default") == false)
            {
                MSG.AffCriticalInfo("missing Default culling mask 0 which should be used for all cameras, so that cinemachine clearshot and brain recognize them");
            }
        }

        /// <summary>
        /// Restarts a 0.01 s delayed reactivation of the audio listener; stopping the pending
        /// coroutine first collapses repeated calls into one. Nothing is started while the
        /// instance's GameObject is inactive, as Unity cannot start coroutines on an inactive
        /// object.
        /// </summary>
        public void CallForReactivateAudio()
        {
            if (ReactivateCC != null)
            {
                StopCoroutine(ReactivateCC);
            }
            if (instance && instance.gameObject.activeSelf && instance.gameObject.activeInHierarchy)
            {
                ReactivateCC = StartCoroutine(ReActivate(0.01f));
            }
        }

        public IEnumerator ReActivate(float _time)
        {
            yield return new WaitForSeconds(_time);
            DebugLogList.LogAudio("re-activateListener");
            audioListenerObject.ReActivate();
        }

        /// <summary>
        /// Called every 0.2 s from Awake's InvokeRepeating. The console volume is 0 closer than 0.3
        /// units, otherwise 5 − 4 × distance: at 0.3 that gives 3.8, at 0.5 it gives 3, and at 2 it
        /// gives −3. Popups, agenda waits and 2D cinematics force −80 instead.
        /// </summary>
        public void CheckSoundDistanceAndVolume()
        {
            if (RealPlayerParametersV2.instance == null || !RealWorldStage.instance)
            {
                return; //If there is an error, its because we are between scenes so we need to wait until the stuff has been reinitialised
            }

            //BANQUE SONORE
            if (PopupManager.IsTherePopupAnimating() || PopupManager.IsTherePopupActivated(false) || (AgendaDisplay.instance && AgendaDisplay.instance.IsWaitingTime()) || (CutsceneManager.IsPlayingCutscene() && CutsceneManager.cutscenePlayer.IsDirector_2DCinematic()))
            {
                BanqueSonore.SetPupitreVolume(-80);
                totalDistance = 9999; //So 0 Volume
                return;
            }
            Vector3 currentPos = Vector3.zero;
            // Distance is measured from the player when its object is active, otherwise from this
            // rig, for example while the player object is hidden.
            if (RealPlayerParametersV2.instance.gameObject.activeSelf)
            {
                currentPos = RealPlayerParametersV2.instance.gameObject.transform.position;
            }
            else
            {
                currentPos = this.gameObject.transform.position;
            }

            switch (Pupitre.GetClosestOs())
            {
                case OSTarget.PC_J:
                    totalDistance = Vector3.Distance(currentPos, RealWorldStage.instance.posPupitrePC_fpsController.transform.position);
                    break;
                case OSTarget.SC:
                    totalDistance = Vector3.Distance(currentPos, RealWorldStage.instance.posPupitreSC_fpsController.transform.position);
                    break;
                case OSTarget.CA:
                    totalDistance = Vector3.Distance(currentPos, RealWorldStage.instance.posPupitreCa_fpsController.transform.position);
                    break;
                // Any other result, LP or otherwise, is measured to the laptop position.
                default: //Will be LP
                    totalDistance = Vector3.Distance(currentPos, RealWorldStage.instance.posPupitreLP_fpsController.transform.position);
                    break;
            }


            if (totalDistance < 0.3f)
            {
                BanqueSonore.SetPupitreVolume(0);
            }
            else
            {
                BanqueSonore.SetPupitreVolume(5 - totalDistance * 4);
            }
        }

        /// <summary>
        /// Keeps the first instance; in play mode later ones destroy their GameObject and return
        /// before the repeating sound check is scheduled, so only one timer runs. Outside play mode
        /// the new component replaces instance.
        /// </summary>
        public void Awake()
        {

            DebugLogList.LogCameraBrain("Try Awake CameraBrain of scene (" + gameObject.scene.name + ") and set as Instance");

            if (Application.isPlaying && instance != null)
            {
                Destroy(this.gameObject);//ensure there is only one
                return;
            }
            DebugLogList.LogCameraBrain("CameraBrain of scene (" + gameObject.scene.name + ") is now set as Instance");

            instance = this;
            blurPostProcess.SetActive(false);
            snkPostProcess.gameObject.SetActive(false);

            // Interactive elements use this camera as their reference from now on.
            InteractiveElement.cam = instance.cam.gameObject;

            if (Application.isPlaying)
            {
                if (cineBrain.m_UpdateMethod == CinemachineBrain.UpdateMethod.FixedUpdate)
                {
                    cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.FixedUpdate;
                }
            }

            // First sound check after 0.5 s, then one every 0.2 s for as long as the component
            // lives.
            InvokeRepeating("CheckSoundDistanceAndVolume", 0.5f, 0.2f);
        }

        /// <summary>
        /// Turns mouse look on only when the readme is hidden, no real-world overlay, radial menu,
        /// team-assembly or alert display is open, and the view is FPS; in every other case it
        /// turns mouse look off. A missing RealWorldCanvas instance skips only the overlay and
        /// radial-menu checks.
        /// </summary>
        public static void AutoCheckMouseLook()
        {
            if (instance == null || instance.fpsVCam == null)
            {
                return;
            }
            if (ReadmeOverlay.Instance == null || !ReadmeOverlay.IsVisible())
            {
                if (RealWorldCanvas.instance == null || (!RealWorldCanvas.IsAnyOverlayVisible() && !RadialMenuV2.IsDisplayed()))
                {
                    if (!RealWorldCanvas.IsAssembleTeamOrAlertVisible() && instance.realCameraType == RealCameraType.fps)
                    {
                        instance.fpsVCam.GetComponent<MouseLookFPS>().enabled = true;
                        return;
                    }
                }
            }
            instance.fpsVCam.GetComponent<MouseLookFPS>().enabled = false;
        }
        /// <summary>
        /// Unlike AutoCheckMouseLook, this never disables mouse look. It also refuses while the
        /// gain overlay is shown, but does not check the team-assembly or alert display.
        /// </summary>
        public static void EnableMouseLook()
        {
            if (instance == null || instance.fpsVCam == null)
            {
                return;
            }
            if (ReadmeOverlay.Instance != null && ReadmeOverlay.IsVisible()) { return; }

            if (RealWorldCanvas.instance != null && (RealWorldCanvas.IsAnyOverlayVisible() || RadialMenuV2.IsDisplayed() || RealWorldCanvas.IsGainOverlayVisible())) { return; }
            if (instance.realCameraType != RealCameraType.fps) { return; }

            if (instance.fpsVCam.GetComponent<MouseLookFPS>().enabled == false)
            {
                instance.fpsVCam.GetComponent<MouseLookFPS>().enabled = true; DebugLogList.LogCameraBrain("MouseLook set to TRUE");
            }
        }

        public static void DisableMouseLook()
        {
            if (instance == null || instance.fpsVCam == null)
            {
                return;
            }
            if (instance.fpsVCam.GetComponent<MouseLookFPS>())
            {
                instance.fpsVCam.GetComponent<MouseLookFPS>().enabled = false;
            }
        }

        /// <summary>
        /// Switches off both the camera component and the whole GameObject; deactivating the object
        /// also stops coroutines running on it, such as ReActivate.
        /// </summary>
        public void EnableCam(bool onOff)
        {
            DebugLogList.LogCameraBrain("SETACTIVE => " + onOff.ToString());
            cam.enabled = onOff;
            gameObject.SetActive(onOff);
        }

        /// <summary>
        /// Keeps the audio listener where the player hears from. During a knock-out sequence it is
        /// always on the camera. In console view, entered with the rig switched off by
        /// EnableCam(false), it is detached and placed 2.5 units above the player with the player's
        /// rotation; otherwise it follows the camera.
        /// </summary>
        public void AudioCheckPos()
        {

            if (KnockOutSequence.IsPlaying())
            {
                audioListenerObject.transform.SetParent(cam.transform);
                audioListenerObject.transform.localPosition = Vector3.zero;
                audioListenerObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            }
            else
            {
                if (realCameraType == RealCameraType.pupitre)
                {
                    //Reparent but with a height offset
                    audioListenerObject.transform.SetParent(null);
                    audioListenerObject.transform.position = RealPlayerParametersV2.instance.transform.position + (Vector3.up * 2.5f);
                    audioListenerObject.transform.rotation = RealPlayerParametersV2.instance.transform.rotation;
                    audioListenerObject.transform.rotation *= Quaternion.Euler(0f, 0f, 0f);
                }
                else
                {
                    audioListenerObject.transform.SetParent(cam.transform);
                    audioListenerObject.transform.localPosition = Vector3.zero;
                    audioListenerObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                }
            }
        }
        /// <summary>
        /// Takes a virtual camera out of the blend by zero priority and a disabled component, while
        /// leaving its GameObject active. Null input is ignored.
        /// </summary>
        public static void ClearFpsVcam(CinemachineVirtualCamera _fpsCam)
        {
            if (_fpsCam == null)
            {
                return;
            }
            _fpsCam.m_Priority = 0;
            _fpsCam.enabled = false;
            _fpsCam.gameObject.SetActive(true);
        }

        #region pp functions
        /// <summary>
        /// The profile is assigned even when null; only the log is skipped for null or outside play
        /// mode.
        /// </summary>
        public void SetPPP(VolumeProfile _ppp)
        {
            if (_ppp != null && Application.isPlaying)
            {
                DebugLogList.LogCameraBrain("SetPostProcess " + _ppp.name);
            }
            realPostProcess.profile = _ppp;
        }
        public void DisplayPP_Blur(bool onOff)
        {
            blurPostProcess.SetActive(onOff);
        }
        public void DisplayPP_MirrorWorld(bool onOff)
        {
            mirrorWorldPostProcess.SetActive(onOff);
        }
        #endregion

        #region CullingMask functions

        public void Setcam_CullingMask(LayerMask a)
        {
            if (cam)
            {
                DebugLogList.LogCameraBrain("SetCameraBrain" + a.ToString());
                cam.cullingMask = a;
            }
        }
        /// <summary>
        /// The value is also written to the FPS virtual camera's lens, because Cinemachine applies
        /// the live virtual camera's lens to the Unity camera and would otherwise replace the far
        /// plane.
        /// </summary>
        public void Setcam_ClippingDistance(int a)
        {
            DebugLogList.LogCameraBrain("Setcam_ClippingDistance " + a);
            cam.farClipPlane = a;
            if (fpsVCam)
            {
                fpsVCam.m_Lens.FarClipPlane = a;
            }
        }

        #endregion

        /// <summary>
        /// realPupitreType is overwritten on every call, to NONE for FPS and third-person views.
        /// The error returns skip the shared refresh at the end; when the mode is unchanged for FPS
        /// or third-person, only that refresh runs.
        /// </summary>
        public void SetCameraType(RealCameraType _cameraType, PupitreType _pupitreType = PupitreType.NONE)
        {
            DebugLogList.LogCameraBrain("SetCameraType " + _cameraType.ToString() + " of scene (" + gameObject.scene.name + ") | pupitreType= " + _pupitreType.ToString());
            realPupitreType = _pupitreType;

            switch (_cameraType)
            {
                case RealCameraType.fps:
                    if (realCameraType != RealCameraType.fps)
                    {
                        if (fpsVCam == null)
                        {
                            MSG.AffCriticalInfo("fpsVCam not found");
                            return;
                        }
                        realCameraType = RealCameraType.fps;
                        RealPlayerParametersV2.instance.OnFpsCamConfirmed();
                        // 101 is above the 99 of a location ClearShot, so the brain blends to the
                        // FPS camera.
                        fpsVCam.m_Priority = 101;
                        fpsVCam.gameObject.SetActive(true);
                        fpsVCam.enabled = true;
                        DebugLogList.LogCameraBrain("fpsVCam_ClippingDistance " + cam.farClipPlane.ToString());
                        // Copies the far plane already set on the Unity camera, so the new live
                        // camera does not apply a different one.
                        fpsVCam.m_Lens.FarClipPlane = cam.farClipPlane;
                        EnableMouseLook();
                    }
                    break;

                case RealCameraType.tps:
                    if (realCameraType != RealCameraType.tps)
                    {
                        realCameraType = RealCameraType.tps;
                        // Removing the FPS camera from the blend leaves the location ClearShot as
                        // the highest priority.
                        ClearFpsVcam(fpsVCam);
                        if (RealPlayerParametersV2.instance)
                        {
                            RealPlayerParametersV2.instance.OnTpsCamConfirmed(true);
                        }
                    }
                    break;

                // Not guarded by a mode check, so moving from one console to another reapplies the
                // view with the new type.
                case RealCameraType.pupitre:
                    if (_pupitreType == PupitreType.NONE)
                    {
                        MSG.AffCriticalInfo("CameraType set as screen but pupitreType set to none");
                        return;
                    }
                    realCameraType = RealCameraType.pupitre;
                    DisableMouseLook();
                    if (RealPlayerParametersV2.instance)
                    {
                        RealPlayerParametersV2.instance.OnScreenCam(_pupitreType);
                    }
                    break;
            }

            // Side screens are shown only in the lab and only outside console view.
            PupitreSideScreens.CheckVisibility(latestCamLocation == LocationProperty.lab, !(realCameraType == RealCameraType.pupitre));
            Fenetre.OnCameraTypeChange();

            if (RealWorldCanvas.instance == null)
            {
                MSG.AffCriticalInfo("RealWorldCanvas.instance is null");
            }
            RealWorldCanvas.instance.OnCameraTypeChange(realCameraType, _pupitreType);

            DebugLogList.LogCameraBrain("SetCameraType Completed = " + realCameraType.ToString());
            CursorManager.Check();
        }

        #region TO SORT
        /// <summary>
        /// One-time setup that must follow the player's creation, since it takes the FPS virtual
        /// camera from RealPlayerParametersV2. A second call only reports. The starting view is
        /// chosen in this order: third-person if the extracted camera has priority 0 or is
        /// inactive, then a QuickScene's default, then the player's last controller type, with
        /// third-person as the fallback.
        /// </summary>
        public void Initialisation()
        {
            if (isInit)
            {
                MSG.AffCriticalInfo("CameraBrain Init called twice");
            }
            else
            {
                DebugLogList.LogCameraBrain("Start CameraBrain of scene (" + gameObject.scene.name + ")");

                fpsVCam = RealPlayerParametersV2.instance.ExtractFpsCam();

                if (fpsVCam == null)
                {
                    MSG.AffCriticalInfo("fpsVCam couldn't be extracted from RealPlayer instance");
                    return;
                }

                fpsVcam_perlin = fpsVCam.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>();
                fpsVCam.tag = "Untagged";
                // Moves the camera and its children to layer 0, the Default layer that LateUpdate
                // requires in the culling mask.
                fpsVCam.gameObject.SetLayer(0, true);
                fpsVCam.transform.SetParent(RealPlayerParametersV2.instance.transform.parent);

                if (fpsVCam.m_Priority == 0 || !fpsVCam.gameObject.activeSelf)
                {
                    SetCameraType(RealCameraType.tps, PupitreType.NONE);
                }
                else if (QuickScene.instance != null)
                {
                    SetCameraType(QuickScene.instance.defaultCamType);
                }
                else if (RealPlayerParametersV2.instance.latestKnownControllerType == ControllerType.fps)
                {
                    SetCameraType(RealCameraType.fps, PupitreType.NONE);

                }
                else if (RealPlayerParametersV2.instance.latestKnownControllerType == ControllerType.tps)
                {
                    SetCameraType(RealCameraType.tps, PupitreType.NONE);

                }
                else
                {
                    SetCameraType(RealCameraType.tps, PupitreType.NONE);
                }

                isInit = true;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing without a current chair. With one, it selects the FPS view, switches the
        /// brain to LateUpdate and turns the view toward the chair's look target.
        /// </summary>
        public void SyncChair()
        {
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                SetCameraType(RealCameraType.fps);
                DebugLogList.LogCameraBrain("sync fps view to face screen OF CHAIR " + RealPlayerParametersV2.instance.currentChair.name);
                cineBrain.m_UpdateMethod = CinemachineBrain.UpdateMethod.LateUpdate;
                instance.fpsVCam.GetComponent<MouseLookFPS>().SetLookFace(RealPlayerParametersV2.instance.currentChair.lookAtTarget);
            }
        }
        /// <summary>
        /// Enters a console screen for any of the six supported types, or leaves it with NONE.
        /// Entering mutes the console loop, routes the event canvas to the console's render camera,
        /// switches the rig off and stops footsteps before setting the pupitre view. AudioCheckPos
        /// runs after SetCameraType because it reads realCameraType.
        /// </summary>
        public void SwitchPupitreCam(PupitreType _pupitreType, bool updatePupitreAudioLoop = true)
        {
            DebugLogList.LogCameraBrain("SwitchPupitreCam of pupitreType '" + _pupitreType + "'");
            Pupitre.UseCanvas(_pupitreType);
            if (_pupitreType == PupitreType.supercalculateur)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.laptop)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.pcJeremie)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.factory)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.carthage)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.icc)
            {
                BanqueSonore.SetPupitreVolume(0);
                eventStage = Pupitre.GetByPupitreType(_pupitreType).canvas;
                eventStage.worldCamera = Pupitre.GetByPupitreType(_pupitreType).rtCam;
                // Changer canvas pour monter en qualité
                EnableCam(false);
                RealPlayerParametersV2.instance.fpsController.footstepsEnabled = false;

                SetCameraType(RealCameraType.pupitre, _pupitreType);
                RealWorldCanvas.instance.Enable(false);
                AudioCheckPos();
            }
            else if (_pupitreType == PupitreType.NONE) //Quit Screen
            {
                EnableCam(true);
                if (eventStage == null)
                {
                    eventStage = Pupitre.GetByPupitreType(PupitreType.supercalculateur).canvas;
                }
                eventStage.worldCamera = cam;
                // Clears the UI selection so no console element stays focused after leaving.
                EventSystem.current.SetSelectedGameObject(null);
                RealWorldCanvas.instance.Enable(true);

                SyncChair();

                // Gives the player's cached location ClearShot the winning priority again.
                LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationCached(), false).clearShot.m_Priority = 99;

                AudioCheckPos();
            }
            else
            {
                MSG.AffCriticalInfo("pupitre type not yet supported");
            }

            // Callers can pass false to leave the console audio loop as it is.
            if (updatePupitreAudioLoop)
            {
                LabLocManager.instance.holoManager.pupitreAudioLoop.Update_LoopSound();
            }

            DebugLogList.LogCameraBrain("SwitchPupitreCam to type '" + _pupitreType + "' completed");

            CursorManager.Check();
        }
    }

}
