// Stand-in for Unity's UnityEngine.FilterMode (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear,
    }
}
