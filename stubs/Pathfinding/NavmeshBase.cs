// Stand-in for the A* Pathfinding Project's Pathfinding.NavmeshBase: base of the navmesh graphs.
namespace Pathfinding
{
    public abstract class NavmeshBase : NavGraph
    {
    }
}
