// Stand-in for the game engine's UnityEngine.RuntimePlatform.
namespace UnityEngine
{
    /// <summary>
    /// Has only some of the engine's platforms.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
    }
}
