// Stand-in for Unity's UnityEngine.Timeline.TimelineAsset: a timeline's tracks (and marker track); its duration
// reaches the end of its last clip or marker. Playing it builds a TimelinePlayable over its tracks.
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineAsset : PlayableAsset
    {
        [SerializeField] List<TrackAsset> m_Tracks = new List<TrackAsset>();
        [SerializeField] MarkerTrack m_MarkerTrack;

        public MarkerTrack markerTrack => m_MarkerTrack;

        public override double duration
        {
            get
            {
                double end = 0d;
                foreach (TrackAsset track in GetOutputTracks())
                {
                    end = System.Math.Max(end, track.duration);
                }
                if (m_MarkerTrack != null)
                {
                    end = System.Math.Max(end, m_MarkerTrack.duration);
                }
                return end;
            }
        }

        public IEnumerable<TrackAsset> GetRootTracks() => m_Tracks;

        public TrackAsset GetRootTrack(int index) => m_Tracks[index];

        /// <summary>Every track under the root, depth first (the engine's output tracks).</summary>
        public IEnumerable<TrackAsset> GetOutputTracks()
        {
            var all = new List<TrackAsset>();
            foreach (TrackAsset track in m_Tracks)
            {
                track.Collect(all);
            }
            return all;
        }

        public TrackAsset GetOutputTrack(int index) => new List<TrackAsset>(GetOutputTracks())[index];

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            ScriptPlayable<TimelinePlayable> root = TimelinePlayable.Create(graph, GetOutputTracks(), go);
            root.SetDuration(duration);
            return root;
        }
    }
}
