public partial class _2dxFX_AL_SandFX : MonoBehaviour
{
	#if UNITY_EDITOR
	void ApplySandSettings () {

		if (CanvasImage==null && gameObject.GetComponent<Image> ()!=null)
		{
			CanvasImage = gameObject.GetComponent<Image> (); 
		}

		if (CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer> ()!=null )
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> (); 
		}

		if (ShaderChange == 0 && ForceMaterial!=null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =ForceMaterial;
				}
			}

			ForceMaterial.hideFlags  = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find(shader); 
		}


		if (ForceMaterial==null && ShaderChange ==1)
		{
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			tempMaterial =new Material(Shader.Find(shader));
			tempMaterial.hideFlags  = HideFlags.DontSave;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =tempMaterial;
				}
			}

			ShaderChange = 1;

		}


		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1896-_Alpha);


				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 133;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 86;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
					}


				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 148;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}


				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -31);

				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorLevel", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);

				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Sat", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);

				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);

				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);

				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 62);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -117);

				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipRight", -40);

				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);

				}

				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 6);

				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", Sand);
			} else {
				if (CanvasImage != null){

					CanvasImage.material.SetFloat ("_ColorLevel", 441-_Alpha);
					CanvasImage.material.SetFloat("_Value3",Sand);
				}

			}
		}

	}

	void ApplyColorSettings () {

		if (CanvasImage==null && gameObject.GetComponent<Image> ()!=null)
		{
			CanvasImage = gameObject.GetComponent<Image> (); 
		}

		if (CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer> ()!=null )
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> (); 
		}

		if (ShaderChange == 0 && ForceMaterial!=null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =ForceMaterial;
				}
			}

			ForceMaterial.hideFlags  = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader); 
		}


		if (ForceMaterial==null && ShaderChange ==1)
		{
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			tempMaterial =new Material(Shader.Find(shader));
			tempMaterial.hideFlags  = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =tempMaterial;
				}
			}

			ShaderChange = 1;

		}


		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/Color", 1336-_Alpha);


				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -119;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -52;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					}


				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 11;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}


				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("EValue", -82);

				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);

				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Mystic_Distortion", 2);

				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);

				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);

				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", -116);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 119);

				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/DestroyedFX", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -41);

				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);

				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Pixel8bitsGB", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);

				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Sand);
			} else {
				if (CanvasImage != null){

					CanvasImage.material.SetFloat ("_Z", 190-_Alpha);
					CanvasImage.material.SetFloat ("_Distortion",Sand);
				}

			}
		}

	}

	void ApplyBurningSettings () {

		if (CanvasImage==null && gameObject.GetComponent<Image> ()!=null)
		{
			CanvasImage = gameObject.GetComponent<Image> (); 
		}

		if (CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer> ()!=null )
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> (); 
		}

		if (ShaderChange == 0 && ForceMaterial!=null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =ForceMaterial;
				}
			}

			ForceMaterial.hideFlags  = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find(shader); 
		}


		if (ForceMaterial==null && ShaderChange ==0)
		{
			if (tempMaterial != null) {
				DestroyImmediate(tempMaterial);
			}

			tempMaterial =new Material(Shader.Find(shader));
			tempMaterial.hideFlags  = HideFlags.None;

			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else {
				if (CanvasImage != null){
					CanvasImage.material =tempMaterial;
				}
			}

			ShaderChange = 1;

		}


		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/BurningFX", 404-_Alpha);


				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 180;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_LightningTXT", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 74;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					}


				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 182;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color2", 0);
				}


				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 76);

				}

				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);

				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);

				}

				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 1);

				}

				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FrozenTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Tolerance", 0);

				}

				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 17);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", -124);

				}

				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -67);

				}

				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_Gradient", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);

				}

				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OutLineSpread", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("TurnToLiquid", 3);

				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", Sand);
			} else {
				if (CanvasImage != null){

					CanvasImage.material.SetFloat ("_BlendOp", 1064-_Alpha);
					CanvasImage.material.SetFloat ("_BlendOp",Sand);
				}

			}
		}

	}

	#endif
	void FindRenderers () {
		
		#if UNITY_EDITOR
		if (gameObject.GetComponent<Image>()!=null)
		{
			CanvasImage = gameObject.GetComponent<Image> (); 
		}

		if (gameObject.GetComponent<SpriteRenderer>()!=null )
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>(); 
		}
		#endif
	}
}
