// Stand-in for Unity's UnityEngine.Playables.ScriptPlayable<T>: a playable node that runs a PlayableBehaviour.
using System.Reflection;

namespace UnityEngine.Playables
{
    public struct ScriptPlayable<T> : IPlayable where T : PlayableBehaviour, new()
    {
        readonly PlayableHandle handle;

        internal ScriptPlayable(PlayableHandle handle)
        {
            this.handle = handle;
        }

        public PlayableHandle GetHandle() => handle;

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0)
        {
            return Create(graph, new T(), inputCount, false);
        }

        /// <summary>The node runs a copy of the template (its fields copied), as the engine does.</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            return Create(graph, template ?? new T(), inputCount, template != null);
        }

        static ScriptPlayable<T> Create(PlayableGraph graph, T behaviour, int inputCount, bool copy)
        {
            if (copy)
            {
                MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
                behaviour = (T)clone.Invoke(behaviour, null);
            }
            var playable = new ScriptPlayable<T>(graph.CreateNode(behaviour, inputCount));
            behaviour.OnPlayableCreate(playable);
            return playable;
        }

        public T GetBehaviour() => handle.node?.behaviour as T;

        public static implicit operator Playable(ScriptPlayable<T> playable) => new Playable(playable.handle);

        /// <summary>
        /// The cast makes no type check, so a playable that runs another behaviour still casts, and
        /// GetBehaviour then gives null. Unity's cast throws InvalidCastException in that case.
        /// </summary>
        public static explicit operator ScriptPlayable<T>(Playable playable) => new ScriptPlayable<T>(playable.GetHandle());
    }
}
