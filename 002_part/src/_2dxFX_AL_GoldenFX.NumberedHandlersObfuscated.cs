/*
 * Puts a material built from the `shader` path onto a SpriteRenderer or UI Image on the same
 * GameObject, pushes alpha, Golden, shadow and blend values into it, and puts `defaultMaterial`
 * back when disabled. The enable-style methods find the two components and then assign either a
 * newly created `tempMaterial` or the given `ForceMaterial`. `OnEnable7` and `OnEnable1` use the
 * `ShaderChange` flag to decide whether the material is rebuilt, and `ActiveChange` to decide
 * whether values are written. The disable-style methods undo that assignment, and some of them
 * first destroy `tempMaterial` in edit mode. Every assignment checks the SpriteRenderer first, so
 * the Image is used only when no SpriteRenderer has been found.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GoldenFX : MonoBehaviour {

    /// <summary>
    /// Gates the value-writing part of OnEnable7 and OnEnable1; OnEnable52 sets it true and
    /// OnEnable27 and OnEnable13 set it false whenever they build a new tempMaterial.
    /// </summary>
    [HideInInspector]
    public bool ActiveChange = true;
    /// <summary>
    /// Only matters together with _2DxFX.ActiveShadow: both must be true for the shadow-casting
    /// branches to run.
    /// </summary>
    [HideInInspector]
    public bool AddShadow = true;
    /// <summary>
    /// Passed to Shader.Find for every new tempMaterial and whenever ForceMaterial's shader is
    /// replaced.
    /// </summary>
    string shader = "2DxFX/AL/GoldenFX";

    /// <summary>
    /// Range limits only the inspector slider, not values assigned from code; the code subtracts it
    /// from a constant, so _Alpha 1 in OnEnable7 gives 1772 - 1 = 1771.
    /// </summary>
    [HideInInspector]
    [Range(0,1)]
    public float _Alpha = 1;


    /// <summary>
    /// Written to the material unchanged as a float, after the blend values, so it is the last
    /// value set under that property name.
    /// </summary>
    [HideInInspector]
    [Range(0.001f, 4f)]
    public float Golden = 1;

    /// <summary>
    /// Clearing this stops the per-frame work in Update10 without disabling the component.
    /// </summary>
    [HideInInspector]
    public bool ActiveUpdate = true;

    /// <summary>
    /// Edit-mode cleanup that destroys tempMaterial and restores defaultMaterial, hiding it in the
    /// inspector on a SpriteRenderer but leaving it visible on an Image.
    /// </summary>
    void OnDisable18 () {        
        // Destroy cannot be used outside play mode, so the temp material is freed with
        // DestroyImmediate and only when the editor is not playing.
        if(!Application.isPlaying && Application.isEditor)
        {
            if(tempMaterial != null)
            DestroyImmediate(tempMaterial);
            // activeSelf is still true when only the component is disabled, so the default
            // material is restored in that case but not when the whole object is switched off.
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if(CanvasSpriteRenderer != null) {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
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
    /// Looks up each component only if its field is null, so references set earlier are kept, then
    /// reapplies a material depending on ShaderChange and ForceMaterial, and finally writes values
    /// when ActiveChange is true.
    /// </summary>
    void OnEnable7 () {
        if (CanvasImage == null)
        {
            if(gameObject.GetComponent<Image>()!= null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }
            // With ShaderChange at 0 and a ForceMaterial given, the temp material is dropped and
            // ForceMaterial takes its place with its shader reset; ShaderChange stays 0, so this
            // repeats on every call.
            if (ShaderChange == 0) {
            if (ForceMaterial != null) {
                ShaderChange = 0;
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if(CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

               ForceMaterial.hideFlags = HideFlags.None;
               ForceMaterial.shader = Shader.Find(shader);
            }
        }
        // A fresh temp material is built only when no ForceMaterial exists and ShaderChange is 1;
        // resetting it to 0 afterwards means the next call does not rebuild again.
        if (ForceMaterial == null) {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                // The previous temp material is destroyed just above, so only one temp material
                // per component is left alive by this path.
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.None;
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                    }
                    else if (CanvasImage != null)
                    {
                        CanvasImage.material = tempMaterial;
                    }

                ShaderChange = 0;   
            }
        }

        // The SpriteRenderer path sets alpha, shadows, render queue, blend integers and Golden;
        // the Image path sets only two floats.
        if (ActiveChange == true) {
            if (CanvasSpriteRenderer != null)
            {
                    // The shared material is written, so every renderer using the same material
                    // sees the change; with _Alpha 0.25 the value is 1772 - 0.25 = 1771.75.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1772 - _Alpha);

                    // The shadow-receiving and non-receiving cases differ only in render queue and
                    // in which integer property is written.
                    if (_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -151;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 61;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -87;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                    }

                // These are separate ifs, not else-ifs, so every block matching BlendMode runs in
                // order and later writes override earlier ones. With BlendMode 3, _DstBlend
                // becomes 5, then 6, then -82, then 8, ending at 8. A BlendMode with no block,
                // such as 1, leaves these properties untouched.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 20);
                    
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                    
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 4);
                    
                }

                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Ghost", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color3", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -82);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Negative", 26);
                    
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Liquid", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BurnFX", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -49);
                    
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 7);
                }


                // Runs after all BlendMode blocks, so with BlendMode 3 the _SrcBlend value of 3
                // set above ends up replaced by Golden.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Golden);

            }
            else if (CanvasImage != null)
            {

                    // With _Alpha 1 this writes 1737 - 1 = 1736; the Image path skips shadow,
                    // render queue and BlendMode handling.
                    CanvasImage.material.SetFloat("_DstBlend", 1737 - _Alpha);

                CanvasImage.material.SetFloat("_SrcBlend", Golden);
            }
        }
	}

    void Update10 () {
        if (ActiveUpdate == true)
        {
            __BB_OBFUSCATOR_94();
        }
    }

    /// <summary>
    /// Because ShaderChange is zeroed first, OnEnable7 takes the ForceMaterial branch if one is set
    /// and skips the temp-material rebuild, which needs ShaderChange 1.
    /// </summary>
    void ForceShader()
    {
        ShaderChange = 0;
        OnEnable7();
    }


    /// <summary>
    /// Same restore as OnDisable18 but with no edit-mode check and no destruction of tempMaterial,
    /// so it also runs during play and leaves the temp material alive.
    /// </summary>
    void OnDisable29() {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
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
    /// Creates defaultMaterial only once, on the first call that finds it null, then assigns either
    /// a new tempMaterial or ForceMaterial with its shader reset and hidden in the inspector.
    /// </summary>
    void OnEnable52() {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_SrcBlend"));
        }
        if (ForceMaterial == null)
        {
            // Turning ActiveChange on here lets the next OnEnable7 or OnEnable1 call write values
            // into the new temp material.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInInspector;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
        }
    }


    /// <summary>
    /// Same edit-mode cleanup as OnDisable18, except the restored material stays visible on a
    /// SpriteRenderer too.
    /// </summary>
    void OnDisable3() {
        if(!Application.isPlaying && Application.isEditor)
        {
            if(tempMaterial != null)
            DestroyImmediate(tempMaterial);
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if(CanvasSpriteRenderer != null) {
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
        }
    }

    /// <summary>
    /// Play-mode restore like OnDisable29, hiding the default material on a SpriteRenderer and
    /// leaving it visible on an Image.
    /// </summary>
    void OnDisable41() {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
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
    /// Follows OnEnable7 with the flag logic reversed. Applying ForceMaterial sets ShaderChange to
    /// 1, so a second call skips it until ForceShader14 resets the flag. Without a ForceMaterial, a
    /// ShaderChange of 0 rebuilds the temp material on every call.
    /// </summary>
    void OnEnable1() {
        if (CanvasImage == null)
        {
            if(gameObject.GetComponent<Image>()!= null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }
            if (ShaderChange == 0) {
            if (ForceMaterial != null) {
                ShaderChange = 1;
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if(CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

               ForceMaterial.hideFlags = HideFlags.None;
               ForceMaterial.shader = Shader.Find(shader);
            }
        }
        if (ForceMaterial == null) {
            if (ShaderChange == 0)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.None;
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                    }
                    else if (CanvasImage != null)
                    {
                        CanvasImage.material = tempMaterial;
                    }

                ShaderChange = 0;   
            }
        }

        // Every SpriteRenderer case here turns receiveShadows off, and casting is switched Off
        // when shadows are not wanted, unlike OnEnable7 which leaves it On.
        if (ActiveChange == true) {
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1330 - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true) {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true) {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 117;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 51;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 63;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                }

                // BlendMode 0 matches four blocks, so _BlendOp goes 1, 5, 3, 8 and ends at 8,
                // while _SrcBlend goes 95 then -122.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 95);
                    
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    
                }
                if (BlendMode == 6) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                    
                }
                if (BlendMode == 6) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    
                }
                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_offset", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -122);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", -71);
                    
                }
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 94);
                    
                }
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Hole", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
                    
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                }

                // Written after the BlendMode blocks, so Golden replaces the _DstBlend values they
                // set.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Golden);

            }
            else if (CanvasImage != null)
            {

                    // With _Alpha 1 this writes 270 - 1 = 269, and Golden goes to _Color1 instead
                    // of a blend property.
                    CanvasImage.material.SetFloat("_SrcBlend", 270 - _Alpha);
                CanvasImage.material.SetFloat("_Color1", Golden);
            }
        }
    }

    /// <summary>
    /// Like OnEnable52, but it clears ActiveChange, so later OnEnable7 and OnEnable1 calls skip
    /// writing values until it is set again. It also hides tempMaterial and leaves ForceMaterial
    /// visible.
    /// </summary>
    void OnEnable27() {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInInspector;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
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
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
        }
    }

    public void forceshader() {
        __BB_OBFUSCATOR_24();
    }

    /// <summary>
    /// Edit-mode cleanup that keeps the restored material visible on a SpriteRenderer but hides it
    /// on an Image.
    /// </summary>
    void OnDisable8() {
        if(!Application.isPlaying && Application.isEditor)
        {
            if(tempMaterial != null)
            DestroyImmediate(tempMaterial);
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if(CanvasSpriteRenderer != null) {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                    }
                    else if(CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInInspector;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the enable methods, this looks up both components even if the fields are already set;
    /// a missing component leaves its field unchanged rather than nulling it.
    /// </summary>
    void Start10() {
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Edit-mode cleanup that hides the restored default material on both renderer types.
    /// </summary>
    void OnDisable11() {
        if(!Application.isPlaying && Application.isEditor)
        {
            if(tempMaterial != null)
            DestroyImmediate(tempMaterial);
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if(CanvasSpriteRenderer != null) {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
                    }
                    else if(CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInInspector;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same as OnEnable27 except tempMaterial stays visible in the inspector and ForceMaterial is
    /// hidden.
    /// </summary>
    void OnEnable13() {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInInspector;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
        }
    }

    /// <summary>
    /// Zeroing ShaderChange before OnEnable1 makes an existing ForceMaterial be reapplied once, or
    /// a temp material be rebuilt when there is none.
    /// </summary>
    void ForceShader14()
    {
        ShaderChange = 0;
        OnEnable1();
    }

    /// <summary>
    /// Play-mode restore with no tempMaterial cleanup, leaving the material visible on a
    /// SpriteRenderer and hidden on an Image.
    /// </summary>
    void OnDisable15() {
        if (gameObject.activeSelf)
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
                    CanvasImage.material.hideFlags = HideFlags.HideInInspector;
                }
            }
        }
    }
}
