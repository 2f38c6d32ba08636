// Stand-in for Unity's UnityEngine.Playables.PlayableDirector: plays a playable asset frame by frame. Its time runs
// with the game clock (or the unscaled one) times the root playable's speed; the markers of a timeline's tracks
// that are notifications are sent, as the time passes them, to the INotificationReceiver components of the track's
// bound object (of the director's object for unbound tracks), and a timeline's clips play through their tracks'
// mixers (TimelinePlayable); at the end it holds, loops, or stops (firing stopped).
using System;
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        PlayableAsset m_asset;
        PlayableGraph m_graph;
        bool m_ticking;
        double m_lastTime;
        readonly HashSet<IMarker> m_sentOnce = new HashSet<IMarker>();
        readonly Dictionary<Object, Object> m_bindings = new Dictionary<Object, Object>();
        readonly Dictionary<PropertyName, Object> m_references = new Dictionary<PropertyName, Object>();

        public event Action<PlayableDirector> stopped;

        public PlayableAsset playableAsset
        {
            get => m_asset;
            set
            {
                if (m_asset != value)
                {
                    DestroyGraph();
                    m_asset = value;
                }
            }
        }

        public bool playOnAwake { get; set; } = true;

        public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.None;

        public DirectorUpdateMode timeUpdateMode { get; set; } = DirectorUpdateMode.GameTime;

        double m_time;

        /// <summary>Setting the time jumps there: the markers passed over are not sent.</summary>
        public double time
        {
            get => m_time;
            set
            {
                m_time = value;
                m_lastTime = value;
            }
        }

        /// <summary>The time that Stop rewinds the director to (0 by default).</summary>
        public double initialTime { get; set; }

        public double duration => m_asset != null ? m_asset.duration : 0d;

        public PlayState state { get; private set; } = PlayState.Paused;

        public PlayableGraph playableGraph => m_graph;

        public void Play()
        {
            if (m_asset == null || (state == PlayState.Playing && m_graph.IsValid()))
            {
                return;
            }
            if (!m_graph.IsValid())
            {
                RebuildGraph();
            }
            m_graph.Play();
            state = PlayState.Playing;
            m_lastTime = time;
            SendRetroactive();
            StartTicking();
        }

        public void Play(PlayableAsset asset, DirectorWrapMode mode)
        {
            playableAsset = asset;
            extrapolationMode = mode;
            Play();
        }

        public void Pause()
        {
            if (state == PlayState.Playing)
            {
                state = PlayState.Paused;
            }
        }

        public void Resume()
        {
            if (state == PlayState.Paused && m_graph.IsValid())
            {
                state = PlayState.Playing;
                m_lastTime = time;
                StartTicking();
            }
        }

        public void Stop()
        {
            bool hadGraph = m_graph.IsValid();
            EvaluateClips(true);
            DestroyGraph();
            state = PlayState.Paused;
            time = initialTime;
            if (hadGraph)
            {
                stopped?.Invoke(this);
            }
        }

        /// <summary>Sends the markers between the last evaluated time and the current time.</summary>
        public void Evaluate()
        {
            if (m_graph.IsValid())
            {
                EvaluateClips(false);
                SendMarkers(m_lastTime, time);
                m_lastTime = time;
            }
        }

        void EvaluateClips(bool stopping)
        {
            if (m_graph.IsValid() && m_graph.GetRootPlayable(0).GetHandle().node?.behaviour is TimelinePlayable timeline)
            {
                timeline.Evaluate(time, this, stopping);
            }
        }

        public void RebuildGraph()
        {
            DestroyGraph();
            if (m_asset == null)
            {
                return;
            }
            m_graph = PlayableGraph.Create(this);
            m_graph.AddRoot(m_asset.CreatePlayable(m_graph, gameObject));
        }

        void DestroyGraph()
        {
            if (m_graph.IsValid())
            {
                m_graph.Destroy();
            }
            m_sentOnce.Clear();
        }

        void StartTicking()
        {
            if (!m_ticking)
            {
                m_ticking = true;
                EngineLoop.OnNextFrame(Tick);
            }
        }

        void Tick()
        {
            m_ticking = false;
            if (m_destroyed || state != PlayState.Playing || !m_graph.IsValid())
            {
                return;
            }
            StartTicking();
            if (timeUpdateMode == DirectorUpdateMode.Manual || !isActiveAndEnabled)
            {
                return;
            }
            Playable root = m_graph.GetRootPlayable(0);
            double speed = root.GetPlayState() == PlayState.Playing ? root.GetSpeed() : 0d;
            // Every mode other than UnscaledGameTime, DSPClock included, advances by
            // Time.deltaTime here; in Unity, DSPClock follows the audio clock.
            float dt = timeUpdateMode == DirectorUpdateMode.UnscaledGameTime ? Time.unscaledDeltaTime : Time.deltaTime;
            double end = duration;
            double next = System.Math.Max(0d, m_time + dt * speed);
            if (next < end)
            {
                m_time = next;
                Evaluate();
                return;
            }
            m_time = end;
            EvaluateClips(false);
            SendMarkers(m_lastTime, end);
            switch (extrapolationMode)
            {
                case DirectorWrapMode.Loop when end > 0d:
                    m_time = next % end;
                    m_lastTime = -1e-9;
                    Evaluate();
                    break;
                case DirectorWrapMode.Hold:
                    m_lastTime = end;
                    break;
                default:
                    Stop();
                    break;
            }
        }

        void SendRetroactive()
        {
            foreach ((IMarker marker, GameObject receiverObject, Object binding) in Markers())
            {
                if (marker.time < time && marker is INotificationOptionProvider p && (p.flags & NotificationFlags.Retroactive) != 0)
                {
                    Send(marker, receiverObject, binding);
                }
            }
        }

        /// <summary>Sends the markers whose time is in (from, to]; a marker at the very start is sent on the first frame.</summary>
        void SendMarkers(double from, double to)
        {
            if (to <= from)
            {
                return;
            }
            foreach ((IMarker marker, GameObject receiverObject, Object binding) in Markers())
            {
                double t = marker.time;
                if ((t > from || (from <= 0d && t <= 0d && t >= from)) && t <= to)
                {
                    Send(marker, receiverObject, binding);
                }
            }
        }

        IEnumerable<(IMarker, GameObject, Object)> Markers()
        {
            var timeline = m_asset as TimelineAsset;
            if (timeline == null)
            {
                yield break;
            }
            var tracks = new List<TrackAsset>(timeline.GetOutputTracks());
            if (timeline.markerTrack != null && !tracks.Contains(timeline.markerTrack))
            {
                tracks.Add(timeline.markerTrack);
            }
            foreach (TrackAsset track in tracks)
            {
                if (track.muted)
                {
                    continue;
                }
                Object binding = GetGenericBinding(track);
                GameObject target = binding as GameObject ?? (binding as Component)?.gameObject ?? gameObject;
                foreach (IMarker marker in track.GetMarkers())
                {
                    yield return (marker, target, binding);
                }
            }
        }

        void Send(IMarker marker, GameObject receiverObject, Object binding)
        {
            if (!(marker is INotification notification) || receiverObject == null)
            {
                return;
            }
            if (marker is INotificationOptionProvider p && (p.flags & NotificationFlags.TriggerOnce) != 0 && !m_sentOnce.Add(marker))
            {
                return;
            }
            Playable origin = m_graph.GetRootPlayable(0);
            foreach (Component c in receiverObject.GetComponents<Component>())
            {
                if (c is INotificationReceiver receiver)
                {
                    receiver.OnNotify(origin, notification, binding);
                }
            }
        }

        public void SetGenericBinding(Object key, Object value)
        {
            if (key != null)
            {
                m_bindings[key] = value;
            }
        }

        public Object GetGenericBinding(Object key)
        {
            return key != null && m_bindings.TryGetValue(key, out Object value) ? value : null;
        }

        public void SetReferenceValue(PropertyName id, Object value)
        {
            m_references[id] = value;
        }

        public Object GetReferenceValue(PropertyName id, out bool idValid)
        {
            idValid = m_references.TryGetValue(id, out Object value);
            return value;
        }

        public void ClearReferenceValue(PropertyName id)
        {
            m_references.Remove(id);
        }
    }
}
