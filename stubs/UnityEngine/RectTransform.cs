// Stand-in for the game engine's UnityEngine.RectTransform: anchors, pivot and size kept as the engine relates them to
// the parent's rectangle (localPosition holds the position; anchoredPosition is read and written through it). No layout pass.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_sizeDelta = new Vector2(100f, 100f);

        /// <summary>
        /// The position is stored as localPosition, so when the parent's rect changes, a child
        /// keeps its localPosition and its anchoredPosition shifts. In Unity the child keeps its
        /// anchoredPosition and moves with its anchors.
        /// </summary>
        Rect ParentRect => parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);

        Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                float ax = m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x;
                float ay = m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y;
                return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 r = AnchorReference;
                Vector3 lp = localPosition;
                return new Vector2(lp.x - r.x, lp.y - r.y);
            }
            set
            {
                Vector2 r = AnchorReference;
                localPosition = new Vector3(r.x + value.x, r.y + value.y, localPosition.z);
            }
        }

        public Vector3 anchoredPosition3D
        {
            get
            {
                Vector2 a = anchoredPosition;
                return new Vector3(a.x, a.y, localPosition.z);
            }
            set
            {
                anchoredPosition = new Vector2(value.x, value.y);
                Vector3 lp = localPosition;
                localPosition = new Vector3(lp.x, lp.y, value.z);
            }
        }

        public Vector2 anchorMin
        {
            get
            {
                return m_anchorMin;
            }
            set
            {
                Vector2 a = anchoredPosition;
                m_anchorMin = value;
                anchoredPosition = a;
            }
        }

        public Vector2 anchorMax
        {
            get
            {
                return m_anchorMax;
            }
            set
            {
                Vector2 a = anchoredPosition;
                m_anchorMax = value;
                anchoredPosition = a;
            }
        }

        public Vector2 pivot
        {
            get
            {
                return m_pivot;
            }
            set
            {
                Vector2 a = anchoredPosition;
                m_pivot = value;
                anchoredPosition = a;
            }
        }

        public Vector2 sizeDelta
        {
            get
            {
                return m_sizeDelta;
            }
            set
            {
                m_sizeDelta = value;
            }
        }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect;
                float w = pr.width * (m_anchorMax.x - m_anchorMin.x) + m_sizeDelta.x;
                float h = pr.height * (m_anchorMax.y - m_anchorMin.y) + m_sizeDelta.y;
                return new Rect(-m_pivot.x * w, -m_pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get
            {
                Vector2 a = anchoredPosition;
                return new Vector2(a.x - m_sizeDelta.x * m_pivot.x, a.y - m_sizeDelta.y * m_pivot.y);
            }
            set
            {
                Vector2 old = offsetMin;
                float dx = value.x - old.x;
                float dy = value.y - old.y;
                Vector2 a = anchoredPosition;
                m_sizeDelta = new Vector2(m_sizeDelta.x - dx, m_sizeDelta.y - dy);
                anchoredPosition = new Vector2(a.x + dx * (1f - m_pivot.x), a.y + dy * (1f - m_pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get
            {
                Vector2 a = anchoredPosition;
                return new Vector2(a.x + m_sizeDelta.x * (1f - m_pivot.x), a.y + m_sizeDelta.y * (1f - m_pivot.y));
            }
            set
            {
                Vector2 old = offsetMax;
                float dx = value.x - old.x;
                float dy = value.y - old.y;
                Vector2 a = anchoredPosition;
                m_sizeDelta = new Vector2(m_sizeDelta.x + dx, m_sizeDelta.y + dy);
                anchoredPosition = new Vector2(a.x + dx * m_pivot.x, a.y + dy * m_pivot.y);
            }
        }

        internal void CopyRect(RectTransform other)
        {
            m_anchorMin = other.m_anchorMin;
            m_anchorMax = other.m_anchorMax;
            m_pivot = other.m_pivot;
            m_sizeDelta = other.m_sizeDelta;
        }
    }
}
