/*
 * Clamps mrect's anchored position so that a box the size of rectContainer stays inside the parent
 * canvas's sizeDelta on both axes. It also optionally logs the canvas width.
 */
using UnityEngine.UI.Extensions;
using UnityEngine;

namespace IFSCL.UI
{
    [ExecuteInEditMode()]
    public class ConfineToScreen : MonoBehaviour
    {
        public RectTransform mrect;
        public RectTransform rectContainer;

        public bool doPrint;

        [ReadOnly()]
        public RectTransform parentCanvas;

        public void DOUpdate()
        {
            if (parentCanvas == null)
            {
                // The canvas is looked up on the first call and cached, so later calls reuse it.
                parentCanvas = mrect.GetParentCanvas().GetComponent<RectTransform>();
            }

            Vector2 pos = mrect.anchoredPosition;

            float x = pos.x;
            // Half-sizes keep the container's edges inside the canvas. With a canvas width of 1920
            // and a container width of 400, x is clamped to -760..760.
            x = Mathf.Clamp(x, -parentCanvas.sizeDelta.x / 2 + rectContainer.sizeDelta.x / 2, parentCanvas.sizeDelta.x / 2 - rectContainer.sizeDelta.x / 2);
            pos.x = x;

            float y = pos.y;
            // The same rule applies vertically, using heights.
            y = Mathf.Clamp(y, -parentCanvas.sizeDelta.y / 2 + rectContainer.sizeDelta.y / 2, parentCanvas.sizeDelta.y / 2 - rectContainer.sizeDelta.y / 2);
            pos.y = y;

            mrect.anchoredPosition = pos;

            if (doPrint)
            {
                Debug.Log("parentCanvas.sizeDelta.x " + parentCanvas.sizeDelta.x);
            }
        }
    }
}
