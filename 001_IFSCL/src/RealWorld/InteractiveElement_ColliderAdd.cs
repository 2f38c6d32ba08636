/*
 * Forwards mouse callbacks received on this object to the InteractiveElement in
 * interactiveElementLink, so this object's colliders act as part of that element.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_ColliderAdd : MonoBehaviour
    {
        Collider[] colliders;
        public InteractiveElement interactiveElementLink;

        private void Awake() {
            colliders = GetComponents<Collider>();
        }




        public void OnMouseOver()
        {
            interactiveElementLink.OnMouseOver();
        }

        /// <summary>
        /// OnMouseClick is not one of Unity's built-in mouse messages, so it runs only when other
        /// code calls it.
        /// </summary>
        public void OnMouseClick()
        {
            interactiveElementLink.OnMouseClick();
        }

        public void OnMouseEnter()
        {
            interactiveElementLink.OnMouseEnter();
        }

        public void OnMouseExit()
        {
            interactiveElementLink.OnMouseExit();
        }


    }
}
