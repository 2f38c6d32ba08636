// Stand-in for Unity's UnityEngine.Canvas: keeps its render mode and camera; draws nothing.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }

        public Camera worldCamera { get; set; }
    }
}
