/*
 * Switches a sprite's or UI image's material between a generated or assigned effect material and a
 * fallback "Sprites/Default" material, and pushes effect settings into it. Most small entry points
 * set or clear the ShaderChange flag and then call SettingsApply or RestoreDefaultMaterial, which
 * live elsewhere in this partial class; several only call SettingsApply when ActiveUpdate is set.
 * ApplySettings and ApplySettingsAlternate cache the Image and SpriteRenderer, swap materials
 * based on ForceMaterial and ShaderChange, and, when ActiveChange is true, write shadow, render
 * queue, blend and effect values onto the material. Whenever both components are present, the
 * SpriteRenderer is used.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Rendering;

[ExecuteInEditMode]
[System.Serializable]
[AddComponentMenu("2DxFX/Advanced Lightning/Heat")]

//Create Menu In Inspector
public partial class _2dxFX_AL_Heat : MonoBehaviour {


    //Set Material
    [HideInInspector]
    public Material ForceMaterial;
	/// <summary>
	/// Picks the receiveShadows and render queue branch, but only when the shadow branch in the
	/// apply methods is taken.
	/// </summary>
	[HideInInspector]
	public bool ReceivedShadow;
	/// <summary>
	/// Selects which SetInt blocks run in the apply methods. Some values match several blocks,
	/// which run in source order, so the last write to a name wins: BlendMode 5 in ApplySettings
	/// sets _DstBlend to 1 and then to -60.
	/// </summary>
	[HideInInspector]
	public int BlendMode;

    // Change Shader in Editor Play or Non-Play
    [HideInInspector]
    public int ShaderChange;

    /// <summary>
    /// Material instance created by this component; every path that replaces it calls
    /// DestroyImmediate on the old one first.
    /// </summary>
    private Material tempMaterial;
    /// <summary>
    /// Created on first use by ApplyMaterial or ApplyMaterialActive and put back on the renderer by
    /// the cleanup and restore methods.
    /// </summary>
    private Material defaultMaterial;

    // Image and Sprite References
    private Image CanvasImage;
    /// <summary>
    /// Checked before CanvasImage in every assignment, so an object with both components only ever
    /// has its SpriteRenderer changed.
    /// </summary>
    private SpriteRenderer CanvasSpriteRenderer;


	/// <summary>
	/// Does nothing unless ActiveUpdate is set; UpdateShader, UpdateValues, UpdateRefresh and
	/// UpdateEffect follow the same pattern.
	/// </summary>
	void UpdateMaterials()
	{
		if (ActiveUpdate) {

			SettingsApply ();
		}
	}


	/// <summary>
	/// ShaderChange is set before SettingsApply so the apply logic sees the request for a material
	/// change.
	/// </summary>
	void UseElseRender()
	{
		ShaderChange = 1;
		SettingsApply ();
	}


	/// <summary>
	/// Clears the flag before restoring, so a later ApplySettings call does not rebuild
	/// tempMaterial unless ForceMaterial is set.
	/// </summary>
	void UseDefaultRender()
	{
		ShaderChange = 0;
		RestoreDefaultMaterial ();
	}


	void UpdateShader()
	{
		if (ActiveUpdate) {

			SettingsApply ();
		}
	}


	/// <summary>
	/// Runs only in the editor outside play mode. tempMaterial is destroyed even when the object is
	/// inactive, but the default material is reassigned only while the object is active; it is left
	/// visible in the hierarchy.
	/// </summary>
	void CleanupMaterials()
	{
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null)
				{ DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf && defaultMaterial != null) {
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
	/// Runs in any mode and leaves tempMaterial alone. The sprite path hides the default material
	/// from the hierarchy, while the Image path leaves it visible.
	/// </summary>
	void RestoreDefaultMaterialHidden()
	{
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


	/// <summary>
	/// Same as CleanupMaterials, except the SpriteRenderer path hides the default material from the
	/// hierarchy.
	/// </summary>
	void CleanupMaterialsHidden()
	{
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null)
				{ DestroyImmediate(tempMaterial); }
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


	void UseElseRenderAndReset()
	{
		ShaderChange = 1;
		SettingsApply ();
	}


	void UseElseShader()
	{
		ShaderChange = 1;
		SettingsApply ();
	}


	/// <summary>
	/// With no ForceMaterial, ActiveChange is cleared, so the apply methods skip all property
	/// writes until something sets it again. With ForceMaterial, its shader is replaced by
	/// Shader.Find(shader) and it stays visible in the hierarchy.
	/// </summary>
	void ApplyMaterial()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material( Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = false;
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


	void UpdateValues()
	{
		if (ActiveUpdate) {

			SettingsApply ();
		}
	}


	void UpdateRefresh()
	{
		if (ActiveUpdate) {

			SettingsApply ();
		}
	}


	/// <summary>
	/// Same as ApplyMaterial, except ActiveChange is set to true, which enables the property
	/// writes, and a forced material is hidden from the hierarchy.
	/// </summary>
	void ApplyMaterialActive()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material( Shader.Find("Sprites/Default"));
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
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}




    // Cache References & Determine Shader and Blending Modes
    // Set Materials
    void ApplySettings()

	{
		// GetComponent runs only while the cached field is still null, so each component is looked
		// up once.
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
		// The flag is set to 1 and never cleared on this path, so the rebuild block below is
		// skipped while ForceMaterial stays assigned. Example: on a second call with ForceMaterial
		// still set, neither block runs and the renderer keeps its current material.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;

            if(tempMaterial != null)

                {  DestroyImmediate(tempMaterial); }
                if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find (shader);
		}
		// This runs once per shader change (ShaderChange 1) while no ForceMaterial is set, so the
		// material is rebuilt then. The old instance must be destroyed first.
		if (ForceMaterial == null && ShaderChange == 1) {
            if (tempMaterial != null)
                { DestroyImmediate(tempMaterial); }
                tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = 	tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange=0;
		}
		// When ActiveChange is false, no shadow, queue or property values are written in this
		// call.
		if (ActiveChange == true) {
		if (CanvasSpriteRenderer != null) {

			// Blocks below write "_SrcBlend" again for some BlendMode values: 0 writes -20, 6
			// writes 27, 7 writes 3 and 8 writes 1.
			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", 1930-_Alpha);

				// Shadow casting is turned on only when both _2DxFX.ActiveShadow and AddShadow are
				// true; otherwise shadows are switched off and the queue becomes -18.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
				if(ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -175; 
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_EdgeSize", 0);
					}
					else 
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -108; 
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipDown", 0);
					}
					
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -18; 
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 0);
				}


				// The BlendMode checks are independent ifs, not an else chain. 3 and 5 each match
				// two blocks, and 2 and 4 match none, leaving blend properties as they were.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -20);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_LightningTXT", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 0);
				}


				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Hologram", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}


			
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}


				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
				}
					

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -21);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -60);;
				}


				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 27);
				}


				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 7);
				}


				// These writes come after every BlendMode block, so they are the last values
				// assigned to these names in this call.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/Fire", Speed);



			}
		else
			if (CanvasImage != null) {
				// The Image path runs only when no SpriteRenderer was found, and it gets neither
				// shadow handling nor BlendMode blocks.
				CanvasImage.material.SetFloat ("_TimeX",1376-_Alpha);
				CanvasImage.material.SetFloat ("2DxFX/AL/Hologram3", Heat);
				CanvasImage.material.SetFloat ("_SrcBlend", Speed);



			}
	}
	}


	void UpdateEffect()
	{
		if (ActiveUpdate) {

			SettingsApply ();
		}
	}


	void RestoreDefaultRender()
	{
		ShaderChange = 0;
		RestoreDefaultMaterial ();
	}


    /// <summary>
    /// Mirrors ApplySettings with the flag logic inverted: with no ForceMaterial, flag 0 triggers a
    /// rebuild and then sets the flag to 1, so the next call skips the rebuild. With ForceMaterial
    /// set, the flag stays 0, so ForceMaterial is reassigned and its shader looked up again on
    /// every call.
    /// </summary>
    void ApplySettingsAlternate()

	{
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 0;

            if(tempMaterial != null)

                {  DestroyImmediate(tempMaterial); }
                if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find (shader);
		}
		if (ForceMaterial == null && ShaderChange == 0) {
            if (tempMaterial != null)
                { DestroyImmediate(tempMaterial); }
                tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = 	tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange=1;
		}
		// As in ApplySettings, property writes happen only while ActiveChange is true.
		if (ActiveChange == true) {
		if (CanvasSpriteRenderer != null) {

			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", 205-_Alpha);

				// Uses the same shadow gate as ApplySettings but different queues: -55 when
				// receiving shadows, -157 when not, and 52 with shadows off.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
				if(ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -55; 
						CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Distortion", 0);
					}
					else 
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -157; 
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					}
					
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 52; 
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
				}


				// BlendMode 0 matches three blocks here. They run in order, so "_Z" is written
				// twice and "_SrcBlend" ends at -82 after first being set to 6.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Hologram", 26);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}


				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/ColorChange", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
				}



		
				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
				}


				// "_SrcBlend" is written twice here, and 1 is the value left.
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FrozenTXT", 0);
				}


				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Frozen", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 100);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 83);
				}


				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/BlurHQ", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -82);
				}


				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}


				// "_DstBlend" ends at 6 because the write of 0 comes first.
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
				}


				// These two writes run for every BlendMode once the sprite branch is reached,
				// after all the blocks above.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/DestroyedFX", Speed);



			}
		else
			if (CanvasImage != null) {
				// On the Image path, "_DstBlend" is written with Heat and then with Speed, so it
				// ends holding Speed.
				CanvasImage.material.SetFloat ("Sprites/Default",317-_Alpha);
				CanvasImage.material.SetFloat ("_DstBlend", Heat);
				CanvasImage.material.SetFloat ("_DstBlend", Speed);



			}
	}
	}
}
