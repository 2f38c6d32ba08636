/*
 * Virtual callbacks that copy each finished interaction into the flags of the linked
 * interactiveElement: selected, hovered, pressed and highlighted. Each flag is set true by its
 * start callback and false by its end one. A subclass that overrides a callback must call the base
 * version to keep the flag in step.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElementLink : MonoBehaviour
    {
        public virtual void OnSelectDone()
        {
            interactiveElement.SetSelected(true);
        }

        public virtual void OnUnselectDone()
        {
            interactiveElement.SetSelected(false);
        }

        /// <summary>
        /// Hovering in this mode sets the selected flag; the hovered flag is handled by
        /// OnHoveringDone and OnHoveringUnhover.
        /// </summary>
        public virtual void OnHoveringSelect()
        {
            interactiveElement.SetSelected(true);
        }

        public virtual void OnHoveringDone()
        {
            interactiveElement.SetHovered(true);
        }

        public virtual void OnHoveringUnhover()
        {
            interactiveElement.SetHovered(false);
        }

        public virtual void OnPressDone()
        {
            interactiveElement.SetPressed(true);
        }

        public virtual void OnReleaseDone()
        {
            interactiveElement.SetPressed(false);
        }

        public virtual void OnHighlightDone()
        {
            interactiveElement.SetHighlighted(true);
        }

        public virtual void OnUnhighlightDone()
        {
            interactiveElement.SetHighlighted(false);
        }

    }
}
