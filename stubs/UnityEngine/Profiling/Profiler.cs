// Stand-in for Unity's UnityEngine.Profiling.Profiler. The game's files import this namespace and call none
// of its members; the type only lets their using line resolve. Nothing is profiled.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
    }
}
