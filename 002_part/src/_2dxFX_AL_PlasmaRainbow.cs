/*
 * Drives a shader effect on a sprite or UI image by swapping the renderer's material and writing
 * shader parameters each call. UpdateEffect and UpdateEffectAlternate cache the Image and
 * SpriteRenderer found on the same GameObject. They use ShaderChange as a two-state flag to choose
 * between the user-supplied ForceMaterial and a tempMaterial generated from the shader named in
 * `shader`. While ActiveChange is set, they push alpha, shadow, render-queue, BlendMode-dependent
 * integers and an advancing time value to that material. ApplyEffectMaterial installs the first
 * material and creates defaultMaterial, which the Restore and Cleanup methods put back. The
 * Validate, Reset and FixedUpdate methods set ShaderChange or call UpdateSettings. Wherever both
 * renderers exist, the SpriteRenderer takes precedence over the Image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour
{

    /// <summary>
    /// Each call runs at most one of the two material branches, because the first sets ShaderChange
    /// to 1 and the second needs a null ForceMaterial. For example, with ShaderChange 1 and no
    /// ForceMaterial, one call builds a tempMaterial and drops the flag to 0. Later calls keep that
    /// material until something such as ValidateEffect raises the flag again.
    /// </summary>
    void UpdateEffect()
    {
        // The lookups only fill references that are still empty, so a renderer assigned earlier is
        // kept, and a component added later is picked up on the next call.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // This branch applies a user-supplied material. It runs only while ShaderChange is 0, and
        // it sets ActiveChange, so the per-frame parameter block below pushes to that material.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // Raising the flag first stops this branch from repeating on later calls until
            // ShaderChange returns to 0, for example through ResetEffect.
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                // DestroyImmediate is used because Unity's deferred Destroy is not allowed outside
                // play mode; the generated material is no longer needed once ForceMaterial is
                // assigned.
                DestroyImmediate(tempMaterial);
            }

            if (CanvasSpriteRenderer != null)
            {
                // Assigning sharedMaterial replaces the renderer's material without making a
                // per-renderer instance; the Image is only used when no SpriteRenderer was found.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            // The shader is set on ForceMaterial itself, so the referenced material object is
            // modified rather than a copy of it.
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }

        // Runs when ForceMaterial is absent and ShaderChange is 1, such as after ForceMaterial was
        // removed following the branch above. It builds a fresh material from `shader` and lowers
        // the flag back to 0.
        if (ForceMaterial == null && ShaderChange == 1)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            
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

// ActiveChange is set by the ForceMaterial branches and cleared by ApplyEffectMaterial when that
// method builds a generated material. When it is false, no parameters, shadow settings or time
// updates are applied, and _TimeX does not advance.
if (ActiveChange)
{
    if (CanvasSpriteRenderer != null)
    {
        // The value is 952 minus _Alpha; with _Alpha at 0.2, the material receives 951.8.
        CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 952f - this._Alpha);
        // Shadows are cast only when both the global _2DxFX.ActiveShadow switch and this
        // component's AddShadow are true; otherwise casting and receiving are both switched off.
        if (_2DxFX.ActiveShadow == true && AddShadow == true)
        {
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
            // The receive and cast-only cases write different render queues and integers to the
            // shared material, so every renderer using it sees the change.
            if (ReceivedShadow == true)
            {
                CanvasSpriteRenderer.receiveShadows = true;
                CanvasSpriteRenderer.sharedMaterial.renderQueue = -101;
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
            }
            else
            {
                CanvasSpriteRenderer.receiveShadows = false;
                CanvasSpriteRenderer.sharedMaterial.renderQueue = 182;
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
            }
        }
        else
        {
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
            CanvasSpriteRenderer.receiveShadows = false;
            CanvasSpriteRenderer.sharedMaterial.renderQueue = 16;
            CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 0);
        }
				// These BlendMode checks are separate ifs, not an else-if chain, so every matching
				// block runs in source order. BlendMode 2, 4 and 7 each match two blocks, and
				// where a key is written twice the later write is kept. Values other than 0, 1, 2,
				// 3, 4 or 7 write nothing, which leaves the material's earlier integers in place.
				if(BlendMode == 0)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 23); 
				}
								if(BlendMode == 1)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0); 
				}
								if(BlendMode == 7)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 5);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4); 
				}
								if(BlendMode == 4)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("TeleportationColor", 1); 
				}
								if(BlendMode == 2)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); 
				}
								if(BlendMode == 3)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", -26);
        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 79); 
				}
								if(BlendMode == 4)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 4);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -90); 
				}
								if(BlendMode == 2)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Blur", 1); 
				}
								if(BlendMode == 7)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 5);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 3); 
				}
        // These two floats are written on every call, whatever BlendMode is.
        CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Colors);
        CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Offset);
        // _TimeX grows by frame time times Speed. For example, at Speed 1 and 60 frames per second
        // it gains about 0.0167 per call. Once it passes 969 it is set to 733, not 0, so after the
        // first pass it cycles between 733 and 969.
        _TimeX += Time.deltaTime * Speed; if (_TimeX > 969f)
        {
            _TimeX = 733f;
        } CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _TimeX);
    }
		else
    if (CanvasImage != null)
    {
        // The Image path writes to CanvasImage.material and skips the shadow and BlendMode steps.
        // _Alpha first receives 833 minus _Alpha, then _TimeX at the end of the block, so after
        // the call it holds _TimeX. Here _TimeX wraps to 46 once it passes 119.
        CanvasImage.material.SetFloat("_Alpha", 833f - this._Alpha);
        CanvasImage.material.SetFloat("_SrcBlend", _Colors);
        CanvasImage.material.SetFloat("_Z", _Offset);
        _TimeX += Time.deltaTime * Speed; if (_TimeX > 119f)
        {
            _TimeX = 46f;
        } CanvasImage.material.SetFloat("_Alpha", _TimeX);
    }
}
}

        /// <summary>
        /// Does nothing while ActiveUpdate is false; otherwise it recomputes settings on every
        /// call.
        /// </summary>
        void FixedUpdateEffect()
    {
        if (ActiveUpdate == true)
        {
            UpdateSettings();
        }
    }
    /// <summary>
    /// Does nothing if the GameObject is inactive or defaultMaterial was never created by
    /// ApplyEffectMaterial. The sprite path leaves defaultMaterial visible in the hierarchy and the
    /// Image path hides it; tempMaterial is left as it is.
    /// </summary>
    void RestoreDefaultMaterial()
    {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                    return;
                }
                else

                if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }
    }
    /// <summary>
    /// With ShaderChange at 1 and no ForceMaterial, the next UpdateEffect call rebuilds the
    /// generated material.
    /// </summary>
    void ValidateEffect()
    {
        ShaderChange = 1;
        UpdateSettings();
    }
        /// <summary>
        /// defaultMaterial is built once from the built-in Sprites/Default shader and reused by the
        /// Restore and Cleanup methods. With no ForceMaterial, a new tempMaterial is created and
        /// ActiveChange is cleared, so UpdateEffect pushes no parameters until a ForceMaterial
        /// branch sets ActiveChange again.
        /// </summary>
        void ApplyEffectMaterial()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
            // If neither renderer is present, the material is still created and stored in
            // tempMaterial, but it is not assigned to anything.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                return;
            }
            else

            if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
                return;
            }
        }
        else
        {
            // Here ForceMaterial also gets the effect shader and is hidden in the hierarchy before
            // it is assigned, the same as in UpdateEffect.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                return;
            }
            else
            if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;

            }
        }
    }
    /// <summary>
    /// Same steps as RestoreDefaultMaterial with the hide flags swapped: the sprite path hides
    /// defaultMaterial and the Image path shows it.
    /// </summary>
    void RestoreDefaultMaterialAlternate()
    {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                    return;
                }
                else

                if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }
    /// <summary>
    /// Lowering ShaderChange to 0 lets UpdateEffect's ForceMaterial branch run again on its next
    /// call.
    /// </summary>
    void ResetEffect()
    {
        ShaderChange = 0;
        UpdateSettings();
    }
    /// <summary>
    /// Acts only in the editor outside play mode and does nothing during play. It destroys the
    /// generated material first, then restores defaultMaterial if the object is active, using the
    /// same hide flags as RestoreDefaultMaterial.
    /// </summary>
    void CleanupInEditor()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            if (gameObject.activeSelf)
            {
            if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                        return;
                    }
                    else

                    if (CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                    }
                }
            }
        }
    }
        /// <summary>
        /// Has the same body as FixedUpdateEffect.
        /// </summary>
        void FixedUpdateEffectAlternate()
    {
        if (ActiveUpdate == true)
        {
            UpdateSettings();
        }
    }
    /// <summary>
    /// Same structure as UpdateEffect, but here both material branches test ShaderChange 0. With a
    /// null ForceMaterial, the generated material is built once and ShaderChange set to 1.
    /// </summary>
    void UpdateEffectAlternate()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Unlike in UpdateEffect, ForceMaterial is left visible in the hierarchy here.
        if (ShaderChange == 0 && ForceMaterial != null)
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
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }

        // This branch sets ShaderChange to 1, so later calls keep the temporary material.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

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

if (ActiveChange)
{
    if (CanvasSpriteRenderer != null)
    {
        // Writes 182 minus _Alpha; with _Alpha at 0.5, the material receives 181.5.
        CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 182f - this._Alpha);
        if (_2DxFX.ActiveShadow == true && AddShadow == true)
        {
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
            if (ReceivedShadow == true)
            {
                CanvasSpriteRenderer.receiveShadows = true;
                CanvasSpriteRenderer.sharedMaterial.renderQueue = 116;
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
            }
            else
            {
                CanvasSpriteRenderer.receiveShadows = false;
                CanvasSpriteRenderer.sharedMaterial.renderQueue = 196;
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
            }
        }
        else
        {
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
            CanvasSpriteRenderer.receiveShadows = false;
            CanvasSpriteRenderer.sharedMaterial.renderQueue = 0;
            CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
        }
				// BlendMode 0 matches four blocks and BlendMode 1 matches three, all run in order.
				// For BlendMode 1, _SrcBlend ends at 100, _DstBlend at 0 and _BlendOp at 0,
				// because the last write to each key is kept.
				if(BlendMode == 0)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -47); 
				}
								if(BlendMode == 0)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); 
				}
								if(BlendMode == 0)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Color", 7);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 7); 
				}
								if(BlendMode == 1)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0); 
				}
								if(BlendMode == 5)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); 
				}
								if(BlendMode == 0)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 12);
        CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 126); 
				}
								if(BlendMode == 1)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 100); 
				}
								if(BlendMode == 1)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
				}
								if(BlendMode == 3)
				{
        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4); 
				}
        CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Colors);
        CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", _Offset);
        // In this variant _TimeX wraps to 0 once it passes 731, so it cycles between 0 and 731.
        _TimeX += Time.deltaTime * Speed; if (_TimeX > 731f)
        {
            _TimeX = 0f;
        } CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color3", _TimeX);
    }
		else
    if (CanvasImage != null)
    {
        // _DstBlend receives _Offset and then _TimeX, so it holds _TimeX after the call. _TimeX
        // wraps to 0 once it passes 439.
        CanvasImage.material.SetFloat("_BlendOp", 1984f - this._Alpha);
        CanvasImage.material.SetFloat("_OffsetX", _Colors);
        CanvasImage.material.SetFloat("_DstBlend", _Offset);
        _TimeX += Time.deltaTime * Speed; if (_TimeX > 439f)
        {
            _TimeX = 0f;
        } CanvasImage.material.SetFloat("_DstBlend", _TimeX);
    }
}
}
    /// <summary>
    /// Under UpdateEffectAlternate, ShaderChange 1 blocks both material branches, so no material is
    /// swapped there until the flag returns to 0. Under UpdateEffect, the same value triggers a
    /// rebuild instead.
    /// </summary>
    void ValidateEffectAlternate()
    {
        ShaderChange = 1;
        UpdateSettings();
    }
    /// <summary>
    /// Works like CleanupInEditor, except defaultMaterial is hidden in the hierarchy on both the
    /// sprite and the Image path.
    /// </summary>
    void CleanupInEditorHidden()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            if (gameObject.activeSelf)
            {
            if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        return;
                    }
                    else

                    if (CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Has the same effect as ValidateEffect: it raises ShaderChange to 1 and then recomputes
    /// settings.
    /// </summary>
    void ValidateEffectSecondary()
    {
        ShaderChange = 1;
        UpdateSettings();
    }
}
