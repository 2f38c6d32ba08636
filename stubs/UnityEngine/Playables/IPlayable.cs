// Stand-in for Unity's UnityEngine.Playables.IPlayable: a value that refers to a playable node.
namespace UnityEngine.Playables
{
    public interface IPlayable
    {
        PlayableHandle GetHandle();
    }
}
