// Stand-in for the game engine's UnityEngine.PrimitiveType: the shape GameObject.CreatePrimitive names its object after.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5,
    }
}
