// Stand-in for Unity's UnityEngine.Rigidbody: keeps its values; simulates nothing (forces change no velocity).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;

        public bool freezeRotation { get; set; }

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public void AddForce(Vector3 force)
        {
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f)
        {
        }
    }
}
