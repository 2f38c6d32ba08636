// Stand-in for the A* Pathfinding Project's Pathfinding.RVO.RVOController: a local-avoidance agent's settings; keeps them, avoids nothing.
using UnityEngine;

namespace Pathfinding.RVO
{
    public class RVOController : VersionedMonoBehaviour
    {
        public float radius = 0.5f;
        public float height = 2f;
        public float priority = 0.5f;
        public bool locked;
        public bool lockWhenNotMoving;
        public RVOLayer layer = RVOLayer.DefaultAgent;
        public RVOLayer collidesWith = (RVOLayer)(-1);
        public Vector3 velocity;

        protected Transform tr;

        protected override void Awake()
        {
            base.Awake();
            tr = transform;
        }
    }
}
