/*
 * Timeline track that holds AudioSwitcherClip clips bound to one AudioSource, combining them
 * through a mixer playable.
 */
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [TrackColor(0.855f, 0.8623f, 0.870f)]
    [TrackClipType(typeof(AudioSwitcherClip))]
    [TrackBindingType(typeof(AudioSource))]
    public class AudioSwitcherTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            // The mixer gets one input per clip on this track, as passed in by Timeline through
            // inputCount.
            return ScriptPlayable<AudioSwitcherMixerBehaviour>.Create(graph, inputCount);
        }
    }
}
