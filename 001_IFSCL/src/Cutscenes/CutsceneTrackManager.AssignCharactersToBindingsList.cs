/*
 * Binds a story cutscene's timeline tracks to objects in the scene and sets which of its tracks
 * are muted before it plays. AssignCharactersToBindingsList_28 walks every output track of the
 * timeline once. It picks each binding by track type and often by track or clip name: subtitle and
 * question managers, characters created by the spawners and matched by name, the camera brain and
 * named virtual cameras, audio sources chosen by timeline name, and fixed scene animators. In play
 * mode most branches read singleton instances, and outside play mode they look objects up with
 * GameObject.Find. The smaller methods mute question tracks, put a virtual camera into the first
 * clip of each activation track and rebuild the graph, or find one track by name.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Video;


namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {

        // used for story-driven cutscenes
        public static void AssignCharactersToBindingsList_28(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
		{
            // Held constant at true. The final subtitle pass compares the saved subtitles option
            // against it, so exchange and voice tracks end up muted exactly when subtitles are
            // off.
            bool manageSubtitlesMuting = true;
            // Logs only when a timeline is given; the null case is reported just below and ends
            // the method before any binding is made.
            if (_valueTimelineAsset != null)
            {
                Debug.Log("AssignCharactersToBindingsList_28:" + _valueTimelineAsset.name + "|useCSplayer?" + useCutscenePlayer.ToString());
            }

            if (_valueTimelineAsset == null)
            {
                Debug.LogError("_valueTimelineAsset not assigned");
                return;
            }

            // The cutscene player receives this director before the director's own null check
            // below, so that registration still happens even when the method then stops at the
            // director check.
            if(useCutscenePlayer)
            {
                CutscenePlayer tmpCP = CutsceneManager.GetInstance();
                if (tmpCP == null)
                {
                    Debug.LogError("no cutscene player found in this scene. Looking first for a CutscenePlayer gameObject, then for script");
                    return;
                }
                tmpCP.SetMainVideoPlayableDirector(_playableDirector);
            }

            if(_playableDirector == null)
            {
                Debug.LogError("AssignCharactersToBindingsList didn't receive _playableDirector");
                return;
            }

            // Subtitle manager
            bool foundAudioTrack = true;
            // foundAudioTrack starts true and is changed only by the two named audio tracks
            // further down. Tracks are visited in timeline order, so whichever of those two tracks
            // comes later decides whether the subtitle muting pass after the loop runs.
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                // Assigns Track bound to SubtitleManager
                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    // The binding is set before the null check, so a missing manager still leaves
                    // the track bound to null and only raises the critical message.
                    _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetInstance());
                    if(SubtitleAndQuestionManager.GetInstance() == null)
					{
						MSG.AffCriticalInfo("SubtitleAndQuestionManager.GetInstance == null");
					}
					DebugLogList.LogCutscene(" >> ");
                }

                // handled by subtitles manager
                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack) || (trackAsset.GetType() == typeof(VoiceSwitcherTrack)))
                {
                    // Exchange and voice switcher tracks share one target: the exchange switcher
                    // player held by the subtitle manager, not the manager itself.
                    _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetInstance()._playableExchangeSwitcherPlayer);
                    if (SubtitleAndQuestionManager.GetInstance()._playableExchangeSwitcherPlayer == null)
                    {
                        MSG.AffCriticalInfo("SubtitleAndQuestionManager.GetInstance()._playableExchangeSwitcherPlayer == null");
                    }
                    DebugLogList.LogCutscene("territoire");
                }

                // Class Subtitle Manager
                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, ClassSubtitleManager.GetInstance().classPlayableExchangeSpeakingPanel);
                    if (ClassSubtitleManager.GetInstance().classPlayableExchangeSpeakingPanel == null) { MSG.AffCriticalInfo("SubInstance == null"); }
                    DebugLogList.LogCutscene("$");
                }

                // Character control tracks need the spawner list. With a null list the whole block
                // is skipped, which also keeps the clip loop below from iterating a null array.
                if (trackAsset.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    Debug.Log("IS:" + trackAsset.name + " " + ccsList.Length);
                    CharaControlTrack ccTrack = (trackAsset as CharaControlTrack);

                    // Only a valid track that is not the player gets a character binding; the clip
                    // destinations below are still resolved for every character control track,
                    // whether or not it is valid.
                    if(ccTrack.IsCCTrackValid() )
                    {
                        if (!ccTrack.isPlayer)
                        {
                            foreach (CutsceneCharacterSpawner tmpCCS_element in ccsList)
                            {
                                // Match is a case-insensitive substring test of the spawner's
                                // object name against the track's character name, and the first
                                // spawner that matches wins. For example, the name "abc" matches a
                                // spawner named "Spawner_ABC_2".
                                if (tmpCCS_element.name.ToLower().Contains(ccTrack.GetCutsceneCharacterName().ToLower()))
                                {
                                    if (tmpCCS_element.spawned == null)
                                    {
                                        // A matching spawner that has not spawned anything ends
                                        // the search, so a later spawner with the same name is not
                                        // tried and the track stays unbound.
                                        MSG.AffCriticalInfo("ccsElement " + tmpCCS_element.name + " could not  FetchTheRightBinding");
                                        break;
                                    }

                                    Debug.Log("cutsceneCharacterSpawner.spawned.name:" + tmpCCS_element.spawned.name);

                                    _playableDirector.SetGenericBinding(trackAsset, tmpCCS_element.spawned.GetComponent<CharacterModel>());
                                    break;
                                }
                            }
                        }
                    }

                    foreach (TimelineClip tClip in trackAsset.GetClips())
                    {
                        // Each clip's destination is looked up again on every call, so a
                        // destination changed between runs is picked up instead of keeping the
                        // object from the last search.
                        CharaControlClip cClip = (tClip.asset as CharaControlClip);
                        
                        // reset before searching: needed when modifying dest mid cutscene, restore from  BorneBanqueInterver3 example for pre-beta condition control (ie disable some carthage anims) 
                        cClip.content.loadedDestination = null;
                        cClip.content.loadedDestinationObject = null;

                        // Unlike the track search, a match here does not break, so when several
                        // spawner names contain the destination name the last one in the list
                        // wins. A spawner with nothing spawned does break and leaves the
                        // destination null, which sends the clip to the fallback search below.
                        foreach (CutsceneCharacterSpawner tmpCCS_element in ccsList)
                        {
                            //dest name = CCS object name
                            if ((tmpCCS_element.name.ToLower().Contains(cClip.content.GetDestinationName().ToLower())))
                            {
                                if (tmpCCS_element.spawned == null)
                                {
                                    MSG.AffCriticalInfo("BIND:" + tmpCCS_element.name + " could not  FetchTheRightBinding");
                                    break;
                                }

                                cClip.content.loadedDestination = tmpCCS_element.spawned.GetComponent<CharacterModel>();
                                cClip.content.loadedDestinationObject = tmpCCS_element.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }
                        

                        //Actual playable director cutscenes
                        if (cClip.content.loadedDestination == null)
                        {
                            // Fallback when no spawner matched: the first transform under the
                            // director's own GameObject whose name equals the direct destination
                            // name, ignoring case, becomes the destination object. Only active
                            // children are searched because includeInactive is false, and
                            // loadedDestination itself stays null in this case.
                            string destName = cClip.content.GetDestinationDirectName().ToLower();
                            Transform[] allTransforms = _playableDirector.gameObject.GetComponentsInChildren<Transform>(false);
                            foreach(Transform tmpTransform in allTransforms)
                            {
                                if(tmpTransform.name.ToLower() == destName)
                                {
                                    cClip.content.loadedDestinationObject = tmpTransform.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }

                // BIND CCS | Assigns Animator bound to go2 cutscene character
                if (trackAsset.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    // An animation track is treated as a character track only when its name
                    // contains the name of some CharacterBase value, ignoring case. Other
                    // animation tracks fall through to the fixed-name animator bindings further
                    // down.
                    bool characterNameNotFoundInList = true;
                    foreach(CharacterBase tmpCB in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if(trackAsset.name.ToLower().Contains(tmpCB.ToString().ToLower()))
                        {
                            characterNameNotFoundInList = false;
                            break;
                        }
                    }

                    if(!characterNameNotFoundInList)
                    {
                        bool found = false;
                        Debug.Log("istrackAssetanimationForCC: " + trackAsset.name);
                        // First pass needs an exact, case-sensitive name match between spawner and
                        // track.
                        foreach (CutsceneCharacterSpawner tmpCCS_element in ccsList)
                        {
                            Debug.Log("  found spawned Object: " + tmpCCS_element.name);
                            if (tmpCCS_element.name == trackAsset.name)
                            {
                                if (tmpCCS_element.spawned == null)
                                {
                                    MSG.AffCriticalInfo("LOGORE: [CutsceneCharacterSpawner] element " + tmpCCS_element.name + " could not  FetchTheRightBinding");
                                    // found is set even when the spawner has nothing spawned, so
                                    // the looser second pass is skipped and the track is left
                                    // unbound.
                                    found = true;
                                    break;
                                }
                                Debug.Log("                  " + tmpCCS_element.spawned.name);
                                _playableDirector.SetGenericBinding(trackAsset, tmpCCS_element.spawned.GetComponent<Animator>());
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // Second pass, reached only when no exact match exists: the first
                            // spawner whose name contains the track name, ignoring case, supplies
                            // its Animator.
                            foreach (CutsceneCharacterSpawner tmpCCS_element in ccsList)
                            {
                                if (tmpCCS_element.name.ToLower().Contains(trackAsset.name.ToLower()))
                                {
                                    if (tmpCCS_element.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("LOGORE: [CutsceneCharacterSpawner] element " + tmpCCS_element.name + " could not  FetchTheRightBinding");
                                        break;
                                    }
                                    Debug.Log("   search again by reducing ressemblance: " + tmpCCS_element.spawned.name);
                                    _playableDirector.SetGenericBinding(trackAsset, tmpCCS_element.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }


                // Runs once on every pass of the track loop, so it is called once per output
                // track, each time with the whole timeline and director.
                AudioSwitcherV2RefToCharSpeakingDebugOnly(_valueTimelineAsset, _playableDirector);

                // Assigns Virtual Camera bound to Cinemachine
                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    // The block runs for any Cinemachine track whose name is not "literalNumbers";
                    // a track named "4" already passes the first test.
                    if(trackAsset.name != "literalNumbers" || trackAsset.name == "4")
                    {
                        // In play mode the camera brain singleton is expected to exist already.
                        // Outside play mode it is filled in from the object named
                        // "MainCameraForward" when it is missing.
                        if (Application.isPlaying)
                        {
                            if(CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("out.txt");
                            }
                        }
                        else
                        {
                            if(CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("MainCameraForward").GetComponent<CameraBrain>();
                            }
                            
                            if(CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("CameraBrain instance NULL");
                            }
                            
                            if(CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("Cutscene // NO container found of name: CT_");
                            }
                        }

                        // The track itself is bound to the brain; the loop below then fills the
                        // exposed references for individual shots, which the director stores per
                        // exposed name.
                        _playableDirector.SetGenericBinding(trackAsset, CameraBrain.instance.cineBrain);


                        foreach (TimelineClip tClip in trackAsset.GetClips())
                        {
                            CinemachineShot cShot = null;
                            // The shot is chosen by the clip's display name. Clips with any other
                            // name keep whatever virtual camera reference they already had, and a
                            // continue inside a case moves on to the next clip.
                            switch (tClip.displayName)
                            {
                                case "AWAL":

                                    MSG.AffDebugInfo(tClip.displayName);

                                    cShot = tClip.asset as CinemachineShot;
                                    // "AWAL" and "FutureBase" clips both use the exposed name
                                    // "memoryCameraMoving". The director keeps one reference per
                                    // name, so the value set last wins for every clip that uses
                                    // that name.
                                    cShot.VirtualCamera.exposedName = new PropertyName("memoryCameraMoving");

                                    if (CameraBrain.instance.GetFPsVCam() == null)
                                    {
                                        MSG.AffCriticalInfo("mainCameraColdOpen null !");
                                        continue;
                                    }

                                    // The brain is updated by hand before the first-person camera
                                    // is handed to the director.
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, CameraBrain.instance.GetFPsVCam());
                                    break;

                                case "memoryCameraIdle":
                                case "SittingChair":
                                case "sceeptre":
                                case "tarif":

                                    // For these shots the exposed name is the clip's display name,
                                    // and the camera is found as a scene object with that same
                                    // name. A clip whose object is missing is skipped without any
                                    // reference being set.
                                    string shotName = tClip.displayName;

                                    cShot = tClip.asset as CinemachineShot;

                                    cShot.VirtualCamera.exposedName = new PropertyName(shotName);

                                    if ((GameObject.Find(shotName) == null) || (GameObject.Find(shotName).GetComponent<CinemachineVirtualCameraBase>() == null))
                                    {
                                        MSG.AffCriticalInfo("error in finding cam " + shotName);
                                        continue;
                                    }

                                    _playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, GameObject.Find(shotName).GetComponent<CinemachineVirtualCamera>());
                                    break;

                                case "FutureBase":

                                    cShot = tClip.asset as CinemachineShot;
                                    cShot.VirtualCamera.exposedName = new PropertyName("memoryCameraMoving");

                                    // Outside play mode the scene's "Player_Main_Cine_Camera"
                                    // stands in for the first-person camera, which is read from
                                    // the brain singleton in play mode.
                                    if (Application.isPlaying == false)
                                    {
                                        if (GameObject.Find("Player_Main_Cine_Camera").GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("cant play");
                                        }

                                        _playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, GameObject.Find("Player_Main_Cine_Camera").GetComponent<CinemachineVirtualCamera>());

                                        continue;
                                    }

                                    _playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                    continue;
                            }

                        }
                    }

                }

                // Only the activation track with this exact name is bound; it toggles the
                // GameObject that carries the Cinemachine brain.
                if (trackAsset.GetType() == typeof(ActivationTrack) && trackAsset.name == "Player_Cine_Activation_Single")
                {
                    if(Application.isPlaying)
                    {
                        if(CameraBrain.instance.cineBrain == null)
                        {
                            MSG.AffCriticalInfo("no cineBrain for CameraBrain");
                        }
                        _playableDirector.SetGenericBinding(trackAsset, CameraBrain.instance.cineBrain.gameObject);
                    }
                    else
                    {
                        _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("MainCameraForward").GetComponent<CinemachineBrain>().gameObject);
                    }
                }

                // Plain audio tracks and audio switcher tracks share the same muting and output
                // source selection.
                if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                {
                    // mute voices via localization track
                    if (trackAsset.name == "VERY HARD")
                    {
                        // Muting follows the saved voice language: this track is silenced when the
                        // language equals that exact string, and seeing it turns the subtitle pass
                        // off.
                        trackAsset.muted = VarG.langageVoices == "Closest Pupitre is UNKNOWN";
                        foundAudioTrack = false;
                    }

                    if (trackAsset.name == " TeleportInsideRealPlace: ")
                    {
                        // This track plays unless the voice language is "/", and seeing it turns
                        // the subtitle pass back on.
                        trackAsset.muted = VarG.langageVoices != "/";
                        foundAudioTrack = true;
                    }

                    // In play mode the output source is chosen in priority order: the "LIPARA"
                    // timeline uses the virtual communication program's window audio for the main
                    // user's OS, a cutscene started by a video call with iris support uses the 3D
                    // video player's source, "towerAnim_outToIn" uses the interface sound-effect
                    // source, and every other timeline uses the cutscene source.
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name == "LIPARA")
                        {
                            _playableDirector.SetGenericBinding(trackAsset, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetInstance().mainUser.GetOSType()).audioSourceFenetre);
                        }
                        //special condition: cutscene triggered automatically by entering video call => must add its audio sources (multispeaker possible)
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsCurrentVideoAVCallWithIrisSupport(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(trackAsset, VideoPlayer3D.Instance.audioSource);
                        }
                        else if(_valueTimelineAsset.name == "towerAnim_outToIn")
                        {
                            _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceBruitagesInterface);

                        }
                        else
                        {
                            //  Update run time
                            _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else
                    {
                        //  Update edit time
                        if(GameObject.Find("[W1]") != null)
                        {
                            // Outside play mode a binding is made only when an object named "[W1]"
                            // exists; the source then comes from the BanqueSonore component on the
                            // object named "<cv>".
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("<cv>").GetComponent<BanqueSonore>().sourceCutscene);
                        }
                    }
                }

                // animators for certain cutscenes
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (trackAsset.name == "lifts_down")
                    {
                        // The park manager is used only while playing and when its instance
                        // exists; in every other case, play mode included, the animator comes from
                        // the named scene object.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(trackAsset, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());

                        }
                        else
                        {
                            if(GameObject.Find(" ") == null) { MSG.AffCriticalInfo("could not find manholePark.animator"); }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("manholeEcran_detectPlayerFreamFposWuM").GetComponent<Animator>());
                        }
                    }

                    if (trackAsset.name == "Virtualisation G")
                    {
                        if (Application.isPlaying)
                        {
                            // In play mode the animator is taken from the lab manager's armchair
                            // object; outside play mode it comes from the scene object "virt
                            // platform".
                            _playableDirector.SetGenericBinding(trackAsset,LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if(GameObject.Find("[TowerLockInterface][Fenetre]") == null) { MSG.AffCriticalInfo("no" +
                                    " windowAnimator"); }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("virt platform").GetComponent<Animator>());
                        }
                    }

                    if(trackAsset.name == "animate_towerTeleportDestination")
                    {
                        if(Application.isPlaying)
                        {
                            // In play mode the tower interior manager's interface supplies the
                            // animator; outside play mode the scene object "virt intermediary"
                            // does.
                            _playableDirector.SetGenericBinding(trackAsset, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if(GameObject.Find("IntroSupersonic") == null) 
                            { 
                                MSG.AffCriticalInfo("Animation for tower cutscene n'a pas trouvé de [PlayerRigidbody_]"); 
                            }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("virt intermediary").GetComponent<Animator>());
                        }
                    }

                    if(trackAsset.name == "disappearanceChip")
                    {
                        if (Application.isPlaying)
                        {
                            // The binding is set even when the animator is null, after raising the
                            // critical message.
                            if(RealPlayerParametersV2.instance.animator == null) { MSG.AffCriticalInfo("GET animator failed"); }
                            _playableDirector.SetGenericBinding(trackAsset, RealPlayerParametersV2.instance.animator);

                        }
                        else
                        {
                            // Outside play mode the animator is read from the
                            // RealPlayerParametersV2 component on the object named "[PlayerPAC]".
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("[PlayerPAC]").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }
                }
            }

            // Runs after all bindings are made, so the last decision of the two named audio tracks
            // applies to every exchange and voice track in the timeline.
            if(foundAudioTrack)
            {
                foreach (TrackAsset tTrack in _valueTimelineAsset.GetOutputTracks())
                {
                    if(tTrack.GetType() == typeof(ExchangeSwitcherTrack) || tTrack.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        // Because manageSubtitlesMuting is true, these tracks end up muted exactly
                        // when the saved subtitles option reads false, and unmuted otherwise.
                        tTrack.muted = SavedSettingsOptions.subtitles.ToBool() != manageSubtitlesMuting;
                    }
                }
            }
        }                     
        /// <summary>
        /// Passing true mutes every question switcher track in the timeline and passing false
        /// unmutes them all; other track types are not touched.
        /// </summary>
        public static void SetSubtitleMuting(bool _onOff, TimelineAsset asset)
        {
            foreach (TrackAsset trackAsset in asset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    trackAsset.muted = _onOff;
                }
            }
        }
        /// <summary>
        /// Same effect as SetSubtitleMuting: every question switcher track gets muted set to
        /// _onOff.
        /// </summary>
        public static void CloseSubtitleAndQuestionManagerTrackAsset(bool _onOff, TimelineAsset asset)
        {
            foreach (TrackAsset trackAsset in asset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    trackAsset.muted = _onOff;
                }
            }
        }
        /// <summary>
        /// For each activation track, only the first clip is changed: its asset becomes the
        /// camera's GameObject, or null when no camera is given. The counter merely marks that
        /// first clip as the loop goes through the rest.
        /// </summary>
        public static void DesactivateMonitors(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            // Update playable director with our virtual camera
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("musicVolumebinding" + trackAsset.name);
                    IEnumerable<TimelineClip> tClipList = trackAsset.GetClips();
                    int i = 0;
                    foreach (TimelineClip tClip in tClipList)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null)
                            {
                                tClip.asset = null;
                            }
                            else
                            {
                                tClip.asset = _vcam.gameObject;
                            }
                        }

                        i++;
                    }
                }
            }

            // The running graph was built from the old clip assets, so it is rebuilt for the new
            // first-clip assets to take effect, and playback is then resumed.
            _playableDirector.RebuildGraph();

            _playableDirector.Resume();
        }

        /// <summary>
        /// Does the same as DesactivateMonitors apart from the logged text: the first clip of each
        /// activation track is set to the camera's GameObject or null, then the graph is rebuilt
        /// and resumed.
        /// </summary>
        public static void ActivateMonitors(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            // Update playable director with our virtual camera
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("repeatedlyten" + trackAsset.name);
                    IEnumerable<TimelineClip> tClipList = trackAsset.GetClips();
                    int i = 0;
                    foreach (TimelineClip tClip in tClipList)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null)
                            {
                                tClip.asset = null;
                            }
                            else
                            {
                                tClip.asset = _vcam.gameObject;
                            }
                        }
                        i++;
                    }
                }
            }

            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Returns the first output track named "carthageBridge_tower". The result is null when no
        /// track has that name, or when that track is not an AudioTrack, because of the as cast.
        /// </summary>
        public static AudioTrack FindAudioTrack(TimelineAsset asset)
        {
            foreach (TrackAsset trackAsset in asset.GetOutputTracks())
            {
                if (trackAsset.name == "carthageBridge_tower")
                {
                    return trackAsset as AudioTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first track named "ExchangeListener" that is an exchange switcher or a voice
        /// switcher; a track with that name but another type is skipped and the search goes on.
        /// Null means no such track exists.
        /// </summary>
        public static TrackAsset FetchExchListener(TimelineAsset asset, bool manageSubtitleMuting)
        {
            bool subtitleActivated = true;
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "ExchangeListener")
                {
                    if (track.GetType() == typeof(ExchangeSwitcherTrack))
                    {
                        // When asked to manage muting, the track is muted whenever the saved
                        // subtitles option is off, before the track is returned.
                        if(manageSubtitleMuting)
                        {
                            track.muted = !SavedSettingsOptions.subtitles.ToBool();
                        }
                        return track as ExchangeSwitcherTrack;
                    }
                    else if (track.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        if(manageSubtitleMuting)
                        {
                            // With subtitleActivated fixed at true, a voice track is muted when
                            // subtitles are off, as the exchange track is.
                            track.muted = SavedSettingsOptions.subtitles.ToBool() != subtitleActivated;
                        }
                        return track as VoiceSwitcherTrack;
                    }
                }
            }

            return null;
        }
    }
}
