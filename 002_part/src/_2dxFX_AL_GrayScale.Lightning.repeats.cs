public partial class _2dxFX_AL_GrayScale : MonoBehaviour {
	/// <summary>
	/// Caches the object's Image and SpriteRenderer when present, replacing any earlier references
	/// on each call. When both exist, both fields are set and the sprite path in ApplyGrayScale
	/// takes precedence.
	/// </summary>
	void FindRenderers() {
		if (this.gameObject.GetComponent<UnityEngine.UI.Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Binds the material the effect draws with, then writes its parameters when ActiveChange is
	/// set. Renderers are only looked up here while their field is still null, so a reference set
	/// by FindRenderers is kept.
	/// </summary>
	void ApplyGrayScale() {
		if (CanvasImage == null && this.gameObject.GetComponent<UnityEngine.UI.Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		// ShaderChange acts as a state flag: a value of 0 with a ForceMaterial present binds that
		// material and moves the flag to 1. Once the flag is 1, a different ForceMaterial assigned
		// later is not bound until ShaderChange is set back to 0.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			// A SpriteRenderer takes precedence, and the Image only gets the material when there
			// is no SpriteRenderer.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			// The forced material's shader is replaced by the one named in shader, whatever it
			// carried before.
			ForceMaterial.shader = Shader.Find(shader);
		}

		// The flag stays at 1 here, so every call with a null ForceMaterial and ShaderChange at 1
		// destroys the previous tempMaterial and builds a new one. If ShaderChange starts at 0
		// with no ForceMaterial, neither block runs and the renderer keeps its current material.
		if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}

		if (ActiveChange == true) {
			////////////////////////////////////////////////////Sprite Renderer
			if (CanvasSpriteRenderer != null) {
				// With _Alpha at 1 this writes 925, and with _Alpha at 0 it writes 926.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", (926f) - _Alpha);
				////////////////////////////////////////////////Shadow
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					// ReceivedShadow only matters when shadows are enabled, and it chooses
					// receiveShadows and the render queue of the shared material.
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 116;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", (1));
					}
					else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = (-133);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (1));
					}
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = (188);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", (1));
				}
				// The BlendMode blocks run in order and several test the same value, so a name
				// written twice keeps its last value. With BlendMode 0, _SrcBlend ends at 13,
				// _DstBlend at 2 and _BlendOp at 5. Values other than 0, 4, 5 and 6 write no blend
				// settings.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (13));
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", (1));
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (6));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", (6));
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (7));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (1));
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (5));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (1));
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (5));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (111));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (-80));
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Deep", (8));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (-15));
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (2));
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/CircleFade", (0));
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (7));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (5));
				}
				// TurnToLiquid is written on every ActiveChange pass, whatever the BlendMode.
				// Because sharedMaterial is changed in place, every renderer sharing that material
				// sees these values.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("TurnToLiquid", _EffectAmount);
			} else if (CanvasImage != null) {
				CanvasImage.material.SetFloat("_BlendOp", (609f) - _Alpha);
				CanvasImage.material.SetFloat("_SrcBlend", _EffectAmount);
			}
		}
	}
}
