/*
 * Defines a Timeline track that holds PlayableDiaryClip clips, is bound to a VideoPlayer3D, and
 * blends its clips through a PlayableDiaryMixerBehaviour mixer.
 */
using UnityEngine;
using UnityEngine.Timeline;
using VideoPlayer = IFSCL.AbstractWorld.VideoPlayer3D;

namespace IFSCL
{
    [TrackClipType(typeof(PlayableDiaryClip))]
    [TrackBindingType(typeof(VideoPlayer))]
    [TrackColor(0.2f, 0.5f, 0.4f)]
    public class PlayableDiaryTrack : TrackAsset
    {
        public override void GatherProperties(UnityEngine.Playables.PlayableDirector director, IPropertyCollector driver)
        {
            base.GatherProperties(director, driver);
        }

        public override UnityEngine.Playables.Playable CreateTrackMixer(UnityEngine.Playables.PlayableGraph graph, GameObject go, int inputCount)
        {
            // Timeline passes the track's clip count as inputCount, so the mixer gets one input
            // per clip to weigh during playback.
            return UnityEngine.Playables.ScriptPlayable<PlayableDiaryMixerBehaviour>.Create(graph, inputCount);
        }
    }
}
