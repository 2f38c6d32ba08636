// Stand-in for the Debug Extension package's DebugExtension: debug drawing of shapes in the scene view; draws nothing.
using UnityEngine;

public static class DebugExtension
{
    public static void DebugWireSphere(Vector3 position, Color color, float radius, float duration, bool depthTest)
    {
    }

    public static void DebugCapsule(Vector3 start, Vector3 end, Color color, float radius, float duration, bool depthTest)
    {
    }
}
