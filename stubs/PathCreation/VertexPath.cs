// Stand-in for the PathCreation package's PathCreation.VertexPath: points along a path, with its length and the point at a
// distance, measured along the stored list of points.
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
    public class VertexPath
    {
        readonly List<Vector3> m_points = new List<Vector3>();
        readonly List<float> m_cumulative = new List<float>();

        public float length { get; private set; }

        public VertexPath(BezierPath bezierPath, Transform transform)
        {
            // Only the anchors are read, joined by straight lines, whereas the package's
            // VertexPath samples the Bezier curve between anchors, so points between anchors can
            // differ from it.
            foreach (Vector3 p in bezierPath.anchors)
            {
                m_points.Add(transform != null ? transform.TransformPoint(p) : p);
            }
            if (bezierPath.isClosed && m_points.Count > 1)
            {
                m_points.Add(m_points[0]);
            }
            for (int i = 0; i < m_points.Count; i++)
            {
                length += i == 0 ? 0f : Vector3.Distance(m_points[i - 1], m_points[i]);
                m_cumulative.Add(length);
            }
        }

        public Vector3 GetPointAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
        {
            if (m_points.Count == 0)
            {
                return Vector3.zero;
            }
            if (m_points.Count == 1 || length <= 0f)
            {
                return m_points[0];
            }
            switch (endOfPathInstruction)
            {
                case EndOfPathInstruction.Loop:
                    dst = ((dst % length) + length) % length;
                    break;
                case EndOfPathInstruction.Reverse:
                    dst = Mathf.PingPong(dst, length);
                    break;
                default:
                    dst = Mathf.Clamp(dst, 0f, length);
                    break;
            }
            for (int i = 1; i < m_points.Count; i++)
            {
                if (dst <= m_cumulative[i])
                {
                    float seg = m_cumulative[i] - m_cumulative[i - 1];
                    float t = seg > 0f ? (dst - m_cumulative[i - 1]) / seg : 0f;
                    return Vector3.Lerp(m_points[i - 1], m_points[i], t);
                }
            }
            return m_points[m_points.Count - 1];
        }
    }
}
