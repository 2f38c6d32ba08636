// Stand-in for Unity's UnityEngine.ParticleSystemShapeType (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum ParticleSystemShapeType
    {
        Sphere = 0,
        Hemisphere = 2,
        Cone = 4,
        Box = 5,
        Mesh = 6,
        Circle = 10,
        MeshRenderer = 13,
        SkinnedMeshRenderer = 14,
    }
}
