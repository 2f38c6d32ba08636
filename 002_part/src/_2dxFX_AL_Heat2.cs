/*
 * Drives a shader effect on the Image or SpriteRenderer of this object, in the editor and in play
 * mode. Awake caches the renderers, and Start installs a private material or the supplied
 * ForceMaterial. XUpdate is called each frame while ActiveUpdate is set, or through UpdateNow; it
 * re-finds the renderers, swaps materials as ForceMaterial is set or cleared, and writes _Alpha,
 * Distortion and a wrapping time value into the material. ShaderChange carries the swap state
 * between calls, and OnEnable clears it so a forced material is installed again after re-enabling.
 */
using UnityEngine;


using UnityEngine.UI;
/// <summary>
/// ExecuteInEditMode makes Unity call Start, Update, OnEnable and OnDisable in the editor too,
/// which is when OnDisable's cleanup branch runs.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/Heat2")]
public class _2dxFX_AL_Heat2 : MonoBehaviour {

	/// <summary>
	/// When set, replaces the private material; XUpdate installs it once and points it at the
	/// shader named in `shader`.
	/// </summary>
	[HideInInspector]
	public Material ForceMaterial;
	[HideInInspector]
	public bool ReceivedShadow = false;
	[HideInInspector]
	public int BlendMode = 0;

	/// <summary>
	/// 0 means ForceMaterial still has to be installed; 1 means it was, and clearing ForceMaterial
	/// then makes XUpdate rebuild the private material and return this to 0.
	/// </summary>
	[HideInInspector]
	public int ShaderChange = 0;
	/// <summary>
	/// Private material flagged HideAndDontSave, so it is neither shown nor saved; it is destroyed
	/// whenever it is replaced, and in OnDisable while editing.
	/// </summary>
	Material tempMaterial;
	Material defaultMaterial;
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;
	[HideInInspector]
	public bool ActiveChange = false;
	[HideInInspector]
	public bool AddShadow = false;
	string shader;
	/// <summary>
	/// The Range attributes give intended ranges of 0-1, 0-4 and 0-3; values assigned from code are
	/// not clamped.
	/// </summary>
	[Range(0, 1)]
	[HideInInspector]
	public float _Alpha = 0;
	[Range(0, 4)]
	[HideInInspector]
	public float Distortion = 0;
	[Range(0, 3)]
	[HideInInspector]
	public float Speed = 3;
	[HideInInspector]
	public bool ActiveUpdate;
	[HideInInspector]
	float _TimeX = 0;
	/// <summary>
	/// Depends on Awake having cached the renderers; with neither an Image nor a SpriteRenderer the
	/// material is created or retargeted but attached to nothing.
	/// </summary>
	void Start () {
		

		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			// ActiveChange is set here, so a private material gets property updates from the
			// start.
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {
				if (CanvasImage != null) {
					CanvasImage.material = tempMaterial;
				}
			}		
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			// The forced material stays visible and is saved like any other asset.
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
	/// While editing outside play mode, destroys the private material and, if the object itself is
	/// active, puts the default sprite material back with HideAndDontSave.
	/// </summary>
	void OnDisable()
	{
		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (this.gameObject.activeSelf) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideAndDontSave;
					} else {
						if (CanvasImage != null) {
							CanvasImage.material = defaultMaterial;
							CanvasImage.material.hideFlags = HideFlags.HideAndDontSave;
						}
					}

				}
			}

		}
	}
	/// <summary>
	/// Resetting ShaderChange makes the next XUpdate install ForceMaterial again, if one is set.
	/// </summary>
	void OnEnable()
	{
		ShaderChange = 0;
	}
	void Awake()
	{
		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}


		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}
	// Update is called once per frame
	void Update () {
		if (ActiveUpdate) {
			XUpdate ();
		}
	}
	public void UpdateNow()
	{
		XUpdate ();
	}
		
	public void XUpdate () {
		// Looked up on every call, so a renderer added after Awake is still used.
		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}


		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}


		// Runs once per forced material: ShaderChange becomes 1 before the swap, so later calls
		// skip this until OnEnable or the rebuild below sets it back to 0.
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
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);

		}
		if (ForceMaterial == null) {

			// ShaderChange 1 with no ForceMaterial means the forced material was dropped, so a
			// fresh private material is built and installed once.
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
		// Properties are written only while ActiveChange is true, into sharedMaterial, so every
		// renderer using that material is affected.
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null)
			{
				// Example: _Alpha 0.5 gives 2.01 - 0.5 = 1.51.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", 2.01f - _Alpha);
				// Shadows are switched on only when the static _2DxFX.ActiveShadow flag and
				// AddShadow are both true; ReceivedShadow then picks the receive setting and
				// render queue.
				if (_2DxFX.ActiveShadow) {
					if (AddShadow) {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
						if (ReceivedShadow) {
							CanvasSpriteRenderer.receiveShadows = true;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = 29;
							CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Heat", 0);
						} else {
							CanvasSpriteRenderer.receiveShadows = false;
							CanvasSpriteRenderer.sharedMaterial.renderQueue = -61;
							CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
						}
					} else {
						CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 70;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Val", 0);
					}
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 70;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Val", 0);
					
				}
				// The BlendMode tests are separate ifs, so every block matching the value runs in
				// order and later writes win: BlendMode 0 runs two blocks and ends with _SrcBlend
				// 4, BlendMode 1 runs five and ends with _SrcBlend 0 and _BlendOp 4.
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -91);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 1);
				}
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 0);
				}
				if(BlendMode==6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 17);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", -59);
				}
				if(BlendMode==8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/BlurHQX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -43);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 5);
				}
				// Example: with Speed 3 the time passes 15.18 after about five seconds, so
				// _MainTex2 below runs from 0.359 up to about 15.54.
				_TimeX += Time.deltaTime*Speed;
				// Once past 15.18, _TimeX restarts at 0.
				if(_TimeX > 15.18f)
				{
					_TimeX = 0;
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_WaterTXT", Distortion);						
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", .359f+_TimeX);
			}
			else
			{
				// Image path, with no shadow or BlendMode handling; _DstBlend is written twice, so
				// the Distortion value written second is the one the material keeps.
				if (CanvasImage != null) {
					CanvasImage.material.SetFloat ("_DstBlend", .585f - _Alpha);
					_TimeX += Time.deltaTime * Speed;
					// Once past 18.80, _TimeX restarts at 0.
					if(_TimeX > 18.80f)
					{
						_TimeX = 0;
					}

					CanvasImage.material.SetFloat("_DstBlend", Distortion);						
					CanvasImage.material.SetFloat ("Sprites/Default", .008f + _TimeX);
				}
			}


		}
	}
}
