/*
 * Swaps in and configures a material on this object's SpriteRenderer or UI Image so it draws with
 * the shader named by the shader field, then pushes the component's settings into that material.
 * ShaderChange is a two-state flag: 0 with a ForceMaterial set hands that material to the
 * renderer, while 1 with no ForceMaterial builds a fresh tempMaterial. OnEnable and EnableMaterial
 * install the first material, the update methods write values while ActiveChange is set, and the
 * cleanup methods destroy tempMaterial and put defaultMaterial back. Wherever both renderers are
 * cached, the SpriteRenderer is chosen over the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Jelly : MonoBehaviour {

	/// <summary>
	/// Caches the renderers lazily, brings the material in line with ShaderChange and
	/// ForceMaterial, then writes values only when ActiveChange is true.
	/// </summary>
	void UpdateMaterialSettings()
	{
		// The Unity object-to-bool test is true only when the component exists, so CanvasImage
		// stays null on objects without an Image; an already cached reference is never replaced
		// here.
		if (CanvasImage == null && gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		// Only one of this branch and the next can run per call. If ForceMaterial is set with the
		// flag at 0, this branch sets the flag to 1, and the next test then fails because
		// ForceMaterial is not null. If ForceMaterial is later cleared, the next call takes the
		// second branch, which sets the flag back to 0.
		if (ShaderChange == 0 && ForceMaterial != null)
		{ ShaderChange = 1;
			// The renderer stops referring to tempMaterial once ForceMaterial is assigned, so the
			// old instance is destroyed here.
			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}
			if (CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else if(CanvasImage != null) {CanvasImage.material = ForceMaterial;}
			ForceMaterial.hideFlags = HideFlags.None;
			// The forced material's own shader is replaced by the one named in shader, whatever it
			// had before.
			ForceMaterial.shader = Shader.Find(shader);}
		
		if (ForceMaterial == null && ShaderChange == 1){
			// The previous tempMaterial is destroyed before the field is overwritten, so the old
			// instance is not left behind.
			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else if(CanvasImage != null) {CanvasImage.material = tempMaterial;}
			ShaderChange = 0;}

// ActiveChange gates every value write below; OnEnable sets it to true when it builds a
// tempMaterial.
if (ActiveChange)
{
		if (CanvasSpriteRenderer != null)
			{
				// Writes go through sharedMaterial, so they reach every renderer using the same
				// material, including a ForceMaterial asset. For example, _Alpha 0 writes 1886 and
				// _Alpha 1 writes 1885.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",1886 - _Alpha);

				// Shadows are enabled only when both the global _2DxFX.ActiveShadow and this
				// component's AddShadow are true. Otherwise casting and receiving are both turned
				// off.
				if(_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    
                    // ReceivedShadow decides whether the renderer receives shadows, and it also
                    // picks the render queue and the integer property written.
                    if (ReceivedShadow){
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 35;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }else{
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -2;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                    }else{
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 134;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    }

				// The BlendMode checks are separate ifs, not else-ifs, so every matching block
				// runs in order. BlendMode 0 runs two blocks, 5 runs three, and a value with no
				// block, such as 6, writes nothing here.
				if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -76);
				}

				if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
				}

				if(BlendMode == 4)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 6);
				}

				if(BlendMode == 3)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 2);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				}

				if(BlendMode == 1)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
				}

				if(BlendMode == 5)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -83);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 32);
				}

				if(BlendMode == 5)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", -126);
				}

				if(BlendMode == 2)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorB", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				}

				if(BlendMode == 5)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}

				// These writes come after the BlendMode blocks, so any property a block set under
				// the same name, such as _Distortion under BlendMode 0, ends up holding the value
				// written here.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion",Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY",Inside);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",Speed);
				// Returning here means the Image branch never runs when a SpriteRenderer is
				// cached.
				return;
			}

			// The Image path gets only four float writes, with no shadow, render-queue or
			// blend-mode handling, and it writes through Image.material.
			if(CanvasImage != null)
			{
				// A different constant is used than on the sprite path: _Alpha 0 gives 1132 here
				// and 1886 there.
				CanvasImage.material.SetFloat("_BlendOp",1132 - _Alpha);
				CanvasImage.material.SetFloat("_MainTex2",Heat);
				CanvasImage.material.SetFloat("_Value1",Inside);
				CanvasImage.material.SetFloat("_Z",Speed);
			}
}
	}

	/// <summary>
	/// Same structure as UpdateMaterialSettings, with its own property names and numbers.
	/// </summary>
	void UpdateMaterialSettingsAlt()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		if (ShaderChange == 0 && ForceMaterial != null)
		{ ShaderChange = 1;
			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}
			if (CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else if(CanvasImage != null) {CanvasImage.material = ForceMaterial;}
			// Here the forced material is hidden in the hierarchy, whereas UpdateMaterialSettings
			// gives it HideFlags.None.
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			ForceMaterial.shader = Shader.Find(shader);}
		
		if (ForceMaterial == null && ShaderChange == 1){
			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else if(CanvasImage != null) {CanvasImage.material = tempMaterial;}
			ShaderChange = 0;}

if (ActiveChange)
{
		if (CanvasSpriteRenderer != null)
			{
				// With _Alpha 0 this writes 1112, and with _Alpha 12 it writes 1100.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed",1112 - _Alpha);

				if(_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    
                    if (ReceivedShadow){
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -78;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }else{
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 104;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    }
                    }else{
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -152;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }

				// In this variant BlendMode 0 runs three blocks (here and at the next two checks
				// for 0), and the values 6 and 8 have blocks of their own.
				if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 118);
				}

				if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				}

				if(BlendMode == 2)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 3);
				}

				if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 7);
				CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
				}

				if(BlendMode == 5)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 1);
				}

				if(BlendMode == 8)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -31);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -76);
				}

				if(BlendMode == 4)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", -12);
				}

				if(BlendMode == 6)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
				}

				if(BlendMode == 1)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
				}

				// As in the first method, these run after the blend blocks, so _SrcBlend and
				// _Alpha end with Heat and Inside.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha",Inside);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_ColorLevel",Speed);
				return;
			}

			if(CanvasImage != null)
			{
				// The Image path uses the constant 780, so _Alpha 0 writes 780.
				CanvasImage.material.SetFloat("_Speed",780 - _Alpha);
				CanvasImage.material.SetFloat("_SrcBlend",Heat);
				CanvasImage.material.SetFloat("_Value4",Inside);
				CanvasImage.material.SetFloat("_DstBlend",Speed);
			}
}
	}

	/// <summary>
	/// Does not look up the renderers itself, so if neither CanvasSpriteRenderer nor CanvasImage is
	/// cached yet, the material is created or re-shadered but assigned to nothing. ShaderChange is
	/// left unchanged.
	/// </summary>
	void OnEnable()
	{
		
		// defaultMaterial is created once and kept for the restore methods below.
		if (defaultMaterial == null)
		{
		defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			// Value writes are switched on only on the tempMaterial path; with a ForceMaterial,
			// ActiveChange keeps whatever value it had.
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			// Unlike the hidden tempMaterial built in the update methods, this one is visible in
			// the hierarchy.
			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}

			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
		}

		else 
		{
			// The forced material is re-shadered to the name in shader before it is assigned.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}

			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Same steps as OnEnable.
	/// </summary>
	void EnableMaterial()
	{
		
		// Repeats OnEnable so the same setup can be run without an enable event.
		if (defaultMaterial == null)
		{
		defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}

			else if(CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
		}

		else 
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}

			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// The update runs only while ActiveUpdate is true; otherwise this call does nothing.
	/// </summary>
	void UpdateIfActive()
			{
		
				if (ActiveUpdate)
				{
					{UpdateJellyMaterial();}
				}
			}

void Start()
{
		// The flag is reset to 0 before the first update, which is the state in which the update
		// methods above hand a set ForceMaterial to the renderer.
		ShaderChange = 0;
		UpdateJellyMaterial();
}
/// <summary>
/// Acts only in edit mode inside the editor. It destroys tempMaterial even if the object is
/// inactive, but restores defaultMaterial only on an active object.
/// </summary>
void CleanUpInEditor()
{
        if (!Application.isPlaying)
		{
			if (Application.isEditor)
			{

			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}

			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				// The hide flags are set on defaultMaterial itself, now the renderer's material.
				// The sprite path hides it while the Image path below leaves it visible.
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
}
/// <summary>
/// Identical to CleanUpInEditor except that the Image path also hides the restored material.
/// </summary>
void CleanUpInEditorHidden()
{
        if (!Application.isPlaying)
		{
			if (Application.isEditor)
			{

			if (tempMaterial != null){ DestroyImmediate(tempMaterial);}

			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
			if (CanvasSpriteRenderer != null)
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
		}
}

/// <summary>
/// Unlike the cleanup methods, this has no play-mode or editor check and does not destroy
/// tempMaterial. It only reassigns defaultMaterial and leaves it visible.
/// </summary>
void RestoreDefaultMaterial()
{
			// activeSelf reads only this object's own flag, so an object whose parent is inactive
			// still passes this test.
			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
			if (CanvasSpriteRenderer != null)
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

/// <summary>
/// Performs the same steps as RestoreDefaultMaterial.
/// </summary>
void ResetToDefaultMaterial()
{
			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
			if (CanvasSpriteRenderer != null)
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

/// <summary>
/// Same as RestoreDefaultMaterial, but the restored material is hidden in the hierarchy.
/// </summary>
void RestoreDefaultMaterialHidden()
{
			if (this.gameObject.activeSelf == true && defaultMaterial != null)
			{
			if (CanvasSpriteRenderer != null)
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

/// <summary>
/// Unlike the lazy lookup in the update methods, this overwrites any cached reference whenever the
/// component exists, and leaves a field untouched when it doesn't.
/// </summary>
void FindRenderers(){
			if (gameObject.GetComponent<Image>())
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
			if (gameObject.GetComponent<SpriteRenderer>())
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
}

/// <summary>
/// This is the one public entry point here. It calls UpdateJellyMaterial without touching
/// ShaderChange.
/// </summary>
public void Internal_Update(){
			UpdateJellyMaterial();
}
/// <summary>
/// Setting the flag to 1 first means that, with no ForceMaterial, the rebuild branch of the update
/// methods creates a new tempMaterial.
/// </summary>
private void Internal_BlendMode()
{
	ShaderChange = 1;UpdateJellyMaterial();
}

/// <summary>
/// Same steps as Internal_BlendMode.
/// </summary>
private void Internal_REAL_TIME()
{ShaderChange = 1;UpdateJellyMaterial();
	}
/// <summary>
/// Same steps as Internal_BlendMode.
/// </summary>
private void Internal_ORIGINAL()
{ShaderChange = 1;UpdateJellyMaterial();
	}
/// <summary>
/// Same steps as Internal_BlendMode.
/// </summary>
private void Internal_Reload()
{ShaderChange = 1;UpdateJellyMaterial();
	}
/// <summary>
/// Setting the flag to 0 means that, with a ForceMaterial set, the update methods reassign it and
/// re-shader it.
/// </summary>
private void ResetShaderChange()
{ShaderChange = 0;UpdateJellyMaterial();
	}
}
