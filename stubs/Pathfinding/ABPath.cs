// Stand-in for the A* Pathfinding Project's Pathfinding.ABPath: a path from a start point to an end point
// (the stand-in's path is the straight line between them).
using UnityEngine;

namespace Pathfinding
{
    public class ABPath : Path
    {
        public Vector3 startPoint;
        public Vector3 endPoint;

        public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            var p = new ABPath { startPoint = start, endPoint = end };
            p.vectorPath.Add(start);
            p.vectorPath.Add(end);
            return p;
        }
    }
}
