/*
 * Chooses which material a sprite or UI image renders with, then pushes this effect's settings
 * into that material. It first looks up the components on the same GameObject. It then assigns
 * either a caller-supplied ForceMaterial or a new tempMaterial built from the shader name, and the
 * SpriteRenderer takes priority when both components exist. ShaderChange records which of the two
 * materials is in use, so the fill methods switch materials only when ForceMaterial appears or
 * disappears. ActiveChange gates the writing of shadow, render-queue, blend and Metal/_Alpha
 * values, and defaultMaterial is created on demand and put back when the effect is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_MetalFX : MonoBehaviour
{
	/// <summary>
	/// Re-applies the material only while ActiveUpdate is set; otherwise a call does nothing.
	/// </summary>
	void UpdateIfActive()
	{
		if (ActiveUpdate)
		{
			UpdateMaterial();
		}
	}

	void ResetShader()
	{
		// Zeroing ShaderChange makes the next FillComponets or FillComponentsMotion call treat a
		// present ForceMaterial as new, destroying tempMaterial and assigning the forced material
		// again.
		ShaderChange = 0;
		UpdateMaterial();
	}
	
	/// <summary>
	/// Assigns a material to whichever component is present, with the SpriteRenderer taking
	/// priority. Without ForceMaterial it builds a new tempMaterial from the shader name and clears
	/// ActiveChange. With one, it replaces that material's shader and hides it in the hierarchy.
	/// </summary>
	void SetupShader()
	{
	
		// defaultMaterial is created once and kept so that CleanupInEditor and DisposeMaterial can
		// restore the component later.
		if (defaultMaterial == null)
		{
		
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

	    if (ForceMaterial == null)
		{
			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader));
			
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
			   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			
			else if(CanvasImage != null)
			   CanvasImage.material = tempMaterial;

			
			return;
		
		}
		
		// The supplied Material is changed in place, so anything else sharing that same instance
		// also renders with this shader.
		ForceMaterial.shader = Shader.Find(shader);
		
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		
		
		if (CanvasSpriteRenderer != null)
		       CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			   
		else if(CanvasImage != null)
		    CanvasImage.material = ForceMaterial;
			return;
	}

	void GetComponents()
	{
        // A missing component leaves the existing reference unchanged rather than clearing it, and
        // both fields end up set when the object has an Image and a SpriteRenderer.
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }


        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
	}
	



	void CleanupInEditor()
	{
        // Runs only in edit mode. DestroyImmediate is used because deferred Destroy is not allowed
        // outside play mode.
        if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			// The default is restored only on an active object; an inactive object keeps whatever
			// material it had.
			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // Because sharedMaterial is now defaultMaterial itself, this flag changes the
                    // shared default instance. The Image branch below sets HideInHierarchy on it
                    // instead.
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
			}
		}
	}

	/// <summary>
	/// Same assignment as SetupShader, except that a supplied ForceMaterial is left visible with
	/// HideFlags.None instead of being hidden in the hierarchy.
	/// </summary>
	void CheckMaterial()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		
		if (ForceMaterial == null)
		{
			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader));
			
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
			   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			
			else if(CanvasImage != null)
			   CanvasImage.material = tempMaterial;
			return;
		
		}
		
		ForceMaterial.shader = Shader.Find(shader);
		
		ForceMaterial.hideFlags = HideFlags.None;
		
		
		if (CanvasSpriteRenderer != null)
		       CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			   
		else if(CanvasImage != null)
		    CanvasImage.material = ForceMaterial;
			return;
	}

	void DisposeMaterial()
	{
		// Puts defaultMaterial back without destroying tempMaterial, unlike CleanupInEditor, and
		// is not limited to edit mode.
		if (this.gameObject.activeSelf == true && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	/// <summary>
	/// Performs the same lookup as GetComponents, overwriting a reference only when the component
	/// is found.
	/// </summary>
	void FindComponents()
	{
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }


        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
	}

	/// <summary>
	/// Works in three steps: fill missing component references, swap materials if ForceMaterial has
	/// been added or removed since the last call, then write the effect parameters when
	/// ActiveChange is set. The ShaderChange checks make each swap happen once per transition
	/// rather than on every call.
	/// </summary>
	void FillComponets()
	{
		// Only null references are filled, so a component found earlier is kept across calls.
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
	    {
	    	CanvasImage = this.gameObject.GetComponent<Image>();
	    }
	    if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
	    {
	    	CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	    }
	    // ShaderChange at 0 with a ForceMaterial present means the forced material has not been
	    // applied yet. The temporary material is destroyed before the swap.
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
			// With ActiveChange set here, the parameter block below writes to the supplied material
			// during this call.
			ActiveChange = true;
			
		}

		
		// Once the supplied material is dropped, tempMaterial is destroyed and rebuilt once. This
		// keeps one live instance, but any values set on the old one are lost.
		if (ForceMaterial == null && ShaderChange == 1)
		{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}

				// The shader is looked up by name again here, so a changed shader string takes
				// effect in the rebuilt material.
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
			
			// Returning to 0 lets a later ForceMaterial assignment be picked up by the first
			// branch again.
			ShaderChange = 0;
		}

	    if (ActiveChange == true)
	    {
	    	
	    	if (CanvasSpriteRenderer != null)
	    	{
	    		// Worked number: with _Alpha at 2 this property receives 1640. Metal is written
	    		// last, after the shadow and blend settings.
	    		CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", 1642 - _Alpha);
	    		// Shadow settings apply only when both the global _2DxFX.ActiveShadow switch and
	    		// this component's AddShadow are on. Otherwise the else branch sets casting off and
	    		// receiving off.
	    		if (_2DxFX.ActiveShadow == true && AddShadow == true)
	    		{
		    		CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On ;
		    		// Receiving shadows selects one renderQueue and integer flag; casting only
		    		// selects the other pair.
		    		if (ReceivedShadow == true)
		    		{
		    			CanvasSpriteRenderer.receiveShadows = true;
		    			CanvasSpriteRenderer.sharedMaterial.renderQueue = 14;
		    			CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
		    		}
		    		else
		    		{
		    			CanvasSpriteRenderer.receiveShadows = false;
		    			CanvasSpriteRenderer.sharedMaterial.renderQueue = -19;
		    			CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 1);
		    		}
	    		}
	    		else
	    		{
		    		CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		    		CanvasSpriteRenderer.receiveShadows = false;
		    		CanvasSpriteRenderer.sharedMaterial.renderQueue = -68;
		    		CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorG", 1);
	    		}
	    		
		    	// Each BlendMode value is tested by its own if, not else-if, so every block
		    	// matching the current mode runs in order. Values with no block here, such as 6 or
		    	// 7, change no blend properties.
		    	if(BlendMode == 0)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Liquify", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Hole", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 93);
		    	}
		    	

		    	if(BlendMode == 1)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
		    	}

		    	if(BlendMode == 2)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorB", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 2);
		    	}

		    	if(BlendMode == 5)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
		    	}

		    	if(BlendMode == 8)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Gradient", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel", 1);
		    	}

		    	if(BlendMode == 4)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 72);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 104);
		    	}
		    	if(BlendMode == 8)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -94);
		    	}
		    	
		    	if(BlendMode == 3)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
		    	}

		    	
		    	if(BlendMode == 3)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
		    	}

	    		CanvasSpriteRenderer.sharedMaterial.SetFloat("_OutLineSpread", Metal);
	    		
	    	}
	    	else if (CanvasImage != null)
	    	{ 
	    		// The Image branch sets only these two floats; shadow, render-queue and BlendMode
	    		// settings reach the SpriteRenderer only. With _Alpha at 5 the first value becomes
	    		// 1470.
	    		CanvasImage.material.SetFloat("_Z", 1475 - _Alpha);
	    		CanvasImage.material.SetFloat("_DstBlend", Metal);
	    	}
	    	
	    }
	
	
	}

	/// <summary>
	/// Same as SetupShader, except that the tempMaterial path sets ActiveChange to true. A
	/// following fill call then writes the effect parameters into the new material.
	/// </summary>
	void SetupDefaultShader()
	{
	
		if (defaultMaterial == null)
		{
		
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

	    if (ForceMaterial == null)
		{
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
			   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			
			else if(CanvasImage != null)
			   CanvasImage.material = tempMaterial;

			
			return;
		
		}
		
		ForceMaterial.shader = Shader.Find(shader);
		
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		
		
		if (CanvasSpriteRenderer != null)
		       CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			   
		else if(CanvasImage != null)
		    CanvasImage.material = ForceMaterial;
			return;
	}

	/// <summary>
	/// Public entry that reapplies the material through UpdateMaterial without resetting
	/// ShaderChange, unlike ResetShader.
	/// </summary>
	public void ResetMaterial()
	{
		UpdateMaterial();
	}

	/// <summary>
	/// Follows the same three steps as FillComponets, with the same ShaderChange transitions. The
	/// parameter block writes a different set of property names and constants.
	/// </summary>
	void FillComponentsMotion()
	{
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
	    {
	    	CanvasImage = this.gameObject.GetComponent<Image>();
	    }
	    if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
	    {
	    	CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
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
			ActiveChange = true;
			
		}

		
		if (ForceMaterial == null && ShaderChange == 1)
		{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}

				tempMaterial = new Material(Shader.Find(shader));

				// Unlike FillComponets, the rebuilt temporary material is hidden in the hierarchy.
				tempMaterial.hideFlags = HideFlags.HideInHierarchy;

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
	    		// With _Alpha at 4 this writes 375.
	    		CanvasSpriteRenderer.sharedMaterial.SetFloat("EValue", 379 - _Alpha);
	    		if (_2DxFX.ActiveShadow == true && AddShadow == true)
	    		{
		    		CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On ;
		    		if (ReceivedShadow == true)
		    		{
		    			CanvasSpriteRenderer.receiveShadows = true;
		    			CanvasSpriteRenderer.sharedMaterial.renderQueue = -75;
		    			CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind2", 1);
		    		}
		    		else
		    		{
		    			CanvasSpriteRenderer.receiveShadows = false;
		    			CanvasSpriteRenderer.sharedMaterial.renderQueue = -129;
		    			CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
		    		}
	    		}
	    		else
	    		{
		    		CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		    		CanvasSpriteRenderer.receiveShadows = false;
		    		CanvasSpriteRenderer.sharedMaterial.renderQueue = -159;
		    		CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
	    		}
	    		
		    	// As in FillComponets, every matching BlendMode block runs; here modes 3 and 8 set
		    	// no blend properties.
		    	if(BlendMode == 0)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 10);
		    	}
		    	

		    	if(BlendMode == 1)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
		    	}

		    	if(BlendMode == 7)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
		    	}

		    	if(BlendMode == 5)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 0);
		    	}

		    	if(BlendMode == 6)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
		    	}

		    	if(BlendMode == 2)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pixel8bitsGB", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -85);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/NoiseAnimated", -61);
		    	}
		    	if(BlendMode == 2)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", -31);
		    	}
		    	
		    	if(BlendMode == 1)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
		    	}

		    	
		    	if(BlendMode == 4)
		    	{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
		    	}

	    		// Metal goes to the sprite material last, after the mode-specific integers.
	    		CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color2", Metal);
	    		
	    	}
	    	else if (CanvasImage != null)
	    	{ 
	    		// Image path: 151 minus _Alpha, so an _Alpha of 1 writes 150.
	    		CanvasImage.material.SetFloat("_SrcBlend", 151 - _Alpha);
	    		CanvasImage.material.SetFloat("_Z", Metal);
	    	}
	    	
	    }
	
	
	}
}
