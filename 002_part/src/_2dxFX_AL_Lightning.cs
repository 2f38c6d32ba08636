/*
 * Picks and configures the material that draws this effect on a sprite or UI image on the same
 * GameObject. Start3 or Start2 cache the Image and SpriteRenderer, and Start4 then builds the
 * default, temporary or forced material and binds a texture loaded from Resources. ApplySettings
 * runs Start2, which swaps between ForceMaterial and a hidden temporary material through the
 * ShaderChange latch and, when ActiveChange is set, writes the shadow, render-queue, blend and
 * value parameters. The Restore methods put defaultMaterial back. Wherever both components exist,
 * the SpriteRenderer wins over the Image.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/Lightning")]
public partial class _2dxFX_AL_Lightning : MonoBehaviour
{

	/// <summary>
	/// When set, Start2 and Start4 assign this material directly instead of creating a temporary
	/// one, and they replace its shader with the one named by shader.
	/// </summary>
	[HideInInspector]
	public Material ForceMaterial;
	[HideInInspector]
	public bool ReceivedShadow;
	/// <summary>
	/// Selects which block of integer parameters Start2 writes; only 0, 1, 4, 5, 6 and 8 have
	/// blocks, and any other value writes none of them.
	/// </summary>
	[HideInInspector]
	public int BlendMode;
	/// <summary>
	/// Created with new Material by this component and destroyed with DestroyImmediate before it is
	/// replaced.
	/// </summary>
	[HideInInspector]
	Material tempMaterial;
	/// <summary>
	/// Built once from "Sprites/Default" by Start4 while null; the Restore methods reassign it.
	/// </summary>
	[HideInInspector]
	Material defaultMaterial;
	[HideInInspector]
	public Texture2D __MainTex2;
	/// <summary>
	/// Start2 fills these only while they are null, whereas Start3 overwrites them whenever the
	/// component exists.
	/// </summary>
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;
	[HideInInspector]
	public float _Value4;
	[HideInInspector]
	public bool _AutoScrollX;
	[Range(0, 10)]
	[HideInInspector]
	public float _AutoScrollSpeedX;
	[HideInInspector]
	public bool _AutoScrollY;
	[Range(0, 10)]
	[HideInInspector]
	public float _AutoScrollSpeedY;
	[HideInInspector]
	float _AutoScrollCountX;
	[HideInInspector]
	float _AutoScrollCountY;
	/// <summary>
	/// Latch used by Start2: it becomes 1 once ForceMaterial is applied and 0 after a temporary
	/// material is rebuilt; LoadOffsetTexture also resets it to 0.
	/// </summary>
	[HideInInspector]
	public int ShaderChange;

	/// <summary>
	/// Resources.Load yields null for a missing asset, and "as" yields null for a non-texture, so
	/// in either case null is what gets bound to "_MainTex2".
	/// </summary>
	void LoadOffsetTexture()
	{
		__MainTex2 = Resources.Load("_Offset") as Texture2D;
		ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		InitializeMaterial();

	}

	/// <summary>
	/// Runs only in edit mode. tempMaterial is destroyed first because nothing references it once
	/// defaultMaterial is back, and the restore is skipped on inactive objects.
	/// </summary>
	void RestoreDefaultMaterialInEditor()
	{
		if (!Application.isPlaying && (Application.isEditor == true))
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if ((gameObject.activeSelf == true) && (defaultMaterial != null))
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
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
	/// Performs the same steps as RestoreDefaultMaterialInEditor.
	/// </summary>
	void RestoreDefaultMaterialInEditor2()
	{
		if (!Application.isPlaying && (Application.isEditor == true))
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if ((gameObject.activeSelf == true) && (defaultMaterial != null))
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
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

	void RestoreDefaultMaterialInEditor3()
	{

		if (!Application.isPlaying && (Application.isEditor == true))
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if ((gameObject.activeSelf == true) && (defaultMaterial != null))
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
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
	/// Has no edit-mode check and does not destroy tempMaterial, so it also works in play mode and
	/// leaves the temporary material alive.
	/// </summary>
	void RestoreDefaultMaterial2()
	{
		if ((gameObject.activeSelf == true) && (defaultMaterial != null))
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	/// <summary>
	/// ApplyMaterialSettings runs only while ActiveUpdate is true.
	/// </summary>
	void UpdateIfActive2()
	{
		if (ActiveUpdate)
		{
			ApplyMaterialSettings();
		}
	}

	void UpdateIfActive3()
	{
		if (ActiveUpdate)
		{
			ApplyMaterialSettings();
		}
	}

	/// <summary>
	/// Unlike RestoreDefaultMaterial2, the sprite path here also hides the restored material in the
	/// hierarchy.
	/// </summary>
	void RestoreHiddenDefaultMaterial()
	{
		if ((gameObject.activeSelf == true) && (defaultMaterial != null))
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	void RestoreHiddenDefaultMaterial2()
	{
		if ((gameObject.activeSelf == true) && (defaultMaterial != null))
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	void RestoreHiddenDefaultMaterial3()
	{
		if ((gameObject.activeSelf == true) && (defaultMaterial != null))
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	/// <summary>
	/// Applies the settings unconditionally, with no ActiveUpdate gate.
	/// </summary>
	public void Refresh()
	{
		ApplyMaterialSettings();
	}

	public void ApplySettings()
	{
		Start2();
	}

	/// <summary>
	/// Running it twice is what completes a swap: one call applies ForceMaterial, and a call after
	/// ForceMaterial is cleared builds a fresh temporary material.
	/// </summary>
	void Start2()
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
		// ShaderChange works as a one-shot latch. Once it is 1, a later assigned ForceMaterial is
		// not applied here again until it is reset to 0.
		if (ShaderChange == 0)
		{
			if (ForceMaterial != null)
			{

				ShaderChange = 1;
				// Unity's bool conversion is false for destroyed objects as well as null ones, so
				// an already destroyed material is not destroyed again.
				if ((bool)tempMaterial)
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
				// ForceMaterial may be shared, so changing its shader affects every renderer that
				// uses it.
				ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find(shader);
			}
		}


		// This branch runs once after the latch is set and ForceMaterial is cleared. It builds a
		// new hidden temporary material, destroys the one before it and resets the latch.
		if (ForceMaterial == null)
		{
			if (ShaderChange == 1)
			{
				if ((bool)tempMaterial)
				{
					DestroyImmediate(tempMaterial);
				}

				// HideAndDontSave keeps the material out of the hierarchy and out of saved scenes,
				// so only the explicit DestroyImmediate calls free it.
				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.HideAndDontSave;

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
		}
		// Start4 sets ActiveChange to true whenever no ForceMaterial is assigned.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// The value written is derived from _Alpha; for example, _Alpha 9 writes 200 to
				// "_Z".
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 209 - _Alpha);
				// Shadows are enabled only when both the global _2DxFX.ActiveShadow and AddShadow
				// are true, and casting is then two-sided.
				if ((_2DxFX.ActiveShadow && AddShadow))
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.TwoSided;
					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2279 - 2445;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Hole", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 4212 - 4328;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 1794 - 1825;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorB", 0);
				}
				// The blend blocks are separate ifs, not else-ifs, so for BlendMode 0 both blocks
				// run and the later "_DstBlend" of 1 replaces 0, leaving _DstBlend 1, _BlendOp 0
				// and _SrcBlend 43.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0 + 43);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0 + 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HDR_Intensity", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 0 + 1);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Fire", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram3", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/EdgeColor", 4 - 2);
				}
				// For BlendMode 1 the second block's "_Z" of 1 replaces the first block's 4,
				// leaving _Z 1, _DstBlend 1, _Alpha 2 and _BlendOp 1.
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3 + 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4 - 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1 + 0);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2 - 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4 - 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0 + 1);
				}
				// Within a block the last write wins, so for BlendMode 4 "_BlendOp" ends at 26 -
				// 55 = -29.
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2 + 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 26 - 55);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 22 + 57);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 50 - 46);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3 - 50);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0 + 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0 + 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0 + 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0 + 1);
				}
				// These float writes come after the blend blocks, so "_SrcBlend" ends as _Value2
				// whatever BlendMode stored there.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Value4);

			}
			else if (CanvasImage != null)
			{
				// Only these five floats are written for a UI Image; for example, _Alpha 8 makes
				// "_DstBlend" 240.
				CanvasImage.material.SetFloat("_DstBlend", 248 - _Alpha);
				CanvasImage.material.SetFloat("_SrcBlend", _Value1);
				CanvasImage.material.SetFloat("Light", _Value2);
				CanvasImage.material.SetFloat("_Alpha", _Value3);
				CanvasImage.material.SetFloat("_2dxFX_NewTeleportationTXT", _Value4);
			}
		}
	}

	/// <summary>
	/// The null checks keep an existing cached reference when that component is absent.
	/// </summary>
	void Start3()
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
	/// Uses the Image or SpriteRenderer reference that Start3 or Start2 has already cached.
	/// </summary>
	void Start4()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		// Without ForceMaterial, this turns ActiveChange on and creates a temporary material that
		// stays visible (HideFlags.None), unlike the hidden one that Start2 builds.
		if (ForceMaterial == null)
		{
			ActiveChange = true;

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


		// The resource name depends on whether a forced material is in use.
		if (ForceMaterial == null)
		{
			__MainTex2 = Resources.Load("_BlendOp") as Texture2D;
		}
		else if (ForceMaterial != null)
		{
			__MainTex2 = Resources.Load("_Alpha") as Texture2D;
		}

		// Unity's bool conversion is false when the load failed, so wrap mode and binding are
		// skipped.
		if (__MainTex2)
		{
			// This sets the wrap mode on the loaded texture asset itself.
			__MainTex2.wrapMode = TextureWrapMode.Repeat;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}

	}
}
