/*
 * Keeps a hover flag that OnMouseOverRaycast sets, OnMouseExitRaycast clears and
 * HasMouseOverRaycast reads; the click hooks do nothing unless overridden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using IFSCL;

namespace IFSCL
{
    public class UI3D_Element : MonoBehaviour
    {
        bool mouseOver;

        public virtual void OnMouseExitRaycast()
        {
            mouseOver = false;
        }
        public virtual void OnMouseUpRaycast()
        {
        }
        public bool HasMouseOverRaycast()
        {
            return mouseOver;
        }
        /// <summary>
        /// Overrides must call the base method, or HasMouseOverRaycast keeps returning false.
        /// </summary>
        public virtual void OnMouseOverRaycast()
        {
            mouseOver = true;
        }
        public virtual void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {

        }
    }
}
