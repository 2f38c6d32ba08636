/*
 * Binds the tracks of Unity Timeline cutscene assets to live scene objects and sets which of those
 * tracks are muted. Tracks are found by type, and often by name, through the private finder
 * helpers. AssignBindings is the main entry point: it walks every output track once and picks a
 * target from the track's type and name, taking it from game singletons in play mode and from
 * GameObject.Find lookups in the editor. The replacement methods swap cameras, exchanges or
 * questions into an already bound timeline and then rebuild the director's graph.
 * UnassignBindings_NoRuntime clears the bindings and exposed references that AssignBindings sets.
 * Track bindings are kept on the PlayableDirector, exposed references are resolved through it by
 * name, and several methods write into the shared clip assets themselves.
 */
using Cinemachine;
using LanvoVo;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using System.Linq;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System;
using System.Collections.Generic;

namespace IFSCL.Cutscenes
{
    /// <summary>
    /// Holds only static members and is never instantiated here; every method takes the timeline
    /// asset and, where it binds, the director as arguments.
    /// </summary>
    public abstract class CutsceneTrackBindings
    {
        /// <summary>
        /// Casts every output track to T and returns the first one that is not null, so it finds
        /// the first track of that type in output order. A null asset gives null instead of
        /// throwing.
        /// </summary>
        private static T FindTrack<T>(TimelineAsset asset) where T : TrackAsset
        {
            T result = asset == null ? null : asset.GetOutputTracks().Select(track => track as T).FirstOrDefault(filtered => filtered != null);
            return result;
        }

        /// <summary>
        /// Lazy iterator over the output tracks of type T. A null asset yields an empty sequence,
        /// so callers can loop over it without their own null check.
        /// </summary>
        private static IEnumerable<T> FindTracks<T>(TimelineAsset asset) where T : TrackAsset
        {
            if (asset == null) yield break;
            foreach (var outputNodes in asset.GetOutputTracks())
            {
                if (outputNodes is T track)
                    yield return track;
            }
        }

        /// <summary>
        /// The name comparison is exact and case-sensitive, and only the first track of type T with
        /// that name is returned. It gives null if the asset is null or nothing matches.
        /// </summary>
        private static T FindTrackByName<T>(TimelineAsset asset, string name) where T : TrackAsset
        {
            T result = asset == null ? null : asset.GetOutputTracks().OfType<T>().FirstOrDefault(filtered => filtered.name == name);
            return result;
        }


        /// <summary>
        /// GameObject.Find only sees active objects, so an inactive target counts as missing. In
        /// that case an error is reported and null is returned, which the callers then bind as a
        /// null target.
        /// </summary>
        private static Animator FindAnimatorInScene(string goName)
        {
            GameObject goResult = GameObject.Find(goName);

            if (goResult == null)
            {
                MSG.AffCriticalInfo("Cutscene // cannot find " + goName);
            }

            // The null-conditional keeps a missing object from throwing; the caller gets null as
            // well if the object exists but has no Animator.
            Animator animatorResult = goResult?.GetComponent<Animator>();
            return animatorResult;
        }

        /// <summary>
        /// when using it, need to player cutscene play again to be updated
        /// </summary>
        public static TrackAsset SetupAudio_SUBS_Track(TimelineAsset asset, bool manageSubtitleMuting)
        {
            // Only an ExchangeSwitcherTrack named exactly "SUBS" is affected. Other subtitle
            // tracks keep their mute state.
            var overallTrack = FindTrackByName<ExchangeSwitcherTrack>(asset, "SUBS");

            if (overallTrack != null)
            {
                // The track is muted when the saved subtitles option reads false. When
                // manageSubtitleMuting is false, the track is returned with its mute state
                // unchanged.
                if (manageSubtitleMuting)
                    overallTrack.muted = SavedSettingsOptions.subtitles.ToBool() == false;
            }

            return overallTrack;
        }


        /// <summary>
        /// when using it, need to player cutscene play again to be updated
        /// </summary>
        public static TrackAsset SetupClassSUBS_Track(TimelineAsset asset)
        {
            // Takes the first ClassExchangeSwitcherTrack whatever its name and always unmutes it,
            // ignoring the subtitles setting that SetupAudio_SUBS_Track applies.
            var overallTrack = FindTrack<ClassExchangeSwitcherTrack>(asset);

            if (overallTrack != null)
            {
                overallTrack.muted = false;
            }

            return overallTrack;
        }


        public static void MuteQuestionsTrack(bool onOff, TimelineAsset asset)
        {
            // Every QuestionSwitcherTrack is affected, not just the first: true mutes them all and
            // false unmutes them all.
            var tracks = FindTracks<QuestionSwitcherTrack>(asset);

            foreach (var track in tracks)
            {
                track.muted = onOff;
            }
        }


        public static AudioTrack SetupAudio_EN_Track(TimelineAsset asset)
        {
            // Looks up the English voice track by exact name without changing its binding or mute
            // state; AssignBindings decides which language track plays.
            var sound = FindTracks<AudioTrack>(asset).FirstOrDefault(t => t.name == ("AUDIO_EN"));
            return sound;
        }

        public static AudioTrack SetupAudio_FR_Track(TimelineAsset asset)
        {
            var sound = FindTracks<AudioTrack>(asset).FirstOrDefault(t => t.name == ("AUDIO_FR"));
            return sound;
        }


