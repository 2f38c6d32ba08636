// Stand-in for the A* Pathfinding Project's Pathfinding.NavmeshCut: a hole cut in a navmesh (kept, not built).
namespace Pathfinding
{
    public class NavmeshCut : VersionedMonoBehaviour
    {
    }
}
