using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL
{
    /// <summary>
    /// Represents a track holding PlayableDiaryX clips, bound to a 3D video player.
    /// </summary>
    [TrackBindingType(typeof(VideoPlayer3D))]
    [TrackClipType(typeof(PlayableDiaryXClip))]
    [TrackColor(0.855f, 0.8623f, 0.27f)]
    public class PlayableDiaryXTrack : TrackAsset
    {
        /// <summary>
        /// Timeline calls this once per graph build; inputCount matches the clip count, so each
        /// clip gets one mixer input.
        /// </summary>
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var playable = ScriptPlayable<PlayableDiaryXMixerBehaviour>.Create(graph, inputCount);
            // The mixer gets a back-reference to this track asset, set before the playable is
            // returned to the graph.
            playable.GetBehaviour().track = this;
            return playable;
        }
    }
}
