/*
 * Attaches a material built on the shader named in `shader` to this object's SpriteRenderer or,
 * failing that, its UI Image, then writes the component's settings into that material. The
 * material is either the user-supplied ForceMaterial or a per-object tempMaterial created here.
 * ShaderChange records which of the two is in place (1 while ForceMaterial is applied, 0 after
 * tempMaterial is made) and ActiveChange gates the parameter writes. InitializeMaterials sets up
 * the first material, the settings passes run through the ActiveUpdate-gated wrappers, and the
 * restore methods put defaultMaterial back while the object is active.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel : MonoBehaviour
{
    /// <summary>
    /// Resolves the renderers, swaps materials if ForceMaterial has been set or cleared since the
    /// last pass, then pushes _Alpha, _Offset, shadow, render-queue and BlendMode values into the
    /// active material. When both a SpriteRenderer and an Image exist, the SpriteRenderer is always
    /// the one used.
    /// </summary>
    private void ApplyPixelSettings()
    {
        // The lookups are lazy: a reference already cached is kept even if a different component
        // is now present.
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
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
        // ShaderChange 0 with a non-null ForceMaterial means ForceMaterial has just been assigned.
        // The switch runs once, and ShaderChange 1 stops it from repeating on later passes.
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                // Destroys the generated material before ForceMaterial takes its place, so this
                // component leaves no orphaned tempMaterial behind.
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                if (CanvasSpriteRenderer != null)
                {
                    // sharedMaterial is the asset itself, so every later parameter write in this
                    // pass also reaches any other renderer that uses ForceMaterial.
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                // The shader is replaced on the ForceMaterial object itself, so the assigned
                // material keeps the effect shader even after it is detached.
                ForceMaterial.shader = Shader.Find(shader);
                ActiveChange = true;
            }
        }
        // This is the reverse transition. ForceMaterial was cleared while it was still in place
        // (ShaderChange 1), so a fresh private material is built and the flag goes back to 0.
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                // A new Material per object keeps later parameter writes local to this renderer.
                // The destroy just above keeps this path to one generated material at a time.
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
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
        // Settings reach the material only after ActiveChange is set. That happens when
        // ForceMaterial is applied above or when InitializeMaterials creates tempMaterial.
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // _DstBlend receives the inverse of _Alpha, so an _Alpha of 10 writes 1980.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1990 - _Alpha);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Offset);
                // Shadows are cast only when the global _2DxFX.ActiveShadow switch and this
                // object's AddShadow are both true. ReceivedShadow then chooses between the two
                // render-queue and receive settings.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -159;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 43;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -27;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                }
                // Each BlendMode check is a separate if, so several blocks can run for one mode in
                // source order, and the last write to a property wins. For mode 0, _Value3 ends at
                // 1. For mode 1, _DstBlend ends at -54, _BlendOp at -27 and _SrcBlend at 3. Modes
                // 5 and above 6 write nothing here.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Cartoon", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 26);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", 0);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -54);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 104);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -27);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipUp", 6);
                }
                // This goes through GetComponent rather than the cached field and changes the
                // sprite's texture object itself. Point filtering and the bias therefore apply
                // wherever that texture is drawn, and a SpriteRenderer with no sprite would fail
                // here.
                GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1161;
                GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
            }
            else if (CanvasImage != null)
            {
                // The UI Image path receives only the two float values. Shadow, render-queue,
                // blend-mode and texture settings apply to SpriteRenderer targets alone.
                CanvasImage.material.SetFloat("_Value3", _Alpha);
                CanvasImage.material.SetFloat("_Alpha", _Offset);
            }
        }
    }
    /// <summary>
    /// Unlike the lazy lookups in the settings passes, this overwrites a cached reference whenever
    /// the component exists. A missing component leaves its field as it was rather than setting it
    /// to null.
    /// </summary>
    private void FindRenderers()
    {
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
    /// Follows the same material-switching steps as ApplyPixelSettings but writes a different set
    /// of properties and numbers. In the ForceMaterial branch it clears ActiveChange, so the
    /// parameter block below is skipped until something sets ActiveChange again.
    /// </summary>
    private void ApplyPixelSettingsAlternate()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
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
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);
                ActiveChange = false;
            }
        }
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                tempMaterial = new Material(Shader.Find(shader));
                // Unlike the main pass, the rebuilt material here is left visible in the hierarchy
                // (HideFlags.None).
                tempMaterial.hideFlags = HideFlags.None;
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 1;
            }
        }
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // _Value2 receives the inverse of _Alpha, so an _Alpha of 10 writes 1423.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", 1433 - _Alpha);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", _Offset);
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 128;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 177;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 53;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                // As in the main pass, the independent BlendMode checks run in source order and
                // later writes win. For mode 1, _SrcBlend ends at 1 and _BlendOp at 7, and for
                // mode 4, _DstBlend ends at 3. Mode 5 writes nothing.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 26);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 3);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", -67);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -55);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 44);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 6);
                }
                GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1364;
                GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
            }
            else if (CanvasImage != null)
            {
                // The Image path uses different property names from the main pass: _DstBlend and
                // _Alpha instead of _Value3 and _Alpha.
                CanvasImage.material.SetFloat("_DstBlend", _Alpha);
                CanvasImage.material.SetFloat("_Alpha", _Offset);
            }
        }
    }
    private void UpdateWhenActive()
    {
        if (ActiveUpdate == true)
        {
            __BB_OBFUSCATOR_73();
        }
    }
    private void CacheRenderers()
    {
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
    }
    public void Refresh()
    {
        __BB_OBFUSCATOR_41();
    }
    private void LookUpRenderers()
    {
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
    /// Puts defaultMaterial back on whichever renderer was cached, SpriteRenderer first, and makes
    /// it visible in the hierarchy. It does nothing on an inactive object or when defaultMaterial
    /// is null.
    /// </summary>
    private void RestoreDefaultMaterial()
    {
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
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }
    /// <summary>
    /// Matches RestoreDefaultMaterial except that the material is hidden in the hierarchy on the
    /// SpriteRenderer path. The Image path still clears the flags to None.
    /// </summary>
    private void RestoreDefaultMaterialHidden()
    {
        if (gameObject.activeSelf)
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
    private void ResetToDefaultMaterial()
    {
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
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }
    private void UpdateWhenActiveAlternate()
    {
        if (ActiveUpdate == true)
        {
            __BB_OBFUSCATOR_12();
        }
    }
    public void Reapply()
    {
        __BB_OBFUSCATOR_114();
    }
    public void Rebuild()
    {
        __BB_OBFUSCATOR_45();
    }
    /// <summary>
    /// Clearing ShaderChange first means a settings pass that finds a non-null ForceMaterial treats
    /// it as newly assigned and reapplies it.
    /// </summary>
    private void ResetShader()
    {
        ShaderChange = 0;
        __BB_OBFUSCATOR_112();
    }
    /// <summary>
    /// Gates the main settings pass. While ActiveUpdate is false, changes to _Alpha, _Offset or
    /// BlendMode do not reach the material through this method.
    /// </summary>
    private void UpdatePixel()
    {
        if (ActiveUpdate == true)
        {
            ApplyPixelSettings();
        }
    }
    private void ResetToDefaultMaterialHidden()
    {
        if (gameObject.activeSelf)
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
    /// <summary>
    /// Setting ShaderChange to 1 means that, with ForceMaterial null, the next settings pass
    /// destroys and rebuilds tempMaterial.
    /// </summary>
    private void ForceShaderChange()
    {
        ShaderChange = 1;
        __BB_OBFUSCATOR_12();
    }
    /// <summary>
    /// Creates defaultMaterial only once, then attaches either a new tempMaterial or the
    /// shader-updated ForceMaterial to the cached renderer. The renderer fields must already be
    /// resolved, or no renderer receives the material.
    /// </summary>
    private void InitializeMaterials()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_Z"));
        }
        if (ForceMaterial == null)
        {
            // ActiveChange is raised only on the tempMaterial path. With a ForceMaterial, the flag
            // stays as it was until a settings pass applies that material.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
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
            // The shader on ForceMaterial is replaced before assignment, altering that shared
            // material for every user of it.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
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
}
