using IFSCL.Programs;
using UnityEngine;
using UnityEngine.Serialization;

namespace IFSCL.VirtualWorld
{

    /// <summary>
    /// Draws a flat circle in the local XZ plane with a LineRenderer. The object deactivates itself
    /// in Awake.
    /// </summary>
    public class InteractionRingLine : MonoBehaviour
    {
        public LineRenderer line;

        public void Awake()
        {
            gameObject.SetActive(false);
        }
        public void DrawCircle(float radius, float lineWidth)
        {
            // 361 points for 360 segments: the last point repeats the first, (0,0,radius), to
            // close the loop.
            var segments = 360;
            line.useWorldSpace = false;
            line.startWidth = lineWidth;
            line.endWidth = lineWidth;
            line.positionCount = segments + 1;

            int pointCount = segments + 1;
            Vector3[] points = new Vector3[pointCount];

            for (int i = 0; i < pointCount; i++)
            {
                // Angle in degrees equals i, so i = 90 gives (radius,0,0).
                var rad = Mathf.Deg2Rad * (i * 360f / segments);
                points[i] = new Vector3(Mathf.Sin(rad) * radius, 0, Mathf.Cos(rad) * radius);
            }

            line.SetPositions(points);
        }
    }
}
