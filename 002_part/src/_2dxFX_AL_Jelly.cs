/*
 * Puts a generated or supplied material on the object's SpriteRenderer or UI Image and writes
 * effect settings into it. There are two variants, Jelly and Pain, which share the same fields and
 * differ only in the property names and constants they write. A Setup method attaches a new
 * material built from the shader field, or points ForceMaterial at that shader, and keeps a
 * Sprites/Default material for later restore. The Update methods look up missing renderer
 * components and switch between the forced and the temporary material as ForceMaterial is set or
 * cleared, with ShaderChange recording which one is attached. While ActiveChange is set, they also
 * write shadow, blend-mode and effect values. When both a SpriteRenderer and an Image are present,
 * every method that assigns or writes a material acts on the SpriteRenderer only.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Jelly : MonoBehaviour
{
    /// <summary>
    /// Safe to call repeatedly. Each call fills component references, reconciles which material is
    /// attached, then writes values. RunActiveUpdate and RunActiveUpdateAlt call it while
    /// ActiveUpdate is set.
    /// </summary>
    void UpdateJellyMaterial()
    {

        // A lookup runs only while its cached reference is null, so once both components are found
        // later calls skip it.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {

            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {

            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        // ShaderChange 0 means the temporary material is in use. The first call that sees a
        // ForceMaterial switches to it and sets ShaderChange to 1, so this block runs once per
        // switch rather than on every call.
        if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;

            if (tempMaterial != null) {
                // The temporary material is about to be replaced on the renderer, so it is
                // destroyed at once instead of at the end of the frame.
                DestroyImmediate(tempMaterial);
            }

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = ForceMaterial;
            }

            ForceMaterial.hideFlags = HideFlags.HideInInspector;
            // The shader is changed on the material object itself, so every renderer that uses
            // ForceMaterial sees the change.
            ForceMaterial.shader = Shader.Find(shader);
        }

        // This is the reverse switch, taken when ForceMaterial is cleared after being applied.
        // Trace: setting ForceMaterial runs the block above and makes ShaderChange 1; clearing it
        // runs this block, builds a new temporary material and makes ShaderChange 0; while it
        // stays cleared neither block runs.
        if (ForceMaterial == null && ShaderChange == 1) {

            if (tempMaterial != null) {
                DestroyImmediate(tempMaterial);
            }

            tempMaterial = new Material(Shader.Find(shader));

            tempMaterial.hideFlags = HideFlags.HideInInspector;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = tempMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = tempMaterial;

            }



            ShaderChange = 0;
        }

        // ActiveChange gates every value write below. Setup sets it when it creates a temporary
        // material, and nothing in this method clears it.
        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // Writes go to sharedMaterial, so they change the material object and any other
                // renderer sharing it. Writes run in source order, and a later write to the same
                // name replaces an earlier one. With _Alpha at 1 this writes 643.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 644 - _Alpha);
                // Shadow START
                if (_2DxFX.ActiveShadow && AddShadow) {
                    // Casting needs both the global _2DxFX.ActiveShadow flag and this component's
                    // AddShadow. ReceivedShadow then selects receiveShadows, a render queue value
                    // and one extra property write.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -63;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -152;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Fade", 0);
                    }
                } else {
                    // Shadow casting is turned off when shadows are not requested; receiveShadows
                    // and the render queue also differ with the shadow settings.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -147;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/WaterAndBackgroundDeluxe", 0);
                }
                // Shadow END

                if (BlendMode == 0) {
                    // BlendMode is tested with separate ifs, not else-if, so 0 and 4 each run two
                    // blocks in source order. Modes 5 and 6, and any value outside 0 to 8, match
                    // no block and leave these properties unchanged.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", -66);
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }
                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 6);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }
                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Jelly", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 52);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 112);
                }
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 34);
                }
                if (BlendMode == 3) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/WaterAndBackground", 4);
                }

                // These three writes follow every BlendMode block, so they apply whatever the mode
                // and override earlier writes to the same name.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Heat);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", Inside);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("TurnToLiquid", Speed);

            } else if (CanvasImage != null) {
                // The Image path writes only four values and touches no shadows, render queue or
                // BlendMode properties. With _Alpha at 1 the first value is 1808.
                CanvasImage.material.SetFloat("_BlendOp", 1809 - _Alpha);
                CanvasImage.material.SetFloat("_Alpha", Heat);

                CanvasImage.material.SetFloat("_2dxFX_WaterfallTXT", Inside);
                CanvasImage.material.SetFloat("_Distortion", Speed);

            }
        }
    }

    /// <summary>
    /// Acts only in the editor outside play mode, so during play and in built players the temporary
    /// material stays attached. It destroys the temporary material and, if the GameObject is
    /// active, reattaches the default material.
    /// </summary>
    void RestoreJellyMaterial()
    {
        if (!Application.isPlaying) {
            if (Application.isEditor) {

                if (tempMaterial != null) {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf) {

                    // defaultMaterial comes from a Setup method; without it, only the destroy step
                    // above takes effect.
                    if (defaultMaterial != null) {

                        if (CanvasSpriteRenderer != null) {

                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                        } else if (CanvasImage != null) {

                            CanvasImage.material = defaultMaterial;
                            // The Image path flags the restored default HideInHierarchy here,
                            // while RestorePainMaterial sets None.
                            CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same lookup and forced/temporary switch as UpdateJellyMaterial, sharing
    /// ShaderChange, tempMaterial and ForceMaterial with the Jelly methods. Only the value-writing
    /// stage differs.
    /// </summary>
    void UpdatePainMaterial()
    {

        if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {

            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {

            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;

            if (tempMaterial != null) {
                DestroyImmediate(tempMaterial);
            }

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = ForceMaterial;
            }

            ForceMaterial.hideFlags = HideFlags.HideInInspector;
            ForceMaterial.shader = Shader.Find(shader);
        }

        // Same reverse switch as in UpdateJellyMaterial: ShaderChange 1 with no ForceMaterial
        // rebuilds the temporary material and resets ShaderChange to 0.
        if (ForceMaterial == null && ShaderChange == 1) {

            if (tempMaterial != null) {
                DestroyImmediate(tempMaterial);
            }

            tempMaterial = new Material(Shader.Find(shader));

            tempMaterial.hideFlags = HideFlags.HideInInspector;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = tempMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = tempMaterial;
            }

            ShaderChange = 0;
        }

        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // With _Alpha at 1 this writes 323.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 324 - _Alpha);
                // Shadow START
                if (_2DxFX.ActiveShadow && AddShadow) {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -97;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -7;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 198;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Blood", 1);
                }
                // Shadow END

                if (BlendMode == 0) {
                    // Here BlendMode 0 matches four blocks and 7 matches two; they run in source
                    // order, so for a repeated name the last block reached wins. Modes 1, 3, 6 and
                    // 8 match no block.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 13);
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 101);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 58);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 41);
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);
                }
                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipRight", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 5);
                }

                // These three writes apply for every mode, after all the blocks above.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Heat);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Inside);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", Speed);

            } else if (CanvasImage != null) {
                // Image path: four values only. With _Alpha at 1 the first value is 776.
                CanvasImage.material.SetFloat("_Color2", 777 - _Alpha);
                CanvasImage.material.SetFloat("_Value3", Heat);

                CanvasImage.material.SetFloat("_ColorB", Inside);
                CanvasImage.material.SetFloat("_ColorR", Speed);

            }
        }
    }

    /// <summary>
    /// Unlike the lazy lookups in the Update methods, this overwrites each reference whenever its
    /// component exists. When a component is absent, its reference is left as it was. The Setup
    /// methods only assign through these references and never look them up, so if both are null
    /// they build a material without attaching it.
    /// </summary>
    void FindCanvasComponents()
    {
        if (gameObject.GetComponent<Image>() != null) {

            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (gameObject.GetComponent<SpriteRenderer>() != null) {

            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Same as RestoreJellyMaterial, except that the Image path sets the restored material's
    /// hideFlags to None.
    /// </summary>
    void RestorePainMaterial()
    {
        if (!Application.isPlaying) {
            if (Application.isEditor) {

                if (tempMaterial != null) {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf) {

                    if (defaultMaterial != null) {

                        if (CanvasSpriteRenderer != null) {

                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                        } else if (CanvasImage != null) {

                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.None;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the starting state. defaultMaterial is created from Sprites/Default only once and
    /// kept for the Restore methods. With no ForceMaterial, a new temporary material is built from
    /// the shader field and attached. Otherwise ForceMaterial is switched to that shader and
    /// attached. ShaderChange is not changed here.
    /// </summary>
    void SetupJellyMaterial()
    {
        if (defaultMaterial == null) {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null) {

            // With no forced material, ActiveChange is set so the per-frame value writes reach
            // the new temporary material.
            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = tempMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = tempMaterial;
            }

        } else {

            // ActiveChange is not set on this path, so the Update methods write values only if it
            // was set elsewhere.
            ForceMaterial.shader = Shader.Find(shader);
            // hideFlags is None here, whereas UpdateJellyMaterial sets HideInInspector on the same
            // material when it switches to it.
            ForceMaterial.hideFlags = HideFlags.None;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = ForceMaterial;
            }
        }
    }

    /// <summary>
    /// While ActiveUpdate is clear, component lookup and material switching stop along with the
    /// value writes.
    /// </summary>
    void RunActiveUpdate()
    {
        if (ActiveUpdate) {
            UpdateJellyMaterial();
        }
    }

    /// <summary>
    /// Same as SetupJellyMaterial, except that the forced material gets HideInHierarchy instead of
    /// None.
    /// </summary>
    void SetupPainMaterial()
    {
        if (defaultMaterial == null) {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null) {

            ActiveChange = true;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = tempMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = tempMaterial;
            }

        } else {

            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null) {

                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

            } else if (CanvasImage != null) {

                CanvasImage.material = ForceMaterial;
            }
        }
    }

    /// <summary>
    /// Same body as RunActiveUpdate: it calls UpdateJellyMaterial under the same ActiveUpdate
    /// check.
    /// </summary>
    void RunActiveUpdateAlt()
    {
        if (ActiveUpdate) {
            UpdateJellyMaterial();
        }
    }

}
