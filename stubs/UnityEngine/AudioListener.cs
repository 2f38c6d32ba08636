// Stand-in for Unity's UnityEngine.AudioListener: keeps the global volume and pause flag.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;

        public static bool pause { get; set; }
    }
}
