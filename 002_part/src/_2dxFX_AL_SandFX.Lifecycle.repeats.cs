public partial class _2dxFX_AL_SandFX: MonoBehaviour
{
	/// <summary>
	/// Caches the Image and the SpriteRenderer on this object when they are present. A component
	/// that is absent leaves its field as it was, so an earlier reference is not cleared.
	/// </summary>
	void FindComponents()
	{
		if (gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Binds this effect's material to the object's renderer, then writes the effect's parameters
	/// into it while ActiveChange is set. The sprite renderer wins at every step: the UI image gets
	/// the material only when no sprite renderer was found.
	/// </summary>
	void RefreshMaterial()
	{
		// Components are fetched only while the cached field is still null, so this method works
		// even if FindComponents has not run.
		if (CanvasImage == null && gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		// ShaderChange works as a one-shot latch. With a ForceMaterial given, the first call sets
		// it to 1, so on later calls both this branch and the temporary-material branch below are
		// skipped.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			// Any material built earlier is destroyed before the forced one takes its place.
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

			// The forced material is made visible and switched to the shader named in the shader
			// field.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// With no ForceMaterial and ShaderChange at 0, each call destroys the previous temporary
		// material and builds a new one from the shader, hidden from the hierarchy.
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

			// ShaderChange stays at 0 here, so the next call builds the temporary material again.
			ShaderChange = 0;
		}

		// Sprite renderers are written through sharedMaterial, which is the material bound above.
		// UI images are written through material.
		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null)
			{
				// The value written is 1067 minus _Alpha: _Alpha 1 gives 1066, and _Alpha 0 gives
				// 1067.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value1", 1067 - _Alpha);

				// Shadows need both the global ActiveShadow switch and this component's AddShadow.
				// Otherwise shadow casting and receiving are both turned off, and render queue 118
				// is used.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					// ReceivedShadow chooses between the two shadowed render queues: 112 when
					// receiving shadows, 72 when not.
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 112;
						CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 72;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 118;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}


				// Each BlendMode value is tested by its own if, not else-if, so every matching
				// block runs in source order. BlendMode 2 matches three blocks, and a value with
				// no block, such as 4 or 6, sets nothing here.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -28);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Sharpen", 3);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 112);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Gradient", 79);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/CircleFade", 88);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
				}

				// Sand, which its Range keeps from 0 to 4, is written after all the blend-mode
				// settings.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Sand);
			}

			else if (CanvasImage != null)
			{
				// For a UI image the same two inputs go to other property names, and _Alpha is
				// subtracted from 1802 instead: _Alpha 1 gives 1801.
				CanvasImage.material.SetFloat("_Distortion", 1802 - _Alpha);
				CanvasImage.material.SetFloat("_BlendOp", Sand);
			}
		}
	}
}
