// Stand-in for the A* Pathfinding Project's Pathfinding.NNInfo: the answer of a nearest-node query.
using UnityEngine;

namespace Pathfinding
{
    public struct NNInfo
    {
        public readonly GraphNode node;
        public readonly Vector3 position;

        public NNInfo(GraphNode node)
        {
            this.node = node;
            position = node != null ? (Vector3)node.position : Vector3.zero;
        }
    }
}
