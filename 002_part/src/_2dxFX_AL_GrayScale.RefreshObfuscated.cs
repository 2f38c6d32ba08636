    /*
     * Puts one of three materials on this object's SpriteRenderer, or on its UI Image when there
     * is no SpriteRenderer, and then writes shader parameters into whichever material is active.
     * The three materials are a lazily built default, a generated temporary one, or a
     * caller-supplied forced one. The fields ShaderChange (0 or 1), ActiveChange, tempMaterial,
     * ForceMaterial and defaultMaterial are shared state that every method reads or writes. A
     * material must first be placed on the renderer, either by ApplyEffectMaterial or by a refresh
     * method's rebuild step. Only then can the refresh methods push values through sharedMaterial
     * or material. The several restore and release methods differ only in which target gets
     * HideInHierarchy.
     */
    using UnityEngine;
    using UnityEngine.UI;

    public partial class _2dxFX_AL_GrayScale : MonoBehaviour
    {
        /// <summary>
        /// When the object is active and a default exists, puts defaultMaterial back; a
        /// SpriteRenderer takes precedence over an Image if both are cached. In this variant the
        /// sprite path hides the material from the hierarchy, while the Image path clears the
        /// flags.
        /// </summary>
        void RestoreDefaultMaterialHidden()
        {
            // Nothing happens on an inactive object or before ApplyEffectMaterial has created
            // defaultMaterial.
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // hideFlags belongs to the material object itself, so the flag follows
                    // defaultMaterial to every renderer that uses it.
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;

                }
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }

        /// <summary>
        /// Raising ShaderChange to 1 lets the next refresh without a ForceMaterial destroy and
        /// rebuild tempMaterial from the current shader name.
        /// </summary>
        void RequestShaderChange()
        {
            ShaderChange = 1;
            __BB_OBFUSCATOR_88();
        }

        /// <summary>
        /// Runs its cleanup only in the editor outside play mode. It destroys the generated
        /// material, then reattaches the default with its flags cleared on both the sprite path and
        /// the Image path.
        /// </summary>
        void ReleaseMaterialsOnQuit()
        {
            if (!Application.isPlaying && Application.isEditor)
            {
                if (tempMaterial != null)
                {
                    // DestroyImmediate is needed because Destroy is not allowed in edit mode; the
                    // field keeps its reference, but Unity's overloaded null check reports a
                    // destroyed object as null, so later checks skip it.
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf && defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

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
        /// Builds or reuses the effect material and attaches it to the first cached target,
        /// returning right after. If neither target is cached, the material is still created but
        /// left unattached.
        /// </summary>
        void ApplyEffectMaterial()
        {
            if (defaultMaterial == null)
            {
                // Created once and kept, so the restore methods always have a material to fall
                // back to.
                defaultMaterial = new Material(Shader.Find("_DstBlend"));
            }

            if (ForceMaterial == null)
            {
                // ActiveChange is raised only on this branch, so the refresh methods write
                // parameters only after a generated material has been built here or ActiveChange
                // was raised elsewhere.
                ActiveChange = true;
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;

                    return;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                    return;
                }

            }
            else
            {
                // The forced material is changed in place: its shader is replaced, so every other
                // renderer sharing that material changes as well.
                ForceMaterial.shader = Shader.Find(shader);
                ForceMaterial.hideFlags = HideFlags.None;

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

                    return;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                    return;
                }
            }
        }

        void RestoreDefaultMaterial()
        {
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                }
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }

        /// <summary>
        /// Caches any missing components, then settles which material is attached, then, if
        /// ActiveChange is set, writes parameters into it. The sprite path returns early; the Image
        /// path falls through to the end.
        /// </summary>
        void RefreshGrayScale()
        {
            // Lookups run only while the cached field is null, so a component assigned earlier is
            // never replaced.
            if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }

            if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }

            // ShaderChange stays 0 on this path, so while ForceMaterial is set this block repeats
            // on every call, destroying any tempMaterial and reattaching the forced material.
            if (ShaderChange == 0 && ForceMaterial != null)
            {
                ShaderChange = 0;

                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);
            }

            // Runs only when no material is forced and a change was requested; it replaces
            // tempMaterial with a fresh one and clears the request so the rebuild happens once.
            if (ForceMaterial == null && ShaderChange == 1) //Shader Change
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
                    if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }

                ShaderChange = 0;
            }

            // Parameter writes go through sharedMaterial, so on a SpriteRenderer they reach the
            // material asset itself and every renderer sharing it.
            if (ActiveChange == true)
            {
                if (CanvasSpriteRenderer != null)//Sprite Renderer
                {
                    // The value written is 446 minus _Alpha; with _Alpha at 1 the property
                    // receives 445.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Smoke", (446f - _Alpha));

                    // Shadows turn on only when both the static _2DxFX.ActiveShadow switch and
                    // this instance's AddShadow are true.
                    if (_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;

                            // The receiving case uses queue 176 and the casting-only case uses
                            // 160, so the two cases draw in a different order.
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 176;

                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;

                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 160;

                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                        }

                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = true;

                        // With shadows off, shadow casting is disabled, but receiveShadows is
                        // still set to true.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -159;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }

                    #region Textures.SetInt
                    // The blocks below run in sequence, and a later SetInt on the same name
                    // overwrites an earlier one. For BlendMode 0, _MainTex2 goes 1, 94, then 4 in
                    // the last block, and _BlendOp goes 1 then 2, so 4 and 2 remain.
                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 94);
                    }

                    // BlendMode 1 runs three blocks: _SrcBlend ends at 1 after 1, 1, 6, 1;
                    // _MainTex2 ends at 5; and _Alpha ends at 1, overriding any value the shadow
                    // branch set.
                    if (BlendMode == 1)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }

                    if (BlendMode == 1)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 5);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);

                    }

                    if (BlendMode == 1)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    }

                    // For BlendMode 5 the two blocks leave _DstBlend at 60 (0 then 60) and _Alpha
                    // at 0, with _BlendOp 8, _SrcBlend 0 and _Z 0.
                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }

                    // For BlendMode 6 the second write wins, leaving _SrcBlend at 32.
                    if (BlendMode == 6)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 32);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", -36);
                    }

                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 60);
                    }

                    // BlendMode 4 leaves _BlendOp at 7 and _DstBlend at 1. Values 2, 3 or any
                    // other match no block, so the material keeps whatever integers it already
                    // held.
                    if (BlendMode == 4)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);


                    }

                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 4);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 5);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                    }
                    #endregion

                    // Written last, after the blend integers, and then the method returns, so the
                    // Image branch below never runs for a sprite.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _EffectAmount);

                    return;
                }
                else
                    if (CanvasImage != null)//Image UI
                {
                    // The Image path writes only these two floats (1102 minus _Alpha, e.g. 1101
                    // for _Alpha 1) and touches no shadow, queue or blend settings.
                    CanvasImage.material.SetFloat("Light", (1102 - _Alpha));


                    CanvasImage.material.SetFloat("_BlendOp", _EffectAmount);
                }



            }
        }

        /// <summary>
        /// Same behaviour as RestoreDefaultMaterial: the sprite path clears the flags and the Image
        /// path hides the material from the hierarchy.
        /// </summary>
        void RevertDefaultMaterial()
        {
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                }
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }

        /// <summary>
        /// Follows the same pipeline as RefreshGrayScale but writes a different set of property
        /// names and constants. It also differs in how the forced-material block leaves
        /// ShaderChange.
        /// </summary>
        void RefreshLiquidCut()
        {
            if (CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }

            if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }

            if (ShaderChange == 0 && ForceMaterial != null)
            {
                // Setting ShaderChange to 1 means this block runs once; later calls skip it while
                // the flag stays 1, and the rebuild block below also skips because it needs
                // ForceMaterial to be null.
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
                    if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

                ForceMaterial.hideFlags = HideFlags.None;
                ForceMaterial.shader = Shader.Find(shader);
            }

            if (ForceMaterial == null && ShaderChange == 1) //Shader Change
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
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }

                ShaderChange = 0;
            }

            if (ActiveChange == true)
            {
                if (CanvasSpriteRenderer != null) //Sprite Renderer
                {
                    // The value written is 1185 minus _Alpha, for example 1185 when _Alpha is 0.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", (1185f - _Alpha));

                    if (_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -153;

                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;

                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -188;

                            CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = true;

                        // Evaluates to 88; the shadow branches above use the negative queues -153
                        // and -188 instead.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 100 - 12;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    }

                    #region Textures.SetInt
                    // For BlendMode 0 three blocks run: _BlendOp ends at 53 (7 then 53), _DstBlend
                    // at 1, _Z at 1 and _Alpha at 0.
                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -103);
                    }

                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);

                    }

                    // For BlendMode 2 the writes leave _DstBlend at 4 and _BlendOp at 3, the
                    // latter from the later block below.
                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);


                    }

                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }

                    // BlendMode 4 spans three blocks: _MainTex2 ends at 0, _Alpha at 1, _Z at 0
                    // and _SrcBlend at -27.
                    if (BlendMode == 4)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", 1);
                    }

                    if (BlendMode == 4)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 5);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", -116);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -27);
                    }

                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 53);
                    }

                    if (BlendMode == 4)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);

                    }

                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 6);
                    }

                    #endregion

                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _EffectAmount);

                    return;
                }
                else
                    if (CanvasImage != null) //Image UI
                {
                    // The Image gets 1794 minus _Alpha and the effect amount; as in
                    // RefreshGrayScale, no shadow or blend values are written.
                    CanvasImage.material.SetFloat("2DxFX/AL/Liquid", (1794 - _Alpha));


                    CanvasImage.material.SetFloat("_DstBlend", _EffectAmount);
                }
            }
        }

        /// <summary>
        /// Raises the same ShaderChange request as RequestShaderChange but then calls a different
        /// method of the class.
        /// </summary>
        void QueueShaderChange()
        {
            ShaderChange = 1;
            __BB_OBFUSCATOR_70();
        }

        /// <summary>
        /// Identical in effect to RevertDefaultMaterial, including which target's material is
        /// hidden.
        /// </summary>
        void ResetDefaultMaterial()
        {
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                }
                else
                    if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }

        /// <summary>
        /// Makes the follow-up call only while ActiveUpdate is true; otherwise it does nothing.
        /// </summary>
        void RefreshIfActive()
        {
            if (ActiveUpdate == true)
            {

                __BB_OBFUSCATOR_11();
            }
        }

        /// <summary>
        /// Same editor-only cleanup as ReleaseMaterialsOnQuit, except the restored sprite material
        /// is hidden from the hierarchy while the Image's is not.
        /// </summary>
        void ReleaseMaterialsHiddenOnQuit()
        {
            if (!Application.isPlaying && Application.isEditor)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf && defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;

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
    }
