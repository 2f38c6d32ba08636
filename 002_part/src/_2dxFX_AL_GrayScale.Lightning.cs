/*
 * Swaps the material on this object's SpriteRenderer or UI Image between a default sprite
 * material, a generated temporary material and an assigned ForceMaterial, and pushes effect values
 * into whichever one is active. ApplyLightning finds the components, installs or rebuilds the
 * material according to the ShaderChange latch, then writes properties when ActiveChange is true.
 * defaultChange and deactiveChange create the default material if absent and install the temporary
 * or forced material. The EditorRestoreDefault variants undo this in edit mode and differ only in
 * hideFlags. Where both components exist, every method uses the SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GrayScale : MonoBehaviour {
	/// <summary>
	/// Acts only in edit mode inside the editor and only while the GameObject itself is active; it
	/// leaves the sprite material visible but hides the image material in the hierarchy.
	/// </summary>
	void EditorRestoreDefault() {
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				// Unity does not allow Destroy in edit mode, so DestroyImmediate removes the
				// generated material before the default is put back.
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					} else if (CanvasImage != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}
		}
	}

	/// <summary>
	/// With ActiveUpdate false nothing is reapplied per frame, and RefreshEffect is the way to push
	/// changes.
	/// </summary>
	void Update() {
		if (ActiveUpdate == true) {
			UpdateMAT();
		}
	}

	/// <summary>
	/// Same steps as EditorRestoreDefault with the hideFlags swapped: the sprite material is hidden
	/// and the image material is visible.
	/// </summary>
	void EditorRestoreDefaultHidden() {
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					} else if (CanvasImage != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	/// <summary>
	/// Calls UpdateMAT once, whatever the value of ActiveUpdate.
	/// </summary>
	public void RefreshEffect() {
		UpdateMAT();
	}

	/// <summary>
	/// Creates defaultMaterial lazily so the restore methods have something to assign, then
	/// installs either a fresh material or the forced one.
	/// </summary>
	private void defaultChange() {
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			// Setting ActiveChange lets ApplyLightning write effect properties into the new
			// material.
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		}
		else {
			// Assigning the shader changes the ForceMaterial object itself, so every renderer
			// sharing it sees the new shader; ActiveChange keeps whatever value it had.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Same flow as defaultChange.
	/// </summary>
	private void deactiveChange() {
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		}
		else {
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Sets the latch before UpdateMAT, so the next ApplyLightning pass without a ForceMaterial
	/// builds a fresh temporary material from the current shader name.
	/// </summary>
	void MarkShaderChanged() {
		ShaderChange = 1;
		UpdateMAT();
	}

	/// <summary>
	/// Both renderer kinds get the default material with no hideFlags.
	/// </summary>
	void EditorRestoreDefaultVisible() {
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					} else if (CanvasImage != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	void ApplyLightning() {
		// A component is looked up only while its cached field is null, so a reference that is
		// already assigned is kept.
		if (CanvasImage == null && this.gameObject.GetComponent<UnityEngine.UI.Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		// This block runs only while the latch is 0 and sets it to 1 straight away. The next block
		// needs ForceMaterial to be null, so the latch stays at 1 and the forced material is
		// installed once.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// Here the rebuild runs only once the latch is 1 and sets it back to 0, so it runs once
		// per shader change.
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
			ShaderChange = 0;
		}

		// ActiveChange is set by defaultChange and deactiveChange; until then, only the material
		// swap above happens.
		if (ActiveChange == true) {
			////////////////////////////////////////////////////Sprite Renderer
			if (CanvasSpriteRenderer != null) {
				// Worked value: with _Alpha at 38, 238 - 38 = 200 is written.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Lightning", (238f) - _Alpha);
				////////////////////////////////////////////////Shadow
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = (-82);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom", (1));
					}
					else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = (140);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (1));
					}
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = (-138);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", (0));
				}
				// The BlendMode blocks run in order, and a later write to the same property wins.
				// For mode 0, _BlendOp ends at 3 and _Distortion at -68. For mode 5, _DstBlend
				// ends at 5. For mode 3, _BlendOp ends at 3. Any mode other than 0, 3, 4, 5 or 8
				// leaves these properties unchanged.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (54));
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Hologram", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (0));
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (3));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (5));
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (5));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", (1));
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (3));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", (0));
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (8));
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light", (-96));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", (75));
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (3));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (-68));
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", (7));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (1));
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (4));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (2));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (8));
				}
				// Written after all the blend-mode writes, so _EffectAmount is applied whatever
				// the mode.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color1", _EffectAmount);
			} else if (CanvasImage != null) {
				// The Image path skips shadows and BlendMode and writes only two floats; for
				// example, _Alpha 89 gives 489 - 89 = 400.
				CanvasImage.material.SetFloat("_Value2", (489f) - _Alpha);
				CanvasImage.material.SetFloat("_DstBlend", _EffectAmount);
			}
		}
	}

	/// <summary>
	/// Uses the same hideFlags as EditorRestoreDefault: the sprite material is visible and the
	/// image material is hidden.
	/// </summary>
	void EditorRestoreDefaultSecondary() {
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					} else if (CanvasImage != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same gate as Update but calls ApplyLightning directly instead of UpdateMAT.
	/// </summary>
	void UpdateLightning() {
		if (ActiveUpdate == true) {
			ApplyLightning();
		}
	}

	/// <summary>
	/// Unlike the editor variants, this has no play-mode check and leaves tempMaterial as it is; it
	/// only reassigns the default with no hideFlags.
	/// </summary>
	void RestoreDefaultMaterial() {
		if (this.gameObject.activeSelf == true) {
			if (defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}
}
