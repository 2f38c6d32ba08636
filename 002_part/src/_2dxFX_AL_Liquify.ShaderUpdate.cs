/*
 * Finds a SpriteRenderer or UI Image on the same GameObject, gives it one effect material, and
 * writes the component's effect fields into that material. The material is either the assigned
 * ForceMaterial or a tempMaterial built from the shader named in `shader`. ShaderUpdate is the
 * hub: Start, RunUpdate, RunApply and the ActiveUpdate-gated Check methods all lead into it. It
 * shares two flags with the rest of the class: ShaderChange records that ForceMaterial has been
 * installed, and ActiveChange decides whether values are pushed. Editor-only methods destroy
 * tempMaterial and put defaultMaterial back, while the Get and Enable methods build materials and
 * attach a texture loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Liquify : MonoBehaviour
{
	/// <summary>
	/// Runs three phases in a fixed order: cache components, install a material, then push field
	/// values if ActiveChange is set. Wherever both components are checked, the SpriteRenderer
	/// branch takes priority over the Image.
	/// </summary>
	private void ShaderUpdate()
	{
		// Fetches a component only while its cached reference is null, so a reference that is
		// already set is kept even if the component changes.
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) { CanvasImage = gameObject.GetComponent<Image>(); }
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) { CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); }
		// ShaderChange goes from 0 to 1 here, so this block runs once until something sets
		// ShaderChange back to 0, as Start does. Clearing ActiveChange means the value-pushing
		// phase below is skipped on this call.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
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
			ActiveChange = false;
		}
		// With no ForceMaterial, ShaderChange stays 0, so every call destroys the previous
		// tempMaterial and builds a new one from Shader.Find(shader).
		if (ForceMaterial == null)
		{
			if (ShaderChange == 0)
			{
				if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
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
				ShaderChange = 0;
			}
		}
		// ActiveChange is set to true by GetMaterial, EnableShader and GletMaterial, and cleared
		// by the ForceMaterial branch above.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// Writes go to sharedMaterial, the material object itself, and not a per-renderer
				// copy. With _Alpha = 1 the float written here is 727.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 728 - _Alpha);
				// Shadows are cast only when the global _2DxFX.ActiveShadow switch and AddShadow
				// are both true. ReceivedShadow then picks render queue 156 or -48. In every other
				// case shadows are turned off and the queue is -9.
				if (_2DxFX.ActiveShadow && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 156;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -48;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -9;
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Lightning", 1);
				}
				// The BlendMode checks are separate ifs, not else-if, so every matching block runs
				// in order and a later write to the same name replaces an earlier one. For
				// example, BlendMode 1 passes through three blocks and leaves "_Z" at 2. Values 4,
				// 5 and any value not listed match no block.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Subtract);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 122);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram3", 1);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.DstColor);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Max);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 1);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcColor);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -104);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 71);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -67);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Offset", 1);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
				}
				// The field values are written after the BlendMode blocks on every pushing call,
				// so "_Z" and "_DstBlend" end up holding Speed and EValue whatever BlendMode wrote
				// before.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Sat", Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Speed);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", EValue);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY", Light);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", TurnToLiquid);
			}
			else if (CanvasImage != null)
			{
				// The Image path writes only the float fields, with no shadow or BlendMode
				// handling. "_BlendOp" receives Heat and then Light, so after the call it holds
				// Light.
				CanvasImage.material.SetFloat("_MainTex2", 692 - _Alpha);
				CanvasImage.material.SetFloat("_BlendOp", Heat);
				CanvasImage.material.SetFloat("_DistanceY", Speed);
				CanvasImage.material.SetFloat("_Offset", EValue);
				CanvasImage.material.SetFloat("_BlendOp", Light);
				CanvasImage.material.SetFloat("_DstBlend", TurnToLiquid);
			}
		}
	}
	/// <summary>
	/// A public entry point that forces a full update; RunApply does the same.
	/// </summary>
	public void RunUpdate()
	{
		ShaderUpdate();
	}
	/// <summary>
	/// The texture is set on whatever material the component holds before ShaderUpdate may replace
	/// it. Start does not fetch components itself, so if both cached references are still null no
	/// texture is set. If Resources.Load returns nothing or a non-Texture2D, the `as` cast yields
	/// null and null is passed to SetTexture.
	/// </summary>
	void Start()
	{
		__MainTex2 = Resources.Load("_2dxFX_WaterTXT") as Texture2D;
		// Resetting ShaderChange to 0 lets ShaderUpdate install ForceMaterial again on this call.
		ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		ShaderUpdate();
	}
	/// <summary>
	/// Refreshes only while ActiveUpdate is true; CheckMaterial and CheckAnim follow the same rule.
	/// </summary>
	private void CheckReset()
	{
		if (ActiveUpdate == true)
		{
			ShaderUpdate();
		}
	}
	private void CheckMaterial()
	{
		if (ActiveUpdate == true)
		{
			ShaderUpdate();
		}
	}
	/// <summary>
	/// Unlike the caching step in ShaderUpdate, this overwrites a cached reference whenever the
	/// component exists, and leaves the field unchanged when it is absent.
	/// </summary>
	private void InitComponents()
	{
		if (gameObject.GetComponent<Image>() != null) { CanvasImage = gameObject.GetComponent<Image>(); }
		if (gameObject.GetComponent<SpriteRenderer>() != null) { CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); }
	}
	/// <summary>
	/// Acts only in the editor outside play mode; in a player or during play it does nothing. It
	/// destroys tempMaterial and, if the object is active and defaultMaterial exists, puts
	/// defaultMaterial back.
	/// </summary>
	private void RestoreDefault()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
	/// defaultMaterial is created once and reused on later calls. The branch chosen depends on
	/// ForceMaterial: a new tempMaterial is built when it is null, and otherwise ForceMaterial gets
	/// the current shader and is shown in the hierarchy.
	/// </summary>
	private void GetMaterial()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			// ActiveChange is set here, so the next ShaderUpdate pushes the values.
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
			__MainTex2 = Resources.Load("_BlendOp") as Texture2D;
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
			__MainTex2 = Resources.Load("_DstBlend") as Texture2D;
		}
		// A UnityEngine.Object tests false when it is null or destroyed, so a failed
		// Resources.Load skips the wrap-mode and texture step.
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_DstBlend", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_SrcBlend", __MainTex2);
			}
		}
	}
	/// <summary>
	/// Same editor-only restore as RestoreDefault, including the same hideFlags for each component
	/// type.
	/// </summary>
	private void DisableShader()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
	/// Same editor-only restore as RestoreDefault and DisableShader.
	/// </summary>
	private void DestroyShader()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
	/// Same setup as GetMaterial, but the texture uses Repeat.
	/// </summary>
	private void EnableShader()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		// Unlike GetMaterial, the ForceMaterial branch here hides the material in the hierarchy.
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
			__MainTex2 = Resources.Load("_DstBlend") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_Value4", __MainTex2);
			}
		}
	}
	/// <summary>
	/// An editor-only restore in which the hideFlags are reversed from RestoreDefault: the
	/// SpriteRenderer material is shown and the Image material is hidden.
	/// </summary>
	private void Stop()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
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
	/// Has no play-mode or editor check and does not destroy tempMaterial, so it swaps in
	/// defaultMaterial in any context.
	/// </summary>
	private void StartNow()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null)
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
	/// Same component lookup as InitComponents.
	/// </summary>
	private void GetValues()
	{
		if (gameObject.GetComponent<Image>() != null) { CanvasImage = gameObject.GetComponent<Image>(); }
		if (gameObject.GetComponent<SpriteRenderer>() != null) { CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); }
	}
	/// <summary>
	/// A variant of GetMaterial in which both tempMaterial and ForceMaterial are hidden in the
	/// hierarchy and the texture uses Repeat wrapping.
	/// </summary>
	private void GletMaterial()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			ActiveChange = true;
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
			__MainTex2 = Resources.Load("2DxFX/Standard/BurnFX") as Texture2D;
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
			__MainTex2 = Resources.Load("_DstBlend") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_OffsetX", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_BlendOp", __MainTex2);
			}
		}
	}
	/// <summary>
	/// An editor-only restore that hides defaultMaterial for both component types.
	/// </summary>
	private void GetReset()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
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
	/// <summary>
	/// An editor-only restore that leaves defaultMaterial visible for both component types.
	/// </summary>
	private void Fix()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
			if (gameObject.activeSelf == true && defaultMaterial != null)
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
	/// Like StartNow, it runs without a play-mode check, but it hides the material on the
	/// SpriteRenderer path.
	/// </summary>
	private void OnEnable2()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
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
	/// Refreshes only while ActiveUpdate is true, like CheckReset.
	/// </summary>
	private void CheckAnim()
	{
		if (ActiveUpdate == true)
		{
			ShaderUpdate();
		}
	}
	/// <summary>
	/// A public entry point identical to RunUpdate.
	/// </summary>
	public void RunApply()
	{
		ShaderUpdate();
	}
	/// <summary>
	/// Gated by the same ActiveUpdate flag as the other Check methods, but calls RefreshMaterial
	/// instead of ShaderUpdate.
	/// </summary>
	private void CheckFix()
	{
		if (ActiveUpdate == true)
		{
			RefreshMaterial();
		}
	}
}
