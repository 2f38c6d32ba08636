/*
 * Starts a working sequence at a given working position: it binds the timeline's camera tracks and
 * Cinemachine shots to that position's cameras, sets up the camera brain, culling mask and
 * ambiance for the position's location, advances abstract time, then shows the sequence containers
 * and plays the director. Call depends on the timeline having an output track named
 * "CAMERA_BRAIN", because _trackBrain is assigned only while scanning tracks. IsPlaying and
 * IsPlayingSequence give the same answer: whether the static instance's container is active in the
 * hierarchy. Outside play mode, Call skips player parameters, music and the fade, and finds the
 * FPS camera by a scene lookup.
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
        /// Returns false when no instance exists, so callers can poll this before the sequence has
        /// been created.
        /// </summary>
        public static bool IsPlaying()
        {
            if (!(instance != null))
            {
                return false;
            }
            return instance.container.activeInHierarchy;
        }

        /// <summary>
        /// A forceGapRequestValue of -1 means the time gap comes from GameBalanceList for
        /// latePurpose; any other value, including 0, is added directly, so passing 3 adds three
        /// time units.
        /// </summary>
        public void Call(WorkingPosition wp, int forceGapRequestValue = -1)
        {
            Debug.Log("Call WorkingSequence suite");
            if (latePurpose == DestinationPurpose.planStudySession)
            {
                StudyStartedDelegate?.Invoke();
            }
            // currentWP must be set here because the player parameters call below and the
            // container positioning later both read it.
            currentWP = wp;
            if (Application.isPlaying)
            {
                RealPlayerParametersV2.instance.OnWorkingSequenceStarts(currentWP.anim, currentWP.GetObjectDestination());
            }
            ReadmeOverlay.HideQuick();
            // Tracks are matched by exact name; any track with another name keeps whatever binding
            // it already had.
            foreach (TrackAsset track in base.timelineAsset.GetOutputTracks())
            {
                switch (track.name)
                {
                    case "CAMERA_BRAIN":
                        _trackBrain = track;
                        break;
                    case "camPosStart":
                        director.SetGenericBinding(track, wp.camShotStart.gameObject);
                        break;
                    case "camPosEnd":
                        director.SetGenericBinding(track, wp.camShotEnd.gameObject);
                        break;
                }
            }
            // The book and laptop props are optional per position and are switched on only when
            // assigned.
            if ((bool)currentWP.bookMeshRenderer)
            {
                currentWP.bookMeshRenderer.gameObject.SetActive(value: true);
            }
            if ((bool)currentWP.laptopMesh)
            {
                currentWP.laptopMesh.SetActive(value: true);
            }
            // Falls back to the scene object named "CameraBrain" when the static reference is
            // unset.
            if (CameraBrain.instance == null)
            {
                CameraBrain.instance = GameObject.Find("CameraBrain").GetComponent<CameraBrain>();
            }
            // This uses the track found by the loop above, so it relies on the timeline containing
            // a "CAMERA_BRAIN" track.
            director.SetGenericBinding(_trackBrain, CameraBrain.instance.cineBrain);

            // Each shot's exposed reference is resolved on the director to this position's virtual
            // cameras, so one timeline asset can serve every working position.
            foreach (TimelineClip clip in _trackBrain.GetClips())
            {
                CinemachineShot shot;
                switch (clip.displayName)
                {
                    case "vCam_shotStart":
                        shot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(shot.VirtualCamera.exposedName, wp.camShotStart);
                        break;
                    case "vCam_shotEnd":
                        shot = clip.asset as CinemachineShot;
                        director.SetReferenceValue(shot.VirtualCamera.exposedName, wp.camShotEnd);
                        break;
                    case "vcam_FPS":
                        shot = clip.asset as CinemachineShot;
                        // The FPS shot's exposed name is overwritten so that the reference set
                        // below is stored under "vcam_FPS_CAM".
                        shot.VirtualCamera.exposedName = new PropertyName("vcam_FPS_CAM");
                        // Outside play mode the FPS camera is taken from the scene object
                        // "vcam_FPS" instead of CameraBrain.
                        if (!Application.isPlaying)
                        {
                            if (GameObject.Find("vcam_FPS").GetComponent<CinemachineVirtualCameraBase>() == null)
                            {
                                MSG.AffCriticalInfo("Cutscene // cant Find base");
                            }
                            director.SetReferenceValue(shot.VirtualCamera.exposedName, GameObject.Find("vcam_FPS").GetComponent<CinemachineVirtualCamera>());
                        }
                        else
                        {
                            director.SetReferenceValue(shot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                        }
                        break;
                }
            }

            // A manual brain update is forced so the new bindings take effect before the location
            // setup below.
            CameraBrain.instance.cineBrain.ManualUpdate();
            LocationProperty locationProperty = wp.GetComponentInParent<LocManager>().locConfig.location;
            // Only a location that is already in the loaded list is told that the camera brain has
            // entered it.
            if (LocManager.GetInLoadedList(locationProperty, true) != null)
            {
                LocManager.GetInLoadedList(locationProperty, false).OnCameraBrainEnter();
            }
            CameraBrain.instance.SetupFromLocation(locationProperty);
            RealWorldStage.UpdateExtLoc();
            CameraBrain.instance.Setcam_CullingMask(LayerMaskParameterList.GetFromMixedMask(wp.GetComponentInParent<LocManager>().locConfig.camCullingMask));
            AmbianceManager.instance.SetAmbiance(AmbianceManager.instance.GetCurrentSky(), AmbianceManager.instance.GetCurrentWeather(), false);
            AgendaDisplay.DoTimeSkipEffect();
            if (forceGapRequestValue != -1)
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnits(forceGapRequestValue, true);
            }
            else
            {
                TimeManager.ABSTRACT_TIME.AddTimeUnits(GameBalanceList.GetGapRequest(latePurpose, false), true);
            }
            // Rewinding to zero makes every call play the timeline from its start, even when it
            // was left partway through.
            director.time = 0.0;
            if (Application.isPlaying)
            {
                BanqueSonore.PlaySafeMusic(MusicTrack.researchItem, true, BanqueSonore.MusicStartOption.randomTime);
            }
            base.gameObject.SetActive(value: true);
            container.SetActive(value: true);
            containerNext.SetActive(value: true);
            // The container is moved to the destination object of the working position, not to the
            // position's own transform.
            container.transform.position = currentWP.GetObjectDestination().transform.position;
            currentWP.Show();
            if (Application.isPlaying)
            {
                // The sequence cannot be skipped, and it fades from dark over one second while the
                // director starts.
                CutsceneManager.currentSkippable = false;
                FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
            }
            director.Play();
            Debug.Log("Call End");
        }

        /// <summary>
        /// Same check as IsPlaying.
        /// </summary>
        public static bool IsPlayingSequence()
        {
            if (!(instance != null))
            {
                return false;
            }
            return instance.container.activeInHierarchy;
        }
    }
}
