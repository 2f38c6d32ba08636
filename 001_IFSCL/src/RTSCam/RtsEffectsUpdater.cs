/*
 * Looks up the RtsCamera on its own GameObject at start and disables itself if there is none;
 * Update does nothing.
 */
using UnityEngine;

namespace RTSCam {
    [AddComponentMenu("Camera-Control/RtsCamera-RtsEffectsUpdater")]
    public class RtsEffectsUpdater : MonoBehaviour {
        private RtsCamera _ohCam;

        void Start() {
            if ((_ohCam = GetComponent<RtsCamera>()) == null) {
                // A disabled component no longer gets Update calls from Unity.
                enabled = false;
            }
        }

        // Update is called once per frame
        void Update() {
        }
    }
}
