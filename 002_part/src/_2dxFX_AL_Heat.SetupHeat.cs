/*
 * Puts a shader-built material on the GameObject's SpriteRenderer or, failing that, its UI Image,
 * and writes effect values into that material. The two setup routines first find the renderer
 * components, then either install ForceMaterial with its shader swapped or build a fresh
 * tempMaterial from the shader name, using ShaderChange as a flag that decides whether the build
 * happens. When ActiveChange is set, they write alpha, Heat and Speed values plus shadow,
 * render-queue and BlendMode properties. Small wrappers set ShaderChange or check ActiveUpdate and
 * then call SettingsApply. The editor-only helpers destroy tempMaterial and put defaultMaterial
 * back with chosen hide flags.
 */
using UnityEngine;
using UnityEngine.UI;

	public partial class _2dxFX_AL_Heat : MonoBehaviour 
	{

	void SetupHeat () 
	{
	
	// Each field is filled only while it is still null, so a component already assigned is kept.
	// If both components exist, every later branch uses the SpriteRenderer and ignores the Image.
	if(CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null){CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();}if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}

		// A ForceMaterial takes priority over tempMaterial. ShaderChange is left at 0, so this
		// branch installs the forced material again on every call.
		if(ShaderChange == 0)
		{
		if(ForceMaterial != null)
		{
		ShaderChange = 0;
		
		if(tempMaterial != null)
		{
		// DestroyImmediate frees the material at once instead of at frame end. Unity's null check
		// then treats the field as null.
		DestroyImmediate(tempMaterial);
		}
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
		else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}
		
		ForceMaterial.hideFlags = HideFlags.None;
		ForceMaterial.shader = Shader.Find(shader);
		}
		}
		
		// Without ForceMaterial, a new tempMaterial is built only while ShaderChange is 0, and the
		// flag is then set to 1. Later calls keep reusing that material until ResetShaderChange or
		// Destroy sets the flag back to 0.
		if(ForceMaterial == null)
		{
		if(ShaderChange == 0)
		{
		if(tempMaterial != null)
		{
		DestroyImmediate(tempMaterial);
		}
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.None;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
		else if(CanvasImage != null){CanvasImage.material = tempMaterial;}
		
		ShaderChange = 1;
		}	
		}
		
		// Material values are written only when ActiveChange is true. CreateActiveMaterial sets it
		// to true, and CreateMaterial clears it.
		if(ActiveChange)
		{
		if(CanvasSpriteRenderer !=null) 
		{{CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 572-_Alpha);}
	// Shadows are cast only when the static _2DxFX.ActiveShadow switch and this component's
	// AddShadow are both true. The receive and non-receive branches each set their own render
	// queue.
	if(_2DxFX.ActiveShadow && (AddShadow == true))
	{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		if(ReceivedShadow == true)
		{
		CanvasSpriteRenderer.receiveShadows = true;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = -196;
			CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 0);
		}
		else
		{
		CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = -43;
			CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Ice", 1);
		}
	}
	else
	{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
	CanvasSpriteRenderer.receiveShadows = false;

	CanvasSpriteRenderer.sharedMaterial.renderQueue = 110;
	CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 0);
	}
	// These blocks are separate if statements, not an else-if chain, and BlendMode 0, 3 and 4 each
	// match two blocks. A later block overwrites an earlier write to the same name. For BlendMode
	// 4, _DstBlend goes -62 then 0, and _BlendOp goes 5 then 1. A BlendMode not in {0,1,2,3,4,8}
	// matches no block.
	if(BlendMode == 0)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 36);}
	}
	if(BlendMode == 0)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);}
	}
	if(BlendMode == 1)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);}
	}
	if(BlendMode == 3)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);}
	}
	if(BlendMode == 2)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 4);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);}
	}
	if(BlendMode == 8)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 7);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -94);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", -56);}
	}
	if(BlendMode == 4)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -62);}
	}
	if(BlendMode == 4)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);}
	}
	if(BlendMode == 3)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);}
	}

		// These two writes come after every blend block, so "_Z" and "_BlendOp" end up holding
		// Heat and Speed whatever the blocks above set.
		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z", Heat);

		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Speed);
	 }
	 else if(CanvasImage !=null)
		{
		// The Image path writes only these three floats, with 392 minus _Alpha first. It sets no
		// shadows, render queue or blend properties.
		CanvasImage.material.SetFloat ("_Color3", 392-_Alpha);

		CanvasImage.material.SetFloat ("_ColorX", Heat);

		CanvasImage.material.SetFloat ("_Z", Speed);
		}
		}
	
	}
	
	
	/// <summary>
	/// Clearing ShaderChange before SettingsApply means that a SetupHeat pass which follows takes
	/// the rebuild branch.
	/// </summary>
	void Destroy ()
	{
	ShaderChange = 0;

	SettingsApply();
	}
	

	/// <summary>
	/// Runs only in the editor outside play mode. tempMaterial is destroyed before the activeSelf
	/// and defaultMaterial check, so it is freed even when nothing replaces it. Here the
	/// SpriteRenderer gets HideFlags.None and the Image gets HideInHierarchy, the reverse of
	/// RestoreEditorMaterial.
	/// </summary>
	void PrepareEditorMaterial () 
	{
	if(!Application.isPlaying)
	{
		if(Application.isEditor)
		{
		if(tempMaterial !=null){DestroyImmediate(tempMaterial);}
		
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;}
		}
		}
		}
		}
	}
	
	
	void ResetShaderChange () 
	{
	ShaderChange = 0;

	SettingsApply();
	}
	
	
	/// <summary>
	/// Creates a "Sprites/Default" fallback once, for the restore helpers to use. ActiveChange is
	/// cleared only on the tempMaterial branch; with a ForceMaterial it is left as it was.
	/// </summary>
	void CreateMaterial () 
	{
		if(defaultMaterial == null)
		{defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		
		if(ForceMaterial == null)
		{
		ActiveChange = false;
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.HideInHierarchy;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
		else if(CanvasImage != null){CanvasImage.material = tempMaterial;}
		}
		else
		{
		ForceMaterial.shader = Shader.Find(shader);
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
		else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}
		}
	}
	
	
	/// <summary>
	/// Public entry point that only forwards to SettingsApply, so outside code can trigger a
	/// refresh.
	/// </summary>
	public void CallXUpdate () 
	{
	SettingsApply();
	}
	
	
	/// <summary>
	/// Same assignment as the editor helpers, but with no play-mode check and without destroying
	/// tempMaterial.
	/// </summary>
	void ApplyDefaultMaterialHidden () 
	{
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
	}
	
	
		/// <summary>
		/// Same steps as PrepareEditorMaterial, except the SpriteRenderer material is hidden in the
		/// hierarchy and the Image material is not.
		/// </summary>
		void RestoreEditorMaterial () 
	{
	if(!Application.isPlaying)
	{
		if(Application.isEditor)
		{
		if(tempMaterial !=null){DestroyImmediate(tempMaterial);}
		
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
		}
		}
}
	
	
	/// <summary>
	/// Unlike the lookup in the setup routines, this overwrites both fields whenever the component
	/// exists, even if they are already set.
	/// </summary>
	void FindCanvasComponents () 
	{
	if(gameObject.GetComponent<UnityEngine.UI.Image>() != null){CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();}
	if(gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}
	}
	
	
	/// <summary>
	/// Refreshes only when ActiveUpdate is set; otherwise the call does nothing.
	/// </summary>
	void UpdateMatIfActive () 
	{
	if(ActiveUpdate)
	{
	SettingsApply();
	}
	}
	
	
	/// <summary>
	/// Both renderer types get HideFlags.None here. The method neither destroys tempMaterial nor
	/// checks play mode.
	/// </summary>
	void ApplyDefaultMaterial () 
	{
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
	}
	
	
		/// <summary>
		/// Same body as RestoreEditorMaterial.
		/// </summary>
		void RevertEditorMaterial () 
	{
	if(!Application.isPlaying)
	{
		if(Application.isEditor)
		{
		if(tempMaterial !=null){DestroyImmediate(tempMaterial);}
		
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
		}
		}
}
	
	
	/// <summary>
	/// Setting the flag to 1 skips the rebuild in SetupHeat but allows it in SetupHeatAlternate.
	/// </summary>
	void ChangeShader () 
	{
	ShaderChange = 1;

	SettingsApply();
	}
	
	
		/// <summary>
		/// Same body as RestoreEditorMaterial.
		/// </summary>
		void ResetEditorMaterial () 
	{
	if(!Application.isPlaying)
	{
		if(Application.isEditor)
		{
		if(tempMaterial !=null){DestroyImmediate(tempMaterial);}
		
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
		}
		}
}
	
	
	/// <summary>
	/// Same as CreateMaterial, except that ActiveChange is set to true so setup writes material
	/// values, and tempMaterial stays visible with HideFlags.None.
	/// </summary>
	void CreateActiveMaterial () 
	{
		if(defaultMaterial == null)
		{defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		
		if(ForceMaterial == null)
		{
		ActiveChange = true;
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.None;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
		else if(CanvasImage != null){CanvasImage.material = tempMaterial;}
		}
		else
		{
		ForceMaterial.shader = Shader.Find(shader);
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
		else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}
		}
	}
	
	
	/// <summary>
	/// Same as ApplyDefaultMaterial, except the Image material is hidden in the hierarchy.
	/// </summary>
	void ApplyDefaultMaterialImageHidden () 
	{
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;}
		}
		}
	}
	
	
		/// <summary>
		/// Same body as RestoreEditorMaterial.
		/// </summary>
		void ClearEditorMaterial () 
	{
	if(!Application.isPlaying)
	{
		if(Application.isEditor)
		{
		if(tempMaterial !=null){DestroyImmediate(tempMaterial);}
		
		if(gameObject.activeSelf && defaultMaterial !=null)
		{
		if(CanvasSpriteRenderer !=null){
		{CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
		CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;}
		}
		else if(CanvasImage != null){
		{CanvasImage.material = defaultMaterial;
		CanvasImage.material.hideFlags = HideFlags.None;}
		}
		}
		}
		}
}
	
	
	/// <summary>
	/// Differs from SetupHeat in the flag handling. A ForceMaterial sets ShaderChange to 1, and
	/// tempMaterial is rebuilt only while the flag is 1 and then left at 1. So once the flag is 1
	/// and no ForceMaterial exists, every call destroys and recreates tempMaterial. With the flag
	/// at 0 and no ForceMaterial, no material is created.
	/// </summary>
	void SetupHeatAlternate () 
	{
	
	if(CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null){CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();}if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}

		if(ShaderChange == 0)
		{
		if(ForceMaterial != null)
		{
		ShaderChange = 1;
		
		if(tempMaterial != null)
		{
		DestroyImmediate(tempMaterial);
		}
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
		else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}
		
		ForceMaterial.hideFlags = HideFlags.None;
		ForceMaterial.shader = Shader.Find(shader);
		}
		}
		
		if(ForceMaterial == null)
		{
		if(ShaderChange == 1)
		{
		if(tempMaterial != null)
		{
		DestroyImmediate(tempMaterial);
		}
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.None;
		
		if(CanvasSpriteRenderer !=null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
		else if(CanvasImage != null){CanvasImage.material = tempMaterial;}
		
		ShaderChange = 1;
		}	
		}
		
		if(ActiveChange)
		{
		if(CanvasSpriteRenderer !=null) 
		{{CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1675-_Alpha);}
	if(_2DxFX.ActiveShadow && (AddShadow == true))
	{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		if(ReceivedShadow == true)
		{
		CanvasSpriteRenderer.receiveShadows = true;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 157;
			CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
		}
		else
		{
		CanvasSpriteRenderer.receiveShadows = false;
			CanvasSpriteRenderer.sharedMaterial.renderQueue = 54;
			CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
		}
	}
	else
	{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
	CanvasSpriteRenderer.receiveShadows = false;

	CanvasSpriteRenderer.sharedMaterial.renderQueue = 116;
	CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
	}
	// BlendMode 0 and 2 each match three blocks, and 1, 7 and 8 match one; any other value matches
	// none. Later blocks override earlier ones: for BlendMode 0, _SrcBlend goes 0, then 1, then 0.
	if(BlendMode == 0)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 30);}
	}
	if(BlendMode == 0)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Jelly", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);}
	}
	if(BlendMode == 2)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FireTXT", 7);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 5);}
	}
	if(BlendMode == 2)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/BlackHole", 1);}
	}
	if(BlendMode == 1)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_LightningTXT", 2);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);}
	}
	if(BlendMode == 0)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 91);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", -38);}
	}
	if(BlendMode == 7)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 7);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_ClipLeft", -49);}
	}
	if(BlendMode == 8)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 7);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind4", 0);}
	}
	if(BlendMode == 2)
	{{CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 1);}
		{CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);}
	}

		// "_Distortion" and "_BlendOp" are written last, so they replace the ints set above. For
		// BlendMode 2, "_Distortion" ends as Heat rather than 0.
		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", Heat);

		CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Speed);
	 }
	 else if(CanvasImage !=null)
		{
		// "_SrcBlend" is written twice, so the material ends up holding Heat there rather than
		// 1862 minus _Alpha.
		CanvasImage.material.SetFloat ("_SrcBlend", 1862-_Alpha);

		CanvasImage.material.SetFloat ("_SrcBlend", Heat);

		CanvasImage.material.SetFloat ("_BlendOp", Speed);
		}
		}
	
	}
	
	
	/// <summary>
	/// Same gate as UpdateMatIfActive.
	/// </summary>
	void RefreshShaderIfActive () 
	{
	if(ActiveUpdate)
	{
	SettingsApply();
	}
	}
	
	
	/// <summary>
	/// Same as ChangeShader.
	/// </summary>
	void ChangeShaderAndApply () 
	{
	ShaderChange = 1;

	SettingsApply();
	}
}
