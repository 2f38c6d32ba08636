/*
 * Drives a hologram-style material on this GameObject's SpriteRenderer or UI Image. The three
 * update variants share one pattern. Each caches the renderers and installs either ForceMaterial,
 * with its shader replaced by Shader.Find(shader), or a newly built tempMaterial. When
 * ActiveChange is set, it then pushes alpha, shadow, render-queue and BlendMode-dependent values
 * and advances the shared _TimeX clock. ShaderChange is the shared latch: 0 means a material is
 * still to be installed, and ResetShader sets it back to 0. The restore methods put
 * defaultMaterial back and differ only in hideFlags, and a SpriteRenderer takes precedence over an
 * Image whenever both are present.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{
	/// <summary>
	/// Installs the material at most once per ShaderChange cycle, then, while ActiveChange is true,
	/// pushes per-call values; this variant leaves its materials visible with HideFlags.None.
	/// </summary>
	private void UpdateHologramMaterial ()
	{ 
		// Fills each cached renderer only while it is still null, so a reference that is already
		// set is never replaced here.
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// ForceMaterial, when assigned, replaces any temporary material and marks the latch as
		// done.
		if(ShaderChange==0) {
			if(ForceMaterial != null) {
				ShaderChange = 1;
				// The previous tempMaterial is destroyed before switching, so it does not stay
				// alive once the forced material takes over.
				if(tempMaterial != null) DestroyImmediate (tempMaterial);

				// The sprite renderer gets sharedMaterial, so the forced material object itself is
				// used rather than a per-renderer copy; the Image is only used when no
				// SpriteRenderer was found.
				if(CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial =  ForceMaterial; 
				}else{
					if(CanvasImage != null) {
						CanvasImage.material =  ForceMaterial;     
					}
				}
				// These lines change the ForceMaterial asset in place, so every other renderer
				// that shares it also picks up the new shader and flags.
				ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find (shader);
			}
		}

		// This branch runs only when there is no ForceMaterial and ShaderChange is still 0. It
		// sets ShaderChange to 1, so later calls reuse the material it builds.
		if(ForceMaterial == null && ShaderChange == 0)
		{
			// Any earlier temporary material is destroyed first, so repeated resets never leave
			// orphaned materials behind.
			if (tempMaterial!=null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial =  tempMaterial;
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material =  tempMaterial;        
				}
			}          
			ShaderChange = 1;
		}
		// Without ActiveChange, the installed material keeps whatever values it already has and
		// _TimeX does not advance.
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// The value falls as _Alpha rises; for example, _Alpha 0 gives 1174 and _Alpha 1
				// gives 1173.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1174 - _Alpha); 
				// Shadow casting needs both the static _2DxFX.ActiveShadow flag and this
				// component's AddShadow to be true; otherwise the else branch turns casting and
				// receiving off.
				if(_2DxFX.ActiveShadow && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					// ReceivedShadow chooses both whether shadows are received and which render
					// queue the shared material gets.
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -70;
						CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pixel8bitsBW", 1);
					}else{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 56;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -169;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipDown", 0);
				}
				// The BlendMode checks are separate ifs that run in order, so when several match,
				// later SetInt calls on the same property overwrite earlier ones. For BlendMode 8,
				// "_Alpha" is set to 0, then -20, then 0, and ends at 0. BlendMode values with no
				// block here leave those properties unchanged.
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/NewTeleportation", 0);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Outline", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);              
				}
				if(BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 15);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -20);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -92);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
				}
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				// _TimeX grows by frame time scaled by Speed; for example, Speed 2 at a deltaTime
				// of 0.02 adds 0.04 per call.
				_TimeX += Time.deltaTime * Speed; 
				// Once _TimeX passes 917 it wraps back to 0 and climbs again.
				if(_TimeX > 917)
				{
					_TimeX = 0;
				}
				// With the wrap above, the second value stays between 1739 and about 1739 + 917,
				// plus one call's step.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default",  Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color1",  1739 +_TimeX);
			}
			else
			{
				// The Image path only pushes alpha, distortion and time; it applies no shadow,
				// render-queue or BlendMode settings, and it writes through Image.material.
				if(CanvasImage != null)
				{
					CanvasImage.material.SetFloat("_DstBlend", 1203 - _Alpha);
					// _TimeX is shared with the sprite path, so the Image path wraps at its own
					// limit of 730 and starts from whatever value the clock already holds.
					_TimeX += Time.deltaTime * Speed; 
					// Once _TimeX passes 730 it wraps back to 0.
					if(_TimeX > 730)
					{
						_TimeX = 0;
					}
					CanvasImage.material.SetFloat("_OffsetX",  Distortion);
					CanvasImage.material.SetFloat("Sprites/Default",  1338 +_TimeX);
				}
			} 
		}
	}
	/// <summary>
	/// Puts defaultMaterial back on the preferred renderer, showing it with HideFlags.None on a
	/// SpriteRenderer but hiding it on an Image; tempMaterial is not destroyed here.
	/// </summary>
	private void RestoreDefaultMaterial ()
	{
		// On an inactive object, or when no defaultMaterial is stored, nothing is restored.
		if(gameObject.activeSelf) {
			if(defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial =  defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else
				{
					if(CanvasImage != null)
					{
						CanvasImage.material =  defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}  
		}
	}
	/// <summary>
	/// Unlike the lazy checks in the update variants, this always overwrites each cached renderer
	/// when the component exists. It never clears a cached reference when the component is absent.
	/// </summary>
	private void FindRenderers ()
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
	/// Clearing ShaderChange first means the next update variant call reinstalls ForceMaterial or
	/// builds a new tempMaterial.
	/// </summary>
	private void ResetShader ()
	{
		ShaderChange = 0;
		__BB_OBFUSCATOR_5 ();
	}
	/// <summary>
	/// Same steps as RestoreDefaultMaterial, but the restored material is hidden in the hierarchy
	/// for both renderer types.
	/// </summary>
	private void RestoreHiddenDefaultMaterial ()
	{
		if(gameObject.activeSelf) {
			if(defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial =  defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				{
					if(CanvasImage != null)
					{
						CanvasImage.material =  defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}  
		}
	}
	public void Refresh ()
	{
		__BB_OBFUSCATOR_69 ();
	}
	/// <summary>
	/// Same structure as UpdateHologramMaterial, but it hides installed materials in the hierarchy
	/// and writes different property values and limits.
	/// </summary>
	private void UpdateHologramMaterialSecondary ()
	{ 
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		if(ShaderChange==0) {
			if(ForceMaterial != null) {
				// Unlike the other variants, ShaderChange stays 0 on this path, so each call
				// repeats the assignment and the Shader.Find lookup. The temporary-material block
				// is still skipped because ForceMaterial is not null.
				ShaderChange = 0;
				if(tempMaterial != null) DestroyImmediate (tempMaterial);

				if(CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial =  ForceMaterial; 
				}else{
					if(CanvasImage != null) {
						CanvasImage.material =  ForceMaterial;     
					}
				}
				ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
				ForceMaterial.shader = Shader.Find (shader);
			}
		}

		// A temporary material is built only while ShaderChange is still 0. ShaderChange is then
		// set to 1, so later calls reuse it.
		if(ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial!=null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial =  tempMaterial;
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material =  tempMaterial;        
				}
			}          
			ShaderChange = 1;
		}
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// Derived like the primary variant: _Alpha 0 gives 1544 and _Alpha 10 gives 1534.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color4", 1544 - _Alpha); 
				if(_2DxFX.ActiveShadow && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -153;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",  0);
					}else{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 191;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 114;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 0);
				}
				// BlendMode 0 matches three blocks here. "_DstBlend" is set only in the third,
				// while "_BlendOp" and the others come from the earlier ones.
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 13);               
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/PlasmaRainbow_Color", 1);
				}
				if(BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Ghost", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 39);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -52);
				}
				if(BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -60);
				}
				if(BlendMode == 6)
				{
					// Three writes to the same property happen in a row, and only the last value,
					// 1, remains.
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				// This sprite path wraps to 725 instead of 0. For example, 1066.9 plus a 0.5 step
				// gives 1067.4, which is past 1067 and resets to 725, so after the first pass the
				// clock cycles between 725 and 1067.
				_TimeX += Time.deltaTime * Speed; 
				if(_TimeX > 1067)
				{
					_TimeX = 725;
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",  Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",  1602 +_TimeX);
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material.SetFloat("_BlendOp", 1103 - _Alpha);
					_TimeX += Time.deltaTime * Speed; 
					// The Image path of this variant uses its own limit of 1309 and wraps to 0, so
					// the same _TimeX value can be reset differently depending on which renderer
					// is present.
					if(_TimeX > 1309)
					{
						_TimeX = 0;
					} 
					CanvasImage.material.SetFloat("_Distortion",  Distortion);
					CanvasImage.material.SetFloat("EValue",  150 +_TimeX);
				}
			} 
		}
	}
	/// <summary>
	/// This third variant hides its materials in the hierarchy.
	/// </summary>
	private void UpdateHologramMaterialTertiary ()
	{ 
		// Renderer caching and material installation match the primary variant, including setting
		// ShaderChange to 1 on the ForceMaterial path, but every installed material gets
		// HideInHierarchy.
		if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		if(ShaderChange==0) {
			if(ForceMaterial != null) {
				ShaderChange = 1;
				if(tempMaterial != null) DestroyImmediate (tempMaterial);

				if(CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial =  ForceMaterial; 
				}else{
					if(CanvasImage != null) {
						CanvasImage.material =  ForceMaterial;     
					}
				}
				ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
				ForceMaterial.shader = Shader.Find (shader);
			}
		}

		if(ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial!=null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial =  tempMaterial;
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material =  tempMaterial;        
				}
			}          
			ShaderChange = 1;
		}
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{
				// The alpha-derived value here is 282 - _Alpha; for example, _Alpha 2 gives 280.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Light", 282 - _Alpha); 
				if(_2DxFX.ActiveShadow && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 128;
						CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
					}else{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 23;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorG", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -196;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 1);
				}
				// "_DstBlend" is written twice with 0, so the result is the same as one write.
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -96);
				}
				if(BlendMode == 1)
				{
					// "_Value1" is set to 1 and then to 0 within this block, so it ends at 0.
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
				}
				if(BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 5);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}
				if(BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/HSV", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				}
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 27);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1);
				}
				if(BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 122);
				}
				// For BlendMode 4, "_DstBlend" ends at 8 because the second write replaces the
				// first.
				if(BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
				}
				if(BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/StoneFX", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 2);
				}

				_TimeX += Time.deltaTime * Speed; 
				// When _TimeX passes 1056 it wraps back to 0.
				if(_TimeX > 1056)
				{
					_TimeX = 0;
				}
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY",  Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2",  1907 +_TimeX);
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material.SetFloat("_Z", 762 - _Alpha);
					_TimeX += Time.deltaTime * Speed; 
					// In the Image path, passing 1422 resets _TimeX to 845, not 0. For example,
					// 1421.8 plus 0.5 becomes 845, so later cycles run between 845 and 1422.
					if(_TimeX > 1422)
					{
						_TimeX = 845;
					}
					CanvasImage.material.SetFloat("_MainTex2",  Distortion);
					CanvasImage.material.SetFloat("_Alpha",  903 +_TimeX);
				}
			} 
		}
	}
	/// <summary>
	/// Only acts in the editor outside play mode. There it destroys tempMaterial and then, on an
	/// active object, puts defaultMaterial back hidden in the hierarchy.
	/// </summary>
	private void CleanupEditorMaterial ()
	{
		if(!Application.isPlaying)
		{
			if(Application.isEditor)
			{ 
				// tempMaterial is destroyed even when the GameObject is inactive, although the
				// material is only restored when it is active.
				if (tempMaterial!=null) DestroyImmediate(tempMaterial);
				if(gameObject.activeSelf) {
					if(defaultMaterial != null)
					{
						if(CanvasSpriteRenderer != null)
						{
							CanvasSpriteRenderer.sharedMaterial =  defaultMaterial;  
							CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
						}
						else
						{
							if(CanvasImage != null)
							{
								CanvasImage.material =  defaultMaterial;       
								CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
							}
						}
					}          
				}

			} 
		}
	}
}
