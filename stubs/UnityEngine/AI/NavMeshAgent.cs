// Stand-in for Unity's UnityEngine.AI.NavMeshAgent: records the destination and settings; there is no
// navigation mesh, so it moves nothing, and its remaining distance and calculated paths are the straight line to the destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 target;

        public Vector3 destination
        {
            get => target;
            set => SetDestination(value);
        }

        private bool hasPath;

        public float stoppingDistance { get; set; }

        public bool updatePosition { get; set; } = true;

        public bool updateRotation { get; set; } = true;

        public Vector3 desiredVelocity => Vector3.zero;

        public Vector3 velocity { get; set; }

        public NavMeshPath path { get; set; } = new NavMeshPath();

        public float remainingDistance => hasPath && transform != null ? Vector3.Distance(transform.position, target) : 0f;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        // With no navigation mesh the path is the straight line from the agent to the target.
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.corners = new[] { transform != null ? transform.position : Vector3.zero, targetPosition };
            return true;
        }
    }
}
