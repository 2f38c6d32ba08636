/*
 * Gives the Image or SpriteRenderer on this object a material and keeps that material's shader
 * properties updated from the component's settings. Awake caches the two renderers. Start then
 * installs either a private material built from the shader named in `shader` or the supplied
 * ForceMaterial. XUpdate runs each frame while ActiveUpdate is set, or on demand through
 * UpdateNow; it swaps materials when ForceMaterial appears or disappears, then writes _Alpha,
 * Distortion and an advancing time value. ShaderChange records which of the two materials was last
 * installed, and in the editor outside play mode OnEnable and OnDisable destroy the private
 * material and fall back to a default sprite material.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour {

	/// <summary>
	/// With no ForceMaterial, a private material is created and ActiveChange is set so XUpdate
	/// writes properties into it; with one, ForceMaterial is pointed at the same shader and used
	/// instead. If Awake found no renderer, the material is made but attached to nothing.
	/// </summary>
	void Start () {
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			// A SpriteRenderer takes priority over an Image when both exist, here and in every
			// later assignment.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {
				if (CanvasImage != null) {
					CanvasImage.material = tempMaterial;
				}
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {
				if (CanvasImage != null) {
					CanvasImage.material = ForceMaterial;
				}
			}
		}

	}
	/// <summary>
	/// Unity runs Awake before Start, so the renderers cached here are the ones Start assigns
	/// materials to.
	/// </summary>
	void Awake()
	{
		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
			
		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}
	void OnDisable()
	{
		// Only while editing outside play mode: the private material is destroyed and, if the
		// object itself is active, the renderer falls back to the default sprite material.
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (this.gameObject.activeSelf) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					} else {
						if (CanvasImage != null) {
							CanvasImage.material = defaultMaterial;
							CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
						}
					}
				}
			}
			
		}
	}
	void OnEnable()
	{
		// Same cleanup as OnDisable, except that the default material on a SpriteRenderer gets
		// HideInHierarchy here instead of None.
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (this.gameObject.activeSelf) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					} else {
						if (CanvasImage != null) {
							CanvasImage.material = defaultMaterial;
							CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
						}
					}
				}
			}
			
		}
	}
	// Update is called once per frame
	void Update () {
		if (ActiveUpdate) {
			XUpdate ();
		}
	}
	/// <summary>
	/// Writes the current settings into the material on demand, whether or not ActiveUpdate is set.
	/// </summary>
	public void UpdateNow()
	{
		XUpdate ();
	}
	void XUpdate () {
		// Looked up again on every call, so a renderer added after Awake is still found.
		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}

		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}


		// Installs ForceMaterial once: ShaderChange is set to 1 first, so later calls skip this
		// block until it returns to 0.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {
				if (CanvasImage != null) {
					CanvasImage.material = ForceMaterial;
				}
			}
			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
			ForceMaterial.shader = Shader.Find (shader);

		}
		if (ForceMaterial == null) {
			
			// ShaderChange goes back to 0 after this block, so the private material is rebuilt
			// once after the forced one is dropped.
			if (ShaderChange == 1) {
				if (tempMaterial != null) {
					DestroyImmediate (tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.HideAndDontSave;
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				} else {
					if (CanvasImage != null) {
						CanvasImage.material = tempMaterial;
					}
				}
				ShaderChange = 0;
			}
			
		}
		// Properties are written only while ActiveChange is true; they go to sharedMaterial, so
		// every renderer using the same material sees the change.
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null)
			{
				// Example: _Alpha 0.5 gives _OffsetX = 1.6 - 0.5 = 1.1.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetX", 1.6f - _Alpha);
				// If the static _2DxFX.ActiveShadow flag or AddShadow is off, shadows are switched
				// off and the same queue and _BlendOp are set either way.
				if (_2DxFX.ActiveShadow) {
					if (AddShadow) {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if (ReceivedShadow) {
							CanvasSpriteRenderer.receiveShadows = true;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = 192;
							CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
						} else {
							CanvasSpriteRenderer.receiveShadows = false;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = -17;
							CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
						}
					} else {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -145;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);

					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -145;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					
				}
				// Each BlendMode test is its own if, so blocks sharing a value all run in order
				// and the last write wins; with BlendMode 7, _DstBlend ends at 1.
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/DesintegrationFX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Hologram", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -42);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
				}
				if(BlendMode==2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 7);
				}
				if(BlendMode==7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}
				if(BlendMode==4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_NewTeleportationTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipLeft", 1);
				}
				if(BlendMode==4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_SmokeTXT", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color2", -30);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX",119);
				}
				if(BlendMode==5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", -85);
				}
				if(BlendMode==7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color1", 3);
				}

				// Example: Speed 3 with 0.02 s frames adds 0.06 per call, so the wrap comes after
				// about nine seconds.
				_TimeX += Time.deltaTime*Speed;
				// Once the time passes 27 it wraps back to 0 and grows again; the
				// shader value passed below is 943 plus that time.
				if(_TimeX > 27)
				{
					_TimeX = 0;
				}

				// These come after the BlendMode blocks, so they decide the final _Size and
				// _SrcBlend values.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Size", Distortion);						
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 943+_TimeX);
			}
			else
			{
				// The Image path has no shadow or BlendMode handling; for example _Alpha 0.5 sets
				// _BlendOp to 1.575 - 0.5 = 1.075.
				if (CanvasImage != null) {
					CanvasImage.material.SetFloat ("_BlendOp", 1.575f - _Alpha);
					_TimeX += Time.deltaTime * Speed;
					// Example: past 26.07 the time wraps to 0, so _2dxFX_PixelDieTXT gets
					// 1.04 and rises again.
					if(_TimeX > 26.07f)
					{
						_TimeX = 0;
					}

					CanvasImage.material.SetFloat("_SrcBlend", Distortion);						
					CanvasImage.material.SetFloat ("_2dxFX_PixelDieTXT", 1.04f + _TimeX);
				}
			}
				
		
		}
	}
}
