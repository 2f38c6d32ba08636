// Stand-in for Unity's UnityEngine.Rendering.ShadowCastingMode (the values the game names, with the engine's numbers).
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly,
    }
}
