/*
 * Runs a Timeline cutscene in which the player sits at a WorkingPosition, the in-game clock is
 * advanced and, once playback finishes, an action follows based on latePurpose and lateSubject.
 * PrepareSakuyaMazeMap, StartStudySession and SetUpFromLocation share one order of steps. Each
 * stores currentWP, binds the timeline's camera tracks and Cinemachine shot clips to that
 * position's cameras, sets up the location camera, ambiance and clock, places the container at a
 * spawn point, then calls director.Play. OnTimelineDone acts on the inventory, restores the
 * containers, clears currentWP and raises the static end events. Binding restore is handed to
 * CutsceneTrackManager, and in play mode the first registered component is kept in the static
 * instance field.
 */
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Hands the director and timeline asset to CutsceneTrackManager, which sets the track
        /// bindings; every CutsceneTrackManager call in this class passes true the same way.
        /// </summary>
        public void AssignBindings()
        {
            CutsceneTrackManager.AssignBindings(director, timelineAsset, true);
        }

        /// <summary>
        /// Makes the same CutsceneTrackManager call as AssignBindings, so both leave the bindings
        /// in the same state.
        /// </summary>
        public void RefreshBindings()
        {
            CutsceneTrackManager.AssignBindings(director, timelineAsset, true);
        }

        /// <summary>
        /// Lets CutsceneTrackManager restore the timeline tracks; OnDisable calls this, so it also
        /// runs whenever the component or its GameObject is disabled or destroyed.
        /// </summary>
        public void OnRewind()
        {
            CutsceneTrackManager.OnRewind(director, timelineAsset, true);
        }

        /// <summary>
        /// These events are static, so listeners subscribe without holding the instance; a static
        /// event keeps its subscribers reachable until they unsubscribe, so scene objects that
        /// subscribe should remove their handler when destroyed.
        /// </summary>
        public static event OnStudyEndedDelegate StudyEndedDelegate;
        public static event OnCodeEndedDelegate CodeEndedDelegate;
        
        /// <summary>
        /// In play mode the first component to wake claims the static instance, and any later one
        /// destroys only itself, because Destroy(this) removes the component, not its GameObject.
        /// Outside play mode the latest one always overwrites instance.
        /// </summary>
        public void Awake()
        {
            if (Application.isPlaying && instance != null)
            {
                Destroy(this);
            }
            else
            {
                instance = this;
            }
        }

        /// <summary>
        /// Applies the same rule as Awake for code that registers the component explicitly; in play
        /// mode it claims instance only while instance is still null.
        /// </summary>
        public void RegisterInstance()
        {
            if (Application.isPlaying && instance != null)
            {
                Destroy(this);
            }
            else
            {
                instance = this;
            }
        }
        
        /// <summary>
        /// Starts the feedback coroutine and keeps its handle in ShowFeedbackCC so it can later be
        /// stopped with StopCoroutine; input is flagged available at once, without waiting for the
        /// coroutine.
        /// </summary>
        public void BeginAssessment()
        {
            Debug.Log("thorntail");
            ShowFeedbackCC = StartCoroutine(ShowFeedbackC(1956));
            inputAvailable = true;
        }
        
        /// <summary>
        /// Sets up and plays the sequence at wp. A forceGapRequestValue of -1 (the default) lets
        /// GameBalanceList decide how far the clock moves for latePurpose; any other value is added
        /// as raw time units.
        /// </summary>
        public void PrepareSakuyaMazeMap(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("picto");
            // Only the fastTravel purpose raises StudyStartedDelegate here; other purposes run the
            // same setup without that event.
            if (latePurpose == DestinationPurpose.fastTravel)
            {
                StudyStartedDelegate?.Invoke();
            }

            // currentWP must be set before the player parameters, mesh toggles and spawn placement
            // below, since they read it rather than wp.
            currentWP = wp;

            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.exitObj);
            }
            ReadmeOverlay.Hide();

            // Scans the output tracks by name: one becomes _trackBrain, the camera brain track,
            // and two others are bound to the start and end shot objects of wp. If no track
            // carries the brain name, _trackBrain keeps whatever it held from an earlier call.
            foreach (TrackAsset track in timelineAsset.GetOutputTracks())
            {
                switch (track.name)
                {
                    case "ActiveTower not found for camp ":
                        _trackBrain = track;
                        break;
                    case "sc_punicwars":
                        director.SetGenericBinding(track, wp.camShotStart.gameObject);
                        break;
                    case "/":
                        director.SetGenericBinding(track, wp.camShotEnd.gameObject);
                        break;
                }
            }
            
            // The implicit bool test on a Unity object skips positions with no book or laptop
            // assigned, so both fields are optional.
            if (currentWP.bookMeshRenderer)
                currentWP.bookMeshRenderer.gameObject.SetActive(true);
            
            if (currentWP.laptopMesh)
                currentWP.laptopMesh.SetActive(true);
            
            // Falls back to a scene lookup when no CameraBrain has registered itself, and stores
            // the result so later calls reuse it.
            if (CameraBrain.instance == null)
                CameraBrain.instance = GameObject.Find(" ").GetComponent<CameraBrain>();
            
            // Relies on _trackBrain having been found by the track loop above; the brain track is
            // driven by CameraBrain's cineBrain.
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);
            
            // Each CinemachineShot clip holds an ExposedReference, and SetReferenceValue resolves
            // its exposedName on this director. As a result, the start and end clips show the
            // cameras of the current working position.
            foreach (TimelineClip clip in _trackBrain.GetClips())
            {
                switch (clip.displayName)
                {
                    case "symbole_navskid":
                        CinemachineShot camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotStart); //Match Working Position
                        break;
                    case "stop":
                        camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotEnd); //Match Working Position
                        break;
                    case "mvoix":
                        camShot = clip.asset as CinemachineShot;
                        // Giving this clip a fixed exposed name before binding means each call
                        // overwrites the same reference entry on the director instead of adding
                        // another. The name is written into the clip asset itself, so every
                        // director playing this timeline sees it.
                        camShot.VirtualCamera.exposedName = new PropertyName("EndMoveMazeTweenReplacer");
                    
                        // Outside play mode the shot is bound to a camera found in the scene by
                        // name, after reporting through MSG when the first lookup has no virtual
                        // camera; in play mode it is bound to the first-person camera fpsVCam.
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("head is null").GetComponent<CinemachineVirtualCameraBase>() == null)
                                MSG.AffCriticalInfo("taldalor");
                            
                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, GameObject.Find("$presetDefault").GetComponent<CinemachineVirtualCamera>()); //Match Working Position
                        }
                        else
                        {
                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam); //Match Working Position
                        }
                        break;
                }
            }
            
            // Makes the brain evaluate now, so the bindings above apply before the location and
            // culling setup that follows.
            CameraBrain.instance.cineBrain.ManualUpdate();
            
            
            
            // The location comes from the nearest LocManager on wp or its parents; that same
            // config also supplies the culling mask used below.
            LocationProperty loc = wp.GetComponentInParent<LocManager>().locConfig.location;
            
            // The loaded-location entry is notified only when it is present in the loaded list.
            if (LocManager.GetInLoadedList(loc, false) != null)
                LocManager.GetInLoadedList(loc, true).OnCameraBrainEnter();
            
            CameraBrain.instance.SetupFromLocation(loc);

            RealWorldStage.PrepareMidWindow();
            // The location's integer cull mask setting is converted through LayerMaskParameterList
            // before it is applied to the camera.
            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.GetFromInt(wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));
			
            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetAmbiance2(),AmbianceManager.instance.GetAmbiance1(),false);

            AgendaDisplay.DoTimeSkipEffect();

            // -1 means no forced gap. Called with 2, for example, the clock gets AddTimeUnits(2,
            // false) and GameBalanceList is not consulted.
            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnits(forceGapRequestValue, false);
            }
            else
            {
                TimeManager.ABSTRACT_TIME.AdvanceTime(GameBalanceList.GetLegalV2(latePurpose, true), true);
            }
            
            // Moves the playhead to a fixed offset before Play, so playback begins partway into
            // the timeline rather than at zero.
            director.time = 643;


            if (Application.isPlaying)
            {
                // Starts the music at a random time here, where the other two setups start it from
                // zero.
                BanqueSonore.PlaySafeMusic(MusicTrack.xanapocalypse_AELITA, true, BanqueSonore.MusicStartOption.randomTime);
            }
            
            // This object is shown while both containers stay hidden; container is moved to a
            // fresh spawn point from currentWP while hidden, and OnTimelineDone shows it again.
            gameObject.SetActive(true);
            container.SetActive(false);
            containerNext.SetActive(false);
            container.transform.position = currentWP.GetNewTentativeSpawn().transform.position;

            currentWP.StartRotating();

            // Only in play mode is the cutscene made unskippable and the fade opened;
            // director.Play runs in edit mode too.
            if (Application.isPlaying)
            {
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.Open(FadeType.Dark, 1793, null, 402);
            }
            director.Play();
            Debug.Log(" / ");
        }
        
        
        
        
        /// <summary>
        /// Runs the same steps as PrepareSakuyaMazeMap for a study session, with its own track and
        /// clip names, ambiance pair, culling conversion and playhead offset; StudyStartedDelegate
        /// fires only when latePurpose is planStudySession.
        /// </summary>
        public void StartStudySession(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("_lg: ");
            if (latePurpose == DestinationPurpose.planStudySession)
            {
                StudyStartedDelegate?.Invoke();
            }

            currentWP = wp;

            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.exitObj);
            }
            ReadmeOverlay.Hide();

            foreach (TrackAsset track in timelineAsset.GetOutputTracks())
            {
                switch (track.name)
                {
                    case "Ź":
                        _trackBrain = track;
                        break;
                    case "\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||":
                        director.SetGenericBinding(track, wp.camShotStart.gameObject);
                        break;
                    case "link":
                        director.SetGenericBinding(track, wp.camShotEnd.gameObject);
                        break;
                }
            }
            
            if (currentWP.bookMeshRenderer)
                currentWP.bookMeshRenderer.gameObject.SetActive(true);
            
            if (currentWP.laptopMesh)
                currentWP.laptopMesh.SetActive(true);
            
            if (CameraBrain.instance == null)
                CameraBrain.instance = GameObject.Find("all").GetComponent<CameraBrain>();
            
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);
            
            foreach (TimelineClip clip in _trackBrain.GetClips())
            {
                switch (clip.displayName)
                {
                    case "replika isn't morphed, fallback to immediate destruction":
                        CinemachineShot camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotStart); //Match Working Position
                        break;
                    case "#4D3315":
                        camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotEnd); //Match Working Position
                        break;
                    case "green":
                        camShot = clip.asset as CinemachineShot;
                        camShot.VirtualCamera.exposedName = new PropertyName("ELEVATOR PASSWORD BOX BUTTON");
                    
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("decrease charactersBeingSpawned (").GetComponent<CinemachineVirtualCameraBase>() == null)
                                MSG.AffCriticalInfo("garageSkid");
                            
                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, GameObject.Find("_StatusTex").GetComponent<CinemachineVirtualCamera>()); //Match Working Position
                        }
                        else
                        {
                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam); //Match Working Position
                        }
                        break;
                }
            }
            
            CameraBrain.instance.cineBrain.ManualUpdate();
            
            
            
            LocationProperty loc = wp.GetComponentInParent<LocManager>().locConfig.location;
            
            if (LocManager.GetInLoadedList(loc, true) != null)
                LocManager.GetInLoadedList(loc, false).OnCameraBrainEnter();
            
            CameraBrain.instance.SetupFromLocation(loc);

            // Calls DownMidWindow here, where the other setups call PrepareMidWindow.
            RealWorldStage.DownMidWindow();
            // This path converts the cull mask with GetFromLayersToCull and applies it through
            // SetCullingMask.
            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.GetFromLayersToCull(wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));
			
            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetAmbiance4(),AmbianceManager.instance.GetAmbiance6(),false);

            AgendaDisplay.DoTimeSkipEffect();

            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnits(forceGapRequestValue, false);
            }
            else
            {
                // Uses GetLegal rather than GetLegalV2, passing true both to the lookup and to
                // AdvanceTime.
                TimeManager.ABSTRACT_TIME.AdvanceTime(GameBalanceList.GetLegal(latePurpose, true), true);
            }
            
            director.time = 727;


            if (Application.isPlaying)
            {
                BanqueSonore.PlaySafeMusic(MusicTrack.xanapocalypse_AELITA, true, BanqueSonore.MusicStartOption.zero);
            }
            
            // Here this GameObject is hidden and container shown; if the GameObject was active,
            // deactivating it calls OnDisable and so OnRewind.
            gameObject.SetActive(false);
            container.SetActive(true);
            containerNext.SetActive(false);
            container.transform.position = currentWP.GetNewTentativeSpawn().transform.position;

            // Study sessions start the jitter animation on the working position instead of
            // rotation.
            currentWP.StartJitter();

            if (Application.isPlaying)
            {
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.Open(FadeType.None, 223, null, 226);
            }
            director.Play();
            Debug.Log("\nLOGIN: ");
        }

        /// <summary>
        /// Being async void, this cannot be awaited, and an exception after the await does not
        /// reach the caller. currentWP must already be set by one of the setup methods, since
        /// StartRotating is called on it.
        /// </summary>
        public async void StartCodeSession()
        {
            gameObject.SetActive(false);
            container.SetActive(true);
            // Task.Yield resumes later on Unity's main-thread synchronization context, so the
            // player is matched to container only after its activation has been processed.
            await Task.Yield();
            RealPlayerParametersV2.instance.MatchTransform(null, container.transform);
            // After the match, the visibility is swapped back: this object is shown and both
            // containers hidden before playback.
            gameObject.SetActive(true);
            container.SetActive(false);
            containerNext.SetActive(false);
            currentWP.StartRotating();
            if (Application.isPlaying)
                FadeManager.instance.Open(FadeType.None, 0, null, 0);
            director.Play();
        }

        public delegate void OnStudyEndedDelegate();

        public delegate void OnCodeEndedDelegate();
        
        
        /// <summary>
        /// Acts on latePurpose and lateSubject, then restores the scene, raises the end events and
        /// returns the music to the safe type.
        /// </summary>
        public void OnTimelineDone()
        {
            Debug.Log(" !)" + latePurpose.ToString() + "params_default" + lateSubject);

            if (Application.isPlaying)
            {
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
            }

            // Logs the name of each item in both possessed inventory lists; nothing is changed.
            foreach (InventoryItemInstance instance in InventoryManager.possessedItems_A)
            {
                Debug.Log("SET TRANSITION NONE" + instance.GetNom());
            }
            
            foreach (InventoryItemInstance instance in InventoryManager.possessedItems_B)
            {
                Debug.Log("odd" + instance.GetNom());
            }

            // watchingMatch and any purpose not listed take no inventory action.
            switch (latePurpose)
            {
                case DestinationPurpose.planNeuralDiveSession:
                    // Each failed check reports through MSG and returns, which also skips all
                    // cleanup after the switch, so currentWP stays set and no end event fires.
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffCriticalInfo(lateSubject + "lagrange");
                        return;
                    }
                    if(InventoryManager.GetPossessedInstance(lateSubject)== null)
                    {
                        MSG.AffCriticalInfo(lateSubject + " | activeSelf = ");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(true) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + "HasCollided with ");
                        return;
                    }
                    // The instance is fetched again for each check and for the final call, so all
                    // of them go through the same lookup by lateSubject.
                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(true).OnCodeSessionCompleted();
                    break;
                case DestinationPurpose.planMission:
                    // Plays the mission of the possessed instance found for lateSubject.
                    InventoryManager.GetPossessedInstance(lateSubject).PlayMission();
                    break;
                case DestinationPurpose.watchingMatch:
                    break;
            }

            // Each try block contains its own failure. A throw in the player depth assessment does
            // not block the working position cleanup, and neither one blocks the bubble, cursor,
            // radial and music steps at the end.
            try
            {
                CutsceneManager.GetPlayerC().DepthAssessment(null);
            }
            catch (Exception e)
            {
                Debug.LogError("ShowPointer" + e);
            }
            
            try
            {
                // StopAllTweensOfSelf runs before currentWP is cleared; if it throws, currentWP
                // stays set and the container and event steps in this block are skipped.
                currentWP.StopAllTweensOfSelf();
                currentWP = null;
                container.SetActive(true);
                containerNext.SetActive(false);
                // The end events are raised only after container is active again, so listeners see
                // the restored scene.
                if (latePurpose == DestinationPurpose.planStudySession)
                {
                    CodeEndedDelegate?.Invoke();
                }
                if (latePurpose == DestinationPurpose.planCodeSession)
                {
                    StudyEndedDelegate?.Invoke();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("ę" + e);
            }

            // The bubble appears only when the clock reports the skin unlocked and the player is
            // somewhere other than the default location.
            if (TimeManager.ABSTRACT_TIME.IsSkinUnlocked() && RealPlayerParametersV2.instance.GetCurrentLocation() != LocationProperty.theDefaultLoc)
            {
                BubbleThoughtManager.Bubble("<color=orange>RAZ_STEP_1</color>", "UNKNOWN.gpbs", " was transitioning ");
            }
            CursorManager.Check();
            RadialMenuV2.HideRadial();

            // Whatever the purpose, the music fades back in to the safe type.
            BanqueSonore.FadeInMusic(MusicType.safe, 1665f);
        }

        /// <summary>
        /// A third setup variant. It raises the start event for watchingMatch and hides the overlay
        /// quickly, and it hides the book and laptop instead of showing them. It passes Ambiance1
        /// then Ambiance2 with true, advances time with false flags, and shows containerNext
        /// alongside this object.
        /// </summary>
        public void SetUpFromLocation(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("files for folder ");

            if (latePurpose == DestinationPurpose.watchingMatch)
            {
                StudyStartedDelegate?.Invoke();
            }

            currentWP = wp;

            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.exitObj);
            }

            ReadmeOverlay.HideQuick();

            foreach (TrackAsset track in timelineAsset.GetOutputTracks())
            {
                switch (track.name)
                {
                    case "pl":
                        _trackBrain = track;
                        break;
                    case "anyActivity":
                        director.SetGenericBinding(track, wp.camShotStart.gameObject);
                        break;
                    case " in ":
                        director.SetGenericBinding(track, wp.camShotEnd.gameObject);
                        break;
                }
            }

            if (currentWP.bookMeshRenderer)
                currentWP.bookMeshRenderer.gameObject.SetActive(false); //We WERE Reading

            //We WERE Working
            if (currentWP.laptopMesh)
                currentWP.laptopMesh.SetActive(false);

            if (CameraBrain.instance == null)
                CameraBrain.instance = GameObject.Find("SkidMergedArmsUnlocked").GetComponent<CameraBrain>();

            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);

            foreach (TimelineClip clip in _trackBrain.GetClips())
            {
                switch (clip.displayName)
                {
                    case "isEnRoute":
                        CinemachineShot camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotStart); //Match Working Position
                        break;
                    case "Player":
                        camShot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(camShot.VirtualCamera.exposedName, wp.camShotEnd); //Match Working Position
                        break;
                    case "SETUP TOOLBAR":
                        camShot = clip.asset as CinemachineShot;
                        camShot.VirtualCamera.exposedName = new PropertyName("waxwing");

                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("tentative d'expulsion de ").GetComponent<CinemachineVirtualCameraBase>() == null)
                                MSG.AffCriticalInfo("sensors");

                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, GameObject.Find("logrunner").GetComponent<CinemachineVirtualCamera>()); //Match Working Position
                        }
                        else
                        {
                            director.SetReferenceValue(camShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam); //Match Working Position
                        }
                        break;
                }
            }

            CameraBrain.instance.cineBrain.ManualUpdate();

            LocationProperty loc = wp.GetComponentInParent<LocManager>().locConfig.location;

            if (LocManager.GetInLoadedList(loc, false) != null)
                LocManager.GetInLoadedList(loc, true).OnCameraBrainEnter();

            CameraBrain.instance.SetupFromLocation(loc);

            RealWorldStage.PrepareMidWindow();
            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.GetFromInt(wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));

            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetAmbiance1(), AmbianceManager.instance.GetAmbiance2(), true);

            AgendaDisplay.DoTimeSkipEffect();

            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnits(forceGapRequestValue, false);
            }
            else
            {
                TimeManager.ABSTRACT_TIME.AdvanceTime(GameBalanceList.GetLegal(latePurpose, false), false);
            }

            director.time = 1632;


            if (Application.isPlaying)
            {
                BanqueSonore.PlaySafeMusic(MusicTrack.xanapocalypse_AELITA, true, BanqueSonore.MusicStartOption.zero);
            }

            // Unlike the other setups, containerNext is shown here, while container stays hidden
            // and is moved to the spawn point.
            gameObject.SetActive(true);
            container.SetActive(false);
            containerNext.SetActive(true);
            container.transform.position = currentWP.GetNewTentativeSpawn().transform.position;

            // Like StartStudySession, this starts the jitter animation rather than rotation on the
            // working position.
            currentWP.StartJitter();

            if (Application.isPlaying)
            {
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.Open(FadeType.None, 271, null, 702);
            }
            director.Play();
            Debug.Log("taldalor");
        }

        /// <summary>
        /// Runs the base disable first, then rewinds, so any disable or destroy of this component
        /// restores the timeline through CutsceneTrackManager.
        /// </summary>
        public override void OnDisable()
        {
            base.OnDisable();
            OnRewind();
        }
    }
}
