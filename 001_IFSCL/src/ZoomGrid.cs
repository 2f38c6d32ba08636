/*
 * Shows or hides a panel with two four-digit coordinate readouts, either at once or by a
 * speed-based fade of its canvas group. Each call to MajIfNeeded compares the requested state with
 * the current one and starts a change only when needed. The fadingOut flag lets a show request
 * interrupt a running fade-out, and bie clears it and deactivates the object when that fade ends.
 * The readouts are refilled from the linked guide's closest sea positions before each show.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

namespace IFSCL
{
    public class ZoomGrid : MonoBehaviour
    {
        public CanvasGroup canvasGroup;

        public Text horizontalValueTXT, verticalValueTXT;

        /// <summary>
        /// True only between starting a fade-out and its completion callback, while the object is
        /// still active.
        /// </summary>
        private bool fadingOut;

        private void Start()
        {
            horizontalValueTXT.text = string.Format("{0:0000}", 0);
            verticalValueTXT.text = string.Format("{0:0000}", 0);
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns true when it starts a show or hide; returns false when showing an already
        /// visible object that isn't fading out, or hiding an inactive one.
        /// </summary>
        public bool MajIfNeeded(bool display, bool direct)
        {
            if (display)
            {
                if (!base.gameObject.activeSelf || fadingOut)
                {
                    fadingOut = false;
                    UpdateTXT();
                    if (direct)
                    {
                        canvasGroup.alpha = 1f;
                        base.gameObject.SetActive(value: true);
                        // Killing without completing stops a running fade-out without firing its
                        // OnComplete, so bie can't deactivate the object just shown.
                        canvasGroup.DOKill(complete: false);
                    }
                    else
                    {
                        canvasGroup.alpha = 0f;
                        base.gameObject.SetActive(value: true);
                        canvasGroup.DOKill(complete: false);
                        canvasGroup.DOFade(1f, 1f).SetSpeedBased();
                    }
                    return true;
                }
            }
            else if (base.gameObject.activeSelf)
            {
                if (direct)
                {
                    canvasGroup.DOKill(complete: false);
                    canvasGroup.alpha = 0f;
                    base.gameObject.SetActive(value: false);
                }
                else
                {
                    canvasGroup.DOKill(complete: false);
                    fadingOut = true;
                    // Speed-based at one alpha unit per second, so a fade starting from alpha 0.4
                    // ends after 0.4 seconds, then bie hides the object.
                    canvasGroup.DOFade(0f, 1f).SetSpeedBased().OnComplete(bie);
                }
                return true;
            }
            return false;
        }

        private void bie()
        {
            fadingOut = false;
            canvasGroup.gameObject.SetActive(value: false);
        }

        private void UpdateTXT()
        {
            if (VarG.skidbladnir.linkedLGuide != null)
                Debug.Log("zoomGrid maj - closestHub: " + VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true)?.ToString() + " | closestWorld:" + VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true)?.ToString());
            if (VarG.skidbladnir.linkedLGuide != null)
            {
                if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true) != null)
                {
                    horizontalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true).coordinatesVmap.x);
                    verticalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true).coordinatesVmap.z);
                }
                // When both a hub and a world are found, the world's values overwrite the hub's;
                // when neither is found, the texts keep their previous values.
                if (VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true) != null)
                {
                    horizontalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true).coordinatesVmap.x);
                    verticalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestWorldSea(true, true).coordinatesVmap.z);
                }
            }
            else
            {
                horizontalValueTXT.text = string.Format("{0:0000}", 0);
                verticalValueTXT.text = string.Format("{0:0000}", 0);
            }
        }
    }
}
