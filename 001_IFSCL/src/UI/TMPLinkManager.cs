/*
 * Shows a tooltip while the mouse hovers a link in a TextMeshPro UI text. Each LateUpdate tests
 * the mouse against the text and its links, tracks the hovered link index, and drives the shared
 * ReadmeOverlay tooltip. The tooltip text comes from MSG.GetReadme_Tooltip with the link's ID. The
 * component needs a TextMeshProUGUI on the same object and a Canvas among its parents.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.UI
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TMPLinkManager : MonoBehaviour
    {
        /// <summary>
        /// Index of the hovered link in textInfo.linkInfo, or -1 when no link is hovered.
        /// </summary>
        private int pCurrentLink = -1;
        private TextMeshProUGUI pTextMeshPro;
        private Canvas pCanvas;
        private Camera pCamera;
        public bool isLinkHighlighted
        {
            get
            {
                return (pCurrentLink != -1);
            }
        }

        /// <summary>
        /// TMP_TextUtilities expects a null camera for overlay canvases and the canvas's world
        /// camera for the other render modes, so the camera is chosen once here.
        /// </summary>
        protected virtual void Awake()
        {
            pTextMeshPro = GetComponent<TextMeshProUGUI>();
            pCanvas = GetComponentInParent<Canvas>();

            // Get a reference to the camera if Canvas Render Mode is not ScreenSpace Overlay.
            if (pCanvas.renderMode == RenderMode.ScreenSpaceOverlay)
                pCamera = null;
            else
                pCamera = pCanvas.worldCamera;
        }

        void LateUpdate()
        {

            bool intersects = TMP_TextUtilities.IsIntersectingRectTransform(pTextMeshPro.rectTransform, Input.mousePosition, pCamera);
            // The link search runs only when the pointer is inside the text rectangle. Otherwise
            // the index is -1.
            int linkIndex = intersects ? TMP_TextUtilities.FindIntersectingLink(pTextMeshPro, Input.mousePosition, pCamera) : -1;

            // Only continue while the mouse pointer is intersecting with the text container.
            if (!intersects)
            {
                // Leaving the text hides the tooltip once, and only if a link was being tracked.
                if (pCurrentLink != -1)
                {
                    pCurrentLink = -1;
                    ReadmeOverlay.Instance.commonTooltip.Hide();
                }
                return;
            }

            {
                // Check if we are already hovering over a link.
                if (pCurrentLink != -1 && linkIndex != pCurrentLink)
                {
                    pCurrentLink = -1;
                }
                if (linkIndex != -1)
                {
                    if (pCurrentLink != linkIndex)
                    {
                        pCurrentLink = linkIndex;
                        string titleString = "";
                        TMP_LinkInfo linkInfo = pTextMeshPro.textInfo.linkInfo[linkIndex];
                        titleString = MSG.GetReadme_Tooltip(linkInfo.GetLinkID());
                        ReadmeOverlay.Instance.commonTooltip.Display(Input.mousePosition, Vector3.up * 10, titleString, false, TooltipColor.blue);
                    }
                    else
                        ReadmeOverlay.Instance.commonTooltip.UpdatePos(Input.mousePosition, Vector3.up * 10, false);
                }
                else
                    ReadmeOverlay.Instance.commonTooltip.Hide();
            }
        }

        /// <summary>
        /// Returns false for any link ID.
        /// </summary>
        public static bool LinkClicked(string linkID)
        {
            return false;
        }
    }
}
