// Stand-in for the A* Pathfinding Project's Pathfinding.GraphUpdateObject: re-tags the nodes inside its bounds.
using UnityEngine;

namespace Pathfinding
{
    public class GraphUpdateObject
    {
        public Bounds bounds;
        public bool updatePhysics = true;
        public bool modifyTag;
        public PathfindingTag setTag;

        public GraphUpdateObject(Bounds bounds)
        {
            this.bounds = bounds;
        }

        internal void Apply(GraphNode node)
        {
            if (modifyTag && bounds.Contains((Vector3)node.position))
            {
                node.Tag = setTag.value;
            }
        }
    }
}
