/*
 * Clip asset whose content behaviour is cloned into each playable. Helper methods report the
 * content's date reference and date replacer. OnValidate names the asset after the date reference.
 */
using System.ComponentModel;
using IFSCL.Database;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [DisplayName("IFSCL/SyntheControlClip")]
    [CustomStyle("SyntheControl")]
    [System.Serializable]
    public class SyntheControlClip : PlayableAsset, ITimelineClipAsset
    {
        public SyntheControlBehaviour content = new SyntheControlBehaviour();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<SyntheControlBehaviour>.Create(graph, content);

            return playable;
        }

        public void OnValidate()
        {
            name = "synthe " + content?.m_dateRef;
        }

        public bool HasDateRef()
        {
            return content?.m_dateRef != null;
        }

        public bool HasDateReplacer()
        {
            var template = content?.m_dateReplacer;
            // m_dateReplacer read through ?. is a nullable enum, so this is false only when
            // content is null. Any replacer value, None included, counts.
            return template != null;
        }

        public StoryDateREF GetDateRef()
        {
            return content?.m_dateRef ?? null;
        }

        public SyntheDateReplacer GetDateReplacer()
        {
            // Falls back to None only when content is null.
            return content?.m_dateReplacer ?? SyntheDateReplacer.None;
        }

        public ClipCaps clipCaps => ClipCaps.None;
    }
}
