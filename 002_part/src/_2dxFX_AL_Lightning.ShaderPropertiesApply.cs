/*
 * Keeps the material on this object's SpriteRenderer or UI Image tied to the shader named by
 * `shader`, and pushes the component's effect values into it. InitMaterial either builds a private
 * tempMaterial or adopts the caller's ForceMaterial. ApplyMaterial, AdjustableUpdate and
 * RefractionUpdate repeat one pattern with different property names and constants: cache the
 * renderer components, swap between ForceMaterial and tempMaterial using ShaderChange as a 0/1
 * flag, then, while ActiveChange is set, write shadow settings, render queue, BlendMode-dependent
 * integers and the _Alpha and _Value1 to _Value4 floats. When both renderers exist, the
 * SpriteRenderer is used and the Image is ignored.
 */
using UnityEngine;

//SHADER PROPERTIES APPLY SCRIPTS
public partial class _2dxFX_AL_Lightning : MonoBehaviour
{
	/// <summary>
	/// Works in three steps whose order matters: the component lookup runs first so the swap has a
	/// target, and the swap runs before the value writes so the values land on the material the
	/// renderer now holds.
	/// </summary>
	void ApplyMaterial() {

		// A reference is filled only while it is still null, so once a component is found it stays
		// cached; when the component is absent, GetComponent is called again on every pass.
		if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		// Adopts a newly supplied ForceMaterial once: setting ShaderChange to 1 stops this branch
		// from repeating and arms the rebuild branch below. The old tempMaterial is destroyed
		// because the renderer no longer uses it.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			// Writing sharedMaterial assigns the object itself without creating an instance, so
			// later writes reach every renderer that shares ForceMaterial.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

			// The shader is reassigned on adoption, so the supplied material ends up using the
			// `shader` shader whatever it had before; HideFlags.None keeps it visible in the
			// editor.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}


		// If the supplied material is removed after ShaderChange became 1, a new temporary
		// material is built from the shader name. ShaderChange goes back to 0, so this branch runs
		// once.
		if (ForceMaterial == null && ShaderChange == 1) {
		
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find(shader));
			// Unlike the rebuilt materials in AdjustableUpdate and RefractionUpdate, this one is
			// hidden from the hierarchy.
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}


