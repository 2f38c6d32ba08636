using UnityEngine;

namespace IFSCL.UI
{
    /// <summary>
    /// Base for pause screens; every hook is an empty virtual, so a subclass only overrides the
    /// inputs it handles.
    /// </summary>
    public abstract class PauseDisplay : MonoBehaviour
    {
        /// <summary>
        /// This event will triggered when the pointer enter the box which zoom the item.
        /// </summary>
        public virtual void OnPointerEnterCircle()
        {

        }

        /// <summary>
        /// This event will triggered when the pointer exit the box which zoom the item.
        /// </summary>
        public virtual void OnPointerExitCircle()
        {

        }

        /// <summary>
        /// This event will triggered when clicking on the circle on the right, next button
        /// </summary>
        public virtual void OnClickNextPage()
        {
        }

        /// <summary>
        /// This event will triggered when clicking on the circle on the left, previous page button
        /// </summary>
        public virtual void OnClickPrevPage()
        {

        }

       /// <summary>
       /// Shows or hides this display; does nothing unless overridden.
       /// </summary>
       public virtual void Display(bool onOff)
        {

        }

        /// <summary>
        /// Key hooks are no-ops by default, so unhandled keys are silently ignored.
        /// </summary>
        public virtual void OnEscapeKey()
        {

        }

        public virtual void OnEnterKey()
        {

        }

        public virtual void OnTabKey()
        {

        }
    }
}
