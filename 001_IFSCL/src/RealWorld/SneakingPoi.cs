/*
 * Sneaking points of interest whose eye sprite and pulse material colour show state: yellow when
 * idle or after exit, red on enter, and a white eye with a red pulse on failure. Each instance
 * registers in a static list in Awake and stays active only while sneaking. UpdateALL and
 * ResetAllContent walk that list to re-sync visibility or turn every point back to yellow.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.RealWorld {
    public class SneakingPoi : MonoBehaviour {
        public Color cYellow;
        public Color cRed;
        public Color cPulseRed;
        public Color cPulseYellow;
        public Color cWhite;

        public SpriteRenderer eye, pulse;

        static List<SneakingPoi> liste = new List<SneakingPoi>();

        /// <summary>
        ///     Sneakings are not done when we start a new game
        /// </summary>
        public static void RAZ_FromRestart() {
            liste.Clear();
        }

        private void Awake() {
            if (!liste.Contains(this)) {
                liste.Add(this);
            }

            // Nothing in this class unregisters destroyed instances, so dead entries are pruned
            // whenever a new one wakes.
            liste.RemoveAll(item => item == null);

            // otherData is checked first because IsSneaking reads the flag from it.
            if (VarG.otherData != null && SneakingManager.IsSneaking()) {
                gameObject.SetActive(true);
            } else {
                gameObject.SetActive(false);
            }
        }

        public void OnFailure() {
            eye.color = cWhite;
            // Setting colour through Renderer.material gives this renderer its own material copy,
            // so other points keep their colours.
            pulse.material.color = cPulseRed;
        }

        public void OnEnter() {
            eye.color = cRed;
            pulse.material.color = cPulseRed;
        }

        public void OnExit() {
            eye.color = cYellow;
            pulse.material.color = cPulseYellow;
        }

        public static void UpdateALL() {
            foreach (var elem in liste) {
                // Skips instances destroyed since the last prune in Awake.
                if (elem != null) {
                    elem.gameObject.SetActive(SneakingManager.IsSneaking());
                }
            }
        }

        public static void ResetAllContent() {
            foreach (var elem in liste) {
                if (elem != null) {
                    elem.eye.color = elem.cYellow;
                    elem.pulse.material.color = elem.cPulseYellow;
                }
            }
        }
    }
}
