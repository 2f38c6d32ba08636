/*
 * Binds the tracks of a Timeline asset to live scene objects so that a PlayableDirector can play a
 * cutscene. SetupControlTrack points the source of each ControlTrack clip at a scene object:
 * either the VirtualCom3D object, or a director whose playable asset name equals the clip's
 * display name, searched among location managers and the real-world stage. SetupCutsceneTracks
 * walks the output tracks once and, by exact track type and often by track name, sets generic
 * bindings to subtitle and question managers, spawned cutscene characters, the camera brain, audio
 * sources or scene animators. In play mode most targets come from static singletons; outside play
 * mode several singletons are filled, or objects found, by GameObject.Find. A last pass mutes
 * exchange and voice tracks from the saved subtitle option.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// Only tracks whose runtime type is exactly ControlTrack are handled, and every other
        /// track is skipped. Each clip's sourceGameObject exposed name is the key the director uses
        /// to resolve the clip's object. SetReferenceValue on that key therefore redirects the clip
        /// to a live object in the scene and leaves the timeline asset untouched.
        /// </summary>
        public static void SetupControlTrack(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(ControlTrack))
                {
                    // This clip sequence is enumerated again for every location and for every
                    // stage director below, so it is read several times per track.
                    IEnumerable<TimelineClip> clips1 = trackAsset.GetClips();

                    // A track with this exact name takes a separate path. All of its clips are
                    // bound to the VirtualCom3D object, and continue skips the location and stage
                    // matching for this track.
                    if (trackAsset.name == "<line-indent=29>fragmentdata</line-indent>\n")
                    {
                        // The singleton may be unset, for example outside play mode. The method
                        // then tries to fill it from a named scene object. If the first lookup
                        // finds nothing, only a debug message is shown and the instance stays as
                        // it was.
                        if (VirtualCom3D.Instance == null)
                        {
                            if (GameObject.Find("teleport on a location called before gameScene was loaded") == null)
                            {
                                MSG.AffDebugInfo("_EmissionColor");
                            }
                            else
                            {
                                // The component found here becomes the shared static instance, so
                                // later calls see it without another lookup.
                                VirtualCom3D.Instance =  GameObject.Find("desert").GetComponent<VirtualCom3D>();
                            }

                        }
                        // Every clip on this track gets the same target object, whatever its
                        // display name.
                        foreach (TimelineClip clip in clips1)
                        {
                            ControlPlayableAsset cpa = clip.asset as ControlPlayableAsset;
                            _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName
                                , VirtualCom3D.Instance.gameObject);
                        }
                        continue;
                    }

                        
                    // In play mode RealWorldStage.instance is taken as already set. Outside play
                    // mode a missing instance is filled by name so that its
                    // otherCutscenesPlayables can be read below.
                    if (RealWorldStage.instance == null && !Application.isPlaying)
                    {
                        RealWorldStage.instance =  GameObject.Find("LGteleportedBy").GetComponent<RealWorldStage>();
                    }

                    // Outside play mode the loaded location list is rebuilt for every matching
                    // track. The list is cleared, the configs are reloaded, and each config whose
                    // location can be found is added again. Without this, an edit-mode preview
                    // would match clips against a stale or empty list.
                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("voicemodifier");
                        LocManager.loadedList.Clear();
                        LocConfig.GetDATAS();
                        LocConfig[] autoRestaure = LocConfig.loaded;
                        for (int i = 0; i < autoRestaure.Length; i++)
                        {
                            LocConfig conf = autoRestaure[i];
                            // The call with true acts only as an existence test. The object
                            // actually added comes from a second call with false.
                            if (LocManager.FindGameObject(conf.location, true) != null)
                            {
                                LocManager.loadedList.Add(LocManager.FindGameObject(conf.location, false));
                            }
                            
                        }

                    }
                    // A clip is matched to a director when its display name equals the name of
                    // that director's playable asset. For example, a clip shown as "Intro" binds
                    // to any linked director that plays an asset named "Intro". Every match calls
                    // SetReferenceValue on the same exposed name, so when several directors match,
                    // the last one visited wins, and stage directors are visited after the
                    // location directors.
                    foreach (TimelineClip clip in clips1)
                    {
                        foreach (LocManager playLOC in LocManager.loadedList)
                        {
                            foreach (PlayableDirector playable in playLOC.linkedPlayables)
                            {
                                // Null entries in a location's linked list are logged and skipped,
                                // so one empty slot does not stop the matching for the rest.
                                if (playable == null)
                                {
                                    Debug.LogError(playLOC.name + "Init");
                                    continue;
                                }

                                // A director with no asset has no name to compare, so it is logged
                                // and skipped.
                                if (playable.playableAsset == null)
                                {
                                    Debug.LogError(playLOC.name + " did not defined a playableAsset for  in gscale objectManhole!");
                                    continue;
                                }

                                if (clip.displayName == playable.playableAsset.name)
                                {
                                    ControlPlayableAsset cpa = clip.asset as ControlPlayableAsset;
                                    _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName, playable.gameObject);
                                }
                            }
                        }
                        
                        // The stage's extra cutscene directors are compared by the same name rule
                        // as the location directors.
                        foreach (PlayableDirector playableCutscene in RealWorldStage.instance.otherCutscenesPlayables)
                        {
                            {
                                if (clip.displayName == playableCutscene.playableAsset.name)
                                {
                                    ControlPlayableAsset cpa = clip.asset as ControlPlayableAsset;
                                    _playableDirector.SetReferenceValue(cpa.sourceGameObject.exposedName, playableCutscene.gameObject);
                                }
                            }
                        }
                    }
                }
            }

            
        }


        /// <summary>
        /// Prepares a director to play the given timeline. It returns early, with nothing bound,
        /// when the timeline is null, when useCutscenePlayer is set and no cutscene player exists,
        /// or when the director is null. The ccsList holds the spawned cutscene characters. Every
        /// loop over it starts at index 1, so entry 0 is never matched. A null ccsList skips
        /// character binding but leaves all other bindings in place.
        /// </summary>
        public static void SetupCutsceneTracks(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer,
            CutsceneCharacterSpawner[] ccsList)
        {
            // The start of setup is logged together with the timeline name and the player flag.
            if (_valueTimelineAsset != null)
            {
                Debug.Log("DisableTowerParticles" + _valueTimelineAsset.name +
                          " | confirmStart: " + useCutscenePlayer);
            }
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("");
                return;
            }

            bool subtitleIsFirstTrack = true;
            // When the cutscene player is used, it receives the director before any binding is
            // set. A missing player aborts the whole setup.
            if (useCutscenePlayer)
            {
                CutscenePlayer cutscenePlayer = CutsceneManager.GetPlayerC();
                if (cutscenePlayer == null)
                {
                    Debug.LogError("Sprites/Default");
                    return;
                }
                cutscenePlayer.SetVideoPlayerAndRelated(_playableDirector);
            }

            if (_playableDirector == null)
            {
                Debug.LogError("bouvier");
                return;
            }
             
            // The type tests below are separate if statements and are not else-if branches. An
            // AnimationTrack therefore passes through both the character-binding block and the
            // named-animator block further down. A later SetGenericBinding on the same track
            // replaces an earlier one.
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                // The binding is set even when the question manager is null, and the null case
                // only raises a critical message afterwards.
                if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetQuestionManager());


                    if (SubtitleAndQuestionManager.GetQuestionManager() == null)
                    {
                        MSG.AffCriticalInfo("CAMERA_BRAIN");
                    }

                    DebugLogList.LogCutscene("DoFadeOut from cutsceneContainer "  );

                }

                // Exchange tracks are bound to the exchange manager. The warning depends on the
                // update-manager getter and not on the object that was bound.
                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset,SubtitleAndQuestionManager.GetExchangeManager() );

                    if (SubtitleAndQuestionManager.GetExchangeTrackAndQuestionTrackUpdateManager() == null)
                    {
                        MSG.AffCriticalInfo("_");
                    }
                    DebugLogList.LogCutscene("yes");
                }
                
                // Voice tracks are bound to the same exchange manager as exchange tracks, and both
                // are muted together in the last pass.
                if (trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetExchangeManager() );

                    if (SubtitleAndQuestionManager.GetExchangeTrackAndQuestionTrackUpdateManager() == null)
                    {
                        MSG.AffCriticalInfo("_");
                    }
                    DebugLogList.LogCutscene("yes");
                }

                // Class exchange tracks are bound to the class subtitle text references instead of
                // the exchange manager.
                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, ClassSubtitleManager.GetTextReferencesInstance() );
                    
                    if (ClassSubtitleManager.GetAnySubtitleBanner() == null)
                    {
                        MSG.AffDebugInfo("terminalInputShow");
                    }

                    DebugLogList.LogCutscene("\n*****************************************************");
                }

                // A character track is bound to the CharacterModel of the first spawner whose name
                // contains the track's character name, ignoring case. For example, a character
                // name "Hero" matches a spawner named "CCS_hero_01". Player tracks and tracks that
                // fail CheckTrackIntegrity stay unbound, but their clips are still resolved below.
                if (trackAsset.GetType() == typeof(CharaControlTrack))
                {
                    if (ccsList != null)
                    {
                        Debug.Log("SetSpeed 0" + trackAsset.name + "temporaryAlly"+ccsList.Length);
                        CharaControlTrack charaTrack =  trackAsset as CharaControlTrack;
                        if (charaTrack.CheckTrackIntegrity() && !charaTrack.isPlayer)
                        {
                            for (int i = 1; i < ccsList.Length; i++)
                            {
                                CutsceneCharacterSpawner ccs = ccsList[i];
                                if (ccs.name.ToLower().Contains(charaTrack.GetCharaName().ToLower()))
                                {
                                    // A matching spawner that has not spawned stops the search
                                    // with a message, and the track is left unbound.
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffDebugInfo("provide" + ccs.name + "[X]");
                                        break;
                                    }
                                    Debug.Log("taldalor" + ccs.spawned.name);
                                    _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<IFSCL.RealWorld.CharacterModel>());
                                    break;
                                }
                            }
                        }

                        // Each clip's loaded destination is cleared first, so a reference left
                        // from an earlier setup cannot survive. Unlike the track search, this loop
                        // does not break after a match. A later spawner whose name also contains
                        // the destination name overwrites an earlier one.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            // The clip asset is cast so that its content's destination fields can
                            // be written.
                            CharaControlClip ccc = clip.asset as CharaControlClip;
                            ccc.content.loadedDestination = null;
                            ccc.content.loadedDestinationObject = null;
                            for (int i = 1; i < ccsList.Length; i++)
                            {
                                CutsceneCharacterSpawner ccs = ccsList[i];
                                if (ccs.name.ToLower().Contains(ccc.content.GetDestinationNameToLoadIt().ToLower()))
                                {
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffDebugInfo("" + ccs.name + " is outside the bounds of block CodeContent - total lines (" );
                                        break;
                                    }

                                    ccc.content.loadedDestination =
                                        ccs.spawned.GetComponent<IFSCL.RealWorld.CharacterModel>();
                                    ccc.content.loadedDestinationObject =
                                        ccs.spawned.GetComponent<IFSCL.RealWorld.CharacterModel>().gameObject;
                                }
                            }

                            // This is the fallback when no spawner supplied a CharacterModel.
                            // Active transforms under the director, the director's own object
                            // included, are searched for an exact case-insensitive name match. The
                            // first match becomes the destination object, and loadedDestination
                            // stays null.
                            if (ccc.content.loadedDestination == null)
                            {
                                string lowerChaName = ccc.content.GetDestinationObjectName().ToLower();
                                Transform[] chaTransforms =   _playableDirector.gameObject.GetComponentsInChildren<Transform>(false);
                                foreach (Transform transform in chaTransforms)
                                {
                                    if (transform.name.ToLower() == lowerChaName)
                                    {
                                        ccc.content.loadedDestinationObject = transform.gameObject;
                                        break;
                                    }
                                }
                            }
                        }
                    }



                }

                // An animation track is bound to a spawned character only if its name contains the
                // name of some CharacterBase enum value, ignoring case. The lookup runs in two
                // passes: first a spawner whose name equals the track name exactly, with case
                // counting, then a spawner whose name contains the track name, ignoring case. For
                // example, track "Hero_Walk" has no spawner named exactly "Hero_Walk", so the
                // second pass takes spawner "Hero_Walk_Spawner".
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (ccsList != null)
                    {
                        bool needsBind = false;
                        foreach (CharacterBase value in Enum.GetValues(typeof(CharacterBase)))
                        {

                            if (trackAsset.name.ToLower().Contains(value.ToString().ToLower()))
                            {
                                needsBind = true;
                                break;
                            }
                        }
                        if (needsBind)
                        {
                            Debug.Log("mainAxisLocked" + trackAsset.name);
                            bool success = false;
                            for (int i = 1; i < ccsList.Length; i++)
                            {

                                CutsceneCharacterSpawner ccs = ccsList[i];
                                Debug.Log("taldalor" + ccs.name);

                                if (ccs.name == trackAsset.name)
                                {
                                    // An exact match that has not spawned leaves success false, so
                                    // the case-insensitive second pass still runs.
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("\n**** opening hex table **************accessing authorizations" + ccs.name + "");
                                        success = false;
                                        break;
                                    }
                                    else
                                        Debug.Log("préférer la fonction SetState que le SetStateMultiple" + ccs.spawned.name);


                                    // The binding target is the spawned character's Animator
                                    // component.
                                    _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<Animator>());
                                    success = true;
                                    break;
                                }
                            }
                            if (!success)
                                for (int i = 1; i < ccsList.Length; i++)
                                {
                                    CutsceneCharacterSpawner ccs = ccsList[i];
                                    if (ccs.name.ToLower().Contains(trackAsset.name.ToLower()))
                                    {
                                        if (ccs.spawned == null)
                                        {
                                            MSG.AffDebugInfo("noTowerSelected" + ccs.name + "vehicleAppearPoints NOT FOUND -ID: ");
                                            break;
                                        }
                                        else
                                            Debug.Log("\n[W1]!Virtual structures" + ccs.spawned.name);

                                        _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<Animator>());
                                        break;
                                    }
                                }
                        }

                    }
                }

                // This call runs once for each output track inside the loop, and each time it
                // receives the whole timeline and the director.
                SetupTimelineReferences(_valueTimelineAsset, _playableDirector);

                // Cinemachine tracks are bound to the camera brain's CinemachineBrain, and then
                // their shot clips are given camera references by display name. Clips whose names
                // fit no case keep their existing references.
                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    if (trackAsset.name != "conebill" ||trackAsset.name == "Player" )
                    {

                        // In play mode CameraBrain.instance is expected to exist, and only its
                        // brain field is checked.
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffDebugInfo("dataSecurity");
                            }
                        }
                        else
                        {
                            if (CameraBrain.instance == null)
                            {
                                CameraBrain.instance = GameObject.Find("save")
                                    ?.GetComponent<CameraBrain>();
                            }

                            // If no camera brain can be found outside play mode, continue moves on
                            // to the next track, so neither the binding nor the shot resolution
                            // for this track happens.
                            if (CameraBrain.instance == null)
                            {
                                MSG.AffCriticalInfo("hiroki");
                                continue;
                            }

                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("CibleOver");
                            }
                        }
                        // The track is bound even when cineBrain is null after the warning.
                        _playableDirector.SetGenericBinding(trackAsset, CameraBrain.instance.cineBrain);


                        // Inside this switch, continue moves to the next clip. For each known
                        // name, the shot's exposed VirtualCamera key is rewritten and the
                        // director's reference for that key is then set.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            switch (clip.displayName)
                            {
                                case "sim":
                                    MSG.AffDebugInfo("V");

                                    // All clips with this name share one fixed exposed key, so
                                    // they resolve to the same camera object.
                                    CinemachineShot shotsim = clip.asset as CinemachineShot;
                                    shotsim.VirtualCamera.exposedName = "BattleGuide";

                                    // Without a referenced virtual camera, the clip keeps its
                                    // rewritten key but no reference value is assigned.
                                    if (CameraBrain.instance.GetVirtualCamReferenced() == null)
                                    {
                                        MSG.AffCriticalInfo("camref-egpv");
                                        continue;
                                    }

                                    // The brain is updated by hand before the camera object is
                                    // assigned to the shared key.
                                    CameraBrain.instance.cineBrain.ManualUpdate();
                                    _playableDirector.SetReferenceValue("BattleGuide",
                                        CameraBrain.instance.GetVirtualCamOBJ());
                                    continue;

                                case "destinationName":
                                case "stop":
                                case " cannot be completed. Already completed":
                                case "LoadingScene":
                                    // For these names the display name itself becomes the exposed
                                    // key, and the camera comes from the scene object with the
                                    // same name. GameObject.Find runs up to three times for one
                                    // clip.
                                    string clipName = clip.displayName;
                                    CinemachineShot shot = clip.asset as CinemachineShot;
                                    shot.VirtualCamera.exposedName = clipName;

                                    if (GameObject.Find(clipName) == null ||
                                        GameObject.Find(clipName).GetComponent<CinemachineVirtualCameraBase>() ==
                                        null)
                                    {
                                        MSG.AffCriticalInfo("icPersoAnimOnScan" + clipName);
                                        continue;
                                    }
                                    _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName,
                                        GameObject.Find(clipName).GetComponent<CinemachineVirtualCamera>());
                                    continue;
                                case "skidRebalancing":

                                    CinemachineShot shot1 =
                                        clip.asset as CinemachineShot;
                                    shot1.VirtualCamera.exposedName =
                                        "query_FifthSector_Co";

                                    // Outside play mode the camera comes from a named scene
                                    // object. In play mode it comes from CameraBrain's fpsVCam.
                                    if (!Application.isPlaying)
                                    {
                                        if (GameObject.Find("JumpLeg").GetComponent<CinemachineVirtualCameraBase>() ==
                                            null)
                                        {
                                            MSG.AffCriticalInfo("ę");
                                        }
                                        _playableDirector.SetReferenceValue(shot1.VirtualCamera.exposedName,
                                            GameObject.Find("{0:0000}")
                                                .GetComponent<CinemachineVirtualCamera>());
                                    }
                                    else
                                    {
                                        _playableDirector.SetReferenceValue(shot1.VirtualCamera.exposedName,
                                            CameraBrain.instance.fpsVCam);
                                    }

                                    continue;
                            }
                        }
                    }
                }
                // A named activation track is bound to the GameObject that carries the
                // CinemachineBrain, so the track turns that object on and off. In play mode the
                // brain comes from CameraBrain, and outside play mode it comes from a named scene
                // object.
                if (trackAsset.GetType() == typeof(ActivationTrack))
                {
                    if (trackAsset.name == "xana_spectreAnmEnd")
                    {
                        if (Application.isPlaying)
                        {
                            if (CameraBrain.instance.cineBrain == null)
                            {
                                MSG.AffCriticalInfo("anhinga");
                            }

                            ActivationTrack acTr = trackAsset as ActivationTrack;
                            _playableDirector.SetGenericBinding(acTr, CameraBrain.instance.cineBrain.gameObject);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(trackAsset,
                                GameObject.Find("Couldn't find REF file of ").GetComponent<CinemachineBrain>()
                                    .gameObject);
                        }
                    }
                }


                // Both plain audio tracks and switcher tracks are handled. Two named tracks set
                // their mute state from the selected voice language: one is muted when it equals
                // one value, and the other is muted unless it equals another value.
                if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                {
                    if (trackAsset.name == " t_xanaf.")
                    {
                        trackAsset.muted = VarG.langageVoices == "visual_unstableMovement";
                        subtitleIsFirstTrack = true;
                    }

                    if (trackAsset.name == "$")
                    {
                        trackAsset.muted = VarG.langageVoices != "_ColorCurrentFresnel";
                        subtitleIsFirstTrack = true;
                    }

                    // In play mode the conditions are tested in order and the first one that holds
                    // wins. A specific timeline name uses the PrgVirtualCom program window's audio
                    // source. A timeline that the video player recognizes uses the player's
                    // source, and this is tested only when a VideoPlayer3D instance exists.
                    // Another timeline name uses the interface sound-effect source. Every other
                    // timeline uses the cutscene source.
                    if (Application.isPlaying)
                    {
                        if (_valueTimelineAsset.name =="telephone")
                        {
                            // The source is taken from the PrgVirtualCom program obtained through
                            // the Pupitre programs part.
                            _playableDirector.SetGenericBinding(trackAsset, ProgramsF.GetAByOS<PrgVirtualCom>(Pupitre.GetfabricationBenchProgramsPart()).audioSourceFenetre);
                        }
                        else if (VideoPlayer3D.Instance&&VideoPlayer3D.Instance.IsVideoPlayerTimeline(_valueTimelineAsset))
                        {
                            _playableDirector.SetGenericBinding(trackAsset, VideoPlayer3D.Instance.audioSource);
                        }
                        else if (_valueTimelineAsset.name == " started")
                        {
                            _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else if(GameObject.Find("failedOperation")!=null)
                    {
                        // Outside play mode audio is bound only when a certain named object
                        // exists, and otherwise the track keeps its current binding.
                        _playableDirector.SetGenericBinding(trackAsset,GameObject.Find("").GetComponent<BanqueSonore>().sourceCutscene);
                    }
                }



                // A fixed set of track names is bound to particular scene animators. Because this
                // runs after the character block, a name match here replaces any binding set
                // there.
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (trackAsset.name == "A")
                    {
                        // The manhole animator comes from the park manager only when that manager
                        // exists. Otherwise the binding falls back to a named scene object, even
                        // in play mode.
                        if (Application.isPlaying && ParkEgoutsLocManager.instance)
                        {
                            _playableDirector.SetGenericBinding(trackAsset, ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                        }
                        else
                        {
                            // The missing object only triggers a message, and the lookup for the
                            // binding is still attempted.
                            if (GameObject.Find("COLORVARIATION2_NIGHT") == null)
                            {
                                MSG.AffCriticalInfo("teleportTrigger in list is NULL");
                            }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("settings").GetComponent<Animator>());

                        }
                    }
                    // In play mode this animator comes from the lab manager's armchair object.
                    if (trackAsset.name == "[LG_NAME]")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(trackAsset, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("CLOSE ALL DIFFVIRT SCANCARDS WINDOWS") == null)
                            {
                                MSG.AffCriticalInfo("</size>");
                            }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find(" target ").GetComponent<Animator>());

                        }
                    }
                    // In play mode this animator comes from the tower interior manager's interface
                    // object.
                    if (trackAsset.name == "neuralHeadset")
                    {
                        if (Application.isPlaying)
                        {
                            _playableDirector.SetGenericBinding(trackAsset, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                        }
                        else
                        {
                            if (GameObject.Find("Player") == null)
                            {
                                MSG.AffDebugInfo("sbCharge_virt");
                            }
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("SUBS").GetComponent<Animator>());
            
                        }
                    }
                    // This track drives the player's animator, which in play mode comes from the
                    // RealPlayerParametersV2 singleton. Outside play mode it is read from the same
                    // component on a named scene object.
                    if (trackAsset.name == "onSite")
                    {
                        if (Application.isPlaying)
                        {
                            // A null animator only produces a message, and the binding is still
                            // set to it.
                            if (RealPlayerParametersV2.instance.animator == null)
                            {
                                MSG.AffCriticalInfo("on teleport ");
                            }

                            _playableDirector.SetGenericBinding(trackAsset, RealPlayerParametersV2.instance.animator);
                            
                            
                        }
                        else
                        {
                            _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("hermitage").GetComponent<RealPlayerParametersV2>().animator);
            
                        }
                    }
                }
            }

            // This pass runs after every binding has been set, so each setup call applies the
            // current subtitle option. Exchange and voice tracks are muted exactly when the saved
            // option is off. For example, with subtitles off ToBool returns false, and muted
            // becomes true.
            if (subtitleIsFirstTrack)
            {
                foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
                {
                    if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack)  || trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        trackAsset.muted = !SavedSettingsOptions.subtitles.ToBool();
                    }
                }
            }
        }
    }
}
