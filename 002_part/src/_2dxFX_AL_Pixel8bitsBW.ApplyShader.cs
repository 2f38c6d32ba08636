/*
 * Attaches a material to the GameObject's SpriteRenderer or UI Image and copies the component's
 * fields into that material's properties. ApplyShader and ApplyShaderSettings follow the same
 * path: fill any empty component references, then, while ShaderChange is 0, either install
 * ForceMaterial or build a new tempMaterial from Shader.Find(shader), and set ShaderChange to 1 so
 * that step runs once until ResetShader clears it. Only when ActiveChange is true do they go on to
 * write shadow, render-queue, blend and control values. A SpriteRenderer is always preferred over
 * an Image. The remaining methods re-cache components, forward to UpdateInEditor, or put
 * defaultMaterial back with different hideFlags.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour
{
    /// <summary>
    /// Three stages in order: cache components, install a material once per ShaderChange cycle,
    /// then write properties if ActiveChange is set. The property names and constants differ from
    /// ApplyShaderSettings, so whichever of the two ran last decides the material's state.
    /// </summary>
    void ApplyShader()
    {
        //Canvas
        if (CanvasImage == null)
        {
            // The lookup only runs while the reference is empty, so a reference cached earlier is
            // kept even if the component has since changed.
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();
        }
        //SpriteRenderer
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        //Shader change
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // ForceMaterial is an existing asset, so it is assigned as-is instead of cloned.
            // ActiveChange is set, so the property writes below reach it.
            ShaderChange = 1;
            // DestroyImmediate is used because it also works outside play mode. The earlier
            // generated material is removed before the forced one replaces it.
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            // The SpriteRenderer wins when both components exist. If neither exists, nothing is
            // assigned, but ShaderChange is already 1, so the install step will not retry until
            // ResetShader.
            if (CanvasSpriteRenderer != null)
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            else if (CanvasImage != null)
                CanvasImage.material = ForceMaterial;
            ForceMaterial.hideFlags = HideFlags.None;
            // The forced material's own shader is swapped, which changes that asset for every
            // renderer that uses it.
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }
        //Default material change
        if (ForceMaterial == null && ShaderChange == 0)
        {
            // The ForceMaterial block above sets ShaderChange to 1, so at most one of the two
            // install blocks runs in a single call.
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            // Each rebuild makes a fresh Material, so the previous tempMaterial has to be
            // destroyed first, as it is just above, or it would stay alive unreferenced.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            else if (CanvasImage != null)
                CanvasImage.material = tempMaterial;
            // Unlike the forced path, this path does not set ActiveChange, so the writes below
            // depend on ActiveChange already being true.
            ShaderChange = 1;
        }
        // Writes go to sharedMaterial, not a per-renderer copy, so when ForceMaterial is installed
        // every object that shares it sees these values.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 11 - _Alpha);
                //Activate Shadow
                if (_2DxFX.ActiveShadow && (AddShadow))
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 141;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -156;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1);
                    }
                }
                else
                {
                    // With shadows off, both casting and receiving are turned off and the render
                    // queue is set to 10, whatever it was before.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 10;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/MetalFX", 1);
                }
                // The BlendMode checks are separate ifs, not else-if, and run top to bottom, so a
                // later write to the same property wins. For BlendMode 0 the three writes leave
                // _Alpha at -125. BlendMode 5, and any value above 8, matches no block here.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -125);
                }
                if (BlendMode == 1)
                {
                    // BlendMode 1 also matches the block at 115. After both, _DstBlend ends at 87
                    // (not 0) and _SrcBlend stays 1.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                if (BlendMode == 3)
                {
                    // For BlendMode 3 these are the only writes, but _SrcBlend is replaced again
                    // by _Offset2 at 136.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 61);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", -35);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 87);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 0);
                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/GoldenFX", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 8);
                }
                //Control Shader
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Size);
                // The control writes come after every BlendMode block, so _Value3 and _SrcBlend
                // always end as _Offset and _Offset2. They replace values set above, for example
                // the shadow branch's _Value3 or _SrcBlend from BlendMode 1, 3, 6 or 7.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", _Offset);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Offset2);
                // The null check guards the sprite.texture access. These settings change the
                // texture itself, so every user of that texture sees point filtering and the new
                // mip bias.
                if (CanvasSpriteRenderer.sprite != null)
                {
                    CanvasSpriteRenderer.GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1779;
                    CanvasSpriteRenderer.GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
                }
            }
            else
            {
                //Alpha
                if (CanvasImage != null)
                {
                    // An Image receives none of the shadow, queue or blend changes, only these
                    // four floats. Example: _Alpha 5 writes 1780 to _SrcBlend, which _Offset2 then
                    // replaces; _DstBlend likewise ends as _Offset, not _Size.
                    CanvasImage.material.SetFloat("_SrcBlend", 1785 - _Alpha);
                    CanvasImage.material.SetFloat("_DstBlend", _Size);
                    CanvasImage.material.SetFloat("_DstBlend", _Offset);
                    CanvasImage.material.SetFloat("_SrcBlend", _Offset2);
                }
            }
        }
    }
    /// <summary>
    /// Clearing ShaderChange lets the next material pass install a material again before
    /// UpdateInEditor is called.
    /// </summary>
    void ResetShader()
    {
        ShaderChange = 0;
        UpdateInEditor();
    }

    /// <summary>
    /// Unlike the null-guarded lookups, this overwrites a cached reference whenever the component
    /// is present. A missing component leaves the old reference as it was.
    /// </summary>
    void CacheComponents()
    {
        if (gameObject.GetComponent<Image>() != null)
            CanvasImage = gameObject.GetComponent<Image>();

        if (gameObject.GetComponent<SpriteRenderer>() != null)
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// ActiveUpdate only decides whether ApplyShaderSettings runs; ActiveChange still decides
    /// whether it writes any properties.
    /// </summary>
    void RefreshIfActive()
    {
        if (ActiveUpdate)
        {
            ApplyShaderSettings();
        }
    }

    public void UpdateShader()
    {
        UpdateInEditor();
    }

    /// <summary>
    /// Setting ShaderChange to 1 makes both install blocks skip, so the current material is kept
    /// until ResetShader clears the flag.
    /// </summary>
    void ForceShaderChange()
    {
        ShaderChange = 1;
        UpdateInEditor();
    }

    /// <summary>
    /// Same cache-install-write sequence as ApplyShader, but ForceMaterial is hidden in the
    /// hierarchy here rather than given HideFlags.None, and the property names and constants
    /// differ.
    /// </summary>
    void ApplyShaderSettings()
    {
        //Canvas
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();
        }
        //SpriteRenderer
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        //Shader change
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // The forced material replaces any generated one. ActiveChange is set, so the
            // properties below are written onto it.
            ShaderChange = 1;
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            if (CanvasSpriteRenderer != null)
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            else if (CanvasImage != null)
                CanvasImage.material = ForceMaterial;
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }
        //Default material change
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            else if (CanvasImage != null)
                CanvasImage.material = tempMaterial;
            ShaderChange = 1;
        }
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // Example: _Alpha 1 writes 918 to _DstBlend. BlendModes 0, 3, 5 and 6 later
                // overwrite it; modes 1, 2, 4, 7 and 8 keep it.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 919 - _Alpha);
                //Activate Shadow
                if ((_2DxFX.ActiveShadow) && (AddShadow))
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // Render queue -45 when receiving shadows, 114 when not, and -131 at 259 with
                    // shadows off.
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -45;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 114;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -131;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 1);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -117);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Blur", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
                }
                if (BlendMode == 3)
                {
                    // For BlendMode 3, _OffsetY goes from 0 to 8 and _DstBlend ends at 0.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -70);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -124);
                }
                if (BlendMode == 5)
                {
                    // For BlendMode 5, _SrcBlend ends at -37 after the two writes of 1 at 290 and
                    // 291.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -37);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                if (BlendMode == 6)
                {
                    // For BlendMode 6, _SrcBlend goes from 3 to 1 and _BlendOp, set to 0 at 309,
                    // is replaced by _Size just below.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 7);
                }
                //Control Shader
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Size);
                // As in ApplyShader, the control writes run last, so _BlendOp, _Alpha and _Z
                // always end as _Size, _Offset and _Offset2 for a SpriteRenderer.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Offset);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Offset2);
                if (CanvasSpriteRenderer.sprite != null)
                {
                    // The mip bias is 24 here and 1779 in ApplyShader, so the texture keeps
                    // whichever method ran last.
                    CanvasSpriteRenderer.GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 24;
                    CanvasSpriteRenderer.GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
                }
            }
            else
            {
                //Alpha
                if (CanvasImage != null)
                {
                    // Example: _Alpha 19 writes 700 to _DstBlend. The other three values go to
                    // separate properties, so nothing here is overwritten.
                    CanvasImage.material.SetFloat("_DstBlend", 719 - _Alpha);
                    CanvasImage.material.SetFloat("_BlendOp", _Size);
                    CanvasImage.material.SetFloat("_Value2", _Offset);
                    CanvasImage.material.SetFloat("_SrcBlend", _Offset2);
                }
            }
        }
    }

    /// <summary>
    /// activeSelf looks only at this object's own flag, not its parents. tempMaterial is not
    /// destroyed here, so it stays referenced and can be reinstalled only after ShaderChange is
    /// cleared.
    /// </summary>
    void RestoreDefaultMaterial()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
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

    /// <summary>
    /// Differs from RestoreDefaultMaterial only in leaving the SpriteRenderer's material with
    /// HideFlags.None; the Image branch still hides it.
    /// </summary>
    void ResetDefaultMaterial()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
            }
        }
    }

    /// <summary>
    /// Runs only in the editor outside play mode. It destroys the generated material before putting
    /// defaultMaterial back, so the renderer is never left pointing at a destroyed material.
    /// </summary>
    void CleanupEditorMaterial()
    {
        if (!Application.isPlaying)
        {
            if (Application.isEditor)
            {
                // After DestroyImmediate, Unity's null check on tempMaterial returns true, so
                // later install passes skip destroying it again.
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if ((gameObject.activeSelf) && (defaultMaterial != null))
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
    }

    /// <summary>
    /// Same overwrite-when-present lookup as CacheComponents.
    /// </summary>
    void FindComponents()
    {
        if (gameObject.GetComponent<Image>() != null)
            CanvasImage = gameObject.GetComponent<Image>();

        if (gameObject.GetComponent<SpriteRenderer>() != null)
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Same overwrite-when-present lookup as CacheComponents.
    /// </summary>
    void AssignComponents()
    {
        if (gameObject.GetComponent<Image>() != null)
            CanvasImage = gameObject.GetComponent<Image>();

        if (gameObject.GetComponent<SpriteRenderer>() != null)
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Same gate as RefreshIfActive: nothing runs unless ActiveUpdate is set.
    /// </summary>
    void RefreshWhenActive()
    {
        if (ActiveUpdate)
        {
            ApplyShaderSettings();
        }
    }

    /// <summary>
    /// Unity calls this when the component or its object is disabled. Because of the activeSelf
    /// check, defaultMaterial is put back only while this object's own active flag is still set,
    /// and it is left visible with HideFlags.None.
    /// </summary>
    void OnDisable()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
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

    /// <summary>
    /// Same as RestoreDefaultMaterial: defaultMaterial goes back hidden in the hierarchy, and
    /// nothing happens when defaultMaterial is null or the object is inactive.
    /// </summary>
    void ApplyDefaultMaterial()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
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
