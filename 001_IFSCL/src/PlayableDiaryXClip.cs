/*
 * Timeline clip asset that builds a script playable from a copy of its behaviour template and
 * gives it the diary file looked up from the playing scene.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL
{
    [Serializable]
    public class PlayableDiaryXClip : PlayableAsset, ITimelineClipAsset
    {
        public PlayableDiaryXBehaviour template = new PlayableDiaryXBehaviour();
        public ExposedReference<VideoDiaryFile> diaryFile;

        public ClipCaps clipCaps
        {
            // No extra clip features such as blending or speed changes.
            get { return ClipCaps.None; }
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            ScriptPlayable<PlayableDiaryXBehaviour> playable = ScriptPlayable<PlayableDiaryXBehaviour>.Create (graph, template);
            PlayableDiaryXBehaviour clone = playable.GetBehaviour ();
            // Exposed references are looked up per graph through its resolver, so each playing
            // director can supply its own diary file.
            clone.diaryFile = diaryFile.Resolve(graph.GetResolver());
            return playable;
        }
    }
}
