// Stand-in for Unity's UnityEngine.Playables.NotificationFlags: how a marker's notification is sent.
using System;

namespace UnityEngine.Playables
{
    [Flags]
    public enum NotificationFlags : short
    {
        None = 0,
        TriggerInEditMode = 1,
        Retroactive = 2,
        TriggerOnce = 4
    }
}
