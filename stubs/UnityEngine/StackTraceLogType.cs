// Stand-in for the game engine's UnityEngine.StackTraceLogType.
namespace UnityEngine
{
    public enum StackTraceLogType
    {
        None = 0,
        ScriptOnly = 1,
        Full = 2,
    }
}
