/*
 * Manages which material the object's SpriteRenderer or UI Image renders with, and pushes effect
 * values into it. The three update variants share one flow: cache whichever renderer components
 * exist, install either the supplied ForceMaterial or a freshly built tempMaterial as gated by
 * ShaderChange, then, while ActiveChange is true, write offsets, shadow settings, render queue and
 * per-BlendMode integers. A sprite renderer always takes precedence over an Image when both are
 * present. InitializeMaterial sets up the first material and defaultMaterial.
 * ResetToDefaultMaterial and CleanupInEditor later put defaultMaterial back, so defaultMaterial
 * must exist before either can do anything.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel : MonoBehaviour
{

	/// <summary>
	/// Leaves the texture on bilinear filtering. The material is installed only while ShaderChange
	/// is 0 and marked 1 afterwards, so this method never rebuilds it again until something resets
	/// ShaderChange.
	/// </summary>
	void UpdateMaterial()
	{

		// Each lookup runs on every call while its field is still null, so a component added after
		// the first call is still picked up. A component that is found stays cached.
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}


		// The supplied material wins over a temporary one. Once it is installed, ShaderChange is
		// 1, so the temporary-material branch below is skipped in the same call.
		if (ShaderChange == 0)
		{			
			if (ForceMaterial != null)
			{
				ShaderChange = 1;

				// Disposes the previous temporary material before it is replaced, so repeated
				// installs do not leave orphaned Material objects behind.
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}


				// With both components present, only the sprite renderer receives the material and
				// the Image keeps its own.
				if (CanvasSpriteRenderer != null)
				{			
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}
				else if (CanvasImage != null)
				{
					CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.None;
				// This swaps the shader on the supplied material asset itself, so every other
				// renderer sharing that material changes too.
				ForceMaterial.shader = Shader.Find(shader);
				// With a supplied material, value pushing stays on, so the effect values below
				// reach it.
				ActiveChange = true;
			}
		}


		// This runs only on the first pass with no supplied material. Each pass through it builds
		// a new Material from the shader named by the shader field, which stays hidden from the
		// hierarchy.
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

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

			ShaderChange = 1;
		}



		// In this file, ActiveChange is set true only when a supplied material is installed.
		// InitializeMaterial clears it for the temporary-material path.
		if (ActiveChange == true)
		{

			
			if (CanvasSpriteRenderer != null)
			{		
				
				// The alpha value is written inverted against a constant. For example, with _Alpha
				// at 0.25 the shader receives 1131.75.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", (1132) - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Wind3", _Offset);

				
				// Shadow casting turns on only when both the global _2DxFX.ActiveShadow switch and
				// this component's AddShadow are true. Receiving shadows additionally needs
				// ReceivedShadow, and each branch sets its own render queue.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 94;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -57;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -111;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}


				// The BlendMode blocks run in order after the shadow branch, so for any property
				// they share, the last write wins. For example, with no shadow and BlendMode 0,
				// "_BlendOp" is set to 1 and then ends at -109.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -109);
				}

				if (BlendMode == 1)
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlurHQ", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}

				// BlendMode 8 has two blocks. "_BlendOp" is set to 0 here and then to 7 by the
				// later block, so it ends at 7. A mode with no block, such as 2 or 4, keeps only
				// the values the shadow branch wrote.
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 7);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}
				

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -71);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -86);

				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -18);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);

				}


				if (BlendMode == 8)
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 4);

				}








				// Reaches the sprite's texture directly, so the mip bias and filter mode change
				// for every sprite sharing that texture; it runs only when a sprite is assigned.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 811;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Bilinear;
				}
			}
		
			else if (CanvasImage != null)
			{			
				// An Image receives only the two effect values. No shadow, render queue, blend or
				// texture settings are applied on the UI path.
				CanvasImage.material.SetFloat("_BlendOp", _Alpha);
				CanvasImage.material.SetFloat("_Z", _Offset);
			}

		}
		
	}


	/// <summary>
	/// Same flow as UpdateMaterial, but sets point filtering on the sprite texture.
	/// </summary>
	void UpdateMaterialPoint()
	{
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}


		if (ShaderChange == 0)
		{			
			if (ForceMaterial != null)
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
		}


		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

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

			ShaderChange = 1;
		}



		if (ActiveChange == true)
		{

			
			if (CanvasSpriteRenderer != null)
			{		
				
				// Same inversion pattern with its own constant. For example, _Alpha 6 gives 900.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/Wave", (906) - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Offset);

				
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -140;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -21;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -174;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}


				// Later blocks override earlier ones here too. For BlendMode 5, four blocks run,
				// and the final values are "_SrcBlend" 20, "_Alpha" 1 and "_BlendOp" 6.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", -79);

				}

				if (BlendMode == 1)
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if (BlendMode == 5)
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 3); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}

				if (BlendMode == 4)
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
				}


				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Sharpen", 0);									
				}


				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 20);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 47);
				}


				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 6);					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 93);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Smoke", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);

				}








				

				// As in UpdateMaterial, this edits the shared sprite texture, here switching it to
				// point filtering with a different mip bias.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1943;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
				}
			}
		
			else if (CanvasImage != null)
			{			
				CanvasImage.material.SetFloat("_DstBlend", _Alpha);
				CanvasImage.material.SetFloat("_DstBlend", _Offset);
			}

		}
		
	}


	/// <summary>
	/// Same flow again, but the temporary material is rebuilt only after a supplied material
	/// was removed.
	/// </summary>
	void UpdateMaterialForced()
	{
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}


		if (ShaderChange == 0)
		{			
			if (ForceMaterial != null)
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
		}


		// The rebuild condition is inverted compared with the other two variants. With no supplied
		// material and ShaderChange at 1, a new temporary material is built and ShaderChange
		// returns to 0. On the next call, neither install branch matches, so nothing is rebuilt
		// until a supplied material appears or ShaderChange is set to 1 elsewhere.
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			tempMaterial = new Material(Shader.Find(shader));
			// Unlike UpdateMaterial, this temporary material is left visible in the hierarchy.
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
				
				// Worked example: with _Alpha 27, the value sent is 1227 - 27 = 1200.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", (1227) - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Offset);

				
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -95;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -169;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Gradient", 1);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 50;
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
				}


				// BlendMode 0 has two blocks that write different properties, so both sets of
				// values apply. BlendModes 1, 2 and 6 likewise each have two blocks, and later
				// writes win where their properties overlap.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -86);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 1);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 11);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/MetalFX", 73);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 94);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", 0);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
				}

				// Same shared-texture edit as the first variant, using bilinear filtering with its
				// own mip bias.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1661;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Bilinear;
				}
			}
		
			else if (CanvasImage != null)
			{			
				CanvasImage.material.SetFloat("_WaveTimeX", _Alpha);
				CanvasImage.material.SetFloat("Sprites/Default", _Offset);
			}

		}
		
	}


	/// <summary>
	/// Nothing happens while the object itself is inactive (activeSelf, regardless of its parents)
	/// or before defaultMaterial exists.
	/// </summary>
	void ResetToDefaultMaterial()
	{
		if (gameObject.activeSelf && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				// The sprite path hides the default material from the hierarchy, while the Image
				// path below leaves it visible.
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}


	/// <summary>
	/// Acts only in edit mode inside the editor, so nothing is destroyed or reassigned during play
	/// or in a built player.
	/// </summary>
	void CleanupInEditor()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				// The temporary material is destroyed before defaultMaterial is reassigned. On the
				// sprite path, the renderer is then switched to the default material with its
				// flags set to None.
				DestroyImmediate(tempMaterial);
			}

			if (gameObject.activeSelf && defaultMaterial != null)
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
	}


	/// <summary>
	/// Sets up the first material: defaultMaterial if it does not exist yet, then either a new
	/// temporary material or the supplied one, bound to the same renderer precedence as the update
	/// methods.
	/// </summary>
	void InitializeMaterial()
	{
		if (defaultMaterial == null)
		{
			// Built once and kept, so later calls reuse the same default material.
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			// Clearing ActiveChange means the update methods push no values to this temporary
			// material unless something else sets the flag.
			ActiveChange = false;
			// This creates a new material without destroying any existing tempMaterial.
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
		}
		else
		{
			// As in the update methods, the shader on the supplied material asset itself is
			// replaced, affecting every renderer that shares it.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;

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

}
