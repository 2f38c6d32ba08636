// Stand-in for the A* Pathfinding Project's Pathfinding.Seeker: requests paths for its object (straight lines, completed at once)
// and keeps the graph mask and traversable tags set on it.
using UnityEngine;

namespace Pathfinding
{
    public class Seeker : VersionedMonoBehaviour
    {
        public GraphMask graphMask = GraphMask.everything;
        public int traversableTags = -1;
        Path m_current;

        public Path GetCurrentPath()
        {
            return m_current;
        }

        public bool IsDone()
        {
            return m_current == null || m_current.IsDone();
        }

        /// <summary>Drops the current path request (the stand-in's paths are complete at once).</summary>
        public void CancelCurrentPathRequest(bool abort = true)
        {
        }

        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            ABPath p = ABPath.Construct(start, end);
            m_current = p;
            p.Complete(callback);
            return p;
        }
    }
}
