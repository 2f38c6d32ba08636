/*
 * Assigns a shader-backed material to the SpriteRenderer or UI Image on the same GameObject and
 * writes effect parameters into it. PixelUpdate and XLateUpdate first cache those components.
 * While ShaderChange is 0 they either adopt ForceMaterial or build a new tempMaterial from the
 * shader named by `shader`, then set ShaderChange to 1 so later calls skip that step. When
 * ActiveChange is true they write _Alpha, _Offset, shadow settings, render queue and
 * BlendMode-specific properties into the material. The other methods either reset ShaderChange and
 * rerun PixelUpdate, or put defaultMaterial back with varying hideFlags, several of them only in
 * the editor outside play mode.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel : MonoBehaviour {

    /// <summary>
    /// Refreshes only while ActiveUpdate is set. When it is false the material keeps whatever
    /// values were last written.
    /// </summary>
    void LatePixelUpdate() {
        if (ActiveUpdate) {
            PixelUpdate();
        }
    }

    void PixelUpdate() {
        // Each component is looked up only while its cached reference is null. If the GameObject
        // has neither component, both stay null and the material steps below assign nothing.
        // Wherever both exist, the SpriteRenderer takes precedence.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        // Runs only while ShaderChange is 0. It sets ShaderChange to 1 straight away, so the
        // tempMaterial branch below cannot also run on the same call. Any earlier tempMaterial is
        // destroyed first, so switching to a forced material does not leave the old one behind.
        if (ShaderChange == 0 && ForceMaterial != null) {
            ShaderChange = 1;
            if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            } else if (CanvasImage != null) {
                CanvasImage.material = ForceMaterial;
            }
            // The forced material object itself is changed: it is hidden from the hierarchy and
            // its shader is replaced. Shader.Find returns null when no loaded shader has that
            // name.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
            // Setting ActiveChange here lets the property block below write to the forced
            // material.
            ActiveChange = true;
        }
        // Fallback when no ForceMaterial is set. A new Material is created every time ShaderChange
        // returns to 0. Unlike the forced branch, this one does not set ActiveChange, so
        // parameters are written only if ActiveChange is already true.
        if (ForceMaterial == null && ShaderChange == 0) {
            if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
            tempMaterial  = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null) {
                CanvasImage.material = tempMaterial;
            }

            ShaderChange = 1;
        }

        // Writes go through sharedMaterial, so every renderer sharing that material is affected.
        // If neither component was found, nothing is written.
        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // _DstBlend is derived from _Alpha by subtraction. For example, _Alpha 27 gives
                // 1627 - 27 = 1600.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1627f - _Alpha);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Offset);
                // Shadows are enabled only when both the static _2DxFX.ActiveShadow flag and this
                // component's AddShadow are true. Otherwise casting and receiving are both turned
                // off and the render queue gets a fixed value.
                if (_2DxFX.ActiveShadow && AddShadow) {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -1;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -87;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 164;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                
                // The BlendMode checks are separate ifs, not else-if, and some modes have several
                // blocks. They run top to bottom, so the last write to a property wins. For
                // BlendMode 1, _BlendOp goes 1, 0, then 93, and _DstBlend goes 101, then 3. Modes
                // with no block here, such as 2, 4, 6 and 7, get only the writes above.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 41);
                }
                
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos", 1);
                }
                
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 4);
                }

                // For BlendMode 5 this block and the next both run: _DstBlend ends at 1, _OffsetY
                // at 0 and _Alpha at 0.
                if (BlendMode == 5) {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/LightningBolt", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }
                
                if (BlendMode == 5) { 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                }
                
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 93);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 101);
                }

                // For BlendMode 3 the next block runs after this one. The values left are
                // _SrcBlend 1, _DstBlend 0, _Alpha 1 and _Z 1.
                if (BlendMode == 3) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -50);
                }

                if (BlendMode == 3) { 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }

                if (BlendMode == 1) { 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                }
                
                // Changes the sprite's texture asset itself, which affects every user of that
                // texture. Filtering here is Bilinear, whereas XLateUpdate uses Point.
                if (CanvasSpriteRenderer.sprite != null) {
                    GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1262;
                    GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Bilinear;
                }
                
            } else if (CanvasImage != null) {
                // On the UI Image path both writes target _BlendOp, so the value left is _Offset.
                // This path sets no shadow, render queue or BlendMode properties.
                CanvasImage.material.SetFloat("_BlendOp", _Alpha);
                CanvasImage.material.SetFloat("_BlendOp", _Offset);
            }
        }
    }
    
    /// <summary>
    /// Same sequence as PixelUpdate, except that materials keep HideFlags.None and stay visible in
    /// the hierarchy. The property names and constants written also differ.
    /// </summary>
    void XLateUpdate() {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null) {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null) {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        if (ShaderChange == 0 && ForceMaterial != null) {
            // ShaderChange is set to 1 here, so this forced-material branch runs once.
            ShaderChange = 1;
            if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            } else if (CanvasImage != null) {
                CanvasImage.material = ForceMaterial;
            }
            // Unlike PixelUpdate, the forced material stays visible in the hierarchy.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
        }
        if (ForceMaterial == null && ShaderChange == 0) {
            if (tempMaterial != null) { DestroyImmediate(tempMaterial); }
            tempMaterial  = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null) {
                CanvasImage.material = tempMaterial;
            }
            // ShaderChange is set to 1, so the material is not rebuilt on every call.
            ShaderChange = 1;
        }
        if (ActiveChange) {
            if (CanvasSpriteRenderer != null) {
                // _Value2 is 663 minus _Alpha. For example, _Alpha 63 gives 600.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", 663f - _Alpha);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Offset);
                if (_2DxFX.ActiveShadow && AddShadow) {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 183;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    } else {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -122;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                } else {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 78;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
         
                // BlendMode 0 has three blocks that run in order. The values left are _DstBlend 0,
                // _SrcBlend 121, _Z 4, _Offset 0, _Alpha 1, _BlendOp 0 and _Value1 8. The _BlendOp
                // 0 here overrides the 1 written by the no-shadow branch above.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 121);
                }
                
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 8);
                }
                
                // BlendMode 4 also has a second block further down. After it runs, _DstBlend ends
                // at 0, with _ColorB 2, _BlendOp 1, _Z 6 and _OffsetY -95.
                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorB", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                
                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 75);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/IcedFX", -13);
                }

                if (BlendMode == 4) { 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -95);
                }
                
                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                
                if (BlendMode == 6) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                // Point filtering is set on the shared texture asset, and every user of that
                // texture sees the change.
                if (CanvasSpriteRenderer.sprite != null) {
                    GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1234;
                    GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
                }
                
            } else if (CanvasImage != null) {
                // Here the Image path writes _Alpha and _Offset to two different properties.
                CanvasImage.material.SetFloat("_DstBlend", _Alpha);
                CanvasImage.material.SetFloat("_SrcBlend", _Offset);
            }
        }
    }

    /// <summary>
    /// Sets ShaderChange to 1 before calling PixelUpdate, so neither material-building branch runs.
    /// The call only re-sends parameters to the current material, and only when ActiveChange is
    /// true.
    /// </summary>
    void ApplyShaderNow() {
        ShaderChange = 1;
        PixelUpdate();
    }

    /// <summary>
    /// Does the same as ApplyShaderNow: it refreshes parameters without rebuilding the material.
    /// </summary>
    void DoX() {
        ShaderChange = 1;
        PixelUpdate();
    }

    /// <summary>
    /// With ShaderChange back at 0, PixelUpdate either reapplies ForceMaterial or destroys
    /// tempMaterial and creates a new one.
    /// </summary>
    void ClearShaderNow() {
        ShaderChange = 0;
        PixelUpdate();
    }

    /// <summary>
    /// Acts only in the editor outside play mode; during play or in a build it does nothing.
    /// DestroyImmediate does not null the field, but Unity's null comparison reports destroyed
    /// objects as null, so later checks treat tempMaterial as gone. defaultMaterial is put back
    /// only if the GameObject is active and defaultMaterial is set. The sprite path hides it in the
    /// hierarchy and the Image path leaves it visible.
    /// </summary>
    void RevertMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                } else if (CanvasImage != null) {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Has the same editor-only gate as RevertMaterial, but leaves defaultMaterial visible on both
    /// paths.
    /// </summary>
    void RevertXMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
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
    /// Has no editor or play-mode check and leaves tempMaterial in place. It only swaps
    /// defaultMaterial back in as visible, and does nothing if the GameObject is inactive or
    /// defaultMaterial is null.
    /// </summary>
    void AssignDefaultMaterial() {
        if (gameObject.activeSelf && defaultMaterial != null) {
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
            } else if (CanvasImage != null) {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = HideFlags.None;
            }
        }
    }

    /// <summary>
    /// Reruns PixelUpdate without touching ShaderChange. The material is rebuilt only if
    /// ShaderChange is already 0.
    /// </summary>
    public void CallXReset() {
        PixelUpdate();
    }

    /// <summary>
    /// Works like AssignDefaultMaterial, but hides defaultMaterial in the hierarchy on both paths.
    /// </summary>
    void AssignHiddenMaterial() {
        if (gameObject.activeSelf && defaultMaterial != null) {
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
            } else if (CanvasImage != null) {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
            }
        }
    }

    /// <summary>
    /// Resetting ShaderChange before restoring defaultMaterial means the next PixelUpdate assigns a
    /// new effect material over it.
    /// </summary>
    void RestoreShaderChange() {
        ShaderChange = 0;
        AssignHiddenMaterial();
    }

    /// <summary>
    /// Public entry that forwards to RefreshEffect.
    /// </summary>
    public void CallXUpdate() {
        RefreshEffect();
    }

    /// <summary>
    /// Does the same as ClearShaderNow and forces a material rebuild on this call.
    /// </summary>
    void UndoX() {
        ShaderChange = 0;
        PixelUpdate();
    }

    /// <summary>
    /// Uses the same editor-only gate and cleanup as RevertMaterial, but with the flags reversed:
    /// the sprite path stays visible and the Image path is hidden.
    /// </summary>
    void ResetXMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                } else if (CanvasImage != null) {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }
    }

    /// <summary>
    /// Does the same as RevertMaterial: the sprite path is hidden and the Image path is visible.
    /// </summary>
    void RestoreMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                } else if (CanvasImage != null) {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Does not reset ShaderChange or destroy tempMaterial. A later PixelUpdate therefore keeps
    /// defaultMaterial in place unless ShaderChange is 0.
    /// </summary>
    public void CallRestore() {
        AssignHiddenMaterial();
    }

    /// <summary>
    /// Does the same as RevertXMaterial: editor-only, with both paths left visible.
    /// </summary>
    void SetXMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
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
    /// Does the same as AssignDefaultMaterial: it runs in any mode and both paths stay visible.
    /// </summary>
    void AssignVisibleMaterial() {
        if (gameObject.activeSelf && defaultMaterial != null) {
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
            } else if (CanvasImage != null) {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = HideFlags.None;
            }
        }
    }

    /// <summary>
    /// Uses the same ActiveUpdate gate as LatePixelUpdate.
    /// </summary>
    void LateXUpdate() {
        if (ActiveUpdate) {
            PixelUpdate();
        }
    }

    /// <summary>
    /// Uses the same flags as RevertMaterial: the sprite path is hidden and the Image path is
    /// visible, and it only acts in the editor outside play mode.
    /// </summary>
    void RestoreHiddenMaterial() {
        if (!Application.isPlaying && Application.isEditor) {
            if (tempMaterial != null) {DestroyImmediate(tempMaterial);}
            if (gameObject.activeSelf && defaultMaterial != null) {
                if (CanvasSpriteRenderer != null) {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                } else if (CanvasImage != null) {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Another ActiveUpdate-gated entry into PixelUpdate.
    /// </summary>
    void LateOverlayUpdate() {
        if (ActiveUpdate) {
            PixelUpdate();
        }
    }
}
