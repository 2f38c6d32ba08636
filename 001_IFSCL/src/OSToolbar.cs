/*
 * Collapses or expands a desktop toolbar with animator clips while fading its buttons, shows a
 * hover label for icons and toggles a diary hint. Start finds the parent RealWorld.Pupitre and
 * turns the animator off. Resizing runs only while that Pupitre reports booted and the animator is
 * off, so Anm_DisableAnimator must run before another resize can start. Setup and
 * UpdateInteractables pass each call on to every ToolbarBtn in btnArray.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


namespace IFSCL {
    public class OSToolbar : MonoBehaviour {

        public RealWorld.Pupitre pt;
        
        /// <summary>
        /// True when the bar is collapsed; it is flipped before the matching clip starts, so during
        /// a transition it already holds the target state.
        /// </summary>
        public bool squeezed;

        public Animator animator;

        public GameObject diaryHint;

        public ToolbarBtn[] btnArray;

        public GameObject hoverTXTcontainer;
        public TextMeshProUGUI hoverTXT;


        public void Start() {
            hoverTXTcontainer.SetActive(false);
            this.pt = this.GetComponentInParent<RealWorld.Pupitre>();

            // Starting disabled lets the first OnScaleBtnClick pass its animator.enabled check.
            this.animator.enabled = false;
        }
        public void OnSqueezeBtnClick() { 
            if (pt.GetStatus() != RealWorld.BootStatus.booted) return;
            this.OnScaleBtnClick();
        }
        public void OnScaleBtnClick() { //we process transition between squeezed and scaled states

            if (pt.GetStatus() != RealWorld.BootStatus.booted) return;

            // A click while a clip is still playing is dropped, not queued.
            if (!animator.enabled) {
                if (squeezed) {//scale up
                    squeezed = false;

                    animator.enabled = true;

                    // Layer -1 with normalized time 0 restarts the clip from its first frame.
                    animator.Play("osToolbarScaleUp", -1, 0f);

                    foreach (ToolbarBtn _tbb in btnArray) {
                        _tbb.FadeIn();
                    }
                }
                else {//scale down
                    squeezed = true;

                    animator.enabled = true;

                    animator.Play("osToolbarScaleDown", -1, 0f);

                    foreach (ToolbarBtn _tbb in btnArray) {
                        _tbb.FadeOut();
                    }
                }

            }
        }

        /// <summary>
        /// Disabling the animator here is the only shown way to allow the next resize.
        /// </summary>
        public void Anm_DisableAnimator() {
            animator.enabled = false;
        }

        public void Setup() {
            Debug.Log("SETUP TOOLBAR");

            foreach (ToolbarBtn _tbb in btnArray) {
                _tbb.Setup();
            }
        }

        public void UpdateInteractables() {
            foreach (ToolbarBtn _tbb in btnArray) {
                if (_tbb.ShouldBeInteractable()) {
                    _tbb.GetComponent<Button>().interactable = true;
                }
                else {
                    _tbb.GetComponent<Button>().interactable = false;
                }
            }
        }

        public void OnCloseBtnClick() {
            pt.Shutdown(false, true);
        }

        public void OnEnterIcon(string _txt) {
            hoverTXTcontainer.SetActive(true);
            hoverTXT.text = _txt;
        }
        public void OnExitIcon() {
            hoverTXTcontainer.SetActive(false);
        }

        public void SetupHintToUseDiary(bool _onOff) {
            diaryHint.SetActive(_onOff);
        }
    }
}
