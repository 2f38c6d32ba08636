// Stand-in for the A* Pathfinding Project's Pathfinding.AstarData: the list of graphs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pathfinding
{
    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];

        public IEnumerable<NavGraph> FindGraphsOfType(Type type)
        {
            return graphs.Where(g => g != null && type.IsInstanceOfType(g)).ToList();
        }

        public bool RemoveGraph(NavGraph graph)
        {
            int i = Array.IndexOf(graphs, graph);
            if (i < 0)
            {
                return false;
            }
            graphs = graphs.Where((g, j) => j != i).ToArray();
            return true;
        }

        /// <summary>The stand-in does not read the pathfinder's binary graph format: the data adds no graph.</summary>
        public NavGraph[] DeserializeGraphsAdditive(byte[] bytes)
        {
            UnityEngine.Debug.Log("AstarData: serialized graphs (" + (bytes?.Length ?? 0) + " bytes) are not read by the stand-in");
            return new NavGraph[0];
        }
    }
}
