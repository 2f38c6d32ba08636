/*
 * Shows or hides a notification object by toggling its active state, rechecks the cursor and
 * radial menu after each toggle, and plays a one-shot jingle when shown.
 */
namespace IFSCL.UI
{
    using UnityEngine;

    public class SneakingTimeNotifier : MonoBehaviour
    {
        /// <summary>
        /// Picks the jingle Display plays: the failed sound when true, the started sound otherwise.
        /// </summary>
        public bool isFailureNotification;

        public void Display()
        {
            this.gameObject.SetActive(true);
            CursorManager.Check();
            RadialMenuV2.Check();
            if (this.isFailureNotification)
            {
                BanqueSonore.instance.sourceMusicJingle.PlayOneShot(BanqueSonore.instance.data.sneakingTimeFailed);
            }
            else
            {
                BanqueSonore.instance.sourceMusicJingle.PlayOneShot(BanqueSonore.instance.data.sneakingTimeStarted);
            }
        }

        public bool IsDisplayed() {
            return this.gameObject.activeSelf;
        }

        public void Hide()
        {
            // Mirrors Display: it deactivates first, then runs the same two checks.
            this.gameObject.SetActive(false);
            CursorManager.Check();
            RadialMenuV2.Check();
        }
    }
}
