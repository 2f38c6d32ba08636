// Stand-in for Unity's UnityEngine.AudioClip: a named clip with a length; holds no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
