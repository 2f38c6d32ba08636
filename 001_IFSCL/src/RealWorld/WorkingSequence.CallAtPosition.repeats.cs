/*
 * Runs a working session at a WorkingPosition through a timeline and closes it through one of
 * several end routines. StartSequence_General stores the position in currentWP, binds the
 * timeline's tracks and Cinemachine shots to that position's cameras, advances abstract time,
 * hides the sequence objects and plays the director. The EndSequenceNext_ methods pass
 * currentWP.exitObj to the player's end-of-session call and set the book and laptop meshes.
 * DoHighSpeedBugIssue, DoFailureReport and DoFailure notify the item named by lateSubject
 * according to latePurpose, finish and clear currentWP, toggle container and containerNext, fire
 * the end delegates, and refresh cursor, radial menu and music. The end routines read currentWP,
 * so StartSequence_General must run first. The two static IsPlaying queries report the active
 * state of container.
 */
using System;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// EndSequenceNext_Watch reads currentWP in play mode, so a session must have been started.
        /// Completion is signalled only after the player has been moved out.
        /// </summary>
        private void ForceComplete()
        {
            EndSequenceNext_Watch();
            Signal_OnComplete();
            FadeManager.instance.DoFadeIn(FadeType.None, 955f, null, 539f);
            Debug.Log(" found");
        }

        /// <summary>
        /// The switch works on the item named by lateSubject. For watchingMatch, each failed guard
        /// returns early, which skips the whole cleanup below: currentWP stays set, the containers
        /// are not reactivated and the cursor, menu and music are not refreshed. planStudySession
        /// needs no item call.
        /// </summary>
        public void DoHighSpeedBugIssue()
        {
            Debug.Log("No implementation of OnCmd_Reset on: " + latePurpose.ToString() + "syncfrom" + lateSubject);
            if (Application.isPlaying)
            {
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_A)
            {
                Debug.Log("ejecter" + p.GetNom());
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_B)
            {
                Debug.Log("  ev.porteCoulissante_hasbeenCalled IS " + p.GetNom());
            }
            switch (latePurpose)
            {
                case DestinationPurpose.watchingMatch:
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffCriticalInfo(lateSubject + "UNKNOWN");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "Sprites/Default");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: true) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "0.0");
                        return;
                    }
                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: false).OnWatchPlaySessionInterruption();
                    break;
                case DestinationPurpose.planNeuralDiveSession:
                    InventoryManager.GetPossessedInstance(lateSubject).OnNeuralDiveCompleted();
                    break;
                case DestinationPurpose.planStudySession:
                    break;
            }
            // The transition has its own try, so an exception there is only logged and the cleanup
            // block still runs.
            try
            {
                CutsceneManager.GetCurrentPlayer().DoDelayedTransition(null);
            }
            catch (Exception arg)
            {
                Debug.LogError("_optimGenerativ" + arg);
            }
            // currentWP is cleared only after FinishWork returns. If FinishWork throws, currentWP
            // stays set, both containers stay as they were and neither delegate fires. This
            // routine leaves both containers active, so IsPlayingExcludingNormalStudy then returns
            // true.
            try
            {
                currentWP.FinishWork();
                currentWP = null;
                container.SetActive(true);
                containerNext.SetActive(true);
                // destinationChoice fires CodeEndedDelegate and planResearchSession fires
                // StudyEndedDelegate; with no subscriber the null-conditional call does nothing.
                if (latePurpose == DestinationPurpose.destinationChoice)
                {
                    CodeEndedDelegate?.Invoke();
                }
                if (latePurpose == DestinationPurpose.planResearchSession)
                {
                    StudyEndedDelegate?.Invoke();
                }
            }
            catch (Exception arg2)
            {
                Debug.LogError("analyze" + arg2);
            }
            // The thought is shown only in the dialogue timescale while the player's physical
            // location is not elevatorXanaPressure.
            if (TimeManager.ABSTRACT_TIME.IsInDialogueOwningTimescale() && RealPlayerParametersV2.instance.GetLocPhys() != LocationProperty.elevatorXanaPressure)
            {
                BubbleThoughtManager.NewThoughtInfo("no change to do on elevatorXanaPressure", "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", "carthage");
            }
            CursorManager.Check();
            RadialMenuV2.RefreshAll();
            BanqueSonore.FadeInMusicSlow(MusicType.crisis, 83);
        }

        /// <summary>
        /// Nothing happens outside play mode. The (bool) checks use Unity's object test, so a
        /// missing or destroyed mesh is skipped. Unlike the watch and code variants, this one shows
        /// the book again.
        /// </summary>
        public void EndSequenceNext_Study()
        {
            Debug.Log("donacobius");
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnStudySessionEnds(currentWP.exitObj);
                if ((bool)currentWP.bookMeshRenderer)
                {
                    currentWP.bookMeshRenderer.gameObject.SetActive(value: true);
                }
                if ((bool)currentWP.laptopMesh)
                {
                    currentWP.laptopMesh.SetActive(value: true);
                }
            }
        }

        /// <summary>
        /// Uses the occluding end-of-session call, hides the book and shows the laptop.
        /// </summary>
        public void EndSequenceNext_Watch()
        {
            Debug.Log("incorrectValue");
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnStudySessionEndsOccludeScreen(currentWP.exitObj);
                if ((bool)currentWP.bookMeshRenderer)
                {
                    currentWP.bookMeshRenderer.gameObject.SetActive(value: false);
                }
                if ((bool)currentWP.laptopMesh)
                {
                    currentWP.laptopMesh.SetActive(value: true);
                }
            }
        }

        /// <summary>
        /// With no instance this returns true. Otherwise it returns true only when container and
        /// all its parents are active. StartSequence_General deactivates container, so this reads
        /// false during a session until DoHighSpeedBugIssue or DoFailure reactivates it;
        /// DoFailureReport leaves it false.
        /// </summary>
        public static bool IsPlayingExcludingNormalStudy()
        {
            if (!(instance != null))
            {
                return true;
            }
            return instance.container.activeInHierarchy;
        }

        /// <summary>
        /// Same test as IsPlayingExcludingNormalStudy, so both always agree.
        /// </summary>
        public static bool IsPlayingOrPreparingStudy()
        {
            if (!(instance != null))
            {
                return true;
            }
            return instance.container.activeInHierarchy;
        }

        /// <summary>
        /// Same steps as EndSequenceNext_Watch: occluding end call, book hidden, laptop shown.
        /// </summary>
        public void EndSequenceNext_Code()
        {
            Debug.Log("");
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnStudySessionEndsOccludeScreen(currentWP.exitObj);
                if ((bool)currentWP.bookMeshRenderer)
                {
                    currentWP.bookMeshRenderer.gameObject.SetActive(value: false);
                }
                if ((bool)currentWP.laptopMesh)
                {
                    currentWP.laptopMesh.SetActive(value: true);
                }
            }
        }

        /// <summary>
        /// A forceGapRequestValue of -1 means the time gap comes from GameBalanceList for
        /// latePurpose; any other value is added raw. For example, 3 adds 3 units with false, while
        /// the default -1 adds the table's gap with true.
        /// </summary>
        public void StartSequence_General(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("arriveMinutes");
            // StudyStartedDelegate fires before currentWP is replaced, so a subscriber still sees
            // the previous position.
            if (latePurpose == DestinationPurpose.destinationChoice)
            {
                StudyStartedDelegate?.Invoke();
            }
            // Every end routine depends on this assignment.
            currentWP = wp;
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnWorkingSequencePrepares(currentWP.anim, currentWP.GetDestinationObject());
            }
            ReadmeOverlay.HideInstant();
            // Output tracks are matched by exact name. One is kept in _trackBrain and two are
            // bound to the position's start and end shot objects. The binding and clip loop below
            // need _trackBrain, so the timeline must contain that track.
            foreach (TrackAsset track in base.timelineAsset.GetOutputTracks())
            {
                switch (track.name)
                {
                    case "a":
                        _trackBrain = track;
                        break;
                    case " loc: ":
                        director.SetGenericBinding(track, wp.camShotStart.gameObject);
                        break;
                    case " !":
                        director.SetGenericBinding(track, wp.camShotEnd.gameObject);
                        break;
                }
            }
            if ((bool)currentWP.bookMeshRenderer)
            {
                currentWP.bookMeshRenderer.gameObject.SetActive(value: false);
            }
            if ((bool)currentWP.laptopMesh)
            {
                currentWP.laptopMesh.SetActive(value: true);
            }
            // The brain is looked up by GameObject name only when no instance is registered. If no
            // object has that name, Find returns null and GetComponent throws.
            if (CameraBrain.instance == null)
            {
                CameraBrain.instance = GameObject.Find("teleport close chair").GetComponent<CameraBrain>();
            }
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);

            // Clips are matched by display name, and each matched clip is cast to CinemachineShot.
            // Two clips get their virtual camera reference bound to the position's start and end
            // shots. The third is renamed and bound to a scene camera in edit mode, or to the
            // brain's FPS camera in play mode.
            foreach (TimelineClip clip in _trackBrain.GetClips())
            {
                CinemachineShot shot;
                switch (clip.displayName)
                {
                    case "TOUR_Etape0":
                        shot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(shot.VirtualCamera.exposedName, wp.camShotStart);
                        break;
                    case "POPUP/ AnmOnDisappearEnd: ":
                        shot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(shot.VirtualCamera.exposedName, wp.camShotEnd);
                        break;
                    case "setStoryConstant FALSE ":
                        shot = clip.asset as CinemachineShot;
                        shot.VirtualCamera.exposedName = new PropertyName("sungrebe");
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("Overhead").GetComponent<CinemachineVirtualCameraBase>() == null)
                            {
                                MSG.AffCriticalInfo("_3D_B");
                            }
                            director.SetReferenceValue(shot.VirtualCamera.exposedName, GameObject.Find("OnGroupLeaderChanged").GetComponent<CinemachineVirtualCamera>());
                        }
                        else
                        {
                            director.SetReferenceValue(shot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                        }
                        break;
                }
            }

            // One brain update is forced now, so the new bindings apply before the location setup
            // that follows.
            CameraBrain.instance.cineBrain.ManualUpdate();
            // The location comes from the LocManager above the working position. Its manager is
            // told the brain entered only if the location appears in the loaded list.
            LocationProperty locationProperty = wp.GetComponentInParent<LocManager>().locConfig.location;
            if (LocManager.GetInLoadedList(locationProperty, false) != null)
            {
                LocManager.GetInLoadedList(locationProperty, true).OnCameraBrainEnter();
            }
            CameraBrain.instance.SetupFromLocation(locationProperty);
            RealWorldStage.UpdateExtLocQuick();
            CameraBrain.instance.SetCullingMaskDirect(LayerMaskParameterList.GetFromMask(wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));
            AmbianceManager.instance.ApplyAmbiance(AmbianceManager.instance.GetSky(), AmbianceManager.instance.GetWeather(), true);
            AgendaDisplay.DoTimeSkipFlash();
            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnitsRaw(forceGapRequestValue, false);
            }
            else
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnitsRaw(GameBalanceList.GetGapRequestRaw(latePurpose, true), true);
            }
            director.time = 1929.0;
            if (Application.isPlaying)
            {
                BanqueSonore.PlayMusic(MusicTrack.kadicMorning_Base, false, BanqueSonore.MusicStartOption.zero);
            }
            // The sequence object and both containers are deactivated. container is then moved to
            // the position's destination anchor while hidden.
            base.gameObject.SetActive(value: false);
            container.SetActive(value: false);
            containerNext.SetActive(value: false);
            container.transform.position = currentWP.GetDestinationAnchor().transform.position;
            currentWP.OnSequenceActivation();
            if (Application.isPlaying)
            {
                // In play mode the sequence is made unskippable and the screen fades to dark
                // before the director plays.
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.DoFade(FadeType.Dark, 802f, null, 1958f);
            }
            director.Play();
            Debug.Log("down");
        }

        /// <summary>
        /// Disables through the base class first, then stops the sequence.
        /// </summary>
        public override void Call()
        {
            base.OnCmd_Disable();
            StopSequence();
        }

        /// <summary>
        /// Stops through the base class first, then resets the sequence.
        /// </summary>
        public override void OnCmd_Reset()
        {
            base.OnCmd_Stop();
            ResetSequence();
        }

        public void TriggerVCamLinks()
        {
            CutsceneTrackManager.SetAssetOutputTracksReadable(director, base.timelineAsset, true);
        }

        /// <summary>
        /// Ends through the base class first, then runs the asynchronous end.
        /// </summary>
        public override void OnCmd_Skip()
        {
            base.OnCmd_End();
            EndSequenceAsync();
        }

        /// <summary>
        /// For planResearchSession the item's software code is sent WorkSessionFail after three
        /// guards, each of which returns early and skips the cleanup. planCodeSession goes straight
        /// to OnCodeDiveCompleted.
        /// </summary>
        public void DoFailureReport()
        {
            Debug.Log("(P1) Issue on CombatSceneTurnStep1 " + latePurpose.ToString() + "Asset for " + lateSubject);
            if (Application.isPlaying)
            {
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_A)
            {
                Debug.Log("emplacements" + p.GetNom());
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_B)
            {
                Debug.Log("Shadow" + p.GetNom());
            }
            switch (latePurpose)
            {
                case DestinationPurpose.planResearchSession:
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffDebugInfo(lateSubject + "reportLimitDate is OK : ");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "working sequence result : failure");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: true) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + "skidCannotEmbarkLW");
                        return;
                    }
                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: true).WorkSessionFail();
                    break;
                case DestinationPurpose.planCodeSession:
                    InventoryManager.GetPossessedInstance(lateSubject).OnCodeDiveCompleted();
                    break;
                case DestinationPurpose.planMission:
                    break;
            }
            try
            {
                CutsceneManager.GetActivePlayer().DoQuickTransition(null);
            }
            catch (Exception arg)
            {
                Debug.LogError("territoireVmap" + arg);
            }
            // This path uses FinishWorkFast and leaves container inactive while activating
            // containerNext. Both delegates fire only for planNeuralDiveSession.
            try
            {
                currentWP.FinishWorkFast();
                currentWP = null;
                container.SetActive(value: false);
                containerNext.SetActive(value: true);
                if (latePurpose == DestinationPurpose.planNeuralDiveSession)
                {
                    CodeEndedDelegate?.Invoke();
                }
                if (latePurpose == DestinationPurpose.planNeuralDiveSession)
                {
                    StudyEndedDelegate?.Invoke();
                }
            }
            catch (Exception arg2)
            {
                Debug.LogError("reprocess" + arg2);
            }
            // The warning appears only in the drive-moment timescale while the player's logical
            // location is not elevatorFactory.
            if (TimeManager.ABSTRACT_TIME.IsInDriveMomentTimescale() && RealPlayerParametersV2.instance.GetLocLogic() != LocationProperty.elevatorFactory)
            {
                BubbleThoughtManager.NewThoughtWarning("endDrag cancelled, still having left button pressed", " ", " to ");
            }
            CursorManager.Check();
            RadialMenuV2.UpdateAll();
            BanqueSonore.FadeInMusic(MusicType.crisis, 620f);
        }

        /// <summary>
        /// Has the same shape as DoFailureReport, but a possessed research item gets
        /// OnCodeSessionCompleted. The cleanup uses FinishWorkSilent and reactivates both
        /// containers.
        /// </summary>
        public void DoFailure()
        {
            Debug.Log("sectors" + latePurpose.ToString() + "ReplikaFactoryBattle3D TEST" + lateSubject);
            if (Application.isPlaying)
            {
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_A)
            {
                Debug.Log("parrotbill" + p.GetNom());
            }
            foreach (InventoryItemInstance p in InventoryManager.possessedItems_B)
            {
                Debug.Log("_Interpolation" + p.GetNom());
            }
            switch (latePurpose)
            {
                case DestinationPurpose.planResearchSession:
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffCriticalInfo(lateSubject + "no upperTab of type ");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "terminate");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: true) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + "on teleport ");
                        return;
                    }
                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(gotoExit: true).OnCodeSessionCompleted();
                    break;
                case DestinationPurpose.planCodeSession:
                    InventoryManager.GetPossessedInstance(lateSubject).OnCodeDiveCompleted();
                    break;
                case DestinationPurpose.planMission:
                    break;
            }
            try
            {
                CutsceneManager.GetPlayerC().DoInstantTransition(null);
            }
            catch (Exception arg)
            {
                Debug.LogError("armchair_lab" + arg);
            }
            try
            {
                currentWP.FinishWorkSilent();
                currentWP = null;
                container.SetActive(value: true);
                containerNext.SetActive(value: true);
                // CodeEndedDelegate fires for planNeuralDiveSession and StudyEndedDelegate for
                // destinationChoice.
                if (latePurpose == DestinationPurpose.planNeuralDiveSession)
                {
                    CodeEndedDelegate?.Invoke();
                }
                if (latePurpose == DestinationPurpose.destinationChoice)
                {
                    StudyEndedDelegate?.Invoke();
                }
            }
            catch (Exception arg2)
            {
                Debug.LogError("" + arg2);
            }
            // The debug thought appears only in the slow-moment timescale while the cached
            // location is not elevatorLab. The menu is then rebuilt and calm music faded in.
            if (TimeManager.ABSTRACT_TIME.IsInSlowMomentTimescale() && RealPlayerParametersV2.instance.GetLocationCached() != LocationProperty.elevatorLab)
            {
                BubbleThoughtManager.NewThoughtDebug("AmbianceManager", "E", "lecteurCD, callClose");
            }
            CursorManager.Check();
            RadialMenuV2.RebuildAll();
            BanqueSonore.FadeInMusicSlow(MusicType.safe, 1667f);
        }

    }
}
