// A clip of the question track (QuestionSwitcherTrack): each playable gets its own copy of the
// template behaviour, which asks its question (cineQuestionEvent).
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [Serializable]
    public class QuestionSwitcherClip : PlayableAsset, ITimelineClipAsset
    {
        public QuestionSwitcherBehaviour template = new QuestionSwitcherBehaviour();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            return ScriptPlayable<QuestionSwitcherBehaviour>.Create(graph, template);
        }

        public ClipCaps clipCaps => ClipCaps.None;
    }
}
