// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current event system and the selected object; selecting an
// object sends deselect/select to the handlers of the old and new object. Nothing is drawn, so the pointer is never over UI.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();
        private GameObject selected;
        private bool selecting;

        public static EventSystem current
        {
            get { return systems.Count > 0 ? systems[0] : null; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return selected; }
        }

        public BaseInputModule currentInputModule
        {
            get { return GetComponent<BaseInputModule>(); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!systems.Contains(this))
            {
                systems.Add(this);
            }
        }

        protected override void OnDisable()
        {
            systems.Remove(this);
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            // A call made during another selection returns silently here, whereas Unity logs an
            // error for it.
            if (selecting || selected == this.selected)
            {
                return;
            }
            selecting = true;
            BaseEventData data = new BaseEventData(this);
            GameObject previous = this.selected;
            this.selected = selected;
            if (previous != null)
            {
                // Handlers on disabled components are called here too, whereas Unity's
                // ExecuteEvents sends only to active, enabled behaviours.
                foreach (IDeselectHandler handler in previous.GetComponents<IDeselectHandler>())
                {
                    handler.OnDeselect(data);
                }
            }
            if (selected != null)
            {
                foreach (ISelectHandler handler in selected.GetComponents<ISelectHandler>())
                {
                    handler.OnSelect(data);
                }
            }
            selecting = false;
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }
    }
}
