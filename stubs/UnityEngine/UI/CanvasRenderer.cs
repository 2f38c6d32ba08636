// Stand-in for Unity's UnityEngine.CanvasRenderer: the component that draws a UI graphic; draws nothing.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
    }
}
