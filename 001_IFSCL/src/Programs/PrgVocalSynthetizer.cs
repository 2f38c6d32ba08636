/*
 * Runs a timeline-driven voice program. The open call clears the voice clip, updates track muting,
 * binds the subtitle track and stops the director. The open start plays the director, and the
 * close finish stops both the director and the voice. Pause handling records the director state
 * and resumes only playback that was running when the pause began.
 */
using DG.Tweening;
using IFSCL;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Programs
{
    public class PrgVocalSynthetizer : ProgramsF
    {
        public FVocalSynthetizerPrefab graph;
        /// <summary>
        /// Defaults to Paused, so OnPauseDisabled does nothing unless OnPauseEnabled saw the
        /// director playing.
        /// </summary>
        public PlayState statusBeforePause = PlayState.Paused;

        public PrgVocalSynthetizer(params object[] args) : base(args)
        {

        }
        /// <summary>Initialise n'importe quelle app avec un retour visuel d'utilisation</summary>
        /// <param name="fenetreGameObject">Référence du prefab</param>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FVocalSynthetizerPrefab>();
        }
        public override void OnOpenCall()
        {
            // Reset on every open, so a state saved during an earlier session cannot resume the
            // new one.
            statusBeforePause = PlayState.Paused;

            graph.voiceAudioSource.clip = null;
            graph.UpdateTrackMuting();
            // The subtitle track is rebound on every open so it always targets taldalor's banner.
            graph.playableDirector.SetGenericBinding(graph.track_subtitles, SubtitleAndQuestionManager.GetSubtitleBanner(CharacterBase.taldalor));
            // Stopped here and played in OnOpenStarted, so the timeline starts from the beginning
            // once the open begins.
            graph.playableDirector.Stop();
        }
        //Will be called on pause.
        public void OnPauseEnabled()
        {
            statusBeforePause = graph.playableDirector.state;
			if(statusBeforePause == PlayState.Playing)
            {graph.playableDirector.Pause();}
        }
        //Will be called on Unpause.
        public void OnPauseDisabled()
        {
			if(statusBeforePause == PlayState.Playing)
            {graph.playableDirector.Resume();}
        }
        public override void OnOpenStarted()
        {
            graph.UpdateTrackMuting();
            graph.playableDirector.Play();
        }
        public override void OnCloseStarted(bool direct = false)
        {

        }
        public override void OnCloseFinished()
        {
            graph.playableDirector.Stop();
            graph.voiceAudioSource.Stop();
            graph.voiceAudioSource.clip = null;
            base.OnCloseFinished();
        }
    }
}
