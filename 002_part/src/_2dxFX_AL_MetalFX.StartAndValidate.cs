/*
 * Drives a sprite effect's material on a GameObject that has a SpriteRenderer or a UI Image, and
 * the SpriteRenderer takes precedence when both are found. Start and OnValidate follow one
 * pattern. They resolve the components, then either attach ForceMaterial with the effect shader
 * swapped in or rebuild a private tempMaterial from the shader name. When ActiveChange is set,
 * they then write shadow, render-queue and BlendMode-dependent properties to the attached
 * material. ShaderChange gates the attach step, which runs only while it is 0; ResetShaderChange
 * clears it and reruns OnValidate. The Update variants call UpdateMaterial only while ActiveUpdate
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_MetalFX: MonoBehaviour {

	/// <summary>
	/// Runs every frame; with ActiveUpdate false, the material keeps whatever Start or OnValidate
	/// last wrote.
	/// </summary>
	void Update () 
	{
		if(ActiveUpdate)
		{
			UpdateMaterial();
		}
	}
	/// <summary>
	/// Same guard as Update, so one call has the same effect as one Update tick.
	/// </summary>
	void AlternateUpdate () 
	{
		if(ActiveUpdate)
		{
			UpdateMaterial();
		}
	}
	void BackupUpdate () 
	{
		if(ActiveUpdate)
		{
			UpdateMaterial();
		}
	}

	/// <summary>
	/// Builds defaultMaterial once from Sprites/Default, then attaches a material. With no
	/// ForceMaterial, it creates a hidden tempMaterial and clears ActiveChange. With a
	/// ForceMaterial, it swaps that material's shader and leaves ActiveChange as it was.
	/// </summary>
	void PrepareLiquidMaterial () 
	{
		if(defaultMaterial==null)
		{
			defaultMaterial=new Material(Shader.Find("Sprites/Default"));
		}
		if(ForceMaterial==null)
		{
			ActiveChange=false;
			tempMaterial=new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			// The SpriteRenderer wins, so an Image on the same object is left untouched whenever a
			// SpriteRenderer reference exists.
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
		}else{
			ForceMaterial.shader=Shader.Find(shader);
			ForceMaterial.hideFlags=HideFlags.None;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
		}
	}
	/// <summary>
	/// Same attach step as PrepareLiquidMaterial, except ActiveChange is set to true and the hide
	/// flags are reversed: tempMaterial stays visible while a ForceMaterial is hidden.
	/// </summary>
	void PrepareTextureMaterial () 
	{
		if(defaultMaterial==null)
		{
			defaultMaterial=new Material(Shader.Find("Sprites/Default"));
		}
		if(ForceMaterial==null)
		{
			ActiveChange=true;
			tempMaterial=new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.None;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
		}else{
			ForceMaterial.shader=Shader.Find(shader);
			ForceMaterial.hideFlags=HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
		}
	}
	/// <summary>
	/// Differs from the other Prepare methods in that a null defaultMaterial is built from the
	/// 2DxFX/Standard/Smoke shader; tempMaterial is hidden and ActiveChange is set.
	/// </summary>
	void PrepareSmokeMaterial () 
	{
		if(defaultMaterial==null)
		{
			defaultMaterial=new Material(Shader.Find("2DxFX/Standard/Smoke"));
		}
		if(ForceMaterial==null)
		{
			ActiveChange=true;
			tempMaterial=new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
		}else{
			ForceMaterial.shader=Shader.Find(shader);
			ForceMaterial.hideFlags=HideFlags.None;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Reruns Start; once ShaderChange is 1, both attach branches are skipped and only the
	/// ActiveChange property block runs again.
	/// </summary>
	public void CallStart () 
	{
		Start();
	}
	/// <summary>
	/// Clearing ShaderChange reopens the attach branches, so the OnValidate call below reattaches
	/// ForceMaterial or rebuilds tempMaterial.
	/// </summary>
	void ResetShaderChange () 
	{
		ShaderChange=0;
		OnValidate();
	}

	/// <summary>
	/// Components are resolved first because both attach branches and the property block read
	/// CanvasSpriteRenderer and CanvasImage.
	/// </summary>
	void Start () 
	{
		// Fills each reference only when it is unset, so references assigned in the Inspector are
		// kept.
		if(CanvasImage==null && gameObject.GetComponent<Image>()!=null){
			CanvasImage=gameObject.GetComponent<Image>();}
		if(CanvasSpriteRenderer==null &&  gameObject.GetComponent<SpriteRenderer>()!=null)
		{
			CanvasSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();
		}
		// Taking over a ForceMaterial sets ShaderChange to 1, so later Start calls skip both
		// attach branches.
		if(ShaderChange==0 && ForceMaterial!=null)
		{
			ShaderChange=1;
			if(tempMaterial!=null)
			{
				// DestroyImmediate disposes of the old private material at once rather than at
				// frame end, before the renderer's material is replaced.
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
			ForceMaterial.hideFlags=HideFlags.HideInHierarchy;
			ForceMaterial.shader=Shader.Find(shader);
			// ActiveChange is set, so the blend and shadow writes below reach the forced material.
			ActiveChange=true;
		}
		// This branch leaves ActiveChange untouched, so whether the property block below runs
		// depends on its earlier value.
		if(ForceMaterial==null && ShaderChange==0)
		{
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial=new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
			ShaderChange=0;
		}

		// Writes go through sharedMaterial, so on a SpriteRenderer they land on the attached
		// material itself rather than on a per-renderer copy.
		if(ActiveChange)
		{

			if(CanvasSpriteRenderer!=null)
			{
				////////////////CHANGE ALL IN HERE
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 617-(_Alpha));
				// The render queue depends on three cases: 16 with shadows cast and received, -111
				// with shadows cast only, and -66 without shadows.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.On;
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=16;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
					}else{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=-111;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					}
				}else{
					CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=-66;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

				}
				// The BlendMode blocks are separate ifs rather than an else-if chain, so one mode
				// can match several blocks. For BlendMode 1, _BlendOp is set to 1 and then to 3,
				// and the material keeps 3.
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 82);
				}	
				if(BlendMode==1)
				{CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
				}

				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
				}
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/4Gradients", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if(BlendMode==6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}

				if(BlendMode==3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 79);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 10);
				}


				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", -114);
				}

				if(BlendMode==5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/GrayScale", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
				}

				// For BlendMode 3, _BlendOp ends at 0 because the second write in this block
				// follows the first.
				if(BlendMode==3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Outline",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}

				// Metal is written last, so it replaces any integer stored in _Alpha by the shadow
				// branch or the BlendMode blocks.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", Metal);
			}else 
			if(CanvasImage!=null)
		{
				// An Image gets only these two float writes; shadow and BlendMode settings apply
				// only to SpriteRenderer targets.
				CanvasImage.material.SetFloat("_Alpha", 386-(_Alpha));
				CanvasImage.material.SetFloat("_SrcBlend", Metal);
			}
		}
	}

	/// <summary>
	/// Unity calls this in the editor when the script loads or an Inspector value changes. It
	/// mirrors Start with its own constants, but it keeps ShaderChange at 0 and leaves a
	/// ForceMaterial visible, so every validation pass reattaches ForceMaterial or rebuilds
	/// tempMaterial.
	/// </summary>
	void OnValidate () 
	{
		if(CanvasImage==null && gameObject.GetComponent<Image>()!=null){
			CanvasImage=gameObject.GetComponent<Image>();}
		if(CanvasSpriteRenderer==null &&  gameObject.GetComponent<SpriteRenderer>()!=null)
		{
			CanvasSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();
		}
		if(ShaderChange==0 && ForceMaterial!=null)
		{
			ShaderChange=0;
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=ForceMaterial;
			}
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader=Shader.Find(shader);
			ActiveChange=true;
		}
		// Each pass destroys the previous tempMaterial before creating a visible new one, so
		// repeated validations replace private materials rather than stacking them.
		if(ForceMaterial==null && ShaderChange==0)
		{
			if(tempMaterial!=null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial=new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.None;
			if(CanvasSpriteRenderer!=null)
			{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else
			if(CanvasImage!=null)
			{
				CanvasImage.material=tempMaterial;
			}
			ShaderChange=0;
		}
		if(ActiveChange)
		{

			if(CanvasSpriteRenderer!=null)
			{
				////////////////CHANGE ALL IN HERE
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1463-_Alpha);
				// Both ActiveShadow and AddShadow must be set for the shadow branch. Otherwise,
				// the sprite renderer neither casts nor receives shadows here.
				if(_2DxFX.ActiveShadow && AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.On;
					if(ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows=true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=5;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					}else{
						CanvasSpriteRenderer.receiveShadows=false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue=-172;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);

					}
				}else{
					CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=111;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
				// As in Start, these are separate ifs. For BlendMode 0, the later block writes
				// _SrcBlend three times and leaves -112, and the _BlendOp set here is replaced by
				// the final Metal write.
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 52);
				}	
				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if(BlendMode==1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/ColorChange", 8);
				}
				if(BlendMode==8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 1);

				}
				if(BlendMode==2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
				}
				if(BlendMode==0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -37);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -112);
				}
				if(BlendMode==3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/PixelDie", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 91);
				}

				if(BlendMode==2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}
				if(BlendMode==7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 4);
				}
				// Metal goes into _BlendOp last, so it replaces every integer _BlendOp value set
				// above, including the shadow branch's.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Metal);
			}else 
			if(CanvasImage!=null)
			{
				// For an Image, the value is 42 minus _Alpha; with _Alpha at 10, the property
				// receives 32.
				CanvasImage.material.SetFloat("_2dxFX_FireTXT", 42-(_Alpha));
				CanvasImage.material.SetFloat("_Alpha", Metal);
			}
		}
	}
		
}
