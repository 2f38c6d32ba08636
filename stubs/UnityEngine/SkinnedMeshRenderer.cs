// Stand-in for Unity's UnityEngine.SkinnedMeshRenderer: keeps its mesh; draws nothing.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }
}
