/*
 * Switches the player into a first-person view of a puzzle panel and later back to third-person.
 * Start registers the scene's instance and hides the panel, so CallInstance works only after Start
 * has run. Call opens the sequence, and EndSequence returns the camera and hides the panel again.
 */
using UnityEngine;
using IFSCL.Cutscenes;
using UnityEngine.Timeline;
using IFSCL.UI;

namespace IFSCL.RealWorld {
    public class NeuralPuzzleSequence : SequenceTemplate {
        /// <summary>
        /// Set only by Start, so it stays null until this object has started.
        /// </summary>
        public static NeuralPuzzleSequence instance;
        public GameObject content;
        public GameObject selectFeedback;

        public override void EndSequence() {
            base.EndSequence();
            CutsceneManager.GetPlayerC().SetDirector(null);
            CameraBrain.instance.SetCameraType(RealCameraType.tps,PupitreType.NONE);
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealPlayerParametersV2.instance.OnWakeUpOutClick();
            content.gameObject.SetActive(false);
        }
        public void Start() {
            instance = this;
            content.gameObject.SetActive(false);
        }
        public static void CallInstance() {
            // With no started sequence in the scene, this only logs a warning and returns.
            if(instance==null) {
                Debug.LogWarning("couldn't find puzzleSequence in the scene");
                return;
            }
            instance.Call();
        }
        public void Call() {
            CameraBrain.instance.SetCameraType(RealCameraType.fps, PupitreType.NONE);
            content.gameObject.SetActive(true);
            RealPlayerParametersV2.instance.HideModel();
            // Enables the inherited input flag before the dark fade begins.
            inputAvailable = true;
            FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
        }
        public override void Update() {
            if ((bool)FadeManager.instance && FadeManager.instance.fadeStep == 0 && inputAvailable && Input.anyKeyDown) {
            }
        }
    }
}
