/*
 * Swaps the material on this object's SpriteRenderer or UI Image for one built from the shader
 * named in the shader field, feeds that material per-frame float and int properties, and puts a
 * plain Sprites/Default material back when the effect is removed. Every setup method first creates
 * defaultMaterial if it is missing. It then either builds a new tempMaterial or retargets a
 * ForceMaterial the caller supplied. The setup methods differ only in hide flags and in whether
 * they switch ActiveChange on. GetMaterials and ApplyHologramSettings do the swap once, guarded by
 * the ShaderChange latch, and after that write properties only while ActiveChange is true. When
 * both renderer kinds are present, the SpriteRenderer always takes precedence over the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{
	public void CallShaderUpdate()
	{
		__BB_OBFUSCATOR_94();
	}

	void UpdateMaterials()
	{
		// Does nothing while ActiveUpdate is false, so clearing that flag stops this path
		// entirely; RefreshIfActive, ModifyIfActive and ApplyIfActive share the same gate.
		if (ActiveUpdate)
		{
			__BB_OBFUSCATOR_97();
		}
	}

	void RestoreDefaultMaterial()
	{
		// Checks activeSelf rather than activeInHierarchy, so an object switched on itself but
		// sitting under an inactive parent still gets its default material back.
		if (gameObject.activeSelf)
		{
			if (defaultMaterial != null)
			{
				// The SpriteRenderer is checked first; an Image on the same object is only touched
				// when there is no SpriteRenderer.
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// HideFlags.None turns the restored material back into an ordinary object that
					// is shown and saved normally.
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

	public void CallGetMaterials()
	{
		GetMaterials();
	}

	void ApplyShaderMaterial()
	{
		// Created only once and then reused, so every restore goes back to the same instance.
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(UnityEngine.Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			// Only this branch turns ActiveChange on; when ForceMaterial is set, the flag keeps
			// whatever value it already had.
			ActiveChange = true;

			// tempMaterial becomes the renderer's material, so later property writes through
			// sharedMaterial or material land on it.
			tempMaterial = new Material(UnityEngine.Shader.Find(shader));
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
			// ForceMaterial is edited in place, and replacing its shader changes every renderer
			// that uses the same material object.
			ForceMaterial.shader = UnityEngine.Shader.Find(shader);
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

	void FindRenderers()
	{
		// Unlike GetMaterials, this replaces CanvasImage and CanvasSpriteRenderer even when they
		// are already set; if a component is missing, the old reference is left in place.
		if (gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void CleanupMaterials()
	{
		// Runs only in the editor outside play mode; during play this method changes nothing.
		if (!Application.isPlaying)
		{
			if (Application.isEditor)
			{
				if (tempMaterial != null)
				{
					// DestroyImmediate is the destroy call that works in edit mode, where deferred
					// destruction has no running frame loop to complete it.
					DestroyImmediate(tempMaterial);
				}

				if (gameObject.activeSelf)
				{
					if (defaultMaterial != null)
					{
						if (CanvasSpriteRenderer != null)
						{
							CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
							// The sprite path marks the default material DontSave while the Image
							// path uses None, so only the sprite's default is kept out of saves.
							CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.DontSave;
						}
						else if (CanvasImage != null)
						{
							CanvasImage.material = defaultMaterial;
							CanvasImage.material.hideFlags = HideFlags.None;
						}
					}
				}
			}
		}
	}

	void RefreshIfActive()
	{
		if (ActiveUpdate)
		{
			__BB_OBFUSCATOR_78();
		}
	}

	void ApplyShaderWithoutChange()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(UnityEngine.Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			// Same steps as ApplyShaderMaterial, except that ActiveChange is cleared. As a result,
			// GetMaterials and ApplyHologramSettings skip their property writes until the flag is
			// set again. A ForceMaterial leaves the flag untouched.
			ActiveChange = false;

			tempMaterial = new Material(UnityEngine.Shader.Find(shader));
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
			ForceMaterial.shader = UnityEngine.Shader.Find(shader);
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

	public void CallUpdate()
	{
		XUpdate();
	}

	/// <summary>
	/// Same lookup as FindRenderers: each reference is replaced whenever the component exists.
	/// </summary>
	void LocateRenderers()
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

	void ModifyIfActive()
	{
		if (ActiveUpdate)
		{
			__BB_OBFUSCATOR_58();
		}
	}

	void Shader()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(UnityEngine.Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			ActiveChange = true;

			tempMaterial = new Material(UnityEngine.Shader.Find(shader));
			// DontSave keeps the generated material out of scene and asset saves, unlike the None
			// that ApplyShaderMaterial uses.
			tempMaterial.hideFlags = HideFlags.DontSave;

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
			ForceMaterial.shader = UnityEngine.Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.DontSave;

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

	void ApplyIfActive()
	{
		if (ActiveUpdate)
		{
			__BB_OBFUSCATOR_61();
		}
	}

	void GetMaterials()
	{
		// Fills in only references that are still null, so a renderer assigned earlier is kept.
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

		// ShaderChange works as a latch: while it is 0 the material swap runs, and setting it to 1
		// stops later calls from repeating the swap. For example, a first call with ForceMaterial
		// null builds tempMaterial and sets the latch to 1; the next call goes straight to the
		// property writes.
		if (ShaderChange == 0)
		{
			if (ForceMaterial != null)
			{
				ShaderChange = 1;

				// The generated material is destroyed because ForceMaterial takes its place on the
				// renderer.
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
				ForceMaterial.shader = UnityEngine.Shader.Find(shader);
			}
		}

		// Runs only when no ForceMaterial was given; any existing tempMaterial is destroyed before
		// a new one replaces it.
		if (ForceMaterial == null)
		{
			if (ShaderChange == 0)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				tempMaterial = new Material(UnityEngine.Shader.Find(shader));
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
		}

		// While ActiveChange holds, these writes repeat on every call and go through
		// sharedMaterial, so every renderer using the same material sees them.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// The value falls as _Alpha rises: with _Alpha at 1 the property receives 1489 - 1
				// = 1488.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OutLineSpread", 1489f - _Alpha);

				// Shadows need both the global _2DxFX.ActiveShadow switch and this component's
				// AddShadow; otherwise both casting and receiving are switched off.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -32;
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 152;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -18;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}

				// The BlendMode checks are independent ifs that run in order. Mode 1 matches three
				// blocks and mode 7 matches two, so each property keeps the value from the last
				// block that sets it. Modes with no block, such as 4 or 5, write nothing here.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 15);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 0);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -71);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 112);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -110);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 5);
				}

				// _TimeX accumulates scaled time and wraps to 21 once it passes 354. For example,
				// at 353.9 with deltaTime 0.02 and Speed 10 it reaches 354.1, resets to 21, and
				// the property below receives 856 + 21 = 877.
				_TimeX += Time.deltaTime * Speed;
				if (_TimeX > 354f)
				{
					_TimeX = 21f;
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 856f + _TimeX);
			}
			else if (CanvasImage != null)
			{
				// The Image path writes only these three properties and sets no shadow or blend
				// values.
				CanvasImage.material.SetFloat("_BlendOp", 1307f - _Alpha);
				_TimeX += Time.deltaTime * Speed;
				// Wraps at 1342 back to 121, a different range from the sprite path, although both
				// paths share the same _TimeX field.
				if (_TimeX > 1342f)
				{
					_TimeX = 121f;
				}
				CanvasImage.material.SetFloat("_Value1", Distortion);
				CanvasImage.material.SetFloat("_Speed", 647f + _TimeX);
			}
		}
	}

	public void CallRefresh()
	{
		__BB_OBFUSCATOR_8();
	}

	/// <summary>
	/// Same steps as Shader(): creates defaultMaterial if it is missing, turns ActiveChange on for
	/// a generated material, and marks whichever material is used DontSave.
	/// </summary>
	void HologramEffectXModifier()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(UnityEngine.Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null)
		{
			ActiveChange = true;

			tempMaterial = new Material(UnityEngine.Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.DontSave;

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
			ForceMaterial.shader = UnityEngine.Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.DontSave;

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

	void ResetDefaultMaterial()
	{
		// Same checks and hide flags as RestoreDefaultMaterial.
		if (gameObject.activeSelf)
		{
			if (defaultMaterial != null)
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

	void ApplyHologramSettings()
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

		// Unlike GetMaterials, this keeps ShaderChange at 0 when ForceMaterial is set. This block
		// therefore runs again on every call, destroying any tempMaterial, reassigning
		// ForceMaterial and looking up the shader again.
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
				ForceMaterial.hideFlags = HideFlags.DontSave;
				ForceMaterial.shader = UnityEngine.Shader.Find(shader);
			}
		}

		// Runs only when no ForceMaterial is set; it builds tempMaterial once and then closes the
		// latch.
		if (ForceMaterial == null)
		{
			if (ShaderChange == 0)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				tempMaterial = new Material(UnityEngine.Shader.Find(shader));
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
		}

		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				// With _Alpha at 1 the property receives 750 - 1 = 749.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 750f - _Alpha);

				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 59;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -177;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 87;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
				}

				// Mode 1 matches four of these blocks and mode 0 matches two, and they run in
				// order, so each property keeps the value from the last block that writes it.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 11);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 2);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 24);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 93);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -35);
				}
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
				}

				// Wraps to 664 after passing 1895, so the property below never receives less than
				// 1171 + 664 = 1835 after the first wrap.
				_TimeX += Time.deltaTime * Speed;
				if (_TimeX > 1895f)
				{
					_TimeX = 664f;
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 1171f + _TimeX);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_DstBlend", 1248f - _Alpha);
				_TimeX += Time.deltaTime * Speed;
				// Subtracting instead of resetting keeps the overshoot: 1366.5 becomes 0.5, and
				// the property below receives 1762 + 0.5 = 1762.5.
				if (_TimeX > 1366f)
				{
					_TimeX -= 1366f;
				}
				CanvasImage.material.SetFloat("_SrcBlend", Distortion);
				CanvasImage.material.SetFloat("_WaveTimeX", 1762f + _TimeX);
			}
		}
	}

	void ResetShader()
	{
		// Clearing the latch makes the next GetMaterials or ApplyHologramSettings pass redo the
		// material swap.
		ShaderChange = 0;
		__BB_OBFUSCATOR_68();
	}
}
