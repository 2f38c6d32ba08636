/*
 * Applies the hologram shader to this object's SpriteRenderer or UI Image and keeps the material's
 * properties in step with the component's settings. OnEnable puts either a new private material or
 * the assigned ForceMaterial on the renderer. XUpdate switches between these two when
 * ForceMaterial is set or cleared, then writes alpha, shadow, blend-mode, distortion and a running
 * time value into the material. OnDestroy, in edit mode only, destroys the private material and
 * puts back a default sprite material. The sprite renderer takes priority over the Image wherever
 * both are present.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram : MonoBehaviour
{

	/// <summary>
	/// Shader path passed to Shader.Find, both when a private material is built and when
	/// ForceMaterial's shader is replaced.
	/// </summary>
	string shader = "2DxFX/AL/Hologram";

	[HideInInspector]
	public bool ActiveChange = true;
	[HideInInspector]
	public bool ActiveUpdate = true;

	[HideInInspector]
	public bool AddShadow = true;

	[Range(0.0F, 1.0F)]
	[HideInInspector]
	public float _Alpha = 1.0F;

	[HideInInspector]
	[Range(0.0F, 4F)]
	public float Distortion = 1.0F;

	[HideInInspector]
	[Range(0.0F, 3F)]
	public float Speed = 1.0F;

	void OnEnable()
	{

		if (GetComponent<Image>() != null) {
			if (CanvasImage == null)
				CanvasImage = GetComponent<Image>();
		}
		if (defaultMaterial == null)
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));

		// With no ForceMaterial, a fresh material is built. ActiveChange is set so that the next
		// XUpdate writes the property values into it.
		if (ForceMaterial == null) {


			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {		
				if (CanvasImage != null)
					CanvasImage.material = tempMaterial;
			}

		} else {

			// This replaces the shader on the ForceMaterial asset itself, so any other renderer
			// using that material also shows this effect.
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {		
				if (CanvasImage != null)
					CanvasImage.material = ForceMaterial;
			}

		}



	}

	void OnDestroy()
	{

		if (GetComponent<Image>() != null) {
			if (CanvasImage == null)
				CanvasImage = GetComponent<Image>();
		}

		// Cleanup runs only in the editor outside play mode. In play mode this method changes
		// nothing.
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			// The default material goes back only on an active object, and only if OnEnable
			// created one.
			if (gameObject.activeSelf && defaultMaterial != null) {

				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else {		
					if (CanvasImage != null) {
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}



			}
		}
	}



	void XUpdate()
	{

		// The Image and SpriteRenderer references are looked up again here because XUpdate can run
		// before OnEnable has found them.
		if (GetComponent<Image>() != null && CanvasImage == null) {
				CanvasImage = GetComponent<Image> ();
		}

		if (CanvasImage == null && GetComponent<Image>() != null)
				CanvasImage = GetComponent<Image> ();


		if (CanvasSpriteRenderer == null && GetComponent<SpriteRenderer>() != null)
				CanvasSpriteRenderer = GetComponent<SpriteRenderer> ();

		// ShaderChange records which material is in place: 0 for the private one, 1 for
		// ForceMaterial. Each block below runs once per change and flips it.
		if (ShaderChange == 0 && ForceMaterial != null) {

			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {		
				if (CanvasImage != null)
					CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);

		}

		// When ForceMaterial is cleared, the old private material is destroyed and a new one is
		// built, so private copies don't pile up.
		if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
       	    tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {		
				if (CanvasImage != null)
					CanvasImage.material = tempMaterial;
			}


			ShaderChange = 0;
		}


		// Property writes happen only while ActiveChange is true.
		if (ActiveChange) {


			if (CanvasSpriteRenderer != null) {

				// Writes go through sharedMaterial, so every renderer sharing this material sees
				// them.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z", 1290.0F - _Alpha);

				// Shadows turn on only when both the global _2DxFX.ActiveShadow flag and this
				// component's AddShadow are true.
				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -12;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 171;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -196;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);

				}

				// Each BlendMode value picks fixed integer properties. Values 0 and 7 each match
				// two blocks, and the later block wins for any name set in both. Values such as 2
				// and 3 match none, so nothing is written for them here.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -64);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_HueShift", 1);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_ShadowTXT", 1);	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);

				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 8);	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 11);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 103);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind4", -20);
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 1);	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}
				if (BlendMode == 7) {				
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 2);	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FireTXT", 8);
				}

				// Time advances by frame time scaled by Speed, so with Speed 0 it stops. For
				// example, 325.99 plus 0.02 gives 326.01, which is past 326 and wraps to 0.
				_TimeX = _TimeX + Time.deltaTime * Speed;
				if (_TimeX > 326.0F)
					_TimeX = 0.0F;
				
				// These writes come after the blend-mode block, so the values they leave on
				// _DstBlend and _BlendOp are the ones that stay.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", Distortion);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", 1863.0F + _TimeX);

			} else {		
				// The Image path writes through the Image's material property and keeps its own
				// time range.
				if (CanvasImage != null) {
					CanvasImage.material.SetFloat ("_BlendOp", 1287.0F - _Alpha);

					_TimeX = _TimeX + Time.deltaTime * Speed;
					// On this path time wraps back to 895, not to 0. For example, 1092.99 plus
					// 0.02 gives 1093.01, which becomes 895.
					if (_TimeX > 1093.0F)
						_TimeX = 895.0F;

					CanvasImage.material.SetFloat ("_Offset2", Distortion);
					CanvasImage.material.SetFloat ("_Alpha", 1386.0F + _TimeX);
				}
			}

		}

	}



}
