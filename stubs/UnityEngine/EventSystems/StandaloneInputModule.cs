// Stand-in for Unity's UnityEngine.EventSystems.StandaloneInputModule: the mouse and keyboard input module; reads no input.
namespace UnityEngine.EventSystems
{
    public class StandaloneInputModule : PointerInputModule
    {
    }
}