        /// <summary>
        /// Rebinds the Activation tracks to the given camera object, then rebuilds the graph. With
        /// andResume left true, a paused director carries on playing.
        /// </summary>
        public static void AssignBindingsActiveVCAMReplacement(CinemachineVirtualCamera vcam, TimelineAsset timelineAsset, PlayableDirector playableDirector, bool andResume = true)
        {
            foreach (var track in FindTracks<ActivationTrack>(timelineAsset))
            {
                DebugLogList.LogCutscene("track name found " + track.name);

                // Each activation track that has a clip is bound to the camera's GameObject. The
                // graph is rebuilt afterwards because bindings are read when the graph is built.
                var clip = track.GetClips().FirstOrDefault();
                if (clip != null)
                {
                    // A null vcam clears the binding instead of setting one. An activation track
                    // with no clips keeps its old binding.
                    playableDirector.SetGenericBinding(track, vcam == null ? null : vcam.gameObject);
                }
            }

            // Without the rebuild, a director that is already playing would keep the old
            // activation targets until its graph was rebuilt another way.
            playableDirector.RebuildGraph();
            if (andResume)
                playableDirector.Resume();
        }


        public static void AssignBindingsVcamReplacement(CinemachineVirtualCamera vcam, TimelineAsset timelineAsset, PlayableDirector playableDirector, bool andResume = true)
        {
            // Only the first clip of each Cinemachine track is changed; later shots on the same
            // track keep their cameras.
            foreach (var track in FindTracks<CinemachineTrack>(timelineAsset))
            {
                DebugLogList.LogCutscene("track name found " + track.name);

                var clip = track.GetClips().FirstOrDefault();

                if (clip?.asset is CinemachineShot clipCinemachineShot)
                {
                    // This writes the default value of the exposed reference into the shared shot
                    // asset, not into the director. Unity uses that default only when the director
                    // holds no reference under the shot's exposed name, so a reference already
                    // stored by AssignBindings takes priority.
                    clipCinemachineShot.VirtualCamera.defaultValue = vcam;
                }
            }

            // The rebuild makes the playing graph pick up the new shot camera; the change to the
            // asset alone does not reach the running graph.
            playableDirector.RebuildGraph();
            if (andResume)
                playableDirector.Resume();
        }

        /// <summary>
        /// Puts cex on the first clip of every ExchangeSwitcherTrack and reports when no such track
        /// or clip turned up. It does not rebuild the graph, so a cutscene that is already playing
        /// has to be replayed to use the new exchange.
        /// </summary>
        public static void AssignCexReplacement(CineExchange cex, TimelineAsset timelineAsset)
        {
            bool isTrack = false;
            bool isClip = false;
            foreach (var track in FindTracks<ExchangeSwitcherTrack>(timelineAsset))
            {
                DebugLogList.LogCutscene("track name found " + track.name);
                // The first clip of the track is the only one checked; a track with no clips also
                // goes to the error branch, because the null-conditional makes the pattern test
                // fail.
                var clip = track.GetClips().FirstOrDefault();
                if (clip?.asset is ExchangeSwitcherClip exSwitcherClip)
                {
                    exSwitcherClip.template.cineExchange = cex;
                    isClip = true;
                }
                else
                    MSG.AffCriticalInfo("cclip isn't ExchangeSwitcherClip");

                // Set for every track of the right type, even when its clip was not usable. With
                // one track whose first clip has another asset type, only the "clip not found"
                // message is raised after the loop.
                isTrack = true;
            }

            if (!isTrack)
                MSG.AffCriticalInfo("track not found for assignCexReplacement " + cex);
            if (!isClip)
                MSG.AffCriticalInfo("clip not found for assignCexReplacement " + cex);

        }



