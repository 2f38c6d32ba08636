/*
 * Timeline track that binds to a CutsceneSynthe and holds SyntheControlClip clips. A
 * SyntheControlMixerBehaviour playable combines those clips' outputs.
 */
using UnityEngine;
using UnityEngine.Timeline;
using UnityEngine.Playables;
using IFSCL.Cutscenes;

[TrackClipType(typeof(SyntheControlClip))]
[TrackColor(0.9454092f, 0.9779412f, 0.3883002f)]
[TrackBindingType(typeof(CutsceneSynthe))]
public class SyntheControlTrack : TrackAsset
{
    public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
    {
        // Timeline passes the clip count as inputCount, so the mixer gets one input per clip.
        return ScriptPlayable<SyntheControlMixerBehaviour>.Create(graph, inputCount);
    }

    public override void GatherProperties(PlayableDirector director, IPropertyCollector driver)
    {
        // Registers nothing beyond the base track's properties.
        base.GatherProperties(director, driver);
    }
}
