/*
 * Keeps the pointer data of a drag that begins on this object and drops it when the drag ends, so
 * CancelDrag can clear that drag's target and stop further drag events reaching it. Awake
 * publishes the most recently awakened instance through the static field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragKiller : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static DragKiller instance;

    [SerializeField]
    PointerEventData _lastPointerData;

    public void OnBeginDrag(PointerEventData eventData)
    {
        _lastPointerData = eventData;
    }

    public void OnDrag(PointerEventData eventData)
    {
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _lastPointerData = null;
    }

    public void CancelDrag()
    {
        if (_lastPointerData != null)
        {
            _lastPointerData.pointerDrag = null;
        }
    }

    public void Awake()
    {
        instance = this;
    }
}