        public static void AssignBindingsControlTrack(TimelineAsset timelineAsset, PlayableDirector playableDirector)
        {
            // Fills the exposed references of ControlTrack clips. A track named "VirtualCom3D"
            // gets the VirtualCom3D object, and every other control track gets the matching
            // location or cutscene PlayableDirector.
            foreach (var track in FindTracks<ControlTrack>(timelineAsset))
            {
                var clips = track.GetClips();

                if (track.name == "VirtualCom3D")
                {
                    // The singleton is looked up in the scene only when it is not yet set, and it
                    // is then cached for later calls. If the object cannot be found, only this
                    // track is skipped and the loop goes on.
                    if (VirtualCom3D.Instance == null)
                    {
                        var go_virtualCom3D = GameObject.Find("VirtualCom3D");
                        if (go_virtualCom3D == null)
                        {
                            MSG.AffCriticalInfo("Cutscene // cannotFind VirtualCom3D");
                            continue;
                        }

                        VirtualCom3D.Instance = go_virtualCom3D.GetComponent<VirtualCom3D>();
                    }

                    // Every clip on this track points at the same VirtualCom3D object, since each
                    // is set under its own exposed name.
                    foreach (var clip in clips)
                    {
                        var controlClip = clip.asset as ControlPlayableAsset;
                        // The clip asset is cast with as, so the track's clips are expected to be
                        // ControlPlayableAssets.
                        playableDirector.SetReferenceValue(controlClip.sourceGameObject.exposedName, VirtualCom3D.Instance.gameObject);
                    }
                }

                // Dynamic track binding
                else
                {
                    // In the editor the stage singleton may not have been set by play-mode
                    // startup, so it is taken from the scene object named "RealWorld".
                    if (RealWorldStage.instance == null && !Application.isPlaying)
                        RealWorldStage.instance = GameObject.Find("RealWorld").GetComponent<RealWorldStage>();

                    // In the editor, the loaded location list is rebuilt from the configured
                    // locations each time this runs, so the matching below has targets. In play
                    // mode, the list filled elsewhere by LocManager is used as it stands.
                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("<color=cyan>ASSIGNING</color>");
                        // Clearing first stops locations from being added twice when the editor
                        // binds again.
                        LocManager.loadedList.Clear();
                        LocConfig.PRE_LOAD();
                        foreach (var loc in LocConfig.loaded)
                        {
                            // Configured locations with no matching scene object are left out of
                            // the list.
                            if (LocManager.FindGameObject(loc.location) != null)
                                LocManager.loadedList.Add(LocManager.FindGameObject(loc.location));
                        }
                    }


                    // Each clip is matched by its display name. The last matching playable found
                    // sets the clip's exposed reference, because each later SetReferenceValue with
                    // the same name overwrites the earlier one.
                    foreach (var clip in clips)
                    {
                        foreach (var loc in LocManager.loadedList)
                        {
                            foreach (var _playable in loc.linkedPlayables)
                            {
                                if (_playable == null)
                                {
                                    Debug.LogError(loc.name + " _playable in linkedPlayables not assigned");
                                    continue;
                                }
                                if (_playable.playableAsset == null)
                                {
                                    Debug.LogError(loc.name + " _playable.playableAsset in linkedPlayables not assigned");
                                    continue;
                                }

                                // A playable matches when the clip's display name equals either
                                // the playable's timeline asset name or the playable's GameObject
                                // name, with exact case.
                                if (clip.displayName == _playable.playableAsset.name
                                || clip.displayName == _playable.name
                                )
                                {
                                    var controlClip = clip.asset as ControlPlayableAsset;
                                    // The clip's sourceGameObject is resolved through the
                                    // director, so the reference is stored on playableDirector and
                                    // not on the shared clip asset.
                                    playableDirector.SetReferenceValue(controlClip.sourceGameObject.exposedName,
                                    _playable.gameObject
                                    );
                                    DebugLogList.LogCutscene("<color=cyan>ASSIGNING </color>" + _playable.playableAsset.name);
                                }
                            }
                        }
                        // Cutscene directors registered on the stage are matched after the
                        // locations, so on a name clash they win.
                        if (RealWorldStage.instance != null)
                        {
                            foreach (var otherPD in RealWorldStage.instance.otherCutscenesPlayables)
                            {

                                // Entries here are not checked for null as the location playables
                                // are, so each entry is expected to have a playable asset.
                                if (clip.displayName == otherPD.playableAsset.name
                                || clip.displayName == otherPD.name
                                )
                                {
                                    var controlClip = clip.asset as ControlPlayableAsset;
                                    playableDirector.SetReferenceValue(controlClip.sourceGameObject.exposedName,
                                    otherPD.gameObject
                                    );
                                    DebugLogList.LogCutscene("<color=cyan>ASSIGNING </color>" + otherPD.playableAsset.name);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In every ExchangeSwitcherTrack, clip 0 receives cex. With the cex_and_answers pattern, a
        /// question, and questionedOnce false, the next clips receive the question's answer
        /// exchanges in order. The QuestionSwitcherTrack's first clip receives ceq, and the graph
        /// is rebuilt and resumed at the end.
        /// </summary>
        public static void AssignBindingsExchangeReplacement(
            CineExchange cex,
            TimelineAsset timelineAsset,
            PlayableDirector playableDirector,
            LCTPattern lctPattern = LCTPattern.basic,
            CineEventQuestion ceq = null,
            bool questionedOnce = false)
        {
            foreach (var track in timelineAsset.GetOutputTracks())
            {
                if (track is ExchangeSwitcherTrack)
                {
                    DebugLogList.LogCutscene("track name found " + track.name);

                    // Both counters restart for each exchange track: cexClipID is the clip's
                    // position, and cexExchangeID is the next answer to hand out.
                    int cexClipID = 0;
                    int cexExchangeID = 0;
                    var cclips = track.GetClips();
                    foreach (var cclip in cclips)
                    {
                        var exSwitcherClip = cclip.asset as ExchangeSwitcherClip;
                        // A first clip with another asset type is skipped, but it still counts as
                        // position 0, so it cannot take an answer.
                        if (cexClipID == 0 && exSwitcherClip != null)
                        {
                            exSwitcherClip.template.cineExchange = cex;
                        }

                        // assignement only for exchange in question pattern
                        if (lctPattern == LCTPattern.cex_and_answers
                         && cexClipID > 0
                         && ceq != null
                         && cexExchangeID <= ceq.valueCineExchanges.Length - 1
                         && !questionedOnce)
                        {
                            // Example: with two answers and four clips, clip 1 gets answer 0, clip
                            // 2 gets answer 1, and clip 3 gets nothing because the counter 2 is
                            // above Length - 1 = 1. With more than three answers, every later clip
                            // raises this error and none is assigned.
                            if (ceq.valueCineExchanges.Length > 3)
                            {
                                MSG.AffCriticalInfo("doesn't support yet more than 3 answers");
                            }
                            else
                            {
                                exSwitcherClip.template.cineExchange = ceq.valueCineExchanges[cexExchangeID];
                                cexExchangeID++;
                            }
                        }
                        // The counter goes up for every clip, so an answer clip's position is
                        // always at least 1.
                        cexClipID++;
                    }
                }

                // Only the first clip of the question track receives the question event.
                if (ceq != null
                && track is QuestionSwitcherTrack)
                {
                    DebugLogList.LogCutscene("track name found " + track.name);
                    var clipQuestionSwitch = track.GetClips().FirstOrDefault();
                    if (clipQuestionSwitch?.asset is QuestionSwitcherClip qSwitcherClip)
                    {
                        qSwitcherClip.template.cineQuestionEvent = ceq;
                    }
                }
            }

            // Rebuilding makes the changed clip templates take effect in the running graph, and
            // Resume carries on playback if it was paused.
            playableDirector.RebuildGraph();
            playableDirector.Resume();
        }

        public static void ReAssignBindings_VCamGameplay(PlayableDirector playableDirector, TimelineAsset timelineAsset, LocationProperty locForced)
        {
            // The guard lets this be called before a cutscene is set up; in that case it only logs
            // and does nothing.
            if (playableDirector == null || timelineAsset == null)
            {
                DebugLogList.LogCutscene("ReAssignBindings_VCamGameplay // no director/timelineAsset assigned yet");
                return;
            }

            // Tracks named "NOREBIND" are skipped here and in the other binders, so their camera
            // stays as it was set by other code.
            foreach (var track in FindTracks<CinemachineTrack>(timelineAsset))
            {
                // cinemachine track reasigned by cutenum functions
                if (track.name == "NOREBIND")
                    continue;

                // Every clip named "vcam_gameplay" is rebound, not just the first, each one to the
                // gameplay camera of locForced.
                var clips = track.GetClips();

                foreach (var clip in clips)
                {
                    if (clip.displayName == "vcam_gameplay")
                    {
                        Debug.Log("ReAssignBindings_VCamGameplay " + locForced.ToString());
                        AssignVcamGameplay(playableDirector, clip, locForced);

                        // The rebuild and evaluation happen only when the director already has a
                        // valid graph, so this does not create a graph for a cutscene that is not
                        // playing. Evaluate applies the new camera at once without moving the
                        // playhead.
                        if (playableDirector.playableGraph.IsValid())
                        {
                            playableDirector.RebuildGraph();
                            playableDirector.Evaluate();
                        }
                    }
                }
            }
        }

        public static void UnassignBindings_NoRuntime(PlayableDirector playableDirector, TimelineAsset timelineAsset)
        {

            // Undoes what AssignBindings sets on the director: track bindings for the tracks it
            // binds, exposed camera references, and the loaded targets stored on CharaControl
            // clips.
            foreach (var track in timelineAsset.GetOutputTracks())
            {
                // Tracks named "NOREBIND" keep their brain binding and camera references.
                if (track is CinemachineTrack && track.name != "NOREBIND")
                {
                    playableDirector.SetGenericBinding(track, null);
                    var clips = track.GetClips();

                    foreach (var clip in clips)
                    {
                        var cShot = clip.asset as CinemachineShot;
                        if (cShot == null) continue;


                        // Names are compared in lower case here, whereas AssignBindings matches
                        // them by exact case, so "vcam_bridgeR" is matched as "vcam_bridger".
                        var name = clip.displayName.ToLower();
                        switch (name.ToLower())
                        {
                            case "vcam_gameplay": case "vcam_bridge":
                            case "vcam_bridger": case "vcam_woodsroad":
                            case "vcam_fps": case "vcam_social": case "vcam_templemain":
                                // The FPS shot uses the exposed name "vcam_FPS_CAM" that
                                // AssignBindings gave it. Other shots use their display name,
                                // which is the exposed name AssignBindings set for them.
                                string vcName = clip.displayName.ToLower() == "vcam_fps" ? "vcam_FPS_CAM" : clip.displayName;


                                // The exposed name is set back only long enough to clear the
                                // director's reference under it, and is then set to null on the
                                // shared shot asset.
                                cShot.VirtualCamera.exposedName = vcName;
                                playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, null);
                                cShot.VirtualCamera.exposedName = null;
                                break;
                        }
                    }
                }

                // Audio tracks lose their AudioSource binding unless they are named "NOREBIND".
                if (track.name != "NOREBIND" && track is AudioTrack)
                {
                    playableDirector.SetGenericBinding(track, null);
                }

                // These are the banner, question and synth tracks that AssignBindings binds to
                // scene managers.
                if (track is ExchangeSwitcherTrack
                || track is ClassExchangeSwitcherTrack
                || track is QuestionSwitcherTrack
                || track is SyntheControlTrack)
                {
                    playableDirector.SetGenericBinding(track, null);
                }

                if (track is ControlTrack && track.name == "VirtualCom3D")
                {
                    playableDirector.SetGenericBinding(track, null);
                }

                // Besides the track binding, the loaded target stored on each clip's content is
                // cleared. That target lives on the clip asset, not on the director.
                if (track is CharaControlTrack)
                {
                    playableDirector.SetGenericBinding(track, null);

                    var clips = track.GetClips();
                    foreach (var clip in clips)
                    {
                        var controlTrackAsset = clip.asset as CharaControlClip;
                        // Only loadedDestination is cleared here; loadedDestinationObject is reset
                        // when AssignBindings next runs.
                        controlTrackAsset.content.loadedDestination = null;
                    }
                }


                if (track is AnimationTrack)
                {
                    // A track counts as a character track when its lower-cased name contains any
                    // CharacterBase value's name in lower case. This is the same test
                    // AssignBindings uses before binding spawned characters.
                    bool isCharamodel = System.Enum.GetValues(typeof(CharacterBase))
                        .Cast<CharacterBase>()
                        .Any(c => track.name.ToLower().Contains(c.ToString().ToLower()));

                    // These names are the fixed animation tracks that AssignBindings binds to
                    // scene animators in its switch on track name.
                    bool weirdColliders =
                        track.name == "ELEVATOR3D_EXT"
                        || track.name == "ELEVATOR3D_EXTANIM"
                        || track.name == "ARMCHAIR"
                        || track.name == "TOWERINTERFACE"
                        || track.name == "REAL_PLAYER"
                        || track.name == "SPLIT_FADING";

                    if (isCharamodel || weirdColliders)
                    {
                        playableDirector.SetGenericBinding(track, null);
                    }
                }


                // Tracks that DynamicTrackBinding resolves by name and tag are cleared too,
                // matching the dynamic bindings that AssignBindings sets.
                if (track is ActivationTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.activationTrack) != null
                || track is AnimationTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.animationTrack) != null
                || track is ControlTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.controlTrack) != null
                )
                {
                    playableDirector.SetGenericBinding(track, null);
                }
            }
        }


        public static void InterchangeChara(TimelineAsset timelineAsset, CharacterBase oldCharaRef, CharacterBase newCharaRef)
        {
            // CharacterBase.none is refused with an error, since searching for it would match
            // nothing meaningful. A null or destroyed timeline asset makes this return quietly.
            if (oldCharaRef == CharacterBase.none) { Debug.LogError("looking for none charamodel"); return; }
            if (!timelineAsset) return;

            foreach (var track in FindTracks<AnimationTrack>(timelineAsset))
            {
                // Only the first animation track whose name contains the old character's name is
                // renamed. Later matches keep their names, and so do tracks on other track types.
                if (track.name.ToLower().Contains(oldCharaRef.ToString().ToLower()))
                {
                    // The whole name is replaced by the new value's enum name. Any other text in
                    // the old track name is lost, and the character match in AssignBindings then
                    // uses the new name.
                    track.name = newCharaRef.ToString();
                    return;
                }
            }
        }


        public static void MuteGroupBindings(string groupTrackName, TimelineAsset timelineAsset, bool doMute)
        {

            // Only root tracks are searched, so a group is found only when it sits at the top
            // level. Only the first one with that exact name is changed.
            foreach (var track in timelineAsset.GetRootTracks())
            {
                if (track.name == groupTrackName)
                {
                    track.muted = doMute;

                    return;
                }
            }

        }

        public static void AssignBaseCam(PlayableDirector playableDirector, TimelineAsset timelineAsset)
        {
            foreach (var track in FindTracks<CinemachineTrack>(timelineAsset))
            {
                // Only a clip whose display name is exactly "CTVcam_0" is bound; Cinemachine
                // tracks without one are skipped.
                var clip = track.GetClips().FirstOrDefault(c => c.displayName == "CTVcam_0");

                if (clip is null) continue;

                if (clip.asset is CinemachineShot clipCinemachineShot)
                {
                    // Passing true makes the search include inactive children, and the director's
                    // own GameObject is searched too. The first CinemachineVirtualCamera found
                    // becomes the shot's camera.
                    playableDirector.SetReferenceValue(clipCinemachineShot.VirtualCamera.exposedName, playableDirector.gameObject.GetComponentInChildren<CinemachineVirtualCamera>(true));
                }

            }
        }

        public static void AssignBindings(PlayableDirector playableDirector, TimelineAsset timelineAsset, bool useCutscenePlayer = true)
        {
            // Binds without spawned characters, so CharaControl tracks and character animation
            // tracks are skipped. All other tracks are bound as usual.
            AssignBindings(playableDirector, timelineAsset, useCutscenePlayer, null);
        }
        /// <summary>
        /// Walks each output track once and picks its binding from the track type and name. The
        /// control-track pass runs inside the loop, so it repeats once per output track. Language
        /// mute states are gathered along the way and applied to the subtitle tracks after the
        /// loop.
        /// </summary>
        public static void AssignBindings(PlayableDirector playableDirector, TimelineAsset timelineAsset, bool useCutscenePlayer, CutsceneCharacterSpawner[] ccsList)
        {
            // Assigns all environment settings to timelineAsset
            if (timelineAsset != null)
                Debug.Log("ASSIGN BINDINGS " + timelineAsset.name + " | useCutscenePlayer = " + useCutscenePlayer);

            // The asset is checked before the cutscene player is used, so nothing is bound or
            // registered when it is missing.
            if (timelineAsset == null)
            {
                Debug.LogError("MISSING TIMELINE ASSET");
                return;
            }

            // The director is handed to the cutscene player before it is checked for null.
            if (useCutscenePlayer)
            {
                CutscenePlayer cutscenePlayer = CutsceneManager.GetPlayerC();

                if (cutscenePlayer == null)
                {
                    Debug.LogError("cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?");
                    return;
                }

                cutscenePlayer.SetDirector(playableDirector);
            }

            if (playableDirector == null)
            {
                Debug.LogError("_playableDirector is NULL");
                return;
            }

            bool muteSubtitle = false;

            // The checks below are separate ifs, not else-ifs, so one track can take part in
            // several blocks. For example, an AnimationTrack can be bound to a spawned character
            // and then bound again by a dynamic or fixed-name rule further down.
            foreach (var track in timelineAsset.GetOutputTracks())
            {
                if (track is QuestionSwitcherTrack)
                {
                    // The banner is bound even when it is null, which leaves the track unbound;
                    // the check after it only reports that case.
                    playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetQuestionBanner());
                    if (SubtitleAndQuestionManager.GetQuestionBanner() == null)
                        MSG.AffCriticalInfo("Cutscene // cannot find question banner");
                    DebugLogList.LogCutscene("SET QUESTION");
                }

                if (track is ExchangeSwitcherTrack)
                {
                    playableDirector.SetGenericBinding(track, SubtitleAndQuestionManager.GetAnySubtitleBanner());
                    if (SubtitleAndQuestionManager.GetAnySubtitleBanner() == null)
                        MSG.AffCriticalInfo("Cutscene // cannot find subtitlemanager system");
                    DebugLogList.LogCutscene("SET SUBS");
                }

                if (track is ClassExchangeSwitcherTrack)
                {
                    // Class subtitles use their own static banner on ClassSubtitleManager,
                    // separate from the general subtitle banner used for exchange tracks.
                    playableDirector.SetGenericBinding(track, ClassSubtitleManager.classSubtitleBanner);
                    if (ClassSubtitleManager.classSubtitleBanner == null)
                        MSG.AffCriticalInfo("Cutscene // cannot find classsubtitlemanager system");
                    DebugLogList.LogCutscene("SET CLASSSUBS");
                }


                // assigning AnimationTrackContent / DirectorDistanLoader bindings differently from normal Animation Tracks
                if (track is CharaControlTrack cccTrack && ccsList != null)
                {
                    Debug.Log("CharaControlTrack Found " + track.name + " | ccsListOutsideContainerCount is " + ccsList.Length);

                    // A player track, or one missing its parameters, is never bound to a spawned
                    // character here, but its clips below are still resolved.
                    if (cccTrack.HasAllParams() && !cccTrack.isPlayer)
                    {
                        foreach (var ccs in ccsList)
                        {
                            // The first spawner whose name contains the track's string value,
                            // ignoring case, ends the search. If that spawner has not spawned yet,
                            // the track stays unbound and no other spawner is tried.
                            if (ccs.name.ToLower().Contains(cccTrack.GetStringValue().ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    break;
                                }
                                Debug.Log("Set Binding with CharacterModel " + ccs.spawned.name);


                                playableDirector.SetGenericBinding(track,
                                                                    ccs.spawned.GetComponent<CharacterModel>());
                                break;
                            }
                        }
                    }

                    foreach (var clip in track.GetClips())
                    {
                        // Each clip's content keeps its own destination, so clips on one track can
                        // target different characters.
                        var controlTrackAsset = clip.asset as CharaControlClip;

                        // reset all
                        controlTrackAsset.content.loadedDestination = null;
                        controlTrackAsset.content.loadedDestinationObject = null;

                        // Unlike the track binding above, a successful match does not stop the
                        // loop, so the last spawned matching spawner wins. An unspawned match
                        // stops it at once.
                        foreach (CutsceneCharacterSpawner ccs in ccsList)
                        {
                            if (ccs.name.ToLower().Contains(controlTrackAsset.content.GetDestinationNameToLoadIt().ToLower()))
                            {

                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    break;
                                }

                                controlTrackAsset.content.loadedDestination = ccs.spawned.GetComponent<CharacterModel>();
                                controlTrackAsset.content.loadedDestinationObject = ccs.spawned.GetComponent<CharacterModel>()?.gameObject;
                            }
                        }
                        // When no spawned character matched, the content is pointed at a child
                        // object of the director instead. Only the object is set then, and
                        // loadedDestination stays null.
                        if (controlTrackAsset.content.loadedDestination == null)
                        {
                            string searchedName = controlTrackAsset.content.GetDestinationNameToLoadIt().ToLower();

                            // Searches include inactive children. The name must equal the
                            // destination name in lower case exactly, not just contain it.
                            foreach (var otherPD in playableDirector.gameObject
                                    .GetComponentsInChildren<Transform>(true))
                            {
                                if (otherPD.name.ToLower() == searchedName)
                                {
                                    controlTrackAsset.content.loadedDestinationObject = otherPD.gameObject;
                                    break;
                                }
                            }
                        }

                    }
                }

                // be able to place thecutscene actors individually
                if (track is AnimationTrack
                && ccsList != null
                && System.Enum.GetValues(typeof(CharacterBase))
                            .Cast<CharacterBase>()
                            .Any(c => track.name.ToLower().Contains(c.ToString().ToLower()))
                )
                {
                    Debug.Log("Set Binding with track " + track.name);
                    // binded is also set when the exact match has not spawned yet, so that case
                    // reports an error and skips the looser search below.
                    bool binded = false;
                    foreach (var ccs in ccsList)
                    {
                        Debug.Log("ccsList " + ccs.name);
                        // An exact, case-sensitive name match is tried first, so a spawner named
                        // the same as the track wins over one whose name merely contains it.
                        if (ccs.name == track.name)
                        {
                            if (ccs.spawned == null)
                            {
                                MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                binded = true;
                                break;
                            }
                            Debug.Log("Set Binding with CharacterSpawn " + ccs.spawned.name);

                            playableDirector.SetGenericBinding(track, ccs.spawned.GetComponent<Animator>());
                            binded = true;
                            break;
                        }
                    }
                    if (!binded)
                    {
                        foreach (var ccs in ccsList)
                        {
                            // Fallback, ignoring case: a track named Foo matches a spawner named
                            // foo_A. The first such spawner in ccsList is used.
                            if (ccs.name.ToLower().Contains(track.name.ToLower()))
                            {
                                if (ccs.spawned == null)
                                {
                                    MSG.AffCriticalInfo("ccs.spawned " + ccs.name + " called before it got fully spawned");
                                    break;
                                }
                                Debug.Log("Set Binding with CharacterSpawn " + ccs.spawned.name);

                                playableDirector.SetGenericBinding(track, ccs.spawned.GetComponent<Animator>());
                                break;
                            }
                        }
                    }
                }

                // --------------------------------------------------------
                // Common tags
                // --------------------------------------------------------
                AssignBindingsControlTrack(timelineAsset, playableDirector);

                // Outside play mode the brain is found through GameObject.Find("CameraBrain"),
                // which throws if that object is missing or inactive.
                if (track is CinemachineTrack && track.name != "NOREBIND")
                {
                    if (Application.isPlaying)
                    {
                        if (CameraBrain.instance.cineBrain == null)
                        {
                            MSG.AffCriticalInfo("Cutscene // CameraBrain.instance.cineBrain not found");
                        }
                        // The brain is bound even when it is null; the message above only reports
                        // that case.
                        playableDirector.SetGenericBinding(track, CameraBrain.instance.cineBrain);
                    }
                    else playableDirector.SetGenericBinding(track, GameObject.Find("CameraBrain").GetComponent<CinemachineBrain>());

                    // Each shot's camera is resolved through the director by its exposed name. The
                    // switch below sets that name for the known dynamic cameras and stores the
                    // matching scene camera under it.
                    var clips = track.GetClips();

                    foreach (var clip in clips)
                    {
                        var cShot = clip.asset as CinemachineShot;

                        // dynamic vcam gameplay
                        switch (clip.displayName)
                        {
                            // The gameplay camera comes from the latest viewed location;
                            // ReAssignBindings_VCamGameplay later rebinds it to a given location.
                            case "vcam_gameplay":
                                AssignVcamGameplay(playableDirector, clip, CameraBrain.GetLatestVIEW_Location());
                                break;

                            case "vcam_social":
                                MSG.AffDebugInfo("clip.displayName == social FOUND");
                                cShot.VirtualCamera.exposedName = "vcam_social";

                                // Outside play mode only the exposed name is set. In play mode the
                                // reference is set to the social sequence camera, or to null when
                                // there is none, which clears any earlier camera.
                                if (Application.isPlaying)
                                {
                                    Cinemachine.CinemachineVirtualCameraBase vcam = null;
                                    if (SocialSequence.instance != null)
                                    {
                                        if (SocialSequence.instance.cmv != null)
                                            vcam = SocialSequence.instance.cmv;
                                    }
                                    playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, vcam);
                                }
                                break;

                            // These camera names double as exposed names and as the names of the
                            // scene objects to bind. A clip named "vcam_bridge" therefore resolves
                            // to the active object called "vcam_bridge".
                            case "vcam_bridge":
                            case "vcam_bridgeR":
                            case "vcam_woodsRoad":
                            case "vcam_TempleMain":
                                string cVcamName = clip.displayName;
                                cShot.VirtualCamera.exposedName = cVcamName;

                                // The check accepts any virtual camera base, but the value stored
                                // below is the CinemachineVirtualCamera component of that object,
                                // so an object carrying only another camera type stores null.
                                var goVcam = GameObject.Find(cVcamName);
                                if (goVcam == null || goVcam.GetComponent<CinemachineVirtualCameraBase>() == null)
                                {
                                    MSG.AffCriticalInfo("Cutscene Binding Assignment // cant find CinemachineTrack base of name: " + cVcamName);
                                    break;
                                }

                                playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, goVcam.GetComponent<CinemachineVirtualCamera>());
                                break;


                            // The FPS shot is stored under "vcam_FPS_CAM", not under the clip
                            // name. UnassignBindings_NoRuntime maps it the same way when it clears
                            // the reference.
                            case "vcam_FPS":
                                cShot.VirtualCamera.exposedName = "vcam_FPS_CAM";

                                // In the editor the scene object "vcam_FPS" is used; GetComponent
                                // after a failed Find throws after the message is logged.
                                if (!Application.isPlaying)
                                {
                                    if (GameObject.Find("vcam_FPS")?.GetComponent<CinemachineVirtualCameraBase>() == null)
                                    {
                                        MSG.AffCriticalInfo("Cutscene // cant Find base");
                                    }
                                    playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, GameObject.Find("vcam_FPS").GetComponent<CinemachineVirtualCamera>());
                                }
                                else
                                {
                                    // In play mode the camera comes from the gameplay brain's own
                                    // FPS camera field, with no lookup by name.
                                    playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName, CameraBrain.instance.fpsVCam);
                                }
                                break;
                        }
                    }
                }

                // GetDynamic is called twice, once to test for a match and once to fetch the
                // binding target.
                if (track is ActivationTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.activationTrack) != null)
                {
                    playableDirector.SetGenericBinding
                    (
                        track,
                        DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.activationTrack).gameObject
                    );
                }
                if (track is AnimationTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.animationTrack) != null)
                {
                    playableDirector.SetGenericBinding
                    (
                        track,
                        DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.animationTrack).GetComponent<Animator>()
                    );
                }

                if (track is ControlTrack && DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.controlTrack) != null)
                {
                    playableDirector.SetGenericBinding
                    (
                        track,
                        DynamicTrackBinding.GetDynamic(track.name, TrackTypeTag.controlTrack).gameObject
                    );
                }

                // Exactly one of the two Earth render tracks plays: the grey one when the aeGrey
                // story constant is on, the normal one otherwise.
                if (track is SimpleVideoPlayableTrack svpTrack)
                {
                    if (track.name == "RenderEarthS3")
                    {
                        track.muted = StoryConstantREF.GetByEnum(StoryConstantType.aeGrey).IsOn()
                        ;
                        // The graph is rebuilt after each mute change so that a director which is
                        // already playing uses the new mute state.
                        playableDirector.RebuildGraph();
                    }
                    if (track.name == "RenderGreyEarthS3")
                    {
                        track.muted = !StoryConstantREF.GetByEnum(StoryConstantType.aeGrey).IsOn()
                        ;
                        playableDirector.RebuildGraph();
                    }
                }


                if (track is AudioTrack)
                {
                    // With langageVoices "fr", AUDIO_EN is muted and AUDIO_FR plays; any other
                    // value gives the opposite. Finding either track turns on the subtitle muting
                    // step after the loop.
                    if (track.name == "AUDIO_EN")
                    {
                        track.muted = VarG.langageVoices == "fr";
                        muteSubtitle = true;
                    }

                    if (track.name == "AUDIO_FR")
                    {
                        track.muted = VarG.langageVoices != "fr";
                        muteSubtitle = true;
                    }


                    // In play mode the target source is chosen in priority order: the VirtualCom
                    // window, then the 3D video player, then the SFX track name, then the general
                    // cutscene source.
                    if (Application.isPlaying)
                    {
                        if (timelineAsset.name == "VirtualCom")
                        {
                            // When GetClosestOs returns 0, the VirtualCom audio track keeps
                            // whatever binding it already had. The delegate is optional, so a null
                            // delegate leaves the track unbound.
                            if (Pupitre.GetClosestOs() != 0)
                                playableDirector.SetGenericBinding(track, ProgramsBridge.virtualComClosestAudioSourceFenetre?.Invoke());
                        }
                        else if (VideoPlayer3D.Instance && VideoPlayer3D.Instance.IsVideoPlayerTimeline(timelineAsset))
                        {
                            // A timeline that the 3D video player recognises as its own sends its
                            // audio to the player's own AudioSource.
                            playableDirector.SetGenericBinding(track, VideoPlayer3D.Instance.audioSource);
                        }
                        else if (track.name == "SFX")
                        {
                            // A track named "SFX" plays through the interface sound-effects source
                            // instead of the cutscene source.
                            playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceBruitagesInterface);
                        }
                        else
                        {
                            playableDirector.SetGenericBinding(track, BanqueSonore.instance.sourceCutscene);
                        }
                    }
                    else
                    {
                        // In the editor the cutscene source on the "OverallAudio" object's
                        // BanqueSonore is bound; if that object is absent the binding is left
                        // unchanged.
                        var go_audio = GameObject.Find("OverallAudio");
                        if (go_audio != null) playableDirector.SetGenericBinding(track, go_audio.GetComponent<BanqueSonore>()?.sourceCutscene);
                    }
                }

                if (track is SyntheControlTrack)
                {
                    // In play mode the synth comes from the running CutscenePlayer instance, and
                    // in the editor from CutsceneManager.GetPlayerC, the same player used when
                    // registering the director.
                    playableDirector.SetGenericBinding(track, Application.isPlaying ? CutscenePlayer.Instance.synthe : CutsceneManager.GetPlayerC().synthe);
                }

                if (track is AnimationTrack)
                {
                    switch (track.name)
                    {
                        case "SPLIT_FADING":
                            playableDirector.SetGenericBinding
                            (
                                track,
                                Application.isPlaying ? CutscenePlayer.Instance.splitFading : CutsceneManager.GetPlayerC().splitFading
                            );
                            break;

                        // This case always searches the scene, in play mode too; ELEVATOR3D_EXT
                        // below uses the factory world's animator in play mode.
                        case "ELEVATOR3D_EXTANIM":
                            playableDirector.SetGenericBinding
                            (
                                track,
                                FindAnimatorInScene("elevator3D_ext")
                            );
                            break;
                        case "ELEVATOR3D_EXT":
                            playableDirector.SetGenericBinding
                            (
                                track,
                                Application.isPlaying ? FactoryWorld.Instance.cutscene_elevator3D_ext : FindAnimatorInScene("cutscene_elevator3D_ext")
                            );
                            break;
                        case "ARMCHAIR":
                            playableDirector.SetGenericBinding
                            (
                                track,
                                Application.isPlaying ? LabLocManager.instance.armChairObject.GetComponent<Animator>() : FindAnimatorInScene("armchair_lab")
                            );
                            break;

                        case "TOWERINTERFACE":
                            playableDirector.SetGenericBinding
                            (
                                track,
                                Application.isPlaying ? TowerInteriorLocManager.Instance.towerInterface.GetComponent<Animator>() : FindAnimatorInScene("TowerInterface")
                            );
                            break;

                        // Outside play mode, GetComponent runs on the result of Find, so a missing
                        // "RealPlayer" object throws here.
                        case "REAL_PLAYER":
                            if (Application.isPlaying)
                            {
                                if (RealPlayer.instance.animator == null)
                                {
                                    MSG.AffCriticalInfo("Cutscene // RealPlayer.instance.animator");
                                }
                                playableDirector.SetGenericBinding(track, RealPlayer.instance.animator);
                            }
                            else
                                playableDirector.SetGenericBinding(track, GameObject.Find("RealPlayer").GetComponent<RealPlayer>()?.animator);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Subtitle muting follows the saved setting only when the timeline has a language
            // audio track. Without one, the exchange tracks keep their mute state.
            if (muteSubtitle)
                foreach (var track in FindTracks<ExchangeSwitcherTrack>(timelineAsset))
                {
                    track.muted = SavedSettingsOptions.subtitles.ToBool() == false;
                }
        }

        /// <summary>
        /// Sets the shot's exposed name to "vcam_gameplay" and, in play mode, stores under it the
        /// live child camera of the first active ClearShot in the given loaded location. It then
        /// points that camera at the player.
        /// </summary>
        private static void AssignVcamGameplay(PlayableDirector playableDirector, TimelineClip clip, LocationProperty loc)
        {
            MSG.AffDebugInfo("clip.displayName == gameplay FOUND");
            CinemachineShot cShot = clip.asset as CinemachineShot;
            // The exposed name is set in the editor too, so the shot keeps a stable key even
            // though no reference is stored there.
            cShot.VirtualCamera.exposedName = "vcam_gameplay";

            if (!Application.isPlaying) return;

            // No reference is set while no gameplay camera is current, which leaves any reference
            // from an earlier call in place.
            if (CameraBrain.instance.GetCurrentVCam() == null)
            {
                MSG.AffCriticalInfo("Cutscene // cant find current Gameplay Cam");
                return;
            }

            // Only locations already in the loaded list can be used; a location that is not loaded
            // reports an error and binds nothing.
            var targetLoc = LocManager.GetInLoadedList(loc);

            if (targetLoc == null)
            {
                MSG.AffCriticalInfo("cLocManager is null");
                return;
            }
            // Each step down the ClearShot chain is checked so that a missing link reports which
            // location failed and returns before a null reference.
            if (targetLoc.GetFirstActiveClearShot() == null)
            {
                MSG.AffCriticalInfo("c.clearShot is NULL (" + targetLoc.name + ")");
                return;
            }
            if (targetLoc.GetFirstActiveClearShot().LiveChild == null)
            {
                MSG.AffCriticalInfo("c.clearShot.LiveChild is NULL (" + targetLoc.name + ")");
                return;
            }
            if (targetLoc.GetFirstActiveClearShot().LiveChild.VirtualCameraGameObject == null)
            {
                MSG.AffCriticalInfo("c.clearShot.LiveChild.VirtualCameraGameObject is NULL (" + targetLoc.name + ")");
                return;
            }

            // The live child is the camera the ClearShot has currently chosen, so the cutscene
            // starts from the exact view the player was seeing.
            CinemachineVirtualCameraBase vcam = targetLoc.GetFirstActiveClearShot()
                    .LiveChild.VirtualCameraGameObject.GetComponent<CinemachineVirtualCameraBase>();

            playableDirector.SetReferenceValue(cShot.VirtualCamera.exposedName,
            vcam);

            // Camera types other than CinemachineVirtualCamera are still bound, but their Follow
            // and LookAt are not changed.
            if (vcam is CinemachineVirtualCamera == false) return;

            CinemachineVirtualCamera vcamInside = (CinemachineVirtualCamera)vcam;

            vcamInside.Follow = RealPlayer.instance.gameObject.transform;
            vcamInside.LookAt = RealPlayer.instance.gameObject.transform;
        }
    }
}
