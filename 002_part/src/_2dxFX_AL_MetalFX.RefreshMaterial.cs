/*
 * Manages which material the MetalFX effect draws with on a SpriteRenderer or UI Image on the same
 * GameObject, and the SpriteRenderer wins whenever both are cached. Components are cached first.
 * SetupMaterial or RefreshMaterial then installs either a per-object temporary material or a
 * supplied ForceMaterial using the effect shader, and RefreshMaterial writes shadow, render-queue
 * and blend settings into it. ShaderChange is a shared one-shot flag: at 0 the next refresh
 * reinstalls the material and sets it to 1, and the ResetAndUpdateEffect methods clear it before
 * calling UpdateMaterial. The Restore methods destroy the temporary material and reinstate
 * defaultMaterial, but only in the editor outside play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_MetalFX : MonoBehaviour {

	/// <summary>
	/// Runs only in the editor outside play mode, where DestroyImmediate is used because deferred
	/// Destroy is not allowed in edit mode.
	/// </summary>
	void RestoreMaterialOnAwake () {
		if (!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			if(gameObject.activeSelf&&defaultMaterial!=null){ 
				if (CanvasSpriteRenderer!=null) { 
					CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else if (CanvasImage!=null) { 
					CanvasImage.material=defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None; 
				}
			}
		}
	}
	void CacheComponents(){
		// A component is assigned only when found, so a reference cached earlier survives if that
		// component is later removed.
		if (gameObject.GetComponent<Image>()!=null)  CanvasImage= gameObject.GetComponent<Image>();
		if (gameObject.GetComponent<SpriteRenderer>()!=null) CanvasSpriteRenderer= gameObject.GetComponent<SpriteRenderer>();
	}
	void ResetAndUpdateEffect(){
		// Clearing ShaderChange makes the next RefreshMaterial pass reinstall the material before
		// it applies properties.
		ShaderChange=0;
		UpdateMaterial();
	}
	void RestoreMaterialOnDisable(){
		if (!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			if(gameObject.activeSelf&&defaultMaterial!=null){ 
				if (CanvasSpriteRenderer!=null) { 
					CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
					// Unlike the awake and destroy variants, this leaves the sprite's default
					// material visible in the hierarchy.
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if (CanvasImage!=null) { 
					CanvasImage.material=defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None; 
				}
			}
		}
	}
	
	void RestoreMaterialOnDestroy() {
		if (!Application.isPlaying && Application.isEditor)
		{
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			if(gameObject.activeSelf&&defaultMaterial!=null){ 
				if (CanvasSpriteRenderer!=null) { 
					CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else if (CanvasImage!=null) { 
					CanvasImage.material=defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy; 
				}
			}
		}
	}

	void SetupMaterial () {
		// defaultMaterial is created once and kept as the fallback for the Restore methods and
		// ApplyDefaultMaterial.
		if (defaultMaterial==null)  defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		if (ForceMaterial==null) {
			// Without ForceMaterial, ActiveChange is cleared, so RefreshMaterial skips its
			// property writes until a ForceMaterial pass sets it again.
			ActiveChange=false;
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = tempMaterial;
			}
		}
		else if (ForceMaterial!=null) {
			// A supplied ForceMaterial is reused in place, so its own shader is swapped to the
			// effect shader.
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	void CacheComponentsOnEnable(){
		if (gameObject.GetComponent<Image>()!=null)  CanvasImage= gameObject.GetComponent<Image>();
		if (gameObject.GetComponent<SpriteRenderer>()!=null) CanvasSpriteRenderer= gameObject.GetComponent<SpriteRenderer>();
	}

	void RefreshMaterial () {
		// Only empty references are filled here, whereas CacheComponents overwrites whenever the
		// component exists.
		if (CanvasImage==null && gameObject.GetComponent<Image>()!=null) CanvasImage= gameObject.GetComponent<Image>();
		if (CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer>()!=null) CanvasSpriteRenderer= gameObject.GetComponent<SpriteRenderer>();
		// ForceMaterial takes priority: any temporary material is destroyed, ForceMaterial is
		// installed and ActiveChange turns on. ShaderChange becomes 1, so this runs once per
		// reset.
		if (ShaderChange==0 && ForceMaterial!=null) {
			ShaderChange=1;
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
			ActiveChange=true;
		}
		// The first branch sets ShaderChange to 1, so at most one of these two branches runs per
		// reset.
		if ( ForceMaterial==null && ShaderChange==0) {
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = tempMaterial;
			}
			ShaderChange=1;
		}

		// Writes run in order, and later writes to the same property win. For example, the
		// _SrcBlend float set next is replaced by 0 both when shadows are on but not received and
		// when shadows are off.
		if (ActiveChange)
		{
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend" ,1369-_Alpha);
				// Shadows need both the global _2DxFX.ActiveShadow switch and this component's
				// AddShadow.
				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 179;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -200;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					}
				}else{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 191;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				}
				// BlendMode 1 matches four separate blocks that run in sequence. Traced through,
				// _SrcBlend ends at 7 and _BlendOp at 120. BlendMode 3 matches no block.
				if (BlendMode==0)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/GoldFX",59);
				}
				if (BlendMode==1)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
				}
				if (BlendMode==2)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",5);
				}
				if (BlendMode==4)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				}
				if (BlendMode==1)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
				}
				if (BlendMode==1)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",23);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",120);
				}
				if (BlendMode==5)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",62);
				}
				if (BlendMode==6)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid",1);
				}
				if (BlendMode==1)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("EValue",4);
				}
				// This runs for every BlendMode and replaces any _DstBlend set above with Metal.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend" ,Metal);
			}
			else if (CanvasImage!=null){
				// An Image gets only these two values, with no shadow, render-queue or blend
				// handling.
				CanvasImage.material.SetFloat ("_OffsetX" ,939-_Alpha);
				CanvasImage.material.SetFloat ("_BlendOp" ,Metal);
			}
		}
	}

	void ApplyDefaultMaterial() {
		// Unlike the Restore methods, this also runs in play mode and does not destroy
		// tempMaterial.
		if(gameObject.activeSelf&&defaultMaterial!=null){ 
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial=defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage!=null) { 
				CanvasImage.material=defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy; 
			}
		}
	}

	void ResetAndUpdateEffectSecondary(){
		// Performs the same reset as ResetAndUpdateEffect.
		ShaderChange=0;
		UpdateMaterial();
	}

	void ResetAndUpdateEffectTertiary(){
		ShaderChange=0;
		UpdateMaterial();
	}

}
