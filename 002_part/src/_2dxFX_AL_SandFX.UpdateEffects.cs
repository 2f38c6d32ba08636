/*
 * Drives a custom shader on whichever renderer the GameObject carries, and a SpriteRenderer takes
 * precedence over a UI Image. The Apply methods pick the material once. They use a ForceMaterial
 * switched to the shader named by shader, or else a fresh tempMaterial, and they create
 * defaultMaterial from Sprites/Default as a fallback. The three Update methods repeat the
 * component lookup and material swap, steered by the ShaderChange flag. Only while ActiveChange is
 * true do they then push shadow settings, a render queue and BlendMode-dependent values onto the
 * material. RestoreDefaultMaterialInEditor undoes the swap outside play mode by destroying
 * tempMaterial and reassigning defaultMaterial.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_SandFX : MonoBehaviour
{

	/// <summary>
	/// Resolves the renderer, settles which material is live, then writes effect parameters. The
	/// lookups act only while their fields are unset, so repeated calls do not keep re-fetching
	/// components.
	/// </summary>
	void UpdateSandEffect()
	{
		// GetComponent is only called while the cached field is null, so an Image or
		// SpriteRenderer added later is picked up on a following call.
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// First switch to ForceMaterial: ShaderChange becomes 1 so this block runs once. The old
		// tempMaterial is destroyed so it is not left unreferenced, and the forced material goes
		// to the SpriteRenderer if present, otherwise to the Image.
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
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			// Setting shader changes the forced Material object itself, so every renderer sharing
			// it picks up the effect shader.
			ForceMaterial.shader = Shader.Find(shader);
		}

		// Runs on every call while ForceMaterial is null and ShaderChange is 1, destroying and
		// rebuilding tempMaterial each time. With ShaderChange 0 and no ForceMaterial, neither
		// block runs and the current material is left alone.
		if (ForceMaterial == null && ShaderChange == 1)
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

		// Parameter writes happen only while ActiveChange is true, and both Apply methods clear
		// that flag when they build a temp material.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// Writes go to sharedMaterial, so they reach every renderer using that material.
				// This _DstBlend value does not last, because the final SetFloat with Sand
				// overwrites it.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 220 - _Alpha);
				// Shadows are cast only when both the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow are on; otherwise casting and receiving are both turned
				// off.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 84;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
					else if (ReceivedShadow == false)
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -98;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -198;
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/4Gradients", 1);
				}
				// The BlendMode checks are independent ifs, not a switch, so every block matching
				// the value runs in source order and later writes to the same property win. With
				// BlendMode 0 the next two blocks both run and _BlendOp ends at 0. A value with no
				// block, such as 1, skips them all.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/CompressionFX", -37);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
				}
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 8);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorG", 1);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -110);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 84);
				}
				// BlendMode 8 runs both this block and the earlier one, and its _DstBlend of 0
				// replaces the earlier 8 before the final Sand write.
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 78);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
				}
				// This is the last write, so on the SpriteRenderer path _DstBlend always ends
				// equal to Sand, whatever the branches above set.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Sand);
			}
			else if (CanvasImage != null)
			{
				// The Image path skips shadows and BlendMode and sets only two floats. For
				// example, with _Alpha 20, _DstBlend gets 1550.
				CanvasImage.material.SetFloat("_DstBlend", 1570 - _Alpha);
				CanvasImage.material.SetFloat("_OffsetX", Sand);
			}
		}
	}

	/// <summary>
	/// With no ForceMaterial, assigns a new tempMaterial using the effect shader and clears
	/// ActiveChange; otherwise switches ForceMaterial to that shader and assigns it.
	/// defaultMaterial is created on first use so RestoreDefaultMaterialInEditor has something to
	/// put back.
	/// </summary>
	void ApplyEffectMaterial()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader));
			// HideFlags.None, unlike the HideInHierarchy used for ForceMaterial below, leaves this
			// temp material visible in the hierarchy.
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

		else if (ForceMaterial != null)
		{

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

	/// <summary>
	/// Performs the same steps as ApplyEffectMaterial, statement for statement: defaultMaterial is
	/// created on first use, then either a new tempMaterial is assigned with ActiveChange cleared,
	/// or ForceMaterial is switched to the shader and assigned.
	/// </summary>
	void ApplySpriteEffectMaterial()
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
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{

				CanvasImage.material = tempMaterial;
			}
		}

		else if (ForceMaterial != null)
		{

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

	/// <summary>
	/// Follows the outline of UpdateSandEffect but handles the flag differently. The ForceMaterial
	/// block leaves ShaderChange at 0, and the temp block runs only when ShaderChange is 0, then
	/// sets it to 1.
	/// </summary>
	void UpdateWaterEffect()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// ShaderChange stays 0 here, so while ForceMaterial is set this block reruns on every
		// call. Each time it reassigns the material and resets its shader and hideFlags.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;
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

		// Builds tempMaterial once. Afterwards ShaderChange is 1 and this block is skipped,
		// whereas UpdateSandEffect rebuilds on each call.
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
				// With shadows off, the else branch below replaces this _Z with 1. For example,
				// _Alpha 22 leaves _Z at 250 only when shadows are on.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 272 - _Alpha);
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 27;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					}
					else if (ReceivedShadow == false)
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 60;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 0);
					}
				}
				else
				{

					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 160;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				}
				// BlendMode 1 matches three blocks run in order, so _Alpha goes 0, then 2, then
				// ends at 1. BlendMode 5 also matches three blocks, and _BlendOp ends at 0 while
				// _DstBlend ends at Sand.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -74);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 1);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 51);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 5);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -11);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Sand);
			}
			else if (CanvasImage != null)
			{
				// The Image path writes only two floats. For example, with _Alpha 9, _WaveTimeX
				// becomes 460.
				CanvasImage.material.SetFloat("_WaveTimeX", 469 - _Alpha);
				CanvasImage.material.SetFloat("_Value2", Sand);
			}
		}
	}

	/// <summary>
	/// Acts only in the editor outside play mode. tempMaterial is destroyed on every such call, but
	/// defaultMaterial is reassigned only when the GameObject is active and defaultMaterial exists.
	/// An inactive object's renderer is therefore left as it is.
	/// </summary>
	void RestoreDefaultMaterialInEditor()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (gameObject.activeSelf == true && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// The renderer's sharedMaterial is now defaultMaterial, so this sets hideFlags
					// on defaultMaterial itself.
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
	/// Handles materials as UpdateSandEffect does, including rebuilding tempMaterial on each call
	/// while ForceMaterial is null and ShaderChange is 1. Its temp material uses HideFlags.None,
	/// and it writes its own set of properties.
	/// </summary>
	void UpdateStarEffect()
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
				// The final SetFloat also writes _Alpha and replaces this value with Sand. For
				// example, with _Alpha 54 this line writes 800, which does not survive.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 854 - _Alpha);
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -55;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
					}
					else if (ReceivedShadow == false)
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 118;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -131;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}
				// BlendMode 0 matches four separate blocks run in order. _DstBlend ends at 7, and
				// _Alpha, written several times, ends at Sand from the last line.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -81);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 0);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 17);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -33);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Shiny_Reflect", 70);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", Sand);
			}
			else if (CanvasImage != null)
			{
				// The Image path writes only two floats. For example, with _Alpha 1, _Value4 gets
				// 300.
				CanvasImage.material.SetFloat("_Value4", 301 - _Alpha);
				CanvasImage.material.SetFloat("_MainTex2", Sand);
			}
		}
	}
}
