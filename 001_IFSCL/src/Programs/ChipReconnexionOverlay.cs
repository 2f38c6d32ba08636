/*
 * Drives a popup whose gauge mirrors the shared value ChipCode.newChipLoadFill. Show resets the
 * gauge to 0 and marks the overlay Open. Each Update copies the shared fill into the gauge and
 * loops the chipReco sound while the fill is partway. Once the fill reaches 1, Update plays a
 * confirm sound and starts the hide animation, after which AnmOnHideComplete deactivates the
 * object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

namespace IFSCL.Programs
{
    public class ChipReconnexionOverlay : MonoBehaviour
    {
        public FContentPrefab linkedContent;
        public TextMeshProUGUI titleTXT;
        public Image baseGauge;
        public Animator animator;
        public OpenCloseStatus ocs;
        public AudioClip showAC;
        public AudioClip hideAC;
        public AudioClip confirmAC;
        public AudioSource chipReco;

        public void Show(string _title, bool direct)
        {
            titleTXT.text = _title + " system - v.1.17";
            baseGauge.fillAmount = 0f;
            ocs = OpenCloseStatus.Open;
            gameObject.SetActive(true);
            // The animation and sound only start when the parent is active; otherwise the object
            // is activated and marked Open with no animation or sound.
            if (transform.parent.gameObject.activeSelf)
            {
                if (direct)
                {
                    // Normalized time 1 jumps to the last frame of "show", so the overlay appears
                    // at once and silently.
                    animator.Play("show", -1, 1);
                }
                else
                {
                    animator.Play("show", -1, 0);
                    linkedContent.PlayOneShot(showAC);
                }
            }
        }

        /// <summary>
        /// Restores the pose when the hosting window opens: an Open overlay snaps to its shown
        /// frame, and any other state is deactivated at once.
        /// </summary>
        public void OnOpenWin()
        {
            if (ocs == OpenCloseStatus.Open)
            {
                animator.Play("show", -1, 1);
            }
            else
            {
                Hide(true);
            }
        }

        /// <summary>
        /// A direct hide only deactivates the object and leaves ocs as it was; the animated hide
        /// marks it Closed, so Update stops checking for confirmation.
        /// </summary>
        public void Hide(bool direct = false)
        {
            if (direct)
            {
                gameObject.SetActive(false);
            }
            else
            {
                linkedContent.PlayOneShot(hideAC);
                animator.Play("hide");
                ocs = OpenCloseStatus.Closed;
            }
        }

        /// <summary>
        /// Nothing in this code calls this; the attribute tells the JetBrains analyzers that it is
        /// reached by name.
        /// </summary>
        [UsedImplicitly]
        public void AnmOnHideComplete()
        {
            gameObject.SetActive(false);
        }

        public void Update()
        {
            // This reads the fill from the previous frame, because the new value is copied in just
            // below; a fill of exactly 0 or exactly 1 stops the loop.
            if (baseGauge.fillAmount > 0f && baseGauge.fillAmount < 1f)
            {
                if (!chipReco.isPlaying)
                    chipReco.Play();
            }
            else
                chipReco.Stop();

            baseGauge.fillAmount = ChipCode.newChipLoadFill;

            switch (ocs)
            {
                case OpenCloseStatus.Open:
                case OpenCloseStatus.Closed:
                    // This needs an exact 1f. A fill that ends just below 1 never confirms. While
                    // "hide" plays, the overlay is Closed, so a fill still at 1 does not call Hide again.
                    if (ocs == OpenCloseStatus.Open && baseGauge.fillAmount == 1f)
                    {
                        linkedContent.PlayOneShot(confirmAC);
                        Hide();
                    }
                    break;
            }
        }
    }
}
