/*
 * Plays in-game video diaries through a PlayableDirector that runs one of three timeline assets,
 * picked by diary source, with its body, animator and subtitle tracks bound when the source
 * changes. The player and recorder programs send playback actions to OnPlaybackCall. It toggles
 * the render camera, plays, pauses or stops the director, and reports the confirmed action back to
 * whichever of those programs is open. Update then moves the playhead by hand for forward and
 * backward modes. UpdateTrackMuting sets the static needsGraphRebuild flag, and the next Update
 * rebuilds the graph. Popup, overlay and pause hooks record the director state in
 * statusBeforePause and resume only if it was playing.
 */
using IFSCL.Save;
using IFSCL.Cutscenes;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using System.Collections;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class VideoPlayer3D : Camera3D_Manager
    {
        /// <summary>
        /// Assigned in Awake; ForceShowLastImage checks whether this instance's GameObject is
        /// active before rendering.
        /// </summary>
        public static VideoPlayer3D Instance;
		public AudioClip playback_Stop;
		public AudioClip playback_Play;

		public Animator animatorTrack;
		public PlayableDirector playableDirector;

		public GameObject noise;


        public GameObject body;
        public GameObject body_future;

        public TrackAsset track_subtitles;
        public TrackAsset track_classSubtitles;
        public AudioTrack track_audioFR;
        public AudioTrack track_audioEN;
        [HideInInspector] public PlayableDiaryXTrack track_diaries;

        public AudioSource audioSource;
        /// <summary>
        /// Static and initially true, so the first Update rebuilds the graph. UpdateTrackMuting
        /// declares a local of the same name, so it sets this flag through the class name.
        /// </summary>
        public static bool needsGraphRebuild = true;

        public VideoDiaryFile latestDiaryFileRead;
        /// <summary>
        /// Starts at pause, and OnPlaybackCall ignores a request equal to the current value, so an
        /// initial pause request changes nothing.
        /// </summary>
        public PlaybackActions currentPlaybackValue = PlaybackActions.pause;
		[Range(1f,100f)]public float forwardBackwardSpeedMultiplier = 1;

        // last status of director before pause
		public PlayState statusBeforePause = PlayState.Playing;

		public TimelineAsset diaryTaldalor;
		public TimelineAsset recordTaldalor;
		public TimelineAsset recordSimone;

        public DiarySource currentDiarySource;


        #region private stuff
		/// <summary>
		/// Camera enabled state saved when a popup or overlay pauses playback. Both pairs of hooks
		/// share it, so the most recent pause overwrites it.
		/// </summary>
		private bool enabledBeforePopup = false;
        #endregion

        public override void Awake()
        {
            Instance = this;
            currentDiarySource = DiarySource.none;
            statusBeforePause = PlayState.Playing;
            // The player starts scrambled, with the noise object shown, until an unlocked diary
            // file is entered.
            cryptageSignal = true;
            noise.SetActive(true);
            base.Awake();
        }

        #region manage game events

        public void OnEnteringDiaryFile(VideoDiaryFile df)
        {
            latestDiaryFileRead = df;
            // A locked file keeps the signal scrambled, which UpdateTrackMuting turns into visible
            // noise plus muted voice and subtitles.
            cryptageSignal = !df.unlocked;

            // Muting is refreshed before the play-mode check, so it also applies outside play
            // mode.
            UpdateTrackMuting();

            // do nothing with video player if we're not in a play mode
            if (!Application.isPlaying)
                return;

            ProgramsF.GetA_SC<Programs.PrgVideoPlayer>().OnEnterDiary(df);
            ProgramsF.GetA_SC<Programs.PrgVideoRecorder>().OnEnterDiary(df);
        }

        public void OnExitingDiaryFile()
        {
            cryptageSignal = true;

            UpdateTrackMuting();

            // do nothing with video player if we're not in a play mode
            if (!Application.isPlaying)
                return;

            ProgramsF.GetA_SC<Programs.PrgVideoPlayer>().RemoveInfoText();
            ProgramsF.GetA_SC<Programs.PrgVideoRecorder>().RemoveInfoText();
        }

        // methods used for pause
		public void OnPopupDisplayed()
		{
            // In pause mode OnPauseEnabled has already recorded the state; reading the now-paused
            // director here would overwrite it with Paused.
            if (VarG.modePause)
            {
                return;
            }
            statusBeforePause = playableDirector.state;

			if (statusBeforePause == PlayState.Playing)
			{
                enabledBeforePopup = rtCam.enabled;
                rtCam.enabled = false;
				playableDirector.Pause();
			}
		}

		public void OnPopupHidden()
		{
            if (VarG.modePause)
            {
                return;
            }
            // Resumes only if the director was playing when the popup appeared, so a video the
            // user had paused stays paused.
            if (statusBeforePause == PlayState.Playing)
			{
				playableDirector.Resume();
				rtCam.enabled = enabledBeforePopup;
			}
		}

		public void OnOverlayDisplayed()
        {
			// Unlike the popup hooks, the overlay hooks do not check pause mode and always capture
			// the current state.
			statusBeforePause = playableDirector.state;

			if (statusBeforePause == PlayState.Playing)
			{
				enabledBeforePopup = rtCam.enabled;
				rtCam.enabled = false;
				playableDirector.Pause();
			}
		}

		public void OnOverlayHidden()
		{
			if (statusBeforePause == PlayState.Playing)
			{
				playableDirector.Resume();
				rtCam.enabled = enabledBeforePopup;
			}
		}


        public void OnPauseEnabled()
		{
			statusBeforePause = playableDirector.state;

			if (statusBeforePause == PlayState.Playing)
				if (playableDirector != null)
					try
					{
						playableDirector.Pause();
					}
					catch { }
		}

		public void OnPauseDisabled()
        {
			if (statusBeforePause == PlayState.Playing)
				if (playableDirector != null)
					try
					{
						playableDirector.Resume();
					}
					catch { }

			// Reapplies muting so the current subtitle option and voice language are reflected
			// when pause ends.
			UpdateTrackMuting();
        }

        // end

        #endregion

		public bool cryptageSignal;

        public void Load_Param_FromSavegame(ProgramsFData data)
        {
            if (data == null) return;

            // Restores the saved playhead time in seconds, then renders that frame so the screen
            // shows it while paused.
            playableDirector.time = data.videoPlayer_playbackHead;

            ForceShowLastImage();
        }

        public bool IsVideoPlayerTimeline(TimelineAsset _timeline)
        {
            if (_timeline == diaryTaldalor || _timeline == recordSimone || _timeline == recordTaldalor)
                return true;
            return false;
        }

        public override void Hide(bool direct = false)
        {
            audioSource.Stop();
            base.Hide(direct);
        }
        public override void Show(bool direct = false)
        {
            // Showing the player always resets the last-read file to the first entry of filesList.
            latestDiaryFileRead = VideoDiaryFile.filesList[0];
            base.Show(direct);
        }
        public override void TryEnableRtCam()
        {
            // The bitwise & on two bools gives the same result as &&. The camera is enabled only
            // in play or scrub modes.
            if ((currentPlaybackValue != PlaybackActions.pause) & (currentPlaybackValue != PlaybackActions.stop))
            {
                rtCam.enabled = true;
            }
        }

        private void Update()
        {
            
            // Scrub speed in timeline seconds per real second is 3 (normal) or 9 (fast) times
            // forwardBackwardSpeedMultiplier. With the multiplier at 1 and deltaTime 0.02,
            // forwards moves 0.06 s per frame and fastforward moves 0.18 s.
            int speedMultiplicator = 3;
            if ((currentPlaybackValue == PlaybackActions.fastbackward) || (currentPlaybackValue == PlaybackActions.fastforward))
                speedMultiplicator = 9;
            double curTime;

			switch (currentPlaybackValue)
            {
				case PlaybackActions.backwards:
				case PlaybackActions.fastbackward:

					curTime = playableDirector.time - Time.deltaTime * (forwardBackwardSpeedMultiplier * speedMultiplicator);

					// Clamps at the start. For example, a time of 0.04 minus a step of 0.06
					// becomes 0, which then triggers stop.
					if (curTime < 0.0)
						curTime = 0.0;

					playableDirector.time = curTime;
					// Evaluate applies the manually set time immediately instead of waiting for
					// the director's own update.
					playableDirector.Evaluate();

					if (curTime == 0.0)
                        OnPlaybackCall(PlaybackActions.stop);
                    break;
				case PlaybackActions.forwards:
				case PlaybackActions.fastforward:

					curTime = playableDirector.time + Time.deltaTime * (forwardBackwardSpeedMultiplier * speedMultiplicator);

                    // Clamps at duration, so reaching the end exactly equals duration and stops
                    // playback.
                    if (curTime > playableDirector.duration)
						curTime = playableDirector.duration;

					playableDirector.time = curTime;
					playableDirector.Evaluate();

					if(curTime == playableDirector.duration)
                        OnPlaybackCall(PlaybackActions.stop);
                    break;
				default:
				break;
            }

            // Rebuilding applies changed track mute flags. The director is paused around
            // RebuildGraph and resumed only if it was playing before.
            if (needsGraphRebuild)
            {
				PlayState status = playableDirector.state;
				playableDirector.Pause();

                playableDirector.RebuildGraph();

                needsGraphRebuild = false;

                if(status == PlayState.Playing)
                    playableDirector.Resume();
            }
        }

        /// <summary>
        /// Switches timeline if the file's source differs, finds the DIARIES track, and jumps to
        /// the start of the clip whose diaryFile default matches, then plays. If the track is
        /// missing, track_diaries keeps its previous value. If no clip matches, it only logs an
        /// error.
        /// </summary>
        public void PlayFile(VideoDiaryFile _diaryFile)
        {
            if (_diaryFile.source != currentDiarySource)
                SetVideoSource(_diaryFile.source);

            // The file's zoomValue is used directly as the render camera's field of view.
            rtCam.fieldOfView = _diaryFile.zoomValue;

            TimelineAsset asset = playableDirector.playableAsset as TimelineAsset;
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "DIARIES")
                {
                    track_diaries = outputTrack as PlayableDiaryXTrack;
                }
            }

            foreach (TimelineClip clip in track_diaries.GetClips())
            {
                PlayableDiaryXClip c = clip.asset as PlayableDiaryXClip;
                if (c.diaryFile.defaultValue == _diaryFile)
                {
                    // Setting time and evaluating before play shows the clip's first frame
                    // immediately.
                    playableDirector.time = clip.start;
                    playableDirector.Evaluate();
                    OnPlaybackCall(PlaybackActions.play);
                    return;
                }
            }

            Debug.LogError("diaryfile " + _diaryFile.name + " not found in current timeline of source " + currentDiarySource);
        }

        public void OnPlaybackCall(PlaybackActions playbackValue)
        {
            Debug.Log("playbackCall= " + playbackValue + " | currentPlaybackValue= " + currentPlaybackValue + " | currentPlayState= " + playableDirector.state);

            // A repeated action returns early, with no sound, no muting update and no notification
            // to the programs.
            if (currentPlaybackValue == playbackValue)
            {
                return;
            }
            switch (playbackValue)
            {
                case PlaybackActions.play:
                    rtCam.enabled = true;
                    playableDirector.Play();
					BanqueSonore.PlayOneShot_Interface(playback_Play, OSTarget.SC);
                    break;
                case PlaybackActions.pause:
                    rtCam.enabled = false;
                    playableDirector.Pause();
					BanqueSonore.PlayOneShot_Interface(playback_Stop, OSTarget.SC);
                    break;
                case PlaybackActions.stop:
                    rtCam.enabled = false;
                    playableDirector.Stop();
					BanqueSonore.PlayOneShot_Interface(playback_Stop, OSTarget.SC);
                    break;
                // Scrub modes set the director playing but play no sound. Update moves the
                // playhead for these modes each frame.
                case PlaybackActions.forwards:
                case PlaybackActions.backwards:
                case PlaybackActions.fastbackward:
                case PlaybackActions.fastforward:
                    rtCam.enabled = true;
                    playableDirector.Play();
                    break;
            }

            currentPlaybackValue = playbackValue;
            Debug.Log("set currentPlaybackValue to " + currentPlaybackValue);

            // Muting must follow the assignment, since UpdateTrackMuting reads
            // currentPlaybackValue to decide whether all audio is muted.
            UpdateTrackMuting();

            // Only programs open on the SC target are told which action was applied.
            if(ProgramsF.GetAByOS<Programs.PrgVideoPlayer>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<Programs.PrgVideoPlayer>(OSTarget.SC).OnPlaybackActionConfirmed(currentPlaybackValue);
            }

            if (ProgramsF.GetAByOS<Programs.PrgVideoRecorder>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<Programs.PrgVideoRecorder>(OSTarget.SC).OnPlaybackActionConfirmed(currentPlaybackValue);
            }
        }

        public void SetVideoSource(DiarySource diarySource)
        {
            // The source is recorded even for none, in which case the method returns and the
            // current timeline and bindings stay as they were.
            currentDiarySource = diarySource;

            TimelineAsset newAsset = null;
            switch (diarySource)
            {
                case DiarySource.diaryTaldalor:    newAsset = diaryTaldalor;  break;
                case DiarySource.recordTaldalor:   newAsset = recordTaldalor; break;
                case DiarySource.recordSimone:  newAsset = recordSimone; break;
                default: break;
            }

            if (newAsset == null)
                return;

            playableDirector.playableAsset = newAsset;

            // Bindings are matched by exact track name; tracks with other names keep whatever
            // binding the director already has.
            foreach (TrackAsset track in newAsset.GetOutputTracks())
            {

                if (track.name == "BODY")
                {
                    playableDirector.SetGenericBinding(track, body);
                }

                if (track.name == "BODY_FUTURE")
                {
                    playableDirector.SetGenericBinding(track, body_future);
                }

                if (track.name == "VIDEOPLAYER_ANIMATOR")
                {
                    playableDirector.SetGenericBinding(track, animatorTrack);
                }

                // The subtitle banner is looked up only in play mode, so the SUBS track stays
                // unbound outside it.
                if (track.name == "SUBS" && Application.isPlaying)
                {
                    playableDirector.SetGenericBinding(track, SubtitleReference.GetByOrigin(SubtitleRefOrigin.GameScene).subtitleBanner);
                }
            }
        }

		/// <summary>
		/// Renders one frame of the current time: it enables the camera, disables the audio source
		/// and mutes SUBS so nothing is heard or captioned, plays until end of frame, then pauses
		/// and restores audio and subtitles.
		/// </summary>
		private System.Collections.IEnumerator ShowLastImageRoutine()
		{
            rtCam.enabled = true;
            TimelineAsset asset = playableDirector.playableAsset as TimelineAsset;

            audioSource.enabled = false;

            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "SUBS")
                {
                    outputTrack.muted = true;
                }
            }
            playableDirector.Play();

            yield return new WaitForEndOfFrame();

            rtCam.enabled = false;
            playableDirector.Pause();
            audioSource.enabled = true;
            foreach (TrackAsset outputTrack in asset.GetOutputTracks())
            {
                if (outputTrack.name == "SUBS")
                {
                    outputTrack.muted = false;
                }
            }

            // keep pause state
        }

        /// <summary>
        /// Force render to update images after a full change in content of players 
        /// </summary>
        public void ForceShowLastImage ()
        {
            // Skipped when the GameObject is inactive, because coroutines cannot start on an
            // inactive object.
            if (!Instance.gameObject.activeSelf) return;

            // Evaluate applies the current time before the coroutine's one-frame play.
            playableDirector.Evaluate();
            StartCoroutine(ShowLastImageRoutine ());
        }

        #region MuteTracks
       
        /// <summary>
        /// Recomputes mute flags from playback mode, cryptageSignal, subtitle option and voice
        /// language. It only requests a graph rebuild when a flag actually changes.
        /// </summary>
        public void UpdateTrackMuting()
        {
            if (noise.gameObject == null)
            {
                Debug.LogWarning("noise is considered as null but shouldn't");
                return;
            }
            noise.gameObject.SetActive(cryptageSignal);

            TimelineAsset curTimeline = playableDirector.playableAsset as TimelineAsset;

			// Tracks are fetched again on each call because SetVideoSource can swap the timeline
			// asset.
			track_audioEN	= CutsceneTrackManager.SetupAudio_EN_Track(curTimeline);
			track_audioFR	= CutsceneTrackManager.SetupAudio_FR_Track(curTimeline);
			track_subtitles = CutsceneTrackManager.SetupAudio_SUBS_Track(curTimeline, false);
            track_classSubtitles = CutsceneTrackManager.SetupClassSUBS_Track(curTimeline);

            // This local records whether any mute flag changed in this call; it shadows the static
            // flag set at the end.
            bool needsGraphRebuild = false;

            if ((currentPlaybackValue == PlaybackActions.fastbackward) || (currentPlaybackValue == PlaybackActions.fastforward) || (currentPlaybackValue == PlaybackActions.backwards) || (currentPlaybackValue == PlaybackActions.forwards))
            {
                // double rewind or fast forward : always mute all audio tracks

                if (!track_subtitles.muted || !track_audioEN.muted || !track_audioFR.muted)
                {
                    track_subtitles.muted = true;
                    track_audioEN.muted = true;
                    track_audioFR.muted = true;
                    needsGraphRebuild = true;
                }
            }
            else
            {
                // Subtitles are muted while scrambled or when the subtitle option is off. For
                // example, unscrambled with subtitles on gives false, which unmutes them.
                bool a = cryptageSignal || !SavedSettingsOptions.subtitles.ToBool();
                if (track_subtitles.muted != a)
                {
                    track_subtitles.muted = a;
                    needsGraphRebuild = true;
                }

                // The voice language "fr" selects the FR track and any other value selects EN. The
                // unused language track is forced muted, and the chosen one follows
                // cryptageSignal.
                if (VarG.langageVoices == "fr")
                {
                    if (track_audioFR.muted != cryptageSignal)
                    {
                        track_audioFR.muted = cryptageSignal;
                        needsGraphRebuild = true;
                    }
                    if (!track_audioEN.muted)
                    {
                        track_audioEN.muted = true;
                        needsGraphRebuild = true;
                    }
                }
                else
                {
                    if (track_audioEN.muted != cryptageSignal)
                    {
                        track_audioEN.muted = cryptageSignal;
                        needsGraphRebuild = true;
                    }
                    if (!track_audioFR.muted)
                    {
                        track_audioFR.muted = true;
                        needsGraphRebuild = true;
                    }
                }
            }

            // only need to rebuild the graph if muted property changed
            if (needsGraphRebuild && Application.isPlaying)
            {
                // Update performs the actual rebuild on its next frame.
                VideoPlayer3D.needsGraphRebuild = true;
            }
        }
        #endregion
    }
}
