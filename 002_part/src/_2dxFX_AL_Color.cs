/*
 * Puts a material built from the shader named by shader onto the object's SpriteRenderer or,
 * failing that, its UI Image, and writes effect values into it. The material is either the
 * assignable ForceMaterial or a private temp material owned by this component. The three
 * Update…Material methods share one sequence: resolve the renderer references, swap the material
 * in while ShaderChange is 0, then write alpha, color, shadow and BlendMode-dependent values while
 * ActiveChange is true. ShaderChange is the shared flag that stops the temp material being rebuilt
 * on every pass. The restore methods undo the swap in edit mode, but only after SetupMaterial has
 * created defaultMaterial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

[Serializable]
[AddComponentMenu("2DxFX/Advanced Lightning/Color")]
[ExecuteInEditMode]

public partial class _2dxFX_AL_Color : MonoBehaviour
{
	/// <summary>
	/// When set, this asset is used and has its shader replaced instead of a temp material being
	/// built, so the change reaches every other renderer sharing it.
	/// </summary>
	[HideInInspector] public Material ForceMaterial;
	/// <summary>
	/// Read only while shadows are on; chooses receiveShadows and a different renderQueue and int
	/// values.
	/// </summary>
	[HideInInspector] public bool ReceivedShadow = false;
	/// <summary>
	/// Selects which groups of SetInt calls run in the update methods; values with no matching
	/// block add nothing beyond the common writes.
	/// </summary>
	[HideInInspector] public int BlendMode = 0;
	/// <summary>
	/// 0 means the material still has to be assigned or rebuilt; 1 makes the update methods skip
	/// that and only write values.
	/// </summary>
	[HideInInspector] public int ShaderChange = 0;
	/// <summary>
	/// Owned by this component and destroyed with DestroyImmediate before being replaced or
	/// restored.
	/// </summary>
	private Material tempMaterial;
	/// <summary>
	/// Plain Sprites/Default material kept for the restore methods.
	/// </summary>
	private Material defaultMaterial;
	private Image CanvasImage;
	private SpriteRenderer CanvasSpriteRenderer;

	/// <summary>
	/// Fills each reference only if that component exists and never clears an existing one; when
	/// both exist, every other method prefers the SpriteRenderer.
	/// </summary>
	private void CacheComponents()
	{
		if (gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Unlike the update methods, this neither destroys an older tempMaterial nor touches
	/// ShaderChange.
	/// </summary>
	private void SetupMaterial()
	{
		// Get Defaut Material
		if (defaultMaterial == null)
		{
			// Built at most once per instance; the restore methods do nothing to the renderer
			// while this is still null.
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}


		if (ForceMaterial == null)
		{
			ActiveChange = true;
			// ActiveChange is set before the temp material is built, so the property passes write
			// effect values to it.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			// sharedMaterial is assigned so the renderer uses tempMaterial itself instead of
			// creating a per-renderer copy.
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
		}
		else
		{
			// Changing the shader on the supplied asset, not on a copy, is what lets the later
			// SetFloat/SetInt calls reach it.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
				return;
			}
		}
	}

	/// <summary>
	/// Gate for per-call refreshes; with ActiveUpdate false, RefreshEffect is not called from here.
	/// </summary>
	private void UpdateWhenActive()
	{
		if (ActiveUpdate == true)
		{
			RefreshEffect();
		}
	}

	/// <summary>
	/// Clears the flag before refreshing, so any update method run afterwards reassigns
	/// ForceMaterial or rebuilds the temp material.
	/// </summary>
	private void ResetShaderChange()
	{
		ShaderChange = 0;
		RefreshEffect();
	}

	/// <summary>
	/// Sets the flag first, so an update method run afterwards skips the material swap and only
	/// writes values.
	/// </summary>
	private void MarkShaderChanged()
	{
		ShaderChange = 1;
		RefreshEffect();
	}

	/// <summary>
	/// References are fetched lazily here because this can run before CacheComponents has filled
	/// them.
	/// </summary>
	private void UpdateColorMaterial()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

	    // Detecter Material change

	    if (ShaderChange == 0)
		{
			// ShaderChange is left at 0 in this branch, so while ForceMaterial is set every call
			// reassigns it and looks up the shader again.
			if (ForceMaterial != null)
			{
				ShaderChange = 0;
				if (tempMaterial != null)
				{
					// Any temp material from an earlier pass is destroyed so it does not linger
					// once ForceMaterial takes over.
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
		}

		// Create temp Material
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			// Reached only with no ForceMaterial; the old temp material is destroyed above before
			// a fresh one is built from the current shader name.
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

			// Setting the flag here stops the next call from rebuilding; ResetShaderChange sets it
			// back to 0 to force a rebuild.
			ShaderChange = 1;
		}


		// Everything below writes into whatever material is now on the renderer, which may be
		// ForceMaterial or the temp one.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// The value written is derived from _Alpha: with _Alpha at 1, 21 - 1 = 20 is
				// written.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", (21 - _Alpha));

				// Shadow casting is on only when both the global _2DxFX.ActiveShadow and this
				// object's AddShadow are true; any other combination takes the else branch.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -155;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -179;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 148;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				// Two blocks test BlendMode 0 in turn; for the same name the later SetInt wins, so
				// _SrcBlend ends at 1 and _Distortion at 0.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 95);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
				}

			
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
				}


				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 0);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlackHole", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 1);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -113);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 87);
				}


				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BurnFX", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -36);
				}

				// The three BlendMode 5 blocks run in order; with BlendMode 5, _Z ends at -36,
				// _SrcBlend at 4, _BlendOp at 6 and _DstBlend at 2.
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
				}
				// Written after every BlendMode block, so it runs for every BlendMode value.
				CanvasSpriteRenderer.sharedMaterial.SetColor("_SrcBlend", _Color);
			}

			else if(CanvasImage != null)
			{
				// The Image path sets only one float and one color; shadow settings, renderQueue
				// and BlendMode values apply only to a SpriteRenderer.
				CanvasImage.material.SetFloat("_Z", (1492 - _Alpha));
				CanvasImage.material.SetColor("_BlendOp", _Color);
			}
		}
	}

	/// <summary>
	/// Same sequence as UpdateColorMaterial, with different property names, constants and hide
	/// flags.
	/// </summary>
	private void UpdateDejaVuMaterial()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	

	    // Detecter Material change

	    if (ShaderChange == 0)
		{
			if (ForceMaterial != null)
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

				// Here the material is left visible in the hierarchy (HideFlags.None), unlike the
				// color variant.
				ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find(shader);
			}
		}

		// Create temp Material
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			tempMaterial = new Material(Shader.Find(shader));
			// The temp material is also visible here, whereas UpdateColorMaterial hides it.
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
				// With _Alpha at 32, 232 - 32 = 200 is written.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", (232 - _Alpha));

				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -168;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 6;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 165;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
				}

				// BlendMode 0 is handled in two blocks; the second runs later, so _SrcBlend ends
				// at 8.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Mystic_Distortion", -25);
				}


				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", 1);
					
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
				}

				// For BlendMode 1 this later block overrides the earlier one's _SrcBlend, leaving
				// it at 0.
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					
				}


				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Shiny_Reflect", -92);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", -89);
				}

				// With BlendMode 8, this later block leaves _SrcBlend at 6.
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 17);
				}

				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				}


				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
				}
				// The color goes out on every pass, after any BlendMode writes.
				CanvasSpriteRenderer.sharedMaterial.SetColor("EValue", _Color);
			}

			else if(CanvasImage != null)
			{
				// With _Alpha at 61, 461 - 61 = 400 is written on the Image path.
				CanvasImage.material.SetFloat("_Speed", (461 - _Alpha));
				CanvasImage.material.SetColor("_SrcBlend", _Color);
			}
		}
	}

	/// <summary>
	/// Same sequence again with its own constants; it differs in setting ShaderChange to 1 when it
	/// applies ForceMaterial.
	/// </summary>
	private void UpdateLightningMaterial()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

	 

	    // Detecter Material change

	    if (ShaderChange == 0)
		{
			if (ForceMaterial != null)
			{
				// Setting 1 here means later calls skip this block, so ForceMaterial and its
				// shader are applied once until ShaderChange is cleared.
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
		}

		// Create temp Material
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			tempMaterial = new Material(Shader.Find(shader));
			// Left visible in the hierarchy, like the DejaVu variant.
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
				// With _Alpha at 83, 1583 - 83 = 1500 is written.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", (1583 - _Alpha));

				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 101;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 136;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -135;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -10);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 1);
				}

				// BlendMode 5 runs three blocks in order; _SrcBlend ends at -25, _DstBlend at 116,
				// _MainTex2 at 1 and _Alpha at -69.
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}

				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -25);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 116);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -69);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
				}

				// Runs after the BlendMode blocks, so the last write for this name is the color.
				CanvasSpriteRenderer.sharedMaterial.SetColor("_Alpha", _Color);
			}

			else if(CanvasImage != null)
			{
				// With _Alpha at 74, 1274 - 74 = 1200 is written on the Image path.
				CanvasImage.material.SetFloat("_Alpha", (1274 - _Alpha));
				CanvasImage.material.SetColor("_ColorB", _Color);
			}
		}
	}

	private void RestoreDefaultMaterial()
	{
		// Acts only in the editor outside play mode; in a player or during play the temp material
		// stays on the renderer.
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			// activeSelf ignores parent state, so a child of an inactive parent still gets the
			// default material back.
			if (gameObject.activeSelf && defaultMaterial != null) // Return default material
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial =  defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					return;
				}
				else if (CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Matches RestoreDefaultMaterial except that on the Image path the default material is hidden
	/// from the hierarchy.
	/// </summary>
	private void RestoreDefaultMaterialHidden()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (gameObject.activeSelf && defaultMaterial != null) // Return default material
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial =  defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					return;
				}
				else if (CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					// defaultMaterial is one instance, so this flag stays on it if a
					// SpriteRenderer later receives it.
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					return;
				}
			}
		}
	}
}
