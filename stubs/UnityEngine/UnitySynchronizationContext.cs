// Stand-in for the engine's main-thread synchronization context: current while EngineLoop runs a frame or the startup hooks,
// so an await begun there continues on the main thread at the start of the next frame (EngineLoop.OnNextFrame); Send runs at once.
using System.Threading;

namespace UnityEngine
{
    internal sealed class UnitySynchronizationContext : SynchronizationContext
    {
        internal static readonly UnitySynchronizationContext Main = new UnitySynchronizationContext();

        /// <summary>While the engine runs a frame or the startup hooks, awaits come back to its frames; gives the context before.</summary>
        internal static SynchronizationContext Enter()
        {
            SynchronizationContext outside = Current;
            SetSynchronizationContext(Main);
            return outside;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            EngineLoop.OnNextFrame(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            d(state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}
