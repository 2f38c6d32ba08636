public partial class _2dxFX_AL_MetalFX : MonoBehaviour {
	/// <summary>
	/// Caches the renderers, binds a forced or temporary material according to ShaderChange, then
	/// writes the shader parameters while ActiveChange is set.
	/// </summary>
	void UpdateMaterial () {
		if (CanvasImage==null && gameObject.GetComponent<Image>()!=null) CanvasImage= gameObject.GetComponent<Image>();
		if (CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer>()!=null) CanvasSpriteRenderer= gameObject.GetComponent<SpriteRenderer>();
		// ShaderChange alternates between two states. Binding a ForceMaterial sets it to 1. If
		// ForceMaterial is later cleared, the next block builds a temporary material and resets
		// the flag to 0, after which a newly assigned ForceMaterial is bound again. With
		// ShaderChange at 0 and no ForceMaterial at all, neither block runs.
		if (ShaderChange==0 && ForceMaterial!=null) {
			ShaderChange=1;
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = ForceMaterial;
			}
			// Unlike the temporary material, the forced one is left visible in the hierarchy.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
			// Setting ActiveChange here means this call binds the forced material and pushes the
			// shader properties to it.
			ActiveChange=true;
		}
		// This rebuilds tempMaterial once when ShaderChange is 1 and no material is forced, then
		// clears the flag.
		if ( ForceMaterial==null && ShaderChange==1) {
			if(tempMaterial!=null) DestroyImmediate(tempMaterial);
			tempMaterial = new Material (Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer!=null) { 
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage!=null){
				CanvasImage.material = tempMaterial;
			}
			ShaderChange=0;
		}

		if (ActiveChange)
		{

			if (CanvasSpriteRenderer!=null) { 
				// With _Alpha at 1 this writes 1693.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha" ,1694-_Alpha);
				// Shadows are on only when the global _2DxFX.ActiveShadow and this component's
				// AddShadow are both true. ReceivedShadow then decides receiveShadows and the
				// render queue.
				if (_2DxFX.ActiveShadow && AddShadow) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 3;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 80;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0);
					}
				}else{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -28;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				}
				// Blocks for the same BlendMode run in sequence, so later writes win. BlendMode 0
				// leaves _BlendOp at -118, replacing the value set in the shadow branch. BlendMode
				// 7 leaves _BlendOp at 59, _SrcBlend at 0 and _DstBlend at 7.
				if (BlendMode==0)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-118);
					
				}
				
				if (BlendMode==0)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Noise",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light",0);
					
				}

				if (BlendMode==8)  
				{ 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					
				}

				if (BlendMode==5)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1",0);
					
				}

				if (BlendMode==7)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("TeleportationColor",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
					
				}
				if (BlendMode==3)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",-94);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",59);

				}
				if (BlendMode==7)  
				{

					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",59);

				}
				// With BlendMode 2, _SrcBlend is set to 0 here and then to 5 in the next block,
				// which is the value it keeps.
				if (BlendMode==2)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipLeft",3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);

				}


				if (BlendMode==2)  
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom",2);

				}
				// Metal is written on every ActiveChange pass, after all the BlendMode blocks.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/Smoke" ,Metal);
			}
			else if (CanvasImage!=null){
				// The Image path skips shadows and BlendMode. With _Alpha at 1 it writes 1196,
				// then passes Metal.
				CanvasImage.material.SetFloat ("_BlendOp" ,1197-_Alpha);
				CanvasImage.material.SetFloat ("_Alpha" ,Metal);
			}
		}
	}
}
