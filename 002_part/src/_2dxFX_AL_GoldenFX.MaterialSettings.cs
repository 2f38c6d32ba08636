/*
 * Manages which material a SpriteRenderer or UI Image on the same GameObject draws with, and
 * writes this component's effect values into that material. Renderers are cached by FindRenderers
 * or looked up lazily when first needed; a SpriteRenderer always takes precedence over an Image.
 * The CreateMaterial variants build a fallback "Sprites/Default" material and either a new
 * material from the `shader` name or retarget ForceMaterial to that shader. ApplyMaterialSettings
 * swaps the material in only while ShaderChange is 0 and pushes values from _Alpha, Golden,
 * BlendMode and the shadow flags only while ActiveChange is true. The Restore methods, OnDestroy
 * and CleanupMaterialsHidden put defaultMaterial back, and the last two also destroy tempMaterial
 * in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GoldenFX : MonoBehaviour
{
	
	/// <summary>
	/// Refreshes the material only when ActiveUpdate is on; otherwise the call does nothing.
	/// </summary>
	void LateRefresh()
	{
		if (ActiveUpdate == true)
		{
			ApplyMaterialSettings ();
		}
	}
	
	void RestartShader()
	{
		// Setting ShaderChange to 1 first makes both swap blocks in ApplyMaterialSettings skip, so
		// this call only rewrites parameters on the material already assigned.
		ShaderChange = 1;
		ApplyMaterialSettings ();
	}
	
	/// <summary>
	/// Fills the cache fields only when a component is found, so an earlier cached reference is
	/// kept if the component is now missing.
	/// </summary>
	void FindRenderers ()
	{
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
	
	void ApplyMaterialSettings ()
	{
		// Lazy lookups let this method run even if FindRenderers was never called; they only fill
		// fields that are still null.
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		
		// The swap runs once: ShaderChange goes to 1 here, so later calls and the next block in
		// this same call skip it.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			// A forced material replaces any temporary one, which is destroyed at once rather than
			// at frame end so it cannot stay attached.
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		} 
		// Runs only when no ForceMaterial exists; the old temporary material is destroyed before a
		// new one is built, so at most one is held in tempMaterial.
		if (ForceMaterial == null && ShaderChange == 0) { 
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		} 
		// Every write below goes to the renderer's current material, so this relies on a material
		// already being assigned by the swap or by a CreateMaterial variant.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null) {
				// The value falls as _Alpha rises, e.g. _Alpha 0.25 gives 1254.75.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_ColorX", 1255.00f-_Alpha);
				// Shadow settings apply only when the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow are both on. Otherwise the renderer neither casts nor
				// receives shadows.
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -35;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 60;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Sat", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -153;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
				}
				// These are separate ifs, not else-ifs, so every block matching BlendMode runs in
				// order and a later block overwrites a property an earlier one set. BlendMode 2,
				// for example, sets _DstBlend to 8 and then to 1, leaving 1. BlendMode 5 runs two
				// blocks. Values 3, 6, 7 and any other value write nothing here.
				if (BlendMode == 0) { 
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 72);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorLevel", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 7);
				}
				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Ice", 1);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -26);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", -114);
				}
				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -122);
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterTXT", 0);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				// This write runs after all BlendMode blocks, whatever the mode.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Golden);
			} else if (CanvasImage != null) {
				CanvasImage.material.SetFloat ("_SrcBlend", 1836.00f-_Alpha);
				CanvasImage.material.SetFloat ("Sprites/Default", Golden);
			}
		}
	}
	
	/// <summary>
	/// Follows the same steps as ApplyMaterialSettings, but the temporary material stays visible in
	/// the hierarchy and it writes different properties, values and BlendMode cases.
	/// </summary>
	void ApplyMaterialSettingsAlt ()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		
		if (ShaderChange == 0 && ForceMaterial != null) {
			// ShaderChange stays 0 here, so while a ForceMaterial exists each call repeats this
			// reassignment and shader lookup.
			ShaderChange = 0;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		} 
		if (ForceMaterial == null && ShaderChange == 0) { 
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		} 
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null) {
				// With _Alpha 0.25 this gives 1185.75.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1186.00f-_Alpha);
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -159;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -24;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 55;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				// As in ApplyMaterialSettings, matching blocks run in order. BlendMode 1 runs
				// three blocks and leaves _DstBlend at 1; BlendMode 4 leaves it at -80; BlendMode
				// 7 runs two blocks and leaves it at 6. Values 2, 3, 8 and any other value write
				// nothing here.
				if (BlendMode == 0) { 
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", -68);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 5);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -80);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", -128);
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 88);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Golden);
			} else if (CanvasImage != null) {
				// Image path: 1692 - _Alpha gives 1691.5 for _Alpha 0.5.
				CanvasImage.material.SetFloat ("_Value5", 1692.00f-_Alpha);
				CanvasImage.material.SetFloat ("_SrcBlend", Golden);
			}
		}
	}
	
	/// <summary>
	/// The fallback "Sprites/Default" material is created only once and kept for the Restore
	/// methods and OnDestroy.
	/// </summary>
	void CreateMaterial ()
	{
		// Renderers must already be cached, for example by FindRenderers; with neither cached,
		// materials are built or changed but assigned to nothing.
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			// ActiveChange is turned on only on this path; with a ForceMaterial its current value
			// is left as is.
			ActiveChange = true;
			// The new material is visible in the hierarchy here, while the forced material below
			// is hidden.
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}
	
	/// <summary>
	/// Same as CreateMaterial, with the hide flags of the temporary and the forced material
	/// swapped.
	/// </summary>
	void CreateMaterialInactive ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}
	
	/// <summary>
	/// Body matches CreateMaterialInactive step for step: the temporary material is hidden and the
	/// forced material is visible.
	/// </summary>
	void CreateMaterialB ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}
	
	/// <summary>
	/// Identical to CreateMaterialB, including the hide flags and the ActiveChange rule.
	/// </summary>
	void CreateMaterialC ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}
	
	/// <summary>
	/// Checks activeSelf, the object's own flag, so an object that is switched on but has an
	/// inactive parent still gets the default material back.
	/// </summary>
	void RestoreDefaultMaterial ()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null) { 
			if (CanvasSpriteRenderer != null) {
				// The hide flags are set on defaultMaterial itself, since that is the material now
				// assigned.
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			} else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}
	
	/// <summary>
	/// Same as RestoreDefaultMaterial, but leaves defaultMaterial hidden in the hierarchy.
	/// </summary>
	void RestoreHiddenDefaultMaterial ()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null) { 
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			} else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
	
	/// <summary>
	/// Identical to RestoreHiddenDefaultMaterial.
	/// </summary>
	void RestoreHiddenDefaultMaterialB ()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null) { 
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			} else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
	
	/// <summary>
	/// Identical to RestoreHiddenDefaultMaterial.
	/// </summary>
	void RestoreHiddenDefaultMaterialC ()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null) { 
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			} else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
	
	/// <summary>
	/// Unity calls this when the component or its object is destroyed; the cleanup runs only in the
	/// editor outside play mode, so in play mode nothing is restored or destroyed here.
	/// </summary>
	void OnDestroy ()
	{
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				// Destroyed at once so the temporary material does not outlive the component in
				// the edited scene.
				DestroyImmediate (tempMaterial);
			}
			// Only an active object gets defaultMaterial back, and it is left visible;
			// ForceMaterial, if one was assigned, is replaced but not destroyed.
			if (gameObject.activeSelf == true && defaultMaterial != null) {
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
	
	/// <summary>
	/// Same edit-mode cleanup as OnDestroy, except defaultMaterial is left hidden in the hierarchy.
	/// </summary>
	void CleanupMaterialsHidden ()
	{
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (gameObject.activeSelf == true && defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}
}
