// Stand-in for the A* Pathfinding Project's Pathfinding.GraphNode: a node's position, tag and walkability.
namespace Pathfinding
{
    public class GraphNode
    {
        public Int3 position;
        public uint Tag;
        public bool Walkable = true;
        public NavGraph Graph;
    }
}
