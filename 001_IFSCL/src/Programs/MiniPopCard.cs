using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
namespace IFSCL.Programs{
    public class MiniPopCard : MonoBehaviour {
        public OpenCloseStatus openCloseStatus = OpenCloseStatus.Closed;

        public Animator animator;

        public Image logo;

        /// <summary>
        /// The card starts hidden and Closed, so the first Show always finds it inactive and plays
        /// the appear animation.
        /// </summary>
        public void Awake() {
            gameObject.SetActive(false);
            openCloseStatus = OpenCloseStatus.Closed;
        }

        /// <summary>
        /// Completes a non-direct Hide by returning to Closed and deactivating, which lets Show run
        /// again.
        /// </summary>
        public void OnAnmHideComplete() {
            openCloseStatus = OpenCloseStatus.Closed;
            Debug.Log("OnAnmHideComplete");
            gameObject.SetActive(false);
        }
        public void OnAnmAppearComplete() {
            openCloseStatus = OpenCloseStatus.Open;
        }

        public void Show()
        {
            Debug.Log("Try Show MiniPopCard");
            // Show only acts on an inactive card, so a call during opening or while open does
            // nothing.
            if (!this.gameObject.activeSelf)
            {
                if (openCloseStatus == OpenCloseStatus.Closed || openCloseStatus == OpenCloseStatus.Closing || openCloseStatus == 0)
                {
                    Debug.Log("Confirm Show MiniPopCard");
                    this.gameObject.SetActive(true);
                    openCloseStatus = OpenCloseStatus.Opening;
                    // Layer -1 and normalized time 0 restart the named state from its first frame
                    // even if it is already playing.
                    animator.Play("miniPopCard_Show", -1, 0f);
                }
            }
        }

        public void Hide(bool direct) {
            if (this.gameObject.activeSelf) {
                // && binds tighter than ||, so Closing qualifies only when direct is true; a
                // non-direct Hide during Closing leaves the running hide animation alone.
                if (openCloseStatus == OpenCloseStatus.Open || openCloseStatus == 0 || openCloseStatus == OpenCloseStatus.Closing && direct) {
                    Debug.Log("Hide MiniPopCard");
                    openCloseStatus = OpenCloseStatus.Closing;
                    // A direct hide skips the animation and deactivates at once.
                    if (direct) {
                        openCloseStatus = OpenCloseStatus.Closed;
                        gameObject.SetActive(false);
                    } else {
                        animator.Play("miniPopCard_Hide", -1, 0f);
                    }
                }
            }
        }

        public void CallItemIn(bool locked) {
            if (locked) {
                animator.Play("miniPopCard_ScrollItemInLocked", -1, 0f);

            } else {
                animator.Play("miniPopCard_ScrollItemIn", -1, 0f);
            }
        }
        public void CallItemOut() {
            animator.Play("miniPopCard_ScrollItemOut", -1, 0f);
        }
    }
}
