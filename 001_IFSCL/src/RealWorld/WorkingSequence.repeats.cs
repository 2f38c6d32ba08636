/*
 * Starts and ends a working-position sequence by configuring and playing a Timeline, then
 * restoring the world when it finishes. Setup stores the position in currentWP, binds the
 * director's tracks and Cinemachine shots to that position's cameras, prepares the location,
 * advances game time, hides both containers and plays. Conclude acts on the pending item by
 * latePurpose and lateSubject, spawns the player at currentWP, clears it, shows the containers
 * again and fires the delegate for the purpose. Dispose takes the player out of the position and
 * hides its props. Setup must run before Conclude or Dispose, because both read currentWP.
 */
using System;
using Cinemachine;
using IFSCL.Cutscenes;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.RealWorld.Inventory;
namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Ends the sequence. It applies latePurpose to the item named by lateSubject, respawns the
        /// player, restores the containers, raises the end delegate for the purpose and resets
        /// cursor, radial menu and music. The portrait update and the spawn block each have their
        /// own try/catch, so a failure there is logged and the closing steps still run.
        /// </summary>
        public void Conclude()
        {
            Debug.Log("Head" + latePurpose.ToString() + "pink" + lateSubject);

            if (Application.isPlaying)
            {
                RealWorldCanvas.instance.CheckTpsPointerVisibility();
            }

            foreach (InventoryItemInstance x in InventoryManager.possessedItems_A)
                Debug.Log("openHauteur " + x.GetNom());

            foreach (InventoryItemInstance x in InventoryManager.possessedItems_B)
                Debug.Log("EnterMaze" + x.GetNom());

            // Only two purposes change an item here. Any other latePurpose goes straight to the
            // portrait update and spawn.
            switch (latePurpose)
            {
                case (DestinationPurpose.missionPreparation):
                    // The item is checked three times: it must be possessed, its instance must be
                    // found, and that instance must have a software code. Each failed check logs
                    // the subject and returns from Conclude, which skips the spawn, the container
                    // restore, the delegates and the music as well.
                    if (!InventoryManager.IsItemInstancePossessed(lateSubject))
                    {
                        MSG.AffDebugInfo(lateSubject + "selected");
                        return;
                    }

                    if (InventoryManager.GetPossessedInstance(lateSubject) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "_AlbedoColor");
                        return;
                    }

                    if (InventoryManager.GetPossessedInstance(lateSubject).GetSoftwareCode(false) == null)
                    {
                        MSG.AffDebugInfo(lateSubject + "fenleren");
                        return;
                    }
                    
                    // This runs only once all three checks pass, so the chain of calls cannot hit
                    // a null.
                    InventoryManager . GetPossessedInstance(lateSubject).GetSoftwareCode(false).ForceStartFromBasic();
               
                    break;
                    
                case DestinationPurpose.watchingMatch:

                    // This branch has no possession check; GetPossessedInstance is used directly.
                    InventoryManager.GetPossessedInstance(lateSubject).Impose();
                    break;
            }
            
            // Kept in its own try so a portrait failure cannot stop the player from being spawned
            // in the next block.
            try
            {
                CutsceneManager.GetPlayerC().UpdatePortraits(null);
            }
            catch (System.Exception e)
            {
                Debug.LogError("spawn " + e);
            }

            try
            {
                // Spawn must come before currentWP is cleared. If Spawn throws, the catch below
                // leaves currentWP set and both containers still hidden.
                currentWP.Spawn();
                currentWP = null;

                container.SetActive(true);
                containerNext.SetActive(true);

                // The purpose decides which end delegate fires. The null-conditional invoke does
                // nothing when there are no subscribers.
                if (latePurpose == DestinationPurpose.planMission)
                {
                    WorkingSequence.CodeEndedDelegate?.Invoke();
                }

                if (latePurpose == DestinationPurpose.watchingMatch)
                {
                    WorkingSequence.StudyEndedDelegate?.Invoke();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("V" + e);
            }

            // The thought bubble appears only when the abstract clock reports late and the
            // player's current base is not h2seaFront.
            if (TimeManager.ABSTRACT_TIME.IsLate() && RealPlayerParametersV2.instance.GetCurrentBaseLocation() != LocationProperty.h2seaFront)
                BubbleThoughtManager.ActivateBubbleThought("seaDanger", "no", "_BaseMap");

            CursorManager.Check();

            RadialMenuV2.DisableRm();
            BanqueSonore.LaunchPlayerSong(MusicType.safe,
                1358);
        }

        /// <summary>
        /// Binds the timeline to wp and starts it. When forceGapRequestValue is -1 (the default),
        /// time advances by the balance value for latePurpose; any other value is passed to Skip.
        /// </summary>
        public void Setup(WorkingPosition wp , int forceGapRequestValue = -1)
        {
            Debug.Log("cspace");
            
            // The start delegate fires only for destinationChoice, and before any binding, so
            // listeners run while the scene is still in its previous state.
            if (latePurpose == DestinationPurpose.destinationChoice)
                WorkingSequence.StudyStartedDelegate?.Invoke();

            currentWP = wp;
            
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.SetAnim(currentWP.anim, currentWP.GetElevation());
            }
    
              ReadmeOverlay.HideQuick();

              CinemachineShot cSH;

            // Output tracks are matched by name. The one named "[X]" is kept in _trackBrain for
            // the clip pass below, and two others are bound to wp's start and end camera shots. A
            // track whose name matches nothing is left bound as it was.
            foreach (var item in timelineAsset.GetOutputTracks())
            {
                {
                    switch (item.name)
                    {
                        case "[X]":
                            _trackBrain = item;
                            break;
                        case "TowerUnivID":
                        {
                            director.SetGenericBinding(item, wp.camShotStart.gameObject);
                            break;
                        }

                        case "indispo":
                        {
                            director.SetGenericBinding(item, wp.camShotEnd.gameObject);
                            break;
                        }
                    }
                }
            }
            
            if (currentWP.bookMeshRenderer)
            {
                currentWP.bookMeshRenderer.gameObject.SetActive(true);

            }
            if (currentWP.laptopMesh)
            {
                currentWP.laptopMesh.SetActive(true);
            }

            // When no CameraBrain instance is registered, one is found by scene object name and
            // stored, so the bindings below always have a brain.
            if (CameraBrain.instance == null) //base camera possession
            {
                CameraBrain.instance = GameObject.Find("selectCategory").GetComponent<CameraBrain>();
            }

            //timeline brain (camera possession)
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);

            // _trackBrain must have been found in the track loop above; it is bound to the brain
            // first and then its clips are matched by display name. The first two clips point
            // their exposed virtual-camera references at wp's start and end shots.
            foreach (var clip in _trackBrain.GetClips())
            {
                switch (clip.displayName)
                {
                    case "<mark=#f7547C20>" :
                    {
                        cSH = (clip.asset as CinemachineShot);
                        director.SetReferenceValue(cSH.VirtualCamera.exposedName, wp.camShotStart);
                        break;
                    }

                    case ">" :
                    {
                        cSH = (clip.asset as CinemachineShot);
                        director.SetReferenceValue(cSH.VirtualCamera.exposedName, wp.camShotEnd);
                        break;
                    }

                    // This clip gets a fixed exposed name. In play mode it resolves to the brain's
                    // fpsVCam; outside play mode it resolves to a virtual camera found by scene
                    // object name, and a critical message is shown first when the first looked-up
                    // object has no Cinemachine camera.
                    case "xanaAI player range: too far":
                    {
                        cSH = (clip.asset as CinemachineShot);
                        cSH.VirtualCamera.exposedName = new PropertyName("virt");
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find(
                                    "noEnoughCombinedTowers")
                                .GetComponent<CinemachineVirtualCameraBase>() == null)
                            {
                                MSG.AffCriticalInfo("\n ");
                            }
                            
                            director.SetReferenceValue(cSH.VirtualCamera.exposedName,
                                    GameObject.Find("couldn't find translation for ").GetComponent<CinemachineVirtualCamera>());
                        }
                        else
                        {
                            director.SetReferenceValue(cSH.VirtualCamera.exposedName,
                                CameraBrain.instance.fpsVCam); //as intended
                        }
                        
                        break;
                    }
                }
            }

            // Forces the brain to evaluate now, so the new bindings apply before the location and
            // stage setup.
            CameraBrain.instance.cineBrain.ManualUpdate();

            // The location comes from the LocManager above wp. Its loaded-list entry, if it has
            // one, is told that the camera brain entered before the brain and the stage are set
            // up.
            LocationProperty loc = wp.GetComponentInParent<LocManager>().locConfig.location;

            if (LocManager.GetInLoadedList(loc, true) != null)
                 LocManager.GetInLoadedList(loc, true).OnCameraBrainEnter();

            CameraBrain.instance.SetupFromLocation(loc);

            RealWorldStage
                .Setup();

            CameraBrain.instance.SetCullingMask(LayerMaskParameterList.GetMask(wp.GetComponentInParent<LocManager>().locConfig
                .camCullingMask));

            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetFromLoc(),
                AmbianceManager.instance.GetFromPurpose(), false);

            IFSCL.UI.AgendaDisplay.DoTimeSkipEffect();

            // For example, Setup(wp, 30) calls Skip(30, true), while Setup(wp) adds
            // GameBalanceList.GetValue(latePurpose, true) through AddTime.
            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.Skip(forceGapRequestValue, true);

            }
            else
            {
                TimeManager.ABSTRACT_TIME.AddTime(GameBalanceList.GetValue(latePurpose, true), false);
            }

            // The playhead is set before Play, so playback starts from this fixed time and not
            // from zero.
            director.time = 1482d;

            if ((Application.isPlaying))
            {
                BanqueSonore.LaunchMusicTrack(MusicTrack.bambooEthnicDayTensionUsageOfArchives, true, BanqueSonore.MusicStartOption.zero);
            }

            gameObject.SetActive(true); //all setting now are ready so just get visible


            // Both containers stay hidden while the timeline plays; Conclude shows them again.
            container.SetActive(false);
            containerNext.SetActive(false);
            
            // The container is moved to the position's track origin before the room is registered
            // and playback starts.
            container.transform.position = currentWP.GetTrackOrigin().transform.position;
            currentWP.RegisterWorkingRoom();

            if (Application.isPlaying)
            {
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.DoFadeIn(FadeType.Dark, 1896f, null, 902f);

            }

            // Play is the last step, after every binding, the time change and the fade have been
            // applied.
            director.Play();

            Debug.Log("FTranslation UpdatePortraits");
        }

        /// <summary>
        /// Leaves the working position through currentWP.exitObj and hides the book and laptop
        /// props that Setup showed. All of this runs only in play mode.
        /// </summary>
        public void Dispose()
        {
            Debug.Log("");

            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.ExitWorkingPosition(currentWP.exitObj);

                if (currentWP.bookMeshRenderer)
                {
                    currentWP.bookMeshRenderer.gameObject.SetActive(false);
                }

                if (currentWP.laptopMesh)
                {
                    currentWP.laptopMesh.SetActive(false);
                }
            }
        }

    }
}
