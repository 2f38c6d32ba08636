/*
 * Plays a timeline in a program window through its playable director, with a voice audio source
 * and subtitles. Opening clears the voice clip and stops the director, playback starts when the
 * open animation begins, and closing stops and clears it all.
 */
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Programs
{
    public class PrgTaldalorEncrypt : ProgramsF
    {
        #region Variables

        /// <summary>
        /// Component on the window object, fetched in Initialisation; every other method here
        /// dereferences it, so Initialisation must run first.
        /// </summary>
        public FTaldalorEncryptPrefab graph;
        public bool animEncryptEnded;
        public PlayState statusBeforePause;

        #endregion

        #region Methods

        public PrgTaldalorEncrypt(params object[] args)
            : base(args)
        {
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FTaldalorEncryptPrefab>();
        }

        public override void OnOpenCall()
        {
            // Reset to Paused so that a pause release with no matching pause enable does not
            // resume playback.
            statusBeforePause = PlayState.Paused;
            graph.voiceAudioSource.clip = null;
            graph.UpdateTrackMuting();
            // Binds the subtitle track to the taldalor banner before Stop, so the next Play shows
            // subtitles there.
            graph.playableDirector.SetGenericBinding(graph.track_subtitles, SubtitleAndQuestionManager.GetSubtitleBanner(CharacterBase.taldalor));
            graph.playableDirector.Stop();
        }

        public override void OnOpenStarted()
        {
            graph.UpdateTrackMuting();
            graph.playableDirector.Play();
        }

        public override void OnOpenFinished()
        {
            base.OnOpenFinished();
        }

        public override void OnCloseStarted(bool direct = false)
        {
        }

        public override void OnCloseFinished()
        {
            animEncryptEnded = false;
            // The director is stopped and the clip cleared on close as well as on open.
            graph.playableDirector.Stop();
            graph.voiceAudioSource.Stop();
            graph.voiceAudioSource.clip = null;
            base.OnCloseFinished();
        }

        public void OnPauseEnabled()
        {
            // Captures the state before pausing, so OnPauseDisabled resumes a director that was
            // playing but leaves a stopped one stopped.
            statusBeforePause = graph.playableDirector.state;
            if (statusBeforePause == PlayState.Playing)
            {
                graph.playableDirector.Pause();
            }
        }

        public void OnPauseDisabled()
        {
            if (statusBeforePause == PlayState.Playing)
            {
                graph.playableDirector.Resume();
            }
        }

        #endregion
    }
}
