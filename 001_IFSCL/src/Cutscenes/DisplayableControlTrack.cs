/*
 * Timeline track that holds DisplayableControlClip items. Its mixer is an empty behaviour, so each
 * clip's DisplayableBehaviour does all the showing and hiding.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [TrackClipType(typeof(DisplayableControlClip))]
    [TrackColor(0.3f, 0.9f, 0.4f)]
    public class DisplayableControlTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            // inputCount gives the mixer one input per clip on the track.
            return ScriptPlayable<DisplayableControlTrackMixer>.Create(graph, inputCount);
        }
    }
    
    public class DisplayableControlTrackMixer : PlayableBehaviour
    {
        
    }
}
