/*
 * Keeps a shader-driven material on a SpriteRenderer or UI Image on the same GameObject and writes
 * per-frame shader parameters into it. The setup methods either build a private temporary material
 * from the shader named in `shader` or adopt the assigned ForceMaterial, and they create a
 * Sprites/Default material as a fallback that the restore methods reapply in the editor outside
 * play mode. The two update paths use ShaderChange as a one-shot flag that decides when the
 * material is swapped, and they advance _TimeX as a wrapping time counter. When both components
 * are present, every assignment here prefers the SpriteRenderer over the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{

	/// <summary>
	/// ShaderChange is cleared before XUpdate runs; in StandardUpdateA a zero flag is what lets the
	/// material-swap branches fire again.
	/// </summary>
	void InitWithXUpdate () {
		ShaderChange = 0;
		XUpdate ();
	}

	void InitWithComponents () {
		ShaderChange = 0;
		__BB_OBFUSCATOR_3 ();
	}

	void LateUpdateCheck () {
		// StandardUpdateB runs only while ActiveUpdate is true. While it is false, the material
		// and its parameters keep their last values.
		if(ActiveUpdate == true)
		{
			StandardUpdateB();
		}
	}
	
	/// <summary>
	/// Caches the components if they are missing. While ShaderChange is 0 it installs either
	/// ForceMaterial or a fresh tempMaterial and sets the flag to 1, so each swap happens once per
	/// reset. It then writes parameters only if ActiveChange is set.
	/// </summary>
	void StandardUpdateA(){

		if(CanvasImage == null && GetComponent<Image>() != null){
			CanvasImage = GetComponent<Image>();
		}

		if(CanvasSpriteRenderer == null && GetComponent<SpriteRenderer>() != null){
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}

		// ForceMaterial takes priority. Setting the flag to 1 first also stops the next block from
		// building a tempMaterial in the same call.
		if(ShaderChange == 0 && ForceMaterial != null){
			ShaderChange = 1;
			// The previous temporary material is destroyed before it is replaced, so no
			// unreferenced copy is left behind.
			if (tempMaterial)
				DestroyImmediate(tempMaterial);

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			// The material assigned as ForceMaterial is modified in place: its shader is replaced
			// by the one looked up from `shader`.
			ForceMaterial.shader = Shader.Find (shader);
		}
		
		if (ForceMaterial == null && ShaderChange == 0) {
			if (tempMaterial)
				DestroyImmediate (tempMaterial);
			
			tempMaterial = new Material (Shader.Find (shader));	
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}
		
		// ActiveChange gates all parameter writes below. SetupMaterials and SetupMaterialsHidden
		// turn it on whenever they create tempMaterial.
		if(ActiveChange == true) {

		if(CanvasSpriteRenderer != null){
			// Writing through sharedMaterial changes the material asset itself, so every renderer
			// using it sees the new values.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 756f - _Alpha );

		// Shadows are enabled only when both _2DxFX.ActiveShadow and this component's AddShadow
		// are true. In that case ReceivedShadow then picks the render queue.
		if(_2DxFX.ActiveShadow == true && AddShadow == true){	
			CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		if(ReceivedShadow == true){
			CanvasSpriteRenderer.receiveShadows = true;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 9;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0 );
		}else{
			CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 126;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT",1 );
		}
		}else{
			CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 23;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1 );
		}
// The BlendMode blocks run in order, and several test the same value, so a later block can
// overwrite an earlier write. For example, with BlendMode 0 the _BlendOp float set above is
// replaced by the integer 3 in the second BlendMode 0 block. A BlendMode that matches no block,
// such as 2 or 3, writes nothing here.
if (BlendMode == 0) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",38 );
}
if (BlendMode == 1) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("EValue",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0 );
}
if (BlendMode == 4) {
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",4 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",6 );
}
if (BlendMode == 0) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Mystic_Distortion_Additive",1 );
}
if (BlendMode == 4) {
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",4 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_offset",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",1 );
}
if (BlendMode == 4) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",49 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2",-23 );
}
if (BlendMode == 7) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",3 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",-46 );
}
if (BlendMode == 4) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",7 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",1 );
}
if (BlendMode == 7) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",4 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",8 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",4 );
}
			// _TimeX grows by Speed per second. With Speed 1 at 60 fps it adds about 0.0167 per
			// frame, so it passes 2 after roughly two seconds.
			_TimeX += Time.deltaTime*Speed;
			// Wraps once the value passes 2, falling back to 0 and climbing again.
			if (_TimeX > 2)  _TimeX = 0f;
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX",Distortion*1 );
			// The counter is sent as an offset from a fixed base, so the value passed stays
			// between 544 and just over 546.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 544f + _TimeX );

			}
			else if (CanvasImage != null){
				// The Image branch advances the same _TimeX field but wraps it at 249, so with
				// Speed 1 one cycle takes about 249 seconds instead of two.
				CanvasImage.material.SetFloat("_BlendOp", 1988f - _Alpha );
				_TimeX += Time.deltaTime*Speed;
				// Resets to 0 once past 249 and climbs again.
				if (_TimeX > 249f)  _TimeX = 0f;
				CanvasImage.material.SetFloat("_MainTex2",Distortion*1 );
				CanvasImage.material.SetFloat("_Distortion", 1576f + _TimeX );
			}
}
	}	

	/// <summary>
	/// Cleanup happens only in the editor outside play mode. During play only the temporary
	/// material is destroyed and the assigned material is left on the renderer.
	/// </summary>
	void OnDestroy()
	{
		if(Application.isPlaying == false && Application.isEditor == true){
			if (tempMaterial)
				DestroyImmediate(tempMaterial);

			// The fallback is restored only on an active GameObject, and its hideFlags are cleared
			// so it shows again in the hierarchy.
			if(gameObject.activeSelf == true && defaultMaterial != null){
				if(CanvasSpriteRenderer != null){
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if (CanvasImage != null){
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
		else if (tempMaterial)
			Destroy(tempMaterial);
	}

	/// <summary>
	/// Creates defaultMaterial once. It then either builds a visible tempMaterial and turns on
	/// ActiveChange, or adopts ForceMaterial with its shader swapped and the material hidden in the
	/// hierarchy.
	/// </summary>
	void SetupMaterials () {	
		if (defaultMaterial == null){
			defaultMaterial = new Material (Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null) {	
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));	
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = tempMaterial;
			}
		} 
		else {
			ForceMaterial.shader = Shader.Find (shader);	
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Same steps as SetupMaterials with the hideFlags reversed: the temporary material is hidden
	/// in the hierarchy and ForceMaterial is left visible.
	/// </summary>
	void SetupMaterialsHidden () {	
		if (defaultMaterial == null){
			defaultMaterial = new Material (Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null) {	
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));	
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = tempMaterial;
			}
		} 
		else {
			ForceMaterial.shader = Shader.Find (shader);	
			ForceMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = ForceMaterial;
			}
		}
	}
	
	/// <summary>
	/// Same editor-only restore as OnDestroy, but it never destroys tempMaterial during play.
	/// RestoreDefaultMaterialAlt is identical.
	/// </summary>
	void RestoreDefaultMaterial()
	{
		if(Application.isPlaying == false && Application.isEditor == true){
			if (tempMaterial)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf == true && defaultMaterial != null){
				if(CanvasSpriteRenderer != null){
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if (CanvasImage != null){
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	void RestoreDefaultMaterialAlt()
	{
		if(Application.isPlaying == false && Application.isEditor == true){
			if (tempMaterial)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf == true && defaultMaterial != null){
				if(CanvasSpriteRenderer != null){
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if (CanvasImage != null){
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	/// <summary>
	/// Differs from RestoreDefaultMaterial only in marking the restored fallback HideInHierarchy
	/// instead of clearing its flags.
	/// </summary>
	void RestoreDefaultMaterialHidden()
	{
		if(Application.isPlaying == false && Application.isEditor == true){
			if (tempMaterial)
				DestroyImmediate(tempMaterial);

			if(gameObject.activeSelf == true && defaultMaterial != null){
				if(CanvasSpriteRenderer != null){
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else if (CanvasImage != null){
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Unlike the update methods, this overwrites both cached references whenever the component
	/// exists. A reference is kept unchanged if its component is missing. FetchComponentsAlt does
	/// the same.
	/// </summary>
	void FetchComponents () {	
		if(GetComponent<Image>() != null){
			CanvasImage = GetComponent<Image>();
		}

		if(GetComponent<SpriteRenderer>() != null){
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}
	}

	void FetchComponentsAlt () {	
		if(GetComponent<Image>() != null){
			CanvasImage = GetComponent<Image>();
		}

		if(GetComponent<SpriteRenderer>() != null){
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Here ShaderChange records whether ForceMaterial is installed (1) or not (0). Assigning
	/// ForceMaterial installs it once, and clearing it triggers one rebuild of tempMaterial, so the
	/// two branches alternate as ForceMaterial changes.
	/// </summary>
	void StandardUpdateB () {
		
		if(CanvasImage == null && GetComponent<Image>() != null){
			CanvasImage = GetComponent<Image>();
		}
		
		if(CanvasSpriteRenderer == null && GetComponent<SpriteRenderer>() != null){
			CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
		}
		
		if(ShaderChange == 0 && ForceMaterial != null){
			ShaderChange = 1;
			
			if (tempMaterial)
				DestroyImmediate(tempMaterial);
			
			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = ForceMaterial;
			}
			
			// In this path ForceMaterial stays visible in the hierarchy, whereas StandardUpdateA
			// hides it.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
		}
		
		// Unlike the A variant, this branch tests ShaderChange == 1, so once ForceMaterial is
		// dropped it destroys and rebuilds tempMaterial once and clears the flag.
		if (ForceMaterial == null && ShaderChange == 1) {
			
			if (tempMaterial)
				DestroyImmediate(tempMaterial);
			
			tempMaterial = new Material (Shader.Find (shader));	
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			
			if(CanvasSpriteRenderer != null){
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null){
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 0;
		}		

		if(ActiveChange == true) {
			
			if(CanvasSpriteRenderer != null){

			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1245f - _Alpha );

			// Same shadow gating as StandardUpdateA, but with different render queues and
			// parameter writes.
			if(_2DxFX.ActiveShadow == true && AddShadow == true){

			CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
			
			if(ReceivedShadow == true){
			CanvasSpriteRenderer.receiveShadows = true;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 193;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1 );
			}else{
			CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 24;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1 );
			}

			}else{
			CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 141;
			CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1 );
			}

// The in-order overwrite rule applies here too. BlendMode 0 writes _DstBlend as 0 and then 57, so
// 57 remains. BlendMode 5 ends with _BlendOp at 12.
if (BlendMode == 0) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",57 );
}
if (BlendMode == 1) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Normal",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0 );
}
if (BlendMode == 5) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",6 );
}
if (BlendMode == 7) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",2 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1 );
}
if (BlendMode == 6) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",5 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX",1 );
}
if (BlendMode == 5) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",12 );
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",58 );
}
if (BlendMode == 1) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX",0 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",110 );
}
if (BlendMode == 2) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1 );
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Jelly",5 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",0 );
}
if (BlendMode == 4) {
CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",4 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",2 );
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1 );
}
			// This path wraps back to 846 instead of 0, so after the first pass _TimeX cycles
			// between 846 and 1404, a span of 558. With Speed 1 one cycle takes about 558 seconds.
			_TimeX += Time.deltaTime*Speed;
			if (_TimeX > 1404f)  _TimeX = 846f;
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",Distortion*1 );
			// The value sent therefore runs from 991 to 1549 once the counter is inside its cycle.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 145f + _TimeX );

			}
			else if (CanvasImage != null){
				CanvasImage.material.SetFloat("_BlendOp", 1961f - _Alpha );
				_TimeX += Time.deltaTime*Speed;
				// The Image branch wraps from 1856 back to 1279, a span of 577. The first pass
				// climbs from whatever value _TimeX held before.
				if (_TimeX > 1856f)  _TimeX = 1279f;
				CanvasImage.material.SetFloat("_Alpha",Distortion*1 );
				CanvasImage.material.SetFloat("Sprites/Default", 581f + _TimeX );
			}
		}
	}
}
