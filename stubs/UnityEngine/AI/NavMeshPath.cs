// Stand-in for Unity's UnityEngine.AI.NavMeshPath: the corners of a path (none are computed).
namespace UnityEngine.AI
{
    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }
}
