// Stand-in for the A* Pathfinding Project's Pathfinding.RichSpecial (with the fields of the game's off-mesh link add-on): an
// off-mesh link part of a RichAI path. The stand-in's straight paths have none, so none is ever made.
using Pathfinding.DirectionalHooks;
using UnityEngine;

namespace Pathfinding
{
    public class RichSpecial
    {
        public Transform startTransform;
        public Vector3 nextPosition;
        public Vector3 alternateNextPosition;
        public StairsTransition type;
    }
}
