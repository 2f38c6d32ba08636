/*
 * Base for 3D objects that receive raycast mouse callbacks. The down and up handlers are empty
 * hooks, while over and exit set a flag that HasMouseOverRaycast reports, as long as an override
 * still calls the base.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class UI3D_Element : MonoBehaviour
    {
        private bool mouseOver;

        public virtual void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
        }

        public virtual void OnMouseUpRaycast()
        {
        }

        public virtual void OnMouseOverRaycast()
        {
            mouseOver = true;
        }

        public virtual void OnMouseExitRaycast()
        {
            mouseOver = false;
        }

        public bool HasMouseOverRaycast()
        {
            return mouseOver;
        }
    }
}
