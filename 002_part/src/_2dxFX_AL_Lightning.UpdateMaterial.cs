/*
 * Keeps the material on this object's SpriteRenderer or UI Image in step with the component's
 * fields. The update methods first look up whichever renderer is present. While ShaderChange is 0,
 * they either install the assigned ForceMaterial or build a new material from the shader named in
 * `shader`, then set ShaderChange to 1 so later calls skip that step. When ActiveChange is set,
 * they write alpha, shadow, render queue, blend-mode and value fields into that material. A
 * SpriteRenderer always takes priority over an Image when both exist, and the Reset, disable and
 * restore methods set up or put back materials and a texture loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Lightning : MonoBehaviour
{
	/// <summary>
	/// Each component lookup runs only while its field is null, so a reference found on an earlier
	/// call is kept and GetComponent is not repeated every time.
	/// </summary>
	void UpdateMaterial() {
		// Check Component
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		// Check Component
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// Ready Force Material
		if (ForceMaterial != null && ShaderChange == 0) {
			ShaderChange = 1;
			if(tempMaterial != null) {
				// DestroyImmediate is used because this also runs in edit mode, where Destroy is
				// not allowed; the generated material is dropped since ForceMaterial replaces it.
				DestroyImmediate(tempMaterial);
			}
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			// Re-assigning the shader makes ForceMaterial use the shader named in `shader`,
			// whatever it was created with.
			ForceMaterial.shader = Shader.Find(shader);
		}
		// Ready Material
		if(ForceMaterial == null && ShaderChange == 0) {
			// ShaderChange is set to 1 below, so the material is built once. Destroying first
			// keeps the old instances from piling up.
			if(tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			// Notifiy To Shader Change
			ShaderChange = 1;
		}
		// With ActiveChange false, only the lookup and material setup above run, and no property
		// is written.
		if(ActiveChange == true) {
			if(CanvasSpriteRenderer != null) {
				// The written value falls as _Alpha rises; for example, _Alpha 0.25 gives 1457 -
				// 0.25 = 1456.75.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 1457f - _Alpha);
				// Shadows need both the static _2DxFX.ActiveShadow flag and this component's
				// AddShadow; if either is false, the else branch turns casting and receiving off.
				if(_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if(ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 64;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -138;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
					}
				}	else	{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -185;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
				}
				// Each BlendMode test is a separate if, so every line matching the mode runs in
				// order, and a later write to the same property replaces an earlier one. For mode
				// 6, the lines starting with _ColorG, _Alpha and _Value1 all run. Values other
				// than 0, 2, 3, 6 and 7 match none.
				if(BlendMode == 7) {CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 6);}
				if(BlendMode == 6) {CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorG", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipTop", 5);}
				if(BlendMode == 6) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6); CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);}
				if(BlendMode == 2) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4);}
				if(BlendMode == 6) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", -31);}
				if(BlendMode == 3) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipRight", 1);}
				if(BlendMode == 3) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);}
				if(BlendMode == 7) {CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5); CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PulseEffect", 0);}
				if(BlendMode == 2) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_Color4", 2); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 6);}
				if(BlendMode == 0) {CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_GifCtrl", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -127); CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);}
				// These writes come after the blend-mode block, so a property set there under the
				// same name, such as _SrcBlend, ends up holding the value field instead.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_WaveTimeY", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_WaveTimeY", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/PlasmaRainbow", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value4);
		} else if (CanvasImage != null) {
				// The Image path runs only when no SpriteRenderer was found; it skips shadows and
				// BlendMode. For example, _Alpha 12 gives 212 - 12 = 200.
				CanvasImage.material.SetFloat("_BlendOp", 212f - _Alpha);
				CanvasImage.material.SetFloat("_DstBlend", _Value1);
				CanvasImage.material.SetFloat("_Z", _Value2);
				CanvasImage.material.SetFloat("_Alpha", _Value3);
				CanvasImage.material.SetFloat("_SrcBlend", _Value4);
			}
		}
	}
	/// <summary>
	/// Follows the same flow as UpdateMaterial, but leaves the materials visible (HideFlags.None)
	/// and uses its own constants and property names.
	/// </summary>
	void UpdateMaterial2() {
		// Check Component
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		// Check Component
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// Ready Force Material
		if (ForceMaterial != null && ShaderChange == 0) {
			ShaderChange = 1;
			if(tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}
		// Ready Material
		if(ForceMaterial == null && ShaderChange == 0) {
			if(tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			// Notifiy To Shader Change
			ShaderChange = 1;
		}
		if(ActiveChange == true) {
			if(CanvasSpriteRenderer != null) {
				// For example, _Alpha 8 gives 608 - 8 = 600.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 608f - _Alpha);
				if(_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if(ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -61;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 186;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_GifCtrl", -22);
					}
				}	else	{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 160;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", -92);
				}
				// As above, these are independent ifs: modes 0, 3, 6 and 7 each match several
				// lines, the last write to a property wins, and other modes write nothing here.
				if(BlendMode == 3) {CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Radial1", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);}
				if(BlendMode == 6) {CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", -6);}
				if(BlendMode == 3) {CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -85); CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -5); CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 2);}
				if(BlendMode == 0) {CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipLeft", 3);}
				if(BlendMode == 3) {CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);}
				if(BlendMode == 7) {CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipLeft", 6); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -119);}
				if(BlendMode == 0) {CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0); CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1); CanvasSpriteRenderer.sharedMaterial.SetInt("_PlasmaRainbow", -13);}
				if(BlendMode == 7) {CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 3); CanvasSpriteRenderer.sharedMaterial.SetInt("_Color4", 6); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 9);}
				// These run after the blend-mode lines, so _Z and _Alpha end up holding _Value4
				// and _Value2 whatever the mode wrote.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_ClipLeft", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_ZoomX", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value4);
		} else if (CanvasImage != null) {
				// Reached only without a SpriteRenderer; for example, _Alpha 8 gives 908 - 8 =
				// 900.
				CanvasImage.material.SetFloat("_Alpha", 908f - _Alpha);
				CanvasImage.material.SetFloat("_BlendOp", _Value1);
				CanvasImage.material.SetFloat("_OffsetX", _Value2);
				CanvasImage.material.SetFloat("_Wind", _Value3);
				CanvasImage.material.SetFloat("_ClipTop", _Value4);
			}
		}
	}
	/// <summary>
	/// Unity calls OnValidate in the editor when the script loads or an Inspector value changes, so
	/// each edit is passed to Refresh.
	/// </summary>
	public void OnValidate() {
		Refresh();
	}
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor. The renderer fields
	/// are not looked up here, so if both are still null the new material is created but assigned
	/// nowhere.
	/// </summary>
	void Reset() {
		// defaultMaterial is created only once and is later used to restore the renderer when the
		// effect is removed.
		if(defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if(ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			// The Resources path differs by branch. If nothing loads as a Texture2D, the `as` cast
			// yields null and the texture step below is skipped.
			__MainTex2 = Resources.Load("_MainTex2") as Texture2D;
	}		else 		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			__MainTex2 = Resources.Load("_Alpha") as Texture2D;
		}
		// Check Texture
		if (__MainTex2) {
			// Only reached with a loaded texture; Repeat wrapping lets UVs outside 0..1 tile it.
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if(CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		} else if (CanvasImage != null) {
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	/// <summary>
	/// Reset2 sets up the same way as Reset but turns ActiveChange off, marks materials DontSave so
	/// they are not written into the scene, loads from different Resources paths, and clamps the
	/// texture.
	/// </summary>
	void Reset2() {
		if(defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if(ForceMaterial == null) {
			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.DontSave;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			__MainTex2 = Resources.Load("_DistanceY") as Texture2D;
	}		else 		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.DontSave;
			// Apply Material To Source
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			__MainTex2 = Resources.Load("SpriteRenderer") as Texture2D;
		}
		// Check Texture
		if (__MainTex2) {
			// Clamp stretches the edge texels instead of tiling when UVs leave 0..1.
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if(CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		} else if (CanvasImage != null) {
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	void GifTexture() {
		// ShaderChange is set to 1 so the next update call will not replace the material that
		// receives this texture. The renderer's current material must already exist for SetTexture
		// to be called on it.
		__MainTex2 = Resources.Load("_MainTex2") as Texture2D;
		ShaderChange = 1;
		if(CanvasSpriteRenderer != null) {
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		} else if (CanvasImage != null) {
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		// After the texture is bound, the rest of the settings are handed to
		// ApplyMaterialSettings.
		ApplyMaterialSettings();
	}
	void OnDisable() {
		// This runs only in the editor outside Play mode, so disabling at run time leaves the
		// effect material in place.
		if(!Application.isPlaying && Application.isEditor) {
			if(tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			// activeSelf is still true when only this component is disabled or removed, so the
			// default material comes back then. If the GameObject itself is deactivated, the
			// renderer keeps its current material.
			if(gameObject.activeSelf && defaultMaterial != null) {
				// Check Component
				if(CanvasSpriteRenderer != null) {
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
	/// Does the same as OnDisable but can be called on demand, and hides the restored material in
	/// the hierarchy on the SpriteRenderer path.
	/// </summary>
	void RestoreMaterial() {
		if(!Application.isPlaying && Application.isEditor) {
			if(tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if(gameObject.activeSelf && defaultMaterial != null) {
				// Check Component
				if(CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}
	/// <summary>
	/// Unlike RestoreMaterial, this also works in Play mode and leaves tempMaterial undestroyed.
	/// </summary>
	void ApplyDefaultMaterial() {
		if(gameObject.activeSelf && defaultMaterial != null) {
			// Check Component
			if(CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
		} else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
	/// <summary>
	/// Unlike the guarded lookups in UpdateMaterial, this overwrites the fields whenever a
	/// component exists. A missing component leaves its field holding the old reference instead of
	/// clearing it.
	/// </summary>
	void CheckComponents() {
		// Check Component
		if(gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		// Check Component
		if(gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
	/// <summary>
	/// Does the same lookups as CheckComponents, with the same overwrite behaviour.
	/// </summary>
	void CheckComponents2() {
		// Check Component
		if(gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		// Check Component
		if(gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
}
