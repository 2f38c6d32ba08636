/*
 * Forwards open and close callbacks to the InteractiveElement in interactiveElement. The done,
 * opening-closing and click callbacks call its Open or Close, and the started, hover, select and
 * validation hooks do nothing here. Every callback is virtual, so a subclass can add behavior to
 * it. In the editor, a selected object with a BoxCollider shows a cyan line to the linked element.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class InteractiveElementLink : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned before any Open or Close callback runs, because those callbacks use it
        /// without checking for null.
        /// </summary>
        public InteractiveElement interactiveElement;

        public void OnValidate()
        {
        }

        public void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.cyan;
            // Both must exist, because the line starts at the collider's bounds centre and ends at
            // the element.
            if (interactiveElement != null && gameObject.GetComponent<BoxCollider>() != null)
            {
                Gizmos.DrawLine(gameObject.GetComponent<BoxCollider>().bounds.center, interactiveElement.transform.position);
            }
        }

        public void OnPassStepFromCSV()
        {
        }

        public virtual void OnOpenStarted()
        {
        }

        /// <summary>
        /// OnOpenDone passes true and PreOpen_OnClick passes false, while the opening callbacks
        /// pass no argument, so each path reaches Open with a different argument.
        /// </summary>
        public virtual void OnOpenDone()
        {
            interactiveElement.Open(true);
        }

        public virtual void OnOpeningStarted()
        {
        }

        public virtual void OnOpeningDone()
        {
            interactiveElement.Open();
        }

        public virtual void OnOpeningClosing()
        {
            interactiveElement.Open();
        }

        public virtual void OnCloseStarted()
        {
        }

        public virtual void OnCloseDone()
        {
            interactiveElement.Close(false);
        }

        public virtual void OnClosingStarted()
        {
        }

        public virtual void OnClosingOpening()
        {
        }

        public virtual void OnClosingDone()
        {
            interactiveElement.Close();
        }


        public virtual void OnHover()
        {

        }

        public virtual void OnSelectStarted()
        {
        }

        public virtual void OnUnselectStarted()
        {
        }

        public virtual void OnHoveringStarted()
        {
        }

        public virtual void PreClose_OnClick()
        {
            interactiveElement.Close(false);
        }

        public virtual void PreOpen_OnClick()
        {
            interactiveElement.Open(false);
        }

    }
}
