// Stand-in for Unity's UnityEngine.Timeline.TrackAsset: a track's clips, markers and sub-tracks; its mixer and
// property preview are overridable.
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public abstract class TrackAsset : PlayableAsset
    {
        [SerializeField] bool m_Muted;
        [SerializeField] List<TimelineClip> m_Clips = new List<TimelineClip>();
        [SerializeField] List<Marker> m_Markers = new List<Marker>();
        [SerializeField] List<TrackAsset> m_Children = new List<TrackAsset>();

        public bool muted
        {
            get => m_Muted;
            set => m_Muted = value;
        }

        public override double duration
        {
            get
            {
                double end = 0d;
                foreach (TimelineClip clip in m_Clips)
                {
                    end = System.Math.Max(end, clip.end);
                }
                foreach (Marker marker in m_Markers)
                {
                    end = System.Math.Max(end, marker.time);
                }
                return end;
            }
        }

        public IEnumerable<TimelineClip> GetClips() => m_Clips;

        public IEnumerable<IMarker> GetMarkers() => m_Markers;

        internal void Collect(List<TrackAsset> into)
        {
            into.Add(this);
            foreach (TrackAsset child in m_Children)
            {
                child.Collect(into);
            }
        }

        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return Playable.Create(graph, inputCount);
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            return Playable.Null;
        }

        /// <summary>
        /// Empty in this stub, so a track adds no properties to the preview, unlike Unity's
        /// TrackAsset, which gathers them from its clips here.
        /// </summary>
        public virtual void GatherProperties(PlayableDirector director, IPropertyCollector driver)
        {
        }
    }
}
