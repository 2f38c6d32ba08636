// Stand-in for the game engine's UnityEngine.Logger: keeps the log switch and filter that Debug obeys.
namespace UnityEngine
{
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;

    }
}
