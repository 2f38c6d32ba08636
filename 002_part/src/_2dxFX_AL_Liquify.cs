/*
 * Swaps the material on this object's SpriteRenderer or UI Image for one using the Liquify shader,
 * pushes the component's inspector values into it, and puts a default material back when the
 * component is disabled or destroyed. InitializeMaterials builds or adopts the material, with
 * ForceMaterial taking priority over the private tempMaterial. UpdateParameters and
 * ApplyParameters then rebuild the material when ShaderChange and ForceMaterial call for it and,
 * while ActiveChange is true, write shadow settings, render queue, blend integers and the effect
 * floats. Whenever both renderers are present the SpriteRenderer is used and the Image is ignored,
 * and every material write needs one of them to have been found.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[System.Serializable]
[AddComponentMenu("2DxFX/Advanced Lightning/Liquify")]

public partial class _2dxFX_AL_Liquify : MonoBehaviour
{

	//Shader
	string shader = "2DxFX/AL/Liquify";
	//Attributes
	[HideInInspector] public Material ForceMaterial;
	/// <summary>
	/// Gates every parameter write in UpdateParameters and ApplyParameters; InitializeMaterials
	/// clears it when no ForceMaterial is set, and adopting a ForceMaterial sets it again.
	/// </summary>
	[HideInInspector] public bool ActiveChange = true;
	/// <summary>
	/// Only when true does RefreshIfActive forward its call.
	/// </summary>
	[HideInInspector] public bool ActiveUpdate = true;
	/// <summary>
	/// Used together with the static _2DxFX.ActiveShadow flag; both must be true for the shadow
	/// branch, and ReceivedShadow then picks between its two render queues.
	/// </summary>
	[HideInInspector] public bool AddShadow = true;
	[HideInInspector] public bool ReceivedShadow;
	/// <summary>
	/// Matched against 0, 1, 2, 4, 5, 6 and 7; any other value skips every blend block and only the
	/// effect floats are written.
	/// </summary>
	[HideInInspector] public int BlendMode;
	/// <summary>
	/// Holds whichever texture was last loaded from Resources; it is null when the load finds
	/// nothing or the asset is not a Texture2D.
	/// </summary>
	[HideInInspector] public Texture2D __MainTex2;
	/// <summary>
	/// Owned by this component: each replacement or teardown destroys the previous instance with
	/// DestroyImmediate, whereas ForceMaterial is only reassigned and never destroyed.
	/// </summary>
	Material tempMaterial;
	/// <summary>
	/// Created once in InitializeMaterials and only reassigned to the renderer on disable or
	/// teardown, so a null value means nothing is restored.
	/// </summary>
	Material defaultMaterial;
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;
	[Range(0.0f, 1.0f)] [HideInInspector] public float _Alpha = 1.0f;
	[Range(0.0f, 1.0f)] [HideInInspector] public float TurnToLiquid = 0.052f;
	[Range(0.0f, 32.0f)] [HideInInspector] public float Heat = 4.0f;
	[Range(0.0f, 4.0f)] [HideInInspector] public float Speed = 1.0f;
	[Range(0.0f, 1.0f)] [HideInInspector] public float EValue = 1.0f;
	[Range(- 4.0f, 4.0f)] [HideInInspector] public float Light = 3.0f;
	/// <summary>
	/// Used as a 0/1 flag that picks which rebuild branch runs in the two parameter methods; the
	/// texture loaders set it to 0 or 1.
	/// </summary>
	[HideInInspector] public int ShaderChange;

	//Functions
	void UpdateParameters()
	{
		// Looks a renderer up only while the cached field is still null, so one added later is
		// found on the next call.
		if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		// Example: with ShaderChange 0 and ForceMaterial set, this branch adopts ForceMaterial and
		// sets ShaderChange to 1, so later calls skip it; the next branch is also skipped because
		// ForceMaterial is not null.
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange = true;
		}
		// ShaderChange stays 0 here, so while ForceMaterial is null this branch destroys and
		// recreates tempMaterial on every call.
		if (ForceMaterial == null && ShaderChange == 0) {
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.None;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			ShaderChange = 0;
		}
		// After InitializeMaterials without a ForceMaterial, ActiveChange is false, so nothing
		// below runs until it is set true again.
		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
				// Example: _Alpha 1 sends 1969, _Alpha 0 sends 1970.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/Hologram", 1970f-_Alpha);
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 101;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount",0);
					}
					else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 125;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
					}	
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -148;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
				}
				// The BlendMode checks are separate ifs rather than else-if, so every matching
				// block runs in order and a later write to a property replaces an earlier one;
				// with BlendMode 4, three blocks run and _DstBlend ends at 7 before the floats
				// below.
				if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",5);
				}
				if (BlendMode==0) {			
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",2);
				}
				if (BlendMode==6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/IcedFX",2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
				}
				if (BlendMode==4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				}
				if (BlendMode==4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1",-75);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",48);
				}
				if (BlendMode==5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind4",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",49);
				}
				if (BlendMode==2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
				}
				if (BlendMode==4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorB",7);
				}
				// These float writes come after the blend integers, so they replace any integer
				// written to the same property; of the four writes to _DstBlend, Light is the
				// value that remains.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",Speed);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",EValue);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",Light);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",TurnToLiquid);
			}
			else if (CanvasImage != null) {
				// The Image path writes only the six floats, with no shadow, render-queue or
				// blend-mode settings; example: _Alpha 1 sends 1274.
				CanvasImage.material.SetFloat("_Alpha",1275f-_Alpha);
				CanvasImage.material.SetFloat("_SrcBlend",Heat);
				CanvasImage.material.SetFloat("_Color2",Speed);
				CanvasImage.material.SetFloat("_ColorX",EValue);
				CanvasImage.material.SetFloat("_DstBlend",Light);
				CanvasImage.material.SetFloat("_BlendOp",TurnToLiquid);
			}	
		}
	}

	/// <summary>
	/// Acts only in the editor outside play mode: destroys tempMaterial and, if possible, restores
	/// defaultMaterial.
	/// </summary>
	void ResetMaterialInEditor()
	{
		if (!Application.isPlaying && Application.isEditor) { 
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			// Restores nothing when the GameObject itself is inactive or no default material was
			// ever created.
			if (gameObject.activeSelf && defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
				}
				else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					// Unlike OnDisable and OnDestroy, this path hides the restored Image material
					// from the hierarchy.
					CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs in play mode too; it puts defaultMaterial back but leaves tempMaterial alive, so a
	/// later enable can reuse or replace it.
	/// </summary>
	void OnDisable()
	{
		// activeSelf is still true when only this component is disabled, so restoring happens in
		// that case but not when the whole object is deactivated.
		if (gameObject.activeSelf && defaultMaterial != null) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags=HideFlags.None;
			}
		}
	}

	/// <summary>
	/// Forwards only when ActiveUpdate is true; otherwise the call does nothing.
	/// </summary>
	void RefreshIfActive()
	{
		if (ActiveUpdate == true)
			__BB_OBFUSCATOR_61();
	}

	/// <summary>
	/// Public entry point that forwards without any checks.
	/// </summary>
	public void RefreshComponents()
	{
		__BB_OBFUSCATOR_40();
	}
	
	/// <summary>
	/// Same teardown as ResetMaterialInEditor, except that the restored Image material keeps
	/// HideFlags.None.
	/// </summary>
	void OnDestroy()
	{
		if (!Application.isPlaying && Application.isEditor) { 
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			if (gameObject.activeSelf && defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
				}
				else if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags=HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Unlike the lazy lookups in the parameter methods, this overwrites the cached fields whenever
	/// the components exist, but leaves a field unchanged if its component is gone.
	/// </summary>
	void CacheRenderers()
	{
		if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if (gameObject.GetComponent<SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Writes the loaded texture into the current material, then sets ShaderChange to 0, so the
	/// next UpdateParameters call either re-adopts ForceMaterial or builds a fresh tempMaterial.
	/// </summary>
	void LoadDistortionTexture()
	{
		__MainTex2 = Resources.Load("_Distortion") as Texture2D;
		ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_Value3",__MainTex2);
		else if (CanvasImage != null)
			CanvasImage.material.SetTexture("Sprites/Default", __MainTex2);
		__BB_OBFUSCATOR_14();
	}

	/// <summary>
	/// Sets ShaderChange to 1, which selects the tempMaterial rebuild branch in ApplyParameters
	/// when no ForceMaterial is set.
	/// </summary>
	void LoadAlphaTexture()
	{
		__MainTex2 = Resources.Load("_Alpha") as Texture2D;
		ShaderChange = 1;
		if (CanvasSpriteRenderer != null)
			CanvasSpriteRenderer.sharedMaterial.SetTexture("Sprites/Default",__MainTex2);
		else if (CanvasImage != null)
			CanvasImage.material.SetTexture("_OffsetY", __MainTex2);
		__BB_OBFUSCATOR_65();
	}

	/// <summary>
	/// Same unconditional refresh of both cached renderer fields as CacheRenderers.
	/// </summary>
	void LookupRenderers()
	{
		if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if (gameObject.GetComponent<SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Public entry point that forwards without any checks.
	/// </summary>
	public void RunCleanup()
	{
		__BB_OBFUSCATOR_4();
	}
	
	/// <summary>
	/// Must run after the renderer fields are cached, since it assigns the new material only to a
	/// renderer that was already found.
	/// </summary>
	void InitializeMaterials()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material(Shader.Find("_DstBlend"));
		}

		// Without a ForceMaterial, the new tempMaterial is hidden from the hierarchy and
		// ActiveChange is cleared.
		if (ForceMaterial == null) {
			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			__MainTex2 = Resources.Load("2DxFX/AL/EdgeColor") as Texture2D;
		}
		else if (ForceMaterial != null) {
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
			__MainTex2 = Resources.Load("_OffsetY") as Texture2D;
		}
		// Applies the texture only if the load succeeded; Clamp is set on the loaded texture
		// object itself, so it affects every user of that texture.
		if (__MainTex2 != null) {
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_ClipUp",__MainTex2);
			else if (CanvasImage != null)
				CanvasImage.material.SetTexture ("_DstBlend", __MainTex2); 
		}
	}

	/// <summary>
	/// Follows the same steps as UpdateParameters with other constants, but keeps ShaderChange at 0
	/// after adopting ForceMaterial, so that branch repeats on every call, and rebuilds
	/// tempMaterial only when ShaderChange is 1.
	/// </summary>
	void ApplyParameters()
	{
		if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
			CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 0;
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
			ForceMaterial.hideFlags=HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange = true;
		}
		if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null)
				DestroyImmediate(tempMaterial);
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			ShaderChange = 1;
		}
		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
				// Example: _Alpha 0.5 sends 1907.5.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1908f-_Alpha);
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -35;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					}
					else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -199;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",1);
					}
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 150;
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/GrassMultiFX",0);
				}
				// As above, matching blocks all run in order; BlendMode 1 runs four blocks and
				// _SrcBlend ends at 0 until the float writes below.
				if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-17);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",1);
				}
				if (BlendMode==6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipLeft",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0);
				}
				if (BlendMode==0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",1);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
				}
				if (BlendMode==2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Cartoon",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT",-92);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",-24);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",-59);
				}
				if (BlendMode==1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
				}
				if (BlendMode==7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3);
				}
				// Of the three float writes to _SrcBlend, Light is the one that remains.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",Heat);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_WaterTXT",Speed);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",EValue);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",Light);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_ShadowTXT",TurnToLiquid);
			}
			else if (CanvasImage != null) {
				// Example: _Alpha 1 sends 911.
				CanvasImage.material.SetFloat("_Distortion",912f-_Alpha);
				CanvasImage.material.SetFloat("EValue",Heat);
				CanvasImage.material.SetFloat("_OffsetY",Speed);
				CanvasImage.material.SetFloat("_DstBlend",EValue);
				CanvasImage.material.SetFloat("_Alpha",Light);
				CanvasImage.material.SetFloat("_SrcBlend",TurnToLiquid);
			}
		}
	}
}
