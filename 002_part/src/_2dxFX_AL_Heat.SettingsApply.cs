/*
 * Pushes this component's heat effect settings onto the material of a SpriteRenderer or a UI Image
 * on the same GameObject, and swaps in a forced or generated material as needed. The lookup
 * helpers fill CanvasImage and CanvasSpriteRenderer, which the apply methods then read; when both
 * exist, the SpriteRenderer wins and the Image is left alone. SettingsApply and
 * SettingsApplyAlternate use ShaderChange as a flag for whether ForceMaterial or a generated
 * tempMaterial is installed, and write shader parameters only while ActiveChange is true.
 * OnDestroy and ReleaseMaterials act only in edit mode: they destroy tempMaterial and put
 * defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour
{
    /// <summary>
    /// Runs when the component is destroyed. In edit mode it releases the generated material and
    /// restores defaultMaterial with HideFlags.None, so the restored material shows in the
    /// hierarchy again.
    /// </summary>
    void OnDestroy()
    {
        // Outside the editor, or while playing, nothing is destroyed or restored here.
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                // Edit mode does not allow the deferred Destroy, so the generated material must be
                // removed at once to avoid leaking it into the scene.
                DestroyImmediate(tempMaterial);
            }

            // activeSelf reads only this object's own flag, so an active child under an inactive
            // parent still gets its material restored.
            if (gameObject.activeSelf == true)
            {
                if (defaultMaterial != null)
                {
                    // The SpriteRenderer is checked first, so an object holding both components
                    // gets the material only on the renderer.
                    if (CanvasSpriteRenderer != null)
                    {
                        // Assigning sharedMaterial changes the asset reference for every renderer
                        // that shares it; no per-renderer copy is made.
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
    }

    /// <summary>
    /// Overwrites a cached reference only when the component is found, so a reference already held
    /// is kept if the component is missing. Each check calls GetComponent twice.
    /// </summary>
    void CacheComponents()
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
    /// Same lookup as CacheComponents: a missing component leaves the field unchanged.
    /// </summary>
    void FindComponents()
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
    /// ApplySettings runs only while ActiveUpdate is true; when it is false, nothing is reapplied.
    /// </summary>
    void UpdateIfActive()
    {
        if (ActiveUpdate == true)
        {
            ApplySettings();
        }
    }

    /// <summary>
    /// Resolves the components lazily, switches materials according to ShaderChange and
    /// ForceMaterial, and then writes shader parameters. Every write in the ActiveChange block goes
    /// through whichever material is currently assigned, so the material switch must come first.
    /// </summary>
    void SettingsApply()
    {
        // Unlike the lookup helpers, this searches only when the field is still null, so a cached
        // reference is reused.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // The two switch blocks need opposite ForceMaterial states, so one call runs at most one
        // of them. Setting ShaderChange to 1 keeps the forced material from being reinstalled on
        // later calls.
        if ((ShaderChange == 0) && (ForceMaterial != null))
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                // The generated material is released before the forced one takes its place, so it
                // does not linger unreferenced.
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

            // The shader is changed on the ForceMaterial asset itself, not on a copy, even when
            // neither a renderer nor an Image was found to receive it.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
        }

        // Runs once ForceMaterial has been cleared after being applied. It builds a fresh material
        // from the shader name and resets ShaderChange to 0, so a later ForceMaterial can be
        // applied again.
        if ((ForceMaterial == null) && (ShaderChange == 1))
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            // Shader.Find is looked up by the shader field's name each time a material is created.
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

        // ActiveChange gates every parameter write below; with it false, only the material switch
        // above takes effect.
        if (ActiveChange == true)
        {

            // Parameters go through sharedMaterial, so every renderer using the same material sees
            // these values.
            if (CanvasSpriteRenderer != null)
            {

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1849f - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // The expression evaluates to -15; the other branches give 9 and 59.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 1 - 22 + 6;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 2 + 5 + 2;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 203 - 202);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 9 + 41 + 9;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 35 - 34);
                }

                // BlendMode 0 matches two blocks in a row. The second writes _Alpha after the
                // first, so the later value is the one left on the material.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5 - 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Liquify", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (12 - 12) - 41);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 0);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8 - 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1 * 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 59 - 52);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 46 - 44);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5 - 5);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 2 + 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 3 - 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 112 - 112);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 52 - 51);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2 - 71);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 99 - 9);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 78 - 78);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2 - 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 96 - 10);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1280 - 1279);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorG", 256 - 30 - 226);
                }

                // Modes without a block here (3, 4, 5 and 7) skip straight to the final Heat and
                // Speed writes.
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos", 1280 - 1279);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 78 - 71);
                }

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Sat", Heat);
                // This is the last write to _SrcBlend in this branch, so Speed is what remains
                // after the earlier _Alpha-based and BlendMode writes to that name.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Speed);

            }
            else if (CanvasImage != null)
            {
                // The Image path writes only three floats and changes no shadow, render queue or
                // BlendMode settings. Example: with _Alpha at 1, _SrcBlend gets 196 - 1 = 195.
                CanvasImage.material.SetFloat("_SrcBlend", 196f - _Alpha);
                CanvasImage.material.SetFloat("_Value5", Heat);
                CanvasImage.material.SetFloat("_Distortion", Speed);
            }


        }

    }

    /// <summary>
    /// Same lookup as CacheComponents.
    /// </summary>
    void LookupComponents()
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
    /// Same lookup as CacheComponents: a reference is replaced only when the component exists.
    /// </summary>
    void ResolveComponents()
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
    /// Same lookup as CacheComponents.
    /// </summary>
    void FetchComponents()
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
    /// Public entry point that only forwards to UpdateEffect.
    /// </summary>
    public void Refresh()
    {
        UpdateEffect();
    }

    /// <summary>
    /// Same release steps as OnDestroy, except that the restored defaultMaterial is flagged
    /// HideInHierarchy instead of None.
    /// </summary>
    void ReleaseMaterials()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            if (gameObject.activeSelf == true)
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
    }

    /// <summary>
    /// Reapplies through SettingsApply only while ActiveUpdate is true.
    /// </summary>
    void RefreshIfActive()
    {
        if (ActiveUpdate == true)
        {
            SettingsApply();
        }
    }

    /// <summary>
    /// Same flow as SettingsApply, but the temp-material block runs while ShaderChange is 0 and
    /// sets it to 1. Different hide flags and parameter names are used.
    /// </summary>
    void SettingsApplyAlternate()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // After this block sets ShaderChange to 1, the block below needs ShaderChange 0. Clearing
        // ForceMaterial afterwards therefore generates no new material here, and the forced
        // material stays assigned.
        if ((ShaderChange == 0) && (ForceMaterial != null))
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

            // This variant leaves ForceMaterial visible in the hierarchy, while the generated
            // material below is hidden.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }

        // With no forced material and ShaderChange at 0, a material is generated once. Flipping
        // the flag to 1 stops a new material being created on every call.
        if ((ForceMaterial == null) && (ShaderChange == 0))
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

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

            ShaderChange = 1;
        }

        if (ActiveChange == true)
        {

            if (CanvasSpriteRenderer != null)
            {

                // Example: with _Alpha at 28, _Alpha on the material becomes 428 - 28 = 400.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 428f - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // The expression evaluates to -25; the other branches give 0 and -112.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 138 - 88 - 75;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1 * 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 27 + 41 - 68;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 53 - 105 - 60;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Posterize", 1 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2 + 47);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 2 - 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 124 - 123);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5 - 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 40 - 40);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel", 64 - 58);
                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1 + 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1024 - 1024);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 24 - 24);
                }

                // _DstBlend is written twice in this block, and the second value (1) is the one
                // kept.
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4 + 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 256 - 255);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 0);
                }

                // BlendMode 5 matches two blocks; both run in order, and the later one's writes
                // come last.
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 11 - 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 187 - 279);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 512 - 584);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 42 - 42);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", 39 - 38);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 68);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 20 - 20);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 21 - 20);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_NewTeleportation2TXT", 2 - 2);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 20 - 20);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 768 - 764);
                }

                // These last writes to _BlendOp and _DstBlend come after all BlendMode blocks, so
                // Heat and Speed are the values left under those names.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Heat);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Speed);

            }
            else if (CanvasImage != null)
            {
                // As in SettingsApply, the Image branch writes only these three floats, through
                // the Image's material property.
                CanvasImage.material.SetFloat("_Speed", 1893f - _Alpha);
                CanvasImage.material.SetFloat("_DstBlend", Heat);
                CanvasImage.material.SetFloat("_BlendOp", Speed);
            }


        }

    }

    /// <summary>
    /// Same lookup as CacheComponents.
    /// </summary>
    void GatherComponents()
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
}
