/*
 * Toggles its own GameObject's visibility and starts hidden on Awake; IsDisplayed reads only its
 * own active flag.
 */
using UnityEngine;

namespace IFSCL.UI {
    public class RelationNotifier : MonoBehaviour {
        public void Display() => this.gameObject.SetActive(true);
        public void Hide() => this.gameObject.SetActive(false);

        public bool IsDisplayed() => this.gameObject.activeSelf;

        void Awake() => this.gameObject.SetActive(false);        
    }
}
