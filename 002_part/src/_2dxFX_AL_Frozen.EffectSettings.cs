/*
 * Drives an effect material for either a SpriteRenderer or a UI Image on the same GameObject, and
 * the SpriteRenderer takes precedence whenever both references are set. The setup methods build a
 * material from the shader named in shader, or retarget an assigned ForceMaterial, and load a
 * texture from Resources. The settings passes then copy _Alpha, _Value1 to _Value4, BlendMode and
 * the shadow toggles into that material. ShaderChange records whether ForceMaterial or a generated
 * tempMaterial is in use, so a pass can swap between them when ForceMaterial is assigned or
 * cleared. The restore methods put defaultMaterial back, and the public Call and Request methods
 * all run the same settings pass.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Frozen : MonoBehaviour
{
    /// <summary>
    /// Puts defaultMaterial back on whichever renderer is cached, and does nothing when the
    /// GameObject is inactive or no default exists yet. activeSelf reads only this object's own
    /// flag, so an active child of an inactive parent still passes. The hide flags are set on the
    /// shared defaultMaterial object, so whichever restore method ran last decides them.
    /// </summary>
    private void ApplyMaterial()
    {
        if (this.gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    // The sprite path is tried first; the Image is used only when no
                    // SpriteRenderer reference is cached.
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Public entry point that reruns the settings pass so that edits to the effect fields reach
    /// the material.
    /// </summary>
    public void CallUpdate() { this.ApplyAlternateEffectSettings(); }
 
    /// <summary>
    /// Editor-only teardown that does nothing in play mode or in a built player.
    /// </summary>
    private void CleanUpInEditor()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            // DestroyImmediate is used because deferred Destroy is not allowed outside play mode
            // in the editor.
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            if (this.gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                    }
                    else if (CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.None;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Loads the effect texture and hands it to the current material before the first settings
    /// pass. The renderer fields are read here before ApplyAlternateEffectSettings looks them up,
    /// so if neither was set beforehand the texture is not assigned on this call.
    /// </summary>
    void Start()
    {
        // Resources.Load returns null when no asset has this name, and the as cast yields null if
        // the asset is not a Texture2D.
        __MainTex2 = Resources.Load("_2dxFX_FrozenTXT") as Texture2D;
        // Resetting the flag lets the first pass below apply ForceMaterial if one is assigned.
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
        else
            if (CanvasImage != null) CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
        this.ApplyAlternateEffectSettings();
    }


	/// <summary>
	/// Same restore as ApplyMaterial, except that the Image path also hides the material from the
	/// hierarchy.
	/// </summary>
	void ApplyDefaultMaterial()
	{
		if (this.gameObject.activeSelf)
        { 
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }

	}
	/// <summary>
	/// Restore variant that leaves defaultMaterial visible in the hierarchy on both paths.
	/// </summary>
	void ApplyVisibleDefaultMaterial()
	{
		if (this.gameObject.activeSelf)
        { 
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }

	}

	/// <summary>
	/// Main settings pass, used by every public entry point. It first fills in any missing renderer
	/// reference, then swaps between ForceMaterial and a generated material, and finally, only when
	/// ActiveChange is set, writes the effect fields into the active material. Writes go through
	/// sharedMaterial, so every renderer sharing that material sees them.
	/// </summary>
	void ApplyAlternateEffectSettings()
	{
		// Cached references are filled only when they are null, so a component assigned earlier is
		// kept; RefreshComponents replaces them instead.
		if ((CanvasImage == null) && (this.gameObject.GetComponent<Image>()) != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if ((CanvasSpriteRenderer == null) && (this.gameObject.GetComponent<SpriteRenderer>()) != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
        // The flag goes to 1 when a forced material is applied and back to 0 when a temporary
        // material replaces it, so each switch of ForceMaterial swaps the material once.
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                // The previously generated material is destroyed before it is replaced, so it is
                // not left orphaned.
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                else
                    if (CanvasImage != null) CanvasImage.material = ForceMaterial;
                ForceMaterial.hideFlags = HideFlags.None;
                
                // Material is a reference type, so changing the shader of ForceMaterial affects
                // every renderer that uses that same material, not only this one.
                ForceMaterial.shader = Shader.Find(shader);
            }
        }
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
            

                // A fresh material is built from the shader named in shader as soon as
                // ForceMaterial has been cleared after being in use.
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                // The generated material is hidden from the hierarchy, unlike the one
                // SetUpMaterial creates.
                if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                else
                    if (CanvasImage != null) CanvasImage.material = tempMaterial;
                ShaderChange = 0;
            }
        }

        // When ActiveChange is false, the material swap above still happens but no effect values
        // are written.
        if (ActiveChange)
        {

            if (CanvasSpriteRenderer != null)
            {
                // The shader receives _Alpha subtracted from a constant: for example, _Alpha 1
                // gives 660 and _Alpha 0 gives 661.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", 661 - _Alpha);
                // Shadows are cast only when both the global _2DxFX.ActiveShadow flag and this
                // component's AddShadow are on; every other combination turns both casting and
                // receiving off.
                if (_2DxFX.ActiveShadow)
                {
                    if (AddShadow)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                           // ReceivedShadow picks both the receive flag and the render queue, so
                           // toggling it moves the sprite to a different queue.
                           if (ReceivedShadow)
                        {
                              CanvasSpriteRenderer.receiveShadows = true;
                          
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 181;
                              CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                          }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                        
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 17;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;


                        // A render queue of -1 tells Unity to use the queue defined by the shader
                        // itself.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -1;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Liquify", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;


                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -1;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Liquify", 1);
                }
                // The BlendMode blocks are separate if statements rather than an else chain.
                // Blocks sharing a value all run in order, and a value with no block, such as 2 or
                // 4 here, leaves these properties as they were.
                if (BlendMode == 0)

                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlurHQ", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -126);
                }
                if (BlendMode == 1)

                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
                }
                if (BlendMode == 3)

                {


                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }


                if (BlendMode == 3)
                {


                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 45);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 21);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipLeft", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 92);

                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                }

                if (BlendMode == 6)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 2);
                }

                // The four generic values are written after the blend mode blocks on every active
                // pass, whatever BlendMode is.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_TimeX", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value4);

            }
            else
            {
                // The UI Image path has no shadow or blend mode handling and receives only the
                // alpha-derived value and the four generic values.
                if (CanvasImage != null)
                {
                    // The same subtraction as the sprite path, with a different base: _Alpha 0.5
                    // gives 1543.5.
                    CanvasImage.material.SetFloat("_SrcBlend", 1544 - _Alpha);
                    CanvasImage.material.SetFloat("_BlendOp", _Value1);
                    CanvasImage.material.SetFloat("Sprites/Default", _Value2);
                    CanvasImage.material.SetFloat("_SrcBlend", _Value3);
                    CanvasImage.material.SetFloat("_SrcBlend", _Value4);

                }
            }
        }

	}

	/// <summary>
	/// Second settings pass with the same structure as ApplyAlternateEffectSettings: component
	/// lookup, then the material swap, then writes gated by ActiveChange. It uses its own property
	/// names and constants.
	/// </summary>
	void ApplyEffectSettings()
	{
		if ((CanvasImage == null) && (this.gameObject.GetComponent<Image>()) != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if ((CanvasSpriteRenderer == null) && (this.gameObject.GetComponent<SpriteRenderer>()) != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
       if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                else
                    if (CanvasImage != null) CanvasImage.material = ForceMaterial;
                ForceMaterial.hideFlags = HideFlags.None;
                
                ForceMaterial.shader = Shader.Find(shader);
            }
        }
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
              
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                else
                    if (CanvasImage != null) CanvasImage.material = tempMaterial;
                ShaderChange = 1;
            }
        }
        if (ActiveChange)
        {

            if (CanvasSpriteRenderer != null)
            {
                // _Alpha again enters subtracted from a constant: with _Alpha 4, the value written
                // is 1300.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 1304 - _Alpha);
                if (_2DxFX.ActiveShadow)
                {
                    if (AddShadow)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                      if (ReceivedShadow)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -99;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 32;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;


                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 101;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;


                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 101;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                    // As in the other pass, each BlendMode test is independent, so value 8 runs
                    // both of its blocks in turn and values such as 4 or 7 run none.
                    if (BlendMode == 0)

                {
               
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                      CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3);
                }
                if (BlendMode == 1)

                {
                 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_NewTeleportation2TXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color3", 0);
                }

                if (BlendMode == 6)
                {
               
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 8);
                }
                if (BlendMode == 5)

                {
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);


                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);

                }
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                }

                if (BlendMode == 8)
                {
                  
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Deep", 65);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom", 67);
                }
                if (BlendMode == 8)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 100);
                }
                    if (BlendMode == 2)
                {
                    
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                }

                if (BlendMode == 3)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
            
                }




                CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Hologram3", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Offset", _Value4);

            }
            else
            {
                if (CanvasImage != null)
                {
                    // On the Image path, _Alpha 0 gives 1297 here.
                    CanvasImage.material.SetFloat("_Value3", 1297 - _Alpha);
                    CanvasImage.material.SetFloat("_OffsetX", _Value1);
                    CanvasImage.material.SetFloat("_BlendOp", _Value2);
                    CanvasImage.material.SetFloat("_DstBlend", _Value3);
                    CanvasImage.material.SetFloat("_Z", _Value4);
                }
            }
        }

	}

	/// <summary>
	/// Installs the effect material on the cached renderer. When no ForceMaterial is set, it uses a
	/// new material from the shader named in shader; otherwise it retargets ForceMaterial to that
	/// shader. defaultMaterial is created once, from Sprites/Default, so the restore methods have a
	/// material to put back.
	/// </summary>
	void SetUpMaterial()
	{
		if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        // ActiveChange is switched on only on this path; with a ForceMaterial it keeps whatever
        // value it had, and that value decides whether the settings passes write anything.
        if (ForceMaterial == null)
    {
            ActiveChange = true;
            // Each call creates a new tempMaterial with hideFlags None, so it is visible in the
            // hierarchy, unlike the HideInHierarchy material made during a swap.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
        else
            if (CanvasImage != null) CanvasImage.material = tempMaterial;
            __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
    }

    else {

            ForceMaterial.shader = Shader.Find(shader);
        // ForceMaterial is hidden here, while the swap in the settings passes makes it visible
        // with HideFlags.None.
        ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
        if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
        else
            if (CanvasImage != null) CanvasImage.material = ForceMaterial;
            __MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
    }

        // Unity's bool conversion is false for a null or destroyed texture, so a failed load skips
        // the texture step.
        if (__MainTex2)
    {
            // Wrap mode is set on the loaded texture itself, so it holds for every material
            // sampling it, and Repeat makes coordinates outside 0 to 1 tile.
            __MainTex2.wrapMode = TextureWrapMode.Repeat;
            if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
        else
            if (CanvasImage != null) CanvasImage.material.SetTexture("_Value1", __MainTex2);



        }

	}

	/// <summary>
	/// Same steps as SetUpMaterial, with its own resource and texture property names.
	/// </summary>
	void SetUpFrozenMaterial()
	{
		if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
    {
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
        else
            if (CanvasImage != null) CanvasImage.material = tempMaterial;
    __MainTex2 = Resources.Load("_Alpha") as Texture2D;
    }

    else {
        ForceMaterial.shader = Shader.Find(shader);
        ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
        if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
        else
            if (CanvasImage != null) CanvasImage.material = ForceMaterial;
    __MainTex2 = Resources.Load("_DstBlend") as Texture2D;
    }
    if (__MainTex2)
    {
            __MainTex2.wrapMode = TextureWrapMode.Repeat;
            if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial.SetTexture("_2dxFX_FrozenTXT", __MainTex2);
        else
            if (CanvasImage != null) CanvasImage.material.SetTexture("_BlendOp", __MainTex2);
    }

	}

    /// <summary>
    /// One of six public aliases in this class that all run ApplyAlternateEffectSettings and differ
    /// only in name.
    /// </summary>
    public void CallRefreshEffect() { this.ApplyAlternateEffectSettings(); }

    /// <summary>
    /// Same sequence as Start, with different resource and property names: load, reset
    /// ShaderChange, assign the texture, then run the settings pass.
    /// </summary>
    private void LoadEffectTexture()
    {
        __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null) CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp", __MainTex2);
        else
            if (CanvasImage != null) CanvasImage.material.SetTexture("2DxFX/AL/Jelly", __MainTex2);
        this.ApplyAlternateEffectSettings();
    }

    public void CallRefreshMaterial() { this.ApplyAlternateEffectSettings(); }

    public void RequestUpdate() { this.ApplyAlternateEffectSettings(); }

    public void RequestMaterialRefresh() { this.ApplyAlternateEffectSettings(); }

    /// <summary>
    /// Unlike the lazy lookup in the settings passes, this replaces a cached reference whenever the
    /// component is found. It keeps the old reference when the component is missing, so a removed
    /// component is not cleared.
    /// </summary>
    private void RefreshComponents()
    {
        Image image = this.gameObject.GetComponent<Image>();
        if (image != null)
            CanvasImage = image;
        SpriteRenderer spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
            CanvasSpriteRenderer = spriteRenderer;
    }

    public void CallUpdateEffect() { this.ApplyAlternateEffectSettings(); }
}
