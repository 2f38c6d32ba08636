/*
 * Sets the pathfinding tag of graph nodes by casting a ray down through each node onto the
 * "territoireVmap" layer: a node with a hit gets tag 0 and a node without one gets tag 1. Given a
 * graph, only that graph's nodes are tagged; given none, the nodes of matching Recast graphs are
 * tagged.
 */
using Pathfinding;
using IFSCL;
using UnityEngine;

namespace Pathfinding
{
    public class AstarAerianPaths : MonoBehaviour
    {
        public static void TagAerianPathsSuite(NavGraph perGraph = null)
        {
            if (perGraph != null) Debug.Log("TAGGING: AERIAN PATHS - PER GRAPH: " + perGraph);
            else Debug.Log("TAGGING: AERIAN PATHS - ALL");
            if (!AstarPath.active) Debug.LogError("AstarPath not found / not yet initialized");

            Vector3 v3 = Vector3.zero;
            RaycastHit hit;
            int total = 0;
            if (perGraph != null)
            {
                perGraph.GetNodes(delegate (GraphNode node)
                {
                    v3 = (Vector3)node.position;
                    // The ray starts 5 units above the node and is 10 units long, so it only finds
                    // ground within 5 units above or below the node; for a node at y=2 it spans
                    // y=7 down to y=-3.
                    if (Physics.Raycast(v3 + Vector3.up * 5f, Vector3.down, out hit, 10f, LayerMask.GetMask("territoireVmap")))
                        node.Tag = 0;
                    else
                        node.Tag = 1;
                    total++;
                });
                Debug.Log("TAG_aerianPathsPerGraph: " + perGraph.name);
            }
            else
            {
                foreach (RecastGraph g in AstarPath.active.data.FindGraphsOfType(typeof(RecastGraph)))
                {
                    // Graphs whose names lack all three substrings are skipped and keep their
                    // current tags.
                    if (g.name.Contains("Survol") || g.name.Contains("Carthage") || g.name.Contains("Replika"))
                        g.GetNodes(delegate (GraphNode node)
                        {
                            v3 = (Vector3)node.position;
                            if (Physics.Raycast(v3 + Vector3.up * 5f, Vector3.down, out hit, 10f, LayerMask.GetMask("territoireVmap")))
                                node.Tag = 0;
                            else
                                node.Tag = 1;
                            total++;
                        });
                }
                Debug.Log("TAG_aerianPaths All SURVOL Graphs");
            }
        }
    }
}
