/*
 * Timeline clip asset for one emote: it stores an EmoteControlBehaviour template, and
 * CreatePlayable wraps that instance in a playable with one input. New clips default to 0.7
 * seconds, and OnValidate renames the asset "emote " plus the chosen type so the timeline label
 * shows it.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;


namespace IFSCL.Cutscenes
{

    [System.Serializable]
    [DisplayName("IFSCL/EmoteControlClip")]
    [CustomStyle("EmoteControl")]
    public class EmoteControlClip : PlayableAsset, ITimelineClipAsset
    {
        public EmoteControlBehaviour content = new EmoteControlBehaviour();

        public override double duration { get { return 0.7f; } }

        public bool HasEmote()
        {
            return content.emoteType != EmoteType.none;
        }

        public void OnValidate()
        {
            name = "emote " + content.emoteType;
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            return ScriptPlayable<EmoteControlBehaviour>.Create(graph, content, 1);
        }

        public EmoteType GetEmote()
        {
            if (content == null)
            {
                return EmoteType.none;
            }

            return content.emoteType;
        }

        /// <summary>
        /// ClipCaps.None: no blending, looping, extrapolation or speed change.
        /// </summary>
        public ClipCaps clipCaps
        {
            get { return ClipCaps.None; }
        }
    }
}
