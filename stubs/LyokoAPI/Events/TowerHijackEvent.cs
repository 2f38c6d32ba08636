// Stand-in for the plug-in API's LyokoAPI.Events.TowerHijackEvent: a static event the game raises when a tower changes activator.
using System;
using LyokoAPI.VirtualStructures;
using LyokoAPI.VirtualStructures.Interfaces;

namespace LyokoAPI.Events
{
    public static class TowerHijackEvent
    {
        public delegate void OnTowerHijack(ITower tower, APIActivator oldActivator, APIActivator newActivator);

        static event OnTowerHijack Listeners;

        public static void Call(ITower tower, APIActivator oldActivator, APIActivator newActivator)
        {
            Listeners?.Invoke(tower, oldActivator, newActivator);
        }

        public static bool Subscribe(OnTowerHijack handler)
        {
            if (Events.Locked || handler == null)
            {
                return false;
            }
            Listeners += handler;
            return true;
        }

        public static void Unsubscribe(OnTowerHijack handler)
        {
            Listeners -= handler;
        }
    }
}
