/*
 * Drives a shader effect on whichever SpriteRenderer or UI Image sits on the same GameObject: it
 * gives that renderer a material that uses the shader named in shader, then writes values into
 * that material every update. OnEnable or one of the Initialize methods first attaches either a
 * fresh temporary material or the assigned ForceMaterial. UpdateSettings is reached through
 * RefreshEffect, ActiveT and the ActiveUpdate-gated wrappers; it fills in missing renderer
 * references, reassigns the material while ShaderChange is 0 and, when ActiveChange is set, writes
 * shadow settings, render queue, BlendMode-dependent values and an advancing _TimeX. ShaderChange
 * works as a one-shot flag: each rebuild sets it to 1 and ActiveT puts it back to 0. When both
 * renderer references are held, the SpriteRenderer gets the material and the Image is left alone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour
{
    /// <summary>
    /// Attaches the effect material when the component is enabled, using whatever
    /// CanvasSpriteRenderer or CanvasImage references are already held; if both are null, a
    /// temporary material is still created but is attached to nothing. Unlike UpdateSettings, it
    /// does not look at ShaderChange, so a later UpdateSettings call with ShaderChange at 0
    /// destroys this temporary material and makes another.
    /// </summary>
    void OnEnable()
    {
        if (defaultMaterial == null)
        {
            // defaultMaterial is built only once and is kept so the restore and cleanup methods
            // have a plain sprite material to put back.
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // ActiveChange is only turned on in this branch; with a forced material it keeps its
            // current value until UpdateSettings runs its forced-material block.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            // The SpriteRenderer is checked first, so the Image receives the material only when no
            // SpriteRenderer reference is held.
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
            }

        }
        else
        {
            // The shader of the assigned material object itself is replaced, so anything else that
            // uses the same Material sees the change as well.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
            }
        }
    }
    #region UpdateSettings

    /// <summary>
    /// Works in three stages on each call: fill in null renderer references, run the material
    /// reassignment while ShaderChange is 0, then write effect values if ActiveChange is set. After
    /// the first call ShaderChange is 1, so later calls only repeat the value writes and advance
    /// the timer until ActiveT resets it.
    /// </summary>
    void UpdateSettings()
    {
        #region ImageType


        // Only null references are filled in; a reference that is already set is kept as it is.
        if (CanvasImage == null)
        {
            if (this.gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = this.gameObject.GetComponent<Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            }
        }
        #endregion
        #region Force Material

        // This block and the next one cover opposite ForceMaterial cases, so at most one of them
        // runs per call, and each sets ShaderChange to 1 so neither runs again until ShaderChange
        // is reset.
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                if (tempMaterial != null)
                {
                    // The temporary material is destroyed before the forced one replaces it on the
                    // renderer, so moving from a temporary material to a forced one leaves no
                    // extra material behind.
                    DestroyImmediate(tempMaterial);
                }

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else
                {

                    if (CanvasImage != null)
                    {
                        CanvasImage.material = ForceMaterial;
                    }
                }
                ForceMaterial.hideFlags = HideFlags.None;
                ForceMaterial.shader = Shader.Find(shader);
                // Turning ActiveChange on here means the per-frame shader values below are
                // written to the forced material too.
                ActiveChange = true;
            }
        }
        #endregion
        #region InActive Force Material

        // Without a forced material, a new temporary material is made once while ShaderChange
        // is 0. The old one is destroyed right before, so at most one is held at a time.
        if (ForceMaterial == null)
        {
            if (ShaderChange == 0)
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
                else
                {
                    if (CanvasImage != null)
                    {
                        CanvasImage.material = tempMaterial;
                    }
                }
                ShaderChange = 1;
            }
        }


        #endregion
        #region ActiveChange
        // When ActiveChange is false nothing below is written, and the material keeps the values
        // it already has.
        if (ActiveChange)
        {


            #region Update 2DxFX Shader
            if (CanvasSpriteRenderer != null)
            {

                // The value written is 1150 minus _Alpha; for example, an _Alpha of 150 writes
                // 1000.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("TurnToLiquid", 1150.0f - _Alpha);
                // All three shadow cases set casting, receiving and the render queue together; the
                // ActiveShadow value read from _2DxFX and AddShadow both have to be true before
                // any shadow casting is turned on.
                if (_2DxFX.ActiveShadow == true)
                {
                    if (AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -132;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)BlendOp.Subtract);

                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 146;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipRight", 0);
                        }
                    }

                    else
                    {
                        // This branch writes the same values as the outer else branch, so a false
                        // AddShadow and a false ActiveShadow on _2DxFX lead to the same renderer
                        // state.
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 105;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    }


                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 105;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                }

                // These checks are separate ifs, not else-ifs, so for BlendMode 3 and 6 two blocks
                // run in order, and a name written twice keeps the last value. For example,
                // BlendMode 6 leaves _BlendOp at the Subtract value. Inside the BlendMode 0 block,
                // _MainTex2 ends at 107. BlendMode values not listed here write nothing in this
                // section.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 107);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)BlendOp.Add);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.OneMinusDstAlpha);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcColor);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT", (int)UnityEngine.Rendering.BlendMode.One);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors", (int)BlendOp.LogicalSet);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", -115);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)BlendOp.ColorDodge);
                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)BlendOp.Min);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)BlendOp.HSLLuminosity);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)BlendOp.Subtract);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)BlendOp.LogicalClear);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", (int)BlendOp.Max);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", (int)BlendOp.ReverseSubtract);

                }


                // These float writes come after the BlendMode block, so _BlendOp holds _Offset on
                // every update whatever BlendMode chose.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Colors);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Offset);

                // The step scales with frame time, so Speed 2 at 60 frames per second adds about
                // 0.033 each frame. Only the upper bound is checked, so a Speed of 0 holds the
                // timer still and a negative Speed keeps lowering it with no wrap.
                _TimeX = _TimeX + Time.deltaTime * Speed;
                // Once _TimeX passes 192 it wraps back to 0 before it reaches the material.
                if (_TimeX > 192.0f)
                    _TimeX = 0.0f;


                CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY", _TimeX);


            }
            else
            {
                // The Image path runs only when no SpriteRenderer reference is held, and it writes
                // through CanvasImage.material rather than a shared material.
                if (CanvasImage != null)
                {
                    // _DstBlend is written twice in a row, so the value the material keeps is
                    // _Colors, not 1773 minus _Alpha.
                    CanvasImage.material.SetFloat("_DstBlend", 1773.0f - _Alpha);
                    CanvasImage.material.SetFloat("_DstBlend", _Colors);
                    CanvasImage.material.SetFloat("_Z", _Offset);
                    // The UI path keeps its own bound: past 552 the timer wraps back to 0.
                    _TimeX = _TimeX + Time.deltaTime * Speed;
                    if (_TimeX > 552.0f)
                        _TimeX = 0.0f;


                    // _TimeX is one field shared with the sprite path, but only one of the two
                    // paths runs per call.
                    CanvasImage.material.SetFloat("_SrcBlend", _TimeX);

                }
            }
            #endregion
        }
        #endregion
    }

    /// <summary>
    /// Follows the same steps and order as UpdateSettings, but with other property names, numbers
    /// and timer bounds. Its temporary material is hidden from the hierarchy, and its timer wraps
    /// to a nonzero value.
    /// </summary>
    void UpdateSmokeSettings()
    {
        #region ImageType

        if (CanvasImage == null)
        {
            if (this.gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = this.gameObject.GetComponent<Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            }
        }
        #endregion
        #region Force Material

        // Uses the same one-shot rule on ShaderChange as UpdateSettings, so the two methods share
        // one rebuild between them.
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
                else
                {

                    if (CanvasImage != null)
                    {
                        CanvasImage.material = ForceMaterial;
                    }
                }
                ForceMaterial.hideFlags = HideFlags.None;
                ForceMaterial.shader = Shader.Find(shader);
                ActiveChange = true;
            }
        }
        #endregion
        #region InActive Force Material

        if (ForceMaterial == null)
        {
            if (ShaderChange == 0)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                tempMaterial = new Material(Shader.Find(shader));
                // Unlike UpdateSettings, the temporary material made here is created with
                // HideInHierarchy.
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else
                {
                    if (CanvasImage != null)
                    {
                        CanvasImage.material = tempMaterial;
                    }
                }
                ShaderChange = 1;
            }
        }


        #endregion
        #region ActiveChange
        if (ActiveChange)
        {

            #region Update 2DxFX Shader
            if (CanvasSpriteRenderer != null)
            {

                // The value written is 1968 minus _Alpha; an _Alpha of 968 writes 1000.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Offset2", 1968.0f - _Alpha);
                // When AddShadow is set, casting is turned on in both branches, and receiving
                // follows ReceivedShadow.
                if (_2DxFX.ActiveShadow == true)
                {
                    if (AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -60;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.One);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -142;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", (int)UnityEngine.Rendering.BlendMode.One);
                        }
                    }
                    else
                    {
                        // This branch and the outer else branch write identical values, both using
                        // render queue -196.
                        CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -196;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("TValue", (int)UnityEngine.Rendering.BlendMode.Zero);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -196;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TValue", (int)UnityEngine.Rendering.BlendMode.Zero);
                }

                // Two runs of separate ifs test BlendMode 0, 1 and 3 again, so up to three blocks
                // run for one value. For BlendMode 1, all three blocks run and leave _SrcBlend at
                // One, _OffsetY at the OneMinusSrcColor value and _Alpha at 57. For BlendMode 0,
                // _DstBlend ends at the DstColor value.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -13);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)BlendOp.Subtract);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)BlendOp.LogicalCopy);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color2", 7);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                }


                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", (int)BlendOp.LogicalCopy);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.Zero);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.DstColor);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 70);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Mystic_Distortion", -27);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcColor);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 57);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.DstColor);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", (int)UnityEngine.Rendering.BlendMode.Zero);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)BlendOp.LogicalCopyInverted);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)BlendOp.LogicalClear);
                }
                // As in UpdateSettings, these floats are written after all the BlendMode blocks on
                // every update.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Sat", _Colors);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_TimeX", _Offset);

                // The wrap target is 2000 minus 1004, which is 996, not 0. The first pass runs
                // from 0 to past 1948, and later passes cycle between 996 and 1948; at Speed 1,
                // that is about 952 seconds per cycle.
                _TimeX = _TimeX + Time.deltaTime * Speed;
                if (_TimeX > 1948.0f)
                    _TimeX = 2000 - 1004.0f;

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _TimeX);


            }
            else
            {
                if (CanvasImage != null)
                {
                    // The second write to _DstBlend replaces the first, so _Colors is what the
                    // material keeps.
                    CanvasImage.material.SetFloat("_DstBlend", 556.0f - _Alpha);
                    CanvasImage.material.SetFloat("_DstBlend", _Colors);
                    CanvasImage.material.SetFloat("_BlendOp", _Offset);
                    // The Image timer wraps past 330 to 2000 minus 1983, which is 17, so after the
                    // first pass it cycles between 17 and 330.
                    _TimeX = _TimeX + Time.deltaTime * Speed;
                    if (_TimeX > 330.0f)
                        _TimeX = 2000 - 1983.0f;


                    CanvasImage.material.SetFloat("2DxFX/AL/GrayScale", _TimeX);

                }
            }
            #endregion
        }
        #endregion
    }
    #endregion
    #region ActiveChange
    /// <summary>
    /// Pushes the current field values into the material without resetting ShaderChange, so no
    /// material is rebuilt, and values are only written when ActiveChange is already true.
    /// </summary>
    public void RefreshEffect()
    {
        UpdateSettings();
    }

    /// <summary>
    /// Resetting ShaderChange first makes the UpdateSettings call rebuild. With a ForceMaterial, it
    /// destroys the temporary material and attaches the forced one; without one, it destroys the
    /// temporary material and creates a fresh one.
    /// </summary>
    void ActiveT()
    {
        ShaderChange = 0;
        UpdateSettings();
    }

    /// <summary>
    /// Runs UpdateSettings, exactly like RefreshEffect.
    /// </summary>
    public void RefreshSmokeEffect()
    {
        UpdateSettings();
    }
    #endregion

    /// <summary>
    /// ActiveUpdate gates continuous refreshing. UpdateIfActive, LateUpdateIfActive, TickIfActive
    /// and RefreshIfActive all make the same check and call UpdateSettings, so each behaves like
    /// RefreshEffect whenever ActiveUpdate is true.
    /// </summary>
    void UpdateIfActive()
    {
        if (ActiveUpdate)
        {
            UpdateSettings();
        }
    }

    void LateUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            UpdateSettings();
        }
    }

    /// <summary>
    /// Unlike the lookup in UpdateSettings, this overwrites references that are already set with
    /// the components found now, but it keeps the old reference when a component is absent.
    /// LookupRenderers, ResolveRenderers, GatherRenderers and CollectRenderers have the same body.
    /// </summary>
    void FindRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

    void TickIfActive()
    {
        if (ActiveUpdate)
        {
            UpdateSettings();
        }
    }

    /// <summary>
    /// This mirrors OnEnable, but a forced material is hidden from the hierarchy.
    /// </summary>
    void InitializeBlendMaterial()
    {
        // As in OnEnable, defaultMaterial is built only the first time it is missing.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // ActiveChange is turned on only when a temporary material is made; the forced branch
            // leaves it unchanged.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
            }
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
            }
        }
    }

    /// <summary>
    /// Puts defaultMaterial back on the renderer only while the GameObject itself is active. It
    /// does not destroy tempMaterial, which stays in the field. The sprite path marks the shared
    /// defaultMaterial HideInHierarchy, while the Image path clears its flags to None.
    /// </summary>
    void RestoreDefaultMaterialHidden()
    {
        if (this.gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // After the assignment above, sharedMaterial is defaultMaterial itself, so the
                    // hide flag is set on the object this component keeps.
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                }
                else
                {
                    if (CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same ActiveUpdate gate as the other wrappers.
    /// </summary>
    void RefreshIfActive()
    {
        if (ActiveUpdate)
        {
            UpdateSettings();
        }
    }

    /// <summary>
    /// Overwrites set references with the components found now, the same as FindRenderers.
    /// </summary>
    void LookupRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Same lookup as FindRenderers.
    /// </summary>
    void ResolveRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Runs only in the Unity Editor outside play mode, where DestroyImmediate is the way to free
    /// an object. It destroys the temporary material first, then, if the GameObject is active, puts
    /// defaultMaterial back with its hide flags cleared.
    /// </summary>
    void CleanupEditorMaterials()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor)
            {
                if (tempMaterial != null)
                {
                    // The field is not set to null, but Unity's equality check treats a destroyed
                    // object as null, so later tempMaterial != null checks skip it.
                    DestroyImmediate(tempMaterial);
                }
                // A GameObject that is not active keeps its current material reference, even
                // though the temporary material it may point to has just been destroyed.
                if (this.gameObject.activeSelf)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                        }
                        else
                        {
                            if (CanvasImage != null)
                            {
                                CanvasImage.material = defaultMaterial;
                                CanvasImage.material.hideFlags = HideFlags.None;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same lookup as FindRenderers.
    /// </summary>
    void GatherRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// This mirrors OnEnable, but the temporary material is hidden from the hierarchy.
    /// </summary>
    void InitializeHiddenMaterial()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // As in OnEnable, ActiveChange is set only in the temporary-material branch.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
            }
        }
        else
        {
            // In this variant the forced material keeps HideFlags.None, the reverse of
            // InitializeBlendMaterial.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
            }
        }
    }

    /// <summary>
    /// Same lookup as FindRenderers.
    /// </summary>
    void CollectRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<Image>();
        }
        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }
}
