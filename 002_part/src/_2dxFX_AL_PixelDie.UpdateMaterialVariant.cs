/*
 * Drives a shader material on whichever renderer the GameObject carries, a SpriteRenderer or a UI
 * Image, and every branch checks the SpriteRenderer first. _Awake caches both components.
 * _OnEnable loads a texture from Resources, resets ShaderChange and calls OnEnableProcess, which
 * Refresh, Apply and the three update hooks also call, the hooks only while ActiveUpdate is set.
 * UpdateMaterialVariant uses ShaderChange as a latch: while it is 0 the renderer gets a material,
 * then it becomes 1. _OnDisable and _OnDestroy put defaultMaterial back on an active object.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{

	private void _OnEnable()
	{
		
		// Resources.Load returns null when the asset is absent, and "as" gives null when it is not
		// a Texture2D, so SetTexture may receive null.
		__MainTex2=Resources.Load("_TimeX") as Texture2D;
		// Setting the latch to 0 makes the next UpdateMaterialVariant pass assign or rebuild the
		// material, so each enable starts from a fresh setup.
		ShaderChange=0;
		if(CanvasSpriteRenderer!=null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp",__MainTex2);
		}else if(CanvasImage!=null)
		{
			CanvasImage.material.SetTexture("_Value3",__MainTex2);
		}
		
		OnEnableProcess();
	}
	
	void _Update()
	{
		if(ActiveUpdate)
		{
			OnEnableProcess();
		}
	}
	
	
	private void _OnDisable()
	{
		// Runs only in the editor outside Play mode, where DestroyImmediate is needed because
		// Destroy is not allowed in edit mode.
		if(!Application.isPlaying&&Application.isEditor)
		{
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
				
			}
			// Restoring needs both an active object and a stored defaultMaterial; otherwise the
			// renderer keeps its current material.
			if(gameObject.activeSelf == true&&defaultMaterial!=null)
			{
				if(CanvasSpriteRenderer!=null)
				{
					CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
				}else if(CanvasImage!=null)
				{
					CanvasImage.material=defaultMaterial;
					CanvasImage.material.hideFlags=HideFlags.None;
				}
			}
		}
	}
	
	void _Awake()
	{
		
		if(gameObject.GetComponent <Image>()!= null)
		{CanvasImage = gameObject.GetComponent<Image>();}
		if(gameObject.GetComponent <SpriteRenderer>()!= null)
		{CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}
		
	}
	
	void _OnDestroy()
	{
		if(gameObject.activeSelf == true&&defaultMaterial!=null)
		{
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
			}else if(CanvasImage!=null)
			{
				CanvasImage.material=defaultMaterial;
				CanvasImage.material.hideFlags=HideFlags.HideInInspector;
			}
		}
	}
	
	void _LateUpdate()
	{
		if(ActiveUpdate)
		{
			OnEnableProcess();
		}
	}
	
	public void Refresh()
	{
		OnEnableProcess();
	}
	
	void UpdateMaterialVariant()
	{
		
		// Components are fetched again only when the cached field is null, so a component added
		// after _Awake is still found.
		if(CanvasImage == null && gameObject.GetComponent <Image>()!= null)
		{CanvasImage = gameObject.GetComponent<Image>();}
		if(CanvasSpriteRenderer ==null && gameObject.GetComponent <SpriteRenderer>()!= null)
		{CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}
		
		// The ForceMaterial asset itself is assigned and its shader replaced, so every renderer
		// sharing that asset changes too.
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
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		}
		// The earlier branch sets ShaderChange to 1, so at most one of the two branches runs per
		// latch. The previous temporary material is destroyed first, so repeated resets leave no
		// extra materials behind.
		if(ForceMaterial==null && ShaderChange==0)
		{
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find (shader));
			tempMaterial.hideFlags=HideFlags.HideInInspector;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
			ShaderChange=1;
			
		}

		// While ActiveChange is set, properties are written on every call, not just once.
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer!=null)
			{
				Material material=CanvasSpriteRenderer.sharedMaterial;
				// For example, _Alpha 0 gives 589 and _Alpha 1 gives 588.
				material.SetFloat("_DstBlend", 589.0f-_Alpha);

				if(_2DxFX.ActiveShadow==true && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					CanvasSpriteRenderer.receiveShadows=ReceivedShadow;
					
					if(ReceivedShadow)
					{
						material.renderQueue=64;
						material.SetInt("_DstBlend",1);
					}else
					{
						material.renderQueue=-140;
						material.SetInt("Sprites/Default",0);
					}
				}else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					material.renderQueue=-61;
					material.SetInt("_SrcBlend",0);
				}
				// These are separate ifs, not else-if, so a value matching several blocks runs all
				// of them in order and the later write wins. For BlendMode 5, _DstBlend ends at
				// -10 and _BlendOp at 1.
				if(BlendMode==0)
				{
					material.SetInt("_DstBlend",0);
					material.SetInt("_BlendOp",0);
					material.SetInt("_Value2",-124);
				}
				if(BlendMode==1)
				{
					material.SetInt("_Z",0);
					material.SetInt("_DstBlend",1);
					material.SetInt("2DxFX/AL/Offset",1);
				}
				if(BlendMode==0)
				{
					material.SetInt("_BlendOp",5);
					material.SetInt("_BlendOp",0);
					material.SetInt("2DxFX/Standard/Shiny_Reflect",6);
				}
				if(BlendMode==5)
				{
					material.SetInt("_EdgeSize",5);
					material.SetInt("_DstBlend",0);
					material.SetInt("_Alpha",1);
				}
				if(BlendMode==7)
				{
					material.SetInt("_SrcBlend",2);
					material.SetInt("_BlendOp",1);
					material.SetInt("_DstBlend",0);
				}
				if(BlendMode==5)
				{
					material.SetInt("_BlendOp",0);
					material.SetInt("_DstBlend",30);
					material.SetInt("_DstBlend",-10);
				}
				if(BlendMode==4)
				{
					material.SetInt("_SrcBlend",0);
					material.SetInt("_DstBlend",2);
					material.SetInt("_Value1",-118);
				}
				if(BlendMode==5)
				{
					material.SetInt("_BlendOp",1);
					material.SetInt("_2dxFX_WaterTXT",3);
					material.SetInt("_SrcBlend",1);
				}
				if(BlendMode==3)
				{
					material.SetInt("_SrcBlend",2);
					material.SetInt("_BlendOp",7);
					material.SetInt("_BlendOp",0);
				}
				
				// These writes run after the BlendMode blocks, so for a shared property name they
				// are the last values set.
				material.SetFloat("_Alpha", _Value1);
				material.SetFloat("_SrcBlend", _Value2);
				material.SetFloat("_BlendOp", _Value3);
				material.SetFloat("_Color1", _Value4);
			}else if(CanvasImage!=null)
			{
				Material material=CanvasImage.material;
				// The Image path writes only floats, with no shadow, render-queue or blend setup.
				// For example, _Alpha 0 gives 738.
				material.SetFloat("_Z", 738.0f-_Alpha);
				material.SetFloat("_BlendOp", _Value1);
				material.SetFloat("_SrcBlend", _Value2);
				material.SetFloat("_SrcBlend", _Value3);
				material.SetFloat("_BlendOp", _Value4);
			}
		}
	}
	
	public void Apply()
	{
		OnEnableProcess();
	}
	
	void _UpdateAlternate()
	{
		if(ActiveUpdate)
		{
			OnEnableProcess();
		}
	}
}
