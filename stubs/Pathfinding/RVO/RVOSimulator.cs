// Stand-in for the A* Pathfinding Project's Pathfinding.RVO.RVOSimulator: the scene's local-avoidance simulator (simulates nothing).
namespace Pathfinding.RVO
{
    public class RVOSimulator : VersionedMonoBehaviour
    {
        public static RVOSimulator active;

        protected override void Awake()
        {
            base.Awake();
            active = this;
        }
    }
}
