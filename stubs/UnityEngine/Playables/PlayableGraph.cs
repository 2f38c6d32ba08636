// Stand-in for Unity's UnityEngine.Playables.PlayableGraph: the nodes a director built, its root playables and
// the table that resolves exposed references.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public struct PlayableGraph
    {
        internal sealed class Data
        {
            public bool valid = true;
            public bool playing;
            public bool started;
            public IExposedPropertyTable resolver;
            public readonly List<PlayableHandle.Node> nodes = new List<PlayableHandle.Node>();
            public readonly List<PlayableHandle.Node> roots = new List<PlayableHandle.Node>();
        }

        internal readonly Data data;

        internal PlayableGraph(Data data)
        {
            this.data = data;
        }

        public static PlayableGraph Create()
        {
            return new PlayableGraph(new Data());
        }

        internal static PlayableGraph Create(IExposedPropertyTable resolver)
        {
            return new PlayableGraph(new Data { resolver = resolver });
        }

        internal PlayableHandle CreateNode(PlayableBehaviour behaviour, int inputCount)
        {
            var node = new PlayableHandle.Node { graph = data, behaviour = behaviour };
            for (int i = 0; i < inputCount; i++)
            {
                node.inputs.Add(null);
                node.weights.Add(0f);
            }
            data?.nodes.Add(node);
            return new PlayableHandle(node);
        }

        internal void AddRoot(Playable playable)
        {
            data.roots.Add(playable.GetHandle().node);
        }

        public bool IsValid() => data != null && data.valid;

        public IExposedPropertyTable GetResolver() => data?.resolver;

        /// <summary>
        /// Counts only the nodes that were added through AddRoot. Unity instead counts every
        /// playable in the graph that has no connected outputs.
        /// </summary>
        public int GetRootPlayableCount() => data == null ? 0 : data.roots.Count;

        public Playable GetRootPlayable(int index)
        {
            return data != null && index >= 0 && index < data.roots.Count ? new Playable(new PlayableHandle(data.roots[index])) : Playable.Null;
        }

        /// <summary>Plays the graph; the first time, each behaviour is told OnGraphStart.</summary>
        public void Play()
        {
            if (!IsValid())
            {
                return;
            }
            data.playing = true;
            if (!data.started)
            {
                data.started = true;
                foreach (PlayableHandle.Node node in data.nodes.ToArray())
                {
                    node.behaviour?.OnGraphStart(new Playable(new PlayableHandle(node)));
                }
            }
        }

        /// <summary>Stops the graph; a started graph tells each behaviour OnGraphStop.</summary>
        public void Stop()
        {
            if (!IsValid())
            {
                return;
            }
            data.playing = false;
            if (data.started)
            {
                data.started = false;
                foreach (PlayableHandle.Node node in data.nodes.ToArray())
                {
                    node.behaviour?.OnGraphStop(new Playable(new PlayableHandle(node)));
                }
            }
        }

        /// <summary>Destroys the nodes: each behaviour is told OnGraphStop (if the graph played) and OnPlayableDestroy.</summary>
        public void Destroy()
        {
            if (!IsValid())
            {
                return;
            }
            Stop();
            foreach (PlayableHandle.Node node in data.nodes.ToArray())
            {
                node.behaviour?.OnPlayableDestroy(new Playable(new PlayableHandle(node)));
            }
            data.valid = false;
            data.playing = false;
            data.nodes.Clear();
            data.roots.Clear();
        }
    }
}
