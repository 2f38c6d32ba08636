/*
 * Clears the links that cutscene Timeline assets hold to scene objects, and points their cameras
 * at new targets at run time. TrackIdentification and ActivationLinking walk the output tracks of
 * a TimelineAsset. Each checks every track against exact type and name tests, then unbinds it from
 * the PlayableDirector, clears the director's reference entries for selected Cinemachine shots and
 * resets the destinations of character-control clips. The two differ only in the names they test.
 * CinemachineSwitch and VisualSceneSwitch point each camera track or activation track at a given
 * virtual camera, then rebuild and resume the director. GetSFXAudioTrack looks up one audio track
 * by its name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace IFSCL.Cutscenes {
    /// <summary>
    ///     Allows to manage tracks in cutscene-related Timeline assets.
    /// </summary>
    public partial class CutsceneTrackManager {
        /// <summary>
        /// Every type check here uses GetType() == typeof(...), so it matches the exact class only,
        /// and a subclass of AudioTrack, for example, stays bound. A track can pass more than one
        /// test, and each passing test sets the same null binding again. The audio test spares only
        /// a track named exactly " | ", and the control-track test unbinds only a ControlTrack
        /// named exactly "fermetureIndispo".
        /// </summary>
        public static void TrackIdentification(PlayableDirector _playableDirector,
                                               TimelineAsset     _valueTimelineAsset) {
            foreach (TrackAsset _trackAsset in _valueTimelineAsset.GetOutputTracks()) {
                // Cinemachine

                if (_trackAsset.GetType() == typeof(CinemachineTrack)) {
                    // This passes every Cinemachine track except one named exactly the first
                    // string, because any other name already makes the first comparison true.
                    if (_trackAsset.name != "randomVirt found after " ||
                        _trackAsset.name == "mornAftern_Snow")
                    {
                        // A Cinemachine track binds to a Cinemachine brain, so with a null binding
                        // the track drives no camera until it is bound again.
                        _playableDirector.SetGenericBinding(_trackAsset,
                                                            null);

                        // Each clip is checked against three groups of display names, and a clip
                        // in none of them keeps its reference entry.
                        foreach (TimelineClip _clip in _trackAsset.GetClips()) {
                            if (_clip.displayName == "query_SkidReplika_Pos") {
                                // The shot's VirtualCamera is an ExposedReference, and its
                                // exposedName is the key under which the director stores the
                                // actual camera object.
                                CinemachineShot _shot = _clip.asset as CinemachineShot;

                                // The key is set only long enough to address the director's table:
                                // SetReferenceValue stores null under that key.
                                _shot.VirtualCamera.exposedName = "play as one COMPLETE";
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                // With no key of its own, the reference can no longer find a
                                // director entry and falls back to its defaultValue, the field
                                // that CinemachineSwitch assigns.
                                _shot.VirtualCamera.exposedName = null;
                            }

                            // For these names the clip's own display name becomes the key, so the
                            // entry that is nulled is the one under that name.
                            if (_clip.displayName == "" || _clip.displayName == "_trueOrFakeBuildCode" ||
                                _clip.displayName == "\n[W1]deallocate(virtual_structures)" ||
                                _clip.displayName   == "vmodif") {
                                string clipName = _clip.displayName;
                                CinemachineShot _shot = _clip.asset as CinemachineShot;
                                _shot.VirtualCamera.exposedName = clipName;
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                _shot.VirtualCamera.exposedName = null;
                            }

                            // As in the first group, the key is a fixed string that is not the
                            // clip's display name.
                            if (_clip.displayName == "cd_materAelita") {
                                CinemachineShot _shot = _clip.asset as CinemachineShot;

                                _shot.VirtualCamera.exposedName = "cannotSaveWhileCdProgramUsed";
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                _shot.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                // Audio

                if (_trackAsset.name != " | ")
                    if (_trackAsset.GetType() == typeof(AudioTrack) || _trackAsset.GetType() == typeof(AudioSwitcherTrack))
                        _playableDirector.SetGenericBinding(_trackAsset,
                                                            null);

                // SwitcherTrack

                if (_trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // Exchange, class-exchange and question switcher tracks are unbound by type alone,
                // whatever their names.
                if (_trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                if (_trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // Control Track

                if (_trackAsset.GetType() == typeof(ControlTrack) && _trackAsset.name == "fermetureIndispo")
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // Character Control

                if (_trackAsset.GetType() == typeof(CharaControlTrack)) {
                    // The clip content's loadedDestination is set to null for every clip on the
                    // track, as well as unbinding the track.
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                    foreach (TimelineClip _clip in _trackAsset.GetClips()) (_clip.asset as CharaControlClip).content.loadedDestination = null;
                }

                // Animations

                if (_trackAsset.GetType() == typeof(AnimationTrack))
                    foreach (CharacterBase _character in Enum.GetValues(typeof(CharacterBase)))
                        if (_trackAsset.name.ToLower().Contains(_character.ToString().ToLower())) {
                            // Both sides are lowercased, so the casing of the track name does not
                            // matter, and containing the name of any CharacterBase value anywhere
                            // is enough to match.
                            _playableDirector.SetGenericBinding(_trackAsset,
                                                                null);

                            // The loop stops at the first matching value, since one unbind per
                            // track is enough; a track that matches no value keeps its binding.
                            break;
                        }
            }
        }


        /// <summary>
        ///     Gets the Audio track used for updating SFX in Missions.
        /// </summary>
        /// <param name="asset">The asset.</param>
        public static AudioTrack GetSFXAudioTrack(TimelineAsset asset) {
            // The name must match exactly, including its leading and trailing spaces, and the
            // first match wins; a match that is not an AudioTrack gives null through the as cast.
            foreach (TrackAsset _track in asset.GetOutputTracks())
                if (_track.name == " updateSfxAtmosphere ")
                    return _track as AudioTrack;

            // Reached when no output track carries that name.
            return null;
        }

        #region Cinemachine

        /// <summary>
        ///     Changes default destination of cameras to conditional variations.
        /// </summary>
        /// <param name="_vcam">The cinemachine variation to switch to.</param>
        /// <param name="_valueTimelineAsset">The timeline asset.</param>
        /// <param name="_playableDirector">The director.</param>
        public static void CinemachineSwitch(CinemachineVirtualCamera _vcam,
                                             TimelineAsset            _valueTimelineAsset,
                                             PlayableDirector        _playableDirector) {
            // Every Cinemachine track in the asset is changed, not just the first.
            foreach (TrackAsset _trackAsset in _valueTimelineAsset.GetOutputTracks())
                if (_trackAsset.GetType() == typeof(CinemachineTrack)) {
                    DebugLogList.LogCutscene("adnBlueAnim" + _trackAsset.name);

                    // count holds the clip's position in enumeration order, and only position zero
                    // is changed. With three clips, count runs 0, 1, 2 and only the first clip
                    // gets the new default camera; a track with no clips is left as it is.
                    IEnumerable<TimelineClip> _clipsList = _trackAsset.GetClips();

                    int count = 0;

                    foreach (TimelineClip _clip in _clipsList) {
                        if (count == 0) {
                            (_clip.asset as CinemachineShot).VirtualCamera.defaultValue = _vcam;
                        }

                        // The counter goes on rising past zero, so no later clip enters the
                        // branch.
                        count++;
                    }
                }

            // RebuildGraph makes the director build its playables again from the edited assets, so
            // a graph that is already running picks up the new camera, and Resume then continues
            // playback.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        #endregion

        #region Scene Linker

        /// <summary>
        /// Runs the same walk as TrackIdentification with its own track and clip names. The
        /// Cinemachine test again passes every track not named exactly its first string, audio
        /// tracks named exactly "_ColorNew" stay bound, and only a ControlTrack named exactly
        /// "skid" is unbound.
        /// </summary>
        public static void ActivationLinking(PlayableDirector _playableDirector,
                                             TimelineAsset     _valueTimelineAsset) {
            foreach (TrackAsset _trackAsset in _valueTimelineAsset.GetOutputTracks()) {
                // Cinemachine

                if (_trackAsset.GetType() == typeof(CinemachineTrack)) {
                    if (_trackAsset.name != "virtlisteREMOVING " || _trackAsset.name == "vbuild not found (try to find from word: ") {
                        _playableDirector.SetGenericBinding(_trackAsset,
                                                            null);

                        foreach (TimelineClip _clip in _trackAsset.GetClips()) {
                            // Stores null under a fixed key for this one clip, then removes the
                            // shot's key so that it falls back to its defaultValue.
                            if (_clip.displayName == "unknownVirtualBuild") {
                                CinemachineShot _shot = _clip.asset as CinemachineShot;

                                _shot.VirtualCamera.exposedName = "softwareInstallInProgress";
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                _shot.VirtualCamera.exposedName = null;
                            }

                            // These four display names are used as the key themselves, as in the
                            // matching group in TrackIdentification.
                            if (_clip.displayName == " to help" || _clip.displayName == "testNewValueToString " ||
                                _clip.displayName == "_TintColor" || _clip.displayName == "yes") {
                                string clipName = _clip.displayName;
                                CinemachineShot _shot = _clip.asset as CinemachineShot;
                                _shot.VirtualCamera.exposedName = clipName;
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                _shot.VirtualCamera.exposedName = null;
                            }

                            if (_clip.displayName == "weka") {
                                CinemachineShot _shot = _clip.asset as CinemachineShot;

                                _shot.VirtualCamera.exposedName = "aelita";
                                _playableDirector.SetReferenceValue(_shot.VirtualCamera.exposedName,
                                                                    null);
                                _shot.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                // Audio

                if (_trackAsset.name != "_ColorNew")
                    if (_trackAsset.GetType() == typeof(AudioTrack) || _trackAsset.GetType() == typeof(AudioSwitcherTrack))
                        _playableDirector.SetGenericBinding(_trackAsset,
                                                            null);

                // SwitcherTrack

                if (_trackAsset.GetType() == typeof(ExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // As in TrackIdentification, the three switcher track types are unbound whatever
                // their names.
                if (_trackAsset.GetType() == typeof(ClassExchangeSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                if (_trackAsset.GetType() == typeof(QuestionSwitcherTrack))
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // Control Track

                if (_trackAsset.GetType() == typeof(ControlTrack) && _trackAsset.name == "skid")
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                // Character Control

                if (_trackAsset.GetType() == typeof(CharaControlTrack)) {
                    // Unbinds the track and nulls loadedDestination on every clip, as
                    // TrackIdentification does.
                    _playableDirector.SetGenericBinding(_trackAsset,
                                                        null);

                    foreach (TimelineClip _clip in _trackAsset.GetClips()) (_clip.asset as CharaControlClip).content.loadedDestination = null;
                }

                // Animations

                if (_trackAsset.GetType() == typeof(AnimationTrack))
                    foreach (CharacterBase _character in Enum.GetValues(typeof(CharacterBase)))
                        if (_trackAsset.name.ToLower().Contains(_character.ToString().ToLower())) {
                            // An animation track is unbound when its lowercased name contains the
                            // lowercased name of any CharacterBase value, and the break keeps it
                            // to one unbind.
                            _playableDirector.SetGenericBinding(_trackAsset,
                                                                null);

                            break;
                        }
            }
        }

        #endregion

        #region Cinemachine

        /// <summary>
        ///     Changes default destination of cameras to conditional variations.
        /// </summary>
        /// <param name="_vcam">The cinemachine variation to switch to.</param>
        /// <param name="_valueTimelineAsset">The timeline asset.</param>
        /// <param name="_playableDirector">The director.</param>
        public static void VisualSceneSwitch(CinemachineVirtualCamera _vcam,
                                             TimelineAsset            _valueTimelineAsset,
                                             PlayableDirector        _playableDirector) {
            // Works like CinemachineSwitch but on activation tracks, and changes the track's
            // binding instead of a clip's camera.
            foreach (TrackAsset _trackAsset in _valueTimelineAsset.GetOutputTracks())
                if (_trackAsset.GetType() == typeof(ActivationTrack)) {
                    DebugLogList.LogCutscene("bittern" + _trackAsset.name);

                    IEnumerable<TimelineClip> _clipsList = _trackAsset.GetClips();

                    int count = 0;

                    foreach (TimelineClip _clip in _clipsList) {
                        // The binding belongs to the track, so it is set once, at the first clip.
                        // A track with no clips keeps its old binding, even though the new binding
                        // does not depend on any clip.
                        if (count == 0) {
                            // A null camera unbinds the track; otherwise the camera's GameObject
                            // becomes the object that the activation track turns on and off.
                            if (_vcam == null)
                                _playableDirector.SetGenericBinding(_trackAsset, null);
                            else
                                _playableDirector.SetGenericBinding(_trackAsset, _vcam.gameObject);
                        }

                        count++;
                    }
                }

            // As in CinemachineSwitch, the graph is rebuilt so the new bindings are used, and
            // playback resumes.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        #endregion
    }
}
