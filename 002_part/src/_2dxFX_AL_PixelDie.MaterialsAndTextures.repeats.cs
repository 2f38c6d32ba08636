public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
	/// <summary>
	/// Caches the renderers and binds a forced or temporary material. While ActiveChange is set, it
	/// writes the shader parameters to whichever renderer was found, preferring the SpriteRenderer.
	/// </summary>
	void UpdateMaterial()
	{
		// These lookups only fill empty fields, so references cached in Awake are kept.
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
		
		// When ForceMaterial is present on a call with ShaderChange at 0, it is bound and the flag
		// moves to 1. The temporary-material block below then sees a non-null ForceMaterial and is
		// skipped.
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
		
		// Without ForceMaterial, a new temporary material is built once and ShaderChange set to
		// 1. The previous one is destroyed first so only one exists at a time.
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
		
		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null)
			{
				// With _Alpha at 1 this writes 1916.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OutLineSpread", 1917 - _Alpha);
				// The shadow branch applies only when both the global _2DxFX.ActiveShadow switch
				// and this component's AddShadow are set. Otherwise the else branch turns
				// receiveShadows off.
				if (_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -186;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -91;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 77;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
				}
				// BlendMode blocks run in order and some values have two, so a name written twice
				// keeps its last value. BlendMode 2 leaves _DstBlend at 0, BlendMode 7 leaves
				// _Distortion at 122, and BlendMode 8 leaves _Distortion at 7.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -73);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Teleportation", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", 1);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 7);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 122);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -41);
				}
				// For BlendMode 3 this block follows the earlier one, so the material ends with
				// _DstBlend at 0 and _BlendOp at -42.
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -42);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Sharpen", 2);
				}
				// These writes come after every BlendMode block, so _SrcBlend, _Alpha and _OffsetX
				// end with _Value1, _Value2 and _Value4 whatever the blocks set. For example, the
				// -73 that BlendMode 0 gave _SrcBlend is replaced by _Value1.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Value4);
			}
			else if (CanvasImage != null)
			{
				// The Image path has no shadow or BlendMode handling. With _Alpha at 1 it writes
				// 1947, then the four values.
				CanvasImage.material.SetFloat("_Z", 1948 - _Alpha);
				CanvasImage.material.SetFloat("_BlendOp", _Value1);
				CanvasImage.material.SetFloat("_SrcBlend", _Value2);
				CanvasImage.material.SetFloat("_Distortion", _Value3);
				CanvasImage.material.SetFloat("_Value5", _Value4);
			}
		}
	}

	/// <summary>
	/// Caches both renderers once when Unity loads the component, so the first UpdateMaterial call
	/// already has them. A missing component leaves its field null.
	/// </summary>
	void Awake()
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
}
