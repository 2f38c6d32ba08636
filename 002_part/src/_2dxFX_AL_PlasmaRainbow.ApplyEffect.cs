/*
 * Looks for a UI Image or a SpriteRenderer on the same GameObject and gives it either the caller's
 * ForceMaterial or a new material built from the shader named in shader. On later calls it writes
 * _Alpha, _Colors, _Offset, a running _TimeX and the shadow and BlendMode settings into that
 * material. ShaderChange decides whether a call swaps materials, and ActiveChange decides whether
 * the property writes run at all; whenever both components exist, the SpriteRenderer wins. The
 * CheckMaterial methods create defaultMaterial, and the release methods put it back in edit mode
 * outside play mode. The MarkShaderChanged methods set ShaderChange to 1 and then call
 * UpdateSettings.
 */
using UnityEngine;
using UnityEngine.UI; // also tell to the compiler to use ui scripts

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour
{
	/// <summary>
	/// The steps run in a fixed order: find the components, swap the material, then write the
	/// properties. Each call adds to _TimeX, so calling it more than once per frame makes the
	/// animation run faster.
	/// </summary>
	void ApplyEffect()
	{

		// The cached references are looked up only while they are null, so GetComponent is not
		// called again once a component has been found.
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
			}
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}




		// The ForceMaterial handoff runs only while ShaderChange is 0. Setting the flag to 1 first
		// means later calls skip it until something sets ShaderChange back to 0. The generated
		// material is destroyed before the forced one takes its place.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if (tempMaterial != null)
			{
				// DestroyImmediate frees the material at once, and it also works in edit mode,
				// where Destroy is not allowed.
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer !=null)
			{
				// Assigning sharedMaterial sets the ForceMaterial asset itself, so the property
				// writes below change that asset for every renderer that uses it.
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage !=null)
			{
				
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			// The forced material's shader is replaced by the one looked up by name, so the asset
			// the caller passed in is changed in place.
			ForceMaterial.shader = Shader.Find(shader);
			// Setting ActiveChange here lets the property writes further down run on this same
			// call.
			ActiveChange = true;
		}

		// With no ForceMaterial and ShaderChange at 0, a new material replaces any older generated
		// one, and setting the flag to 1 stops it from being rebuilt on every call. This branch
		// leaves ActiveChange as it is, so the property writes depend on it having been set
		// elsewhere, for example by CheckMaterial.
		if (ForceMaterial == null)
		{
			if (ShaderChange == 0)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}

				tempMaterial = new Material(Shader.Find(shader));

				tempMaterial.hideFlags = HideFlags.HideInHierarchy;



				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} else if (CanvasImage !=null) { 
					CanvasImage.material = tempMaterial;
				}
			
				ShaderChange = 1;
			}
		}

		// Only one target gets the writes below: the SpriteRenderer if there is one, otherwise the
		// Image.
		if (ActiveChange == true) {




			if (CanvasSpriteRenderer != null) {

				// The value is inverted against a constant: with _Alpha at 151 the material gets
				// 1000.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 1151-_Alpha);

			
				// Shadows are cast only when both the global _2DxFX.ActiveShadow switch and this
				// component's AddShadow are on. ReceivedShadow then chooses render queue 195 or
				// 144; otherwise shadows are off and the queue is 111. Unity draws lower queue
				// values first.
				if (_2DxFX.ActiveShadow && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 195;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 0);
					}

					if (ReceivedShadow == false) {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 144;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					}

				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 111;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color2", 1);
				}




				// Each BlendMode test stands alone, and a mode that none of the tests matches
				// leaves these properties as they were. When one mode sets the same property more
				// than once, the last call is the one that stays; BlendMode 7, for example, ends
				// with _SrcBlend at 91.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Sat", 14);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterfallTXT", 7);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 4);
				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 17);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 56);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 91);
				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 7);
				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 1);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterTXT", 0);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
				}
					
				// Both calls write the same property name, so after the second one the material
				// holds _Offset.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",_Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",_Offset);



				// _TimeX grows by Speed per second of frame time; with Speed 2 and a 0.5 s frame
				// it gains 1. Once it passes 916 it wraps back to 0.
				_TimeX = _TimeX + Time.deltaTime * Speed;

				if (_TimeX > 916) {
					_TimeX = 0;
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", _TimeX);


			} else if (CanvasImage !=null) {
				// The Image branch writes through CanvasImage.material. With _Alpha at 749 this
				// property gets 1000.
				CanvasImage.material.SetFloat ("_Inside", 1749-_Alpha);

				

				CanvasImage.material.SetFloat ("_Value1", _Colors);
				CanvasImage.material.SetFloat ("_DstBlend", _Offset);

				// One _TimeX field serves both branches and both ApplyEffect variants. A value of
				// 600 built up on the sprite path is above 485, so the first Image call wraps it
				// to 0.
				_TimeX = _TimeX + Time.deltaTime * Speed;

				// Image branch: passing 485 wraps _TimeX back to 0.
				if (_TimeX > 485) {
					_TimeX = 0;
				}

				CanvasImage.material.SetFloat ("2DxFX/Standard/BlackHole", _TimeX);

			}
				
		}



	}

	/// <summary>
	/// Does anything only in the editor outside play mode. It destroys the generated material and,
	/// if the GameObject is active and defaultMaterial exists, puts defaultMaterial back. The
	/// sprite path hides it in the hierarchy, while the Image path sets HideFlags.None.
	/// </summary>
	void ReleaseEditorMaterial()
	{

		if (!Application.isPlaying && Application.isEditor == true ) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}


			if (gameObject.activeSelf) {

				if (defaultMaterial != null) {

					if (CanvasSpriteRenderer != null) {

						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;


					} else if (CanvasImage !=null) {

						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;

					}


				}
			}
		}
	}

	/// <summary>
	/// With ShaderChange at 1, ApplyEffect skips both of its material swaps until the flag is set
	/// back to 0.
	/// </summary>
	void MarkShaderChanged()
	{
		ShaderChange = 1;
		UpdateSettings ();
	}

	/// <summary>
	/// Creates defaultMaterial only once. Each call builds a new tempMaterial and assigns it when
	/// there is no ForceMaterial; otherwise it re-shades ForceMaterial and assigns that. It differs
	/// from the Alternate and Fallback variants only in leaving tempMaterial visible with
	/// HideFlags.None.
	/// </summary>
	void CheckMaterial()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null) {
			
			// Only the generated-material path sets ActiveChange here; the ForceMaterial path
			// leaves it unchanged.
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));

			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = tempMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = tempMaterial;

			} 

		} else {
			
			ForceMaterial.shader = Shader.Find(shader);

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = ForceMaterial;

			} 
		}
	}

	/// <summary>
	/// Same as ReleaseEditorMaterial, except that the Image path also hides the restored default
	/// material in the hierarchy.
	/// </summary>
	void ReleaseEditorMaterialHidden()
	{

		if (!Application.isPlaying && Application.isEditor == true ) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (gameObject.activeSelf) {

				if (defaultMaterial != null) {

					if (CanvasSpriteRenderer != null) {

						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;


					} else if (CanvasImage !=null) {

						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;

					}


				}
			}
		}
	}

	/// <summary>
	/// Same logic as CheckMaterialFallback: the generated material is hidden in the hierarchy.
	/// </summary>
	void CheckMaterialAlternate()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null) {
			
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));

			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = tempMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = tempMaterial;

			} 

		} else {
			
			ForceMaterial.shader = Shader.Find(shader);

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = ForceMaterial;

			} 
		}
	}

	void CheckMaterialFallback()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null) {
			
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));

			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = tempMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = tempMaterial;

			} 

		} else {
			
			ForceMaterial.shader = Shader.Find(shader);

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if (CanvasSpriteRenderer !=null) {

				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

			} else if (CanvasImage !=null) {
				
				CanvasImage.material = ForceMaterial;

			} 
		}
	}

	/// <summary>
	/// In ApplyEffectAlternate, ShaderChange at 1 triggers a rebuild of the generated material when
	/// no ForceMaterial is set.
	/// </summary>
	void MarkShaderChangedAlternate()
	{
		ShaderChange = 1;
		UpdateSettings ();
	}

	/// <summary>
	/// Mirrors ApplyEffect, but the generated material is rebuilt only after a ForceMaterial was
	/// removed.
	/// </summary>
	void ApplyEffectAlternate()
	{

		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
			}
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}




		// Same handoff as in ApplyEffect. Because it leaves ShaderChange at 1, clearing
		// ForceMaterial later sends the next call into the rebuild below.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer !=null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage !=null)
			{
				
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange = true;
		}

		if (ForceMaterial == null)
		{
			// The flag is read the other way round here: rebuild while it is 1, then set it to 0.
			// So setting ForceMaterial sets the flag to 1, clearing it rebuilds once and sets the
			// flag to 0, and the next ForceMaterial is picked up again. The rebuilt material stays
			// visible with HideFlags.None.
			if (ShaderChange == 1)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}

				tempMaterial = new Material(Shader.Find(shader));

				tempMaterial.hideFlags = HideFlags.None;



				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} else if (CanvasImage !=null) { 
					CanvasImage.material = tempMaterial;
				}

				ShaderChange = 0;
			}
		}

		// Same gate as in ApplyEffect, again with the SpriteRenderer ahead of the Image.
		if (ActiveChange == true) {


            if (CanvasSpriteRenderer != null )
            {

				// With _Alpha at 35 this writes 200.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", 235 - _Alpha);


				// Same shadow rule as in ApplyEffect, but with render queues 130, 188 and 105.
				if (_2DxFX.ActiveShadow && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 130;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("TurnToLiquid", 1);
					}

					if (ReceivedShadow == false) {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 188;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					}

				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 105;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Pitch", 0);
				}

					

				// Later writes win here as well. BlendMode 1 ends with _SrcBlend 6 and _DstBlend
				// 8, BlendMode 5 with _SrcBlend 2, and BlendMode 7 with _SrcBlend 5 and _DstBlend
				// -60. No write here depends on modes 2, 4 or 6.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 75);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 1);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Val", 0);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("TurnToLiquid", 4);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Pitch", -8);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -60);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
				}

				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Sat", -98);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 0);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceY", 0);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 2);
				}

					
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3",_Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Offset",_Offset);

				_TimeX = _TimeX + Time.deltaTime * Speed;

					
				// The threshold here (1138) differs from the other branches, so each path
				// keeps its own range for _TimeX.
				if (_TimeX > 1138) {
					_TimeX = 0;
				}


				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", _TimeX);

				



			} else if (CanvasImage !=null) {



				// _SrcBlend is written twice in a row, so the value the material keeps is _Colors.
				CanvasImage.material.SetFloat ("_SrcBlend", 128 - _Alpha);

				CanvasImage.material.SetFloat ("_SrcBlend",_Colors);
				CanvasImage.material.SetFloat ("_Z",_Offset);

				_TimeX = _TimeX + Time.deltaTime * Speed;

	
				// This path wraps to 216 instead of 0. At Speed 200 with a 0.02 s frame, 1500
				// becomes 1504, which is above 1503, so _TimeX returns to 216.
				if (_TimeX > 1503) {
					_TimeX = 216;
				}


				CanvasImage.material.SetFloat ("_BlendOp", _TimeX);
			}
				
		}



	}

	/// <summary>
	/// Public entry point that runs one ApplyEffect pass, which also moves _TimeX forward by
	/// deltaTime times Speed.
	/// </summary>
	public void ForceRefreshEffect()
	{
		ApplyEffect ();
	}

	/// <summary>
	/// Same as MarkShaderChanged: sets ShaderChange to 1 before UpdateSettings runs.
	/// </summary>
	void MarkShaderChangedFallback()
	{
		ShaderChange = 1;
		UpdateSettings ();
	}

	/// <summary>
	/// Public entry point that hands straight off to UpdateEffect.
	/// </summary>
	public void RunEffectUpdate()
	{
		UpdateEffect ();
	}
}
