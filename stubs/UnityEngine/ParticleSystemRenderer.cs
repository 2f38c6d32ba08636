// Stand-in for Unity's UnityEngine.ParticleSystemRenderer: keeps its renderer values; draws nothing.
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer
    {
    }
}
