/*
 * Timeline clip asset that allows blending and builds a TextSwitcherBehaviour playable from its
 * template.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System;

[Serializable]
public class TextSwitcherClip : PlayableAsset, ITimelineClipAsset
{
    public ClipCaps clipCaps
    {
        get { return ClipCaps.Blending; }
    }

    /// <summary>
    /// ScriptPlayable.Create copies this template, so each playable gets its own field values.
    /// </summary>
    public TextSwitcherBehaviour template = new TextSwitcherBehaviour();

    public override UnityEngine.Playables.Playable CreatePlayable(UnityEngine.Playables.PlayableGraph graph, GameObject owner)
    {
        var playable = UnityEngine.Playables.ScriptPlayable<TextSwitcherBehaviour>.Create(graph, template);
        return playable;
    }
}
