// Stand-in for the PathCreation package's PathCreation.BezierPath: the path's anchor points (the stand-in joins them with
// straight segments rather than curves).
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    public class BezierPath
    {
        public readonly List<Vector3> anchors;
        public readonly bool isClosed;
        public readonly PathSpace space;

        public float AutoControlLength { get; set; } = 0.3f;

        public BezierPath(IEnumerable<Vector3> points, bool isClosed = false, PathSpace space = PathSpace.xyz)
        {
            anchors = new List<Vector3>(points);
            this.isClosed = isClosed;
            this.space = space;
        }
    }
}
