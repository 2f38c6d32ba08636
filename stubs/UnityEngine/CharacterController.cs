// Stand-in for Unity's UnityEngine.CharacterController: Move moves the transform by the motion given
// (there is nothing to collide with, so nothing stops it and it never stands on ground).
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }

        public bool isGrounded => false;

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            return CollisionFlags.None;
        }
    }
}
