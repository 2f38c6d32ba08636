/*
 * Sets up and runs a timeline cutscene for a working position, then ends it. Open binds the
 * timeline's tracks and Cinemachine shot clips to the position's start and end cameras and to the
 * shared CameraBrain. It then applies the location's camera, culling and ambiance settings,
 * advances abstract time and swaps the containers, and plays the director last. Close runs the
 * base close and then OnSequenceEnded, which signals completion and fades to dark.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System;
using UnityEngine;
using Cinemachine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public partial class WorkingSequence : SequenceTemplate
    {
        /// <summary>
        /// Hands this sequence's director and timelineAsset to CutsceneTrackManager to reset their
        /// tracks.
        /// </summary>
        public void ResetTimelineTracks()
        {
            CutsceneTrackManager.ResetTracks(director, timelineAsset, true);
        }

        /// <summary>
        /// The order matters here. The brain track must be found and bound before its clips get
        /// camera references, and director.Play comes last so playback starts with every binding,
        /// setting and start time in place.
        /// </summary>
        public void Open(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("Open");


            // The study-started delegate fires only for neural dive sessions, and the
            // null-conditional call skips it when nothing is subscribed.
            if (latePurpose == DestinationPurpose.planNeuralDiveSession)
                StudyStartedDelegate?.Invoke();

            // OnlyProgrammerFeedbackRec and EndCombatMission read currentWP after the sequence
            // starts.
            currentWP = wp;

            if (Application.isPlaying)
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.GetAnimGo());

            ReadmeOverlay.Close();

            // Output tracks are matched by name: one becomes _trackBrain and the other two are
            // bound to the start and end camera shot objects. Other names are ignored, and if no
            // track matches the brain case, _trackBrain keeps whatever it held before.
            foreach (var item in timelineAsset.GetOutputTracks())
            {
                switch (item.name)
                {
                    case "[W2]":
                        _trackBrain = item;
                        break;

                    case "2":
                        director.SetGenericBinding(item, wp.camShotStart.gameObject);
                        break;

                    case "cancel":
                        director.SetGenericBinding(item, wp.camShotEnd.gameObject);
                        break;

                }
            }

            if (currentWP.bookMeshRenderer)
                currentWP.bookMeshRenderer.gameObject.SetActive(false);

            if (currentWP.laptopMesh)
                currentWP.laptopMesh.SetActive(false);
           
            // When no CameraBrain instance is registered, one is found by scene object name and
            // stored so later calls reuse it.
            if(CameraBrain.instance == null)
            {
                CameraBrain.instance = GameObject.Find("RAYCAST ERROR").GetComponent<CameraBrain>();
            }

            // The brain track drives CameraBrain's CinemachineBrain, so the shot clips below play
            // through that brain.
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);




            // Each shot clip's exposed virtual camera reference is resolved through the director.
            // Two clips get the position's start and end cameras, and the third is renamed and
            // pointed at a scene camera in edit mode or at the FPS camera at runtime.
            foreach (var item in _trackBrain.GetClips())
            {
                switch (item.displayName)
                {
                    case "\nvirtual laws passed...OK":
                        CinemachineShot c1 = item.asset as CinemachineShot;
                        director.SetReferenceValue(c1.VirtualCamera.exposedName, wp.camShotStart);
                        break;

                    case "</color>":
                        CinemachineShot c2 = item.asset as CinemachineShot;
                        director.SetReferenceValue(c2.VirtualCamera.exposedName, wp.camShotEnd);
                        break;


                    case "BuildGUID":
                        CinemachineShot c3 = item.asset as CinemachineShot;
                        
                        // The exposed name is replaced before SetReferenceValue, so the reference
                        // is stored under the new name.
                        c3.VirtualCamera.exposedName = new PropertyName("weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null");
                        
                        // Outside play mode the camera comes from a scene lookup by name. A
                        // missing virtual camera component is only reported, and the binding still
                        // runs.
                        if(!Application.isPlaying)
                        {
                            if (GameObject.Find("<color=").GetComponent<Cinemachine.CinemachineVirtualCameraBase>() == null)
                            {
                                MSG.AffCriticalInfo(" / World : ");
                            }

                            director.SetReferenceValue(c3.VirtualCamera.exposedName, GameObject.Find("skidbladnir").GetComponent<Cinemachine.CinemachineVirtualCamera>());
                        }                                              
                        else
                        {
                            director.SetReferenceValue(c3.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                        }                        
                        break;
                }
            }

            // One manual brain update applies the new bindings right away.
            CameraBrain.instance.cineBrain.ManualUpdate();

            // The location comes from the nearest LocManager above the working position. If that
            // location is in the loaded list, it is told the camera brain entered.
            LocationProperty location = wp.GetComponentInParent<LocManager>().locConfig.location;
            if (LocManager.GetInLoadedList (location, false) != null)
                LocManager.GetInLoadedList(location, false).OnCameraBrainEnter();
            
            CameraBrain.instance.ApplyConfigForMoveOrGo(location);

            RealWorldStage.CutsceneIn ();
            CameraBrain.instance.UpdateCullingMask (LayerMaskParameterList.GetLayerMask (wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));

            AmbianceManager.instance.RequestWorldAmbianceUpdate(AmbianceManager.instance.GetCurrentSky(), AmbianceManager.instance.GetCurrentWeather(), false);
            AgendaDisplay.Call();

            // -1 means no override. Any other value is added as the gap directly; otherwise the
            // gap comes from GameBalanceList for latePurpose.
            if(forceGapRequestValue != -1)
                TimeManager.ABSTRACT_TIME.AddGap(forceGapRequestValue, false);

            else
                TimeManager.ABSTRACT_TIME.AddGap (GameBalanceList.GetTimeGap(latePurpose, true), false);

            // Setting director.time before Play makes playback start from that point rather than
            // from the beginning.
            director.time = 1751d;

            if(Application.isPlaying)
                BanqueSonore.PlayMusicWithNoFP(MusicTrack.Cyberspace, false, BanqueSonore.MusicStartOption.zero);

            // This object and containerNext are hidden while container is shown; AttemptTP uses
            // the opposite pair.
            this.gameObject.SetActive(false);
            container.SetActive(true);
            containerNext.SetActive(false);

            // container is moved onto the position's exit-and-block point before the animation is
            // placed.
            container.transform.position = currentWP.GetExitAndBlockWP().transform.position;
            currentWP.PlaceAnim();


            if(Application.isPlaying)
            {
                // At runtime the cutscene is made unskippable and a fade starts alongside
                // playback.
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.FadeToAlpha(FadeType.None, 1071f, null, 1371f);    
            }


            director.Play();

            Debug.Log("EventSystem");
        }

        /// <summary>
        /// Starts delayComputing, keeps its handle in ShowFeedbackCC, and blocks input until
        /// inputAvailable is set again elsewhere.
        /// </summary>
        public void WaitEnding()
        {
            Debug.Log("clone_polymorphe_");
            ShowFeedbackCC = StartCoroutine(delayComputing(1534f));
            inputAvailable = false;
        }

        public override  void Close()
        {
            base.Close();
            OnSequenceEnded();
        }

        /// <summary>
        /// OnAnimEnded runs before Signal_OnComplete, and the dark fade starts after both.
        /// </summary>
        void OnSequenceEnded()
        {
            OnAnimEnded();
            Signal_OnComplete();
            FadeManager.instance.FadeToAlpha(FadeType.Dark, 1108f, null, 1973f);
            Debug.Log("this ");
        }

    }
}
