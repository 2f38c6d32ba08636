/*
 * Connects cutscene timelines to scene objects through a PlayableDirector and later disconnects
 * them. It does this by walking a TimelineAsset's output tracks and matching them by exact track
 * type, track name or clip display name. Control tracks are bound to the VirtualCom3D object or to
 * directors found on loaded LocManagers and the RealWorldStage. Exchange-switcher clips and
 * Cinemachine shots have their content replaced, and the director graph is rebuilt after each of
 * these changes. ClearBindings removes the generic and exposed-reference bindings so that one
 * director can be reused for another cutscene.
 */
using System;
using System.Collections.Generic;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        /// <summary>
        /// Binds every ControlTrack clip's exposed source object in the director's resolver to a
        /// scene object, so that the clip drives that object's timeline.
        /// </summary>
        public static void AssignControlTrackBindings(TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                // Exact type comparison, so tracks of subclasses of ControlTrack are not handled
                // here.
                if (track.GetType() == typeof(ControlTrack))
                {
                    ControlPlayableAsset controlAsset;
                    IEnumerable<TimelineClip> controlClipiterator = track.GetClips();

                    // A track with this name is bound to the VirtualCom3D object rather than to a
                    // location director.
                    if (track.name == "skidbladnir")
                    {
                        if (VirtualCom3D.Instance == null)
                        {
                            // If the fallback lookup finds nothing, a critical message is shown
                            // and this track is skipped, leaving its clips unbound.
                            if (GameObject.Find("") == null)
                            {
                                MSG.AffCriticalInfo("");
                                continue;
                            }
                            else
                                VirtualCom3D.Instance = GameObject.Find("[NUM]").GetComponent<VirtualCom3D>();
                        }

                        foreach (var clipIterator in controlClipiterator)
                        {
                            controlAsset = clipIterator.asset as ControlPlayableAsset;
                            // All clips on this track point at the same VirtualCom3D object.
                            _playableDirector.SetReferenceValue(controlAsset.sourceGameObject.exposedName,
                                VirtualCom3D.Instance.gameObject);
                        }

                        // Skips the location and stage matching below, which applies only to the
                        // other control tracks.
                        continue;
                    }

                    // In edit mode no stage instance may have been registered yet, so it is looked
                    // up by object name. In play mode it is read below without a check, so it must
                    // already be set.
                    if (RealWorldStage.instance == null && !Application.isPlaying)
                        RealWorldStage.instance = GameObject.Find("HumanoidIdle").GetComponent<RealWorldStage>();

                    // Outside play mode the loaded-location list is rebuilt from LocConfig on
                    // every ControlTrack, because the clear discards whatever the previous track
                    // collected.
                    if (!Application.isPlaying)
                    {
                        DebugLogList.LogCutscene("FollowOnClick.OnClick - no RtsCamera instance found in this Scene!");
                        LocManager.loadedList.Clear();
                        LocConfig.PRE_LOAD();
                        LocConfig[] configs = LocConfig.loaded;
                        for (int i = 0; i < configs.Length; i++)
                        {
                            LocConfig config = configs[i];
                            // Only configs whose location object currently exists in the scene
                            // contribute a LocManager.
                            if (LocManager.FindGameObject(config.location, false) != null)
                                LocManager.loadedList.Add(LocManager.FindGameObject(config.location, true));
                        }
                    }

                    // A clip is matched to a director when the clip's display name equals the name
                    // of that director's playable asset.
                    foreach (var clipIterator in controlClipiterator)
                    {
                        foreach (LocManager locManager in LocManager.loadedList)
                        {
                            foreach (PlayableDirector linkedPlayable in locManager.linkedPlayables)
                            {
                                // Null directors and directors without an asset are logged and
                                // skipped, so one bad entry does not stop the remaining matches.
                                if (linkedPlayable == null)
                                {
                                    Debug.LogError(locManager.name + "While trying to get chapterScene ");
                                }
                                else if (linkedPlayable.playableAsset == null)
                                {
                                    Debug.LogError(locManager.name + "xana");
                                }
                                else if (clipIterator.displayName == linkedPlayable.playableAsset.name)
                                {
                                    controlAsset = clipIterator.asset as ControlPlayableAsset;
                                    _playableDirector.SetReferenceValue(controlAsset.sourceGameObject.exposedName,
                                        linkedPlayable.gameObject);
                                }
                            }
                        }

                        // Stage cutscenes are checked after the locations, so if both match, this
                        // later SetReferenceValue on the same exposed name replaces the earlier
                        // one.
                        foreach (PlayableDirector otherPlayable in RealWorldStage.instance.otherCutscenesPlayables)
                        {
                            if (clipIterator.displayName == otherPlayable.playableAsset.name)
                            {
                                controlAsset = clipIterator.asset as ControlPlayableAsset;
                                _playableDirector.SetReferenceValue(controlAsset.sourceGameObject.exposedName,
                                    otherPlayable.gameObject);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts _ce into the template of the first clip on each ExchangeSwitcherTrack, then
        /// rebuilds the graph so the running playables pick up the new template.
        /// </summary>
        public static void AssignExchangeSwitcherBindings(CineExchange _ce, TimelineAsset _valueTimelineAsset,
            PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("StickToGround - successful" + track.name);

                    IEnumerable<TimelineClip> loopClipiterator = track.GetClips();
                    // The counter restarts for each track, so the first clip of every matching
                    // track is changed and the other clips keep their content.
                    int i = 0;

                    foreach (var clipIterator in loopClipiterator)
                    {
                        if (i == 0)
                            (clipIterator.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        i++;
                    }
                }
            }

            // RebuildGraph recreates the playables from the modified assets, and Resume continues
            // playback.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Removes cutscene-specific bindings from the director so that it can be assigned a new
        /// timeline.
        /// </summary>
        public static void ClearBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    // The second test can only be true when the first already is, so every
                    // CinemachineTrack except one named "elevateur" is unbound.
                    if (track.name != "elevateur" || track.name == " - ")
                    {
                        _playableDirector.SetGenericBinding(track, null);
                        CinemachineShot shot;
                        foreach (var clipIterator in track.GetClips())
                        {
                            if (clipIterator.displayName == "ouzel")
                            {
                                shot = clipIterator.asset as CinemachineShot;
                                // Each clearing block uses the same three steps. It points the
                                // shot's exposed name at a key, removes that key from the
                                // director's resolver, and then sets the exposed name back to
                                // empty.
                                shot.VirtualCamera.exposedName = new PropertyName("combatscene is null");
                                _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, null);
                                shot.VirtualCamera.exposedName = (string)null;
                            }

                            if (clipIterator.displayName == "destruction de l'ancienne instance" ||
                                clipIterator.displayName == "" || clipIterator.displayName == "r" ||
                                clipIterator.displayName == "rifleman")
                            {
                                // For these clips the resolver key is the clip's own display name.
                                string clipName = clipIterator.displayName;
                                shot = clipIterator.asset as CinemachineShot;
                                shot.VirtualCamera.exposedName = new PropertyName(clipName);
                                _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, null);
                                shot.VirtualCamera.exposedName = (string)null;
                            }

                            if (clipIterator.displayName == ">>>>>>>>>> VIRTUAL builds finished")
                            {
                                shot = clipIterator.asset as CinemachineShot;
                                shot.VirtualCamera.exposedName = new PropertyName("_Interpolation");
                                _playableDirector.SetReferenceValue(shot.VirtualCamera.exposedName, null);
                                shot.VirtualCamera.exposedName = (string)null;
                            }
                        }
                    }
                }

                // Audio tracks are unbound only when their name is not empty.
                if (track.name != "")
                {
                    if (track.GetType() == typeof(AudioTrack) || track.GetType() == typeof(AudioSwitcherTrack))
                        _playableDirector.SetGenericBinding(track, null);
                }

                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(track, null);

                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(track, null);

                if (track.GetType() == typeof(QuestionSwitcherTrack))
                    _playableDirector.SetGenericBinding(track, null);

                // Only the ControlTrack with this exact name loses its binding. Control bindings
                // made by AssignControlTrackBindings live in the resolver and are not touched
                // here.
                if (track.GetType() == typeof(ControlTrack) && track.name == "iElement is NULL on ev take item event")
                    _playableDirector.SetGenericBinding(track, null);

                if (track.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    foreach (var clipIterator in track.GetClips())
                        (clipIterator.asset as CharaControlClip).content.loadedDestination = null;
                }

                if (track.GetType() == typeof(AnimationTrack))
                {
                    // Unbinds an animation track when its lowercased name contains the lowercased
                    // name of any CharacterBase member. For example, with a member "Foo", a track
                    // named "Foo_Walk" matches. The loop stops at the first match.
                    foreach (CharacterBase character in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (track.name.ToLower().Contains(character.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(track, null);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same work as AssignExchangeSwitcherBindings and differs only in its log text.
        /// </summary>
        public static void ReplaceExchangeSwitcherContent(CineExchange _ce, TimelineAsset _valueTimelineAsset,
            PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("BitmapContent/Spritesheet/help_backgrounds" + track.name);

                    IEnumerable<TimelineClip> loopClipiterator = track.GetClips();
                    int i = 0;

                    foreach (var clipIterator in loopClipiterator)
                    {
                        if (i == 0)
                            (clipIterator.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        i++;
                    }
                }
            }

            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Returns the first exact ClassExchangeSwitcherTrack, or null if there is none. It also
        /// mutes that track on the asset itself, so the mute persists after the call.
        /// </summary>
        public static TrackAsset FindClassExchangeSwitcherTrack(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.GetType() == typeof (ClassExchangeSwitcherTrack))
                {
                    track.muted = true;
                    return track as ClassExchangeSwitcherTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Forwards to AssignBindings with null as the final argument, keeping the
        /// useCutscenePlayer flag.
        /// </summary>
        public static void SetupAudioForCutscene(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset,
            bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Returns the first output track named "AUDIO_FR". The search stops at that name even if
        /// the track is not an AudioTrack, and in that case the `as` cast yields null.
        /// </summary>
        public static AudioTrack SetupAudio_FR_Track(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "AUDIO_FR")
                {
                    return track as AudioTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same first-name-match lookup as the AUDIO_FR search, but for the track named
        /// "cbVertanimOff".
        /// </summary>
        public static AudioTrack SetupAudio_CBANIM_Track(TimelineAsset asset)
        {
            foreach (TrackAsset track in asset.GetOutputTracks())
            {
                if (track.name == "cbVertanimOff")
                {
                    return track as AudioTrack;
                }
            }

            return null;
        }

        /// <summary>
        /// Another copy of the first-clip CineExchange replacement, followed by a graph rebuild and
        /// resume.
        /// </summary>
        public static void AssignBindingsExchangeReplacement(CineExchange _ce, TimelineAsset _valueTimelineAsset,
            PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof (ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("track name found " + track.name);

                    IEnumerable<TimelineClip> loopClipiterator = track.GetClips();
                    int i = 0;

                    foreach (var clipIterator in loopClipiterator)
                    {
                        if (i == 0)
                            (clipIterator.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        i++;
                    }
                }
            }

            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Sets _vcam as the default value of the first shot on each CinemachineTrack. Unity uses
        /// that default when the shot's exposed name is not resolved by the director, for example
        /// after ClearBindings has emptied it.
        /// </summary>
        public static void AssignVirtualCamera(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset,
            PlayableDirector _playableDirector)
        {
            foreach (TrackAsset track in _valueTimelineAsset.GetOutputTracks())
            {
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("Set ON/OFF" + track.name);

                    IEnumerable<TimelineClip> loopClipiterator = track.GetClips();
                    int i = 0;

                    foreach (var clipIterator in loopClipiterator)
                    {
                        if (i == 0)
                            (clipIterator.asset as CinemachineShot).VirtualCamera.defaultValue = _vcam;
                        i++;
                    }
                }
            }

            // The graph is rebuilt so that the new default camera is resolved by the running
            // shots.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
    }
}
