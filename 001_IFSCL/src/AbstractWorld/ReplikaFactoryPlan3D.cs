/*
 * Drives the camera for a multi-floor factory plan view. Awake registers the single instance and
 * hides the snapshot camera and the dark overlay. Show renders one still image per floor and
 * recentres the view. OnLevelChanged then slides the view sideways by 260 units per floor while
 * keeping any sideways offset. The floor cameras and the snapshot camera are switched on only
 * around explicit Render calls.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using Beebyte.Obfuscator;
using UnityEngine.EventSystems;
using TMPro;
using IFSCL.Programs;

namespace IFSCL.AbstractWorld {

    [Skip]
    public class ReplikaFactoryPlan3D : Camera3D_Manager {
        public static ReplikaFactoryPlan3D instance;
        public Camera upCam_level_down2;  /// assigned in editor. Your referring to an external gameObject.
        public Camera upCam_level_down1;  /// assigned in editor. Your referring to an external gameObject.
        public Camera upCam_level0;
        public Camera upCam_level1;
        public Camera upCam_level2;

        public Camera prevSnapshotCam;
        public ReplikaPathDrawer pathDrawer;
        public RkHoverFeedback rkFeedback;
        public SetCamBounds camBoundsSetter;
        public GameObject darkLayer;
        public ReplikaFactoryElement lastSelectedElement;
        /// <summary>
        /// Floor that the current LookAt x is based on; -1 stands for the origin column set in
        /// Show.
        /// </summary>
        private int previousLevel;

        public void Start () { 
            rkFeedback.Init(rtCam);
        }

        public void DisplayDarkLayer(bool onOff) {
            darkLayer.SetActive(onOff);
        }

        public override void Awake() {
            instance = this;
            rtsCamMouse.enabled = false;
            prevSnapshotCam.gameObject.SetActive(false);
            base.Awake();
            pathDrawer.SetupSorting(20);
            darkLayer.SetActive(false);
        }

        public override void Show(bool direct) {
            base.Show(direct);
            CaptureAll();
            rtsCam.LookAt = new Vector3(4173f, 20f, -20313f);
            rtsCam.Distance = 178f;
            // Show always forces LookAt to the origin column first, so previousLevel is reset
            // to match it and the recovered origin does not depend on the last floor shown.
            previousLevel = -1;
            OnLevelChanged(direct);
        }

        /// <summary>
        /// Finds the origin by removing the old floor's shift, then adds the new floor's shift.
        /// Example after Show: x 4173 with previousLevel -1 gives origin 4173, and floor 2 gives
        /// 4173 + 3 * 260 = 4953. A later switch to floor 0 recovers 4953 - 780 = 4173 and lands on
        /// 4433.
        /// </summary>
        public void OnLevelChanged(bool directCamMovef = false) {
            // Disable smoothing temporarily
            rtsCam.Smoothing = false;

            int factoryLevel = ProgramsF.GetA_SC<PrgReplikaFactoryPlan>().graph.currentFactoryLevel;

            float xOrigin = rtsCam.LookAt.x - (previousLevel + 1) * 260;
            Debug.Log("xOrigin = " + xOrigin);

            Vector3 originZero = new Vector3(
                (factoryLevel + 1) * 260 + xOrigin,
                rtsCam.LookAt.y,
                rtsCam.LookAt.z);

            camBoundsSetter.Set(factoryLevel);

            previousLevel = factoryLevel;

            rtsCam.LookAt = originZero;

            // Coroutines cannot start on an inactive GameObject, so in that case the camera's own
            // deferred re-enable is called directly.
            if (gameObject.activeSelf) {
                StartCoroutine(DeferredSmoothingReenable());
            } else {
                rtsCam.DeferredSmoothingReenable();
            }
        }

        IEnumerator DeferredSmoothingReenable () {
            // Waits until the end of the frame so the instant move is applied before smoothing
            // returns.
            yield return new WaitForEndOfFrame();
            rtsCam.DeferredSmoothingReenable();
        }

        public void CapturePrevFloorSnapshot() {
            // Copies the live zoom so the snapshot has the same scale as the current view.
            prevSnapshotCam.orthographicSize = rtCam.orthographicSize;
            prevSnapshotCam.gameObject.SetActive(true);
            prevSnapshotCam.Render();
            prevSnapshotCam.gameObject.SetActive(false);
        }

        public void CaptureAll() {
            // In play mode the cameras are switched on only for the Render calls and off again
            // afterward, so they draw once rather than every frame. Outside play mode their active
            // state is left unchanged.
            if (Application.isPlaying) {
                upCam_level_down2.gameObject.SetActive(true);
                upCam_level_down1.gameObject.SetActive(true);
                upCam_level0.gameObject.SetActive(true);
                upCam_level1.gameObject.SetActive(true);
                upCam_level2.gameObject.SetActive(true);
            }
            
            upCam_level_down2.Render();
            upCam_level_down1.Render();
            upCam_level0.Render();
            upCam_level1.Render();
            upCam_level2.Render();
            
            if (Application.isPlaying) {
                upCam_level_down2.gameObject.SetActive(false);
                upCam_level_down1.gameObject.SetActive(false);
                upCam_level0.gameObject.SetActive(false);
                upCam_level1.gameObject.SetActive(false);
                upCam_level2.gameObject.SetActive(false);
            }
        }
    }
}
