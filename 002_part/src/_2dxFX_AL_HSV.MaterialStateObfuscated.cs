/*
 * Drives the material of a sprite or UI image: renderer fields are filled from components on the
 * same GameObject, a material is chosen (a supplied ForceMaterial or a freshly built tempMaterial
 * using the shader named by the shader field), and shader properties are then written from _Alpha,
 * _HueShift, _Saturation, _ValueBrightness and BlendMode. A SpriteRenderer takes precedence over
 * an Image whenever both are found. ShaderChange is state shared by the update methods and the
 * reset helpers: it decides which material branch runs, and the reset helpers set it to 0 before
 * their follow-up call. ActiveChange, which SetupMaterial sets when there is no ForceMaterial,
 * gates every property write. SetupMaterial assigns nothing while both renderer fields are null,
 * so renderers need to be found before it runs.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public partial class _2dxFX_AL_HSV : MonoBehaviour {

    /// <summary>
    /// Caches renderers lazily, settles which material the renderer uses, then writes shader
    /// properties to it if ActiveChange is set; the sprite renderer path returns early, so an Image
    /// on the same object gets no writes.
    /// </summary>
    private void UpdateMaterialState()
    {
        // Lookups run only while a field is null, so an existing reference is not replaced here;
        // FindRenderers, by contrast, overwrites both fields.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // On the first pass with a supplied material, ShaderChange becomes 1, so this block runs
        // once until a reset helper sets it back to 0. The previous tempMaterial is destroyed
        // because the renderer stops using it.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null) DestroyImmediate(tempMaterial);
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            // The shader is applied after assignment; Shader.Find returns null when no shader by
            // that name is loaded.
            ForceMaterial.shader = Shader.Find(shader);
        }
        // Because ShaderChange stays 0 here, this branch repeats on every call while ForceMaterial
        // is null, destroying and rebuilding tempMaterial each time. The two blocks never both run
        // in one call, since their ForceMaterial conditions are opposite.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null) DestroyImmediate(tempMaterial);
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

        // Without ActiveChange, only the material assignment above happens and no property is
        // written.
        if (!ActiveChange) return;

        if (CanvasSpriteRenderer != null)
        {
            // sharedMaterial is edited in place, so every renderer sharing this material sees the
            // changes.
            Material material = CanvasSpriteRenderer.sharedMaterial;
            // With _Alpha at 1, this writes 778.
            material.SetFloat("_SrcBlend", 779f - _Alpha);
            // Shadow casting needs both the static _2DxFX.ActiveShadow switch and this component's
            // AddShadow; ReceivedShadow then picks receiveShadows, the render queue and the int
            // written.
            if (_2DxFX.ActiveShadow && AddShadow)
            {
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                if (ReceivedShadow)
                {
                    CanvasSpriteRenderer.receiveShadows = true;
                    material.renderQueue = -151;
                    material.SetInt("_Alpha", 0);
                }
                else
                {
                    CanvasSpriteRenderer.receiveShadows = false;
                    material.renderQueue = 193;
                    material.SetInt("Sprites/Default", 1);
                }
            }
            else
            {
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                CanvasSpriteRenderer.receiveShadows = true;
                material.renderQueue = -67;
                material.SetInt("_DstBlend", 1);
            }

            // The BlendMode checks are separate ifs, not else-ifs: several blocks can match one
            // mode and run in order, so the last write to a name wins. For BlendMode 0, _SrcBlend
            // ends at 0, not 93. Modes with no block, such as 2 or 5, get only the writes before
            // and after this chain.
            if (BlendMode == 0)
            {
                material.SetInt("_Value1", 0);
                material.SetInt("_DstBlend", 0);
                material.SetInt("_SrcBlend", 93);
            }
            if (BlendMode == 0)
            {
                material.SetInt("_Alpha", 0);
                material.SetInt("_SrcBlend", 0);
                material.SetInt("_BlendOp", 0);
            }
            if (BlendMode == 7)
            {
                material.SetInt("_SrcBlend", 2);
                material.SetInt("2DxFX/Standard/Sharpen", 0);
                material.SetInt("_Alpha", 6);
            }
            if (BlendMode == 6)
            {
                material.SetInt("_SrcBlend", 8);
                material.SetInt("_2dxFX_LightningTXT", 1);
                material.SetInt("_Value4", 0);
            }
            // For BlendMode 3, this block and the later one both run, and _Alpha ends at 5.
            if (BlendMode == 3)
            {
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_SrcBlend", 0);
                material.SetInt("_Z", 0);
            }
            // BlendMode 1 runs this block and the next; they write no name in common, so their
            // order does not matter.
            if (BlendMode == 1)
            {
                material.SetInt("_Z", 0);
                material.SetInt("_SrcBlend", 26);
                material.SetInt("_DstBlend", -38);
            }
            if (BlendMode == 1)
            {
                material.SetInt("_MainTex2", 1);
                material.SetInt("_BlendOp", 8);
                material.SetInt("2DxFX/Standard/NewTeleportation2", -81);
            }
            if (BlendMode == 4)
            {
                material.SetInt("_Distortion", 1);
                material.SetInt("_Alpha", 3);
                material.SetInt("_Fade", 1);
            }
            if (BlendMode == 3)
            {
                material.SetInt("_BlendOp", 7);
                material.SetInt("_ClipDown", 7);
                material.SetInt("_Alpha", 5);
            }

            // These three writes run for every BlendMode, after all the mode blocks.
            material.SetFloat("_2dxFX_Lightning2TXT", _HueShift);
            material.SetFloat("_Alpha", _Saturation);
            material.SetFloat("_Offset", _ValueBrightness);
            return;
        }

        // Reached only without a sprite renderer. _BlendOp is written twice, so it keeps
        // _Saturation and the _HueShift write does not last.
        if (CanvasImage != null)
        {
            CanvasImage.material.SetFloat("_SrcBlend", 1659f - _Alpha);
            CanvasImage.material.SetFloat("_BlendOp", _HueShift);
            CanvasImage.material.SetFloat("_BlendOp", _Saturation);
            CanvasImage.material.SetFloat("Light", _ValueBrightness);
        }
    }

    /// <summary>
    /// Builds a default material the first time, then assigns either a new tempMaterial or the
    /// ForceMaterial (with its shader reset), sprite renderer first. Only the branch without
    /// ForceMaterial sets ActiveChange. A prior tempMaterial is replaced without being destroyed.
    /// </summary>
    private void SetupMaterial()
    {
        // defaultMaterial is created only once and kept for the restore methods.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_SrcBlend"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            // Unlike in UpdateMaterialState, the material is left visible with HideFlags.None.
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

    /// <summary>
    /// Overwrites each field whenever its component exists and leaves a field untouched when the
    /// component is absent, so a stale reference is never cleared here. FindRenderersSecond and
    /// FindRenderersThird do the same.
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
    /// Follows the same sequence as UpdateMaterialState, with different branch conditions, hide
    /// flags, queues and property names.
    /// </summary>
    private void UpdateMaterialStateAlternate()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // ShaderChange stays 0 here, so while ForceMaterial is set this block repeats on every
        // call, reassigning it and looking up the shader again.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 0;
            if (tempMaterial != null) DestroyImmediate(tempMaterial);
            if (CanvasSpriteRenderer != null)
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
        // This rebuild needs ShaderChange to be 1 on entry, since neither block in this method
        // moves it from 0 to 1; once entered, it repeats on each call.
        if (ForceMaterial == null && ShaderChange == 1)
        {
            if (tempMaterial != null) DestroyImmediate(tempMaterial);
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
            ShaderChange = 1;
        }

        if (!ActiveChange) return;

        if (CanvasSpriteRenderer != null)
        {
            Material material = CanvasSpriteRenderer.sharedMaterial;
            material.SetFloat("_Color2", 1439f - _Alpha);
            // Both shadow branches turn receiveShadows off; ReceivedShadow changes only the render
            // queue and the int written.
            if (_2DxFX.ActiveShadow && AddShadow)
            {
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                if (ReceivedShadow)
                {
                    CanvasSpriteRenderer.receiveShadows = false;
                    material.renderQueue = 148;
                    material.SetInt("_BlendOp", 1);
                }
                else
                {
                    CanvasSpriteRenderer.receiveShadows = false;
                    material.renderQueue = -153;
                    material.SetInt("_Value3", 0);
                }
            }
            else
            {
                // With shadows disabled, casting is switched off, as it is in
                // UpdateMaterialState.
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                CanvasSpriteRenderer.receiveShadows = true;
                material.renderQueue = 52;
                material.SetInt("_SrcBlend", 0);
            }

            // These are again independent ifs. BlendMode 0 leaves _DstBlend at -32. BlendMode 1
            // runs two blocks and ends with _BlendOp 8 and _DstBlend 0. BlendMode 3 ends with
            // _Alpha at -75 and _BlendOp at -87. BlendMode 4 ends with _BlendOp at 0.
            if (BlendMode == 0)
            {
                material.SetInt("2DxFX/Standard/ColorChange", 1);
                material.SetInt("_DstBlend", 1);
                material.SetInt("_DstBlend", -32);
            }
            if (BlendMode == 1)
            {
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_OffsetX", 1);
                material.SetInt("_BlendOp", 1);
            }
            if (BlendMode == 8)
            {
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_Pitch", 0);
                material.SetInt("_Z", 7);
            }
            if (BlendMode == 4)
            {
                material.SetInt("_BlendOp", 1);
                material.SetInt("_2dxFX_WaterTXT", 1);
                material.SetInt("_BlendOp", 0);
            }
            if (BlendMode == 1)
            {
                material.SetInt("_BlendOp", 8);
                material.SetInt("_Alpha", 1);
                material.SetInt("_DstBlend", 0);
            }
            if (BlendMode == 3)
            {
                material.SetInt("_Alpha", 1);
                material.SetInt("_SrcBlend", -62);
                material.SetInt("_Alpha", -75);
            }
            if (BlendMode == 3)
            {
                material.SetInt("_BlendOp", 1);
                material.SetInt("_BlendOp", 3);
                material.SetInt("_BlendOp", -87);
            }
            if (BlendMode == 7)
            {
                material.SetInt("_SrcBlend", 0);
                material.SetInt("_BlendOp", 4);
                material.SetInt("_DstBlend", 1);
            }
            if (BlendMode == 4)
            {
                material.SetInt("TurnToLiquid", 6);
                material.SetInt("_Distortion", 0);
                material.SetInt("Sprites/Default", 2);
            }

            // These writes run for every mode, after the mode blocks.
            material.SetFloat("_ColorX", _HueShift);
            material.SetFloat("EValue", _Saturation);
            material.SetFloat("_BlendOp", _ValueBrightness);
            return;
        }

        // _BlendOp is written twice and keeps _ValueBrightness.
        if (CanvasImage != null)
        {
            CanvasImage.material.SetFloat("_Inside", 1145f - _Alpha);
            CanvasImage.material.SetFloat("_BlendOp", _HueShift);
            CanvasImage.material.SetFloat("Sprites/Default", _Saturation);
            CanvasImage.material.SetFloat("_BlendOp", _ValueBrightness);
        }
    }

    /// <summary>
    /// Clears ShaderChange before the call that follows, so any ShaderChange test during that call
    /// sees 0.
    /// </summary>
    private void ResetShaderChange()
    {
        ShaderChange = 0;
        __BB_OBFUSCATOR_9();
    }

    /// <summary>
    /// Identical to ResetShaderChange.
    /// </summary>
    private void ResetShaderChangeAgain()
    {
        ShaderChange = 0;
        __BB_OBFUSCATOR_9();
    }

    /// <summary>
    /// Puts defaultMaterial back only when the object's own activeSelf flag is set (not its state
    /// in the hierarchy) and a default exists. tempMaterial is not destroyed here.
    /// </summary>
    private void RestoreDefaultMaterial()
    {
        if (gameObject.activeSelf && defaultMaterial != null)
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

    private void FindRenderersSecond()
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

    private void FindRenderersThird()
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
    /// Same as RestoreDefaultMaterial, except that the Image path leaves the material visible with
    /// HideFlags.None.
    /// </summary>
    private void RestoreDefaultMaterialAlternate()
    {
        if (gameObject.activeSelf && defaultMaterial != null)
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

    /// <summary>
    /// With ShaderChange forced to 0, UpdateMaterialStateAlternate can reassign a ForceMaterial but
    /// skips its tempMaterial rebuild, which needs 1. Without a ForceMaterial, only the property
    /// writes run, and only if ActiveChange is set.
    /// </summary>
    private void ResetAndUpdateMaterial()
    {
        ShaderChange = 0;
        UpdateMaterialStateAlternate();
    }
}
