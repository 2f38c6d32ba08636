/*
 * On start, caches this object's Image and SpriteRenderer when present; each field is left
 * unchanged if its component is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour
{

	private void Start() {
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		// Checked independently of the Image, so an object with both components fills both fields.
		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
}
