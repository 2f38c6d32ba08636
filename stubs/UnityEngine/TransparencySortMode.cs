// Stand-in for Unity's UnityEngine.TransparencySortMode (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum TransparencySortMode
    {
        Default,
        Perspective,
        Orthographic,
        CustomAxis,
    }
}