			ShaderChange = 0;

		}

		// InitMaterial sets ActiveChange to true only when it builds a tempMaterial; otherwise its
		// value comes from elsewhere, and while it is false nothing below is written.
		if (ActiveChange) {

			if (CanvasSpriteRenderer != null)
			{
				// The written value is 452 minus _Alpha, so an _Alpha of 1 gives 451.
				CanvasSpriteRenderer.sharedMaterial.SetFloat( "_DistanceY" , 452.0f - _Alpha);
				// Shadow casting needs both the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow; if either is false, the else branch turns casting and
				// receiving off.
				if (_2DxFX.ActiveShadow && AddShadow) { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					// receiveShadows chooses between two render queue values, so switching
					// ReceivedShadow moves the sprite to a different queue as well.
					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -140;  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 128;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);  
					}
				}
				else { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -61;  
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Outline", 0); }

				// The BlendMode checks are separate ifs, not else-if, so every matching block runs
				// in source order. BlendMode 1 matches four blocks, 0 and 3 match two each, and 6
				// matches one. A value with no block, such as 2, leaves these properties as they
				// were.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/StoneFX", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 9); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);     
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 6); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Negative", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0); }
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); }
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 6);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 0); }
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 8);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 49); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 0); }
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6); }

				// These float writes come after the mode blocks, so for any name a block also set,
				// the value from here is the one that stays.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value4);

			}

			else if (CanvasImage != null)
			{
				// The Image path only writes the effect floats, here from 812 minus _Alpha.
				// Shadows, render queue and BlendMode are never touched for UI images.
				CanvasImage.material.SetFloat("Sprites/Default", 812.0f - _Alpha);
				CanvasImage.material.SetFloat("_DstBlend", _Value1);
				CanvasImage.material.SetFloat("_SrcBlend", _Value2);
				CanvasImage.material.SetFloat("_DstBlend", _Value3);
				CanvasImage.material.SetFloat("_SrcBlend", _Value4);

			}
		}

	}

	/// <summary>
	/// Public entry point that just forwards to Refresh.
	/// </summary>
	public void CallRefresh() { Refresh (); }

	/// <summary>
	/// Applies settings only while ActiveUpdate is true, so a per-frame caller can be switched off
	/// without removing the call.
	/// </summary>
	void CheckUpdate () {

		if (ActiveUpdate) { ApplyMaterialSettings (); }

	}

	/// <summary>
	/// Unlike CheckUpdate, applies the settings without checking ActiveUpdate.
	/// </summary>
	public void CallUpdate() { ApplyMaterialSettings (); }

	/// <summary>
	/// Relies on CanvasSpriteRenderer or CanvasImage having been cached already, because it does no
	/// lookup of its own. If both are null, the material is created but attached to nothing and the
	/// texture step binds nothing.
	/// </summary>
	void InitMaterial() {

		// Created only once and kept across calls.
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find("Sprites/Default"));
		}

		//SHADER DATA
		if (ForceMaterial == null) {
			// The tempMaterial path turns on value writing, so ApplyMaterial and its siblings
			// start pushing values right away.
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

			// The `as` cast returns null when the resource is missing or is not a Texture2D, and
			// the check below then skips binding.
			__MainTex2 = Resources.Load ("_BlendOp") as Texture2D;
		}
		else {
			// The same adoption steps as in ApplyMaterial, but done here without touching
			// ShaderChange.
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

		
			// The ForceMaterial path loads a different resource name from the tempMaterial path.
			__MainTex2 = Resources.Load ("_Offset") as Texture2D;
		}

		// A Unity object tests false when it is null or destroyed. Clamp stops the texture from
		// tiling at its edges before it is bound to "_MainTex2".
		if (__MainTex2) { 
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null) {
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}

	}

	/// <summary>
	/// Same flow as ApplyMaterial: each material branch runs once per ShaderChange cycle.
	/// </summary>
	void AdjustableUpdate () {

		// The lookup and swap match ApplyMaterial step for step; what differs is the rebuilt
		// material's visibility and the property names and constants in the value writes.
		if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null) 
		{
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) 
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}


		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}


		if (ForceMaterial == null && ShaderChange == 1) {
		
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find(shader));
			// Here the rebuilt tempMaterial stays visible in the hierarchy, which is not the case
			// in ApplyMaterial.
			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 0;

		}

		if (ActiveChange) {

			if (CanvasSpriteRenderer != null)
			{
				// 951 minus _Alpha, so an _Alpha of 0.5 gives 950.5; the Image path below starts
				// from 950 instead.
				CanvasSpriteRenderer.sharedMaterial.SetFloat( "_SrcBlend" , 951.0f - _Alpha);
				if (_2DxFX.ActiveShadow && AddShadow) { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -147;  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 20;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);  
					}
				}
				else { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -175;  
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1); }

				// The ifs are independent here too: BlendMode 1 runs four blocks in order, 3 runs
				// two, 0, 6 and 8 run one each, and values such as 2 or 5 run none.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Val", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 96); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/IcedFX", 4); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1); }
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 3); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 122);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 67); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 6);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/GrassMultiFX", 93); }
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); }
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2); }

				// Written last, after the mode blocks, so these four values replace any block
				// write to the same name.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", _Value4);

			}

			else if (CanvasImage != null)
			{
				// As in ApplyMaterial, the Image path sets only the five effect floats.
				CanvasImage.material.SetFloat("_BlendOp", 950.0f - _Alpha);
				CanvasImage.material.SetFloat("_SrcBlend", _Value1);
				CanvasImage.material.SetFloat("_Value2", _Value2);
				CanvasImage.material.SetFloat("_WaveTimeX", _Value3);
				CanvasImage.material.SetFloat("_Z", _Value4);

			}
		}

	}

	/// <summary>
	/// Same ActiveUpdate gate as CheckUpdate, in front of the same call.
	/// </summary>
	void CheckUpdateAlternate () {

		if (ActiveUpdate) { ApplyMaterialSettings (); }

	}

	/// <summary>
	/// Always applies the settings, regardless of ActiveUpdate.
	/// </summary>
	public void CallRefreshLightning() { ApplyMaterialSettings (); }

	/// <summary>
	/// Public wrapper so other code can run AdjustableUpdate, which is itself private.
	/// </summary>
	public void CallAdjustableUpdate() { AdjustableUpdate (); }

	/// <summary>
	/// The third copy of the lookup, swap and write pattern; like AdjustableUpdate, a rebuilt
	/// tempMaterial stays visible in the hierarchy.
	/// </summary>
	void RefractionUpdate () {

		if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null) 
		{
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) 
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}


		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}


		if (ForceMaterial == null && ShaderChange == 1) {
		
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 0;

		}

		if (ActiveChange) {

			if (CanvasSpriteRenderer != null)
			{
				// 338 minus _Alpha, so an _Alpha of 1 gives 337.
				CanvasSpriteRenderer.sharedMaterial.SetFloat( "_DstBlend" , 338.0f - _Alpha);
				// As in the other two paths, casting is On when shadows are requested and Off
				// otherwise.
				if (_2DxFX.ActiveShadow && AddShadow) { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					// In this path all three render queue values are positive, and each shadow
					// case sets its own queue.
					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 40;  
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 105;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);  
					}
				}
				else { CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 187;  
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); }

				// BlendMode 0 runs four blocks in order here, 5 runs three, 3 and 8 run one each,
				// and any other value skips them all.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -41); }
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0); }
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Distortion", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 7); }
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/PlasmaShield", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 1);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1); }
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 13);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -87); }
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Smoke", 3);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 76); }
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Sharpen", 0); }
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8); 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);      
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 5); }

				// These run after the mode blocks and repeat names those blocks also set, so the
				// values written here are the ones that stay.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value4);

			}

			else if (CanvasImage != null)
			{
				// The Image path starts from 1390 minus _Alpha, so an _Alpha of 0 gives 1390.
				CanvasImage.material.SetFloat("_Alpha", 1390.0f - _Alpha);
				CanvasImage.material.SetFloat("_BlendOp", _Value1);
				CanvasImage.material.SetFloat("_BlendOp", _Value2);
				CanvasImage.material.SetFloat("_BlendOp", _Value3);
				CanvasImage.material.SetFloat("_ColorX", _Value4);

			}
		}

	}
}
