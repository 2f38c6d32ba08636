// Stand-in for the plug-in API's LyokoAPI.Events.TowerActivationEvent: a static event the game raises when a tower is activated.
using System;
using LyokoAPI.VirtualStructures;
using LyokoAPI.VirtualStructures.Interfaces;

namespace LyokoAPI.Events
{
    public static class TowerActivationEvent
    {
        public delegate void OnTowerActivation(ITower tower, APIActivator activator);

        static event OnTowerActivation Listeners;

        public static void Call(ITower tower, APIActivator activator)
        {
            Listeners?.Invoke(tower, activator);
        }

        public static bool Subscribe(OnTowerActivation handler)
        {
            if (Events.Locked || handler == null)
            {
                return false;
            }
            Listeners += handler;
            return true;
        }

        public static void Unsubscribe(OnTowerActivation handler)
        {
            Listeners -= handler;
        }
    }
}
