// Stand-in for Unity's UnityEngine.Playables.PlayableAsset: an asset that builds playables into a graph.
namespace UnityEngine.Playables
{
    public abstract class PlayableAsset : ScriptableObject
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);

        public virtual double duration => 0d;
    }
}
