public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
	/// <summary>
	/// Caches the renderers and binds a forced or temporary material according to ShaderChange.
	/// When ActiveChange is set, it writes parameters to the SpriteRenderer or, if there is none,
	/// to the Image.
	/// </summary>
	void UpdateMaterial()
	{
		
		if(CanvasImage == null && gameObject.GetComponent <Image>()!= null)
		{CanvasImage = gameObject.GetComponent<Image>();}
		if(CanvasSpriteRenderer ==null && gameObject.GetComponent <SpriteRenderer>()!= null)
		{CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}
		
		// The forced material is hidden from the Inspector rather than from the hierarchy.
		if(ShaderChange==0 && ForceMaterial!=null )
		{
			ShaderChange=1;
			if(tempMaterial!=null)
			{ DestroyImmediate(tempMaterial);}
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
			ForceMaterial.hideFlags=HideFlags.HideInInspector;
			ForceMaterial.shader = Shader.Find (shader);
		}
		// A temporary material is only built after a forced one was bound and then cleared, so
		// with ShaderChange at 0 and no ForceMaterial nothing is bound. Example: a call with
		// ForceMaterial set binds it and sets the flag to 1. After ForceMaterial is set to null,
		// the next call builds tempMaterial and resets the flag to 0, and later calls leave it
		// alone.
		if(ForceMaterial==null && ShaderChange==1)
		{
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find (shader));
			tempMaterial.hideFlags=HideFlags.None;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
			ShaderChange=0;
			
		}

		if(ActiveChange)
		{
			if(CanvasSpriteRenderer!=null)
			{
				// With _Alpha at 1 this writes 24.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OutLineSpread", 25.0f-_Alpha);

				// Shadows need both the global switch and AddShadow, and ReceivedShadow then
				// chooses receiveShadows and the render queue.
				if(_2DxFX.ActiveShadow==true && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=106;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
					}else
					{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=6;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					}
				}else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=-42;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
				}
				// Blocks for the same value run in order and the last write to a name stays.
				// BlendMode 0 leaves _SrcBlend at 0 and _Distortion at 1. BlendMode 2 runs three
				// blocks and leaves _DstBlend at 6 and _Distortion at 5.
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",-109);
				}
				
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlurHQ",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				}
				if(BlendMode==2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
				}
				
				if(BlendMode==5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Cartoon",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);
				}
				
				if(BlendMode==6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",0);
				}
				
				if(BlendMode==3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",-127);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",19);
				}
				
				if(BlendMode==4)
				{
					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",-62);
					
				}
				if(BlendMode==2)
				{
					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
					
				}
				if(BlendMode==2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pattern",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",6);
				}
				
				// These follow the BlendMode blocks, so _BlendOp ends with _Value1 whatever
				// BlendMode set. _2dxFX_WaterTXT is written twice and keeps _Value3.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_WaterTXT", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_WaterTXT", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/Wave", _Value4);
			}else if(CanvasImage!=null)
			{
				// The Image path skips shadows and BlendMode. With _Alpha at 1 it writes 1350,
				// then the four values.
				CanvasImage.material.SetFloat("Light", 1351.0f-_Alpha);
				CanvasImage.material.SetFloat("_TimeX", _Value1);
				CanvasImage.material.SetFloat("_Value1", _Value2);
				CanvasImage.material.SetFloat("_SrcBlend", _Value3);
				CanvasImage.material.SetFloat("2DxFX/AL/Noise", _Value4);
			}
		}
	}
}
