// Stand-in for the A* Pathfinding Project's Pathfinding.NavGraph: a named graph holding a list of nodes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public abstract class NavGraph
    {
        public string name;
        public readonly List<GraphNode> nodes = new List<GraphNode>();

        /// <summary>The graph's node nearest to the position that the constraint accepts.</summary>
        public NNInfo GetNearest(Vector3 position, NNConstraint constraint = null)
        {
            GraphNode best = null;
            float bestDist = float.PositiveInfinity;
            foreach (GraphNode node in nodes)
            {
                float d = ((Vector3)node.position - position).sqrMagnitude;
                if ((constraint == null || constraint.Suitable(node)) && d < bestDist)
                {
                    bestDist = d;
                    best = node;
                }
            }
            return new NNInfo(best);
        }

        public void GetNodes(Action<GraphNode> action)
        {
            foreach (GraphNode node in nodes.ToArray())
            {
                action(node);
            }
        }
    }
}
