// Stand-in for the A* Pathfinding Project's Pathfinding.Path: a computed path's points and state.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public abstract class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public List<GraphNode> path = new List<GraphNode>();
        public bool error;
        public string errorLog = "";
        bool m_done;

        public bool IsDone()
        {
            return m_done;
        }

        internal void Complete(OnPathDelegate callback)
        {
            m_done = true;
            callback?.Invoke(this);
        }

        /// <summary>Yielded in a coroutine: resumes once the path is computed.</summary>
        public IEnumerator WaitForPath()
        {
            while (!m_done)
            {
                yield return null;
            }
        }
    }
}
