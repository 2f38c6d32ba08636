/*
 * Puts a material built from the "2DxFX/AL/HSV" shader on the object's SpriteRenderer or UI Image,
 * then copies the alpha, hue, saturation and brightness fields into that material. The material is
 * ForceMaterial when one is set; otherwise it is a tempMaterial the component creates itself.
 * defaultMaterial is what the restore methods put back, and most of them do so only in the editor
 * outside play mode. In every assignment branch the SpriteRenderer is checked first, so the Image
 * is used only when no SpriteRenderer is known. Parameters are written only while ActiveChange is
 * true: OnEnable sets it to true, and AssignLightMaterial and AssignTeleportMaterial set it to
 * false.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_HSV : MonoBehaviour
{
		/// <summary>
		/// Gates every parameter write in ApplyShaderSettings and ApplyShaderSettingsAlt. Material
		/// assignment still happens when this is false.
		/// </summary>
		[HideInInspector]
		public bool ActiveChange = true;
		/// <summary>
		/// Shadow casting is turned on only when this and the global _2DxFX.ActiveShadow are both
		/// true, and only on the SpriteRenderer path.
		/// </summary>
		[HideInInspector]
		public bool AddShadow = true;
		/// <summary>
		/// Shader path passed to Shader.Find for every tempMaterial created here and for every
		/// ForceMaterial whose shader is replaced.
		/// </summary>
		private string shader = "2DxFX/AL/HSV";
		/// <summary>
		/// Range 0 to 1. It is written as an offset from a constant, so _Alpha 1 gives 1301 in
		/// ApplyShaderSettings and 1321 in ApplyShaderSettingsAlt.
		/// </summary>
		[HideInInspector]
		[Range(0, 1)]
		public float _Alpha = 1;
		[HideInInspector]
		[Range(0, 360)]
		public float _HueShift = 180;
		[HideInInspector]
		[Range(-2,2)]
		public float _Saturation = 1;
		[HideInInspector]
		[Range(-2,2)]
		public float _ValueBrightness = 1;
		/// <summary>
		/// Checked by UpdateIfActive and RefreshIfActive. When false, those two calls do nothing.
		/// </summary>
		[HideInInspector]
		public bool ActiveUpdate = true;
		
		
		
		/// <summary>
		/// Renderer references are looked up only while still null, so a reference that is already
		/// set is kept even if another component of that type exists.
		/// </summary>
		void ApplyShaderSettings()
		{
			if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
			
			if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
			
			// With ShaderChange 0 the material is replaced on every call. The existing
			// tempMaterial is destroyed first. Then either ForceMaterial is attached, or a fresh
			// tempMaterial is built, and ShaderChange stays 0. Any other ShaderChange value leaves
			// the current material untouched.
			if(ShaderChange == 0)
			{
				if(tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				if(ForceMaterial != null)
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
					// Changing the shader on ForceMaterial changes it on that material object
					// itself, so every renderer sharing it is affected.
					ForceMaterial.hideFlags = HideFlags.None;
					ForceMaterial.shader = Shader.Find(shader);
				}
				
				else if(ForceMaterial == null && ShaderChange == 0)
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
			}
		
			
			if(ActiveChange)
			{
				// Writes go through sharedMaterial. Any other renderer using the same material
				// also sees these values.
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 1302f - _Alpha);
					if(_2DxFX.ActiveShadow && AddShadow == true)
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						// The value written to "_MainTex2" here (8 or 1) is written again below
						// when BlendMode is 0, 2, 6 or 8.
						if(ReceivedShadow == true)
						{
							CanvasSpriteRenderer.receiveShadows = true;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = -29;
							CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 8);
						}
						else
						{
							CanvasSpriteRenderer.receiveShadows = false;							
							CanvasSpriteRenderer.sharedMaterial.renderQueue = -33;
							CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
						}
					}
					else
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -33;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					}
					
					// These are separate ifs, not else-ifs, so every matching block runs in order.
					// For BlendMode 0, both this block and the one at 130 run. BlendMode values
					// with no block (for example 4, 5 or 7) write nothing here.
					if(BlendMode == 0)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Fire", -10);
					}
					if(BlendMode == 2)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Fire", -6);
					}
					if(BlendMode == 0)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pixel8bitsGB", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Fire", 1);
					}
					if(BlendMode == 6)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -51);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 75);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", -8);
					}
					if(BlendMode == 6)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/GoldenFX", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
						// For BlendMode 6 the two blocks together leave "_MainTex2" at 96.
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 96);
					}
					if(BlendMode == 8)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					}
					if(BlendMode == 1)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", -17);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
					if(BlendMode == 3)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					}
					
					// These three writes come last. "_Distortion", written first with the alpha
					// offset and again for BlendMode 0 or 1, ends up holding _HueShift when the
					// method returns.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", _HueShift);
					CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Saturation);
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _ValueBrightness);
				}
				
				else if(CanvasImage != null)
				{
					// The Image path writes only the four slider values. It does not touch shadow
					// settings, render queue or BlendMode. _Alpha 1 gives 4341 here.
					CanvasImage.material.SetFloat("_DstBlend", 4342f - _Alpha);
					CanvasImage.material.SetFloat("_Distortion", _HueShift);
					CanvasImage.material.SetFloat("Sprites/Default", _Saturation);
					CanvasImage.material.SetFloat("_Z", _ValueBrightness);
				}
			}
		}
		
		
		
		void UpdateIfActive()
		{
			// Same body as RefreshIfActive.
			if(ActiveUpdate){ApplySettings();}
		}
		
		
		
		/// <summary>
		/// Unity calls this on enable. It does not look up renderers, so if neither reference is
		/// set yet, the new tempMaterial is created but attached to nothing.
		/// </summary>
		void OnEnable()
		{
			if(defaultMaterial == null)
			{
				defaultMaterial = new Material(Shader.Find("Sprites/Default"));
			}
			
			if(ForceMaterial == null)
			{
				// Turns parameter writes back on. AssignLightMaterial and AssignTeleportMaterial
				// clear this flag.
				ActiveChange = true;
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
			}
			else
			{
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
		/// Does nothing in a player build or during play mode. In the editor it destroys
		/// tempMaterial even when defaultMaterial is null or the object is inactive, and in those
		/// cases nothing is put in its place.
		/// </summary>
		void RestoreDefaultMaterial()
		{
			if(!Application.isPlaying && Application.isEditor == true)
			{
				if(tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				if(gameObject.activeSelf && defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						// The restore methods differ only in hideFlags. Here the sprite material
						// stays visible and the Image material is hidden from the hierarchy.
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
		
		
		/// <summary>
		/// Unlike the lookup in ApplyShaderSettings, this overwrites references that are already
		/// set. A reference is kept when its component is missing. If both components exist, both
		/// references end up set and the SpriteRenderer wins in later assignments.
		/// </summary>
		void FindRenderers()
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
		/// Same assignment as OnEnable, but clears ActiveChange so that no parameters are written
		/// until it is set again. defaultMaterial only comes from the "Sprites/Default" shader if none exists
		/// yet.
		/// </summary>
		void AssignLightMaterial()
		{
			if(defaultMaterial == null)
			{
				defaultMaterial = new Material(Shader.Find("Sprites/Default"));
			}
			
			if(ForceMaterial == null)
			{
				// No parameters are written after this until ActiveChange is set to true again,
				// for example by OnEnable.
				ActiveChange = false;
				tempMaterial = new Material(Shader.Find(shader));
				// Unlike OnEnable, this tempMaterial is hidden in the hierarchy.
				tempMaterial.hideFlags = HideFlags.HideInHierarchy;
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
		/// Same steps as RestoreDefaultMaterial, except that both renderer paths hide
		/// defaultMaterial in the hierarchy.
		/// </summary>
		void RestoreHiddenDefaultMaterial()
		{
			if(!Application.isPlaying && Application.isEditor == true)
			{
				if(tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				if(gameObject.activeSelf && defaultMaterial != null)
				{
					if(CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					}
					
					else if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}
		}
		
		
		/// <summary>
		/// CallApplyShader, CallResetShader, ResetShaderNow and CallReloadShader all have the same
		/// body. None of them changes ShaderChange first.
		/// </summary>
		public void CallApplyShader()
		{
			ApplySettings();
		}
		
		
		public void CallResetShader()
		{
			ApplySettings();
		}
		
		
		public void ResetShaderNow()
		{
			ApplySettings();
		}
		
		
		/// <summary>
		/// ShaderChange 1 makes ApplyShaderSettings leave the material alone. In
		/// ApplyShaderSettingsAlt, when ForceMaterial is null, it makes the method build a new
		/// tempMaterial.
		/// </summary>
		void RebuildShader()
		{
			ShaderChange = 1;
			ApplySettings();
		}
		
		
		/// <summary>
		/// Identical to RestoreDefaultMaterial, including the hideFlags: visible on the sprite
		/// path, hidden on the Image path.
		/// </summary>
		void RestoreDefaultMaterialInEditor()
		{
			if(!Application.isPlaying && Application.isEditor == true)
			{
				if(tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				if(gameObject.activeSelf && defaultMaterial != null)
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
		
		
		/// <summary>
		/// Edit-mode restore that leaves defaultMaterial visible on both renderer paths.
		/// </summary>
		void RestoreVisibleDefaultMaterial()
		{
			if(!Application.isPlaying && Application.isEditor == true)
			{
				if(tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				if(gameObject.activeSelf && defaultMaterial != null)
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
		
		
		void ApplyShaderSettingsAlt()
		{
			if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
			
			if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
			
			// ShaderChange works as a two-state switch here. Trace: ForceMaterial is set and
			// ShaderChange is 0, so it is attached and ShaderChange becomes 1; further calls skip
			// this block. Once ForceMaterial is cleared, the next call builds a tempMaterial at
			// 448 and returns ShaderChange to 0. The two blocks need opposite ForceMaterial
			// states, so at most one of them runs per call.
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
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = ForceMaterial;
				}
				// This path hides ForceMaterial in the hierarchy, whereas ApplyShaderSettings
				// leaves it visible.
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
					// _Alpha 0.5 gives 1321.5 here. The render queues used below (10, 139, -80)
					// differ from those in ApplyShaderSettings.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 1322f - _Alpha);
					if(_2DxFX.ActiveShadow && AddShadow == true)
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if(ReceivedShadow == true)
						{
							CanvasSpriteRenderer.receiveShadows = true;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = 10;
							CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
						}
						else
						{
							CanvasSpriteRenderer.receiveShadows = false;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = 139;
							CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 1);
						}
					}
					else
					{
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -80;
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pixel8bitsGB", 0);
					}
					
					// Separate ifs again, so repeated blocks for the same BlendMode all run and
					// the last write to each property wins. For BlendMode 8, "_SrcBlend" takes 8,
					// then 83, then 22, and keeps 22.
					if(BlendMode == 0)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -89);
					}
					if(BlendMode == 0)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
					}
					if(BlendMode == 4)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 5);
					}
					if(BlendMode == 6)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
					if(BlendMode == 7)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
					}
					if(BlendMode == 8)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 83);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 22);
					}
					if(BlendMode == 8)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", -36);
					}
					// For BlendMode 7, the blocks at 521, 539 and 545 write "_DstBlend" as 1, 0,
					// 3, 1 and then 8. The write at 554 replaces that value in turn.
					if(BlendMode == 7)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					}
					if(BlendMode == 7)
					{
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 7);
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					}
					
					// These final writes override earlier ones. "_Value4" ends as _Saturation and
					// "_DstBlend" ends as _ValueBrightness, whatever BlendMode wrote.
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY", _HueShift);
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value4", _Saturation);
					CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _ValueBrightness);
				}
				
				else if(CanvasImage != null)
				{
					// "_DstBlend" is written twice on this path. The second write replaces
					// _HueShift, so the property ends holding _ValueBrightness.
					CanvasImage.material.SetFloat("Sprites/Default", 1353f - _Alpha);
					CanvasImage.material.SetFloat("_DstBlend", _HueShift);
					CanvasImage.material.SetFloat("_SrcBlend", _Saturation);
					CanvasImage.material.SetFloat("_DstBlend", _ValueBrightness);
				}
			}
		}
		
		
		public void CallReloadShader()
		{
			ApplySettings();
		}
		
		
		/// <summary>
		/// Unlike the other restore methods, this runs in play mode and in builds. It also leaves
		/// tempMaterial alive.
		/// </summary>
		void RestoreDefaultMaterialNow()
		{
			if(gameObject.activeSelf && defaultMaterial != null)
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
		
		
		void RefreshIfActive()
		{
			// Same body as UpdateIfActive.
			if(ActiveUpdate){ApplySettings();}
		}
		
		
		/// <summary>
		/// Same lookup as FindRenderers: it overwrites references when the component exists and
		/// keeps them otherwise.
		/// </summary>
		void FindRenderersAgain()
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
		/// Setting ShaderChange to 0 is the value that makes ApplyShaderSettings replace the
		/// material on its next run. ResetAndApply has the same body.
		/// </summary>
		void ResetAndRefresh()
		{
			ShaderChange = 0;
			ApplySettings();
		}
		
		
		/// <summary>
		/// Follows AssignLightMaterial, except for two points. A missing defaultMaterial is built
		/// from "2DxFX/Standard/NewTeleportation" instead of "Sprites/Default". The new
		/// tempMaterial is also left visible in the hierarchy.
		/// </summary>
		void AssignTeleportMaterial()
		{
			if(defaultMaterial == null)
			{
				defaultMaterial = new Material(Shader.Find("2DxFX/Standard/NewTeleportation"));
			}
			
			if(ForceMaterial == null)
			{
				// As in AssignLightMaterial, clearing ActiveChange stops all parameter writes
				// until the flag is set again.
				ActiveChange = false;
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
			}
			else
			{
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
		
		
		void ResetAndApply()
		{
			ShaderChange = 0;
			ApplySettings();
		}
}
