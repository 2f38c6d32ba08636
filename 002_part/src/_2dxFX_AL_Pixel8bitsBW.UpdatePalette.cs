/*
 * Each frame, Update swaps in a shader material and then writes effect settings into it, and
 * UpdatePalette runs the same sequence with different property names and numbers. Both first cache
 * the Image and SpriteRenderer found on the same GameObject, and the SpriteRenderer wins when both
 * exist. While ShaderChange is 0 they install a material once, either ForceMaterial with its
 * shader replaced or a new tempMaterial, and then set ShaderChange to 1. When ActiveChange is
 * true, they set shadow options, render queue and BlendMode-dependent integers on a sprite's
 * shared material, or four floats on an Image's material. The remaining helpers re-cache
 * components, call UpdateInEditor only when ActiveUpdate is set, or put defaultMaterial back in
 * edit mode.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour {


	/// <summary>
	/// A field is looked up only while it is still null, so a component added after the first
	/// successful lookup is not noticed by this check.
	/// </summary>
	void Update () {		
		///CHANGE DEFAULT MATERIAL///                                
		if (CanvasImage == null) { 
			
			
			if (gameObject.GetComponent<Image>() != null) { 
				
				CanvasImage = gameObject.GetComponent<Image>(); 
				

			} 
		}
		
		if (CanvasSpriteRenderer == null) { 
			
			
			if (gameObject.GetComponent<SpriteRenderer>() != null) { 
				
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); 
				

			} 
		}
		
		
		// ShaderChange is set to 1 first, so this branch and the next one cannot both run in the
		// same call. Of the two branches, only this one sets ActiveChange.
		if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;


            // Any earlier temporary material is destroyed here, because the renderer is about to
            // point at ForceMaterial and nothing would reference the temporary one afterwards.
            if (tempMaterial != null) {
            	DestroyImmediate(tempMaterial);
            }

            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

               } else if (CanvasImage != null) {

            CanvasImage.material = ForceMaterial; 
        
        }


            ForceMaterial.hideFlags = HideFlags.None;
            // Shader.Find looks the shader up by the name held in the shader field. The result is
            // assigned onto the ForceMaterial asset itself, so every other object sharing that
            // material changes too.
            ForceMaterial.shader = Shader.Find (shader);

            ActiveChange = true;
										
		}

		
        // This branch only runs when no ForceMaterial is set. It replaces any previous
        // tempMaterial with a fresh one built from the same shader name.
        if (ForceMaterial == null && ShaderChange == 0 ) { 
        	
        	
        	
            if (tempMaterial != null)
					{
						DestroyImmediate(tempMaterial);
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
        
        
        
        
        
        
		///CHANGE DEFAULT MATERIAL///
		
		
                        
        if (ActiveChange) {


            // Writes go to sharedMaterial, which at this point is whichever material the install
            // step left on the renderer.
            if (CanvasSpriteRenderer != null) {
                //Update info//
		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", 1540 - _Alpha);




                // Shadows are cast only when both the global _2DxFX.ActiveShadow flag and this
                // component's AddShadow are on. Otherwise casting and receiving are both switched
                // off.
                if (_2DxFX.ActiveShadow && AddShadow == true) {
                    //CANVAS//
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true) {

                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 3;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);

                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -31;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);

                    }

                    //CANVAS//
                } else {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 107;
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);

                }



                // These checks are separate if statements rather than else-if, so every block
                // whose number matches runs in order, and a later write to the same property
                // replaces an earlier one.
                if (BlendMode == 0)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/IcedFX",92); 


					}

                // BlendMode 1 matches three blocks: this one, the one setting _Z to 0, and the one
                // setting _Z to -124. _Z therefore ends at -124.
                if (BlendMode == 1)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0); 


					}

                // BlendMode 3 also matches the later block, so _BlendOp is set to 6 here and then
                // to 5 there. BlendMode values 2, 4 and 5 match no block in this method.
                if (BlendMode == 3)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",4);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",6); 


					}

                if (BlendMode == 6)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",5);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1); 


					}

                if (BlendMode == 1)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/PatternAdditive",0); 


					}

                if (BlendMode == 7)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",29);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",93); 


					}

                if (BlendMode == 1)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX",8);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-124); 


					}

                if (BlendMode == 3)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",5);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1); 


					}

                if (BlendMode == 8)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",3);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT",6); 


					}




                // These three floats are written every time, whatever the BlendMode, after the
                // mode-specific integers.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DistanceY",_Size);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/Jelly",_Offset);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("EValue",_Offset2);



        //RENDER BASIC SETTING//
        if (CanvasSpriteRenderer.sprite != null) {
            // The mip bias is set on the texture asset behind the sprite, so it affects every
            // sprite that uses that texture.
            GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 383;
			// This changes the texture asset itself, so every sprite that uses the texture is
			// affected. It runs only when a sprite is assigned.
			GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
        }
        //RENDER BASIC SETTING//



		} else if (CanvasImage != null) {

					// The Image path sets only these four floats. It takes no shadow, render-queue
					// or BlendMode settings, because those are written only through a
					// SpriteRenderer.
					CanvasImage.material.SetFloat ("_MainTex2",1242 - _Alpha);
                                        CanvasImage.material.SetFloat ("_DstBlend",_Size);
                                        CanvasImage.material.SetFloat ("_Alpha",_Offset);
                                        CanvasImage.material.SetFloat ("_BlendOp",_Offset2); 

        }


								}

		}

	/// <summary>
	/// Unlike the null-guarded lookups in Update, this overwrites both fields whenever the
	/// component exists. It leaves a field unchanged when the component is absent.
	/// </summary>
	void FindCanvasComponents () {
		if (gameObject.GetComponent<Image>() != null) {
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// UpdateInEditor is called only when ActiveUpdate is true. Otherwise this does nothing.
	/// </summary>
	void UpdateIfActive () {
		if (ActiveUpdate) {
			UpdateInEditor();
		}
	}

	/// <summary>
	/// This follows the same steps as Update, including the once-only material install driven by
	/// ShaderChange. It differs only in the properties and numbers written once ActiveChange is
	/// true.
	/// </summary>
	void UpdatePalette () {		
		///CHANGE DEFAULT MATERIAL///                                
		if (CanvasImage == null) { 
			
			
			if (gameObject.GetComponent<Image>() != null) { 
				
				CanvasImage = gameObject.GetComponent<Image>(); 
				

			} 
		}
		
		if (CanvasSpriteRenderer == null) { 
			
			
			if (gameObject.GetComponent<SpriteRenderer>() != null) { 
				
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); 
				

			} 
		}
		
		
		// This is the ForceMaterial path again, and it is the only place in this method that turns
		// ActiveChange on.
		if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;


            if (tempMaterial != null) {
            	DestroyImmediate(tempMaterial);
            }

            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

               } else if (CanvasImage != null) {

            CanvasImage.material = ForceMaterial; 
        
        }


            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find (shader);

            ActiveChange = true;
										
		}

		
        // ShaderChange is set to 1 at the end of this branch, so the temporary material is
        // built once while no ForceMaterial is set.
        if (ForceMaterial == null && ShaderChange == 0 ) { 
        	
        	
        	
            if (tempMaterial != null)
					{
						DestroyImmediate(tempMaterial);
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
        
        
        
        
        
        
		///CHANGE DEFAULT MATERIAL///
		
		
                        
        if (ActiveChange) {


            if (CanvasSpriteRenderer != null) {
                //Update info//
		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2", 165 - _Alpha);




                // The same two flags gate shadow casting as in Update. Only the render queues and
                // the integer written in each case differ.
                if (_2DxFX.ActiveShadow && AddShadow == true) {
                    //CANVAS//
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true) {

                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 171;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 0);

                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -23;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);

                    }

                    //CANVAS//
                } else {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -43;
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);

                }



                // In this method, BlendMode 4 matches three blocks: _DstBlend ends at 1 and
                // _BlendOp ends at 0. BlendMode 8 also matches three blocks, so _BlendOp ends at
                // -119 and _DstBlend at 109.
                if (BlendMode == 0)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",72); 


					}

                if (BlendMode == 1)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1); 


					}

                if (BlendMode == 4)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8); 


					}

                if (BlendMode == 4)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",2);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0); 


					}

                if (BlendMode == 4)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",4);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipDown",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",1); 


					}

                if (BlendMode == 8)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-119);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",4); 


					}

                if (BlendMode == 8)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Slim",0);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",109); 


					}

                if (BlendMode == 6)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",1);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1); 


					}

                if (BlendMode == 8)
					{
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",8);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",8);
										CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",0); 


					}




                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend",_Size);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend",_Offset);
                // Both of these lines write _SrcBlend, so _Offset2 is the value that remains. The
                // _SrcBlend written by any BlendMode block above is also replaced.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend",_Offset2);



        //RENDER BASIC SETTING//
        if (CanvasSpriteRenderer.sprite != null) {
            // As in Update, this changes the shared texture asset and runs only when a sprite is
            // assigned.
            GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 909;
			GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
        }
        //RENDER BASIC SETTING//



		} else if (CanvasImage != null) {

					// Here _Alpha is subtracted from 1118. For example, an _Alpha of 18 writes
					// 1100.
					CanvasImage.material.SetFloat ("_2dxFX_ShadowTXT",1118 - _Alpha);
                                        CanvasImage.material.SetFloat ("_SrcBlend",_Size);
                                        CanvasImage.material.SetFloat ("_BlendOp",_Offset);
                                        CanvasImage.material.SetFloat ("_InOut",_Offset2); 

        }


								}

		}

	/// <summary>
	/// This behaves the same as UpdateIfActive: UpdateInEditor runs only when ActiveUpdate is set.
	/// </summary>
	void UpdatePaletteIfActive () {
		if (ActiveUpdate) {
			UpdateInEditor();
		}
	}

	/// <summary>
	/// This acts only in the editor outside play mode. tempMaterial is destroyed even when the
	/// object is inactive, while defaultMaterial is reassigned only when activeSelf is true. The
	/// object's own active flag is checked, not its parents'.
	/// </summary>
	void RestoreDefaultMaterialInEditor () {
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (gameObject.activeSelf && defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// Here the sprite's restored material is left visible, while the Image branch
					// hides its material from the hierarchy.
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// This matches RestoreDefaultMaterialInEditor except that the hideFlags are swapped. The
	/// sprite material is hidden from the hierarchy and the Image material is left visible.
	/// </summary>
	void ResetDefaultMaterialInEditor () {
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (gameObject.activeSelf && defaultMaterial != null) {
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

	/// <summary>
	/// With ShaderChange at 1, neither material-install branch in Update or UpdatePalette runs
	/// again. The current material is kept and only UpdateInEditor is called.
	/// </summary>
	void ForceShaderRefresh () {
		ShaderChange = 1;
		UpdateInEditor();
	}
}
