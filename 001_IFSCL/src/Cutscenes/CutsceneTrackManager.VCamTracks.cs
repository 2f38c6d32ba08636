/*
 * Finds tracks in a Timeline asset and prepares them before a cutscene plays. Lookups either match
 * the exact runtime type of an output track or its exact name, and return the first match or null.
 * The camera setup methods bind the first clip of each Cinemachine track to a given virtual
 * camera, then rebuild the director's graph and resume it so the new binding takes effect. Other
 * methods mute the found tracks, set subtitle muting from the saved settings, or rename a
 * character's animation track.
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
        public static TrackAsset GetFactorYTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                // The type test is exact, so a subclass of ClassExchangeSwitcherTrack does not
                // match; the first match is muted as a side effect of the lookup.
                if (outputTrack.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    outputTrack.muted = true;
                    return outputTrack as ClassExchangeSwitcherTrack;
                }
            }

            return null;
        }

        public static TrackAsset GetAskoneyTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                // Same lookup and muting as GetFactorYTrack; both return the same first matching
                // track.
                if (outputTrack.GetType() == typeof(ClassExchangeSwitcherTrack))
                {
                    outputTrack.muted = true;
                    return outputTrack as ClassExchangeSwitcherTrack;
                }
            }

            return null;
        }

        public static AudioTrack GetCosmicButtonsTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                // Name matching is exact and case sensitive, trailing space included, so "on
                // teleport" without the space is not found.
                if (outputTrack.name == "on teleport ")
                {
                    // The loop stops at the first track with this name; if that track is not an
                    // AudioTrack, the cast gives null even when a later track would fit.
                    return outputTrack as AudioTrack;
                }
            }

            return null;
        }

        public static AudioTrack GetBeepDownCostumeTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "waitingForCompilationConfirm")
                {
                    return outputTrack as AudioTrack;
                }
            }

            return null;
        }

        public static void SetupVCamTracks(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset,
            PlayableDirector _playableDirector)
        {
            foreach (TrackAsset outputTrack in _valueTimelineAsset.GetOutputTracks())
            {
                if (outputTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("navskidVmap_Appear" + outputTrack.name);
                    IEnumerable<TimelineClip> clips1 = outputTrack.GetClips();
                    int count1 = 0;
                    // Only the first clip of each Cinemachine track is rebound; later clips keep
                    // whatever camera they already had.
                    foreach (TimelineClip timelineClip in clips1)
                    {
                        if (count1 == 0)
                        {
                            CinemachineShot cineShot = timelineClip.asset as CinemachineShot;

                            // Sets the exposed reference's default value, so it applies when the
                            // director has no separate resolved binding for that reference.
                            cineShot.VirtualCamera.defaultValue = _vcam;
                        }

                        count1++;
                    }
                }
            }

            // Rebuilding is needed because a running graph does not pick up changed clip bindings;
            // Resume then continues playback from the current time.
            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }

        public static AudioTrack GetKineticChargeSoundTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "hoopoe")
                {
                    return outputTrack as AudioTrack;
                }
            }

            return null;
        }

        public static TrackAsset SetupAudio_SUBS_Track(TimelineAsset asset, bool manageSubtitleMuting)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "SUBS")
                {
                    // A track named "SUBS" of any other type is skipped and the search goes on to
                    // later tracks.
                    if (outputTrack.GetType() == typeof(ExchangeSwitcherTrack))
                    {
                        if (manageSubtitleMuting)
                        {
                            // With subtitles off in the saved settings the track is muted, and
                            // with them on it is unmuted; when manageSubtitleMuting is false the
                            // current mute state is left as it is.
                            outputTrack.muted = !SavedSettingsOptions.subtitles.ToBool();
                        }

                        return outputTrack as ExchangeSwitcherTrack;
                    }

                    if (outputTrack.GetType() == typeof(VoiceSwitcherTrack))
                    {
                        if (manageSubtitleMuting)
                        {
                            outputTrack.muted = !SavedSettingsOptions.subtitles.ToBool();
                        }

                        return outputTrack as VoiceSwitcherTrack;
                    }
                }
            }

            return null;
        }

        public static void SetupDirectVCamTracks(CinemachineVirtualCamera _vcam, TimelineAsset _valueTimelineAsset, PlayableDirector _playableDirector)
        {
            foreach (TrackAsset outputTrack in _valueTimelineAsset.GetOutputTracks())
            {
                if (outputTrack.GetType() == typeof(CinemachineTrack))
                {
                    DebugLogList.LogCutscene("  | direct = " + outputTrack.name);
                    IEnumerable<TimelineClip> clips1 = outputTrack.GetClips();
                    int count1 = 0;
                    foreach (TimelineClip timelineClip in clips1)
                    {
                        if (count1 == 0)
                        {
                            CinemachineShot cineShot = timelineClip.asset as CinemachineShot;
                            cineShot.VirtualCamera.defaultValue = _vcam;
                        }
                        
                        count1++;
                    }
                }
            }

            _playableDirector.RebuildGraph();
            _playableDirector.Resume();
        }
        

        public static AudioTrack GetCrdAudioTrack(TimelineAsset asset)
        {
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                // The name must include the trailing " = " exactly.
                if (outputTrack.name == "CRD = ")
                {
                    return outputTrack as AudioTrack;
                }
            }

            return null;
        }

        public static void SetCharacterTrackBeing_NEW(TimelineAsset _valueTimelineAsset,
            CharacterBase oldCharaRef, CharacterBase newCharaRef)
        {
            // With no old character there is no name to search for, so the method logs and does
            // nothing.
            if (oldCharaRef == CharacterBase.none)
            {
                Debug.LogError("block");
                return;
            }

            foreach (TrackAsset trackAsset in _valueTimelineAsset.GetOutputTracks())
            {
                // Matching is a case-insensitive substring test on the enum name. For example, a
                // track named "Intro " + old name + " Anim" matches, and so does any name that
                // merely contains the old name.
                if (trackAsset != null &&
                    trackAsset.GetType() == typeof(AnimationTrack)
                    && trackAsset.name.ToLower().Contains(oldCharaRef.ToString().ToLower())
                )
                {
                    // Only the first matching AnimationTrack is renamed, to the new character's
                    // bare enum name, and the method returns at once.
                    trackAsset.name = newCharaRef.ToString();
                    return;
                }
            }

            // Reached only when no AnimationTrack name contains the old character's name; the
            // timeline is left unchanged.
            Debug.LogError("Base Layer");
        }
    }
}
