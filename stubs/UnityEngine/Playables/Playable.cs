// Stand-in for Unity's UnityEngine.Playables.Playable: an untyped reference to a node of a playable graph.
namespace UnityEngine.Playables
{
    public struct Playable : IPlayable
    {
        readonly PlayableHandle handle;

        internal Playable(PlayableHandle handle)
        {
            this.handle = handle;
        }

        public static Playable Null => default;

        public PlayableHandle GetHandle() => handle;

        public static Playable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new Playable(graph.CreateNode(null, inputCount));
        }
    }
}
