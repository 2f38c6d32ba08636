// Stand-in for Unity's UnityEngine.TextureFormat (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
    }
}
