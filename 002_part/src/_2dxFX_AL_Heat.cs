/*
 * Keeps the material on this GameObject's SpriteRenderer or UI Image in step with a heat effect.
 * The material is either one built at runtime from the shader named by shader, or a supplied
 * ForceMaterial that is switched onto that shader. ShaderChange records which of the two is in
 * place, so each UpdateMaterial variant swaps materials only when that state and ForceMaterial
 * call for it. Then, while ActiveChange is true, each variant writes alpha, Heat, Speed, shadow,
 * render-queue and BlendMode properties. The sprite renderer is used first whenever both
 * components exist; OnEnable creates the starting material and the default-material methods put
 * back defaultMaterial.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour {

	/// <summary>
	/// Runs three stages in order: look up the renderers, swap materials if ShaderChange and
	/// ForceMaterial call for it, then push properties onto whatever material the chosen renderer
	/// holds at that point.
	/// </summary>
	void UpdateMaterial()
	{
			// The renderer lookups come first, so the material blocks below can attach to them
			// on the very first call.
			if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
			{
				// GetComponent runs only while the cached field is null, so after the first hit
				// the lookup is skipped; a component added later is still picked up on a later
				// call if the field is still null.
				CanvasImage = gameObject.GetComponent<Image>();
			} 
			
			if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}

 // Change Shaders //

			if (ForceMaterial == null && ShaderChange == 1)
			{
				// The generated material is flagged HideAndDontSave, which Unity does not release
				// on its own, so the previous one is destroyed before a new one replaces it.
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}
				// A fresh material is built on each pass through this block, so values written
				// into the old one are gone and come back only if ActiveChange is true below.
				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.HideAndDontSave;

				// sharedMaterial is assigned so the renderer uses this exact instance rather than
				// a per-renderer copy; when neither component was found, the material is created
				// but attached to nothing.
				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = tempMaterial; 
				}
				// ShaderChange goes back to 0 here, so tempMaterial is destroyed and rebuilt once per
				// shader change.
				ShaderChange = 0;
			} 
			
			// Together with the block above this makes ShaderChange a toggle: 1 with ForceMaterial
			// null rebuilds and drops to 0, while 0 with ForceMaterial set switches over and rises
			// to 1. The other two combinations skip both blocks.
			if (ShaderChange == 0 && ForceMaterial != null) 
			{
				ShaderChange = 1;
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}  
				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = ForceMaterial; 
				}
				// The supplied material is edited in place, with its flags reset to None and its
				// shader replaced by the one named in shader. This also affects any other renderer
				// sharing it.
				ForceMaterial.hideFlags = HideFlags.None; 
				ForceMaterial.shader = Shader.Find(shader); 
			} 
			
			// The renderer references were looked up at the start of this method.


			
			if (ActiveChange == true)
			{
				// Only one target is written: the sprite path sets the full property set below,
				// and the Image path sets just three floats.
				if (CanvasSpriteRenderer != null)
				{
					// Alpha is written as a constant minus _Alpha; _Alpha 0 gives 1948, _Alpha 1
					// gives 1947.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value4", 1948 - _Alpha);
					
 // Shadow On/Off //

					if (_2DxFX.ActiveShadow == true && AddShadow == true)
					{
						// Shadows are cast only when both _2DxFX.ActiveShadow and AddShadow are
						// true; otherwise the else branch turns casting and receiving off.
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if (ReceivedShadow == true)
						{
						CanvasSpriteRenderer.receiveShadows = true;
						// Each shadow case sets its own render queue and one shader property, so
						// toggling AddShadow or ReceivedShadow changes both on the next call with
						// ActiveChange true.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -1;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
						} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -114;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
						}
					} else {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 81;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}


 // Blend & HDR //

					if (BlendMode == 0)
					{ 
						// The BlendMode blocks are separate if statements, not an else chain, so
						// every block matching the mode runs in source order and the last write to
						// a name stays. With BlendMode 0 both blocks run, ending with _Z at 0 and
						// _BlendOp at 1.
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/GoldFX", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -80); 
					}
					
					if (BlendMode == 0)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); 
					}

					if (BlendMode == 7)
					{ 
						// With BlendMode 7 four blocks run: _BlendOp goes 7 then 0, _SrcBlend goes
						// 1 then 0, and _Z goes 3 then 2.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 8); 
					}
					
					if (BlendMode == 7)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); 
					}

					if (BlendMode == 7)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);   
					}

					if (BlendMode == 8)
					{ 
						// BlendMode 8 runs only this block; _DstBlend is written again from Heat a
						// few lines below.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -114);  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 14);
					}
					
					if (BlendMode == 7)
					{ 
				        // For BlendMode 7 this also replaces the _Value4 written from _Alpha at
				        // the top of this branch with 3.
				        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 3);
				        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", -36);
					}
					
					// Modes other than 0, 5, 6, 7 and 8 match no block, leaving only the Heat and
					// Speed writes below.
					if (BlendMode == 5)
					{ 
				        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
				        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 7);
				        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
					
					if (BlendMode == 6)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos", 0);  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4); 
					}
					
			
					// Heat and Speed are written after the blend blocks on every call, whatever
					// the mode.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Heat);

					CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", Speed);
				}
				else if (CanvasImage != null)
				{
					// The Image path uses material rather than sharedMaterial and a different
					// constant; _Alpha 0 gives 1354.
					CanvasImage.material.SetFloat("_Z", 1354 - _Alpha);
					CanvasImage.material.SetFloat("_SrcBlend", Heat);
					CanvasImage.material.SetFloat("_OffsetY", Speed);
				}
			}
	}

 // Load Shaders //
	
	void OnEnable()
	{
		// defaultMaterial is built once and reused on later enables.
		if (defaultMaterial == null) 
		{ 
			defaultMaterial = new Material(Shader.Find ("Sprites/Default"));
		} 
		
		// OnEnable does not look up the renderers itself, so the new material is attached only if
		// CanvasSpriteRenderer or CanvasImage is already set.
		if (ForceMaterial == null)
		{
			// ActiveChange is turned on only in the generated-material case; with a ForceMaterial
			// it keeps its current value, and ShaderChange is left untouched either way.
			ActiveChange = true;
			// Here the generated material is flagged HideInHierarchy, not HideAndDontSave as in
			// UpdateMaterial.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
		if (CanvasSpriteRenderer != null)
		{
		   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		} 
		else if (CanvasImage != null) 
		{
		  CanvasImage.material = tempMaterial; 
		}
		} else {
			// As in the swap blocks, the supplied material itself receives the shader named in
			// shader.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		if (CanvasSpriteRenderer != null)
		{
		   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		} 
		else if (CanvasImage != null) 
		{
		  CanvasImage.material = ForceMaterial; 
		}
		}

	}

	void Update () 
	{
		// Update does no material work itself; it calls ChangeShader only while ActiveUpdate is
		// true.
		if (ActiveUpdate == true)
		{
			ChangeShader();
		}
	}

	void RestoreDefaultMaterial()
	{
			// Acts only while the GameObject itself is active and defaultMaterial exists;
			// otherwise the current material stays.
			if (this.gameObject.activeSelf && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// The flags are set on defaultMaterial itself, the shared instance.
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				} else if (CanvasImage != null) { 
					CanvasImage.material = defaultMaterial; 
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
	}

	/// <summary>
	/// Matches RestoreDefaultMaterial except that on the Image path the flags become None instead
	/// of HideInHierarchy.
	/// </summary>
	void ResetDefaultMaterial()
	{
			if (this.gameObject.activeSelf && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				} else if (CanvasImage != null) { 
					CanvasImage.material = defaultMaterial; 
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
	}

	/// <summary>
	/// Uses the same lookup, swap and property stages as UpdateMaterial, but checks the
	/// ForceMaterial case first and writes a different property set. The two swap blocks require
	/// opposite ForceMaterial states, so at most one of them runs per call.
	/// </summary>
	void UpdateMaterialSecondary()
	{
			if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			} 
			
			if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}

			if (ShaderChange == 0 && ForceMaterial != null) 
			{
				// ShaderChange becomes 1, so the forced material is assigned and its shader looked
				// up once.
				ShaderChange = 1;
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}  
				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = ForceMaterial; 
				}
				ForceMaterial.hideFlags = HideFlags.HideInHierarchy; 
				ForceMaterial.shader = Shader.Find(shader); 
			} 

			if (ForceMaterial == null && ShaderChange == 1)
			{
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}
				tempMaterial = new Material(Shader.Find(shader));
				// This generated material is flagged None, so unlike UpdateMaterial's it shows in
				// the hierarchy and can be saved.
				tempMaterial.hideFlags = HideFlags.None;

				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = tempMaterial; 
				}
				ShaderChange = 0;
			} 

			if (ActiveChange == true)
			{
				if (CanvasSpriteRenderer != null)
				{
					// _Alpha 0 gives 207 here, _Alpha 7 gives 200.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 207 - _Alpha);
					
 // Shadow On/Off //

					if (_2DxFX.ActiveShadow == true && AddShadow == true)
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if (ReceivedShadow == true)
						{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -19;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
						} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -48;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
						}
					} else {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -113;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}

 // Blend & HDR //

					if (BlendMode == 0)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0); 
						// For BlendMode 0, _SrcBlend is written 0 then 26 in this block, and Heat
						// is written to it again at the end of the branch.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 26); 
					}

					if (BlendMode == 0)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					}

					if (BlendMode == 4)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_HDR_Intensity", 8); 
					}

					if (BlendMode == 8)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1); 
					}

					if (BlendMode == 3)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					}

					if (BlendMode == 5)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -84); 
						// _DstBlend is written twice in this block; 118, the second value, is the
						// one left.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 118); 
					}

					if (BlendMode == 5)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 109); 
					}

					if (BlendMode == 7)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
					}

					if (BlendMode == 4)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 6); 
					}

					// Heat and Speed are written to _SrcBlend and _BlendOp after every blend
					// block, replacing any mode-specific value under those names.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Heat);

					CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Speed);
				}
				else if (CanvasImage != null)
				{
					// _Alpha 0 gives 211 on the Image path.
					CanvasImage.material.SetFloat("_SrcBlend", 211 - _Alpha);
					CanvasImage.material.SetFloat("_OffsetX", Heat);
					CanvasImage.material.SetFloat("_DstBlend", Speed);
				}
			}
	}

	/// <summary>
	/// Uses the same stages again, but here the generated-material block fires when ShaderChange is
	/// 0 and raises it to 1. Both swap paths therefore leave ShaderChange at 1, and neither runs
	/// again until something sets it back to 0.
	/// </summary>
	void UpdateMaterialTertiary()
	{
			if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			} 
			
			if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}

			if (ShaderChange == 0 && ForceMaterial != null) 
			{
				ShaderChange = 1;
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}  
				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = ForceMaterial; 
				}
				ForceMaterial.hideFlags = HideFlags.None; 
				ForceMaterial.shader = Shader.Find(shader); 
			} 

			// Example: ForceMaterial null and ShaderChange 0 rebuild tempMaterial and set 1, so a
			// second call skips straight to the property stage.
			if (ForceMaterial == null && ShaderChange == 0)
			{
				if (tempMaterial != null) 
				{
					DestroyImmediate(tempMaterial); 
				}
				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.None;

				if (CanvasSpriteRenderer != null)
				{
				   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} 
				else if (CanvasImage != null) 
				{
				  CanvasImage.material = tempMaterial; 
				}
				ShaderChange = 1;
			} 

			if (ActiveChange == true)
			{
				if (CanvasSpriteRenderer != null)
				{
					// _Alpha 0 gives 373.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 373 - _Alpha);
					
 // Shadow On/Off //

					if (_2DxFX.ActiveShadow == true && AddShadow == true)
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if (ReceivedShadow == true)
						{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -71;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
						} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -80;
						CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
						}
					} else {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -5;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind2", 0);
					}

 // Blend & HDR //

					if (BlendMode == 0)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 23); 
					}

					if (BlendMode == 0)
					{ 
						// For BlendMode 0, _BlendOp is written 23 in the block above, then 0, 1
						// and 0 here, ending at 0.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); 
					}

					if (BlendMode == 5)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/EnergyBar", 0); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 5); 
					}

					if (BlendMode == 1)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 6);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_NewTeleportation2TXT", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 1); 
					}

					if (BlendMode == 6)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0); 
					}

					if (BlendMode == 1)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -49); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -95); 
					}

					if (BlendMode == 6)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", 1); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 50); 
					}

					if (BlendMode == 5)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
					}

					if (BlendMode == 8)
					{ 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2); 
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3); 
					}

					// These two writes come after all matching blend blocks on every call.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color2", Heat);

					CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Outline", Speed);
				}
				else if (CanvasImage != null)
				{
					// _Alpha 0 gives 31 on the Image path.
					CanvasImage.material.SetFloat("EValue", 31 - _Alpha);
					CanvasImage.material.SetFloat("_Speed", Heat);
					CanvasImage.material.SetFloat("_WaveTimeY", Speed);
				}
			}
	}
} 
