// Stand-in for Unity's UnityEngine.AudioLowPassFilter: an audio filter component; filters nothing.
namespace UnityEngine
{
    public class AudioLowPassFilter : Behaviour
    {
    }
}
