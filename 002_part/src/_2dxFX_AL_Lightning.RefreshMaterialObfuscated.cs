/*
 * Keeps the material on this GameObject's SpriteRenderer or UI Image in step with the effect's
 * fields. The RefreshMaterial variants first cache whichever renderer components exist, then use
 * the ShaderChange flag to choose between applying ForceMaterial and building tempMaterial from
 * the shader named by `shader`. When ActiveChange is set, they push _Alpha, _Value1 to _Value4,
 * shadow settings and BlendMode-dependent integers into that material, preferring the
 * SpriteRenderer over the Image when both are present. RestoreDefaultMaterial and the
 * ReleaseEditorMaterial variants put defaultMaterial back; the release variants act only in edit
 * mode and destroy tempMaterial first. tempMaterial, ShaderChange and the two cached renderer
 * fields are the state shared by all of them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public partial class _2dxFX_AL_Lightning : MonoBehaviour 
{
	/// <summary>
	/// Toggles ShaderChange between 1 (ForceMaterial in use) and 0 (tempMaterial in use). If
	/// ForceMaterial is null while ShaderChange is already 0, neither material block runs and the
	/// current material stays. In a single call, setting the flag to 1 in the first block cannot
	/// trigger the second block, because that block needs ForceMaterial to be null.
	/// </summary>
	void RefreshMaterial ()
	{
		// The lookup runs only while the field is null, so a reference that is already set is
		// kept. Both fields can end up set when the object has both components.
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if(CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}


		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			// The earlier instance is destroyed before the renderer is pointed at ForceMaterial,
			// so it is not left behind unused.
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if(CanvasSpriteRenderer !=  null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			// The shader is replaced on the ForceMaterial asset itself, so anything else using
			// that material sees the change.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}


		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			// A fresh Material is created on each rebuild, which is why any previous tempMaterial
			// is destroyed just above.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer !=  null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;

			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;

			}
			ShaderChange = 0;	
		}


		// Without ActiveChange only the material selection above happens, and no properties are
		// written.
		if(ActiveChange == true)
		{


			if(CanvasSpriteRenderer != null)
			{
				// Writes 1116 minus _Alpha, for example 1115 when _Alpha is 1. Writing through
				// sharedMaterial changes the material that the renderer shares, not a per-renderer
				// copy.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", (1024+92) - _Alpha);

				// Shadows are cast only when both the global _2DxFX.ActiveShadow and this
				// component's AddShadow are true.
				if(_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				
					if(ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						// The queue works out to -172 here, 171 in the non-receiving case and -40
						// when shadows are off.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = (2023-2195);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (2-2)); //Off 0. 
					}else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = (2319-2148);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (0+1));
					}

				}else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue =  (1-41);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (6-6)); //Off 0. 
				}

				// The BlendMode blocks run in order, and a later block can rewrite a property set
				// by an earlier one. For BlendMode 1, the block here sets _DstBlend to 0, and the
				// second BlendMode 1 block below leaves it at 4.
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",  (1-0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (0+0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Liquid", (39-1));
				
				}

				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (5-5));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (10-10));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (1-0));
				
				}


				// For BlendMode 7, this block and the later one combine to leave _BlendOp 4,
				// _SrcBlend 6 (written 7, then 8, then 6) and _DstBlend 5.
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (16-12));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (2-1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (24-17)); 
				}

				// For BlendMode 8, _BlendOp is written 1 and then 0. Together with the two later
				// BlendMode 8 blocks, this also sets _DstBlend 8, _Value1 -92, _Value3 6 and
				// _MainTex2 -92.
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Val", (13-5));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",  (0+1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (2-2));
				
				}


				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (1+3));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", (0+1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (0+0));	//Off 0. 
					
				}

				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (9-1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", (23-115));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", (8+72));
				}

				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch",  (0+0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", (2+4));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", (6-98));
				}

				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", (5-4));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (0+1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (4-4));
				}

				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (7+1));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (6+0));
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (2+3));
				}

				// These four writes come after every shadow and BlendMode step. _BlendOp and
				// _SrcBlend were also given integers above.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value5" ,_Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3" ,_Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp" ,_Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend" ,_Value4);

			}else
			if(CanvasImage != null) 
			{
				// The Image branch ignores the shadow and BlendMode fields. It writes 1114 minus
				// _Alpha plus the four value fields.
				CanvasImage.material.SetFloat("_BlendOp", (2022-908) - _Alpha);
				CanvasImage.material.SetFloat("_2dxFX_LightningTXT",_Value1);
				CanvasImage.material.SetFloat("2DxFX/Standard/Hologram3",_Value2);
				CanvasImage.material.SetFloat("_SrcBlend",_Value3);
				CanvasImage.material.SetFloat("_Distortion",_Value4);
			}
		}
	}

	public void Refresh()
	{
		__BB_OBFUSCATOR_77();
	}

	/// <summary>
	/// Runs only while the object's own active flag is set, so a child of an inactive parent still
	/// passes. Unlike the release methods, it leaves tempMaterial alive and does not check for edit
	/// mode.
	/// </summary>
	void RestoreDefaultMaterial()
	{
		if(this.gameObject.activeSelf == true && defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	/// <summary>
	/// Acts only in the editor outside play mode. It destroys tempMaterial and then reattaches
	/// defaultMaterial under the same activeSelf check as RestoreDefaultMaterial.
	/// </summary>
	void ReleaseEditorMaterial()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			// After DestroyImmediate, the field still holds a reference, but Unity's equality
			// treats it as null, so later `tempMaterial != null` checks skip it.
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if(this.gameObject.activeSelf == true && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					// The Image path leaves defaultMaterial visible, while the SpriteRenderer path
					// hides it in the hierarchy.
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// This variant creates tempMaterial only while ShaderChange is still 0. It sets ShaderChange
	/// to 1 afterwards, so the material is built once.
	/// </summary>
	void RefreshMaterialB()
	{
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if(CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}


		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}


		// ShaderChange is never reset to 0 here. Once it is 1, clearing ForceMaterial does not
		// rebuild tempMaterial, and a ForceMaterial assigned later is not applied.
		if(ForceMaterial == null && ShaderChange == 0)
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
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}


		if(ActiveChange == true)
		{
			if(CanvasSpriteRenderer != null)
			{
				Material material = CanvasSpriteRenderer.sharedMaterial;
				// Writes 1948 minus _Alpha. Unlike the first variant, ForceMaterial here is hidden
				// in the hierarchy.
				material.SetFloat("_Z", 1948f - _Alpha);

				if(_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if(ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						material.renderQueue = -177;
						material.SetInt("_SrcBlend", 0);
					}else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						material.renderQueue = -148;
						material.SetInt("_OffsetX", 1);
					}

				}else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					material.renderQueue = -53;
					material.SetInt("_DstBlend", 1);
				}

				// For BlendMode 0, three blocks run in order. _SrcBlend goes from -119 to 0,
				// _DstBlend from 1 to 0, and _Z is written with 0 after its _Alpha-based value.
				if(BlendMode == 0)
				{
					material.SetInt("_Color2", 1);
					material.SetInt("_MainTex2", 0);
					material.SetInt("_SrcBlend", -119);
				}

				if(BlendMode == 0)
				{
					material.SetInt("_DstBlend", 1);
					material.SetInt("_DstBlend", 0);
					material.SetInt("_Distortion", 0);
				}

				if(BlendMode == 5)
				{
					material.SetInt("_Alpha", 3);
					material.SetInt("_SrcBlend", 1);
					material.SetInt("_DstBlend", 7);
				}

				// For BlendMode 7, four blocks run. _SrcBlend ends at 1, _BlendOp passes through
				// 0, 15 and 0 again, _DstBlend is 3 and _MainTex2 is 1.
				if(BlendMode == 7)
				{
					material.SetInt("_SrcBlend", 7);
					material.SetInt("_Z", 0);
					material.SetInt("_2dxFX_PixelDieTXT", 0);
				}

				if(BlendMode == 7)
				{
					material.SetInt("_ColorX", 7);
					material.SetInt("_BlendOp", 0);
					material.SetInt("_2dxFX_Gradient", 1);
				}

				if(BlendMode == 8)
				{
					material.SetInt("_Speed", 4);
					material.SetInt("_SrcBlend", 35);
					material.SetInt("_Sat", 26);
				}

				if(BlendMode == 7)
				{
					material.SetInt("_SrcBlend", 1);
					material.SetInt("_Distortion", 5);
					material.SetInt("_BlendOp", 15);
				}

				if(BlendMode == 7)
				{
					material.SetInt("_BlendOp", 0);
					material.SetInt("_DstBlend", 3);
					material.SetInt("_MainTex2", 1);
				}

				if(BlendMode == 0)
				{
					material.SetInt("_SrcBlend", 0);
					material.SetInt("_Z", 0);
					material.SetInt("_OffsetX", 5);
				}

				// These float writes follow all the BlendMode integers. _DstBlend receives _Value2
				// after any integer set above.
				material.SetFloat("_OffsetY" ,_Value1);
				material.SetFloat("_DstBlend" ,_Value2);
				material.SetFloat("EValue" ,_Value3);
				material.SetFloat("_Speed" ,_Value4);

			}else
			if(CanvasImage != null)
			{
				Material material = CanvasImage.material;
				// _DstBlend is written twice in a row, so the material keeps _Value1 rather than
				// 648 minus _Alpha.
				material.SetFloat("_DstBlend", 648f - _Alpha);
				material.SetFloat("_DstBlend",_Value1);
				material.SetFloat("_BlendOp",_Value2);
				material.SetFloat("2DxFX/Standard/Pixel",_Value3);
				material.SetFloat("Sprites/Default",_Value4);
			}
		}
	}

	public void RefreshAlternate()
	{
		__BB_OBFUSCATOR_119();
	}

	/// <summary>
	/// This variant follows RefreshMaterial: ForceMaterial is applied once, and tempMaterial is
	/// rebuilt once after ForceMaterial is dropped.
	/// </summary>
	void RefreshMaterialC()
	{
		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if(CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}


		if(ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
		}


		// This variant hides both ForceMaterial and the rebuilt tempMaterial in the hierarchy.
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
			}else
			if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 0;
		}


		if(ActiveChange == true)
		{
			if(CanvasSpriteRenderer != null)
			{
				Material material = CanvasSpriteRenderer.sharedMaterial;
				// Writes 1531 minus _Alpha to _BlendOp. For example, with _Alpha 1 it writes 1530.
				material.SetFloat("_BlendOp", 1531f - _Alpha);

				if(_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if(ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						material.renderQueue = -161;
						material.SetInt("_Value3", 1);
					}else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						material.renderQueue = -146;
						material.SetInt("_DstBlend", 1);
					}

				}else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					material.renderQueue = -15;
					material.SetInt("_ColorX", 1);
				}

				if(BlendMode == 0)
				{
					material.SetInt("Light", 0);
					material.SetInt("_DstBlend", 1);
					material.SetInt("_OffsetX", 60);
				}

				if(BlendMode == 0)
				{
					material.SetInt("_SrcBlend", 1);
					material.SetInt("2DxFX/Standard/Offset", 1);
					material.SetInt("_Distortion", 0);
				}

				// For BlendMode 2, three blocks run. They set _Alpha 4, _MainTex2 0, _Z 0 and
				// _BlendOp 0, which is written after the _Alpha-based value, and leave _DstBlend 0
				// and _SrcBlend 1.
				if(BlendMode == 2)
				{
					material.SetInt("_Alpha", 4);
					material.SetInt("_MainTex2", 0);
					material.SetInt("Sprites/Default", 1);
				}

				if(BlendMode == 5)
				{
					material.SetInt("_SrcBlend", 4);
					material.SetInt("_BlendOp", 0);
					material.SetInt("Sprites/Default", 1);
				}

				if(BlendMode == 2)
				{
					material.SetInt("_2dxFX_FireTXT", 6);
					material.SetInt("_Z", 0);
					material.SetInt("_BlendOp", 0);
				}

				if(BlendMode == 1)
				{
					material.SetInt("_Alpha", 6);
					material.SetInt("_DstBlend", 7);
					material.SetInt("_MainTex2", -14);
				}

				if(BlendMode == 6)
				{
					material.SetInt("_Alpha", 0);
					material.SetInt("_2dxFX_FireTXT", 6);
					material.SetInt("_DstBlend", 98);
				}

				if(BlendMode == 2)
				{
					material.SetInt("_DstBlend", 0);
					material.SetInt("_SrcBlend", 1);
					material.SetInt("_Value4", 1);
				}

				if(BlendMode == 4)
				{
					material.SetInt("_OffsetX", 1);
					material.SetInt("_OffsetY", 0);
					material.SetInt("_ColorX", 8);
				}

				// These run last, so _Alpha receives _Value4 after any BlendMode integer written
				// to it.
				material.SetFloat("_SrcBlend" ,_Value1);
				material.SetFloat("_Distortion" ,_Value2);
				material.SetFloat("_DstBlend" ,_Value3);
				material.SetFloat("_Alpha" ,_Value4);

			}else
			if(CanvasImage != null)
			{
				Material material = CanvasImage.material;
				// Writes 313 minus _Alpha to _Alpha, for example 312 when _Alpha is 1.
				material.SetFloat("_Alpha", 313f - _Alpha);
				material.SetFloat("_BlendOp",_Value1);
				material.SetFloat("_SrcBlend",_Value2);
				material.SetFloat("2DxFX/Standard/Distortion_Additive",_Value3);
				material.SetFloat("_Z",_Value4);
			}
		}
	}

	/// <summary>
	/// Same flow as ReleaseEditorMaterial, but the hide flags are swapped. The SpriteRenderer's
	/// defaultMaterial stays visible and the Image's is hidden.
	/// </summary>
	void ReleaseEditorMaterialB()
	{
		if (!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if(this.gameObject.activeSelf == true && defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}else
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}
}
