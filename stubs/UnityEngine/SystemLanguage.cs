// Stand-in for the game engine's UnityEngine.SystemLanguage.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        /// <summary>
        /// Only part of Unity's languages; Hebrew, for one, is missing.
        /// </summary>
        Afrikaans = 0,
        Arabic = 1,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hungarian = 18,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Norwegian = 25,
        Polish = 26,
        Portuguese = 27,
        Romanian = 28,
        Russian = 30,
        Spanish = 34,
        Swedish = 35,
        Turkish = 37,
        Ukrainian = 38,
        Unknown = 43,
    }
}
