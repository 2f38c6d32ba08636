// Stand-in for the A* Pathfinding Project's Pathfinding.SimpleSmoothModifier: path smoothing settings (a straight path needs none).
namespace Pathfinding
{
    public class SimpleSmoothModifier : VersionedMonoBehaviour
    {
    }
}
