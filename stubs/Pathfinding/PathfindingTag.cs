// Stand-in for the A* Pathfinding Project's Pathfinding.PathfindingTag: a node tag value.
namespace Pathfinding
{
    public struct PathfindingTag
    {
        public uint value;

        public PathfindingTag(uint value)
        {
            this.value = value;
        }

        public static implicit operator uint(PathfindingTag tag)
        {
            return tag.value;
        }
    }
}
