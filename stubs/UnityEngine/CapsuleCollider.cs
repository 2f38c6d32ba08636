// Stand-in for Unity's UnityEngine.CapsuleCollider: keeps centre, radius, height and axis.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        // The axis: 0 for X, 1 for Y, 2 for Z.
        public int direction { get; set; } = 1;
    }
}
