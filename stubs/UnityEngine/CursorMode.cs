// Stand-in for the game engine's UnityEngine.CursorMode.
namespace UnityEngine
{
    public enum CursorMode
    {
        Auto = 0,
        ForceSoftware = 1,
    }
}
