// Stand-in for Unity's UnityEngine.TextureWrapMode (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
        Mirror,
        MirrorOnce,
    }
}
