/*
 * Shows a tooltip while the mouse hovers a link inside a TextMeshPro text. Awake caches the text
 * component and picks the camera from the parent canvas. LateUpdate then tests the pointer against
 * the text rect and its links each frame, and shows, moves or hides the shared ReadmeOverlay
 * tooltip. The index of the hovered link, carried between frames, decides which of these happens.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using IFSCL;


[RequireComponent(typeof(TextMeshProUGUI))]
public class TMPLinkManager : MonoBehaviour
{
    private TextMeshProUGUI pTextMeshPro;
    private Canvas pCanvas;
    private Camera pCamera;
    /// <summary>
    /// -1 means no link is hovered, which is what isLinkHighlighted checks.
    /// </summary>
    private int pCurrentLink = -1;

    public bool isLinkHighlighted
    {
        get
        {
            return pCurrentLink != -1;
        }
    }

    protected virtual void Awake()
    {
        pTextMeshPro = GetComponent<TextMeshProUGUI>();

        pCanvas = GetComponentInParent<Canvas>();
        // TMP's screen-point tests take a null camera for overlay canvases and the canvas camera
        // otherwise.
        if (pCanvas.renderMode == RenderMode.ScreenSpaceOverlay)
            pCamera = null;
        else
            pCamera = pCanvas.worldCamera;
    }


    private void LateUpdate()
    {
        bool intersect;
        intersect = TMP_TextUtilities.IsIntersectingRectTransform(pTextMeshPro.rectTransform, Input.mousePosition, pCamera);
        int linkIndex = intersect ? TMP_TextUtilities.FindIntersectingLink(pTextMeshPro, Input.mousePosition, pCamera) : -1;
        
        // When the pointer is outside the text rect, a highlighted link is cleared and its
        // tooltip hidden; otherwise nothing changes until the pointer re-enters.
        if (!intersect)
        {
            if (pCurrentLink != -1)
            {
                pCurrentLink = -1;
                ReadmeOverlay.Instance.commonTooltip.Hide(true);
            }
            return;
        }

        // Moving directly onto another link clears the index, so the new link is handled as a
        // fresh entry.
        if ((pCurrentLink != -1) && (linkIndex != pCurrentLink))
            pCurrentLink = -1;
        
        if (linkIndex != -1)
        {
            // Display runs once on entering a link; staying on it only moves the tooltip 10 units
            // above the pointer.
            if (pCurrentLink != linkIndex)
            {
                pCurrentLink = linkIndex;
                string readmeTooltip = "";

                TMP_LinkInfo linkInfo = pTextMeshPro.textInfo.linkInfo[linkIndex];
                readmeTooltip = MSG.GetReadme_Tooltip(linkInfo.GetLinkID());

                ReadmeOverlay.Instance.commonTooltip.Display(Input.mousePosition, Vector3.up * 10, readmeTooltip, false, TooltipColor.blue, ReadmeCat.none, false, null, true);
            }
            else
                ReadmeOverlay.Instance.commonTooltip.UpdatePos(Input.mousePosition, Vector3.up * 10, false);
        }
        else
        {
            // Over the text but off any link, the tooltip is hidden every frame.
            ReadmeOverlay.Instance.commonTooltip.Hide(true);
        }
    }

    public static bool LinkClicked(string linkID)
    {
        // Returns false for every linkID.
        return false; // false to allow browser; true to cancel native http browsed
    }
}
