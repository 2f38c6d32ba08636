// Stand-in for the A* Pathfinding Project's Pathfinding.AIDestinationSetter: gives its agent the target's position each frame.
using UnityEngine;

namespace Pathfinding
{
    public class AIDestinationSetter : VersionedMonoBehaviour
    {
        public Transform target;

        void Update()
        {
            RichAI ai = GetComponent<RichAI>();
            if (target != null && ai != null)
            {
                ai.destination = target.position;
            }
        }
    }
}
