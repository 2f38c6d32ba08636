/*
 * Shows a fading overlay with two gauges that track the virtual-map camera: one for the height of
 * its look-at point and one for its zoom. Each frame, Update reads the camera's bounds and current
 * values, maps each to a fraction between 0 and 1 in hundredths, and eases the displayed fraction
 * toward it. Each change moves a bar, sets a padded number and marks the overlay to be shown. Show
 * and Hide run DOTween alpha fades and use fadingStatus so that a new fade is not restarted every
 * frame.
 */
using UnityEngine;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class ZoomGrid_VMAP : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public bool shouldDisplay;
        /// <summary>
        /// Set to fadeIn or fadeOut while a tween runs, and back to none when it finishes; Update
        /// reads it to decide whether to call Show or Hide.
        /// </summary>
        public FadingStatus fadingStatus;

        public TMPro.TextMeshProUGUI heightValueTXT;
        public RectTransform blockHeight;
        public float blockHeightMinY;
        public float blockHeightMaxY;
        public float blockHeightTotal;
        /// <summary>
        /// Target height fraction in hundredths, from 0 at the camera's lowest bound to 1 at its
        /// highest.
        /// </summary>
        public float lookHeight_nmz;
        public float currentHeight_nmz;
        public float targetHeight_asAnchor;

        public UnityEngine.UI.Text zoomValueTXT;
        public RectTransform blockZoom;
        public float blockZoomWidthMin;
        public float blockZoomWidthMax;
        public float blockZoomWidthTotal;
        public float zoomCam_nmz;
        public float currentZoomCam_nmz;
        public float targetZoom_asAnchor;

        public FVMapPrefab vmapPrefab;
        private float lookHeight_MIN, lookHeight_MAX;
        private float zoomCam_MIN, zoomCam_MAX;

        /// <summary>
        /// Multiplied by Time.deltaTime as the Lerp factor, so larger values make the gauges follow
        /// the camera faster.
        /// </summary>
        public float moveDampening = 1.2f;

        private void Start()
        {
            zoomValueTXT.text = string.Format("{0:0000}", 0);
            heightValueTXT.text = string.Format("{0:0000}", 0);

            canvasGroup.gameObject.SetActive(false);
            canvasGroup.alpha = 0f;

            fadingStatus = FadingStatus.none;

            // Spans are computed once here, so bar limits changed after Start are not picked up by
            // Update.
            blockHeightTotal = blockHeightMaxY - blockHeightMinY;
            blockZoomWidthTotal = blockZoomWidthMax - blockZoomWidthMin;
        }

        public void Hide()
        {
            fadingStatus = FadingStatus.fadeOut;

            // Passing false kills the running fade without completing it, so its OnComplete
            // callback does not fire.
            canvasGroup.DOKill(false);

            // Because the tween is speed-based, 0.5 is a speed in alpha per second: after a 2
            // second delay, fading from full alpha takes 2 seconds.
            canvasGroup
                .DOFade(0.0f, 0.5f)
                .SetDelay(2)
                .SetSpeedBased()
                .OnComplete(OnHideComplete);
        }

        public void Update()
        {
            shouldDisplay = false;

            if (VirtualWorld.VmapCam.instance)
            {
                lookHeight_MIN = VirtualWorld.VmapCam.instance.rtsCam.MinBounds.y;
                lookHeight_MAX = VirtualWorld.VmapCam.instance.rtsCam.MaxBounds.y;

                zoomCam_MIN = VirtualWorld.VmapCam.instance.rtsCam.MinDistance;
                zoomCam_MAX = VirtualWorld.VmapCam.instance.rtsCam.MaxDistance;

                // Example: bounds 0 to 50 with LookAt.y at 37 give 0.74; flooring keeps the value
                // in hundredths.
                lookHeight_nmz = (Mathf.Floor((((VirtualWorld.VmapCam.instance.rtsCam.LookAt.y - lookHeight_MIN) / (lookHeight_MAX - lookHeight_MIN)) * 100f)) / 100f);
                if (currentHeight_nmz != lookHeight_nmz)
                {
                    //Extends time
                    shouldDisplay = true;

                    // Rounds away from the current value, toward the target. For example, 0.50
                    // eased toward 0.80 with a factor of 0.02 lerps to 0.506, and ceiling gives
                    // 0.51. Rounding down would return 0.50 and the gauge would stall.
                    currentHeight_nmz = (lookHeight_nmz > currentHeight_nmz ? Mathf.Ceil(Mathf.Lerp(currentHeight_nmz, lookHeight_nmz, Time.deltaTime * moveDampening) * 100F) : Mathf.Floor(Mathf.Lerp(currentHeight_nmz, lookHeight_nmz, Time.deltaTime * moveDampening) * 100F)) / 100;
                    targetHeight_asAnchor = blockHeightTotal * currentHeight_nmz + blockHeightMinY;

                    // The format rounds to a whole number padded to four digits, so a span of 300
                    // at 0.51 shows "0153".
                    heightValueTXT.text = string.Format("{0:0000}", blockHeightTotal * currentHeight_nmz);
                    blockHeight.anchoredPosition = new Vector2(blockHeight.anchoredPosition.x, targetHeight_asAnchor);
                }

                // Inverted so that the nearest camera distance reads 1 and the farthest reads 0.
                zoomCam_nmz = 1f - (Mathf.Floor((((VirtualWorld.VmapCam.instance.rtsCam.Distance - zoomCam_MIN) / (zoomCam_MAX - zoomCam_MIN)) * 100f)) / 100f);
                if (currentZoomCam_nmz != zoomCam_nmz)
                {
                    //Extends time
                    shouldDisplay = true;

                    currentZoomCam_nmz = (zoomCam_nmz > currentZoomCam_nmz ? Mathf.Ceil(Mathf.Lerp(currentZoomCam_nmz, zoomCam_nmz, Time.deltaTime * moveDampening) * 100F) : Mathf.Floor(Mathf.Lerp(currentZoomCam_nmz, zoomCam_nmz, Time.deltaTime * moveDampening) * 100F)) / 100;
                    targetZoom_asAnchor = blockZoomWidthTotal * currentZoomCam_nmz + blockZoomWidthMin;

                    zoomValueTXT.text = string.Format("{0:0000}", blockZoomWidthTotal * currentZoomCam_nmz);
                    blockZoom.anchoredPosition = new Vector2(targetZoom_asAnchor, blockZoom.anchoredPosition.y);
                }
            }

            // Starts a fade-in only from full transparency or to reverse a fade-out, never while a
            // fade-in is already running.
            if (fadingStatus != FadingStatus.fadeIn && shouldDisplay)
            {
                if (canvasGroup.alpha == 0.0f || fadingStatus == FadingStatus.fadeOut)
                {
                    Show();
                }
            }

            // When nothing changed this frame, including when there is no camera, fades out from
            // full alpha or by reversing a fade-in.
            if (fadingStatus != FadingStatus.fadeOut && shouldDisplay == false)
            {
                if (canvasGroup.alpha == 1f || fadingStatus == FadingStatus.fadeIn)
                {
                    Hide();
                }
            }
        }

        private void OnHideComplete()
        {
            Deactivate();
        }

        private void Deactivate()
        {
            fadingStatus = FadingStatus.none;
            // The inactive object is turned on again by Show before the next fade-in.
            canvasGroup.gameObject.SetActive(false);
        }

        public void Show()
        {
            fadingStatus = FadingStatus.fadeIn;

            canvasGroup.gameObject.SetActive(true);

            canvasGroup.DOKill(false);

            canvasGroup
                .DOFade(1f, 0.5f)
                .SetSpeedBased()
                .OnComplete(() => { fadingStatus = FadingStatus.none; });
        }
    }
}
