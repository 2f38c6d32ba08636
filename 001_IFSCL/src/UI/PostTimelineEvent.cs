/*
 * Component that requires a PlayableDirector on its object and holds a timeline playable
 * reference.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.UI
{
    [RequireComponent(typeof(PlayableDirector))]
    public class PostTimelineEvent : MonoBehaviour
    {
        public TimelinePlayable timeline;
    }
}
