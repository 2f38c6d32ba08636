// Stand-in for Unity's UnityEngine.SphereCollider: keeps centre and radius.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;
    }
}
