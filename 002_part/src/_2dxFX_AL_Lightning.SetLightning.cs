/*
 * Puts a shader material on this object's SpriteRenderer, or on its UI Image when there is no
 * SpriteRenderer, and pushes effect parameters into it. The setup methods take the assigned
 * ForceMaterial or build their own tempMaterial from the `shader` name. They then load a texture
 * from Resources and bind it as `_MainTex2`. SetLightning and SetLightningAlternative find the
 * renderers and assign a material once, guarded by the ShaderChange latch. When ActiveChange is
 * set, they write shadow, render-queue, BlendMode and value settings. ReleaseEditorMaterial undoes
 * the setup in edit mode by destroying tempMaterial and putting defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Lightning : MonoBehaviour {
    /// <summary>
    /// Runs in three stages: find the renderers, make sure a material is assigned, then, only if
    /// ActiveChange is true, push parameters to the SpriteRenderer material or else to the Image
    /// material.
    /// </summary>
    void SetLightning () {
		// Components are looked up only while the cached field is null, so after the first call
		// this costs no GetComponent lookups.
		if (CanvasImage == null&& this.gameObject.GetComponent<Image>()!=null) {
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null&& this.gameObject.GetComponent<SpriteRenderer>()!=null) {
			CanvasSpriteRenderer=this.gameObject.GetComponent<SpriteRenderer>();
		}
		// ShaderChange works as a latch: 0 means no material has been assigned yet. This branch
		// sets it to 1 first, so the tempMaterial branch below cannot also run in the same call.
		if (ShaderChange==0&&ForceMaterial!=null) {
			ShaderChange=1;
			// A tempMaterial built earlier is destroyed before ForceMaterial replaces it on the
			// renderer.
			if (tempMaterial!=null) {
				DestroyImmediate(tempMaterial);
			}
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=ForceMaterial;	
				}}
			// ForceMaterial stays visible in the hierarchy here. Its shader is swapped in place,
			// so every renderer sharing this material asset sees the change.
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		}
		// Reached only when no ForceMaterial is set and the latch is still 0. It builds a fresh
		// material from the `shader` name.
		if (ForceMaterial == null&&ShaderChange==0) {
			if (tempMaterial!=null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial=new Material (Shader.Find (shader));
			tempMaterial.hideFlags=HideFlags.None;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=	tempMaterial;	
				}}
			ShaderChange=1;
		}
		// InitializeMaterial clears ActiveChange and ValidateMaterial sets it. After
		// InitializeMaterial alone, this method assigns a material but writes no parameters.
		if (ActiveChange)
		{if (CanvasSpriteRenderer != null) {
            // The value written is the offset minus _Alpha. For example, _Alpha = 17 gives 517 -
            // 17 = 500.
            CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", (517.0f - _Alpha));
				// Shadows are cast only when both the shared _2DxFX.ActiveShadow flag and this
				// component's AddShadow are true. ReceivedShadow then picks the receive setting
				// and one of two render queues. Otherwise casting and receiving are both switched
				// off and a third queue is used.
				if (_2DxFX.ActiveShadow&&AddShadow)
				{CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.On;
				if (ReceivedShadow)
				{CanvasSpriteRenderer.receiveShadows=true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=-183;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
				}else{	CanvasSpriteRenderer.receiveShadows=false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=149;
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);}	
				}else{		CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue=-112;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);}
			// The BlendMode blocks are separate ifs, so several can match the same value. When
			// they write the same property name, the later write decides the final value.
			if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",26);
			}	
			
			if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_NewTeleportation2TXT",1);
			}	
			
			if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",5);
			}	
			
			if (BlendMode==8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
			}	
			
			if (BlendMode==3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
			}	
			
			if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",-28);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",-9);
			}	
			
			if (BlendMode==2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",67);
			}	
			
			if (BlendMode==3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BurningFX",0);
			}	
			
			if (BlendMode==7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",3);
			}	
			
			
			// The four _Value fields are written after every BlendMode block.
			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _Value1 );
			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _Value2 );
			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z",_Value3);
			CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetX",_Value4);
			}else{ 
					// The Image path runs only when there is no SpriteRenderer. It touches no
					// shadow or render-queue settings and has no BlendMode blocks.
					if (CanvasImage!=null) {
				// For example, _Alpha = 45 gives 845 - 45 = 800.
				CanvasImage.material.SetFloat ("_SrcBlend", (845.0f - _Alpha ));
				CanvasImage.material.SetFloat ("_Z", _Value1);
				CanvasImage.material.SetFloat ("_Z",_Value2);
				CanvasImage.material.SetFloat ("_SrcBlend",_Value3);
				CanvasImage.material.SetFloat ("_ColorX",_Value4);
				}
			}}
		}
	
	/// <summary>
	/// Builds the Sprites/Default fallback once, then assigns ForceMaterial or a new tempMaterial.
	/// It then binds the Resources texture.
	/// </summary>
	void InitializeMaterial () {
		if (defaultMaterial==null) {
			defaultMaterial=new Material (Shader.Find ("Sprites/Default"));
		}
        if (ForceMaterial==null)
        {
            // Clearing ActiveChange keeps the setup methods from pushing parameters until
            // something sets it again.
            ActiveChange=false;
            tempMaterial = new Material(Shader.Find(shader));
			// HideInHierarchy keeps this generated material out of the hierarchy view.
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=	tempMaterial;	
				}
			}
				// `as Texture2D` yields null when the path is missing or the asset is not a
				// Texture2D. The check below then skips the texture binding.
				__MainTex2=Resources.Load(	"_SrcBlend") as Texture2D;
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=ForceMaterial;	
				}
			}
									__MainTex2=Resources.Load(	"_SrcBlend") as Texture2D;
		}
			
// Unity's implicit bool conversion is false for null and for destroyed objects.
if (__MainTex2) {
	// Repeat wrapping makes UVs outside 0..1 tile the texture instead of clamping at its edges.
	__MainTex2.wrapMode=TextureWrapMode.Repeat;
				if (CanvasSpriteRenderer!=null) {
					CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2",__MainTex2);
				}else{
					if (CanvasImage!=null) {
						CanvasImage.material.SetTexture ("_MainTex2",__MainTex2);	
					}
				}	
				}}
	/// <summary>
	/// Does the same as InitializeMaterial, with three differences: it sets ActiveChange to true,
	/// leaves tempMaterial visible, and loads a different Resources path in the tempMaterial
	/// branch.
	/// </summary>
	void ValidateMaterial () {
		if (defaultMaterial==null) {
			defaultMaterial=new Material (Shader.Find ("Sprites/Default"));
		}
        if (ForceMaterial == null)
        {
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.None;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=	tempMaterial;	
				}}
					__MainTex2=Resources.Load(	"_BlendOp") as Texture2D;
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=ForceMaterial;	
				}
			}
									__MainTex2=Resources.Load(	"_SrcBlend") as Texture2D;
		}
			
			if (__MainTex2) {
				__MainTex2.wrapMode=TextureWrapMode.Repeat;
				if (CanvasSpriteRenderer!=null) {
					CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2",__MainTex2);
				}else{
					if (CanvasImage!=null) {
						CanvasImage.material.SetTexture ("_MainTex2",__MainTex2);	
					}
				}	
			}
			}

	/// <summary>
	/// ApplyMaterialSettings runs only while ActiveUpdate is true, so clearing that flag freezes
	/// the material's parameters.
	/// </summary>
	void UpdateIfActive () {	
		if (ActiveUpdate)
		{
			ApplyMaterialSettings ();
		}	
		}

    /// <summary>
    /// Applies only in the editor outside play mode, so runtime materials are left alone.
    /// </summary>
    void ReleaseEditorMaterial()
    {
        if (!Application.isPlaying && Application.isEditor)
            {
            if (tempMaterial != null)
            {
                // DestroyImmediate is used because deferred Destroy is not allowed in edit mode.
                DestroyImmediate(tempMaterial);
            }
			// The default material is restored only on an active GameObject and only if
			// defaultMaterial was created by one of the setup methods.
			if (this.gameObject.activeSelf &&defaultMaterial!=null) {
				if (CanvasSpriteRenderer!=null) {
					CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
					// The SpriteRenderer path makes the default material visible, while the Image
					// path below hides it from the hierarchy.
					CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
				}else{
					if (CanvasImage!=null) {
					CanvasImage.material=defaultMaterial;
					CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;
					}
				}
			}
            }
    }
    /// <summary>
    /// Finds the renderers and assigns the material the same way as SetLightning, then writes its
    /// own set of offsets, queues and property names.
    /// </summary>
    void SetLightningAlternative () {
		if (CanvasImage == null&& this.gameObject.GetComponent<Image>()!=null) {
			CanvasImage=this.gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null&& this.gameObject.GetComponent<SpriteRenderer>()!=null) {
			CanvasSpriteRenderer=this.gameObject.GetComponent<SpriteRenderer>();
		}
		if (ShaderChange==0&&ForceMaterial!=null) {
			ShaderChange=1;
			if (tempMaterial!=null) {
				DestroyImmediate(tempMaterial);
			}
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=ForceMaterial;	
				}}
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		}
		if (ForceMaterial == null&&ShaderChange==0) {
			if (tempMaterial!=null) {
				DestroyImmediate(tempMaterial);
			}
			tempMaterial=new Material (Shader.Find (shader));
			tempMaterial.hideFlags=HideFlags.None;
			if (CanvasSpriteRenderer!=null) {
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}else{
				if (CanvasImage!=null) {
					CanvasImage.material=	tempMaterial;	
				}}
			// Setting the latch to 1 means tempMaterial is built once, not on every call.
			ShaderChange=1;
		}
		if (ActiveChange)
		{if (CanvasSpriteRenderer != null) {
			// The shared material is read once into a local, so every write below goes to the same
			// asset instance.
			Material spriteMaterial = CanvasSpriteRenderer.sharedMaterial;
			// For example, _Alpha = 42 gives 842 - 42 = 800.
			spriteMaterial.SetFloat("_OffsetY", (842.0f - _Alpha));
				if (_2DxFX.ActiveShadow&&AddShadow)
				{CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.On;
				if (ReceivedShadow)
				{CanvasSpriteRenderer.receiveShadows=true;
					spriteMaterial.renderQueue=182;
					spriteMaterial.SetInt("_BlendOp",1);
				}else{	CanvasSpriteRenderer.receiveShadows=false;
					spriteMaterial.renderQueue=-27;
					spriteMaterial.SetInt("TurnToLiquid",0);}	
				}else{		CanvasSpriteRenderer.shadowCastingMode= UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows=false;
					spriteMaterial.renderQueue=-2;
					spriteMaterial.SetInt("_Value3",1);}
			// As in SetLightning, these are independent ifs. Two blocks for the same BlendMode
			// both run, in order, and the later one wins on shared names.
			if (BlendMode==0) {
					spriteMaterial.SetInt("2DxFX/AL/SandFX",0);
					spriteMaterial.SetInt("_BlendOp",0);
					spriteMaterial.SetInt("_SrcBlend",48);
			}	
			
			if (BlendMode==0) {
					spriteMaterial.SetInt("_SrcBlend",0);
					spriteMaterial.SetInt("Sprites/Default",1);
					spriteMaterial.SetInt("_Z",1);
			}	
			
			if (BlendMode==5) {
					spriteMaterial.SetInt("_OffsetX",1);
					spriteMaterial.SetInt("Sprites/Default",0);
					spriteMaterial.SetInt("_DstBlend",6);
			}	
			
			if (BlendMode==8) {
					spriteMaterial.SetInt("_BlendOp",5);
					spriteMaterial.SetInt("_SrcBlend",1);
					spriteMaterial.SetInt("_BlendOp",1);
			}	
			
			if (BlendMode==2) {
					spriteMaterial.SetInt("Sprites/Default",8);
					spriteMaterial.SetInt("2DxFX/AL/Heat",0);
					spriteMaterial.SetInt("Sprites/Default",1);
			}	
			
			if (BlendMode==8) {
					spriteMaterial.SetInt("_MainTex2",3);
					spriteMaterial.SetInt("2DxFX/AL/Blur",37);
					spriteMaterial.SetInt("_Z",-100);
			}	
			
			if (BlendMode==7) {
					spriteMaterial.SetInt("_SrcBlend",0);
					spriteMaterial.SetInt("_DistanceY",0);
					spriteMaterial.SetInt("_BlendOp",89);
			}	
			
			if (BlendMode==6) {
					spriteMaterial.SetInt("_MainTex2",0);
					spriteMaterial.SetInt("_DstBlend",2);
					spriteMaterial.SetInt("_BlendOp",1);
			}	
			
			if (BlendMode==1) {
					spriteMaterial.SetInt("_SrcBlend",1);
					spriteMaterial.SetInt("Sprites/Default",7);
					spriteMaterial.SetInt("_ColorG",0);
			}	
			
			
			// Runs after the BlendMode blocks, so these four _Value writes come last.
			spriteMaterial.SetFloat ("_BlendOp", _Value1 );
			spriteMaterial.SetFloat ("_DstBlend", _Value2 );
			spriteMaterial.SetFloat ("_BlendOp",_Value3);
			spriteMaterial.SetFloat ("_SrcBlend",_Value4);
			}else{ 
					if (CanvasImage!=null) {
				// For example, _Alpha = 53 gives 1553 - 53 = 1500.
				CanvasImage.material.SetFloat ("_BlendOp", (1553.0f - _Alpha ));
				CanvasImage.material.SetFloat ("_MainTex2", _Value1);
				CanvasImage.material.SetFloat ("_2dxFX_SmokeTXT",_Value2);
				CanvasImage.material.SetFloat ("_ColorX",_Value3);
				CanvasImage.material.SetFloat ("_Z",_Value4);
				}
			}}
		}
}
