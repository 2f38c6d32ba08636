/*
 * Timeline clip asset that holds a scene Displayable reference and a keep-visible flag. Each time
 * the graph is built, it copies both into a new DisplayableBehaviour. The reference is resolved
 * through the graph's resolver.
 */
using System;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [Serializable]
    public class DisplayableControlClip : PlayableAsset, ITimelineClipAsset
    {
        [Tooltip("Displayable to show during this clip")]
        public ExposedReference<Displayable> displayable;
        
        [Tooltip("If true, the Displayable stays visible after the clip ends")]
        public bool keepVisibleAfterClip;

        /// <summary>
        /// ClipCaps.None turns off blending, looping, speed and extrapolation for these clips.
        /// </summary>
        public ClipCaps clipCaps => ClipCaps.None;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<DisplayableBehaviour>.Create(graph);
            var behaviour = playable.GetBehaviour();

            // Resolve gives null when the reference has no entry in the resolver, so the behaviour
            // then does nothing.
            behaviour.displayable = displayable.Resolve(graph.GetResolver());
            behaviour.keepVisibleAfterClip = keepVisibleAfterClip;

            return playable;
        }
    }
}
