// Stand-in for the A* Pathfinding Project's AstarPath: the scene's pathfinder; holds the graphs, answers nearest-node queries
// from the nodes the graphs hold (the stand-in builds no navmesh), applies graph updates to those nodes.
using UnityEngine;
using Pathfinding;

public class AstarPath : VersionedMonoBehaviour
{
    public static AstarPath active;

    public AstarData data = new AstarData();

    public NavGraph[] graphs => data.graphs;

    protected override void Awake()
    {
        base.Awake();
        active = this;
    }

    void OnDestroy()
    {
        if (active == this)
        {
            active = null;
        }
    }

    public NNInfo GetNearest(Vector3 position)
    {
        return GetNearest(position, NNConstraint.None);
    }

    public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
    {
        NNInfo best = new NNInfo(null);
        float bestDist = float.PositiveInfinity;
        foreach (NavGraph graph in data.graphs)
        {
            NNInfo info = graph != null ? graph.GetNearest(position, constraint) : new NNInfo(null);
            if (info.node != null && (info.position - position).sqrMagnitude < bestDist)
            {
                bestDist = (info.position - position).sqrMagnitude;
                best = info;
            }
        }
        return best;
    }

    public void UpdateGraphs(GraphUpdateObject update)
    {
        foreach (NavGraph graph in data.graphs)
        {
            graph?.GetNodes(node => update.Apply(node));
        }
    }
}
