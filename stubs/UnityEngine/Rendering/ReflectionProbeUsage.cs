// Stand-in for Unity's UnityEngine.Rendering.ReflectionProbeUsage (the values the game names, with the engine's numbers).
namespace UnityEngine.Rendering
{
    public enum ReflectionProbeUsage
    {
        Off,
        BlendProbes,
        BlendProbesAndSkybox,
        Simple,
    }
}
