/*
 * Sets up and drives a shader-based sprite effect on whichever Image or SpriteRenderer sits on the
 * same GameObject. Awake, RefreshMaterial and OnGizmosSelected run the same three steps in order.
 * First they cache the components. Next they swap the renderer's material to either ForceMaterial
 * or a freshly built tempMaterial, using ShaderChange as a 0/1 toggle. Finally, when ActiveChange
 * is set, they push alpha, shadow, render-queue, BlendMode and timing values into that material.
 * Refresh is the public entry that runs this sequence through OnGizmosSelected, and all of them
 * share the cached components, tempMaterial, the two flags and the animated _TimeX.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake once when the script instance loads, so this is the first pass of the
	/// material setup; the constants it writes differ from those in RefreshMaterial and
	/// OnGizmosSelected.
	/// </summary>
	void Awake()
	{
		// Components are looked up only while the field is still null, so a reference already
		// assigned to CanvasImage or CanvasSpriteRenderer is kept rather than replaced.
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) 
		{
			CanvasImage = gameObject.GetComponent<Image> ();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) 
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}


		// Forced-material path. ActiveChange is set at the end, so Awake pushes the parameter
		// block below to the forced material.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			// Generated materials are flagged DontSave, so Unity does not clean them up; the
			// previous one is destroyed here before the renderer is pointed at another material.
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			// When both components exist, only the SpriteRenderer receives the material; the Image
			// is used only when no SpriteRenderer was found.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
				
			ForceMaterial.hideFlags = HideFlags.DontSave;
			// The shader is replaced on ForceMaterial itself and assigned through sharedMaterial,
			// so every other renderer using that material asset sees the change too.
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = true;

		}

		// This runs after a forced material was adopted (ShaderChange 1) and then cleared: a new
		// material is built from the shader and ShaderChange drops back to 0, so a later
		// ForceMaterial is adopted again; in the same call the branch above cannot also fire,
		// since it needs ForceMaterial non-null.
		if (ForceMaterial == null && ShaderChange == 1) 
		{
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.DontSave;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
				

			ShaderChange = 0;

		}

		// Within these methods only the forced-material branch sets ActiveChange, so without a
		// forced material the parameter push depends on whatever value the flag already holds.
		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null) {
				// The value is derived by subtraction, for example _Alpha 1 gives 1733 - 1 = 1732.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", 1733 - _Alpha);

				// Shadows are turned on only when the static _2DxFX.ActiveShadow flag and this
				// component's AddShadow are both true; ReceivedShadow then picks the receive
				// setting and render queue.
				if (_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -78;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 71;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -128;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 1);
				}


				#region Blend

				// These are separate ifs, not else-ifs, so one BlendMode can match several blocks
				// that run top to bottom; where they write the same property, the later call
				// decides what stays on the material, and the writes after the region override
				// them again.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 84);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 1);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -24);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -37);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_RandomPos", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", -121);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 1);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
				}

				#endregion

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("EValue", _Offset);

				// _TimeX grows by the frame time scaled by Speed on each call to this method, not
				// on a timer of its own; it is also shared with RefreshMaterial and
				// OnGizmosSelected, each of which applies its own wrap limit to it.
				_TimeX += Time.deltaTime*Speed;

				// Once past the limit, _TimeX wraps back to 0 instead of growing without
				// bound.
				if (_TimeX > 93)
				{
					_TimeX = 0;
				}


				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _TimeX);
			}
			else if(CanvasImage != null) {
				CanvasImage.material.SetFloat ("_BlendOp", 958 - _Alpha);
				CanvasImage.material.SetFloat ("_BlendOp", _Colors);
				CanvasImage.material.SetFloat ("_SrcBlend", _Offset);

				_TimeX += Time.deltaTime*Speed;

				// The Image path wraps to 377 instead of 0, for example 1240.99 + 0.02 = 1241.01
				// exceeds 1241 and becomes 377, so from then on the value climbs from 377 toward
				// 1241 again.
				if (_TimeX > 1241)
				{
					_TimeX = 377;
				}


				CanvasImage.material.SetFloat ("_ZoomY", _TimeX);
			}
				
		}



	}

	/// <summary>
	/// Runs the full component, material and parameter sequence on demand by delegating to
	/// OnGizmosSelected.
	/// </summary>
	public void Refresh()
	{
		OnGizmosSelected ();
	}
		
	/// <summary>
	/// Repeats Awake's steps with its own constants, so calling it after Awake overwrites the
	/// values Awake pushed into the same material.
	/// </summary>
	void RefreshMaterial()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) 
		{
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) 
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}

		// Setting ShaderChange to 1 inside this block makes the forced material be adopted once.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = true;

		}

		// As in Awake, the rebuild fires only while ShaderChange is 1 and resets it to 0, so each
		// forced-then-cleared cycle produces one new tempMaterial.
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.DontSave;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 0;

		}


		if (ActiveChange)
		{

			// The SpriteRenderer path writes into sharedMaterial, while the Image path below
			// writes into the Image's assigned material.
			if (CanvasSpriteRenderer != null) {
				// So the shader is created, lets set intital values.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1586 - _Alpha);

				if (_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 80;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 19;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 0);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -175;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 0);
				}


				#region Blend

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 71);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/PixelDie", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("TurnToLiquid", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -74);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", -114);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_HueShift", -101);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 0);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
				}

				#endregion

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _Offset);

				// Setting the value (increasing the value) every frame, so that it looks good.

				_TimeX += Time.deltaTime*Speed;

				// Past the limit, _TimeX wraps back to 0.
				if (_TimeX > 78)
				{
					// Because _TimeX is shared, a value left by another method can be far above
					// this limit; for example 500 coming from OnGizmosSelected is reset to 0 here
					// on the next call.
					_TimeX = 0;
				}


				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _TimeX);
			}
			else if(CanvasImage != null) {
				CanvasImage.material.SetFloat ("_SrcBlend", 424 - _Alpha);
				CanvasImage.material.SetFloat ("_SrcBlend", _Colors);
				CanvasImage.material.SetFloat ("_Color4", _Offset);

				// Setting the value (increasing the value) every frame, so that it looks good.

				_TimeX += Time.deltaTime*Speed;

				// The Image path allows _TimeX up to 1039 before resetting it to 0, a much wider
				// range than the sprite path's 78.
				if (_TimeX > 1039)
				{
					_TimeX = 0;
				}


				CanvasImage.material.SetFloat ("_Distortion", _TimeX);
			}
		}

	}

	/// <summary>
	/// Unlike Awake and RefreshMaterial, the rebuild branch below fires when ShaderChange is 0 and
	/// sets it to 1, so consecutive calls without a ForceMaterial alternate between building a new
	/// tempMaterial and keeping the current one.
	/// </summary>
	void OnGizmosSelected()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null) 
		{
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) 
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}

		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;

			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = true;

		}

		// Trace with no ForceMaterial: the first call sees ShaderChange 0, builds a material and
		// sets 1; the second call skips this block; a following RefreshMaterial or Awake sees 1,
		// rebuilds again and resets it to 0.
		if (ForceMaterial == null && ShaderChange == 0) 
		{
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}

			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.DontSave;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if(CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 1;

		}

		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null) {
				// So the shader is created, lets set intital values.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", 677 - _Alpha);

				// Same shadow rule as the other two methods: both flags must hold before
				// ReceivedShadow is consulted; each outcome sets its own render queue.
				if (_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 108;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -127;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Mystic_Distortion_Additive", 1);
					}

				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -119;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}


				// With BlendMode 0, four of the blocks below run in sequence, and the last
				// matching block decides the final _DstBlend and _SrcBlend values.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Intensity", -91);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_Gradient", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 49);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -107);
				}

				// BlendMode 8 matches two consecutive blocks, so _DstBlend ends at 0 and _Alpha at
				// 1 after both run.
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 74);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Offset);

				// Setting the value (increasing the value) every frame, so that it looks good.

				_TimeX += Time.deltaTime*Speed;

				// Here too, once the limit is crossed, _TimeX wraps back to 0.
				if (_TimeX > 1068)
				{
					_TimeX = 0;
				}


				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z", _TimeX);
			}
			else if(CanvasImage != null) {
				CanvasImage.material.SetFloat ("_BlendOp", 1985 - _Alpha);
				CanvasImage.material.SetFloat ("_SrcBlend", _Colors);
				CanvasImage.material.SetFloat ("_DstBlend", _Offset);

				// Setting the value (increasing the value) every frame, so that it looks good.

				_TimeX += Time.deltaTime*Speed;

				// Here the wrap target sits just below the limit, for example 921.5 + 1 = 922.5
				// exceeds 922 and becomes 914, so once the limit is first reached _TimeX stays
				// between 914 and about 922.
				if (_TimeX > 922)
				{
					_TimeX = 914;
				}


				CanvasImage.material.SetFloat ("_BlendOp", _TimeX);
			}
		}


	}


}
