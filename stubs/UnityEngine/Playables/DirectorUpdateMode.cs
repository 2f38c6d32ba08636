// Stand-in for Unity's UnityEngine.Playables.DirectorUpdateMode: which clock a director follows.
namespace UnityEngine.Playables
{
    public enum DirectorUpdateMode
    {
        DSPClock,
        GameTime,
        UnscaledGameTime,
        Manual
    }
}
