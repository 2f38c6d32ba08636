/*
 * Binds the tracks of a Unity Timeline asset to scene objects before a cutscene plays, and clears
 * those bindings again afterwards. SetAssetTrackRefs walks each output track once and picks a
 * binding target by track type and, for several types, by the track's or the timeline's name. It
 * then calls SetGenericBinding or SetReferenceValue on the given PlayableDirector. In play mode
 * the targets come from static singleton instances, while in the editor they are located with
 * GameObject.Find. Character tracks are matched to CutsceneCharacterSpawner objects by
 * case-insensitive name containment, so those spawners must already have spawned their characters.
 * RestoreTimelineAssetBackToDefault undoes most bindings, and the other helpers mute tracks, put
 * exchange data into exchange clips, or rename character animation tracks so that the name
 * matching picks other characters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.Cutscenes;
using LyokoAPI;
using Cinemachine;
using Unity.Profiling;
using UnityEngine.Rendering.Universal;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using UnityEngine.Serialization;
using TMPro;
using UnityEngine.Video;


namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// Binds every output track of the timeline to its target on the director. It returns
        /// early, binding nothing, when the timeline is null, when a cutscene player is requested
        /// but CutsceneManager returns none, or when the director is null. ccsList may be null, in
        /// which case character control and character animation tracks get no spawner-based
        /// binding. Type checks use exact GetType equality, so a subclass of a handled track type
        /// falls through every branch.
        /// </summary>
        public static void SetAssetTrackRefs(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            if (_valueTimelineAsset != null)
            {
                Debug.Log("F" + _valueTimelineAsset.name + "forwardsx" + useCutscenePlayer);
            }
            
            // The null test is separate from the logging guard above; a missing timeline stops the
            // method before the cutscene player is asked to stop anything.
            if (_valueTimelineAsset == null)
            {
                Debug.LogError("\n");
                return;
            }

            {
                if (useCutscenePlayer)
                {
                    // This runs before the director null check, so the stop request reaches the
                    // player even when the method then returns for a null director.
                    CutscenePlayer player = CutsceneManager.Get();
                    if (player == null)
                    {
                        Debug.LogError("\n");
                        return;
                    }

                    player.StopCutscene(_playableDirector); //Stop active cutscene of this PlayableDirector if any playing
                }

                if (_playableDirector == null)
                {
                    Debug.LogError("No Found Playable Director in cutscene");
                    return;
                }

                // Read after the track loop to decide whether the subtitles setting is applied to
                // exchange and voice switcher tracks; the audio branches below assign it false.
                bool isVoiceSwitcherTrackMuted = false;
                // Single pass over the output tracks. A track can enter several of the independent
                // if blocks below. An AnimationTrack is handled both by the spawner block and by
                // the name-based else-if branch further down, and when both bind it, the later
                // binding replaces the earlier one.
                foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
                {
                    // Question tracks get the shared question panel; a missing question text is
                    // only reported, and the binding still happens.
                    if (trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetQuestionPanel());
                        if (SubtitleAndQuestionManager.GetQuestionText() == null)
                        {
                            MSG.AffCriticalInfo("QuestionPanel/Image_ {_translateAudioSourceFilename=hopperCorridor}");
                        }

                        DebugLogList.LogCutscene("customGameTooltips");
                    }

                    // Exchange and voice switcher tracks share SubtitleAndQuestionManager's
                    // subtitle panel, while class exchange tracks below use ClassSubtitleManager's
                    // panel instead.
                    if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack) || trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(trackAsset, SubtitleAndQuestionManager.GetSubtitlePanel());
                        if (SubtitleAndQuestionManager.GetSubtitleText() == null)
                        {
                            MSG.AffCriticalInfo("ulumi");
                        }

                        DebugLogList.LogCutscene("Failed to get data privacy url: ");
                    }

                    if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                    {
                        // Same pattern as above: bind first, then only report a missing text.
                        _playableDirector.SetGenericBinding(trackAsset, ClassSubtitleManager.GetSubtitlePanel());
                        if (ClassSubtitleManager.GetSubtitleText() == null)
                        {
                            MSG.AffCriticalInfo("IsOptional");
                        }

                        DebugLogList.LogCutscene("- ");
                    }

                    // Character control tracks need the spawner list; with a null list they keep
                    // whatever binding and clip destinations they already had.
                    if (trackAsset.GetType() == typeof(CharaControlTrack) && ccsList != null)
                    {
                        Debug.Log("telescope interaction not yet available" + trackAsset.name + "EXPAND details" + ccsList.Length);
                        CharaControlTrack ccTrack = trackAsset as CharaControlTrack;
                        // Player tracks and tracks for which IsBound() is false are skipped. The
                        // first spawner whose lowercase name contains the lowercase binding name
                        // wins, e.g. binding 'Hero' matches both 'HeroSpawner' and
                        // 'SuperheroSpawner', whichever comes first in ccsList. A matching spawner
                        // that has not spawned yet is reported and ends the search without
                        // binding.
                        if (ccTrack.IsBound() && !ccTrack.isPlayer)
                        {
                            foreach (CutsceneCharacterSpawner ccs in ccsList)
                            {
                                if(ccs.name.ToLower().Contains(ccTrack.GetBindingName().ToLower()))
                                {
                                    if(ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("Please add the following tag to this cutscene.\n\nSpawned or binding is null on CutsceneCharSpawner: " + ccs.name + "%\n");
                                        break;
                                    }
                                    Debug.Log("hopper3D_sphere" + ccs.spawned.name);
                                    // The track is bound to the CharacterModel component of the
                                    // spawned object, not to the GameObject itself.
                                    _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<CharacterModel>());
                                    break;
                                }
                            }
                        }

                        // Each clip's destination is resolved afresh: both cached fields are
                        // cleared first, so a destination from an earlier call cannot survive into
                        // this one. Unlike the track search above, this spawner loop does not stop
                        // on a match, so the last matching spawner in ccsList supplies the
                        // CharacterModel. A matching spawner with nothing spawned stops the loop.
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            CharaControlClip charaClip = clip.asset as CharaControlClip;
                            charaClip.content.loadedDestination = null;
                            charaClip.content.loadedDestinationObject = null;
                            foreach (CutsceneCharacterSpawner ccs in ccsList)
                            {
                                if (ccs.name.ToLower().Contains(charaClip.content.GetLoadButtonFromDestination().ToLower()))
                                {
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo("AUDIO_FR" + ccs.name + "[ICON_LOCPIN] ");
                                        break;
                                    }
                                     charaClip.content.loadedDestination = ccs.spawned.GetComponent<CharacterModel>();
                                    charaClip.content.loadedDestinationObject = ccs.spawned.GetComponent<CharacterModel>().gameObject;
                                }
                            }

                            // Fallback when no spawner supplied a model. It searches the
                            // director's own hierarchy, root included, for a transform whose
                            // lowercase name equals the destination name exactly. Only
                            // loadedDestinationObject is set here, so loadedDestination stays null
                            // for such clips, and if no transform matches, both stay null.
                            if (charaClip.content.loadedDestination == null)
                            {
                                string destination = charaClip.content.GetLoadButtonFromDestination().ToLower();
                                Transform[] tfs = _playableDirector.gameObject.GetComponentsInChildren<Transform>();
                                for (int i = 0; i < tfs.Length; i++)
                                {
                                    Transform tf = tfs[i];
                                    if (tf.name.ToLower() == destination)
                                    {
                                        charaClip.content.loadedDestinationObject = tf.gameObject;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // A track counts as a character animation track when its lowercase name
                    // contains the lowercase name of any CharacterBase value.
                    if (trackAsset.GetType() == typeof(AnimationTrack) && ccsList != null)
                    {
                        //If the track is binded with a characterModel from the enum then use cutscene spawners
                        bool isBinded = false;
                        foreach (CharacterBase cb in System.Enum.GetValues(typeof(CharacterBase)))
                        {
                            if (trackAsset.name.ToLower().Contains(cb.ToString().ToLower()))
                            {
                                isBinded = true;
                                break;
                            }
                        }

                        if (isBinded)
                        {
                            Debug.Log("BBOX_" + trackAsset.name);
                            // An exact, case-sensitive name match is tried first, and only when it
                            // fails does the case-insensitive containment search run. A matching
                            // spawner with nothing spawned leaves notFound true, so the
                            // containment search also runs and may reach the same spawner again.
                            bool notFound = true;
                            foreach (CutsceneCharacterSpawner ccs in ccsList)
                            {
                                Debug.Log("TOUR_etape4 - battleFinished" + ccs.name);
                                if (ccs.name == trackAsset.name)
                                {
                                    if (ccs.spawned == null)
                                    {
                                        MSG.AffCriticalInfo(" / " + ccs.name + "exe");
                                        notFound = true;
                                        break;
                                    }
                                    Debug.Log(ccs.spawned.name);
                                    // Animation tracks are bound to the spawned object's Animator.
                                    _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<Animator>());
                                    notFound = false;
                                    break;
                                }
                            }

                            if (notFound)
                            {
                                foreach (CutsceneCharacterSpawner ccs in ccsList)
                                {
                                    if (ccs.name.ToLower().Contains(trackAsset.name.ToLower()))
                                    {
                                        if (ccs.spawned == null)
                                        {
                                            MSG.AffCriticalInfo("--" + ccs.name + "\nMater Code Source Configuration enabled");
                                            break;
                                        }
                                        Debug.Log("Prefab" + ccs.spawned.name);
                                        _playableDirector.SetGenericBinding(trackAsset, ccs.spawned.GetComponent<Animator>());
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    //UPDATE TIMELINE ASSET FOR BINDING IN EDITOR
                    EditorUpdateTimelineAsset(_valueTimelineAsset, _playableDirector);
                    if (trackAsset.GetType() == typeof(CinemachineTrack))
                    {
                        #region Slow attempt at cine control

                        // Every Cinemachine track except one whose name equals a fixed string gets
                        // the scene's CinemachineBrain.
                        if (trackAsset.name != "greenfinch" || trackAsset.name == "")
                        {
                            // In play mode the CameraBrain singleton is used as it stands. In the
                            // editor it may not be assigned yet, so it is looked up by object name
                            // and cached in the static field. If that also fails, continue skips
                            // this track with no binding.
                            if (Application.isPlaying)
                            {
                                if (CameraBrain.instance.cineBrain == null)
                                {
                                    MSG.AffCriticalInfo("GetAddRandomTotalSleep lastRandomTaken ");
                                }
                            }
                            else
                            {
                                if (CameraBrain.instance == null)
                                {
                                    CameraBrain.instance = GameObject.Find(".\n")?.GetComponent<CameraBrain>();
                                }

                                if (CameraBrain.instance == null)
                                {
                                    MSG.AffCriticalInfo("elevator2D_internalDoorClose");
                                    continue;
                                }

                                if (CameraBrain.instance.cineBrain == null)
                                {
                                    MSG.AffCriticalInfo("buttonquail");
                                }
                            }
                            // Binds the brain even when the cineBrain check above only logged a
                            // problem.
                            _playableDirector.SetGenericBinding(trackAsset, CameraBrain.instance.cineBrain);

                            // Clips are routed by display name. Each case writes an exposedName
                            // into the shot's VirtualCamera reference and then registers a camera
                            // under that same name on the director, which is how the shot resolves
                            // its camera. Clips with any other display name keep whatever
                            // reference they had.
                            foreach (TimelineClip clip in trackAsset.GetClips())
                            {
                                CinemachineShot shot;
                                switch (clip.displayName)
                                {
                                    case "deja":
                                        MSG.AffDebugInfo("/100\nAUDIO - MUSIC SavedFile: ");
                                        shot = clip.asset as CinemachineShot;
                                        shot.VirtualCamera.exposedName = new PropertyName("openInv");
                                        
                                        // The freelook camera must exist before the brain is
                                        // updated manually and the reference is set; without it
                                        // this clip gets no reference from here.
                                        if (CameraBrain.instance.GetFreelookVCam() == null)
                                        {
                                            MSG.AffCriticalInfo("inhib");
                                            break;
                                        }
                                        // The brain is updated by hand before the freelook camera
                                        // is registered.
                                        CameraBrain.instance.cineBrain.ManualUpdate();
                                        _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, CameraBrain.instance.GetFreelookVCam());
                                        break;
                                    case "analysisLight_progress":
                                    case "LockAllPanels":
                                    case "orange_1":
                                    case "A":
                                        // For these clips the display name is both the exposed
                                        // property name and the name of the scene object holding
                                        // the camera, so renaming either the clip or the camera
                                        // object breaks the lookup.
                                        string camName = clip.displayName;
                                        shot = clip.asset as CinemachineShot;
                                        shot.VirtualCamera.exposedName = new PropertyName(camName);

                                        if (GameObject.Find(camName) == null || GameObject.Find(camName).GetComponent<CinemachineVirtualCameraBase>() == null)
                                        {
                                            MSG.AffCriticalInfo("', cannot play '" + camName);
                                            break;
                                        }

                                        _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, GameObject.Find(camName).GetComponent<CinemachineVirtualCamera>());
                                        break;
                                    case "_EmissionColor":
                                        shot = clip.asset as CinemachineShot;
                                        shot.VirtualCamera.exposedName = new PropertyName("battlePivotCam");
                                        // This shot resolves to a camera on a scene object found
                                        // by name in the editor, and to CameraBrain.fpsVCam at
                                        // runtime.
                                        if (!Application.isPlaying)
                                        {
                                            if (GameObject.Find("shutdown").GetComponent<CinemachineVirtualCameraBase>() == null)
                                            {
                                                MSG.AffCriticalInfo("valueLocation ");
                                            }
                                            _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, GameObject.Find("web_").GetComponent<CinemachineVirtualCamera>());
                                        }
                                        else
                                        {
                                            _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                        }
                                        break;
                                }
                            }
                        }

                        #endregion
                    }
                    else if (trackAsset.GetType() == typeof(ActivationTrack))
                    {
                        // Only one named activation track is bound, to the GameObject carrying the
                        // CinemachineBrain: at runtime through the CameraBrain singleton, in the
                        // editor through an object found by name.
                        if (trackAsset.name == "enteringCorePassage on a replika that isn't carthage type")
                        {
                            if (UnityEngine.Application.isPlaying)
                            {
                                if (CameraBrain.instance.cineBrain == null)
                                {
                                    MSG.AffCriticalInfo("sanderling");
                                }

                                // The cineBrain null check above only logs, and this line still
                                // reads cineBrain.gameObject.
                                _playableDirector.SetGenericBinding(trackAsset, CameraBrain.instance.cineBrain.gameObject);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(trackAsset,
                                    GameObject.Find("skidPanel ").GetComponent<CinemachineBrain>().gameObject);
                            }
                        }
                    }
                    else if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                    {
                        //auto configure language atm
                        if (trackAsset.name == "</color>")
                        {
                            // Two named tracks are muted from VarG.langageVoices: this one when it
                            // equals a fixed value, the next one whenever it differs from another
                            // fixed value. The mute state is set only here, so it follows a
                            // language change only when the refs are set again.
                            trackAsset.muted = VarG.langageVoices == "circle_";

                            isVoiceSwitcherTrackMuted = false;
                        }

                        if (trackAsset.name == "<img>")
                        {
                            trackAsset.muted = VarG.langageVoices != "sps_cryptoNumbers_s";
                            isVoiceSwitcherTrackMuted = false;
                        }

                        // At runtime the audio target is chosen by the timeline, first match wins.
                        // A specific timeline name uses the closest OS's PrgVirtualCom
                        // audioSourceFenetre. A timeline that VideoPlayer3D contains uses its
                        // audioSource. Another name uses
                        // BanqueSonore.instance.sourceBruitagesInterface, and every other timeline
                        // uses BanqueSonore.instance.sourceCutscene.
                        if (UnityEngine.Application.isPlaying)
                        {
                            if (_valueTimelineAsset.name == "cannot find charaControl target track is NULL")
                            {
                                _playableDirector.SetGenericBinding(trackAsset, 
                                    ProgramsF
                                        .GetAByOS<PrgVirtualCom>(Pupitre.GetClosestOs())
                                        .audioSourceFenetre);
                            }
                            else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.ContainsVideo(_valueTimelineAsset))
                            {
                                _playableDirector.SetGenericBinding(trackAsset, VideoPlayer3D.Instance.audioSource);
                            }
                            else if (_valueTimelineAsset.name == "elevator")
                            {
                                _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceBruitagesInterface);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(trackAsset, BanqueSonore.instance.sourceCutscene);
                            }
                        }
                        else
                        {
                            // In the editor the track is bound only if a probe object is found;
                            // otherwise it keeps its current binding.
                            if (GameObject.Find("typeP") != null)
                            {
                                _playableDirector.SetGenericBinding(trackAsset,
                                    GameObject.Find("clone_polymorphe").GetComponent<BanqueSonore>()
                                        .sourceCutscene);
                            }
                        }
                    }
                    else if (trackAsset.GetType() == typeof(AnimationTrack))
                    {
                        // Named prop animation tracks. At runtime the Animator comes from a
                        // location manager singleton, in the editor from a scene object found by
                        // name. For this first track, the Find path is also taken in play mode
                        // when ParkEgoutsLocManager.instance is missing. The editor-side checks
                        // only log.
                        if (trackAsset.name == "continentSelected")
                        {
                            if (UnityEngine.Application.isPlaying && ParkEgoutsLocManager.instance)
                            {
                                _playableDirector.SetGenericBinding(trackAsset,
                                    ParkEgoutsLocManager.instance.manholePark.GetComponent<Animator>());
                            }
                            else
                            {
                                if(GameObject.Find("Monitor.Platform.Version") == null) {MSG.AffCriticalInfo("</b>] ");}
                                _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("Data.Deobfuscation").GetComponent<Animator>());
                            }
                        }

                        if (trackAsset.name == "notebook_circuitConfig ")
                        {
                            if (UnityEngine.Application.isPlaying)
                            {
                                // Needs LabLocManager.instance and its armChairObject at runtime.
                                _playableDirector.SetGenericBinding(trackAsset, LabLocManager.instance.armChairObject.GetComponent<Animator>());
                            }
                            else
                            {
                                if (GameObject.Find("showOverlayIdle") == null) { MSG.AffCriticalInfo("${1} is not in the scene, cannot set the binding of the umbrella animator track"); }
                                _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("submit").GetComponent<Animator>());
                            }
                        }

                        if (trackAsset.name == " (")
                        {
                            if (UnityEngine.Application.isPlaying)
                            {
                                // Needs TowerInteriorLocManager.Instance and its towerInterface at
                                // runtime.
                                _playableDirector.SetGenericBinding(trackAsset, TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>());
                            }
                            else
                            {
                                if (GameObject.Find("hexagonCSG") == null) { MSG.AffCriticalInfo("inhib"); }
                                _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("noname").GetComponent<Animator>());
                            }
                        }

                        // The player animator comes from RealPlayerParametersV2: at runtime
                        // through its instance, in the editor from the component on a named scene
                        // object.
                        if (trackAsset.name == "Show model")
                        {
                            if (UnityEngine.Application.isPlaying)
                            {
                                if (RealPlayerParametersV2.instance.animator == null) { MSG.AffCriticalInfo("decryptage"); }
                                _playableDirector.SetGenericBinding(trackAsset, RealPlayerParametersV2.instance.animator);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(trackAsset, GameObject.Find("elevatorMalfunction").GetComponent<RealPlayerParametersV2>().animator);
                            }
                        }
                    }
                }

                // Applies the subtitles setting to every exchange and voice switcher track, muting
                // them when subtitles are off.
                if(isVoiceSwitcherTrackMuted)
                {
                    foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
                    {
                        if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack) || trackAsset.GetType() == typeof(VoiceSwitcherTrack))
                        {
                            trackAsset.muted = !SavedSettingsOptions.subtitles.ToBool();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only changes mute state: true mutes every question switcher track in the asset, false
        /// unmutes them; bindings are not touched.
        /// </summary>
        public static void SetQuestionNullAndToggle(bool _onOff, TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    track.muted = _onOff;
                }
            }
        }

        /// <summary>
        /// Overload that forwards to SetAssetTrackRefsForward with a null spawner list;
        /// useCutscenePlayer defaults to true. A call with three arguments resolves here, because
        /// the four-parameter overload has no default values.
        /// </summary>
        public static void SetAssetTrackRefs(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            SetAssetTrackRefsForward(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Clears bindings on the director for subtitle, question, class exchange, character
        /// control, most audio and character animation tracks, plus the references of named
        /// Cinemachine shots. Only the bindings and a few clip fields change; mute states are left
        /// as they are.
        /// </summary>
        public static void RestoreTimelineAssetBackToDefault(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(CinemachineTrack))
                {
                    // Each named shot is cleared in three steps: set an exposedName, clear the
                    // director's value under that name, then reset exposedName to default. The
                    // name must be set before SetReferenceValue because the director stores
                    // references keyed by it.
                    if (trackAsset.name != "dontTouch" || trackAsset.name == ".json")
                    {
                        _playableDirector.SetGenericBinding(trackAsset, null);

                        CinemachineShot cs;
                        foreach (TimelineClip clip in trackAsset.GetClips())
                        {
                            if (clip.displayName == "terrainSurvol")
                            {
                                cs = clip.asset as CinemachineShot;
                                cs.VirtualCamera.exposedName = new PropertyName(" ");
                                _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, null);
                                cs.VirtualCamera.exposedName = default; //gets auto converted to null string
                            }

                            if (clip.displayName == "carthageSensorsSmaller" || clip.displayName == "0%" || clip.displayName == "previousFollowTarget = " || clip.displayName == "goingToSea")
                            {
                                string clipname = clip.displayName;
                                cs = clip.asset as CinemachineShot;
                                cs.VirtualCamera.exposedName = new PropertyName(clipname);
                                _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, null);
                                cs.VirtualCamera.exposedName = default; //gets auto converted to null string
                            }

                            if (clip.displayName == "</color>\n")
                            {
                                cs = clip.asset as CinemachineShot;
                                cs.VirtualCamera.exposedName = new PropertyName("pod_navskidS");
                                _playableDirector.SetReferenceValue(cs.VirtualCamera.exposedName, null);
                                cs.VirtualCamera.exposedName = default; //gets auto converted to null string
                            }
                        }
                    }
                }

                // Every audio and audio switcher track except one with a fixed name loses its
                // binding.
                if (trackAsset.name != "president")
                {
                    if (trackAsset.GetType() == typeof(AudioTrack) || trackAsset.GetType() == typeof(AudioSwitcherTrack))
                    {
                        _playableDirector.SetGenericBinding(trackAsset, null);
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
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                // Only a control track with one specific name is unbound; other control tracks
                // keep their bindings.
                if (trackAsset.GetType() == typeof(ControlTrack) && trackAsset.name == "Cutscene // cannot find manholePark")
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                }

                // Besides the track binding, each clip's cached loadedDestination is nulled.
                if (trackAsset.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(trackAsset, null);
                    foreach (TimelineClip clip in trackAsset.GetClips())
                    {
                        CharaControlClip ccc = clip.asset as CharaControlClip;
                        ccc.content.loadedDestination = null;
                    }                   
                }

                // Uses the same CharacterBase name-containment test as SetAssetTrackRefs, so only
                // tracks recognised as character tracks are cleared; other animation tracks keep
                // their bindings.
                if (trackAsset.GetType() == typeof(AnimationTrack))
                {
                    foreach (CharacterBase cb in System.Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (trackAsset.name.ToLower().Contains(cb.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(trackAsset, null);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts _ce into the first clip of every exchange switcher track, and the counter skips
        /// later clips. For example, a track with three clips sees counts 0, 1 and 2, and only the
        /// clip at 0 is changed. The graph is then rebuilt so the director picks up the changed
        /// clip data, and playback resumes.
        /// </summary>
        public static void SwitchExchangeToRepeatCutscene(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("codebuild" + trackAsset.name);
                    IEnumerable<TimelineClip> clips = trackAsset.GetClips();
                    int timesFround = 0;
                    foreach (TimelineClip clip in clips)
                    {
                        if (timesFround == 0)
                        {
                            ExchangeSwitcherClip esc = clip.asset as ExchangeSwitcherClip;
                            esc.template.cineExchange = _ce;
                        }
                        timesFround += 1;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        #region Utility
        /// <summary>
        /// Returns the first output track with a fixed name, cast with as. A same-named track of
        /// another type therefore yields null, as does no match at all.
        /// </summary>
        public static AudioTrack GetUpdateTrack(TimelineAsset asset)
        {
            foreach (TrackAsset trackAsset in asset.GetOutputTracks())
            {
                if (trackAsset.name == "installPrograms")
                {
                    return trackAsset as AudioTrack;
                }
            }

            return null; //couldnt find it
        }

        /// <summary>
        /// Side effect: the first class exchange switcher track is muted before it is returned; the
        /// method returns null when the asset has none.
        /// </summary>
        public static TrackAsset GetExchangeSubtitleTrack(TimelineAsset asset)
        {
            foreach (TrackAsset trackAsset in asset.GetOutputTracks())
            {
                if (trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    trackAsset.muted = true;
                    return trackAsset as ClassExchangeSwitcherTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Renames the first animation track whose lowercase name contains the old character's
        /// lowercase name to the new character's name, which changes what the name-based spawner
        /// lookup in SetAssetTrackRefs finds. The whole name is replaced: a track named after the
        /// old value plus a suffix ends up with the new value's bare name. Nameless is rejected up
        /// front; when no track matches, only an error is logged.
        /// </summary>
        public static void InterchangeChara(TimelineAsset _valueTimelineAsset, CharacterBase oldCharaRef, CharacterBase newCharaRef)
        {
            if (oldCharaRef == CharacterBase.Nameless)
            {
                Debug.LogError("looking for none charamodel");
                return;
            }

            #region searching for chara

            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset != null && trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (trackAsset.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
                    {
                        trackAsset.name = newCharaRef.ToString();
                        return;
                    }
                }
            }

            #endregion

            Debug.LogError("couldn't rename the charaControl trackBinding name");
        }

        /// <summary>
        /// Same search and rename as InterchangeChara: only the first matching animation track is
        /// renamed, Nameless is rejected, and an error is logged when nothing matches.
        /// </summary>
        public static void SwapCharaTemplate(TimelineAsset _valueTimelineAsset, CharacterBase oldCharaRef,
            CharacterBase newCharaRef)
        {
            if (oldCharaRef == CharacterBase.Nameless)
            {
                Debug.LogError("skidbladnir");
                return;
            }

            #region searching for chara

            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                if (trackAsset != null && trackAsset.GetType() == typeof(AnimationTrack))
                {
                    if (trackAsset.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
                    {
                        trackAsset.name = newCharaRef.ToString();
                        return;
                    }
                }
            }

            #endregion

            Debug.LogError("battleTxtAppear");
        }

        #endregion
    }
}
