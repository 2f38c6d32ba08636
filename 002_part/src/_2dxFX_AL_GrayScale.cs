/*
 * Puts a material on the sprite renderer or UI image of the same object and writes effect values
 * into it. Start creates a fallback "Sprites/Default" material, then assigns either a new material
 * built from shader or ForceMaterial with its shader replaced. XAwake, XLateUpdate and XRefresh
 * follow one sequence: they look up the components if needed, react to ForceMaterial being set or
 * cleared through the ShaderChange flag, and, when ActiveChange is true, push shadow settings,
 * render queue, BlendMode-dependent integers and two floats. In the editor outside play mode,
 * XEditorRestore, XOnDisable and XOnDestroy destroy the temporary material and put defaultMaterial
 * back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu ("2DxFX/Advanced Lightning/GrayScale")]
[System.SerializableAttribute]
public partial class _2dxFX_AL_GrayScale : MonoBehaviour
{	
	//Here you can find all variables that you can modify by script

	// Variables

	//Custom Material
	[HideInInspector] public Material ForceMaterial;

	//Material Options
	[HideInInspector] public bool ReceivedShadow = false;
	/// <summary>
	/// Selects which groups of SetInt calls run in the update methods. The groups check values from
	/// 0 to 7, and any other value skips them all.
	/// </summary>
	[HideInInspector] public int BlendMode = 0;
	/// <summary>
	/// Flag with values 0 and 1. It becomes 1 once ForceMaterial has been applied, and goes back to
	/// 0 when ForceMaterial is cleared and a fresh temporary material is built.
	/// </summary>
	[HideInInspector] public int ShaderChange = 0;
	/// <summary>
	/// Material created by this component when ForceMaterial is absent. It is destroyed before
	/// every replacement and in the editor teardown methods.
	/// </summary>
	Material tempMaterial;
	/// <summary>
	/// Created once in Start from "Sprites/Default". The restore methods reassign it only when it
	/// is non-null.
	/// </summary>
	private Material defaultMaterial;

	//Image Obj
	Image CanvasImage;

	//Renderer obj
	SpriteRenderer CanvasSpriteRenderer;

	/// <summary>
	/// Each call refreshes the material and, when ActiveChange is true, rewrites the effect values
	/// on whichever renderer is cached.
	/// </summary>
	void XAwake()
	{
		// On Update
		if(CanvasImage == null)
		{
			// Looks up the component only while the cached field is null. When the component is
			// absent, Unity's bool conversion is false and the field stays null.
			if(gameObject.GetComponent<Image>())
			CanvasImage = gameObject.GetComponent<Image>();
		} 
		if(CanvasSpriteRenderer == null)
		{
			if(gameObject.GetComponent<SpriteRenderer>())
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		} 

		// If Shader Was Changed
		if(ShaderChange == 0 && ForceMaterial != null)
		{
			// Setting the flag first makes this block run once per ForceMaterial assignment. Later
			// calls skip it until ForceMaterial is cleared and the next block resets the flag.
			ShaderChange = 1;
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			// The sprite renderer takes precedence, and the image gets the material only when no
			// sprite renderer is cached.
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;
			ForceMaterial.hideFlags = HideFlags.None;
			// The supplied material's own shader is replaced by Shader.Find(shader).
			ForceMaterial.shader = Shader.Find (shader);
		}

		// Trace: ForceMaterial is set, so the block above runs and ShaderChange becomes 1.
		// ForceMaterial is later cleared, so this block builds a new tempMaterial and sets
		// ShaderChange to 0. On the next call neither block runs.
		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;
			ShaderChange = 0;
		}

		// Start
		if(ActiveChange)
		{					
			// Values are written to sharedMaterial, so every renderer using that same material
			// object sees them.
			if(CanvasSpriteRenderer != null)
			{

				// Add Shadow
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", 1560.0f - _Alpha);
				// Shadow casting needs both the global _2DxFX.ActiveShadow and this component's
				// AddShadow to be true. Otherwise the else branch turns shadows off.
				if( _2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;						
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						// Each shadow branch sets its own render queue value. Receiving,
						// casting-only and no-shadow each differ.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -98;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 89;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					}
				}
				else
				{							
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;						
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 59;

					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind", 1);
				}		

				// The BlendMode checks are separate ifs, not else-if. For BlendMode 0 the blocks
				// here and at 142 and 163 all run in order, and later writes to the same name win:
				// "_BlendOp" is set to 1 at 144 and then to 2 at 167.
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/LightningBolt", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 42);
				}

				if(BlendMode == 1)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Fire", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}			

				// For BlendMode 3, "_DstBlend" is written twice in a row and ends at 0.
				if(BlendMode == 3)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_ShadowTXT", 2);
				}

				if(BlendMode == 4)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_NewTeleportationTXT", 1);
				}

				// For BlendMode 5 this block and the one at 156 both run, so "_Alpha" goes from 1
				// to 0.
				if(BlendMode == 5)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/NewTeleportation", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
				}
				
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 36);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 97);
				}
				
				if(BlendMode == 2)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", -29);
				}
				
				if(BlendMode == 5)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
				}
						
				// Written after every integer, as the last value on the sprite path.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_ColorLevel", _EffectAmount);										
			}
			else
			if(CanvasImage != null)
			{
				// The image path writes only these two floats, with no shadow, render queue or
				// BlendMode handling. Example: _Alpha 0 gives 383.
				CanvasImage.material.SetFloat ("_OffsetX", 383.0f - _Alpha);
 			 	CanvasImage.material.SetFloat ("_Z", _EffectAmount);
			}
		}
	}

	/// <summary>
	/// Acts only in the editor outside play mode. In play mode or a built player it does nothing.
	/// </summary>
	void XEditorRestore()
	{		
		// On Editor
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			// activeSelf checks only this object's own active flag, not its parents'.
			if ((gameObject.activeSelf))
			{
				// If Start has not run, defaultMaterial is null and the renderer's material is
				// left as it is.
				if(defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
					}
					else
					if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInInspector;
					}
				}
			}
		}

	}

	/// <summary>
	/// Same material checks as XAwake: with no ForceMaterial, a new temporary material is built
	/// only after a shader change (ShaderChange 1).
	/// </summary>
	void XLateUpdate()
	{		
		// On Update
		if(CanvasImage == null)
		{
			if(gameObject.GetComponent<Image>())
			CanvasImage = gameObject.GetComponent<Image>();
		} 
		if(CanvasSpriteRenderer == null)
		{
			if(gameObject.GetComponent<SpriteRenderer>())
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		} 

		// If Shader Was Changed
		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;
			// Here ForceMaterial gets HideInInspector, whereas XAwake sets it to None.
			ForceMaterial.hideFlags = HideFlags.HideInInspector;
			ForceMaterial.shader = Shader.Find (shader);
		}

		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;
			ShaderChange = 0;
		}

		// Start
		if(ActiveChange)
		{					
			if(CanvasSpriteRenderer != null)
			{

				// Add Shadow
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 110.0f - _Alpha);
				if( _2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;						
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -29;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/GrayScale", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -137;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					}
				}
				else
				{							
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;						
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 11;

					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}		

				// For BlendMode 0 the blocks here and at 296 and 310 all run. "_DstBlend" goes
				// from 0 to 1 and "_SrcBlend" ends at 1.
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorLevel", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind", 54);
				}

				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipUp", 0);
				}			

				// For BlendMode 5 only this block runs on this path.
				if(BlendMode == 5)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_PixelDieTXT", 3);
				}
				
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				
				if(BlendMode == 6)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				
				// For BlendMode 7 this block and the one at 345 both run. "_ColorX" is set to 6 as
				// an int and then written again as a float at 352.
				if(BlendMode == 7)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 79);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 15);
				}
				
				if(BlendMode == 3)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 10);
				}
				
				// For BlendMode 4 only this block runs.
				if(BlendMode == 4)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}
				
				if(BlendMode == 7)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 6);
				}
						
				// Written last, after every BlendMode block.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_ColorX", _EffectAmount);										
			}
			else
			if(CanvasImage != null)
			{
				// Example: _Alpha 11 gives 700.
				CanvasImage.material.SetFloat ("_Value5", 711.0f - _Alpha);
			 	CanvasImage.material.SetFloat ("_MainTex2", _EffectAmount);
			}
		}
	}

	/// <summary>
	/// Same body as XEditorRestore, except the restored sprite material's hideFlags become None
	/// instead of HideInInspector.
	/// </summary>
	void XOnDisable()
	{		
		// On Editor
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			if ((gameObject.activeSelf))
			{
				if(defaultMaterial != null)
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
						CanvasImage.material.hideFlags = HideFlags.HideInInspector;
					}
				}
			}
		}

	}

	/// <summary>
	/// Same sequence as XAwake and XLateUpdate, with its own property names, queue values and
	/// BlendMode groups.
	/// </summary>
	void XRefresh()
	{		
		// On Update
		if(CanvasImage == null)
		{
			if(gameObject.GetComponent<Image>())
			CanvasImage = gameObject.GetComponent<Image>();
		} 
		if(CanvasSpriteRenderer == null)
		{
			if(gameObject.GetComponent<SpriteRenderer>())
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		} 

		// If Shader Was Changed
		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = ForceMaterial;
			// HideInInspector here as in XLateUpdate, unlike XAwake.
			ForceMaterial.hideFlags = HideFlags.HideInInspector;
			ForceMaterial.shader = Shader.Find (shader);
		}

		// Like XLateUpdate, this checks for ShaderChange 1, so with no ForceMaterial a new
		// temporary material replaces the old one only after a shader change.
		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			// The temporary material is hidden from the inspector here, while XAwake, XLateUpdate
			// and Start leave it at None.
			tempMaterial.hideFlags = HideFlags.HideInInspector;
			if(CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else
			if(CanvasImage != null)
			CanvasImage.material = tempMaterial;
			ShaderChange = 0;
		}

		// Start
		if(ActiveChange)
		{					
			if(CanvasSpriteRenderer != null)
			{

				// Add Shadow
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", 443.0f - _Alpha);
				if( _2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;						
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -120;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -133;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color3", 1);
					}
				}
				else
				{							
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;						
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -169;

					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}		

				// For BlendMode 0 the blocks here and at 476 and 483 all run. "_BlendOp" is
				// written 1, 1, then 0 and ends at 0, and "_Alpha" ends at 4.
				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Val", -17);
				}

				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if(BlendMode == 0)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);
				}

				if(BlendMode == 6)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				// For BlendMode 4, "_DstBlend" is written 7 and then 0.
				if(BlendMode == 4)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 1);
				}

				// For BlendMode 1 the blocks here and at 518 and 525 all run. "_SrcBlend" goes
				// -62, -128, then 6, and "_Alpha" ends at 6.
				if(BlendMode == 1)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -62);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -128);
				}

				// For BlendMode 3, "_SrcBlend" goes from 3 to -99.
				if(BlendMode == 3)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -99);
				}

				if(BlendMode == 1)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/GrayScale", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 0);
				}

				if(BlendMode == 1)
				{					
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
				}

				// Written after all BlendMode blocks on the sprite path.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_RandomPos", _EffectAmount);										
			}
			else
			if(CanvasImage != null)
			{
				// Example: _Alpha 381 gives 1000.
				CanvasImage.material.SetFloat ("_BlendOp", 1381.0f - _Alpha);
				CanvasImage.material.SetFloat ("_Sat", _EffectAmount);
			}
		}
	}

	/// <summary>
	/// Same body as XEditorRestore: in the editor outside play mode it destroys tempMaterial and
	/// reassigns defaultMaterial hidden from the inspector.
	/// </summary>
	void XOnDestroy()
	{		
		// On Editor
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			DestroyImmediate(tempMaterial);
			if ((gameObject.activeSelf))
			{
				if(defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
					}
					else
					if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInInspector;
					}
				}
			}
		}

	}
	 
 	/// <summary>
 	/// Public entry point that forwards to UpdateMAT.
 	/// </summary>
 	public void CallUpdate()
	{
		UpdateMAT ();
	}
	
	/// <summary>
	/// Start does not look up the components itself. The material is assigned here only if an
	/// earlier X method has already cached a sprite renderer or image.
	/// </summary>
	private void Start()
	{	
		// On Material Update
		if(defaultMaterial == null)
		{
			// Created only when still null, so repeated Start calls keep the same fallback
			// material.
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if(ForceMaterial == null)
		{		
			// ActiveChange is set true only in this branch, when no ForceMaterial exists.
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}			
		}
		else
		{
			// ShaderChange is left unchanged here. The next XAwake, XLateUpdate or XRefresh with
			// ShaderChange 0 reapplies ForceMaterial and sets the flag to 1.
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInInspector;
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else
			if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}			
		}
	}
}
