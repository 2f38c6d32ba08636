/*
 * Static hub where any code can raise freeze on or off, notifying all subscribers; raising with no
 * subscribers does nothing.
 */
using System;
namespace IFSCL
{
    public static class FreezeEvents
    {
        public static event Action OnFreezeEnabled;
        public static event Action OnFreezeDisabled;

        public static void RaiseFreezeEnabled()
        {
            OnFreezeEnabled?.Invoke();
        }

        public static void RaiseFreezeDisabled()
        {
            OnFreezeDisabled?.Invoke();
        }
    }
}
