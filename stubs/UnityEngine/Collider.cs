// Stand-in for Unity's UnityEngine.Collider: keeps enabled and trigger values; collides with nothing.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        // There is no physics world, so the bounds are a point at the object's position; a box's are its box (centre and
        // size in the object's space, axis-aligned).
        public Bounds bounds => this is BoxCollider box && transform != null
            ? new Bounds(transform.TransformPoint(box.center), Vector3.Scale(box.size, transform.lossyScale))
            : new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero);
    }
}
