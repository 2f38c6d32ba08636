/*
 * Timeline track that binds a VideoPlayer3D and holds PlayableDiaryClip items. It uses
 * PlayableDiaryMixerBehaviour as its mixer.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [TrackClipType(typeof(PlayableDiaryClip))]
    [TrackColor(0.2f, 0.5f, 0.4f)]
    [TrackBindingType(typeof(VideoPlayer3D))]
    public class PlayableDiaryTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            // inputCount gives the mixer one input per clip.
            return ScriptPlayable<PlayableDiaryMixerBehaviour>.Create(graph, inputCount);
        }

        public override void GatherProperties(PlayableDirector director, IPropertyCollector driver)
        {
            // Only the base properties are gathered, so nothing extra is recorded for preview.
            base.GatherProperties(director, driver);
        }
    }
}
