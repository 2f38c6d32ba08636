// Stand-in for the A* Pathfinding Project's Pathfinding.RecastGraph: a navmesh graph (the stand-in builds no mesh).
namespace Pathfinding
{
    public class RecastGraph : NavmeshBase
    {
    }
}
