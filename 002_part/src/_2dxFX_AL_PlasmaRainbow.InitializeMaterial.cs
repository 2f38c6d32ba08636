/*
 * Gives a SpriteRenderer or UI Image on the same object a material for the
 * "2DxFX/AL/PlasmaRainbow" shader, then writes the effect values into it. ShaderChange gates
 * setup: while it is 0, InitializeMaterial adopts ForceMaterial or builds a hidden temporary
 * material, then sets it to 1 so later calls only write properties. ResetAndRebuildEffect clears
 * that flag to force a rebuild, and ForceApplyEffect sets it. In the editor outside play mode, the
 * reset methods destroy the temporary material and restore defaultMaterial.
 */
using UnityEngine;


#region additional
using UnityEngine.UI;
using System;
#endregion

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour {
	
	#region Variables
	/// <summary>
	/// When false, InitializeMaterial still assigns materials but writes no property values.
	/// </summary>
	[HideInInspector]
	public bool ActiveChange = true;
	/// <summary>
	/// Shadow casting is turned on only when this and _2DxFX.ActiveShadow are both true.
	/// </summary>
	[HideInInspector]
	public bool AddShadow = true;
	/// <summary>
	/// Passed to Shader.Find whenever a material is created or a forced material is adopted.
	/// </summary>
	private string shader = "2DxFX/AL/PlasmaRainbow";
	
	/// <summary>
	/// Written as a constant minus this value, so raising it lowers the written value; at 1 the
	/// sprite path writes 441 - 1 = 440.
	/// </summary>
	[Range(0f,1f)]
	[HideInInspector]
	public float _Alpha = 1f;
	[HideInInspector]
	[Range(0.1f,8f)]
	public float _Colors = 6;
	[HideInInspector]
	[Range(0.1f,4f)]
	public float _Offset = 2.5f;
	/// <summary>
	/// Scales Time.deltaTime before it is added to _TimeX; at 0 the time value stops advancing.
	/// </summary>
	[Range(0f,3f)]
	[HideInInspector]
	public float Speed = 1f;
	/// <summary>
	/// Checked by the *IfActive wrappers before they call UpdateSettings or ApplyEffect.
	/// </summary>
	[HideInInspector]
	
	public bool ActiveUpdate = true;
	
	#endregion
	
	#region Methods
	void InitializeMaterial () {
		
		// Only empty references are filled, so a reference that is already set is kept.
		if ( (CanvasImage == null) && (this.gameObject.GetComponent<Image>() != null) ) {
				CanvasImage = this.gameObject.GetComponent<Image>();
			}
			if ( (CanvasSpriteRenderer == null) && (this.gameObject.GetComponent<SpriteRenderer>() != null) ) {
				CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
			}
				
		// ShaderChange is set to 1 first, so the creation branch below, which also needs 0, is
		// skipped in the same call.
		if ((ShaderChange == 0) && (ForceMaterial != null) ) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				// The temporary material is destroyed here because it is about to be replaced on
				// the renderer.
				DestroyImmediate(tempMaterial);
			}
			// A SpriteRenderer takes priority; the Image gets the material only when there is no
			// sprite renderer.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find(shader);
			// Adopting a forced material keeps per-frame property writes on, so the effect
			// values reach it.
			ActiveChange = true;
			
		}
		if ((ForceMaterial == null) && (ShaderChange == 0) ) {
			// Destroying the old temporary material first keeps repeated rebuilds from leaving
			// extra materials behind.
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			
			ShaderChange = 1;
		
		}
		
		// Writes go to whichever material was assigned above, temporary or forced.
		if (ActiveChange) {
			
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",  (441 - _Alpha ));
				
				// Three outcomes: shadows cast and received, cast only, or off; each sets its own
				// render queue and _SrcBlend.
				if ( ( _2DxFX.ActiveShadow ) && ( AddShadow ) ) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -130;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -194;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
						
					}
					
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -121;	
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
				}
				// The BlendMode checks are separate ifs, so every matching block runs in order and
				// later writes win; for 0 the blocks here, below and at the "_Value3" block all
				// run, leaving _BlendOp at 1 and _DstBlend at 19.
				if (BlendMode==0) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",18);
				}
				if (BlendMode==0) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_offset",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				}
				if (BlendMode==4) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",5);
				CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/ColorChange",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",8);
				}
				if (BlendMode==3) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",3);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
				}
				if (BlendMode==6) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",7);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
				}
				if (BlendMode==0) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",19);
				CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/SkyCloud",99);
				}
				if (BlendMode==7) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
				}
				if (BlendMode==7) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",2);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
				}
				if (BlendMode==4) {
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",5);
				}
				// Both lines write the same property, so the value left after them is _Offset.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",_Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",_Offset);
				// At Speed 1 and 60 frames per second this adds about 0.0167 per call; past 1163
				// it restarts at 0, dropping any remainder.
				_TimeX = _TimeX+ (Time.deltaTime*Speed);
		         if(_TimeX > (1163) )
		         {
		             _TimeX = 0;
		         }
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",_TimeX);
			// Ending here keeps the Image branch from running when a sprite renderer is present.
			return;				
				
			} else if (CanvasImage != null) {
				// The Image path writes through material rather than sharedMaterial and wraps time
				// past 548 instead of 1163.
				CanvasImage.material.SetFloat("_BlendOp",  (818 - _Alpha ));
				CanvasImage.material.SetFloat("_DstBlend",_Colors);
				CanvasImage.material.SetFloat("_MainTex2",_Offset);
				_TimeX = _TimeX+ (Time.deltaTime*Speed);
		         if(_TimeX > (548) )
		         {
		             _TimeX = 0;
		         }
				CanvasImage.material.SetFloat("_Alpha",_TimeX);
			}
		}

	}
	 /// <summary>
	 /// Public entry point that forwards to UpdateSettings.
	 /// </summary>
	 public void CallUpdate () {
	 	UpdateSettings();
	 
	 }
	
	/// <summary>
	/// A component found later replaces the cached one, but a missing component never clears it.
	/// </summary>
	void CacheComponents () {
		if (GetComponent<Image>() != null) {
			CanvasImage = GetComponent<Image>();
		}
		if (GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}
	
	}
	
	void RunEffectIfActive () {
		if (ActiveUpdate) {
		UpdateSettings();
		}
		
	}
	
	void ApplyEffectIfActive () {
		if (ActiveUpdate) {
		ApplyEffect();
		}
		
	}
	
	/// <summary>
	/// Runs only in the editor outside play mode; defaultMaterial is restored only when the object
	/// is active and it is set.
	/// </summary>
	void ResetEditorMaterial() {
		if (!Application.isPlaying &&  Application.isEditor) {
			
		if ( tempMaterial != null) {
			DestroyImmediate(tempMaterial);
		}
		if (gameObject.activeSelf) {
			if (defaultMaterial !=null) {
				if (CanvasSpriteRenderer !=null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
				
				
		}
		} 
		
		
			
		
	}
	}
	
	/// <summary>
	/// Same as ResetEditorMaterial except a restored sprite material is left visible in the
	/// hierarchy.
	/// </summary>
	void ResetEditorMaterialVisible() {
		if (!Application.isPlaying &&  Application.isEditor) {
			
		if ( tempMaterial != null) {
			DestroyImmediate(tempMaterial);
		}
		if (gameObject.activeSelf) {
			if (defaultMaterial !=null) {
				if (CanvasSpriteRenderer !=null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				} else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
				
				
		}
		} 
		
	}
	}
	
	/// <summary>
	/// Setting ShaderChange to 1 makes InitializeMaterial skip both setup branches until it is
	/// reset to 0.
	/// </summary>
	void ForceApplyEffect() {
		ShaderChange = 1;
		ApplyEffect();
	}
	
	void FindComponents () {
		if (GetComponent<Image>() != null) {
			CanvasImage = GetComponent<Image>();
		}
		if (GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}
	
	}
	
	void ProcessEffectIfActive () {
		if (ActiveUpdate) {
		UpdateSettings();
		}
		
	}
	
	/// <summary>
	/// Clearing ShaderChange makes the next InitializeMaterial pass re-adopt ForceMaterial or
	/// rebuild the temporary material.
	/// </summary>
	void ResetAndRebuildEffect() {
		ShaderChange = 0;
		UpdateSettings();
	}
	
	#endregion
}
