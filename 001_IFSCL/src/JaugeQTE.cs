/*
 * Plays the "gaugeQTE" animation when the component starts, and keeps a flag that callers set with
 * an integer and read back as a boolean.
 */
using UnityEngine;

namespace IFSCL {
    public class JaugeQTE : MonoBehaviour {
        private Animator animator;
        private bool good;

        public void Start() {
            this.animator = base.GetComponent<Animator>();
            this.animator.Play("gaugeQTE");
        }
        
        public void setIsGood(int a) {
            // Only exactly 1 sets the flag; any other value, such as 0 or 2, clears it.
            if ((a == 1)) {
                this.good = true;
                return;
            }
            this.good = false;
            return;
        }
        
        public bool isGood() {
            return this.good;
        }
        
        public JaugeQTE() {
        }
    }
}
