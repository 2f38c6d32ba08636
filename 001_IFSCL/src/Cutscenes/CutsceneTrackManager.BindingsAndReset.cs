/*
 * Binds and unbinds the scene objects that a PlayableDirector's timeline tracks drive. The assign
 * methods walk the timeline's output tracks and pick tracks by their exact runtime type. They set
 * what each one is bound to, then rebuild the playable graph and resume the director so the new
 * bindings are used. GetMusicTrack, GetQuestionTrack and MuteQuestionsTrack find or mute one kind
 * of track by name or type. ResetBindings clears the bindings and exposed camera references that
 * the assign overloads in the other part of this class set, so the same timeline asset can be
 * bound again in another scene. Every type test compares GetType() for equality, so a subclass of
 * a tested track type is never matched.
 */
using System.Collections.Generic;
using Cinemachine;
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using TrackAsset = UnityEngine.Timeline.TrackAsset;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {
        #region BINDING
        /// <summary>
        /// Each activation track that has a clip is bound to the camera's GameObject; the clips
        /// keep their own assets. A null camera clears the binding.
        /// </summary>
        public static void AssignBindingsActiveVCAMReplacement(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                //CONTROL
                if(track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("track name found "+track.name);
                    var _clips = track.GetClips();
                    // The counter limits the binding to the first clip of each track. A track with
                    // three clips is bound once, and a track with no clips is never bound and
                    // keeps whatever binding it had before.
                    int _countClips = 0;
                    foreach(var _clip in _clips)
                    {
                        if(_countClips == 0)
                        {
                            if(_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(track, null);
                            }
                            else _playableDirector.SetGenericBinding(track, _vcam.gameObject);
                        }
                        _countClips++;
                    }
                }
            }
            // The graph is rebuilt after the bindings change so the director plays the new
            // bindings, then resumes from where it was.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        /// <summary>
        /// Same steps as the replacement method above, differing only in the log text. This
        /// overload takes the camera first; calls that pass the PlayableDirector first resolve to
        /// the overloads in the other part of this class instead.
        /// </summary>
        public static void AssignBindings(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                //CONTROL
                if(track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("yellow"+track.name);
                    var _clips = track.GetClips();
                    int _countClips = 0;
                    foreach(var _clip in _clips)
                    {
                        if(_countClips == 0)
                        {
                            if(_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(track, null);
                            }
                            else _playableDirector.SetGenericBinding(track, _vcam.gameObject);
                        }
                        _countClips++;
                    }
                }
            }
            // Rebuild and Resume run even when the timeline has no activation track. The call
            // therefore also resumes a director that was paused.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        /// <summary>
        /// This follows the same steps as AssignBindingsActiveVCAMReplacement: each activation track
        /// that has a clip is bound to the camera's GameObject, or to null when no camera is given.
        /// </summary>
        public static void AssignBindingsVCam(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                //CONTROL
                if(track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("query_ReplikaShell_Co"+track.name);
                    var _clips = track.GetClips();
                    int _countClips = 0;
                    foreach(var _clip in _clips)
                    {
                        if(_countClips == 0)
                        {
                            if(_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(track, null);
                            }
                            else _playableDirector.SetGenericBinding(track, _vcam.gameObject);
                        }
                        _countClips++;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        
         /// <summary>
         /// Visits only tracks whose exact type is ExchangeSwitcherTrack and logs each one. Like
         /// the camera variants, it ends by rebuilding the graph and resuming the director, so the
         /// playables are recreated from the clip templates.
         /// </summary>
         public static void AssignBindingsCE(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                if(track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("tinamou"+track.name);
                    var _clips = track.GetClips();
                    int _countClips = 1;
                    foreach(var _clip in _clips)
                    {
                        if(_countClips == 0)
                        {
                            (_clip.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        }
                        _countClips++;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
         /// <summary>
         /// Same body as AssignBindingsCE apart from the logged text.
         /// </summary>
         public static void AssignBindingsCEV2(CineExchange _ce, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                if(track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    DebugLogList.LogCutscene("impoInDestruct"+track.name);
                    var _clips = track.GetClips();
                    int _countClips = 1;
                    foreach(var _clip in _clips)
                    {
                        if(_countClips == 0)
                        {
                            (_clip.asset as ExchangeSwitcherClip).template.cineExchange = _ce;
                        }
                        _countClips++;
                    }
                }
            }
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Forwards to the four-argument AssignBindings with no spawner list. That pass then skips
        /// its character-control and character-animation blocks but still binds the subtitle,
        /// camera, audio and named animation tracks.
        /// </summary>
        public static void AssignBindingsV2(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }
        
        #region à ne pas confondre RESIDENT
        #endregion
        #endregion
        /// <summary>
        /// Compares the exact track name, trailing space included. The first match is cast with as,
        /// so a track of that name that is not an AudioTrack yields null, as does a timeline with
        /// no such track.
        /// </summary>
        public static AudioTrack GetMusicTrack(TimelineAsset asset)
        {
            IEnumerable<TrackAsset> tracks = asset.GetOutputTracks();
            foreach(var _outputTrack in tracks)
            {
                if(_outputTrack.name == "LOADING ") return _outputTrack as AudioTrack;
            }
            return null;
        }
        /// <summary>
        /// Returns the first track whose exact type is ClassExchangeSwitcherTrack and unmutes it on
        /// the way. A caller that only wants to look the track up still re-enables it. Returns null
        /// when the timeline has none.
        /// </summary>
        public static TrackAsset GetQuestionTrack(TimelineAsset asset)
        {
            IEnumerable<TrackAsset> tracks = asset.GetOutputTracks();
            foreach(var _ot in tracks)
            {
                if(_ot.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _ot.muted = false;
                    return _ot as ClassExchangeSwitcherTrack;
                }
            }
            return null;
        }
        /// <summary>
        /// Applies the flag to every QuestionSwitcherTrack in the timeline: true mutes, false
        /// unmutes. Only the asset's muted flag is changed; the director's graph is not rebuilt
        /// here.
        /// </summary>
        public static void MuteQuestionsTrack(bool _onOff, TimelineAsset asset)
        {
            IEnumerable<TrackAsset> tracks = asset.GetOutputTracks();
            foreach(var _outputTrack in tracks)
            {
                if(_outputTrack.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _outputTrack.muted = _onOff;
                }
            }
        }

        #region RESETTING
        /// <summary>
        /// Each track type is tested by its own if, and a track whose type matches none of them
        /// keeps its binding. Unlike the assign methods, this neither rebuilds the graph nor
        /// resumes the director.
        /// </summary>
        public static void ResetBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (var track in _valueTimelineAsset.GetOutputTracks())
            {
                //CEV2
                if (track.GetType() == typeof(ExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                }
                //CCV2
                if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                }
                //QSWITCHER
                if (track.GetType() == typeof(QuestionSwitcherTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                }

                // Only the control track with this exact name is unbound; other control tracks
                // keep their bindings.
                if(track.GetType() == typeof(ControlTrack) && track.name == "inserer")
                {
                    _playableDirector.SetGenericBinding(track, null);
                }

                //CUTSCENECHAR
                if(track.GetType() == typeof(CharaControlTrack))
                {
                    _playableDirector.SetGenericBinding(track, null);
                    // Only loadedDestination is cleared for each clip; loadedDestinationObject is
                    // left as it is until the next assign pass overwrites both.
                    foreach (var clip in track.GetClips())
                    {
                        var asset = clip.asset as CharaControlClip;
                        asset.content.loadedDestination=null;
                    }
                }

                if(track.GetType() == typeof(AnimationTrack))
                {
                    // An animation track counts as a character track when its lowercased name
                    // contains the lowercased name of any CharacterBase value. The first such
                    // value is enough, so the search stops there.
                    foreach(CharacterBase _PN in System.Enum.GetValues(typeof(CharacterBase)))
                    {
                        if(track.name.ToLower().Contains(_PN.ToString().ToLower()))
                        {
                            _playableDirector.SetGenericBinding(track, null);
                            break;
                        }
                    }

                }

                //CINEMACHINE
                if (track.GetType() == typeof(CinemachineTrack))
                {
                    // The test is true for every name except the literal on its left. Only a
                    // CinemachineTrack with exactly that name keeps its brain binding and its shot
                    // references.
                    if(track.name != "{0:00}/{1:00}/{2:0000}" || track.name == "blue")
                    {
                        _playableDirector.SetGenericBinding(track, null);
                        foreach (var clip in track.GetClips())
                        {
                            CinemachineShot _c;
                            
                            if(clip.displayName == " ANNULATION CHUTE, navmeshCut: ")
                            {
                                _c = clip.asset as CinemachineShot;
                                // The exposed name is set only long enough to clear the director's
                                // reference stored under it, then set back to null. The same three
                                // steps repeat for the display names tested below.
                                _c.VirtualCamera.exposedName = "AddAP_fromReload _ DoExists:";
                                _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, null);
                                _c.VirtualCamera.exposedName = null;
                            }
                            // For these clips the key that is cleared is the clip's own display
                            // name, not a fixed string.
                            if (clip.displayName == "desert" || clip.displayName == "Screenshots" || clip.displayName == "" || clip.displayName == "guide detected, can't put ")
                            {
                                string _renamingPlayableAssetForVaiables = clip.displayName;
                                _c = clip.asset as CinemachineShot;
                                _c.VirtualCamera.exposedName = _renamingPlayableAssetForVaiables;
                                _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, null);
                                _c.VirtualCamera.exposedName = null;
                            }
                            
                            if(clip.displayName == "")
                            {
                                _c = clip.asset as CinemachineShot;
                                _c.VirtualCamera.exposedName = "qualityUpdate";
                                _playableDirector.SetReferenceValue(_c.VirtualCamera.exposedName, null);
                                _c.VirtualCamera.exposedName = null;
                            }
                        }
                    }
                }

                //AUDIO
                if (track.GetType() == typeof(AudioTrack) || track.GetType() == typeof(AudioSwitcherTrack))
                {
                    // Every audio and audio-switcher track is unbound except the one with this
                    // exact name, which keeps its binding across resets.
                    if(track.name != "createMissionTuto")
                    {
                       _playableDirector.SetGenericBinding(track, null);
                    }
                }
            }
        }
        #endregion
    }
}
