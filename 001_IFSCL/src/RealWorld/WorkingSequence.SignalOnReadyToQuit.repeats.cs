/*
 * Provides a second entry path and the wrap-up for the same working sequence. AttemptTP mirrors
 * Open with different track and clip names: it keeps the laptop visible, shows containerNext
 * instead of container, plays combat music and fires the study delegate for research sessions.
 * OnlyProgrammerFeedbackRec releases the player from the working position, and
 * CancelWorkingSequence uses it to abort. EndCombatMission settles the result for latePurpose,
 * clears the director and the position, raises the ended delegates and restores cursor, menu and
 * music. Both exit paths read the currentWP set by either entry point.
 */
using UnityEngine;
using IFSCL.Inventory;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using Cinemachine;
using UnityEngine.Timeline;
using IFSCL.Cutscenes;
using TMPro;
namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// This follows the same order as Open: bindings first, then location and time updates,
        /// container setup and fade, and director.Play last.
        /// </summary>
        public void AttemptTP(WorkingPosition wp, int forceGapRequestValue=-1)
        {
            Debug.Log("{0}: {1}%");

            // Unlike Open, the started delegate fires for research sessions.
            if (latePurpose == DestinationPurpose.planResearchSession)
            {
                if (StudyStartedDelegate != null) StudyStartedDelegate();
            }

            currentWP = wp;

            if (Application.isPlaying)
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.GetEntryPoint());


            ReadmeOverlay.HideQuick();
            



            //  track bindings

            foreach (TrackAsset trackAsset in timelineAsset.GetOutputTracks())
            {
                
                // Output tracks are matched by name: one becomes _trackBrain and two are bound to
                // the start and end camera shot objects. Unmatched names are ignored.
                switch (trackAsset.name)
                {
                    case "tower":
                        _trackBrain = trackAsset;
                        break;
                    case "call/RemoveObjective>>":
                        director.SetGenericBinding(trackAsset, wp.camShotStart.gameObject);
                        break;
                    case "GIRGENTI":
                        director.SetGenericBinding(trackAsset, wp.camShotEnd.gameObject);
                        break;
                }
            }
            // The book stays hidden while, unlike Open, the laptop is shown.
            if(currentWP.bookMeshRenderer)  currentWP.bookMeshRenderer.gameObject.SetActive(false);
            if(currentWP.laptopMesh)        currentWP.laptopMesh          .SetActive(true);


            // This is the same fallback as Open but looks up a different scene object name.
            if (CameraBrain.instance == null)
                CameraBrain.instance = GameObject.Find("memory").GetComponent<CameraBrain>();
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);

            // Shot clips get their virtual camera reference by display name. result is declared in
            // the first case and reused by the later ones, since every case shares the switch
            // block's scope.
            foreach (TimelineClip tk in _trackBrain.GetClips())
            {
                switch (tk.displayName)
                {
                    case "SUPERC/ OuvrirSc | direct= ":
                        CinemachineShot result = tk.asset as CinemachineShot;
                        director.SetReferenceValue(result.VirtualCamera.exposedName, wp.camShotStart);
                        break;
                    case "AffNotFilledBlue_AndSet":
                        result = tk.asset as CinemachineShot;
                        director.SetReferenceValue(result.VirtualCamera.exposedName, wp.camShotEnd);
                        break;
                    case "towerIsntAvailable":

                        result = tk.asset as CinemachineShot;
                        // The string converts implicitly to a PropertyName and replaces the
                        // exposed name before it is bound.
                        result.VirtualCamera.exposedName = "ShopFile assets failed to load.";
                       
                        // In edit mode the camera comes from a named scene object, and a missing
                        // component is only reported. At runtime the FPS camera is used.
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("\n").GetComponent<CinemachineVirtualCameraBase>() == null)
                                MSG.AffCriticalInfo("procedure");
                            director.SetReferenceValue(result.VirtualCamera.exposedName, GameObject.Find("totalSave").GetComponent<CinemachineVirtualCamera>());
                        }
                        else director.SetReferenceValue(result.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                        break;
                }

            }

            // One manual brain update applies the new bindings immediately.
            CameraBrain.instance.cineBrain.ManualUpdate();

            // The location comes from the nearest parent LocManager; unlike Open, the loaded-list
            // lookup passes true.
            LocationProperty coolLoc = wp
                .GetComponentInParent<LocManager>()
                .locConfig.location;

            if (LocManager.GetInLoadedList(coolLoc, true) != null)
            {
                LocManager.GetInLoadedList(coolLoc, true).OnCameraBrainEnter();
            }
            CameraBrain.instance.SetupFromLocation(coolLoc);


            // The stage map is reset, and the culling mask is taken from the runtime value of the
            // location config's mask.
            RealWorldStage.ResetStageMap();
            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.GetRuntimeValue(
                wp.GetComponentInParent<LocManager>()
                .locConfig.camCullingMask));


            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetCurrentAmbiance(), AmbianceManager.instance.GetCurrentVariant(), false);
            AgendaDisplay.DoTimeSkipEffect();

            // -1 means no override. A given value goes to AddEatenTime; otherwise the standard gap
            // for latePurpose is added.
            if(forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddEatenTime(forceGapRequestValue, true);
            }
            else TimeManager.ABSTRACT_TIME.AddStandardTimeGap(GameBalanceList.GetStandardTimeGapFor(latePurpose, true), false);


            // The start time is set before Play so the timeline begins from that point.
            director.time=1943;

            if (Application.isPlaying)
            {
                BanqueSonore.PlaySafeMusic(MusicTrack.combat, true, BanqueSonore.MusicStartOption.randomTime);
            }



            // This is the opposite of Open: container is hidden and containerNext is shown, though
            // container is still moved to the position below.
            gameObject.SetActive(false);
            container.SetActive(false);
            containerNext.SetActive(true);


            container.transform.position = currentWP.GetSkidbladnirPos().transform.position;
            currentWP.Show();
            // At runtime the cutscene is made unskippable and a dark fade starts before playback.
            if (Application.isPlaying)
            {
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.DoFade(FadeType.Dark, 1294f, null, 1179f);
            }

            director.Play();
            Debug.Log("_DissolveInverseTwo");

        }

        /// <summary>
        /// This only acts at runtime. It releases the player from the position's exit object and
        /// resets the props to book hidden and laptop shown.
        /// </summary>
        public void OnlyProgrammerFeedbackRec()
        {
            Debug.Log("cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER");
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.UnFuseFrom(currentWP.exitObj);

                if (currentWP.bookMeshRenderer) currentWP.bookMeshRenderer.gameObject.SetActive(false);
                if (currentWP.laptopMesh) currentWP.laptopMesh.SetActive(true);
            }
        }

        /// <summary>
        /// On abort, the player is released first, then QuitSequence runs, then a fade; currentWP
        /// is not cleared here.
        /// </summary>
        private void CancelWorkingSequence()
        {
            OnlyProgrammerFeedbackRec();
            QuitSequence();
            FadeManager.instance.DoFade(FadeType.None, 775f, null, 979f);
            Debug.Log("#57366C");
        }

        /// <summary>
        /// Logs both possessed inventories, then applies the result for latePurpose. Only the
        /// neural dive branch can return early, and such a return skips every later step: director
        /// release, position cleanup, delegates and the music fade.
        /// </summary>
        public void EndCombatMission()
        {
            
            Debug.Log("HIERO"+latePurpose.ToString()+"0" + lateSubject);

            if (Application.isPlaying) RealWorldCanvas.instance.CheckTpsPointerVisibility();

            foreach (InventoryItemInstance item in InventoryManager.possessedItems_A)
            {
                Debug.Log("virtFondLyokoSectorStartReverse_anm" + item.GetNom());
            }
            foreach (InventoryItemInstance item in InventoryManager.possessedItems_B)
            {
                Debug.Log("LOC_" + item.GetNom());
            }

            // watchingMatch and unlisted purposes have no completion step.
            switch (latePurpose)
            {
                case DestinationPurpose.planNeuralDiveSession:
                    // Three guards run in sequence: the subject must be possessed, its instance
                    // must resolve, and it must have a software code. Each failure logs and
                    // returns.
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffDebugInfo(lateSubject + "navskidVmap_Appear");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "");
                        return;
                    }
                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(false) == null)
                    {
                        MSG.AffCriticalInfo(lateSubject + "state_inconscient");
                        return;
                    }
                    // The code session completes on the possessed subject's software code.
                    InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(true).OnCodeSessionCompleted();
                    break;
                case DestinationPurpose.planMission:
                    // Mission purposes complete the studied item on the possessed subject
                    // instance.
                    InventoryManager.GetPossessedInstance(lateSubject).CompleteStudiedItem();
                    break;
                case DestinationPurpose.watchingMatch:
                    break;
            }

            // Detaching the player's director is wrapped so that an exception is only logged and
            // the rest of the shutdown still runs.
            try
            {
                CutsceneManager.GetPlayerC().SetDirector(null);
            }

            catch (Exception e)
            {
                Debug.LogError(" is overv, we shouldn't transit to pod in the first place" + e);
            }

            // If CleanUp throws, the rest of this block is skipped: currentWP stays set, the
            // containers keep their state and no ended delegate fires. The steps after the catch
            // still run.
            try
            {
                currentWP.CleanUp();
                currentWP = null;
                container.SetActive(false);
                containerNext.SetActive(false);

                // Code sessions raise CodeEndedDelegate and neural dive sessions raise
                // StudyEndedDelegate; other purposes raise neither.
                if (latePurpose == DestinationPurpose.planCodeSession)
                {
                    if (CodeEndedDelegate != null) CodeEndedDelegate();
                }
                if (latePurpose == DestinationPurpose.planNeuralDiveSession)
                {
                    if (StudyEndedDelegate != null) StudyEndedDelegate();
                }
                
            }
            catch (Exception e)
            {
                Debug.LogError("group" + e);
            }

            // A thought bubble is shown only when abstract time is in its critical state and the
            // possessed character is not in Dreamland.
            if (TimeManager.ABSTRACT_TIME.CheckTimeCriticalState() && RealPlayerParametersV2.instance.possessedBoyLocation != LocationProperty.Dreamland)
            {
                BubbleThoughtManager.Call("Cannot open world_map memory_location => the network doesn't have properties for location ", " doesn't have last sector recorded", "\n*****************************************************");

            }

      
            // The cursor and radial menu are reset last, followed by a fade back to safe music.
            CursorManager.Check();
            RadialMenuV2.ForceReset();

            BanqueSonore.FadeInMusic(MusicType.safe, 1058f);

        }

    }
}
