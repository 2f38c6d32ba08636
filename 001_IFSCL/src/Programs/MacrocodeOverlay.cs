/*
 * Animates a macrocode editor overlay panel open and closed with DOTween, flashing a highlight
 * image and tinting the border, and toggles the scroll indicators. Show and Hide first complete
 * any running tweens on the rect, then return early if the panel is already in the requested
 * state, so a repeated call does nothing. Outside play mode both skip animation and set the final
 * state at once. Closing notifies the linked editor unless the object is named
 * "compilationOverlay", and opening refreshes the editor's contextual info before the optional
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;

namespace IFSCL.Programs {
	public class MacrocodeOverlay : SerializedMonoBehaviour {
		public Image HL;
		public RectTransform rect;
		public Image border;
		public FMacrocodeEditeurPrefab link;

		public RectTransform scrollable;
		public GameObject isScrollingText;
		public GameObject scrollFeedbackUp;
		public GameObject scrollFeedbackDown;

		/// <summary>
		/// Resting scale of the open panel; OnSimStart enlarges it to 1.004 and OnSimEnd returns it
		/// here.
		/// </summary>
		private static Vector3 standardScale = Vector3.one * 0.95f;

		public Dictionary<int, string> editedLines_BeforeEDIT = new Dictionary<int, string>();
		public Dictionary<int, string> copyLinesToFile = new Dictionary<int, string>(); 

		public void OnScrollStarted() {
			if(isScrollingText){
				isScrollingText.SetActive(true);
			}
		}
		public void OnScrollCompleted() {
			if(isScrollingText){
				isScrollingText.SetActive(false);
			}
		}
		public void OnExitHideScrollFeedback() {
			scrollFeedbackUp.SetActive(false);
			scrollFeedbackDown.SetActive(false);
		}
		public void OnEnterShowScrollFeedback() {
			scrollFeedbackUp.SetActive(true);
			scrollFeedbackDown.SetActive(true);
		}
		public void OnSimEnd() {
			// Completing first jumps any running scale tween to its end, so two scale tweens never
			// fight over the transform.
			rect.transform.DOComplete(true);
			rect.transform.DOScale(standardScale, 0.5f);
		}
		public void OnSimStart() {
			rect.transform.DOComplete(true);
			rect.transform.DOScale(1.004f, 0.5f);
		}
		public void OnConfigure() {
			HL.gameObject.SetActive(false);
			if(scrollFeedbackUp){
				scrollFeedbackUp.SetActive(false);
			}
			if(scrollFeedbackDown){
				scrollFeedbackDown.SetActive(false);
			}
			if(isScrollingText){
				isScrollingText.SetActive(false);
			}
		}

		bool IsCompilationOverlay() {
			return name == "compilationOverlay";
		}

		void DeactivateOverlay() {
			rect.gameObject.SetActive(false);

			if (!IsCompilationOverlay()) {
				link.OnBlockOverlayHidden();
			}
		}

		public void Hide() {
			Debug.Log("CallHide " + name);
			// Completing with callbacks lets an in-flight hide run DeactivateOverlay now, so the
			// activeSelf check below sees the settled state.
			rect.DOComplete(true);
			if (!rect.gameObject.activeSelf) {
				return;
			}
			link.backButton.SetActive(false);
			if (Application.isPlaying) {
				DOTween.Kill(HL);
				HL.color = Color.black;
				HL.gameObject.SetActive(true);
				HL.DOColor(new Color32(0, 85, 120, 255), 1f).OnComplete(() => {
					HL.gameObject.SetActive(false);
				});

				DOTween.Kill(border);
				border.color = new Color32(0, 99, 163, 255);
				border.DOColor(new Color32(85, 150, 190, 255), 0.9f);

				// Deactivation waits for the shrink to finish, so the panel stays active and
				// visible until its scale reaches zero.
				rect.transform.DOScale(Vector3.zero, 0.3f).OnComplete(() => {
					DeactivateOverlay();
				});
			}
			else {
				rect.transform.localScale = Vector3.zero;
				rect.gameObject.SetActive(false);
				HL.gameObject.SetActive(false);

				if (!IsCompilationOverlay()) {
					link.OnBlockOverlayHidden();
				}
			}
			if(isScrollingText){
				isScrollingText.SetActive(false);
			}
		}

		public delegate void OnShowComplete();
		public void Show(OnShowComplete onShowComplete = null) {
			Debug.Log("CallShow " + name);
			rect.DOComplete(true);
			if (rect.gameObject.activeSelf) {
				return;
			}
			// Pending line edits are dropped only when the overlay opens, so a call on an already
			// open overlay keeps them.
			editedLines_BeforeEDIT.Clear();
			copyLinesToFile.Clear();
			link.backButton.SetActive(false);
			rect.gameObject.SetActive(true);
			if (Application.isPlaying) {
				// The Vector2 becomes a 0.3 by 0 scale with zero depth, so the panel unfolds
				// vertically up to standardScale.
				rect.transform.localScale = new Vector2(0.3f, 0f);
				DOTween.Kill(border);
				border.color = new Color32(85, 150, 190, 255);
				border.DOColor(new Color32(0, 99, 163, 255), 0.5f);
				rect.transform.DOScale(standardScale, 0.5f);
				HL.gameObject.SetActive(true);
				HL.color = new Color32(0, 85, 120, 255);
				DOTween.Kill(HL);
				// The callback fires only after the 0.2 second delay plus the 0.8 second fade,
				// about one second after Show.
				HL.DOColor(Color.black, 0.8f).SetDelay(0.2f).OnComplete(() => {
					HL.gameObject.SetActive(false);
					border.color = new Color32(0, 99, 163, 255);
					link.UpdateContextualInfo();
					onShowComplete?.Invoke();
				});
			}
			else {
				// Matches standardScale, the size the animated path ends at.
				rect.transform.localScale = Vector3.one * 0.95f;
				HL.gameObject.SetActive(false);
				border.color = new Color32(0, 99, 163, 255);
				link.UpdateContextualInfo();
				onShowComplete?.Invoke();
			}
		}
	}
}
