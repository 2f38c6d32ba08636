/*
 * Timeline track that holds EmoteControlClip items and binds to an EmoteSprite. Its mixer is an
 * EmoteControlBehaviour that gets a reference to this track, which GetTarget checks.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    [TrackColor(0.9215686f, 0.2f, 1.3f)]
    [TrackClipType(typeof(EmoteControlClip))]
    [TrackBindingType(typeof(EmoteSprite))]
    public class EmoteControlTrack : TrackAsset
    {
        /// <summary>
        /// Free text that DeleteTo resets to empty and GetStringValue returns unchanged.
        /// </summary>
        public string trackAssign = "";

        public void DeleteTo()
        {
            trackAssign = "";
        }

        public string GetStringValue()
        {
            return trackAssign;
        }

        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var playable = ScriptPlayable<EmoteControlBehaviour>.Create(graph, inputCount);
            playable.GetBehaviour().track = this;
            return playable;
        }
    }
}
