// Stand-in for the A* Pathfinding Project's Pathfinding.GraphMask: a bit mask of graph indices.
namespace Pathfinding
{
    public struct GraphMask
    {
        public int value;

        public GraphMask(int value)
        {
            this.value = value;
        }

        public static GraphMask everything => new GraphMask(-1);

        /// <summary>The mask of the first graph of that name in the active pathfinder; empty when there is none.</summary>
        public static GraphMask FromGraphName(string graphName)
        {
            NavGraph[] graphs = AstarPath.active != null ? AstarPath.active.data.graphs : new NavGraph[0];
            for (int i = 0; i < graphs.Length && i < 32; i++)
            {
                if (graphs[i] != null && graphs[i].name == graphName)
                {
                    return new GraphMask(1 << i);
                }
            }
            return new GraphMask(0);
        }

        public bool Contains(int graphIndex)
        {
            return ((value >> graphIndex) & 1) != 0;
        }
    }
}
