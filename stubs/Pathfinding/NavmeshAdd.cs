// Stand-in for the A* Pathfinding Project's Pathfinding.NavmeshAdd: a piece added to a navmesh (kept, not built).
namespace Pathfinding
{
    public class NavmeshAdd : VersionedMonoBehaviour
    {
    }
}
