using UnityEngine;
#if UNITY_5_3_OR_NEWER
using UnityEngine.UI;
#endif


public partial class _2dxFX_AL_SandFX : MonoBehaviour
{

	void SetupMaterial(){
	
		#if UNITY_EDITOR

	
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}

		if (ForceMaterial == null) {

			ActiveChange = false;
		
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags  = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				return;
			}


			if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}



		} else {
			ForceMaterial.shader = Shader.Find (shader); 
			ForceMaterial.hideFlags  = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}

			if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}


		#endif

	}

	void SetupActiveMaterial(){
	
		#if UNITY_EDITOR

		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}

		if (ForceMaterial == null) {

			ActiveChange = true;
		
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags  = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				return;
			}

			if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

		} else {
			ForceMaterial.shader = Shader.Find (shader); 
			ForceMaterial.hideFlags  = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}

			if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}

		#endif

	}

	public void RefreshBurningSettings () {
		#if UNITY_EDITOR
		ApplyBurningSettings ();
		#endif
	}

	void UpdateIfActive () {
		#if UNITY_EDITOR
		if (ActiveUpdate) {
			OnValidate ();
		}
		#endif
	}

}
