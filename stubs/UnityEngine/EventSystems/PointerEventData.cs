// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData: the data of a pointer (mouse/touch) event, kept as set.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unity's class has further members, such as delta, pressPosition and dragging.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public InputButton button { get; set; }

        public Vector2 position { get; set; }

        public Vector2 scrollDelta { get; set; }

        public int clickCount { get; set; }

        public Camera pressEventCamera { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public GameObject pointerEnter { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject pointerDrag { get; set; }
    }
}
