// Stand-in for the A* Pathfinding Project's Pathfinding.RVO.RVOLayer: local-avoidance layers.
using System;

namespace Pathfinding.RVO
{
    [Flags]
    public enum RVOLayer
    {
        DefaultAgent = 1 << 0,
        DefaultObstacle = 1 << 1
    }
}
