// Stand-in for Unity's UnityEngine.UI.ScrollRect: keeps the scroll position; setting it, or a scroll-wheel event that moves
// the content, invokes onValueChanged. There is no layout pass, so the layout calls do nothing.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public RectTransform content;

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            // Setting it moves no content in this stub, unlike Unity, where the content shifts to
            // match.
            set
            {
                if (m_NormalizedPosition.y == value)
                {
                    return;
                }
                m_NormalizedPosition.y = value;
                onValueChanged.Invoke(m_NormalizedPosition);
            }
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || content == null)
            {
                return;
            }
            Vector2 delta = data.scrollDelta;
            delta.y *= -1f;
            content.anchoredPosition += delta;
            // This stub sends the old position, while Unity recomputes it from the moved content.
            onValueChanged.Invoke(m_NormalizedPosition);
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual void SetLayoutHorizontal()
        {
        }

        public virtual void SetLayoutVertical()
        {
        }
    }
}
