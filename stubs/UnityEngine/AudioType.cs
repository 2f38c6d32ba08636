// Stand-in for Unity's UnityEngine.AudioType (the values the game names, with the engine's numbers).
namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20,
    }
}
