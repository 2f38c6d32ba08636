/*
 * Builds and attaches the heat effect's material to this object's SpriteRenderer or UI Image,
 * pushes effect values into it, and can put a shared default material back. The setup and apply
 * routines either make a private tempMaterial from the shader name in shader or reuse a supplied
 * ForceMaterial, and attach it to the SpriteRenderer when there is one, otherwise to the Image.
 * ShaderChange decides whether a pass rebuilds or reattaches that material, and ActiveChange
 * decides whether property values are written at all. The restore routines discard tempMaterial
 * and reattach defaultMaterial, with different hideFlags per renderer type. The update routines
 * run an apply pass only while ActiveUpdate is true.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour
{
	/// <summary>
	/// Public wrappers let other components trigger the private update, apply and refresh routines;
	/// each only forwards the call.
	/// </summary>
	public void CallUpdate(){XUpdate();}

	public void CallApply(){__BB_OBFUSCATOR_61();}

	public void CallApplyMaterialSettings(){ApplyMaterialSettings();}

	public void CallRefresh(){__BB_OBFUSCATOR_144();}

	/// <summary>
	/// The flag is written before the follow-up call, so anything that call reads already sees the
	/// new value.
	/// </summary>
	void FlagShaderChange()
	{
		ShaderChange = 1;
		__BB_OBFUSCATOR_130();
	}

	void ResetShaderChange()
	{
		ShaderChange = 0;
		__BB_OBFUSCATOR_115();
	}

	/// <summary>
	/// Clearing the flag makes the next ApplyMaterialSettings pass without a ForceMaterial destroy
	/// and rebuild tempMaterial before the update runs.
	/// </summary>
	void ResetShaderChangeAndUpdate()
	{
		ShaderChange = 0;
		XUpdate();
	}

	/// <summary>
	/// The SpriteRenderer takes precedence: the Image is used only when no SpriteRenderer is
	/// assigned, and with neither the material is built but attached to nothing.
	/// </summary>
	void SetupMaterial()
	{	
		// defaultMaterial is created only while missing, so repeated calls keep the first
		// instance, which the restore routines later reattach.
		if(defaultMaterial == null)
		defaultMaterial = new Material(Shader.Find("_2dxFX_FrozenTXT"));		
		
		if(ForceMaterial == null)
		{	
			// ActiveChange is raised only on this branch; with a ForceMaterial it keeps its
			// existing value, which decides whether the apply routines write properties.
			ActiveChange = true;
			// Each call builds a fresh material from the shader name held in shader.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;	
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;		
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;						
		}
		else
		{	
			// The supplied ForceMaterial is used by reference rather than copied; its shader is
			// swapped to the named one and it is hidden from the hierarchy.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;	
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;						
		}		
	}

	/// <summary>
	/// Same flow as SetupMaterial, but defaultMaterial comes from a different shader name,
	/// tempMaterial is hidden and ForceMaterial is left visible.
	/// </summary>
	void SetupMaterialAlternate()
	{
		if(defaultMaterial == null)
		defaultMaterial = new Material(Shader.Find("_SrcBlend"));

		if(ForceMaterial == null)
		{
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;
		}
	}
	
	/// <summary>
	/// Acts only in edit mode. DestroyImmediate is used because deferred Destroy cannot be used
	/// outside play mode.
	/// </summary>
	void RestoreDefaultMaterialInEditor()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
				DestroyImmediate(tempMaterial);
				
			// activeSelf checks only this object's own flag, not its parents'; an inactive object
			// keeps whatever material it currently references.
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				// The flags are set on defaultMaterial itself, since the renderer now references
				// it. This variant leaves it visible on both paths.
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Differs from RestoreDefaultMaterialInEditor only in hiding defaultMaterial when it goes onto
	/// a SpriteRenderer.
	/// </summary>
	void RestoreDefaultMaterialInEditorHideSprite()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Hides defaultMaterial only on the Image path, leaving it visible on a SpriteRenderer.
	/// </summary>
	void RestoreDefaultMaterialInEditorHideImage()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Same behaviour as RestoreDefaultMaterialInEditorHideSprite.
	/// </summary>
	void RevertDefaultMaterialInEditorHideSprite()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Hides defaultMaterial whichever renderer receives it.
	/// </summary>
	void RestoreDefaultMaterialInEditorHideBoth()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
				DestroyImmediate(tempMaterial);
				
			if(gameObject.activeSelf && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Unlike the editor variants, this has no play-mode guard and does not destroy tempMaterial,
	/// so it also runs at runtime and tempMaterial stays alive.
	/// </summary>
	void RestoreDefaultMaterial()
	{
		if(gameObject.activeSelf && defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	/// <summary>
	/// Runtime counterpart that hides defaultMaterial only on the Image path.
	/// </summary>
	void RestoreDefaultMaterialHideImage()
	{
		if(gameObject.activeSelf && defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	/// <summary>
	/// Runtime counterpart that hides defaultMaterial only on the SpriteRenderer path;
	/// RevertDefaultMaterialHideSprite below does the same.
	/// </summary>
	void RestoreDefaultMaterialHideSprite()
	{
		if(gameObject.activeSelf && defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	void RevertDefaultMaterialHideSprite()
	{
		if(gameObject.activeSelf && defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}
	
	/// <summary>
	/// Runs in three stages: find the renderer components, choose and attach a material according
	/// to ShaderChange and ForceMaterial, then write effect values if ActiveChange is set.
	/// </summary>
	void ApplyMaterialSettings()
	{
		// Components are looked up only while the field is empty, so an assigned reference is
		// never replaced.
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		CanvasImage = gameObject.GetComponent<Image>();

		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		
	// With ShaderChange 0 and a ForceMaterial, tempMaterial is discarded and ForceMaterial
	// attached. The flag stays 0, so this branch repeats on every call.
	if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;
			
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);

			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;	
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;			
			
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}
		
		
		// Skipped whenever the block above ran, since that requires a ForceMaterial. Setting the
		// flag to 1 below makes later calls keep the same tempMaterial until the flag is cleared,
		// for example by ResetShaderChange.
		if(ForceMaterial == null && ShaderChange == 0)
		{			
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;	
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;			
			
			ShaderChange = 1;
		}				
		
		// When ActiveChange is false, the material is attached but none of its values are touched.
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
					// The value sent is 562 minus _Alpha; for example, _Alpha 2 gives 560.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Pixel8bitsBW",562-_Alpha);
					// Shadows are cast only when both the shared _2DxFX.ActiveShadow and this
					// object's AddShadow are true.
					if(_2DxFX.ActiveShadow && AddShadow)
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if(ReceivedShadow)
						{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -37;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						}
						else
						{
						CanvasSpriteRenderer.receiveShadows = false;	
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 151;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);							
						}
					}
					else				
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -125;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);						
					}				
			
					// These blocks run one after another, and several test the same mode, so later
					// writes replace earlier ones. For BlendMode 0, _SrcBlend ends at 3,
					// Sprites/Default at 6, _BlendOp at 0 and _DstBlend at 1. For mode 1,
					// _SrcBlend ends at 1 after briefly being 2. Modes 2, 4 and 5 match no block.
					if(BlendMode == 0)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp" , -65);
					}
					
						if(BlendMode == 0)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend" , 1);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp" , 1);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2" , 0);						
						}

						if(BlendMode == 6)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1" , 2);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend" , 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default" , 6);						
						}
						
						if(BlendMode == 1)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z" , 0);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp" , 0);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2" , 1);						
						}

						if(BlendMode == 3)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/SkyCloud" , 6);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX" , 0);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4" , 0);						
						}
						
						if(BlendMode == 7)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT" , 5);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend" , -92);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion" , 72);							
						}
		
						if(BlendMode == 7)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend" , 1);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("TValue" , 8);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha" , -75);						
						}

						if(BlendMode == 1)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp" , 0);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend" , 2);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend" , 1);							
						}
		
						if(BlendMode == 0)
						{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend" , 3);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default" , 6);		
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp" , 0);							
						}

					// Heat and Speed are written after the shadow and blend values.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default",Heat);
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",Speed);		
			}
			else
			if(CanvasImage != null)
			{
					// The Image path writes only three floats, all to the same property, so Speed
					// is the value that remains. Shadow and blend settings are not applied here.
					CanvasImage.material.SetFloat("_DstBlend",397-_Alpha);
					CanvasImage.material.SetFloat("_DstBlend",Heat);
					CanvasImage.material.SetFloat("_DstBlend",Speed);				
			}
		}		
	}

	/// <summary>
	/// Same stages as ApplyMaterialSettings with different flag handling and property names. The
	/// ForceMaterial branch raises ShaderChange, so it runs once, while the temp branch leaves it
	/// at 0.
	/// </summary>
	void ApplyMaterialSettingsAlternate()
	{
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		CanvasImage = gameObject.GetComponent<Image>();

		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		if(ShaderChange == 0 && ForceMaterial != null)
		{
			// Raising the flag limits this branch to one run until ShaderChange is reset.
			ShaderChange = 1;

			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);

			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}

		if(ForceMaterial == null && ShaderChange == 0)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;

			// ShaderChange stays 0, so tempMaterial is destroyed and rebuilt on every call while
			// no ForceMaterial is set.
			ShaderChange = 0;
		}

		if(!ActiveChange)
		return;

		if(CanvasSpriteRenderer != null)
		{
			Material spriteMaterial = CanvasSpriteRenderer.sharedMaterial;
			// Here the constant is 1779; for example, _Alpha 4 gives 1775.
			spriteMaterial.SetFloat("_SrcBlend",1779-_Alpha);

			bool castShadow = _2DxFX.ActiveShadow && AddShadow;
			CanvasSpriteRenderer.shadowCastingMode = castShadow ? UnityEngine.Rendering.ShadowCastingMode.On : UnityEngine.Rendering.ShadowCastingMode.Off;
			// Receiving shadows is switched on in all three cases below, unlike in
			// ApplyMaterialSettings.
			CanvasSpriteRenderer.receiveShadows = true;
			if(!castShadow)
			{
				spriteMaterial.renderQueue = 18;
				spriteMaterial.SetInt("_OffsetX", 0);
			}
			else if(ReceivedShadow)
			{
				spriteMaterial.renderQueue = 96;
				spriteMaterial.SetInt("_Alpha", 0);
			}
			else
			{
				spriteMaterial.renderQueue = 30;
				spriteMaterial.SetInt("2DxFX/Standard/IcedFX", 0);
			}

			// Only one case runs. BlendMode 2 and 3, negative values and values above 7 write
			// nothing. Within a case a repeated name keeps its last value: case 0 leaves _DstBlend
			// at 0, and case 1 leaves _DstBlend at 5 and _SrcBlend at 0.
			switch(BlendMode)
			{
				case 0:
					spriteMaterial.SetInt("_Sat", 1);
					spriteMaterial.SetInt("TurnToLiquid", 0);
					spriteMaterial.SetInt("_DstBlend", 102);
					spriteMaterial.SetInt("_DstBlend", 0);
					spriteMaterial.SetInt("_OffsetX", 3);
					spriteMaterial.SetInt("_SrcBlend", -25);
					break;
				case 1:
					spriteMaterial.SetInt("_SrcBlend", 0);
					spriteMaterial.SetInt("_DstBlend", 0);
					spriteMaterial.SetInt("_MainTex2", 0);
					spriteMaterial.SetInt("_DstBlend", 5);
					spriteMaterial.SetInt("_SrcBlend", 0);
					spriteMaterial.SetInt("_OffsetX", 1);
					break;
				case 4:
					spriteMaterial.SetInt("_Alpha", 0);
					spriteMaterial.SetInt("_DstBlend", 5);
					spriteMaterial.SetInt("_EdgeSize", 0);
					break;
				case 5:
					spriteMaterial.SetInt("_BlendOp", 7);
					spriteMaterial.SetInt("_OffsetY", 5);
					spriteMaterial.SetInt("_Speed", 0);
					break;
				case 6:
					spriteMaterial.SetInt("_SrcBlend", 0);
					spriteMaterial.SetInt("_DistanceX", 0);
					spriteMaterial.SetInt("_DstBlend", 1);
					break;
				case 7:
					spriteMaterial.SetInt("_SrcBlend", 8);
					spriteMaterial.SetInt("Sprites/Default", 0);
					spriteMaterial.SetInt("_Alpha", 1);
					spriteMaterial.SetInt("_OffsetY", 0);
					spriteMaterial.SetInt("2DxFX/AL/Pixel8bitsBW", 28);
					spriteMaterial.SetInt("_DstBlend", -111);
					break;
			}

			spriteMaterial.SetFloat("_DstBlend",Heat);
			spriteMaterial.SetFloat("_BlendOp",Speed);
		}
		else
		if(CanvasImage != null)
		{
			// The Image path uses separate property names for the alpha-derived value (317 minus
			// _Alpha), Heat and Speed.
			CanvasImage.material.SetFloat("_BlendOp",317-_Alpha);
			CanvasImage.material.SetFloat("_Value3",Heat);
			CanvasImage.material.SetFloat("_Value4",Speed);
		}
	}

	/// <summary>
	/// While ActiveUpdate is false, the attached material and its values are left exactly as they
	/// are.
	/// </summary>
	void UpdateWhenActive()
	{
		
		if(ActiveUpdate)
		{
		ApplyMaterialSettings();
		}
	
	}

	/// <summary>
	/// Alternate counterpart gated by the same ActiveUpdate flag.
	/// </summary>
	void UpdateAlternateWhenActive()
	{
		if(ActiveUpdate)
		{
		ApplyMaterialSettingsAlternate();
		}
	}
}
