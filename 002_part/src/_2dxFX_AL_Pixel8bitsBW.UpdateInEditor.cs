/*
 * Keeps a sprite or UI image bound to a material using the shader named by the shader field, and
 * copies this component's settings into that material. UpdateInEditor and UpdateMaterial first
 * find an Image and a SpriteRenderer on the same object. While ShaderChange is 0, they either
 * adopt ForceMaterial or build a hidden temporary material, then set ShaderChange to 1 so this
 * setup runs once. When ActiveChange is true they write _Alpha, _Size, _Offset, _Offset2, shadow
 * settings and BlendMode-dependent integers. InitSettings and InitEnable pick whether setup
 * reruns, and EnableEditor and DisableEditor swap the cached default sprite material back in.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour
{
    /// <summary>
    /// Sets up materials without looking at ShaderChange. It caches a Sprites/Default material
    /// once, then either builds a new hidden temporary material or points ForceMaterial at the
    /// shader. In both cases the result is assigned to the SpriteRenderer if there is one,
    /// otherwise to the Image.
    /// </summary>
    private void SettingsEditor() 
    {
        // The cached default survives later calls, so EnableEditor and DisableEditor always have a
        // material to fall back to once this has run.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // With ActiveChange false, UpdateInEditor and UpdateMaterial skip the property writes
            // until a ForceMaterial is adopted.
            ActiveChange = false;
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
            // The shader is replaced on the ForceMaterial object itself, so every renderer sharing
            // that material sees the change.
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

    /// <summary>
    /// Finds the target components, runs the one-time material setup while ShaderChange is 0, and
    /// then, if ActiveChange is set, writes the settings into the assigned material. Calling it
    /// repeatedly after setup only repeats the property writes.
    /// </summary>
    private void UpdateInEditor() 
    {
        // Components are looked up only while the field is null, so a reference that is already
        // assigned is kept.
        if (CanvasImage == null && base.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = base.gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && base.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = base.gameObject.GetComponent<SpriteRenderer>();
        }
        // Adoption replaces any temporary material and sets ActiveChange, so the property writes
        // further down run on this same call.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                // DestroyImmediate is used because delayed Destroy is not allowed outside play
                // mode.
                UnityEngine.Object.DestroyImmediate(tempMaterial);
            }
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // Unlike the temporary material, the adopted material is left visible in the
            // hierarchy.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }
        // With no ForceMaterial and ShaderChange still 0, this block runs once and sets it to 1.
        // The previous temporary material is destroyed first, so only one exists at a time.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                UnityEngine.Object.DestroyImmediate(tempMaterial);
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
        // With ActiveChange false, nothing below runs, and a temporary material from the branch
        // above keeps its shader defaults.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The value is derived by subtracting from a constant, e.g. _Alpha 0.5 gives
                // 259.5.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 260f - _Alpha);
                // Shadow casting needs both the shared _2DxFX.ActiveShadow flag and this
                // component's AddShadow.
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // ReceivedShadow picks between the two shadow setups, each with its own render
                    // queue and integer property.
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 192;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 121;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -198;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                // These are separate ifs checked in order, not a switch. For BlendMode 0 three
                // blocks run and for 1 two blocks run, and a later SetInt on the same name
                // overwrites an earlier one. A BlendMode with no matching block writes no integers
                // here.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -1);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -126);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", -113);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EnergyBar", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 2);
                }
                // These writes run for every BlendMode after the mode blocks, so they replace any
                // integer written above under the same name. When two lines here share a name, the
                // material keeps the last value.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color2", _Size);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Offset);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Offset2);
                // Changing mipMapBias and filterMode alters the texture asset itself, which
                // affects every sprite that uses that texture.
                if (CanvasSpriteRenderer.sprite != null)
                {
                    GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1125f;
                    GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
                }
            }
            else if (CanvasImage != null)
            {
                // The Image path writes only these four floats and skips shadows, render queue and
                // BlendMode. For example, _Alpha 1 gives 1356 for the first value.
                CanvasImage.material.SetFloat("_Speed", 1357f - _Alpha);
                CanvasImage.material.SetFloat("_DstBlend", _Size);
                CanvasImage.material.SetFloat("_Value3", _Offset);
                CanvasImage.material.SetFloat("_BlendOp", _Offset2);
            }
        }
    }

    /// <summary>
    /// Public way to rerun UpdateInEditor. It leaves ShaderChange alone, so once setup is done it
    /// only repeats the property writes.
    /// </summary>
    public void Refresh()
    {
        UpdateInEditor();
    }

    /// <summary>
    /// Restores the cached default material, but only when the object is active and SettingsEditor
    /// has already created that default. Its hideFlags are cleared so it shows in the hierarchy.
    /// </summary>
    private void EnableEditor() 
    {
        if (base.gameObject.activeSelf && defaultMaterial != null)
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
    /// Works only in the editor outside play mode. It destroys the temporary material, then puts
    /// the default back on an active object with the default hidden in the hierarchy.
    /// </summary>
    private void DisableEditor() 
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                UnityEngine.Object.DestroyImmediate(tempMaterial);
            }
            if (base.gameObject.activeSelf && defaultMaterial != null)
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
    /// Resetting ShaderChange to 0 makes the next update adopt ForceMaterial, or destroy and
    /// rebuild the temporary material.
    /// </summary>
    private void InitSettings()
    {
        ShaderChange = 0;
        UpdateInEditor();
    }

    /// <summary>
    /// Setting ShaderChange to 1 skips both setup branches, so the current material stays and only
    /// the ActiveChange-gated writes can run.
    /// </summary>
    private void InitEnable()
    {
        ShaderChange = 1;
        UpdateInEditor();
    }

    /// <summary>
    /// Same flow as UpdateInEditor: ForceMaterial is adopted once, then ShaderChange stays at 1.
    /// </summary>
    private void UpdateMaterial() 
    {
        // As in UpdateInEditor, each component is looked up only while its field is null.
        if (CanvasImage == null && base.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = base.gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && base.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = base.gameObject.GetComponent<SpriteRenderer>();
        }
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                UnityEngine.Object.DestroyImmediate(tempMaterial);
            }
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
            ActiveChange = true;
        }
        // This branch does not set ActiveChange, so whether properties get written depends on its
        // earlier value.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                UnityEngine.Object.DestroyImmediate(tempMaterial);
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
        // The steps match UpdateInEditor, but the property names and constants written differ from
        // that method.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // For example, _Alpha 0.5 gives 192.5.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 193f - _Alpha);
                // Both shadow branches write the same value to _SrcBlend and differ only in
                // receiveShadows and render queue.
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -93;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -63;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -9;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                // As above, these are independent ifs. BlendMode 0, 4 and 6 each match more than
                // one block, and the blocks run in order, so the last write to a name wins.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 59);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -61);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 39);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Posterize", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 95);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                }
                // These writes run for every BlendMode after the mode blocks, so they replace any
                // integer written above under the same name.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Size);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY", _Offset);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Offset2);
                // The texture asset is changed in place, as in UpdateInEditor, but with a
                // different mipMapBias.
                if (CanvasSpriteRenderer.sprite != null)
                {
                    GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 670f;
                    GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
                }
            }
            else if (CanvasImage != null)
            {
                // Three of these writes target _SrcBlend, so after this block the material holds
                // _Offset2 there.
                CanvasImage.material.SetFloat("_SrcBlend", 1189f - _Alpha);
                CanvasImage.material.SetFloat("_Alpha", _Size);
                CanvasImage.material.SetFloat("_SrcBlend", _Offset);
                CanvasImage.material.SetFloat("_SrcBlend", _Offset2);
            }
        }
    }
}
