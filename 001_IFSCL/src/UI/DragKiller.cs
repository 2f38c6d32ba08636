/*
 * Remembers the pointer data of the drag running on this object, so CancelDrag can end it from
 * elsewhere through the static instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace IFSCL.UI
{
    /// <summary>
    /// Cancels currently running drag events, by calling EventSystem_dragComponent.pointerDrag = null;
    /// </summary>
    public class DragKiller : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public static DragKiller instance;
        /// <summary>
        /// Non-null only between a begin-drag event and its end-drag event.
        /// </summary>
        [SerializeField] PointerEventData _lastPointerData;


        public void Awake()
        {
            instance = this;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _lastPointerData = eventData;
        }

        /// <summary>
        /// The event system starts drags only on objects with an IDragHandler, so this empty body
        /// is still needed.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _lastPointerData = null;
        }

        public void CancelDrag()
        {
            // With no drag in progress, cancelling does nothing.
            if (_lastPointerData != null)
            {
                _lastPointerData.pointerDrag = null;
            }
        }
    }
}
