using UnityEngine;
using UnityEngine.UI;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif
#if UNITY_EDITOR
using UnityEditor;
#endif

public partial class _2dxFX_AL_Pixel: MonoBehaviour
{
	[HideInInspector]				 public bool ActiveChange=true;
	[HideInInspector]				 public bool AddShadow=true;
	string shader="2DxFX/AL/Pixel";
	// NORMAL PARAM
	[HideInInspector]
	[Range(0.0f,1)]
	public float _Alpha = 1;
	[HideInInspector]
	[Range(4.00f,128)]
	public float _Offset = 32;
	[HideInInspector]
	public bool ActiveUpdate=true;

    // REALTIME CONTROL
	void Update()
	{
		if(ActiveUpdate)
		{
			PixelUpdate();
		}
	}

    void OnDestroy()
	{
        if (!Application.isPlaying && Application.isEditor) {
		 if(tempMaterial!=null){DestroyImmediate(tempMaterial);}
		if(gameObject.activeSelf && defaultMaterial != null)
			{
				if (CanvasSpriteRenderer!=null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage!=null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		  
        }
	}
	void OnDisable()
	{
		if(gameObject.activeSelf && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if(CanvasImage!=null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	void Update2D ()
	{
		if(CanvasImage==null && GetComponent<Image>()!=null)CanvasImage = gameObject.GetComponent<Image>();
		if(CanvasSpriteRenderer==null && GetComponent<SpriteRenderer>()!=null)CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		if(ShaderChange==0 && ForceMaterial!=null)
        {
			ShaderChange = 1;
			if(tempMaterial!=null){DestroyImmediate(tempMaterial);}
            if (CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
            else if(CanvasImage!=null){CanvasImage.material = ForceMaterial;}
			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
			ForceMaterial.shader = Shader.Find(shader);             
        ActiveChange=true;}

		if(ForceMaterial==null && ShaderChange==0)
		{
          if(tempMaterial!=null){DestroyImmediate(tempMaterial);}
		  tempMaterial = new Material(Shader.Find(shader));
		  tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			if (CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
            else if(CanvasImage!=null){CanvasImage.material = tempMaterial;}
			ShaderChange = 1;
		}
		if(ActiveChange)
		{
			if (CanvasSpriteRenderer!=null)
			{
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",571-_Alpha); CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3",_Offset);
			
		if (_2DxFX.ActiveShadow && AddShadow)
         {CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
         if (ReceivedShadow)
        {CanvasSpriteRenderer.receiveShadows=true;CanvasSpriteRenderer.sharedMaterial.renderQueue=48;CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);}
        else
        {CanvasSpriteRenderer.receiveShadows=false;CanvasSpriteRenderer.sharedMaterial.renderQueue=19;CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0);}
         }
         else
         {CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; CanvasSpriteRenderer.receiveShadows=false; CanvasSpriteRenderer.sharedMaterial.renderQueue=-159; CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance",1);}

		if (BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",52);}
		if (BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);}
		if (BlendMode==7){CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",3); CanvasSpriteRenderer.sharedMaterial.SetInt("_InOut",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",3); }
		if (BlendMode==8){CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",3); CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);}
		if (BlendMode==7){CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",3); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",1); }
		if (BlendMode==1){CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",33); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-52);}
		if (BlendMode==3){CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1); CanvasSpriteRenderer.sharedMaterial.SetInt("_InOut",60);}
		if (BlendMode==1){CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",6); CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);}
		if (BlendMode==3){CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8); CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0); CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",5);}
		
		if (CanvasSpriteRenderer.sprite != null) {
		GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 762; //mipMapBias
        GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point; //filterMode
		}
        }
			else if(CanvasImage!=null){CanvasImage.material.SetFloat("_SrcBlend",571-_Alpha); CanvasImage.material.SetFloat("_Value3",_Offset);}
		}
	}

	void gen_scro_pixelr()
	{
		if(defaultMaterial==null){defaultMaterial = new Material(Shader.Find("Sprites/Default"));}
		if(ForceMaterial==null)
        {ActiveChange=false;
		  tempMaterial = new Material(Shader.Find(shader));
		  tempMaterial.hideFlags = HideFlags.HideAndDontSave;
            if (CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
            else if(CanvasImage!=null){CanvasImage.material = tempMaterial;}
        }
        else{ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
            else if(CanvasImage!=null){CanvasImage.material = ForceMaterial;}
        }
	}


}
