/*
 * Timeline track that holds PlayableDiaryXClip items and binds a VideoPlayer3D.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


namespace IFSCL.Cutscenes
{
    [TrackClipType(typeof(PlayableDiaryXClip))]
    [TrackColor(0.855f, 0.8623f, 0.27f)]
    [TrackBindingType(typeof(VideoPlayer3D))]
    public class PlayableDiaryXTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var section = ScriptPlayable<PlayableDiaryXMixerBehaviour>.Create(graph, inputCount);
            // The mixer reads track.muted on every frame, so the reference must be set here before
            // the graph plays.
            section.GetBehaviour().track = this;
            return section;
        }
    }
}
