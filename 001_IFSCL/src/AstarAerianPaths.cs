/*
 * Tags the nodes of pathfinding graphs by casting a ray straight down through each node against
 * the "territoireVmap" physics layer. A node with that layer close around it gets tag 0, and any
 * other node gets tag 1. When a graph is passed in, only that graph's nodes are visited. Otherwise
 * every RecastGraph whose name contains "Survol", "Carthage" or "Replika" is visited with the same
 * test.
 */
using System.Linq;
using Pathfinding;
using UnityEngine;

namespace IFSCL
{
    public class AstarAerianPaths : MonoBehaviour
    {
        /// <summary>
        /// When perGraph is left at its default of null, the method sweeps all recast graphs that
        /// match by name instead of handling a single graph.
        /// </summary>
        public static void TagAerianPathsSuite(NavGraph perGraph = null)
        {
            RaycastHit hit;

            if (perGraph == null)
            {
                Debug.Log("TAGGING: AERIAN PATHS - ALL");
            }
            else
            {
                Debug.Log("TAGGING: AERIAN PATHS - PER GRAPH: " + perGraph);
            }

            if (!AstarPath.active)
            {
                Debug.LogError("AstarPath not found / not yet initialized");
            }

            Vector3 orientation = Vector3.zero;
            int total = 0;

            if (perGraph != null)
            {
                perGraph.GetNodes((_node) =>
                {
                    orientation = (Vector3)_node.position;

                    // The ray starts 5 units above the node and travels 10 units down, so it finds
                    // the layer within 5 units above or below the node; for a node at y=2, the ray
                    // runs from y=7 to y=-3.
                    if (Physics.Raycast(orientation + Vector3.up * 5, Vector3.down, out hit, 10, LayerMask.GetMask("territoireVmap")))
                    {
                        _node.Tag = 0;
                    }
                    else
                    {
                        _node.Tag = 1;
                    }
                    total++;
                });

                Debug.Log("TAG_aerianPathsPerGraph: " + perGraph.name);
            }
            else
            {
                // Names are matched with Contains, so any graph whose name includes one of these
                // substrings anywhere qualifies.
                foreach (var _graph in AstarPath.active.data.FindGraphsOfType(typeof(RecastGraph)).Cast<RecastGraph>())
                {
                    if (_graph.name.Contains("Survol") || _graph.name.Contains("Carthage") || _graph.name.Contains("Replika"))
                    {
                        _graph.GetNodes((_node) =>
                        {
                            orientation = (Vector3)_node.position;

                            if (Physics.Raycast(orientation + Vector3.up * 5, Vector3.down, out hit, 10, LayerMask.GetMask("territoireVmap")))
                            {
                                _node.Tag = 0;
                            }
                            else
                            {
                                _node.Tag = 1;
                            }
                            total++;
                        });
                    }
                }

                Debug.Log("TAG_aerianPaths All SURVOL Graphs");
            }
        }
    }
}
