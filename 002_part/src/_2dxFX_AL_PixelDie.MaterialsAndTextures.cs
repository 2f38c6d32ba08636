/*
 * Switches the material on this GameObject's SpriteRenderer or UI Image between an effect material
 * built from the `shader` path and a plain default material, and binds helper textures loaded from
 * Resources. One of the renderer lookups must run first, because every other method reads
 * CanvasSpriteRenderer and CanvasImage. A SpriteRenderer always takes precedence over an Image.
 * The Setup methods first make sure defaultMaterial exists, then build tempMaterial or retarget
 * ForceMaterial, assign it and bind a texture. The Restore and Cleanup methods put defaultMaterial
 * back, and the Reset and Reload methods rebind a texture, set ShaderChange and then refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
	/// <summary>
	/// The Setup methods write this flag: the tolerance, distortion and liquid setups clear it when
	/// no ForceMaterial is set, while the blend setup sets it.
	/// </summary>
	[HideInInspector]
	public bool
		ActiveChange = true;
	[HideInInspector]
	public bool
		AddShadow = true;

	/// <summary>
	/// Each Setup method passes this path to Shader.Find, whether it builds tempMaterial or
	/// retargets ForceMaterial.
	/// </summary>
	string
		shader = "2DxFX/AL/PixelDie";

	/// <summary>
	/// Range only bounds inspector sliders, so code that assigns these fields is not clamped;
	/// assigning 1.5 leaves 1.5.
	/// </summary>
	[Range(0.0f, 1.0f)]
	[HideInInspector]
	public float
		_Alpha = 1;
	[Range(0.0f, 1.0f)]
	[HideInInspector]
	public float
		_Value1 = 0.5f;
	[Range(0.0f, 1.0f)]
	[HideInInspector]
	public float
		_Value2 = 1;
	[Range(0.0f, 1.0f)]
	[HideInInspector]
	public float
		_Value3 = 1;
	/// <summary>
	/// When false, every IfActive method returns without doing anything.
	/// </summary>
	[HideInInspector]
	public bool
		ActiveUpdate = true;

	/// <summary>
	/// No null check is made after the load, so a missing resource binds null, unlike the guarded
	/// Setup methods.
	/// </summary>
	void ReloadIceTexture()
	{
		__MainTex2 = Resources.Load("2DxFX/AL/Ice") as Texture2D;
		ShaderChange = 1;
		// Because of the else-if, an Image on the same object is ignored whenever a SpriteRenderer
		// is present.
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_SrcBlend", __MainTex2);
		}
		OnEnableProcess();
	}

	void UpdateEffectIfActive()
	{
		if (ActiveUpdate)
		{
			OnEnableProcess();
		}
	}

	void UpdateShaderIfActive()
	{
		if (ActiveUpdate)
		{
			OnEnableProcess();
		}
	}

	void RestoreDefaultMaterial()
	{
		// activeSelf reads only this object's own flag, so it is true even under an inactive
		// parent. A null defaultMaterial makes the call a no-op.
		if (gameObject.activeSelf && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				// The flag is set after the assignment, so it changes defaultMaterial itself,
				// which is shared by any renderer using it.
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
	/// ForceUpdate, CallUpdate, ForceRefreshEffect and ForceRefreshTexture are public entry points
	/// that only forward to OnEnableProcess.
	/// </summary>
	public void ForceUpdate()
	{
		OnEnableProcess();
	}

	void SetupToleranceMaterial()
	{
		if (defaultMaterial == null)
		{
			// Created lazily once and reused on later calls.
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			ActiveChange = false;
			// Each call builds a new material and overwrites tempMaterial, so only the latest one
			// can be destroyed by the Cleanup methods.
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
			__MainTex2 = Resources.Load("_Tolerance") as Texture2D;
		}
		else
		{
			// ForceMaterial is changed in place, so every renderer sharing it gets the new shader.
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
			__MainTex2 = Resources.Load("Sprites/Default") as Texture2D;
		}
		// Unity's bool conversion is false for a null or destroyed object, so a failed
		// Resources.Load skips both the wrap mode and the binding.
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_InOut", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_Size", __MainTex2);
			}
		}
	}

	void RestoreHiddenDefaultMaterial()
	{
		if (gameObject.activeSelf && defaultMaterial != null)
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

	public void ForceUpdateMaterial()
	{
		UpdateMaterial();
	}

	void CleanupInEditor()
	{
		// Runs only in the editor outside play mode. DestroyImmediate is used because deferred
		// Destroy cannot be used in edit mode.
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (gameObject.activeSelf && defaultMaterial != null)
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
	}

	public void CallUpdate()
	{
		OnEnableProcess();
	}

	/// <summary>
	/// Unlike the other IfActive methods, this one calls UpdateMaterial rather than
	/// OnEnableProcess.
	/// </summary>
	void UpdateMaterialIfActive()
	{
		if (ActiveUpdate)
		{
			UpdateMaterial();
		}
	}

	void SetupDistortionMaterial()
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
			__MainTex2 = Resources.Load("_Distortion") as Texture2D;
		}
		else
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
			__MainTex2 = Resources.Load("Sprites/Default") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_BlendOp", __MainTex2);
			}
		}
	}

	public void ForceRefreshEffect()
	{
		OnEnableProcess();
	}

	void FindRenderers()
	{
		// A missing component leaves the field at its earlier value rather than setting it to
		// null.
		if (gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		
		if (gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void ResetOffsetTexture()
	{
		__MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
		ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_OffsetX", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_Alpha", __MainTex2);
		}
		OnEnableProcess();
	}

	void FindRenderersAgain()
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

	public void ForceRefreshTexture()
	{
		OnEnableProcess();
	}

	void SetupLiquidMaterial()
	{
		if (defaultMaterial == null)
		{
			// Unlike the other Setup methods, the fallback here is built from a different shader
			// name.
			defaultMaterial = new Material(Shader.Find("TurnToLiquid"));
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
			__MainTex2 = Resources.Load("_Distortion") as Texture2D;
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
			__MainTex2 = Resources.Load("_BlendOp") as Texture2D;
		}
		if (__MainTex2)
		{
			// Repeat here, whereas the tolerance and distortion setups clamp, so UVs outside 0 to
			// 1 tile instead of stretching edge texels.
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_DstBlend", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_OutLineSpread", __MainTex2);
			}
		}
	}

	void UpdateBlendIfActive()
	{
		if (ActiveUpdate)
		{
			OnEnableProcess();
		}
	}

	void SetupBlendMaterial()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			
			// This is the only setup that turns ActiveChange on.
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
			__MainTex2 = Resources.Load("_Z") as Texture2D;
		}
		else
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
			__MainTex2 = Resources.Load("_MainTex2") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_DstBlend", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_OffsetX", __MainTex2);
			}
		}
	}

	void ResetBlendTexture()
	{
		__MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
		ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_BlendOp", __MainTex2);
		}
		OnEnableProcess();
	}

	void UpdateShadowIfActive()
	{
		if (ActiveUpdate)
		{
			OnEnableProcess();
		}
	}

	/// <summary>
	/// Same as CleanupInEditor, except that the restored SpriteRenderer material is left visible in
	/// the hierarchy.
	/// </summary>
	void CleanupInEditorVisible()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null)
			{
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
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	void ResetDefaultTexture()
	{
		__MainTex2 = Resources.Load("_BlendOp") as Texture2D;
		ShaderChange = 1;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("Sprites/Default", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("Sprites/Default", __MainTex2);
		}
		OnEnableProcess();
	}

	void CacheRenderers()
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

	void ResetBlendOpTexture()
	{
		__MainTex2 = Resources.Load("_BlendOp") as Texture2D;
		ShaderChange = 1;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_DstBlend", __MainTex2);
		}
		// This reset finishes with UpdateMaterial rather than OnEnableProcess.
		UpdateMaterial();
	}
}
