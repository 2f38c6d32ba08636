// Stand-in for Unity's UnityEngine.Playables.PlayableHandle: refers to one node of a playable graph
// (its behaviour, inputs with weights, local time, speed, duration and play state).
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public struct PlayableHandle
    {
        internal sealed class Node
        {
            public PlayableGraph.Data graph;
            public PlayableBehaviour behaviour;
            public readonly List<Node> inputs = new List<Node>();
            public readonly List<float> weights = new List<float>();
            public double time;
            public double speed = 1d;
            public double duration = double.MaxValue;
            public PlayState state = PlayState.Playing;
        }

        internal Node node;

        internal PlayableHandle(Node node)
        {
            this.node = node;
        }

        public bool IsValid() => node != null && node.graph != null && node.graph.valid;
    }
}
