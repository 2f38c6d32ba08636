// Stand-in for Unity's UnityEngine.MeshRenderer: keeps its renderer values; draws nothing.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
