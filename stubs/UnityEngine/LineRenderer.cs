// Stand-in for Unity's UnityEngine.LineRenderer: keeps positions, widths and colours; draws nothing.
using System;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        private Vector3[] points = new Vector3[0];

        public Color startColor { get; set; } = Color.white;

        public Color endColor { get; set; } = Color.white;

        public float startWidth { get; set; } = 1f;

        public float endWidth { get; set; } = 1f;

        public bool useWorldSpace { get; set; } = true;

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, Math.Max(0, value));
        }

        /// <summary>
        /// An index outside 0..positionCount-1 throws IndexOutOfRangeException here. Unity instead
        /// logs an error and leaves the positions unchanged.
        /// </summary>
        public void SetPosition(int index, Vector3 position) => points[index] = position;

        public Vector3 GetPosition(int index) => points[index];

        // Drops the points that lie within tolerance of the line through their neighbours (Ramer-Douglas-Peucker).
        public void Simplify(float tolerance)
        {
            if (points.Length < 3)
            {
                return;
            }
            bool[] keep = new bool[points.Length];
            keep[0] = true;
            keep[points.Length - 1] = true;
            Mark(0, points.Length - 1, tolerance, keep);
            var kept = new System.Collections.Generic.List<Vector3>();
            for (int i = 0; i < points.Length; i++)
            {
                if (keep[i])
                {
                    kept.Add(points[i]);
                }
            }
            points = kept.ToArray();
        }

        private void Mark(int first, int last, float tolerance, bool[] keep)
        {
            if (last <= first + 1)
            {
                return;
            }
            Vector3 a = points[first];
            Vector3 dir = (points[last] - a).normalized;
            float worst = -1f;
            int index = -1;
            for (int i = first + 1; i < last; i++)
            {
                Vector3 offset = points[i] - a;
                float distance = (offset - Vector3.Project(offset, dir)).magnitude;
                if (distance > worst)
                {
                    worst = distance;
                    index = i;
                }
            }
            if (worst > tolerance)
            {
                keep[index] = true;
                Mark(first, index, tolerance, keep);
                Mark(index, last, tolerance, keep);
            }
        }

        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        }
    }
}
