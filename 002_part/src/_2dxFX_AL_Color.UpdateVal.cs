/*
 * Lets callers rerun Start on demand, and fills the image or sprite-renderer fields from this
 * GameObject's components.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Color : MonoBehaviour {

	public void UpdateVal() {
		Start ();
	}

	/// <summary>
	/// A missing component leaves its field unchanged; if both components exist, both fields get
	/// set.
	/// </summary>
	void AutoObtainComponent() {
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
	}


}
