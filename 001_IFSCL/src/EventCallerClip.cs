/*
 * Supplies a Timeline clip whose playable runs a copy of the serialized template behaviour, and
 * reports blending support so overlapping clips can mix.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Events;
using System;

namespace IFSCL
{
    [Serializable]
    public class EventCallerClip : PlayableAsset, ITimelineClipAsset
    {
        /// <summary>
        /// Each created playable gets its own copy of these settings, not this instance.
        /// </summary>
        public EventCallerBehaviour template = new EventCallerBehaviour ();
        public ClipCaps clipCaps
        {
            get { return ClipCaps.Blending; }
        }

        public override Playable CreatePlayable (PlayableGraph graph, GameObject owner)
        {
            int id = 0;
            // The third argument is the input count, so passing zero gives the playable no inputs.
            var playable = ScriptPlayable<EventCallerBehaviour>.Create (graph, template, id);
      
            return playable;
        }
    }
}
