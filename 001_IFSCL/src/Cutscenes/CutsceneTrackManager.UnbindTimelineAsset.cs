/*
 * Detaches a PlayableDirector from the scene objects a timeline's tracks were bound to, and adds
 * small helpers that find, unmute or rebind particular tracks of a TimelineAsset.
 * UnbindTimelineAsset walks every output track and clears the director's generic binding according
 * to the track's type and name. For Cinemachine shots whose clip names are in a fixed set, it also
 * clears the director's exposed-reference values. The camera and activation helpers change only
 * the first clip of each matching track, then rebuild the playable graph and resume, so the
 * director must already hold a graph. Several entry points here forward to the four-argument
 * AssignBindings with a null spawner list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Timeline;
using Cinemachine;
using UnityEngine.Playables;


using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.AbstractWorld;
using System.Linq;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneTrackManager
    {    
        /// <summary>
        /// Every type test below runs on every track, so one track can pass several branches; a
        /// track that passes none keeps its binding. For a listed Cinemachine shot the steps are:
        /// point exposedName at a key, clear the director's stored reference for that key with
        /// SetReferenceValue(null), then reset exposedName to null, so the shot no longer names any
        /// reference afterwards.
        /// </summary>
        public static void UnbindTimelineAsset( PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset)
        {
            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {
                if(_track.GetType() == typeof(CinemachineTrack))
                {

                    // This condition is true for every track name except the exact string on the
                    // left, so only a track with that name keeps its brain binding and its shot
                    // references.
                    if( _track.name != "mode" || _track.name == "recherche_en_cours TO true") 
                        { 
                                _playableDirector.SetGenericBinding (_track, null);     
                                foreach (TimelineClip _clip in _track.GetClips()) 
                                    {
                                        if( _clip.displayName == "gameOver_vitality" )
                                            {
                                                    CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                                    // The reference is cleared under a fixed key rather
                                                    // than under the clip's display name, so it removes
                                                    // whatever value the director stores for that key.
                                                    _cineShot.VirtualCamera.exposedName = new PropertyName("pt");
                                                    _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, null); 
                                                    _cineShot.VirtualCamera.exposedName = null; 
                                            }
                                        else if( _clip.displayName == "' not found FOR TOWER sectorID " || _clip.displayName == "hyperscanInProgress" ||  _clip.displayName == "addDestroyOption"  || _clip.displayName == "Wait for intro cutscene to play" ) 
                                            {
                                                // Here the clip's own display name is the key, so
                                                // each of the four listed clips clears the reference
                                                // stored under its own name.
                                                string _nameOfPoint = _clip.displayName; 
                                                CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                                _cineShot.VirtualCamera.exposedName = new PropertyName(_nameOfPoint);
                                                _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, null); 
                                                _cineShot.VirtualCamera.exposedName = null; 
                                            }
                                        else if( _clip.displayName == "crd" ) 
                                            {
                                                    // Same clear-then-reset pattern with a fixed key;
                                                    // reference values live on the director by key, so
                                                    // shots sharing a key all lose their value once it
                                                    // is cleared.
                                                    CinemachineShot _cineShot = (_clip.asset as CinemachineShot);
                                                    _cineShot.VirtualCamera.exposedName = new PropertyName("");
                                                    _playableDirector.SetReferenceValue (_cineShot.VirtualCamera.exposedName, null); 
                                                    _cineShot.VirtualCamera.exposedName = null; 
                                            }
                                    }
                        }        
                }
                // Audio and audio-switcher tracks are cleared unless the track has this exact
                // name.
                if (_track.name != "yes" )
                {
                    if( _track.GetType() == typeof(AudioTrack)|| _track.GetType() == typeof(AudioSwitcherTrack) ) 
                    {     
                        _playableDirector.SetGenericBinding (_track, null);     
                    }
                }
                // These three switcher types are cleared with no name condition; they are the
                // types that AssignBindings binds to the subtitle and question managers.
                if( _track.GetType() == typeof(ExchangeSwitcherTrack) ) 
                    {     
                        _playableDirector.SetGenericBinding (_track, null);     
                    }
                if( _track.GetType() == typeof(ClassExchangeSwitcherTrack) ) 
                    {     
                        _playableDirector.SetGenericBinding (_track, null);     
                    }

                if( _track.GetType() == typeof(QuestionSwitcherTrack) ) 
                    {     
                        _playableDirector.SetGenericBinding (_track, null);     
                    }
                // Only a ControlTrack with exactly this name is cleared; other control tracks keep
                // their targets.
                if( _track.GetType() == typeof(ControlTrack) && _track.name == "Textures/Dissolve/Grow")
                {     
                    _playableDirector.SetGenericBinding (_track, null);     
                }
                // Along with the track binding, each clip's loadedDestination is reset to null.
                // AssignBindings fills in this per-clip destination, while loadedDestinationObject
                // is left as it is here.
                if( _track.GetType() == typeof(CharaControlTrack)) 
                    {   
                            _playableDirector.SetGenericBinding (_track, null); 
                            foreach (TimelineClip _clip in _track.GetClips()) 
                            {
                                ( _clip.asset as CharaControlClip).content.loadedDestination = null;
                            }  
                    }
                    
                // An animation track is cleared when its lower-cased name contains the lower-cased
                // name of any CharacterBase member, so a track named after a member plus a suffix
                // matches in any letter case. The break stops after the first match because one
                // clear is enough.
                if( _track.GetType() == typeof(AnimationTrack) ) 
                    {     
                            foreach (CharacterBase _pc in Enum.GetValues(typeof(CharacterBase))) 
                            {
                                if(_track.name.ToLower().Contains(_pc.ToString().ToLower()))
                                {
                                    _playableDirector.SetGenericBinding (_track, null); 
                                    break;
                                }                        
                            }            
                    }
                    
            }
        }

        /// <summary>
        /// Returns the first output track named exactly AUDIO_EN, or null when there is none. If a
        /// track has that name but is not an AudioTrack, the as-cast also yields null instead of
        /// moving on to a later track.
        /// </summary>
        public static AudioTrack SetupAudio_EN_Track(TimelineAsset asset)
        {
            foreach (var trk in asset.GetOutputTracks())
            {
                if (trk.name == "AUDIO_EN")
                {
                    return trk as AudioTrack;
                }
            }
            return null;
        }

        /// <summary>
        /// Unmutes and returns only the first ClassExchangeSwitcherTrack in output order, so later
        /// ones keep their muted state. Returns null when the asset has none. The muted flag is
        /// written on the track asset itself.
        /// </summary>
        public static TrackAsset SetupClassSUBS_Track(TimelineAsset asset)
        {
            foreach (var trk in asset.GetOutputTracks())
            {
                if (trk.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    trk.muted = false;
                    return trk as ClassExchangeSwitcherTrack;
                }
            }
            return null;
        }




        /// <summary>
        /// For every CinemachineTrack, sets the first clip's shot to use _vcam as the default value
        /// of its VirtualCamera exposed reference, which is used when the director holds no value
        /// for the shot's exposedName. The change is written to the clip asset, not to the
        /// director.
        /// </summary>
        public static void SetFirstShotVirtualCamera(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {          
            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {

                if (_track.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("setCodeBlockX_AT_NUM" + _track.name);

                    IEnumerable<TimelineClip> clips = _track.GetClips();
                    int i = 0;

                    foreach (TimelineClip _clip in clips)
                    {
                        
                        // The counter only picks index 0 in GetClips order; later clips keep their
                        // own default camera.
                        if (i == 0)
                        {
                            CinemachineShot _cineShot = _clip.asset as CinemachineShot;

                            _cineShot.VirtualCamera.defaultValue = _vcam;

                        }
                        i++;
                    }
                }
            }

            // The graph is rebuilt so that the changed default is read; Resume then continues
            // playback.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Forwards a null spawner list, so AssignBindings skips its CharaControlTrack and
        /// character AnimationTrack branches, which need spawned characters.
        /// </summary>
        public static void AssignDefaultBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

        /// <summary>
        /// Behaves the same as SetupClassSUBS_Track: it unmutes and returns the first
        /// ClassExchangeSwitcherTrack, or returns null.
        /// </summary>
        public static TrackAsset UnmuteClassSubtitleTrack(TimelineAsset asset)
        {
            foreach (var trk in asset.GetOutputTracks())
            {
                if (trk.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    trk.muted = false;
                    return trk as ClassExchangeSwitcherTrack;
                }
            }
            return null;
        }

        /// <summary>
        /// Binds every ActivationTrack in the asset to the virtual camera's GameObject, so those
        /// tracks switch that object on and off. The binding belongs to the track, so the clip
        /// index only ensures it is set once for a track with several clips, and a track with no
        /// clips stays unbound.
        /// </summary>
        public static void SetFirstActivationClip(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {
                if (_track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("time_InstallEnds DATE = " + _track.name);

                    IEnumerable<TimelineClip> clips = _track.GetClips();
                    // Each activation track is bound once, at its first clip in GetClips order.
                    int i = 0;

                    foreach (TimelineClip _clip in clips)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null)
                            {
                                // A null camera clears the binding rather than leaving the
                                // previous target in place.
                                _playableDirector.SetGenericBinding(_track, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(_track, _vcam.gameObject);
                            }
                        }
                        i++;
                    }
                }
            }

            // Rebuild so the activation playable sees the changed binding, then resume where playback
            // was.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        /// <summary>
        /// Same effect as SetFirstActivationClip; only the logged text differs.
        /// </summary>
        public static void AssignActivationClipTarget(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {
                if (_track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("dangerLevel_" + _track.name);

                    IEnumerable<TimelineClip> clips = _track.GetClips();
                    int i = 0;

                    foreach (TimelineClip _clip in clips)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(_track, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(_track, _vcam.gameObject);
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
        /// Same forwarding as AssignDefaultBindings.
        /// </summary>
        public static void AssignSceneBindings(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }


        /// <summary>
        /// Same binding, rebuild and resume as SetFirstActivationClip; only the logged text
        /// differs.
        /// </summary>
        public static void BindActivationClipToCamera(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset _track in _valueTimelineAsset.GetOutputTracks())
            {
                if (_track.GetType() == typeof(ActivationTrack))
                {
                    DebugLogList.LogCutscene("AssembleVehicle_Appear" + _track.name);

                    IEnumerable<TimelineClip> clips = _track.GetClips();
                    int i = 0;

                    foreach (TimelineClip _clip in clips)
                    {
                        if (i == 0)
                        {
                            if (_vcam == null)
                            {
                                _playableDirector.SetGenericBinding(_track, null);
                            }
                            else
                            {
                                _playableDirector.SetGenericBinding(_track, _vcam.gameObject);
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
        /// Same forwarding as AssignDefaultBindings, with a null spawner list.
        /// </summary>
        public static void AssignSceneBindingsDefault(PlayableDirector _playableDirector, TimelineAsset _valueTimelineAsset, bool useCutscenePlayer = true)
        {
            AssignBindings(_playableDirector, _valueTimelineAsset, useCutscenePlayer, null);
        }

    }
}
