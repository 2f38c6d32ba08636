using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour
{

	private void OnEnable()
	{



		// Skipped when no material is stored. On the first enable Start has not run yet, so both
		// renderer fields may still be null and nothing is applied.
		if (gameObject.activeSelf == true && defaultMaterial != null)
		{
			// The sprite renderer takes precedence; the image is used only when no sprite renderer
			// was found.
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}else
			if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;		

			}
		}


	}

	private void Start() {
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
}
