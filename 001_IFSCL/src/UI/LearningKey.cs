/*
 * Labels a key with its name and shows a highlight object on every frame that key is held down.
 */
using TMPro;
using UnityEngine;

namespace IFSCL.UI {
    public class LearningKey : MonoBehaviour {
        public GameObject hl;
        public TextMeshProUGUI txt;
        private KeyCode key;
        
        public void Update() {
            if (Input.GetKey(key)) {
                hl.SetActive(true);
                return;
            }
            hl.SetActive(false);
        }

        private void Start() {
            hl.SetActive(false);
        }

        /// <summary>
        /// Sets the polled key and its label; until this is called, Update polls the default
        /// KeyCode value.
        /// </summary>
        public void SetupKey(KeyCode _key) {
            key = _key;
            txt.text = key.ToString();
        }
    }
}
