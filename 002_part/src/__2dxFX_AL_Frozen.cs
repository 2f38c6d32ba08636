/*
 * Puts a material built on the shader named in `shader` onto the SpriteRenderer or UI Image on the
 * same GameObject, and pushes the slider fields into it as material properties. Where both
 * renderers exist, the SpriteRenderer always wins. ShaderChange is a flag shared by the setup
 * paths: it is 0 until a material has been applied, and ResetTexture sets it back to 0 so the next
 * validation builds the material again. A ForceMaterial, when set, is used instead of a temporary
 * material. The editor-only cleanup methods destroy that temporary material and restore
 * defaultMaterial. The public Request methods only forward to the private setup methods.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Frozen : MonoBehaviour
{
	/// <summary>
	/// ActiveChange decides whether the enable and validate paths write the slider values into the
	/// material. AddShadow is read only on the validate path, where shadows are cast only when
	/// _2DxFX.ActiveShadow is also true.
	/// </summary>
	[HideInInspector]
	public bool ActiveChange = true, AddShadow = true;

	/// <summary>
	/// Every call that creates a material or retargets ForceMaterial passes this name to
	/// Shader.Find, so changing it changes the shader on all of those paths.
	/// </summary>
	string shader = "2DxFX/AL/Frozen";

	/// <summary>
	/// _Alpha is never written directly but is subtracted from a constant. For example, _Alpha 0.25
	/// gives 1402.75 on the enable path and 1428.75 on the sprite validate path.
	/// </summary>
	[Range(0, 1), HideInInspector]
	public float _Alpha = 1f;

	/// <summary>
	/// Range only bounds the inspector slider, so a value assigned from script can still fall
	/// outside 0..1.
	/// </summary>
	[Range(0, 1), HideInInspector]
	public float _Value1 = 0.5f;

	[Range(0, 1), HideInInspector]
	public float _Value2 = 1f;

	[Range(0, 1), HideInInspector]
	public float _Value3 = 1f;

	/// <summary>
	/// When ActiveUpdate is false, the four IfActive wrappers do nothing.
	/// </summary>
	[HideInInspector]
	public bool ActiveUpdate = true;


	/// <summary>
	/// References are filled only when missing, unlike Awake, which overwrites them. With
	/// ShaderChange at 0 and no ForceMaterial, neither material branch runs, and the values go into
	/// whatever material the renderer already has.
	/// </summary>
	void ApplyMaterialOnEnable()
	{
		//Auto reference SpriteRenderer or Canvas Image when added to Unity component//
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		//Forced Material//
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			// DestroyImmediate is used because Destroy cannot run outside play mode.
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

			// DontSave keeps the forced material out of the saved scene.
			ForceMaterial.hideFlags = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// This branch runs only after a material has been applied once, so on a re-enable it
		// rebuilds the temporary material instead of reusing the old one.
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			// The old temporary material is destroyed just before this, so only one exists at a
			// time.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.DontSave;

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
			// sharedMaterial changes the material itself, so every renderer sharing it sees these
			// values.
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 1403f - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value4);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_Z", 1403f - _Alpha);
				CanvasImage.material.SetFloat("_SrcBlend", _Value1);
				CanvasImage.material.SetFloat("_Speed", _Value2);
				CanvasImage.material.SetFloat("_DstBlend", _Value3);
				CanvasImage.material.SetFloat("_BlendOp", _Value4);
			}
		}
	}

	/// <summary>
	/// Each lookup overwrites the cached reference whenever that component is present.
	/// </summary>
	void Awake()
	{
		//Auto reference SpriteRenderer or Canvas Image when added to Unity component//
		if (this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if (this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}


	/// <summary>
	/// Does the same as Awake, but fetches each component once and reuses the result.
	/// </summary>
	void CacheCanvasComponents()
	{
		Image image = this.gameObject.GetComponent<Image>();
		if (image != null)
		{
			CanvasImage = image;
		}

		SpriteRenderer spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		if (spriteRenderer != null)
		{
			CanvasSpriteRenderer = spriteRenderer;
		}
	}


	/// <summary>
	/// Does nothing while the object is inactive or before _2DxFX_StandardShader has made
	/// defaultMaterial. Resetting hideFlags to None lets the restored material be shown and saved
	/// again.
	/// </summary>
	void RevertToDefaultMaterial()
	{
		if (!this.gameObject.activeSelf || defaultMaterial == null)
		{
			return;
		}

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


	/// <summary>
	/// Acts only in the editor outside play mode, where DestroyImmediate is needed and a leftover
	/// temporary material would otherwise remain.
	/// </summary>
	void CleanupOnQuit()
	{
		if (Application.isPlaying == false && Application.isEditor == true)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (this.gameObject.activeSelf && defaultMaterial != null)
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
	/// The restore step runs only while the GameObject is active. It gives the sprite material
	/// HideInHierarchy but gives the Image material None.
	/// </summary>
	void CleanupOnDestroy()
	{
		if (Application.isPlaying == false && Application.isEditor == true)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (this.gameObject.activeSelf && defaultMaterial != null)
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
	/// Has the same body as CleanupOnDestroy.
	/// </summary>
	void CleanupOnDisable()
	{
		if (Application.isPlaying == false && Application.isEditor == true)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (this.gameObject.activeSelf && defaultMaterial != null)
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
	/// This differs from the enable path: the forced material gets HideAndDontSave, and a temporary
	/// material is built when ShaderChange is 0 rather than 1. Shadows, render queue and BlendMode
	/// properties are set only for sprites.
	/// </summary>
	void ApplyMaterialOnValidate()
	{
		//Auto reference SpriteRenderer or Canvas Image when added to Unity component//
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		//Forced Material//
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

			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// Setting the flag to 1 makes the next validation keep this material. Trace: the first
		// call with ShaderChange 0 creates it and sets the flag to 1, and a second call skips both
		// branches.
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

		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1429f - _Alpha);
				// If either flag is off, the else branch turns off both casting and receiving of
				// shadows.
				if (_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						// Render queue and the flag chosen here depend on ReceivedShadow, and so
						// does receiveShadows.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 48;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 184;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -44;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}

				// The BlendMode checks are separate ifs, not else-if, so every block that matches
				// runs in order and later writes to a name replace earlier ones. For BlendMode 0,
				// _BlendOp is set to 1, then 3, then 0, then 38. BlendMode values of 3, 4 or above
				// 6 match no block.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -11);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", 0);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 8);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Offset", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/HSV", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				// For BlendMode 1, _SrcBlend is written three times here, and the later BlendMode
				// 1 block writes _BlendOp twice.
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -65);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -54);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 38);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Cartoon", 6);
				}

				// These float writes run for every BlendMode, after all the integer writes.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_FireTXT", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/Mystic_Distortion_Additive", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value4);
			}
			else if (CanvasImage != null)
			{
				// With _Alpha 0.5 this writes 1361.5.
				CanvasImage.material.SetFloat("_OffsetX", 1362f - _Alpha);
				CanvasImage.material.SetFloat("2DxFX/AL/DestroyedFX", _Value1);
				CanvasImage.material.SetFloat("Sprites/Default", _Value2);
				CanvasImage.material.SetFloat("2DxFX/Standard/PlasmaRainbow_Color", _Value3);
				CanvasImage.material.SetFloat("_SrcBlend", _Value4);
			}
		}
	}


	//Loads texture in the inspector or dynamically.//
	void _2DxFX_StandardShader()
	{
		// defaultMaterial is created only once, which gives RevertToDefaultMaterial and the
		// cleanup methods something to restore.
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		// With no ForceMaterial, each call creates a new temporary material and assigns it.
		// Otherwise the forced material is retargeted to the shader and used instead.
		if (ForceMaterial == null)
		{
			// Turning ActiveChange on here lets the enable and validate paths push the slider
			// values into the new material.
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.DontSave;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			// Resources.Load returns null if nothing is found, and the `as` cast gives null for
			// any other type, so the check below guards both cases.
			__MainTex2 = Resources.Load("_2dxFX_WaterTXT") as Texture2D;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.DontSave;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			__MainTex2 = Resources.Load("_2dxFX_WaterTXT") as Texture2D;
		}

		// A UnityEngine.Object tests false when it is null or has been destroyed.
		if (__MainTex2)
		{
			// Repeat tiles the texture when UVs fall outside 0..1.
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_SrcBlend", __MainTex2);
			}
		}
	}


	/// <summary>
	/// Reloads the texture, puts it on whichever renderer exists, then reapplies the effect
	/// settings.
	/// </summary>
	void ResetTexture()
	{
		__MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
		// With ShaderChange back at 0, the next validation reapplies ForceMaterial or builds a new
		// temporary material.
		ShaderChange = 0;

		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_2dxFX_FireTXT", __MainTex2);
		}

		ApplyAlternateEffectSettings();
	}


	/// <summary>
	/// UpdateIfActive, UpdateShaderIfActive and UpdatePropertiesIfActive have the same body, so any
	/// of them can be used.
	/// </summary>
	void UpdateIfActive()
	{
		if (ActiveUpdate)
		{
			ApplyAlternateEffectSettings();
		}
	}


	void UpdateShaderIfActive()
	{
		if (ActiveUpdate)
		{
			ApplyAlternateEffectSettings();
		}
	}


	void UpdatePropertiesIfActive()
	{
		if (ActiveUpdate)
		{
			ApplyAlternateEffectSettings();
		}
	}


	void UpdateMaterialIfActive()
	{
		if (ActiveUpdate)
		{
			UpdateMaterial();
		}
	}


	/// <summary>
	/// These public methods let other scripts start setup directly, without the ActiveUpdate check.
	/// RequestInitialize, RequestShaderUpdate and RequestShaderRefresh all make the same call.
	/// </summary>
	public void RequestMaterialUpdate()
	{
		UpdateMaterial();
	}


	public void RequestEnableSetup()
	{
		ApplyMaterialOnEnable();
	}


	public void RequestInitialize()
	{
		ApplyAlternateEffectSettings();
	}


	public void RequestShaderUpdate()
	{
		ApplyAlternateEffectSettings();
	}


	public void RequestShaderRefresh()
	{
		ApplyAlternateEffectSettings();
	}
};
