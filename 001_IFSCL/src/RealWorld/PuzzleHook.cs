/*
 * Marks a typed attach point for puzzle pieces, with a hover highlight that starts hidden.
 */
using UnityEngine;

namespace IFSCL.RealWorld {
	public class PuzzleHook : MonoBehaviour {
		public PuzzleHookType hookType;
		public GameObject hoverFeedback;
		public PuzzlePiece hookedWith;

		/// <summary>
		/// Renames the object after its hook type whenever it is edited in the inspector.
		/// </summary>
		public void OnValidate() {
			name = "puzzleHook_" + hookType.ToString();
		}
		public void DisplayHoverFeedback(bool onOff) {
			hoverFeedback.SetActive(onOff);
		}
        private void Start() {
			hoverFeedback.SetActive(false);
		}
	}
}
