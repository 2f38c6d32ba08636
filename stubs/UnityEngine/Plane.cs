// Stand-in for Unity's UnityEngine.Plane: a plane by normal and distance from the origin.
namespace UnityEngine
{
    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; set; }

        public float distance { get; set; }
    }
}
