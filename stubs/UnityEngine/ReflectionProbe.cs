// Stand-in for Unity's UnityEngine.ReflectionProbe: keeps its intensity; renders nothing.
namespace UnityEngine
{
    public class ReflectionProbe : Behaviour
    {
        public float intensity { get; set; } = 1f;

        // Nothing renders, so there is no render to track: the id of a finished request.
        public int RenderProbe() => 0;

        public int RenderProbe(RenderTexture targetTexture) => 0;
    }
}
