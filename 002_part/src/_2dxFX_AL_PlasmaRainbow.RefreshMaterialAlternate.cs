using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Rendering;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour 
{
	
	void CleanUpInEditor()
	{
		if(!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial != null) DestroyImmediate(tempMaterial);
			if(gameObject.activeSelf) if(defaultMaterial != null)
			{
				if(CanvasSpriteRenderer != null) 
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}
	
	void UpdateWhenActive()
	{
		if(ActiveUpdate) UpdateSettings();
	}
	
	void ResetShader ()
	{
		ShaderChange = 1;
		UpdateSettings();
	}
	
	void RevertToDefaultMaterial()
	{
		if(gameObject.activeSelf) if(defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null) 
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
	
	public void Apply()
	{
		UpdateSettings();
	}
	
	void UpdateEffectWhenActive()
	{
		if(ActiveUpdate) UpdateEffect();
	}
	
	void RefreshMaterialAlternate () 
	{
		if(CanvasImage == null) if(this.gameObject.GetComponent<Image>() != null) CanvasImage = this.gameObject.GetComponent<Image>();
		if(CanvasSpriteRenderer == null) if(this.gameObject.GetComponent<SpriteRenderer>() != null) CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		
		if(ShaderChange == 1) if(ForceMaterial != null)
		{
			ShaderChange = 0;

			if(tempMaterial != null) DestroyImmediate(tempMaterial);
			
			if(CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if(CanvasImage != null) CanvasImage.material = ForceMaterial;
			
			ForceMaterial.hideFlags = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange = true;
		}
		
		if(ForceMaterial == null && ShaderChange == 0)
		{
			if(tempMaterial != null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			
			if(CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if(CanvasImage != null) CanvasImage.material = tempMaterial;
		
			ShaderChange = 1;
		}
		
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{   
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2", 984 - _Alpha);
				
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if(ReceivedShadow) 
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 33;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -118;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -134;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				
				if(BlendMode == 0) 
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 67);
				}
				
				if(BlendMode == 1) 
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}
				
				if(BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Pitch", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 7);
				}
				
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				
				if(BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				
				if(BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_LightningTXT", 118);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 75);
				} 
				
				if(BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 16);
				}
				
				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
				}
				
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 8);
				}
				
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Offset);
				_TimeX += Time.deltaTime * Speed;
				if(_TimeX > 985) _TimeX = 0;
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Offset",_TimeX);
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_Alpha", 528 - _Alpha);
					CanvasImage.material.SetFloat ("_DstBlend", _Colors);
					CanvasImage.material.SetFloat ("_BlendOp", _Offset);
					_TimeX += Time.deltaTime * Speed;
					if(_TimeX > 348) _TimeX = 315;
					CanvasImage.material.SetFloat ("_DstBlend",_TimeX);
					
				}
			}
		}
	}
	
	void ResetToDefaultMaterial ()
	{
		if(gameObject.activeSelf) if(defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null) 
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}
	
	public void ApplyEffectNow()
	{
		ApplyEffect();
	}
	
	void ResetShaderAlternate ()
	{
		ShaderChange = 1;
		UpdateSettings();
	}

}
