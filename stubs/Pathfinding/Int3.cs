// Stand-in for the A* Pathfinding Project's Pathfinding.Int3: an integer position in thousandths of a unit.
using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// Converting a Vector3 rounds each axis to the nearest thousandth, so 0.0016 becomes 2.
    /// </summary>
    public struct Int3
    {
        public const int Precision = 1000;
        public int x;
        public int y;
        public int z;

        public Int3(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static explicit operator Vector3(Int3 p)
        {
            return new Vector3(p.x / (float)Precision, p.y / (float)Precision, p.z / (float)Precision);
        }

        public static explicit operator Int3(Vector3 p)
        {
            return new Int3(Mathf.RoundToInt(p.x * Precision), Mathf.RoundToInt(p.y * Precision), Mathf.RoundToInt(p.z * Precision));
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }
}
