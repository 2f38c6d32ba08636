/*
 * Chooses which voice track of the director's timeline is heard and keeps the running playable
 * graph in step with that choice. UpdateTrackMuting gets the English, French and subtitle tracks
 * through CutsceneTrackManager, unmutes the track for the voice language and mutes the other.
 * During play it raises needsGraphRebuild instead of rebuilding at once. The next Update then
 * rebuilds the graph, so that the new mute states take effect.
 */
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;

namespace IFSCL.Programs
{
    public class FTaldalorEncryptPrefab : FContentPrefab
    {
        public Animator animator;

        public AudioSource voiceAudioSource;
        /// <summary>
        /// Starts true, so the first Update rebuilds the graph once even if no mute state has
        /// changed.
        /// </summary>
        public bool needsGraphRebuild = true;

        public PlayableDirector playableDirector;

        [HideInInspector]
        public TrackAsset track_subtitles;
        [HideInInspector]
        public AudioTrack track_audioFR, track_audioEN;
        public void Update() {
            if(needsGraphRebuild) {
                // The state is read before Pause changes it, so that only a director that was
                // playing gets resumed.
                PlayState previousState = playableDirector.state;
                // Pause PlayableDirector
                playableDirector.Pause();
                // Rebuild graph (can be done on PlayableDirector or the Instantiated one)
                playableDirector.RebuildGraph();
                needsGraphRebuild = false;
                // Resume playing if previously playing
                if(previousState == PlayState.Playing) {
                    playableDirector.Resume();
                }
            }
        }
        public void UpdateTrackMuting() 
        {
            TimelineAsset timelineAsset = playableDirector.playableAsset as TimelineAsset;

            track_audioEN = CutsceneTrackManager.SetupAudio_EN_Track(timelineAsset);
            track_audioFR = CutsceneTrackManager.SetupAudio_FR_Track(timelineAsset);
            track_subtitles = CutsceneTrackManager.SetupAudio_SUBS_Track(timelineAsset, true);
            // Any value other than "fr" selects English: "en" or "de" both unmute English and mute
            // French.
            if(VarG.langageVoices == "fr") 
            {
                if(track_audioFR.muted) {
                    track_audioFR.muted = false;
                    // The flag is set only when a mute state really flips, so repeated calls with
                    // the same language trigger no rebuild.
                    if(Application.isPlaying) {
                        needsGraphRebuild = true;
                    }
                }
                if(!(track_audioEN.muted)) {
                    track_audioEN.muted = true;
                    if(Application.isPlaying) {
                        needsGraphRebuild = true;
                    }
                }
            } else {
                if(track_audioEN.muted) {
                    track_audioEN.muted = false;
                    if (Application.isPlaying) {
                        needsGraphRebuild = true;
                    }
                }
                if(!(track_audioFR.muted)) {
                    track_audioFR.muted = true;
                    if(Application.isPlaying) {
                        needsGraphRebuild = true;
                    }
                }
            }
        }
    }
}
