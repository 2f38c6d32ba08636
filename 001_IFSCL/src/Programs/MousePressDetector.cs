using UnityEngine;
using UnityEngine.EventSystems;

namespace IFSCL.Programs
{
    public class MousePressDetector : MonoBehaviour, IPointerDownHandler
    {
        /// <summary>
        /// True from a press on this object until the left mouse button is released.
        /// </summary>
        public bool mousePressed = false;

        public void OnPointerDown(PointerEventData eventData)
        {
            mousePressed = true;
        }

        public void Update()
        {
            // Polled every frame, so the release is caught wherever the pointer is.
            if (mousePressed && Input.GetMouseButtonUp(0))
            {
                mousePressed = false;
            }
        }
    }
}
