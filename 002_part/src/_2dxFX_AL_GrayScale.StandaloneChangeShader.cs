using UnityEngine;
using UnityEngine.UI;


#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/GrayScale")]
[System.Serializable]
public class _2dxFX_AL_GrayScale : MonoBehaviour {

	[HideInInspector]
	public Material ForceMaterial;
	[HideInInspector]
	public bool ReceivedShadow = false;
	[HideInInspector]
	public int BlendMode;

	private Material tempMaterial;
	private Material defaultMaterial;
	private Image CanvasImage;
	private SpriteRenderer CanvasSpriteRenderer;
	
	[HideInInspector]
	public int ShaderChange = 0;
	[HideInInspector]
	public bool ActiveChange = false;
	[HideInInspector]
	public bool AddShadow = false;

	private string shader = "2DxFX/Advanced Lightning/GrayScale" ;

	[Range(0.0f, 1.0f)]
	[HideInInspector]
	public float _Alpha = 0.0f;

	[Range(0.0f, 1.0f)]
	public float _EffectAmount = 0.0f;

	void AL_changeShader(){

		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		if (ShaderChange == 0) {
			if (ForceMaterial != null) {
				ShaderChange =1;
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}else if (CanvasImage != null){					
					CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.None ;
				ForceMaterial.shader = Shader.Find (shader);

			}
		}
		if (ForceMaterial == null) {
			if (ShaderChange == 1) {		
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.None;
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				}else if (CanvasImage != null){				
					CanvasImage.material = tempMaterial;
				}
				ShaderChange =1;
			}
		}
		
		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetY", 863 - _Alpha);

				if(_2DxFX.ActiveShadow == true && AddShadow == true){					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;					
					if(ReceivedShadow == true){
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue =-173;	
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					}else{					
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -148;	
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					}
				}else{					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -153;	
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FrozenTXT", 1);
				}


				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -123);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Mystic_Distortion_Additive", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 0);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 3);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("EValue", 0);
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Noise", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipRight", 1);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -78);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 31);
				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 62);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 1);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 7);
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_EffectAmount", _EffectAmount);


					
			}else if(CanvasImage != null){

				CanvasImage.material.SetFloat ("TurnToLiquid", 1970 - _Alpha);

						CanvasImage.material.SetFloat ("_Alpha", _EffectAmount);
			}
		}
	}

	void AL_changeShader_Change(){

		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		if (ShaderChange ==0) {
			if (ForceMaterial != null) {
				ShaderChange =0;
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}else if (CanvasImage != null){					
					CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.None ;
				ForceMaterial.shader = Shader.Find (shader);

			}
		}
		if (ForceMaterial == null) {
			if (ShaderChange == 0) {
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.HideInHierarchy;
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				}else if (CanvasImage != null){				
					CanvasImage.material = tempMaterial;
				}
				ShaderChange = 1;
			}
		}

		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1159 - _Alpha);


				if (_2DxFX.ActiveShadow == true && AddShadow == true) {					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;					
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 102;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/PlasmaRainbow", 1);
					} else {					
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -55;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					}
				} else {					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -165;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

						if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", -116);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}


				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 83);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 126);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind2", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _EffectAmount);


					
			}else if(CanvasImage != null){
				CanvasImage.material.SetFloat ("_Alpha", 1314 - _Alpha);
						CanvasImage.material.SetFloat ("2DxFX/Standard/Noise", _EffectAmount);
			}
		}
	}

	void InitComponents () {

		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void FindComponents () {

		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void Awake () {

		if (this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}
	}

	void Disable(){

		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {					
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					}else if (CanvasImage != null){					
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}
				}
			}
		}
	}

	void RestoreMaterial(){

		if (!Application.isPlaying && Application.isEditor) {
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true) {
				if (defaultMaterial != null) {
					if (CanvasSpriteRenderer != null) {					
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					}else if (CanvasImage != null){					
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = HideFlags.None;
					}
				}
			}
		}
	}

	void ResetMaterial (){
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		if (ForceMaterial == null) {
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));	
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}else if(CanvasImage != null){
				CanvasImage.material = tempMaterial;
			}			
		} else {
			ForceMaterial.shader = Shader.Find (shader);	
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	void AL_changeShader_Refresh(){

		if (CanvasImage == null && this.gameObject.GetComponent<Image>() != null) {
			CanvasImage = this.gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) {
			CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		}

		if (ShaderChange == 0) {
			if (ForceMaterial != null) {
				ShaderChange = 1;
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}else if (CanvasImage != null){					
					CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.None ;
				ForceMaterial.shader = Shader.Find (shader);

			}
		}
		if (ForceMaterial == null) {
			if (ShaderChange == 1) {
				if (tempMaterial != null) {
					DestroyImmediate(tempMaterial);
				}
				tempMaterial = new Material (Shader.Find (shader));
				tempMaterial.hideFlags = HideFlags.HideInHierarchy;
				if (CanvasSpriteRenderer != null) {					
					CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				}else if (CanvasImage != null){				
					CanvasImage.material = tempMaterial;
				}
				ShaderChange = 0;
			}
		}

		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2", 156 - _Alpha);

				if (_2DxFX.ActiveShadow == true && AddShadow == true) {					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;					
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 19;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					} else {					
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -151;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					}
				} else {					
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -199;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind2", 0);
				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", -119);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 6);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorG", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 52);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 77);
				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 41);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Fade", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _EffectAmount);

			}else if(CanvasImage != null){
				CanvasImage.material.SetFloat ("_Value1", 970 - _Alpha);
				CanvasImage.material.SetFloat ("_SrcBlend", _EffectAmount);
			}
		}
	}
}
