// Stand-in for Unity's UnityEngine.UI.Selectable: keeps the interactable flag, state colours and sprites; a parent
// CanvasGroup that is not interactable makes it not interactable; Select hands the selection to the EventSystem.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        private Image m_Image;

        public bool interactable { get; set; } = true;

        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;

        public SpriteState spriteState { get; set; }

        public Image image
        {
            get
            {
                if (m_Image == null)
                {
                    m_Image = GetComponent<Image>();
                }
                return m_Image;
            }
            set { m_Image = value; }
        }

        protected bool IsInteractable()
        {
            if (!interactable)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.interactable)
                {
                    return false;
                }
            }
            return true;
        }

        public virtual void Select()
        {
            EventSystem system = EventSystem.current;
            if (system != null)
            {
                system.SetSelectedGameObject(gameObject);
            }
        }
    }
}
