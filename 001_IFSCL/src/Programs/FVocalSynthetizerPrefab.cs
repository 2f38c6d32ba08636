/*
 * Keeps a timeline's French and English voice tracks matched to VarG.langageVoices.
 * UpdateTrackMuting fetches the tracks through CutsceneTrackManager, unmutes the chosen language
 * and mutes the other. If it changed anything during play, it sets needsGraphRebuild. The next
 * Update then pauses the director, rebuilds its graph so the mute change takes effect, and resumes
 * only if it was playing.
 */
using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;

using UnityEngine.Audio;

namespace IFSCL.Programs
{
	public class FVocalSynthetizerPrefab : FContentPrefab
	{ 
		

		/// <summary>
		/// Starts true, so the first Update always rebuilds the graph once.
		/// </summary>
		public bool needsGraphRebuild = true;


		public Animator animator;
		public AudioSource voiceAudioSource;
		public PlayableDirector playableDirector;
		[HideInInspector]
		public TrackAsset track_subtitles;
		[HideInInspector]
		public AudioTrack track_audioFR;
		[HideInInspector]
		public AudioTrack track_audioEN;




		public void UpdateTrackMuting()
		{
			TimelineAsset _timelineAsset = playableDirector.playableAsset as TimelineAsset;
			track_audioEN = IFSCL.Cutscenes.CutsceneTrackManager.SetupAudio_EN_Track(_timelineAsset);
			track_audioFR = IFSCL.Cutscenes.CutsceneTrackManager.SetupAudio_FR_Track(_timelineAsset);
			track_subtitles = IFSCL.Cutscenes.CutsceneTrackManager.SetupAudio_SUBS_Track(_timelineAsset, true);

			bool _HasProblem = false;
			// Any value other than "fr" selects the English track.
			if (VarG.langageVoices == "fr")
			{
				if (track_audioFR.muted)
				{
					track_audioFR.muted = false;
					_HasProblem = true;
				}
				if (!track_audioEN.muted)
				{
					track_audioEN.muted = true;
					_HasProblem = true;
				}
			}
			else
			{
				if (track_audioEN.muted)
				{
					track_audioEN.muted = false;
					_HasProblem = true;
				}

				if (!track_audioFR.muted)
				{
					track_audioFR.muted = true;
					_HasProblem = true;
				}
			}

			if (_HasProblem && Application.isPlaying)
			{
				needsGraphRebuild = true;
			}
		}

		public void Update()
		{
			// this will fix the blank empty frame after unmuting
			if (needsGraphRebuild)
			{
				// The state is read before Pause because Pause changes it, and the resume check
				// needs the earlier value.
				PlayState _state = playableDirector.state;
				playableDirector.Pause();
				playableDirector.RebuildGraph();
				needsGraphRebuild = false;

				if (_state == PlayState.Playing)
					playableDirector.Resume();
			}
		}
	}
}
