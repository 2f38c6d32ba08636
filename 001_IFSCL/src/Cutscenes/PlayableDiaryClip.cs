/*
 * Clip asset for PlayableDiaryTrack. Its serialized template behaviour, which holds the diary
 * file, is cloned into each playable it creates.
 */
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    public class PlayableDiaryClip : PlayableAsset, ITimelineClipAsset
    {
        public PlayableDiaryBehaviour template = new PlayableDiaryBehaviour();

        /// <summary>
        /// Looping is the only capability these clips allow.
        /// </summary>
        public ClipCaps clipCaps => ClipCaps.Looping;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<PlayableDiaryBehaviour>.Create(graph, template);

            return playable;
        }
    }
}
