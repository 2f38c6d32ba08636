/*
 * Timeline track that holds SyntheControlClip items and binds a CutsceneSynthe. It uses
 * SyntheControlBehaviour itself as the mixer.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


namespace IFSCL.Cutscenes
{
    [Serializable]
    [TrackClipType(typeof(SyntheControlClip))]
    [TrackBindingType(typeof(CutsceneSynthe))]
    [TrackColor(0.95f, 0.99f, 0.35f)]
    public class SyntheControlTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var section = ScriptPlayable<SyntheControlBehaviour>.Create(graph, inputCount);
            // Gives the mixer a back-reference to this track.
            section.GetBehaviour().track = this;
            // Outside play mode, the track asset is renamed to "SYNTHE" each time the mixer is
            // created.
            if (!Application.isPlaying) {
                section.GetBehaviour().track.name = "SYNTHE";
            }
            return section;
        }
    }
}
