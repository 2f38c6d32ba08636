/*
 * Passes scroll events caught by this object to the ScrollRect on or above scrollRectChild, so
 * scrolling over a button still moves the list.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

namespace LanvoVo
{
    public class ButtonScrollHelper : MonoBehaviour, IScrollHandler
    {
        public Transform scrollRectChild;

        public void OnScroll(PointerEventData data)
        {
            if (scrollRectChild != null)
                if (scrollRectChild.GetComponentInParent<ScrollRect>())
                    scrollRectChild.GetComponentInParent<ScrollRect>().OnScroll(data);
        }
    }
}
