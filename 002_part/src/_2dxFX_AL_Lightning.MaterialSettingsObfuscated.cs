/*
 * Drives a sprite or UI image through a shader-based material. Renderer references to an Image and
 * a SpriteRenderer on the same GameObject are filled in lazily. Materials are swapped between
 * ForceMaterial, a tempMaterial built from the shader name, and a saved defaultMaterial.
 * ShaderChange is a two-state flag shared by both material-settings methods: value 0 with
 * ForceMaterial set installs the forced material and moves to 1, and value 1 with no ForceMaterial
 * builds a new tempMaterial and moves back to 0. In every branch the SpriteRenderer wins over the
 * Image when both exist, and shader properties are written only while ActiveChange is true.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class _2dxFX_AL_Lightning : MonoBehaviour {
    public void RefreshEffect () {
        {
            __BB_OBFUSCATOR_4 ();
        }
    }
    /// <summary>
    /// Each field is overwritten only when the component exists, so a reference cached earlier
    /// stays as it is if the component is absent. CacheRenderers and LookupRenderers have the same
    /// body.
    /// </summary>
    void FindRenderers () {
        if (gameObject.GetComponent<Image> () != null) {
            CanvasImage = gameObject.GetComponent<Image> ();
        }
        if (gameObject.GetComponent<SpriteRenderer> () != null) {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
        }
    }
    void UpdateIfActive () {
        if (ActiveUpdate) {
            __BB_OBFUSCATOR_104 ();
        }
    }
    /// <summary>
    /// Acts only in the editor outside play mode. DestroyImmediate is used because Unity does not
    /// allow deferred Destroy in edit mode. Afterwards the field still holds the destroyed object,
    /// which Unity's overloaded == treats as null, so later null checks on tempMaterial skip it.
    /// </summary>
    void RestoreDefaultMaterialInEditor () {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {
                DestroyImmediate (tempMaterial);
            }
            // activeSelf reads only this object's own flag, so a disabled parent does not block
            // the restore.
            if (gameObject.activeSelf) {
                if (defaultMaterial != null) {
                    if (CanvasSpriteRenderer != null) {
                        // Assigning sharedMaterial does not make a per-renderer copy, so the
                        // hideFlags below change defaultMaterial itself for every renderer that
                        // uses it.
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                    } else if (CanvasImage != null) {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInInspector;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same steps as RestoreDefaultMaterialInEditor, but the flags are swapped: the sprite path
    /// hides defaultMaterial in the Inspector, while the Image path leaves it visible.
    /// </summary>
    void RestoreHiddenDefaultMaterialInEditor () {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {
                DestroyImmediate (tempMaterial);
            }
            if (gameObject.activeSelf) {
                if (defaultMaterial != null) {
                    if (CanvasSpriteRenderer != null) {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
                    } else if (CanvasImage != null) {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.None;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same lookup as FindRenderers; a component that is absent leaves its field as it was.
    /// </summary>
    void CacheRenderers () {
        if (gameObject.GetComponent<Image> () != null) {
            CanvasImage = gameObject.GetComponent<Image> ();
        }
        if (gameObject.GetComponent<SpriteRenderer> () != null) {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
        }
    }
    /// <summary>
    /// Same lookup as FindRenderers and CacheRenderers.
    /// </summary>
    void LookupRenderers () {
        if (gameObject.GetComponent<Image> () != null) {
            CanvasImage = gameObject.GetComponent<Image> ();
        }
        if (gameObject.GetComponent<SpriteRenderer> () != null) {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
        }
    }
    /// <summary>
    /// Unlike the editor variants, this runs in play mode too and leaves tempMaterial alive. The
    /// sprite path hides defaultMaterial in the Inspector, while the Image path leaves it visible.
    /// </summary>
    void RestoreDefaultMaterial () {
        if (gameObject.activeSelf) {
            if (defaultMaterial != null) {
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
                } else if (CanvasImage != null) {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }
    /// <summary>
    /// Lookups run only for null fields, so a cached renderer is reused. Trace of ShaderChange: if
    /// it is 0 and ForceMaterial is set, the first block installs ForceMaterial and sets 1, and the
    /// second block is skipped. Further calls with ForceMaterial still set change nothing. Once
    /// ForceMaterial is cleared, the next call builds a tempMaterial and sets 0.
    /// </summary>
    void ApplyAlternateMaterialSettings () {
        if (CanvasImage == null) {
            if (gameObject.GetComponent<Image> () != null) {
                CanvasImage = gameObject.GetComponent<Image> ();
            }
        }
        if (CanvasSpriteRenderer == null) {
            if (gameObject.GetComponent<SpriteRenderer> () != null) {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
            }
        }
        if (ShaderChange == 0) {
            if (ForceMaterial != null) {
                // The flag is raised before any material work, so the swap happens only once per
                // ForceMaterial assignment.
                ShaderChange = 1;
                if (tempMaterial != null) {
                    // Any generated material is dropped before the forced one takes its place, so
                    // at most one tempMaterial per component stays alive.
                    DestroyImmediate (tempMaterial);
                }
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                } else if (CanvasImage != null) {
                    CanvasImage.material = ForceMaterial;
                }
                ForceMaterial.hideFlags = HideFlags.HideInInspector;
                // This replaces the shader on the ForceMaterial asset itself, so every other user
                // of that material sees the change.
                ForceMaterial.shader = Shader.Find (shader);
            }
        }
        if (ForceMaterial == null) {
            if (ShaderChange == 1) {
                if (tempMaterial != null) {
                    DestroyImmediate (tempMaterial);
                }
                // Shader.Find looks the shader up by the name stored in the shader field.
                tempMaterial = new Material (Shader.Find (shader));
                tempMaterial.hideFlags = HideFlags.None;
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                } else if (CanvasImage != null) {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 0;
            }
        }
        // With ActiveChange false, the material is swapped above but none of its properties are
        // written.
        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // A value derived from _Alpha: for example, _Alpha = 1 writes 1076. The SetFloat
                // calls at the end of this branch run afterwards, and for a property written in
                // both places the later write is the one that stays.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", 1077f - _Alpha);
                // Three outcomes: if shadows are both enabled globally and added, the sprite casts
                // shadows, and ReceivedShadow picks the receive flag and queue. In every other
                // case the sprite neither casts nor receives, and the queue is 178. For example,
                // with ActiveShadow and AddShadow true and ReceivedShadow false, the result is
                // casting On, receiving off, and queue -8.
                if (_2DxFX.ActiveShadow) {
                    if (AddShadow) {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow) {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 100;
                            CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
                        } else {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -8;
                            CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 1);
                        }
                    } else {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 178;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 178;
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                }
                // These are separate if statements, not an else-if chain, and values 0, 2, 7 and 8
                // each match two blocks, which run in order. A BlendMode of 1, 3, 4, 6 or anything
                // above 8 skips all of them.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -53);
                }
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_EffectAmount", 1);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 4);
                }
                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                }
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
                }
                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 34);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 2);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", -85);
                }
                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Sat", 0);
                }
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Heat", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
                }
                // These four writes come after the shadow and BlendMode settings, whatever the
                // mode.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", _Value4);
            } else if (CanvasImage != null) {
                CanvasImage.material.SetFloat ("_BlendOp", 56f - _Alpha);
                CanvasImage.material.SetFloat ("_BlendOp", _Value1);
                CanvasImage.material.SetFloat ("_SrcBlend", _Value2);
                CanvasImage.material.SetFloat ("_Alpha", _Value3);
                CanvasImage.material.SetFloat ("_DstBlend", _Value4);
            }
        }
    }
    /// <summary>
    /// Both renderer paths leave defaultMaterial visible in the Inspector. There is no editor
    /// check, and tempMaterial is left alive.
    /// </summary>
    void ReleaseDefaultMaterial () {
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
    /// <summary>
    /// Same renderer lookup and ShaderChange steps as ApplyAlternateMaterialSettings; only the
    /// property names and constants written under ActiveChange differ.
    /// </summary>
    void ApplyMaterialSettings () {
        if (CanvasImage == null) {
            if (gameObject.GetComponent<Image> () != null) {
                CanvasImage = gameObject.GetComponent<Image> ();
            }
        }
        if (CanvasSpriteRenderer == null) {
            if (gameObject.GetComponent<SpriteRenderer> () != null) {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
            }
        }
        // If ForceMaterial is set while ShaderChange is already 1, this block is skipped and the
        // forced material is not reinstalled.
        if (ShaderChange == 0) {
            if (ForceMaterial != null) {
                ShaderChange = 1;
                if (tempMaterial != null) {
                    DestroyImmediate (tempMaterial);
                }
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                } else if (CanvasImage != null) {
                    CanvasImage.material = ForceMaterial;
                }
                // Hides the shared ForceMaterial asset in the Inspector and replaces its shader in
                // place, as the alternate path does.
                ForceMaterial.hideFlags = HideFlags.HideInInspector;
                ForceMaterial.shader = Shader.Find (shader);
            }
        }
        // As in the alternate path, tempMaterial is rebuilt once when ShaderChange is 1 and no
        // material is forced.
        if (ForceMaterial == null) {
            if (ShaderChange == 1) {
                if (tempMaterial != null) {
                    DestroyImmediate (tempMaterial);
                }
                tempMaterial = new Material (Shader.Find (shader));
                tempMaterial.hideFlags = HideFlags.None;
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                } else if (CanvasImage != null) {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 0;
            }
        }
        // The material swap above does not depend on this flag; only the property writes below do.
        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // For example, _Alpha = 1 writes 1667 to _MainTex2. This value is overwritten by
                // the _Value4 write at the end of the branch.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2", 1668f - _Alpha);
                // If shadows are both enabled globally and added, ReceivedShadow picks the queue:
                // -57 when receiving, -43 when not. In every other case casting and receiving are
                // off and the queue is 199.
                if (_2DxFX.ActiveShadow) {
                    if (AddShadow) {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow) {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -57;
                            CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
                        } else {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -43;
                            CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 0);
                        }
                    } else {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 199;
                        CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 199;
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
                }
                // As in the alternate method, each matching block runs in turn. For example,
                // BlendMode 2 runs three blocks and 1 and 5 run two each, while 3, 4 and any value
                // above 6 write nothing here.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Intensity", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", -31);
                }
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
                }
                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Noise", 0);
                }
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind4", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 1);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("Light", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 103);
                }
                if (BlendMode == 6) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 79);
                }
                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterTXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
                }
                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 6);
                }
                // These final writes come after the mode-specific integers, so a property set in
                // both places, such as _SrcBlend, takes _Value2.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_2dxFX_Gradient", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2", _Value4);
            } else if (CanvasImage != null) {
                CanvasImage.material.SetFloat ("_Alpha", 1157f - _Alpha);
                CanvasImage.material.SetFloat ("_BlendOp", _Value1);
                CanvasImage.material.SetFloat ("_Value3", _Value2);
                CanvasImage.material.SetFloat ("_Z", _Value3);
                CanvasImage.material.SetFloat ("_Distortion", _Value4);
            }
        }
    }
    /// <summary>
    /// Resources.Load returns null when nothing is found, and the as cast returns null when the
    /// asset is not a Texture2D. In either case null is what gets bound below.
    /// </summary>
    void ResetTexture () {
        __MainTex2 = Resources.Load ("_Distortion") as Texture2D;
        // ShaderChange is cleared before the texture is bound, so the next update takes the
        // ForceMaterial path, not the one that rebuilds the temporary material.
        ShaderChange = 0;
        // If neither renderer is cached, the texture is only kept in __MainTex2 and no material
        // gets it.
        if (CanvasSpriteRenderer != null) {
            CanvasSpriteRenderer.sharedMaterial.SetTexture ("_MainTex2", __MainTex2);
        } else if (CanvasImage != null) {
            CanvasImage.material.SetTexture ("_MainTex2", __MainTex2);
        }
        {
            // Ends with the same call RefreshEffect makes, after the texture is bound.
            __BB_OBFUSCATOR_4 ();
        }
    }
}
