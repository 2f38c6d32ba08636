/*
 * Timeline clip asset whose serialized CharaControlBehaviour is handed to a ScriptPlayable when
 * the graph is built. It advertises no clip capabilities and, in the editor, names itself after
 * the behaviour's look-at target.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [System.Serializable]
    [CustomStyle("CharacterControl")]
    [DisplayName("IFSCL/CharaControlClip")]
    public class CharaControlClip : PlayableAsset, ITimelineClipAsset
    {
        public CharaControlBehaviour content = new CharaControlBehaviour();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            // content serves as the template for the behaviour of the created playable.
            return ScriptPlayable<CharaControlBehaviour>.Create(graph, content);
        }

        public ClipCaps clipCaps
        {
            // None disables blending, looping, speed changes and extrapolation for this clip in
            // Timeline.
            get { return ClipCaps.None; }
        }

        private bool HasAllParams()
        {
            return content != null && content.HasAllParams();
        }

        public void OnValidate()
        {
            if (content.HasAllParams())
            {
                // toPlayer takes precedence over toObject; otherwise toObject "Door" gives the
                // name "Look At Door".
                if (content.toPlayer)
                {
                    name = "Look At PLAYER";
                    return;
                }
                name = "Look At " + content.toObject;
                return;
            }
            name = "Look At NULL";
        }
    }
}
