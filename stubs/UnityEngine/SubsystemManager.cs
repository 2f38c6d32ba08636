// Stand-in for Unity's UnityEngine.SubsystemManager: no subsystem (XR or other) is running in the stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class SubsystemManager
    {
        public static void GetInstances<T>(List<T> subsystems)
        {
            subsystems.Clear();
        }
    }
}
