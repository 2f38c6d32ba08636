/*
 * Shows or hides a grid overlay with two four-digit coordinates, either instantly or by fading.
 * MajIfNeeded is the only entry point. It fills the coordinates from the ship's linked guide as
 * the grid appears. The fadingOut flag lets a show request interrupt a fade-out that has not
 * finished.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace IFSCL.UI
{
    public class ZoomGrid : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public Text horizontalValueTXT;
        public Text verticalValueTXT;
        /// <summary>
        /// True only while a fade-out is running. Its completion callback clears the flag and
        /// deactivates the object.
        /// </summary>
        private bool fadingOut;
        void Start()
        {
            // The "{0:0000}" format pads to four digits, so 0 reads "0000".
            horizontalValueTXT.text = string.Format("{0:0000}", 0);
            verticalValueTXT.text = string.Format("{0:0000}", 0);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns true when a show or hide was started. It returns false when the grid is already
        /// shown and not fading out, or already inactive.
        /// </summary>
        public bool MajIfNeeded(bool display, bool direct)
        {
            if (display)
            {
                // DOKill below cancels a running fade-out before its completion callback runs, so
                // the grid stays active.
                if (!gameObject.activeSelf || fadingOut)
                {
                    fadingOut = false;
                    UpdateTXT();
                    if (direct)
                    {
                        canvasGroup.alpha = 1;
                        gameObject.SetActive(true);
                        canvasGroup.DOKill();
                    }
                    else
                    {
                        canvasGroup.alpha = 0;
                        gameObject.SetActive(true);
                        canvasGroup.DOKill();
                        // SetSpeedBased treats 1 as alpha per second, so a full fade from 0 takes
                        // one second.
                        canvasGroup.DOFade(1, 1).SetSpeedBased();
                    }
                    return true;
                }
            }
            else
            {
                // Another hide request during a fade-out restarts the fade from the current alpha
                // and still returns true.
                if (gameObject.activeSelf)
                {
                    if (direct)
                    {
                        canvasGroup.DOKill();
                        canvasGroup.alpha = 0;
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        canvasGroup.DOKill();
                        fadingOut = true;
                        canvasGroup.DOFade(0, 1).SetSpeedBased().OnComplete(() => { fadingOut = false; canvasGroup.gameObject.SetActive(false); });
                    }
                    return true;
                }
            }
            return false;
        }

        void UpdateTXT()
        {
            // The closest hub and world are computed again for each use below. VarG.skidbladnir
            // must not be null here.
            Debug.Log("zoomGrid maj - closestHub: " + VarG.skidbladnir.linkedLGuide?.GetClosestHubSea(true) + " | closestWorld:" + VarG.skidbladnir.linkedLGuide?.GetClosestWorldSea(true, true));
            if (VarG.skidbladnir.linkedLGuide != null)
            {
                if (VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true) != null)
                {
                    horizontalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true).coordinatesVmap.x);
                    verticalValueTXT.text = string.Format("{0:0000}", VarG.skidbladnir.linkedLGuide.GetClosestHubSea(true).coordinatesVmap.z);
                }
                // When both a hub and a world are found, the world's coordinates replace the
                // hub's. When neither is found, the previous text stays. A value such as 42.6 is
                // rounded and padded to "0043".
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
