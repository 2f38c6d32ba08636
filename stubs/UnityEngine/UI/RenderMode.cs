// Stand-in for Unity's UnityEngine.RenderMode: how a Canvas is placed on screen.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }
}
