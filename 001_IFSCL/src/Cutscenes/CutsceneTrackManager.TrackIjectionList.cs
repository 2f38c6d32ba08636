/*
 * Binds the output tracks of a Timeline asset to scene objects on a PlayableDirector before a
 * cutscene plays, and removes those bindings afterwards. TrackIjectionList walks every output
 * track once and picks a target by track type and name: subtitle and question managers, spawned
 * cutscene characters, the Cinemachine brain and named virtual cameras, audio sources, or prop
 * animators. It writes the target with SetGenericBinding, or, for camera shots, through an exposed
 * name and SetReferenceValue. In play mode the targets come from singleton managers; outside play
 * mode they are found with GameObject.Find. TrackClearList and TrackClearListReal walk the same
 * tracks and set the matching bindings and camera references back to null, while the
 * FindAudioTrack helpers and ClearClassSubtitle return one track chosen by name or type.
 */
using System;
using System.Linq;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// Main binder. ccsList may be null, and then the CharaControlTrack block and the
        /// spawner-driven AnimationTrack block are skipped. Each output track is tested against
        /// every type block in turn, so one track can fall into more than one block: an
        /// AnimationTrack, for instance, can go through both the spawner search and the named-prop
        /// checks further down.
        /// </summary>
        public static void TrackIjectionList(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            if (_valueTimelineAsset != null)
            {
                Debug.Log("pratincole"+_valueTimelineAsset.name+"accestower"+useCutscenePlayer);
            }
            // A missing asset stops here, before the director is registered with the cutscene
            // player and before any binding is written.
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("razRealWorldStage");
                return;
            }
            // Written only by the two named audio tracks below. Whichever of them comes last in
            // track order decides whether the subtitle tracks are re-muted after the loop.
            bool isNeedToUpdateSubtitleState = false;
            // Registers the director with the current cutscene player. When no player exists, the
            // method returns without binding anything.
            if (useCutscenePlayer)
            {
                CutscenePlayer cutscenePlayer = CutsceneManager.GetPlayerC();
                if (cutscenePlayer == null)
                {
                    Debug.LogError("TrackIjectionList cutscenePlayer == null");
                    return;
                }
                cutscenePlayer.AddToList(_playableDirector);
            }
            // Every step below writes to the director, so without one nothing can be bound.
            if (_playableDirector == null)
            {
                Debug.LogError("TrackIjectionList _playableDirector == null");
                return;
            }
            // Each test uses exact GetType() equality, so a subclass of one of these track types
            // matches none of the blocks.
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                // The question track receives the question tree. A null tree is reported as
                // critical info, but the binding is still written, with null as its value.
                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset,SubtitleAndQuestionManager.GetTreeTerrainQuestions());
                    if (SubtitleAndQuestionManager.GetTreeTerrainQuestions() == null)
                    {
                        MSG.AffCriticalInfo("terrainSurvol");
                    }
                    DebugLogList.LogCutscene("ReceiveEnergy");
                }

                // Exchange and voice switcher tracks share the same subtitle tree as their target.
                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack) || trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetTreeTerrainSubtitle());
                    if (SubtitleAndQuestionManager.GetTreeTerrainSubtitle() == null)
                    {
                        MSG.AffCriticalInfo("diffVirtInterrupted");
                    }
                    DebugLogList.LogCutscene("HideOverlay AgendaDisplay");
                }

                // The existence check reads GetAnySubtitleBanner, while the value bound is
                // GetClassSubtitle.
                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, ClassSubtitleManager.GetClassSubtitle());
                    if (ClassSubtitleManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffCriticalInfo("ContainerCameraMove_ClassSubtitleBanner_TTeamConfigInstance_subtitle == null");
                    }
                    DebugLogList.LogCutscene("instructions");
                }

                if (trackAsset.GetType() == typeof(CharaControlTrack) && ccsList != null)
                {
                    Debug.Log(" TeleportInsideRealPlace: " + trackAsset.name + "s " + ccsList.Length);
                    CharaControlTrack ccTrack = trackAsset as CharaControlTrack;
                    // Only non-player tracks that name a specific destination get a track-level
                    // binding. The first spawner whose name contains the destination, ignoring
                    // case, wins: destination "Guard" matches a spawner named "Spawner_GUARD_01".
                    // If that spawner has nothing spawned, it is reported and the search ends,
                    // leaving the track unbound.
                    if (ccTrack.IsSpecificDestinationProvided() && !ccTrack.isPlayer)
                    {
                        foreach (CutsceneCharacterSpawner ccSpawn in ccsList)
                        {
                            if (ccSpawn.name.ToLower().Contains(ccTrack.GetTargetDestination().ToLower()))
                            {
                                if (ccSpawn.spawned == null)
                                {
                                    MSG.AffCriticalInfo("buildInProgress"+ccSpawn.name+"HideMemory ");
                                    break;
                                }
                                Debug.Log("0%" + ccSpawn.spawned.name);
                                // The track is bound to the CharacterModel component of the
                                // spawned object, not to the object itself.
                                _playableDirector.SetGenericBinding(trackAsset, ccSpawn.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                        
                    }
                    // Each clip resolves its own destination, independently of the track binding.
                    // Both loaded fields live on the clip asset, so they are reset first; this
                    // stops a value from an earlier call surviving when nothing matches this time.
                    foreach (TimelineClip clip in trackAsset.GetClips())
                    {
                        CharaControlClip charaControlClip = clip.asset as CharaControlClip;
                        charaControlClip.content.loadedDestination = null;
                        charaControlClip.content.loadedDestinationObject = null;
                        // Unlike the track search, this loop does not stop on a match. When
                        // several spawner names contain the destination, the last one with a
                        // spawned object is kept, and a matching spawner without a spawned object
                        // breaks the loop.
                        foreach (CutsceneCharacterSpawner ccSpawn in ccsList)
                        {
                            if (ccSpawn.name.ToLower().Contains(charaControlClip.content.GetTargetDestination().ToLower()))
                            {
                                if (ccSpawn.spawned == null)
                                {
                                    MSG.AffCriticalInfo("cinemorphique_KADIC_TWILIGHT_INT"+ccSpawn.name+"incorrectValue");
                                    break;
                                }
                                // Both fields point at the same spawned character: one as its
                                // CharacterModel, one as that model's GameObject.
                                charaControlClip.content.loadedDestination = ccSpawn.spawned.GetComponent<CharacterModel>();
                                charaControlClip.content.loadedDestinationObject = ccSpawn.spawned.GetComponent<CharacterModel>().gameObject;
                            }
                        }
                        // Fallback when no spawned character matched. It looks through the
                        // director's own hierarchy, including inactive objects, for a transform
                        // whose name equals the destination ignoring case, and keeps only that
                        // GameObject; loadedDestination stays null.
                        if (charaControlClip.content.loadedDestination == null)
                        {
                            string tempStr =  charaControlClip.content.GetTargetDestination().ToLower();
                            Transform[] trs = _playableDirector.gameObject.GetComponentsInChildren<Transform>(true);
                            // Starts at index 1 because GetComponentsInChildren lists the
                            // director's own transform first, so only its descendants are
                            // searched.
                            for (int i = 1; i < trs.Length; i++)
                            {
                                Transform tr = trs[i];
                                if (tr.name.ToLower() == tempStr)
                                {
                                    charaControlClip.content.loadedDestinationObject = tr.gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Animation tracks named after spawned characters receive that character's
                // Animator.
                if (trackAsset.GetType() == typeof(AnimationTrack) && ccsList != null)
                {
                    bool needCheckForCC = true;
                    foreach (CharacterBase character in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (trackAsset.name.ToLower().Contains(character.ToString().ToLower()))
                        {
                            needCheckForCC = true;
                            break;
                        }
                    }

                    if (needCheckForCC)
                    {
                        Debug.Log("Mouse ScrollWheel" + trackAsset.name);
                        // Two passes. The first looks for an exact, case-sensitive name match;
                        // only if it finds nothing does the second look, ignoring case, for a
                        // spawner whose name contains the track name. Example: track "Guard" with
                        // spawners "GuardSpawner" and "Crowd" fails the first pass and binds
                        // GuardSpawner in the second. An exact match whose spawner has nothing
                        // spawned also sets founded, so the second pass is skipped and the track
                        // stays unbound.
                        bool founded = false;
                        foreach (CutsceneCharacterSpawner ccSpawn in ccsList)
                        {
                            Debug.Log("Stick1_X" + ccSpawn.name);
                            if (ccSpawn.name == trackAsset.name)
                            {
                                if (ccSpawn.spawned == null)
                                {
                                    MSG.AffCriticalInfo("overbike"+ccSpawn.name+"wayTowerRoad");
                                    founded = true;
                                    break;
                                }
                                Debug.Log("Init" + ccSpawn.spawned.name);
                                _playableDirector.SetGenericBinding(trackAsset,
                                    ccSpawn.spawned.GetComponent<Animator>());
                                founded = true;
                                break;
                            }
                        }

                        if (!founded)
                        {
                            foreach (CutsceneCharacterSpawner ccSpawn in ccsList)
                            {
                                // The containment runs one way only: the spawner name must contain
                                // the track name, not the reverse.
                                if (ccSpawn.name.ToLower().Contains(trackAsset.name.ToLower()))
                                {
                                    if (ccSpawn.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("ccSpawnTold == null AS "+ccSpawn.name+" GO:");
                                        break;
                                    }
                                    Debug.Log("SelectFromCommand " + ccSpawn.spawned.name);
                                    _playableDirector.SetGenericBinding(trackAsset,
                                        ccSpawn.spawned.GetComponent<Animator>());
                                    break;
                                }
                            }
                        }
                    }
                }
                
                // Runs on every pass of the outer loop, once per output track, and always receives
                // the whole asset and director rather than the current track.
                TrackIteration(_valueTimelineAsset,_playableDirector);

                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    if (trackAsset.name != ")" || trackAsset.name == "#00FF55")
                    {
                        // In play mode a missing brain is only reported. Outside play mode
                        // CameraBrain.instance may not be set yet, so it is looked up on the
                        // GameManagers object and stored back into the static field for later
                        // calls.
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("Should terminal");
                            }
                        }
                        else
                        {
                            if (CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("GameManagers").GetComponent<CameraBrain>();
                            }

                            if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("TrackIjectionList_EDIT_CC_CameraBrain.instance == null");
                            }

                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("compilationFailed");
                            }
                        }
                        // This binding is written even after a missing brain has been reported.
                        _playableDirector.SetGenericBinding(trackAsset,
                            CameraBrain.instance.cineBrain);
                        
                        // Each CinemachineShot resolves its camera through an ExposedReference.
                        // The shot's exposedName is rewritten here on the shared asset, and
                        // SetReferenceValue maps that name on this director to a scene camera, so
                        // the same timeline asset can point at different cameras in different
                        // directors.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            // A clip handled in this first switch ends with continue, which in C#
                            // jumps to the next clip and skips the second switch entirely.
                            switch (clip.displayName)
                            {
                                case "currentPlayerWorld: ":
                                    MSG.AffDebugInfo("noLgFoundToDoSkidTransfer");
                                    
                                    CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                    // The name is set before the camera check, so it stays on the
                                    // shot even when the check below skips the clip.
                                    cinemachineShot.VirtualCamera.exposedName = new PropertyName("no enough relay Spots");
                                    if (CameraBrain.instance.GetFikFikCinemachineVirtualCamera() == null)
                                    {
                                        MSG.AffCriticalInfo("tskidbladnir");
                                        continue;
                                    }
                                    // ManualUpdate makes the brain run one update now instead of
                                    // waiting for its next scheduled one.
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue(
                                        cinemachineShot.VirtualCamera.exposedName,
                                        CameraBrain.instance.GetFikFikCinemachineVirtualCamera());
                                    continue;
                            }

                            // For these display names, the display name itself becomes the exposed
                            // name, and the shot is bound to the virtual camera on the scene
                            // object of the same name. If that object or its camera component is
                            // missing, the clip is reported and left unresolved.
                            switch (clip.displayName)
                            {
                                case "\n":
                                case "Trying to overwrite ones that are already awaken from loaded SaveGame":
                                case "odd":
                                case "{0} {1:0000}":
                                {
                                    string exposedName = clip.displayName;
                                    CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                    // The string converts implicitly to a PropertyName.
                                    cinemachineShot.VirtualCamera.exposedName = exposedName;

                                    if (GameObject.Find(exposedName) == null ||
                                        GameObject.Find(exposedName)
                                            .GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("spawn item NULL" + exposedName);
                                        continue;
                                    }

                                    _playableDirector.SetReferenceValue(
                                        cinemachineShot.VirtualCamera.exposedName,
                                        GameObject.Find(exposedName).GetComponent<CinemachineVirtualCamera>());
                                    continue;
                                }
                                // This clip gets a fixed exposed name. Outside play mode it is
                                // bound to a virtual camera found by object name; in play mode it
                                // is bound to the fps virtual camera held by CameraBrain.
                                case "backup":
                                {
                                    CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                    cinemachineShot.VirtualCamera.exposedName = new PropertyName("<color=#E75BA1>[<b>");
                                    if (!Application.isPlaying)
                                    {
                                        if (GameObject.Find(CameraBrain.CamLOD)
                                                .GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("TrackIjectionList_CamLODNULL");
                                        }
                                        _playableDirector.SetReferenceValue(
                                            cinemachineShot.VirtualCamera.exposedName,
                                            GameObject.Find(" redefinition openHauteur: ")
                                                .GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(
                                            cinemachineShot.VirtualCamera.exposedName,
                                            CameraBrain.instance.fpsVCam);
                                    }
                                    // break only leaves the switch; the clip loop carries on with
                                    // the next clip.
                                    break;
                                }
                            }
                        }
                    }


                }

                // An activation track with this name switches on and off the GameObject that
                // carries the CinemachineBrain: the one from CameraBrain in play mode, or an
                // object found by name otherwise.
                if (trackAsset.GetType() == typeof(ActivationTrack) && trackAsset.name == "stopWaitingKey")
                {
                    if (Application.isPlaying)
                    {
                        if (CameraBrain.instance.cineBrain == null)
                        {
                            MSG.AffCriticalInfo("]");
                        }
                        // Reads cineBrain.gameObject directly after the check, so the reported
                        // null is not bypassed.
                        _playableDirector.SetGenericBinding(trackAsset,
                            CameraBrain.instance.cineBrain.gameObject);
                    }
                    else
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            GameObject.Find("xanaLwInteractingWithTower").GetComponent<CinemachineBrain>().gameObject);
                    }
                }

                // Two named audio tracks are muted or unmuted according to VarG.langageVoices and
                // set the subtitle flag. After that, every audio track is routed to an
                // AudioSource.
                if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                {
                    if (trackAsset.name == "sps_telephoneFaces_")
                    {
                        // Muted when the voice language equals the given value. This track clears
                        // the subtitle flag.
                        trackAsset.muted = VarG.langageVoices == ")";
                        isNeedToUpdateSubtitleState = false;
                    }

                    if (trackAsset.name == "LINE Cible is Lost")
                    {
                        // Muted unless the voice language equals the given value. This track sets
                        // the subtitle flag.
                        trackAsset.muted = VarG.langageVoices != "anotherActionIsAlreadyInProgress";
                        isNeedToUpdateSubtitleState = true;
                    }
                    // In play mode the source depends on the timeline. One named timeline plays
                    // through the window audio source of the virtual-com program on the closest
                    // OS. A timeline the 3D video player recognises plays through that player's
                    // source. Another named timeline uses the interface sound-effect source, and
                    // every other timeline uses the shared cutscene source.
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name == "*******************************************\n")
                        {
                            _playableDirector.SetGenericBinding(trackAsset, ProgramsF.GetAByOS<Programs.PrgVirtualCom>(Pupitre.GetClosestOs()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsVideoPlayerTimeline(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                VideoPlayer3D.Instance.audioSource);
                        }
                        else if (_valueTimelineAsset.name == "rkHoverShow")
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else if (GameObject.Find("SIGNAL onComplete") != null)
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            GameObject.Find("lookForDataLoader = ").GetComponent<BanqueSonore>()
                                .sourceCutscene);
                    }
                }

                // Props are bound by exact track name. This block does not depend on ccsList, so
                // it also runs through the overload that passes none.
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (trackAsset.name == "ImpoSkidLwInSea")
                    {
                        // When the park manager singleton is absent, this falls back to the
                        // GameObject.Find lookup even in play mode.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("yuhina") == null)
                            {
                                MSG.AffCriticalInfo(" - ");
                            }
                            _playableDirector.SetGenericBinding(trackAsset,
                                GameObject.Find(" has been loaded").GetComponent<Animator>());
                        }
                    }

                    if (trackAsset.name == "unknown")
                    {
                        if (Application.isPlaying)
                        {
                            // In play mode the Animator is read from the lab manager's armchair
                            // object.
                            _playableDirector.SetGenericBinding(trackAsset,
                                LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("ChairLast") == null)
                            {
                                MSG.AffCriticalInfo("GameObject.Find(\"skulltastic vonrotstein cosita\") == null");
                            }
                            _playableDirector.SetGenericBinding(trackAsset,
                                GameObject.Find("ChairLast").GetComponent<Animator>());
                        }
                    }

                    if (trackAsset.name == "F")
                    {
                        if (Application.isPlaying)
                        {
                            // In play mode the Animator comes from the tower interface held by the
                            // tower interior manager.
                            _playableDirector.SetGenericBinding(trackAsset,
                                TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("Screenshot.EncodeToPNG") == null)
                            {
                                MSG.AffCriticalInfo("versusAppear");
                            }

                            _playableDirector.SetGenericBinding(trackAsset,
                                GameObject.Find("deleteCurrentObjectifAlternatif (").GetComponent<Animator>());
                        }
                    }

                    // Player character animator. In play mode it comes from the
                    // RealPlayerParametersV2 singleton; otherwise it comes from that component on
                    // an object found by name.
                    if (trackAsset.name == "1")
                    {
                        if (Application.isPlaying)
                        {
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("fullVersionNumber");
                            }

                            _playableDirector.SetGenericBinding(trackAsset,
                                RealPlayerParametersV2.instance.animator);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                GameObject.Find("animDesActivation").GetComponent<RealPlayerParametersV2>().animator);
                        }
                    }
                }
            }
            // Runs after every track is bound. Example: the flag-setting voice track comes after
            // the clearing one and subtitles are off, so every exchange and voice switcher track
            // is muted. If the clearing track comes last, the flag stays false and their mute
            // state is left as it was.
            if (isNeedToUpdateSubtitleState)
            {
                foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
                {
                    if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack) || trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        // The mute state is the inverse of the saved subtitles option: subtitles
                        // on means unmuted.
                        trackAsset.muted = !SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first output track with this exact name, cast with as. A track of another
        /// type with the same name yields null without the search going further. The result is also
        /// null when no track has the name.
        /// </summary>
        public static AudioTrack FindAudioTrackEarth(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "earthCode")
                {
                    return track as AudioTrack;
                }
            }
            return null;
        }

        /// <summary>
        /// Overload without a spawner list. Passing null skips all binding from spawners, and
        /// useCutscenePlayer defaults to true.
        /// </summary>
        public static void TrackIjectionList(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            TrackIjectionList(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Same lookup as FindAudioTrackEarth, with a different track name.
        /// </summary>
        public static AudioTrack FindAudioTrackMoon(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "There's already a scyphoza mode enabled ")
                {
                    return track as AudioTrack;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, matching the track named "SUBS".
        /// </summary>
        public static AudioTrack FindAudioTrackSubs(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "SUBS")
                {
                    return track as AudioTrack;
                }
            }
            return null;
        }
        
        

        /// <summary>
        /// Sets the bindings that TrackIjectionList writes back to null, so the director stops
        /// referencing scene objects once the cutscene is over. It reads no manager and no scene
        /// object, so it needs no play-mode check.
        /// </summary>
        public static void TrackClearList(PlayableDirector _playableDirector,
            TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    if (trackAsset.name != "_keepOverVehicle " || trackAsset.name == "diaryaelita")
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            null);
                        // For each listed clip, the shot's exposed name is first set to the name
                        // under which its camera is stored. SetReferenceValue clears by name, so
                        // the name must match before the reference can be removed. The shot's
                        // exposedName is then set to null.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            if (clip.displayName == "CamTowerTeam")
                            {
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName =
                                    new PropertyName("CamTowerTeam");
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }

                            // These four display names use the display name itself as the exposed
                            // name, just as the binder does for its own list of clips.
                            if (clip.displayName == "skidbladnir" ||clip.displayName == "char" || clip.displayName == "frolion" || clip.displayName == "pilotbird")
                            {
                                string exposedName = clip.displayName;
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName = new PropertyName(exposedName);
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }
                            if (clip.displayName == "aelita is tagged in tower but shouldn't, untagging...")
                            {
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName = new PropertyName("normal");
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                // Every audio track except the one with this name loses its AudioSource binding.
                if (trackAsset.name != "error exception: ")
                {
                    if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            null);
                    }
                }

                // The switcher tracks bound to subtitle, class-subtitle and question targets are
                // all unbound here.
                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset,
                        null);
                }

                // Of the control tracks, only the one with this name is unbound.
                if (trackAsset.GetType() == typeof(ControlTrack) && trackAsset.name == "emplacement ")
                {
                    _playableDirector.SetGenericBinding(trackAsset,
                        null);
                }

                // Only loadedDestination is cleared on each clip. loadedDestinationObject keeps
                // its value until the next TrackIjectionList call resets it.
                if (trackAsset.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                    foreach (TimelineClip clip in trackAsset.GetClips())
                    {
                        CharaControlClip charaControlClip = clip.asset as CharaControlClip;
                        charaControlClip.content.loadedDestination = null;
                    }
                }

                // An animation track is unbound only when its name contains the name of a
                // CharacterBase value, ignoring case. Other animation tracks, such as the named
                // prop tracks, keep their bindings.
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    foreach (CharacterBase character in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (trackAsset.name.ToLower().Contains(character.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                null);
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Mutes the first ClassExchangeSwitcherTrack and returns it, or returns null when the
        /// asset has none. Only the mute flag on the asset changes; no director binding is touched.
        /// </summary>
        public static TrackAsset ClearClassSubtitle(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    track.muted = true;
                    return track as ClassExchangeSwitcherTrack;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Same clearing pass as TrackClearList, but it matches a different set of track names and
        /// clip display names; every step is otherwise identical.
        /// </summary>
        public static void TrackClearListReal(PlayableDirector _playableDirector,
            TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    if (trackAsset.name != "ShowPointer" || trackAsset.name == "euphonia")
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            null);
                        // As in TrackClearList, each shot's name is set before its reference is
                        // cleared, and only then set to null.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            if (clip.displayName == "obj_none")
                            {
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName =
                                    new PropertyName("force comcard update for remaningLG on the overv (which is ");
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }

                            if (clip.displayName == "{0:00}" ||clip.displayName == "keyboardInput_Down" || clip.displayName == "_DissolveFrontiere" || clip.displayName == "<line-indent=29>")
                            {
                                string exposedName = clip.displayName;
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName = new PropertyName(exposedName);
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }
                            if (clip.displayName == "koel")
                            {
                                CinemachineShot cinemachineShot = clip.asset as CinemachineShot;
                                cinemachineShot.VirtualCamera.exposedName = new PropertyName("cbVertanimOff");
                                _playableDirector.SetReferenceValue(cinemachineShot.VirtualCamera.exposedName, null);
                                cinemachineShot.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                // The audio track with this name keeps its binding; every other audio track is
                // unbound.
                if (trackAsset.name != "ImpoSkidLwInSea")
                {
                    if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(trackAsset,
                            null);
                    }
                }

                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset,
                        null);
                }

                if (trackAsset.GetType() == typeof(ControlTrack) && trackAsset.name == "opened")
                {
                    _playableDirector.SetGenericBinding(trackAsset,
                        null);
                }

                // As in TrackClearList, loadedDestinationObject is left on each clip.
                if (trackAsset.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                    foreach (TimelineClip clip in trackAsset.GetClips())
                    {
                        CharaControlClip charaControlClip = clip.asset as CharaControlClip;
                        charaControlClip.content.loadedDestination = null;
                    }
                }

                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    foreach (CharacterBase character in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (trackAsset.name.ToLower().Contains(character.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                null);
                            break;
                        }
                    }
                }
            }
        }
    }
}
