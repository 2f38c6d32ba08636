// Stand-in for the pathfinding add-on's Pathfinding.DirectionalHooks.StairsTransition: which way an off-mesh stairs link goes.
namespace Pathfinding.DirectionalHooks
{
    public enum StairsTransition
    {
        Up,
        Down
    }
}
