// Stand-in for Unity's Unity.Profiling.ProfilerMarker. The game's files import this namespace and call none
// of its members; the type only lets their using line resolve. Nothing is profiled.
namespace Unity.Profiling
{
    public struct ProfilerMarker
    {
    }
}
