// Stand-in for Unity's UnityEngine.UI.Graphic: keeps colour, material and raycast flag; draws nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Leaving it unset gives null in this stub, while Unity returns the default material.
        /// </summary>
        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        public bool raycastTarget { get; set; } = true;

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public virtual void SetVerticesDirty()
        {
        }
    }
}
