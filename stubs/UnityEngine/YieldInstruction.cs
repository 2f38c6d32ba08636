// Stand-in for the game engine's UnityEngine.YieldInstruction: base of what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
        /// <summary>Stand-in: a coroutine that yields this waits while it is true (stand-in types may override).</summary>
        internal virtual bool KeepWaiting => false;
    }
}
