/*
 * Swaps the material on this object's SpriteRenderer or UI Image between a supplied ForceMaterial
 * and a private tempMaterial built from the shader named in the shader field, then, while
 * ActiveChange is true, writes shader properties and shadow settings on each update pass.
 * ShaderChange acts as a two-state flag shared by the update methods: it goes from 0 to 1 when a
 * ForceMaterial is adopted, and back to 0 once a private material has been rebuilt after the
 * ForceMaterial is cleared. A SpriteRenderer always takes precedence: when one is found, the Image
 * is neither given a material nor updated. FixedUpdate drives XUpdate while ActiveUpdate is true,
 * and Reset clears ShaderChange before calling Activate.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{
	
	/// <summary>
	/// Makes sure defaultMaterial exists, then either builds a new tempMaterial from the shader
	/// name or re-points ForceMaterial at that shader, and assigns the result to whichever target
	/// is cached. It also switches ActiveChange off, so the per-frame property writes are skipped
	/// afterwards.
	/// </summary>
	void ChangeMyShader()
	{
		if (defaultMaterial == null) {

			// Created only while defaultMaterial is null, so later calls keep the first instance.
			defaultMaterial = new Material (Shader.Find ("2DxFX/AL/IcedFX"));

		}			
		if (ForceMaterial == null) {
			
			// With ActiveChange false, the property block at the end of UpdateEffect and Update1
			// does nothing.
			ActiveChange = false;
			// A new material is built on every call that finds no ForceMaterial.
			tempMaterial = new Material(Shader.Find(shader));	
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = tempMaterial;
			}

		} else {
			
			// This changes the shader on the ForceMaterial object itself, so every renderer
			// sharing that material sees the new shader.
			ForceMaterial.shader = Shader.Find(shader);

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			
			if (CanvasSpriteRenderer != null) {		
				
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = ForceMaterial;
				
			}
		}
	}

	
	/// <summary>
	/// Follows the same path as ChangeMyShader, but with four differences: the default comes from
	/// Sprites/Default, ActiveChange is turned on, tempMaterial is hidden in the hierarchy, and
	/// ForceMaterial is left visible.
	/// </summary>
	void ChangeForceMaterialShader()
	{
		if (defaultMaterial == null) {
			
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}					
		
		if (ForceMaterial == null) {
			
			// Turning ActiveChange on here is what lets the update methods push shader properties
			// each pass.
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));	
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;

			} else if (CanvasImage != null) {
				
				CanvasImage.material = tempMaterial;
			}

		} else {
			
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
/// Runs one update pass in three stages. It caches the components, resolves which material is in
/// use through ShaderChange, and then, if ActiveChange is set, writes the effect properties to that
/// material.
/// </summary>
void UpdateEffect ()


	{		
		// GetComponent runs only while the cached reference is null; once a component is found,
		// that reference is kept.
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {
			
			CanvasImage = gameObject.GetComponent<Image>();
		}
		
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
			
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		}
		
		// This block runs once per ForceMaterial assignment, because setting ShaderChange to 1
		// stops it from matching on the next pass.
		if (ShaderChange == 0 && ForceMaterial!= null) {
			
			ShaderChange = 1;
			
			// The private material is replaced by ForceMaterial, so it is freed at once with
			// DestroyImmediate rather than left alive.
			if (tempMaterial !=null)
			{DestroyImmediate(tempMaterial);}
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;			
			ForceMaterial.shader = Shader.Find(shader);
			
		}
		
		// Once the ForceMaterial is dropped, this block rebuilds the private material once. It
		// destroys the previous one first, so only one private material exists at a time.
		if (ForceMaterial == null && ShaderChange == 1)	{			

			if (tempMaterial !=null)
			{DestroyImmediate(tempMaterial);}		
			
			tempMaterial = new Material(Shader.Find(shader));	
			
			// HideAndDontSave keeps the rebuilt material out of the hierarchy and out of the saved
			// scene.
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = tempMaterial;
			}
			
			// Returning to 0 lets a ForceMaterial assigned later be picked up again by the block
			// above.
			ShaderChange = 0;
			
		}

		
		// The sprite branch returns early, so the Image branch runs only when no SpriteRenderer is
		// cached.
		if (ActiveChange) {

			if (CanvasSpriteRenderer != null) {				

					// The written value falls as _Alpha rises: _Alpha 0 gives 1300, and _Alpha 300
					// gives 1000.
					CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", 1300f - _Alpha);

				// Shadows are used only when both the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow are true.
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
                    
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;				

					if (ReceivedShadow == true) {

						CanvasSpriteRenderer.receiveShadows = true;
                        // renderQueue is set on the shared material, so it applies to every
                        // renderer that uses that material.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -89;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    } else {

						CanvasSpriteRenderer.receiveShadows = false;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 0;                     
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                                         
                } else {
                    
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
                    
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 56;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }

                                
                // The BlendMode blocks below are independent and run top to bottom, so where
                // several blocks match and set the same property, the last write wins. For
                // BlendMode 0, _SrcBlend goes 1, then 3, then 0, and _DstBlend goes 1, then 7,
                // then 1. The final values are _SrcBlend 0 and _DstBlend 1, replacing whatever the
                // shadow branch set.
                if (BlendMode == 0) {
                    
    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 105);
                    

                    
                }
                
                if (BlendMode == 0) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 1);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                                        
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                                        
                }
                
                if (BlendMode == 0) {

                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);

                }
                
                // For BlendMode 3, _BlendOp ends at 0 after passing through 0, 4 and 0, _DstBlend
                // ends at -15, and _Alpha ends at 4.
                if (BlendMode == 3) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/StoneFX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                }
                
                if (BlendMode == 3) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 1);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                }
                
                // Only this block matches BlendMode 1, and no other block touches these properties
                // in that mode.
                if (BlendMode == 1) {
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 51);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -83);

                }
                
                if (BlendMode == 3) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 6);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -15);
                }
                
                if (BlendMode == 0) {

                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    

                }
                
                if (BlendMode == 3) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                
                // Time advances by deltaTime scaled by Speed; at Speed 10 and 0.02 s per frame it
                // gains 0.2 per frame. Once it passes 983 it wraps back to 0 and climbs again.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 983) {_TimeX = 0;
                }

				// Distortion is passed through unchanged.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_ColorX", Distortion);				
				// With _TimeX at 10 the value is 1170. Because _TimeX wraps past 983, the value
				// stays roughly between 1160 and 2143.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Value2", 1160f + _TimeX);
								
				return;

			}	

			if (CanvasImage != null) {	
				
				// _BlendOp is written again a few lines below in the same pass, so the shader ends
				// up with 939 + _TimeX rather than this value.
				CanvasImage.material.SetFloat ("_BlendOp", 1812f - _Alpha);
                
				
				_TimeX += Time.deltaTime * Speed;
				// This branch uses its own limit. Once _TimeX passes 204 it wraps back to 0.
				if (_TimeX > 204) {_TimeX = 0;
				}

				CanvasImage.material.SetFloat ("_Z", Distortion);				
				// For example, _TimeX at 100 gives 1039.
				CanvasImage.material.SetFloat ("_BlendOp", 939f + _TimeX);
				
				
			}	
			
		}	
	}
	/// <summary>
	/// A variant of UpdateEffect. Here too the ForceMaterial block sets ShaderChange to 1, and the
	/// rebuild block runs only when ShaderChange is 1.
	/// </summary>
	void Update1 ()
{		
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {
			
			CanvasImage = gameObject.GetComponent<Image>();
		}
		
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
			
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		
		// ShaderChange is set to 1, so this block runs once while a ForceMaterial is set.
		if (ShaderChange == 0 && ForceMaterial!= null) {
			
			ShaderChange = 1;
			
			if (tempMaterial !=null)
			{DestroyImmediate(tempMaterial);}
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = ForceMaterial;
			}

			// Unlike UpdateEffect, this path hides the adopted ForceMaterial and keeps it out of
			// the saved scene.
			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
						
			ForceMaterial.shader = Shader.Find(shader);
			
		}
		
		if (ForceMaterial == null && ShaderChange == 1)	{			
			
			if (tempMaterial !=null)
			{DestroyImmediate(tempMaterial);}			
			
			tempMaterial = new Material(Shader.Find(shader));	
			
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			
			if (CanvasSpriteRenderer != null) {				
				
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				
			} else if (CanvasImage != null) {
				
				CanvasImage.material = tempMaterial;
			}
			
			ShaderChange = 0;
			
		}
		
		if (ActiveChange) {

			if (CanvasSpriteRenderer != null) {				

				// _DstBlend is overwritten twice more at the end of this branch, so only the last
				// write reaches the shader. For reference, this line computes 150 when _Alpha is
				// 15.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 165f - _Alpha);
								
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {

					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow == true) {
						
						CanvasSpriteRenderer.receiveShadows = true;

                        // The shadow sub-branches pick different render queues: -123 when
                        // receiving shadows, -88 when casting only, and -11 when shadows are off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -123;
                        
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        
                    } else {
						
						CanvasSpriteRenderer.receiveShadows = false;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -88;
                        
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    }
                    
                } else {
                    
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
                    
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -11;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                
                // For BlendMode 0, _SrcBlend is set to 1 by the shadows-off branch, then to 0,
                // then to 1, so it ends at 1.
                if (BlendMode == 0) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 45);

                }
                
                if (BlendMode == 0) {

                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);                                        

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Mystic_Distortion", 1);

                }
                
                if (BlendMode == 2) {
                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 2);                    

                }
                
                // BlendMode 8 has two blocks, and they set different properties, so both writes
                // stand.
                if (BlendMode == 8) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 1);

                }
                
                // For BlendMode 3, _SrcBlend ends at 0 and _Alpha ends at 0, because the block
                // below writes _Alpha again.
                if (BlendMode == 3) {
                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);                    

                }
                
                if (BlendMode == 3) {
                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -67);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 55);

                }
                
                // BlendMode 6 is handled by this single block.
                if (BlendMode == 6) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 115);

                }
                
                if (BlendMode == 0) {
                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);                    

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }
                
                if (BlendMode == 8) {
                    
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 3);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 0);
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Distortion_Additive", 0);

                }
                
                _TimeX += Time.deltaTime * Speed;
                // The counter wraps to 964 rather than 0. After the first climb from 0, it cycles
                // between 964 and about 1878; for example, 1878.5 becomes 964.
                if (_TimeX > 1878) {_TimeX = 964;}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", Distortion);		
				// This second write to _DstBlend wins, so _TimeX 1000 gives 1290.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 290f + _TimeX);
								
				return;

			}	
			
			if (CanvasImage != null) {	
				
				// For example, _Alpha 54 gives 1900.
				CanvasImage.material.SetFloat ("_TimeX", 1954f - _Alpha);
                				
				_TimeX += Time.deltaTime * Speed;
				// This branch shares the _TimeX field with the sprite branch but uses its own wrap
				// range, 376 to 868. Only one of the two branches runs per pass.
				if (_TimeX > 868) {_TimeX = 376;}

				CanvasImage.material.SetFloat ("_DstBlend", Distortion);				
				CanvasImage.material.SetFloat ("Sprites/Default", 812f + _TimeX);
			}						


		}	
	}		

	/// <summary>
	/// Runs on the fixed physics step rather than once per rendered frame. XUpdate is called only
	/// while ActiveUpdate is true.
	/// </summary>
	void FixedUpdate ()

	{		
		if (ActiveUpdate) {
			XUpdate ();
		}		
		
	}

    void Reset()
    {
        // Clearing ShaderChange first means any ForceMaterial is treated as not yet adopted on the
        // next pass, so the adoption block runs again.
        ShaderChange = 0;
        Activate();

    }
}
