// Stand-in for Unity's UnityEngine.MeshColliderCookingOptions (with the engine's numbers).
namespace UnityEngine
{
    [System.Flags]
    public enum MeshColliderCookingOptions
    {
        None = 0,
        CookForFasterSimulation = 2,
        EnableMeshCleaning = 4,
        WeldColocatedVertices = 8,
        UseFastMidphase = 16,
    }
}
