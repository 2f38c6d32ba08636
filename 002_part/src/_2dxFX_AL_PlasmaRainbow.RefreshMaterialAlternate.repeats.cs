public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour 
{
	/// <summary>
	/// Uses the same latch as Update. ShaderChange 0 plus a ForceMaterial applies that material and
	/// sets the latch to 1. ForceMaterial null with the latch at 1 rebuilds tempMaterial and sets
	/// it to 0. Each transition happens once until ForceMaterial is assigned or cleared again, and
	/// _TimeX advances once per call.
	/// </summary>
	void RefreshMaterial () 
	{
		if(CanvasImage == null) if(this.gameObject.GetComponent<Image>() != null) CanvasImage = this.gameObject.GetComponent<Image>();
		if(CanvasSpriteRenderer == null) if(this.gameObject.GetComponent<SpriteRenderer>() != null) CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
		
		if(ShaderChange == 0) if(ForceMaterial != null)
		{
			ShaderChange = 1;

			if(tempMaterial != null) DestroyImmediate(tempMaterial);
			
			if(CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if(CanvasImage != null) CanvasImage.material = ForceMaterial;
			
			// While applied here, the forced material is flagged HideAndDontSave, so it is hidden
			// and is not saved with the scene.
			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange = true;
		}
		
		if(ForceMaterial == null && ShaderChange == 1)
		{
			if(tempMaterial != null) DestroyImmediate(tempMaterial);
			// The old generated material is destroyed before the new one is built from the shader
			// named in shader, so at most one generated material exists at a time.
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			
			if(CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if(CanvasImage != null) CanvasImage.material = tempMaterial;
		
			ShaderChange = 0;
		}
		
		if(ActiveChange)
		{
			if(CanvasSpriteRenderer != null)
			{				
				// With _Alpha = 100, this writes 846 − 100 = 746.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", 846 - _Alpha);
				
				// Casting requires both the global _2DxFX.ActiveShadow flag and AddShadow.
				// Otherwise casting and receiving are both switched off.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if(ReceivedShadow) 
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 63;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 0);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 144;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -76;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				
				// The BlendMode checks are separate ifs, so every matching block runs in order.
				// BlendMode 2 runs three blocks, and _BlendOp is written 8, 3, then 6, with the
				// last value kept. BlendMode 4 to 7 match no block.
				if(BlendMode == 0) 
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 14);
				}
				
				if(BlendMode == 1) 
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 1);
				}
				
				if(BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
				}
				
				if(BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
				}
				
				if(BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorLevel", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				} 
				
				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/MetalFX", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", -12);
				}
				
				if(BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", -13);
				}
				
				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterfallTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Ghost", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				
				if(BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
				}
				
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z", _Offset);
				// At Speed 2 and a 0.02 s frame, _TimeX gains 0.04 per call.
				_TimeX += Time.deltaTime * Speed;
				// The sprite timer restarts at 1292 once past 1374, so after the first wrap it
				// cycles within that 82-unit window.
				if(_TimeX > 1374) _TimeX = 1292;
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2",_TimeX);
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_DstBlend", 247 - _Alpha);
					CanvasImage.material.SetFloat ("_WaveTimeY", _Colors);
					CanvasImage.material.SetFloat ("_DstBlend", _Offset);
					_TimeX += Time.deltaTime * Speed;
					// The Image timer restarts at 0 once past 342.
					if(_TimeX > 342) _TimeX = 0;
					CanvasImage.material.SetFloat ("_Value2",_TimeX);
					
				}
			}
		}
	}

	/// <summary>
	/// This method and the two variants below assign defaultMaterial only while the GameObject is
	/// active and defaultMaterial exists. They differ only in the hideFlags they set, None or
	/// HideInHierarchy, for each renderer type. None of them destroys tempMaterial.
	/// </summary>
	void RestoreDefaultMaterial() 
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

	/// <summary>
	/// Reassigns the cached fields whenever a component exists, with no null check first, and never
	/// clears a field when its component is absent.
	/// </summary>
	void FindRenderers ()
	{
		if(this.gameObject.GetComponent<Image>() != null) CanvasImage = this.gameObject.GetComponent<Image>();
		if(this.gameObject.GetComponent<SpriteRenderer>() != null) CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}

	void RestoreDefaultMaterialHidden()
	{
		if(gameObject.activeSelf) if(defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null) 
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}

	void RestoreDefaultMaterialAlternate() 
	{
		if(gameObject.activeSelf) if(defaultMaterial != null)
		{
			if(CanvasSpriteRenderer != null) 
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}
}
