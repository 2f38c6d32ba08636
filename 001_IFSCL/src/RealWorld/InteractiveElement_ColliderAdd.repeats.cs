/*
 * Relays each mouse callback of this extra collider object, one to one, to interactiveElementLink,
 * so the link handles clicks made on this collider too.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_ColliderAdd : MonoBehaviour
    {

        public void OnMousePress() {
            interactiveElementLink.OnMousePress();
        }
        public void OnMouseRelease() {
            interactiveElementLink.OnMouseRelease();
        }
        public void OnMouseHold() {
            interactiveElementLink.OnMouseHold();
        }
        public void OnMouseRightClick() {
            interactiveElementLink.OnMouseRightClick();
        }
        public void OnMouseDoubleClick() {
            interactiveElementLink.OnMouseDoubleClick();
        }
    }
}
