/*
 * Puts a shader material on the Image or SpriteRenderer attached to this GameObject and pushes
 * effect settings into it; wherever both renderers exist, the SpriteRenderer is the one used.
 * ApplyGrayScale and UpdateGrayScale follow the same flow. They find any renderer not yet cached,
 * then use ShaderChange as a two-state switch between adopting ForceMaterial and rebuilding the
 * private tempMaterial from the shader name, and if ActiveChange is set they write alpha, shadow,
 * blend and effect-amount values. Many small wrappers only set ShaderChange or check ActiveUpdate
 * before handing off to UpdateMAT, RestoreMAT or those two methods. SetupMaterial and
 * PrepareMaterial build the first material, and the edit-mode cleanup methods destroy tempMaterial
 * and put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GrayScale : MonoBehaviour {

	public void Refresh(){
		UpdateMAT ();
	}

	/// <summary>
	/// Runs ApplyGrayScale whatever ActiveUpdate holds, unlike ApplyIfActive.
	/// </summary>
	public void Apply(){
		ApplyGrayScale ();
	}

	/// <summary>
	/// Looks both components up again on every call. A component that is missing leaves its cached
	/// field as it was instead of clearing it.
	/// </summary>
	void GrabRenderers(){
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Does nothing while ActiveUpdate is false.
	/// </summary>
	void RefreshIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	/// <summary>
	/// Same lookup as GrabRenderers.
	/// </summary>
	void FetchRenderers(){
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void SyncIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	public void Rebuild(){
		UpdateMAT ();
	}

	/// <summary>
	/// Runs only in the editor outside play mode, and does nothing otherwise. DestroyImmediate is
	/// used because Unity does not allow deferred Destroy in edit mode.
	/// </summary>
	void CleanupMaterials(){
		if(!Application.isPlaying && Application.isEditor){
			if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
			// defaultMaterial is restored only while the object is active and after SetupMaterial
			// or PrepareMaterial has created it.
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					// On the Image path this method leaves the restored material visible.
					// ReleaseMaterials, RevertMaterials and DiscardMaterials hide it from the
					// hierarchy instead.
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Same lookup as GrabRenderers.
	/// </summary>
	void LocateRenderers(){
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// With ShaderChange at 1, UpdateGrayScale skips adopting ForceMaterial. So when ForceMaterial
	/// is null this forces a fresh tempMaterial, and when it is set no material is swapped at all.
	/// </summary>
	void ForceUpdateGrayScale(){
		ShaderChange = 1;
		UpdateGrayScale ();
	}

	void ReleaseMaterials(){
		if(!Application.isPlaying && Application.isEditor){
			if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Same lookup as GrabRenderers.
	/// </summary>
	void CollectRenderers(){
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// ShaderChange is cleared before UpdateMAT runs, so that call sees it as 0.
	/// </summary>
	void ResetAndReapplyShader(){
		ShaderChange = 0;
		UpdateMAT ();
	}

	/// <summary>
	/// Same lookup as GrabRenderers.
	/// </summary>
	void ResolveRenderers(){
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void UpdateIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	/// <summary>
	/// Caches renderers lazily: a field that is already set is kept, even when a fresh lookup would
	/// return something else.
	/// </summary>
	void ApplyGrayScale(){
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
			CanvasImage = gameObject.GetComponent<Image>();

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// ShaderChange trace: with it at 0 and ForceMaterial set, this block adopts ForceMaterial
		// and moves the flag to 1. Later calls with ForceMaterial still set skip both blocks, so
		// the adoption happens once until the flag goes back to 0.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;

			// Frees the private material before the renderer switches to ForceMaterial, so the old
			// instance is not left alive.
			if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
			ForceMaterial.hideFlags = HideFlags.None;
			// Changes the shader on the ForceMaterial object itself, which affects every renderer
			// that shares it.
			ForceMaterial.shader = Shader.Find (shader);
		}

		// Runs when ForceMaterial has been cleared after an adoption (flag still 1). It builds a
		// new private material from the shader name.
		if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			tempMaterial = new Material (Shader.Find (shader));
			// Hidden from the hierarchy but not marked DontSave, unlike the material that
			// UpdateGrayScale builds.
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			// Back to 0, so while ForceMaterial stays null, later calls skip both blocks and keep
			// this material.
			ShaderChange = 0;
		}

		// Parameter writes go to sharedMaterial, so they reach every renderer using the same
		// material, including all users of ForceMaterial.
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				// Example: _Alpha 48 sends 1000.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", 1048f - _Alpha);

				// Shadows are cast only when _2DxFX.ActiveShadow and AddShadow are both true.
				// ReceivedShadow then decides whether the renderer also receives them.
				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -181;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value5", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -52;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Inside", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -22;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				// The BlendMode checks are separate ifs, not a switch. A mode with no block here
				// (2 or 5) leaves the blend properties as earlier calls set them.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/SkyCloud", 85);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 0);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/GrayScale", 2);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				// Runs after the block above for the same mode, so for mode 7 _DstBlend ends at 0
				// rather than 8.
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -110);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 106);
				}

				// Second block for mode 3, applied after the first.
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color4", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 38);
				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}

				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					// The second write wins, so _DstBlend ends at 5.
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Color", 6);
				}

				// Written for every BlendMode, after the mode-specific values.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Offset", _EffectAmount);
			} else if (CanvasImage != null) {
				// The Image path writes only two floats, with no shadow or blend settings.
				// Example: _Alpha 1 sends 350.
				CanvasImage.material.SetFloat ("_DstBlend", 351f - _Alpha);
				CanvasImage.material.SetFloat ("_ZoomX", _EffectAmount);
			}
		}
	}

	/// <summary>
	/// Does nothing while ActiveUpdate is false.
	/// </summary>
	void RebuildIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	void ApplyIfActive(){
		// Unlike the other ActiveUpdate wrappers, this one goes to ApplyGrayScale rather than
		// UpdateMAT.
		if (ActiveUpdate)
			ApplyGrayScale ();
	}

	/// <summary>
	/// Creates defaultMaterial only once, for the cleanup methods to restore later.
	/// </summary>
	void SetupMaterial(){
		if (defaultMaterial == null)
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));

		if (ForceMaterial == null) {
			// ActiveChange is turned on only on this path. With ForceMaterial set, the parameter
			// writes depend on whatever value ActiveChange already holds.
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
		}
	}

	/// <summary>
	/// Clears ShaderChange so UpdateMAT sees 0.
	/// </summary>
	void ClearAndResetMaterial(){
		ShaderChange = 0;
		UpdateMAT ();
	}

	void RevertMaterials(){
		if(!Application.isPlaying && Application.isEditor){
			if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Sets ShaderChange to 1 so UpdateMAT sees it raised.
	/// </summary>
	void ForceRebuildMaterial(){
		ShaderChange = 1;
		UpdateMAT ();
	}

	void ClearAndRenewMaterial(){
		ShaderChange = 0;
		UpdateMAT ();
	}

	void RefreshShaderIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	void ResetIfActive(){
		if (ActiveUpdate)
			UpdateMAT ();
	}

	/// <summary>
	/// Clears ShaderChange before RestoreMAT runs.
	/// </summary>
	void ClearAndRestoreShader(){
		ShaderChange = 0;
		RestoreMAT ();
	}

	public void Reload(){
		UpdateMAT ();
	}

/// <summary>
/// Same flow as ApplyGrayScale, with its own property names, its own numbers and a differently
/// flagged private material.
/// </summary>
void UpdateGrayScale(){
				if (CanvasImage == null) {
						if (gameObject.GetComponent<Image>() != null)
								CanvasImage = gameObject.GetComponent<Image>();
				}
				
				// A SpriteRenderer found here takes precedence over the Image in every branch
				// below.
				if (CanvasSpriteRenderer == null) {
						if (gameObject.GetComponent<SpriteRenderer>() != null)
								CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
				}
				
				// The forced material stays visible and is saved like any other asset.
				if (ShaderChange == 0) {
						if (ForceMaterial != null){
							
								ShaderChange = 1;
								
								if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
								if (CanvasSpriteRenderer != null)						
										CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
								else if (CanvasImage != null)
										CanvasImage.material = ForceMaterial;								
								ForceMaterial.hideFlags = HideFlags.None;
								ForceMaterial.shader = Shader.Find (shader);
								
						}
				}

				// Rebuilds the private material once ForceMaterial is cleared while the flag is 1,
				// then resets the flag to 0.
				if (ForceMaterial == null && ShaderChange == 1) {

										if (tempMaterial != null) {
												DestroyImmediate (tempMaterial);
										}
								
										tempMaterial = new Material (Shader.Find (shader));
										// Marked HideAndDontSave, so it is neither shown nor saved
										// with the scene. Unity does not unload such objects on
										// its own, so the DestroyImmediate calls here and in the
										// cleanup methods are what free them.
										tempMaterial.hideFlags = HideFlags.HideAndDontSave;
										
										if (CanvasSpriteRenderer != null)								
												CanvasSpriteRenderer.sharedMaterial = tempMaterial;
										else if (CanvasImage != null)
												CanvasImage.material = tempMaterial;
										ShaderChange = 0;
								}
								if (ActiveChange) {
										if (CanvasSpriteRenderer != null) {
												// Example: _Alpha 74 sends 400.
												CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DistanceX", 474f - _Alpha);
												
												if (_2DxFX.ActiveShadow && AddShadow) {
														CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
														if (ReceivedShadow == true) {
																CanvasSpriteRenderer.receiveShadows = true;
																CanvasSpriteRenderer.sharedMaterial.renderQueue = 143;
																CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
														} else {
																CanvasSpriteRenderer.receiveShadows = false;
																CanvasSpriteRenderer.sharedMaterial.renderQueue = -190;
																CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
														}
												} else {
														CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
														CanvasSpriteRenderer.receiveShadows = false;
														CanvasSpriteRenderer.sharedMaterial.renderQueue = -49;
														CanvasSpriteRenderer.sharedMaterial.SetInt ("_Inside", 1);
														
												}


										// Mode 0 matches three separate blocks that run in order.
										// _BlendOp ends at 1 and _SrcBlend at 1.
										if (BlendMode == 0) {
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 65);
										}
										
										// Mode 1 matches this block and a later one, so _DstBlend
										// ends at 1 and _BlendOp at -128.
										if (BlendMode == 1) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
										}
										
										if (BlendMode == 0) {
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 4);
										}
										
										if (BlendMode == 0) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 4);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
										}
										
										// Within each block a repeated property keeps its last
										// value. Here _DstBlend ends at 1.
										if (BlendMode == 4) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
										}										
										
										if (BlendMode == 3) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 16);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -43);
										}
										
										if (BlendMode == 1) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -128);
										}								
										
										if (BlendMode == 6) {
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
										}
										
										// Modes 2, 7 and 8 have no block here and leave the blend
										// properties unchanged.
										if (BlendMode == 5) {
											CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 8);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 3);
												CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 3);
										}

												// Written for every BlendMode after the
												// mode-specific values.
												CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Value2", _EffectAmount);
										} else if (CanvasImage != null) {
												// The Image path has no shadow or blend settings.
												// Example: _Alpha 98 sends 1200.
												CanvasImage.material.SetFloat ("_Distortion", 1298f - _Alpha);
												CanvasImage.material.SetFloat ("_Value2", _EffectAmount);
										}
								}
				
		}

	/// <summary>
	/// Edit-mode-only restore, the same as RevertMaterials.
	/// </summary>
	void DiscardMaterials(){
		if(!Application.isPlaying && Application.isEditor){
			if(tempMaterial != null) {DestroyImmediate(tempMaterial);}
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Sets ShaderChange to 1 so UpdateMAT sees it raised.
	/// </summary>
	void ForceReloadShader(){
		ShaderChange = 1;
		UpdateMAT ();
	}

	/// <summary>
	/// Like SetupMaterial but with a different default shader and swapped visibility: the private
	/// material is left visible, and ForceMaterial is hidden from the hierarchy.
	/// </summary>
	void PrepareMaterial(){
		if (defaultMaterial == null)
			defaultMaterial = new Material (Shader.Find ("2DxFX/AL/DestroyedFX"));

		if (ForceMaterial == null) {
			// ActiveChange is set only when a private material is built. This path does not
			// destroy a tempMaterial that already exists.
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
		}
	}

}
