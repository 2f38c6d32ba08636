// Stand-in for Unity's UnityEngine.Timeline.ClipCaps.
using System;

namespace UnityEngine.Timeline
{
    [Flags]
    public enum ClipCaps
    {
        None = 0,
        Looping = 1,
        Blending = 16
    }
}
