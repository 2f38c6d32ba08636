/*
 * Component that holds a TimelinePlayable reference on a GameObject that also carries a
 * PlayableDirector.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

/// <summary>
/// Unity adds a PlayableDirector automatically when this component is added.
/// </summary>
[RequireComponent(typeof(PlayableDirector))]
public class PostTimelineEvent : MonoBehaviour
{
    public TimelinePlayable timeline;
}
