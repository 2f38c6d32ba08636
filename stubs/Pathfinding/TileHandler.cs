// Stand-in for the A* Pathfinding Project's Pathfinding.TileHandler: the navmesh tile updater (holds nothing in the stand-in).
namespace Pathfinding
{
    public class TileHandler
    {
    }
}
