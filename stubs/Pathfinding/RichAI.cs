// Stand-in for the A* Pathfinding Project's Pathfinding.RichAI: a navmesh agent. The stand-in moves its object in a straight
// line toward the destination at maxSpeed each frame, and reports the end of the path once within endReachedDistance.
using UnityEngine;

namespace Pathfinding
{
    public class RichAI : VersionedMonoBehaviour
    {
        public float maxSpeed = 1f;
        public bool canMove = true;
        public bool canSearch = true;
        public float endReachedDistance = 0.01f;
        public LayerMask groundMask = -1;
        public Vector3 gravity = new Vector3(float.NaN, float.NaN, float.NaN);
        public bool isStopped;
        public float acceleration = 5f;
        public float uphillTraverseSpeed = 1f;
        public float downhillTraverseSpeed = 1f;

        /// <summary>Called to traverse an off-mesh link; the stand-in's straight paths cross none.</summary>
        public System.Func<RichSpecial, System.Collections.IEnumerator> onTraverseOffMeshLink;

        public bool traversingOffMeshLink => false;

        Vector3 m_destination = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
        bool m_hasPath;
        bool m_reported;

        public Vector3 destination
        {
            get => m_destination;
            set
            {
                if (value != m_destination)
                {
                    m_destination = value;
                    m_reported = false;
                }
            }
        }

        public bool pathPending => false;

        public bool reachedEndOfPath { get; private set; }

        public virtual void OnTargetReached()
        {
        }

        /// <summary>Takes the current destination as the path's end (a straight line from the object).</summary>
        public virtual void SearchPath()
        {
            m_hasPath = !float.IsPositiveInfinity(m_destination.x);
            m_reported = false;
        }

        /// <summary>Moves the agent to the position at once; clearPath drops the current path.</summary>
        public virtual void Teleport(Vector3 newPosition, bool clearPath = true)
        {
            transform.position = newPosition;
            if (clearPath)
            {
                m_hasPath = false;
                reachedEndOfPath = false;
            }
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void Update()
        {
            if (canSearch && !m_hasPath)
            {
                SearchPath();
            }
            if (!m_hasPath)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = m_destination - pos;
            if (canMove && !isStopped && to.magnitude > endReachedDistance)
            {
                transform.position = Vector3.MoveTowards(pos, m_destination, maxSpeed * Time.deltaTime);
                to = m_destination - transform.position;
            }
            reachedEndOfPath = to.magnitude <= endReachedDistance;
            if (reachedEndOfPath && !m_reported)
            {
                m_reported = true;
                OnTargetReached();
            }
        }
    }
}
