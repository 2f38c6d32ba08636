/*
 * Clip asset whose diary file is an exposed reference. Each time the playable is built, the
 * reference is resolved through the graph's resolver and written into a clone of the template
 * behaviour.
 */
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    public class PlayableDiaryXClip : PlayableAsset, ITimelineClipAsset
    {
        public PlayableDiaryXBehaviour template = new PlayableDiaryXBehaviour();
        public ExposedReference<VideoDiaryFile> diaryFile;
        
        public ClipCaps clipCaps => ClipCaps.None;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<PlayableDiaryXBehaviour>.Create(graph, template);
            var behaviour = playable.GetBehaviour();
            // Resolve gives null when the resolver has no entry for the reference, which leaves
            // the behaviour without a file.
            behaviour.diaryFile = diaryFile.Resolve(graph.GetResolver());

            return playable;
        }
    }
}
