// Stand-in for Unity's UnityEngine.Timeline.TimelinePlayable: the root behaviour of a playing timeline. It holds, for
// each track, the track's mixer with one input per clip (the clip asset's playable); each evaluation weighs the clips
// under the time (1) or not (0), tells a clip's behaviour when it starts and stops playing, and runs ProcessFrame on
// the playing clips and the mixer with the track's bound object.
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelinePlayable : PlayableBehaviour
    {
        sealed class TrackEntry
        {
            public TrackAsset track;
            public Playable mixer;
            public readonly List<TimelineClip> clips = new List<TimelineClip>();
            public readonly List<bool> playing = new List<bool>();
        }

        readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();

        internal static ScriptPlayable<TimelinePlayable> Create(PlayableGraph graph, IEnumerable<TrackAsset> tracks, GameObject go)
        {
            ScriptPlayable<TimelinePlayable> root = ScriptPlayable<TimelinePlayable>.Create(graph);
            TimelinePlayable timeline = root.GetBehaviour();
            foreach (TrackAsset track in tracks)
            {
                if (track.muted)
                {
                    continue;
                }
                var entry = new TrackEntry { track = track };
                entry.clips.AddRange(track.GetClips());
                entry.mixer = track.CreateTrackMixer(graph, go, entry.clips.Count);
                PlayableHandle.Node mixerNode = entry.mixer.GetHandle().node;
                for (int i = 0; i < entry.clips.Count; i++)
                {
                    Playable clipPlayable = entry.clips[i].asset is PlayableAsset asset ? asset.CreatePlayable(graph, go) : Playable.Null;
                    PlayableHandle.Node clipNode = clipPlayable.GetHandle().node;
                    if (clipNode != null)
                    {
                        clipNode.duration = entry.clips[i].duration;
                        clipNode.state = PlayState.Paused;
                    }
                    if (mixerNode != null)
                    {
                        while (mixerNode.inputs.Count <= i)
                        {
                            mixerNode.inputs.Add(null);
                            mixerNode.weights.Add(0f);
                        }
                        mixerNode.inputs[i] = clipNode;
                    }
                    entry.playing.Add(false);
                }
                timeline.m_Tracks.Add(entry);
            }
            return root;
        }

        /// <summary>Evaluates every track at the time; playerData of each track is its bound object.</summary>
        internal void Evaluate(double time, PlayableDirector director, bool stopping)
        {
            // Only evaluationType is set; deltaTime, weight and the other fields keep their
            // defaults, unlike Unity, which fills them in each frame.
            var info = new FrameData { evaluationType = FrameData.EvaluationType.Playback };
            foreach (TrackEntry entry in m_Tracks)
            {
                PlayableHandle.Node mixerNode = entry.mixer.GetHandle().node;
                object playerData = director.GetGenericBinding(entry.track);
                for (int i = 0; i < entry.clips.Count; i++)
                {
                    TimelineClip clip = entry.clips[i];
                    bool under = !stopping && time >= clip.start && time < clip.end;
                    PlayableHandle.Node clipNode = mixerNode != null && i < mixerNode.inputs.Count ? mixerNode.inputs[i] : null;
                    if (mixerNode != null && i < mixerNode.weights.Count)
                    {
                        mixerNode.weights[i] = under ? 1f : 0f;
                    }
                    var clipPlayable = new Playable(new PlayableHandle(clipNode));
                    if (clipNode != null)
                    {
                        // Local time is the timeline time minus the clip start, with no clip-in
                        // offset or clip speed applied, unlike Unity, which uses both. For
                        // example, at time 5 a clip starting at 3 is at 2.
                        clipNode.time = System.Math.Max(0d, time - clip.start);
                    }
                    if (under != entry.playing[i])
                    {
                        entry.playing[i] = under;
                        if (clipNode != null)
                        {
                            clipNode.state = under ? PlayState.Playing : PlayState.Paused;
                            if (under)
                            {
                                clipNode.behaviour?.OnBehaviourPlay(clipPlayable, info);
                            }
                            else
                            {
                                clipNode.behaviour?.OnBehaviourPause(clipPlayable, info);
                            }
                        }
                    }
                    if (under)
                    {
                        clipNode?.behaviour?.ProcessFrame(clipPlayable, info, playerData);
                    }
                }
                if (!stopping && mixerNode != null)
                {
                    mixerNode.time = time;
                    // Only ProcessFrame is run, on the mixer and the playing clips; PrepareFrame
                    // is never called here, unlike Unity, which calls it on every playable at each
                    // evaluation.
                    mixerNode.behaviour?.ProcessFrame(entry.mixer, info, playerData);
                }
            }
        }
    }
}
