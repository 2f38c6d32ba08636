/*
 * Timeline clip asset that creates a VoiceSwitcherBehaviour playable from its serialized template
 * and lets overlapping clips blend.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


namespace IFSCL
{
    [System.Serializable]
    public class VoiceSwitcherClip : PlayableAsset, ITimelineClipAsset
    {
        public VoiceSwitcherBehaviour template = new VoiceSwitcherBehaviour();

        [Tooltip("pour que la propriété du clip soit accessible par Code (lien entre les questions), testé dans Fireworks, TEMPORAIRE")]
        [HideInInspector]
        public ExposedReference<CineEvent> cineVoiceEvent;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            // The behaviour is built from template, so values set on the clip in the inspector
            // reach playback.
            return ScriptPlayable<VoiceSwitcherBehaviour>.Create(graph, template);
        }

        public ClipCaps clipCaps
        {
            // Blending allows overlapping clips on the track to cross-fade.
            get { return ClipCaps.Blending; }
        }
    }
}
