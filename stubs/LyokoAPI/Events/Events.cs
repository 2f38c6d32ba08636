// Stand-in for the plug-in API's LyokoAPI.Events.Events: the lock that closes the events to new subscribers.
namespace LyokoAPI.Events
{
    public static class Events
    {
        /// <summary>True once the game has locked the events: subscriptions made after it are refused.</summary>
        public static bool Locked { get; private set; }

        /// <summary>Called by the game after the plug-ins are enabled (they subscribe in OnEnable).</summary>
        public static void LockAll()
        {
            Locked = true;
        }
    }
}
