// Stand-in for Unity's UnityEngine.Physics: there is no physics world. SphereCast hits box colliders (the sphere swept
// along the ray against the boxes of the enabled colliders, Collider.bounds, on active objects of the mask's layers); the
// other casts answer "no hit" and every overlap finds no collider.
namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            return false;
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            bool found = false;
            Vector3 dir = direction.normalized;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled || (layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                // The ray's entry into the box grown by the radius (slab test), ahead of the origin and within reach.
                Bounds box = collider.bounds;
                float enter = 0f, exit = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float lo = box.min[i] - radius, hi = box.max[i] + radius;
                    if (Mathf.Abs(dir[i]) < 1e-6f)
                    {
                        miss = origin[i] < lo || origin[i] > hi;
                        continue;
                    }
                    float t1 = (lo - origin[i]) / dir[i], t2 = (hi - origin[i]) / dir[i];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > enter) (enter, axis) = (t1, i);
                    exit = Mathf.Min(exit, t2);
                    miss = enter > exit;
                }
                if (miss || axis == -1 || enter > maxDistance || (found && enter >= hitInfo.distance)) continue;
                Vector3 normal = Vector3.zero;
                normal[axis] = dir[axis] > 0 ? -1f : 1f;
                hitInfo = new RaycastHit { point = origin + dir * enter - normal * radius, normal = normal, distance = enter, collider = collider };
                found = true;
            }
            return found;
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = -1)
        {
            return new Collider[0];
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return new Collider[0];
        }
    }
}
