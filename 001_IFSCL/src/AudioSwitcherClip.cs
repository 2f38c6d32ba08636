/*
 * Defines a Timeline clip asset whose playables carry an audio clip, a text string and a
 * CineEvent. The serialized template holds those values, and CreatePlayable builds each playable's
 * behaviour from it.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL
{
    [Serializable]
    public class AudioSwitcherBehaviour : PlayableBehaviour
    {
        public AudioClip AudioClip;
        public string text;
        public CineEvent cineVoiceEvent;

        public override void OnPlayableCreate(Playable playable)
        {
        }
    }

    [Serializable]
    public class AudioSwitcherClip : PlayableAsset, ITimelineClipAsset
    {
        public AudioSwitcherBehaviour template = new AudioSwitcherBehaviour();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            // The template is handed to Create so that the values set on this asset become the
            // behaviour's values.
            var playable = ScriptPlayable<AudioSwitcherBehaviour>.Create(graph, template);
            var clone = playable.GetBehaviour();
            return playable;
        }

        public ClipCaps clipCaps
        {
            // None declares no Timeline clip features, such as blending, looping or speed changes.
            get { return ClipCaps.None; }
        }
    }
}
