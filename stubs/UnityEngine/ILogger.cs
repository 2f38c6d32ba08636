// Stand-in for the game engine's UnityEngine.ILogger: the switch of the engine's log.
namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }

    }
}
