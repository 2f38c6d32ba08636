/*
 * Timeline clip asset whose CreatePlayable builds a script playable running
 * PlayableDiaryBehaviour, set up from the template edited in the inspector.
 */
using PlayableDiaryBehaviour = IFSCL.Cutscenes.PlayableDiaryBehaviour;
using System;
using IFSCL;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[Serializable]
public class PlayableDiaryClip : PlayableAsset, ITimelineClipAsset
{
    public PlayableDiaryBehaviour template = new PlayableDiaryBehaviour ();

    /// <summary>
    /// Blending lets overlapping clips on one track mix by weight.
    /// </summary>
    public ClipCaps clipCaps => ClipCaps.Blending;

    public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
    {
        return ScriptPlayable<PlayableDiaryBehaviour>.Create(graph, template);
    }
} 
