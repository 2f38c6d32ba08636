/*
 * Swaps a shader-driven material onto the object's SpriteRenderer or UI Image, pushes effect
 * values into it, and can put the default material back. ApplySettings and XUpdate run the same
 * steps: look up any missing renderer, switch between a caller-supplied ForceMaterial and a
 * privately built tempMaterial with ShaderChange as a two-state flag, and, when ActiveChange is
 * set, write alpha, shadow, blend and strength values. A SpriteRenderer takes precedence over an
 * Image whenever both are present. The restore and reset methods reassign defaultMaterial only
 * while the GameObject itself is active, and differ in the hide flags they leave; the editor
 * variants also destroy tempMaterial and do nothing in play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GoldenFX : MonoBehaviour
{
	/// <summary>
	/// Components are looked up only while the cached field is still null, so a renderer that was
	/// cached earlier keeps being used.
	/// </summary>
	void ApplySettings()
	{
		if (CanvasImage == null) {
			if (gameObject.GetComponent<Image>()!=null) {
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}

		if (CanvasSpriteRenderer == null) {
			if (gameObject.GetComponent<SpriteRenderer>()!=null) {
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}

		// ShaderChange records which branch last ran: 1 after ForceMaterial was assigned, 0 after
		// a private material was built. The switch to the forced material happens once, on the
		// first call after ForceMaterial is set; while ShaderChange is 1 and ForceMaterial is
		// still set, this whole block is skipped.
		if (ShaderChange==0 && ForceMaterial!= null) {
			ShaderChange = 1;
			// The private material is destroyed so it is not left behind once the forced material
			// replaces it on the renderer.
			if (tempMaterial) {
				DestroyImmediate(tempMaterial);
			}
			if (CanvasSpriteRenderer) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			// Whatever shader the forced material asset had is overwritten with the one named in
			// shader.
			ForceMaterial.shader = Shader.Find(shader);
		} else if (ForceMaterial == null) {
			// Only a 1 here rebuilds the private material; with ShaderChange at 0 and no
			// ForceMaterial, nothing is created in this method.
			if (ShaderChange==1)	{
				if (tempMaterial) {
					DestroyImmediate(tempMaterial);
				}
				// Any previous private material was destroyed just above, so repeated switches
				// back and forth do not pile up material instances.
				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.None;
				if (CanvasSpriteRenderer) {
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} else if (CanvasImage) {
					CanvasImage.material = tempMaterial;
				}

				ShaderChange = 0;
			}
		}

		// Values go through sharedMaterial, so while ForceMaterial is in use the writes land on
		// that asset and reach every renderer that shares it.
		if (ActiveChange) {
			if (CanvasSpriteRenderer) {

				// With _Alpha at 0 this writes 1; with _Alpha at 1 it writes 0.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", (1.0f - _Alpha));

				// Shadow casting needs both the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow; if either is false, shadows are off and the queue and _Z
				// take the same values as the non-receiving case.
				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						// Receiving shadows moves the material to queue 2450, which draws before
						// queue 3000, and sets _Z to 1; every other path puts both back to 3000
						// and 0.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2450;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}


				// Each mode writes all three of _BlendOp, _SrcBlend and _DstBlend, so switching
				// modes fully replaces the previous blend state.
				if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				// These are separate if statements, not an else-if chain; a BlendMode outside 0 to
				// 8 matches none of them and leaves the blend values the material already had.
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
				}
				if (BlendMode==3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 10);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				if (BlendMode==6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				if (BlendMode==7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
				}


				// This runs after the blend block for every mode and sets the effect strength.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", Golden);
			} else if (CanvasImage) {
				// With _Alpha at 0 this writes 1.
				CanvasImage.material.SetFloat ("_Alpha", (1.0f - _Alpha));
				// The Image path writes only alpha and strength; shadow, render queue and blend
				// settings are applied to a SpriteRenderer only.
				CanvasImage.material.SetFloat ("_Distortion", Golden);
			}
		}
	}

	void RestoreMaterialInEditor()
	{
		// Runs only in edit mode; during play or in a built player nothing is destroyed or
		// reassigned.
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial) {
				DestroyImmediate(tempMaterial);
			}

			// activeSelf reads only this GameObject's own flag, so an active object under an
			// inactive parent still gets its material restored.
			if (gameObject.activeSelf) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						// The SpriteRenderer's default material is hidden in the hierarchy here,
						// while the Image's is left with None; the reset methods below use None
						// for both.
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					} else if (CanvasImage) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	/// <summary>
	/// Public entry point for other scripts to reapply settings on demand, regardless of
	/// ActiveUpdate.
	/// </summary>
	public void Refresh()
	{
		ApplyMaterialSettings();
	}

	/// <summary>
	/// Same reassignment as RestoreMaterialInEditor but without the edit-mode check, and
	/// tempMaterial is left alive.
	/// </summary>
	void RestoreMaterial()
	{
		if (gameObject.activeSelf) {
			if (defaultMaterial != null) {
				if (CanvasSpriteRenderer) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				} else if (CanvasImage) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Differs from RestoreMaterialInEditor only in leaving the SpriteRenderer's default material
	/// visible with HideFlags.None.
	/// </summary>
	void ResetMaterialInEditor()
	{
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial) {
				DestroyImmediate(tempMaterial);
			}

			if (gameObject.activeSelf) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					} else if (CanvasImage) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	/// <summary>
	/// As in ApplySettings, the forced branch here sets ShaderChange to 1. If ForceMaterial is
	/// later cleared, the next call builds a fresh private material from the shader name.
	/// </summary>
	void XUpdate()
	{
		// Runs the same sequence as ApplySettings, so a change to one needs the same change in the
		// other for both paths to leave identical material state.
		if (CanvasImage == null) {
			if (gameObject.GetComponent<Image>()!=null) {
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}

		if (CanvasSpriteRenderer == null) {
			if (gameObject.GetComponent<SpriteRenderer>()!=null) {
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}

		if (ShaderChange==0 && ForceMaterial!= null) {
			ShaderChange = 1;
			if (tempMaterial) {
				DestroyImmediate(tempMaterial);
			}
			if (CanvasSpriteRenderer) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		} else if (ForceMaterial == null) {
			if (ShaderChange==1)	{
				if (tempMaterial) {
					DestroyImmediate(tempMaterial);
				}				
				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.None;
				if (CanvasSpriteRenderer) {
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} else if (CanvasImage) {
					CanvasImage.material = tempMaterial;
				}

				ShaderChange = 0;
			}
		}

		if (ActiveChange) {
			if (CanvasSpriteRenderer) {

				// Example: with _Alpha at 0.25 the shader receives 0.75.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", (1.0f - _Alpha));

				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2450;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}


				if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
				}
				if (BlendMode==3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 10);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				if (BlendMode==6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 10);
				}
				if (BlendMode==7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode==8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
				}
		

				// Strength is written after the blend block, so it is set for every BlendMode,
				// including values that matched no case.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", Golden);
			} else if (CanvasImage) {
				CanvasImage.material.SetFloat ("_Alpha", (1.0f - _Alpha));
				CanvasImage.material.SetFloat ("_Distortion", Golden);
			}
		}
	}

	void CacheComponents()
	{
		// Unlike the null-guarded lookups in ApplySettings, this overwrites the cached reference
		// whenever the component exists, but keeps the old reference when it does not.
		if (gameObject.GetComponent<Image>()!=null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>()!=null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void RefreshComponents()
	{
		// Same lookup as CacheComponents; calling either one, in any order, leaves the same
		// references.
		if (gameObject.GetComponent<Image>()!=null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>()!=null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void ReloadComponents()
	{
		// Identical to CacheComponents and RefreshComponents.
		if (gameObject.GetComponent<Image>()!=null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>()!=null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void UpdateIfActive()
	{
		// Gated by ActiveUpdate, so clearing that flag stops this reapplication while Refresh
		// still works.
		if (ActiveUpdate) {
			ApplyMaterialSettings();
		}
	}

	void LateUpdateIfActive()
	{
		// Same gate and call as UpdateIfActive, so invoking both applies the settings twice.
		if (ActiveUpdate) {
			ApplyMaterialSettings();
		}
	}

	void ResetDefaultMaterial()
	{
		// Puts defaultMaterial back with HideFlags.None for either renderer, in play mode as well,
		// and leaves tempMaterial alive.
		if (gameObject.activeSelf) {
			if (defaultMaterial != null) {
				if (CanvasSpriteRenderer) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else if (CanvasImage) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	void RevertDefaultMaterial()
	{
		// Same effect as ResetDefaultMaterial.
		if (gameObject.activeSelf) {
			if (defaultMaterial != null) {
				if (CanvasSpriteRenderer) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else if (CanvasImage) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}
}
