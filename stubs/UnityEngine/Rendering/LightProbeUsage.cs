// Stand-in for Unity's UnityEngine.Rendering.LightProbeUsage (the values the game names, with the engine's numbers).
namespace UnityEngine.Rendering
{
    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
        UseProxyVolume = 2,
        CustomProvided = 4,
    }
}
