/*
 * Switches the material on this GameObject's SpriteRenderer or UI Image between a material built
 * at runtime, an assigned ForceMaterial and a saved default, and writes alpha, shadow,
 * render-queue, blend and color settings into whichever material is attached. The apply methods
 * look up the renderer fields lazily, and CacheRenderers looks them up eagerly. Every material
 * step prefers the SpriteRenderer and touches the Image only when no SpriteRenderer was found.
 * ShaderChange is the shared flag that decides whether an apply call builds a new temporary
 * material, and ActiveChange gates all property writes. Update and the UpdateIfActive methods
 * forward work only while ActiveUpdate is set, and the restore methods act only in the editor
 * outside play mode.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0618
public partial class _2dxFX_AL_Color : MonoBehaviour
{
	/// <summary>
	/// Caches the renderers if needed, picks the material, then writes the effect settings when
	/// ActiveChange is set. When a SpriteRenderer is present, the Image is never touched, and the
	/// Image path only ever receives alpha and color.
	/// </summary>
	void ApplyMaterial()
	{
		// Fills a field only while it is still null, so a renderer cached earlier is kept even if
		// the object now holds another one.
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		// ForceMaterial path: ShaderChange stays 0 here, so every call reassigns ForceMaterial and
		// repeats Shader.Find.
		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;

			if(tempMaterial != null)
			{
				// A destroyed Unity object compares equal to null, so later checks treat
				// tempMaterial as gone even though the field is not cleared.
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}
		// Temp path: runs only while ShaderChange is 0 and then sets it to 1. Repeated calls
		// therefore reuse the same material until something sets the flag back to 0.
		if(ForceMaterial == null && ShaderChange == 0)
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}

		// All writes below go into whatever material is now attached. Because sharedMaterial is
		// used, any other renderer sharing ForceMaterial sees the same changes.
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// The value written falls as _Alpha rises: an _Alpha of 0.5 writes 1518.5 here and
				// 1816.5 for the Image below.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Normal", 1519 - _Alpha);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_Alpha", 1817 - _Alpha);
			}

			if(CanvasSpriteRenderer != null)
			{
				// Shadow casting is switched off in every branch; only receiveShadows, renderQueue
				// and one integer property depend on the shadow flags.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 15;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -181;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 32;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
				}
			}

			// These are separate if blocks, not else-if, so every block matching BlendMode runs in
			// order and later SetInt calls overwrite earlier ones. For BlendMode 1, _SrcBlend ends
			// at 5, _DstBlend at 1 and _BlendOp at -112. A value with no block, such as 2, writes
			// nothing and leaves the previous values in place.
			if(CanvasSpriteRenderer != null)
			{
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -52);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 0);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Sharpen", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipDown", -116);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -112);
				}
				if(BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 110);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Ghost", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 6);
				}
			}

			// The color goes to the SpriteRenderer material, or to the Image material when no
			// SpriteRenderer was found.
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetColor("_BlendOp", _Color);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetColor("_BlendOp", _Color);
			}
		}
	}

	/// <summary>
	/// Runs only in the editor outside play mode: discards the temp material and, if the object is
	/// active and a default exists, reattaches the default and makes it visible in the hierarchy.
	/// </summary>
	void RestoreDefaultMaterial()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			{	
				DestroyImmediate(tempMaterial);
			}

			// activeSelf reads only this object's own flag, not whether a parent is inactive.
			if(this.gameObject.activeSelf)
			{
				if(defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					}
					else if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	#region "Color"
	public void Refresh()
	{
		__BB_OBFUSCATOR_58();
	}

	/// <summary>
	/// Builds the default material if absent, then attaches either a new temp material or
	/// ForceMaterial. It uses the cached renderer fields without looking them up, so they must
	/// already be set, for example by CacheRenderers.
	/// </summary>
	void CreateMaterials()
	{
		if(defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("_DstBlend"));
		}

		if(ForceMaterial == null)
		{
			// Only the temp path turns ActiveChange on; when ForceMaterial is set, the flag keeps
			// its prior value.
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));
			// HideFlags.None leaves this temp material visible in the hierarchy, unlike the apply
			// methods, which hide it.
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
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
			// ForceMaterial is given this component's shader before it is attached, which replaces
			// the shader it had.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Follows the same flow as ApplyMaterial, but reads ShaderChange the other way round. The
	/// ForceMaterial path sets it to 1, and the temp material is rebuilt only when it is 1, after
	/// which it is set to 0. With ForceMaterial null and the flag at 1, the first call rebuilds; a
	/// second call finds 0 and keeps the material.
	/// </summary>
	void ApplyMaterialToggled()
	{
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		if(ShaderChange == 0 && ForceMaterial != null)
		{
			// Setting 1 here means a later call made after ForceMaterial is cleared will build a
			// temp material.
			ShaderChange = 1;

			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}
		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 0;
		}

		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// An _Alpha of 0.5 writes 679.5 to the SpriteRenderer material and 585.5 to the
				// Image material.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 680 - _Alpha);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_Alpha", 586 - _Alpha);
			}

			if(CanvasSpriteRenderer != null)
			{
				// receiveShadows is false in both shadow branches and true only in the branch with
				// no shadow.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 57;
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Pixel", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -13;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -162;
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/EnergyBar", 0);
				}
			}

			// For BlendMode 8, the three _DstBlend writes in a row leave it at 0. BlendMode 5 runs
			// two blocks that both set _Z to 1 and _SrcBlend to 0.
			if(CanvasSpriteRenderer != null)
			{
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 98);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 0);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}
				if(BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram3", 0);
				}
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -90);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 49);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -38);
				}
				if(BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Noise", 8);
				}
			}

			if(CanvasSpriteRenderer != null)
			{
				// The color is written for the SpriteRenderer, or for the Image when no
				// SpriteRenderer was found.
				CanvasSpriteRenderer.sharedMaterial.SetColor("_Size", _Color);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetColor("_Alpha", _Color);
			}
		}
	}

	public void RefreshAlternate()
	{
		__BB_OBFUSCATOR_41();
	}

	void ResetAndApplyMaterial()
	{
		// Clearing the flag first makes ApplyMaterialReset take the ForceMaterial path when one is
		// set, and skip the temp rebuild, which needs ShaderChange 1.
		ShaderChange = 0;
		ApplyMaterialReset();
	}
	#endregion

	#region "Lightning"
	/// <summary>
	/// Unity calls this every frame; XUpdate runs only while ActiveUpdate is true.
	/// </summary>
	void Update()
	{
		if(ActiveUpdate)
		{
			XUpdate();
		}
	}

	/// <summary>
	/// Identical to RestoreDefaultMaterial except on the Image path, where the restored default is
	/// hidden in the hierarchy instead of made visible.
	/// </summary>
	void RestoreDefaultMaterialHidden()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			{	
				DestroyImmediate(tempMaterial);
			}

			if(this.gameObject.activeSelf)
			{
				if(defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					}
					else if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}
		}
	}

	/// <summary>
	/// Unlike the lazy lookups in the apply methods, this overwrites a cached field whenever the
	/// component exists; if the component is missing, the old value stays.
	/// </summary>
	void CacheRenderers()
	{
		if(gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void UpdateIfActive()
	{
		if(ActiveUpdate)
		{
			__BB_OBFUSCATOR_28();
		}
	}

	/// <summary>
	/// Performs the same lookup as CacheRenderers, with the same overwrite rule.
	/// </summary>
	void CacheRenderersAgain()
	{
		if(gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// The temp path needs ShaderChange 1 and leaves it at 0, while the ForceMaterial path needs 0
	/// and keeps it at 0. After one rebuild, later calls without ForceMaterial therefore leave the
	/// material alone until the flag is set to 1 again, as MarkShaderChanged does.
	/// </summary>
	void ApplyMaterialReset()
	{
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;

			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}
		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 0;
		}

		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// An _Alpha of 0.5 writes 1071.5 for the SpriteRenderer and 846.5 for the Image.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color2", 1072 - _Alpha);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_2dxFX_ShadowTXT", 847 - _Alpha);
			}

			if(CanvasSpriteRenderer != null)
			{
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -141;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -26;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					}
				}
				else
				{
					// This no-shadow branch is the only place in the class where shadow casting is
					// turned On; every other branch sets it Off.
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -126;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
				}
			}

			// BlendMode 0 runs four blocks in sequence: _SrcBlend is written four times and ends
			// at 0, with _DstBlend 0, _Value1 1, _Alpha 3 and _ColorX 1.
			if(CanvasSpriteRenderer != null)
			{
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", -102);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Lightcolor", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
				}
				if(BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 0);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 110);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", -109);
				}
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -34);
				}
				if(BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 6);
				}
			}

			if(CanvasSpriteRenderer != null)
			{
				// The color is written for the SpriteRenderer, or for the Image when no
				// SpriteRenderer was found.
				CanvasSpriteRenderer.sharedMaterial.SetColor("_BlendOp", _Color);
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material.SetColor("_BlendOp", _Color);
			}
		}
	}

	/// <summary>
	/// Sets ShaderChange to 1 before forwarding, so ApplyMaterialToggled or ApplyMaterialReset will
	/// rebuild the temp material on its next run if ForceMaterial is null.
	/// </summary>
	void MarkShaderChanged()
	{
		ShaderChange = 1;
		__BB_OBFUSCATOR_41();
	}

	void UpdateIfActiveAlternate()
	{
		if(ActiveUpdate)
		{
			__BB_OBFUSCATOR_96();
		}
	}
	#endregion
}

#pragma warning restore 0618
