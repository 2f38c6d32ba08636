/*
 * Manages the material shown by this object's SpriteRenderer or UI Image and writes shader
 * property values onto it. Properties and _Properties do the setup: they create a fallback
 * Sprites/Default material, install either ForceMaterial or a new temporary material built from
 * the shader named by shader, and bind a texture loaded from Resources. _Frozen1 and _Normal fill
 * in any missing renderer references, reinstall a material only while ShaderChange is 0, and, when
 * ActiveChange is set, push alpha, shadow, render-queue, BlendMode and _Value settings. Whenever
 * both components are present, every method uses the SpriteRenderer and ignores the Image.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("2DxFX/Advanced Lightning/Frozen")]
[ExecuteInEditMode]
[System.Serializable]

public partial class _2dxFX_AL_Frozen : MonoBehaviour
{
    /// <summary>
    /// When assigned, this material goes on the renderer in place of a temporary one. Each time it
    /// is installed, its shader is replaced with Shader.Find(shader).
    /// </summary>
    [HideInInspector] public Material ForceMaterial;
    /// <summary>
    /// Read only when both _2DxFX.ActiveShadow and AddShadow are true. It chooses receiveShadows
    /// and the render queue in _Frozen1 and _Normal.
    /// </summary>
    [HideInInspector] public bool ReceivedShadow;
    /// <summary>
    /// Selects which groups of SetInt calls _Frozen1 and _Normal make. A value no branch matches,
    /// for example 3, adds none of them, so only the shared float writes at the end of each block
    /// apply.
    /// </summary>
    [HideInInspector] public int BlendMode;

    /// <summary>
    /// Holds the texture last loaded from Resources by Properties, _Properties, BlendOp or SoftAdd.
    /// Resources.Load followed by "as Texture2D" yields null when the asset is missing or is not a
    /// texture.
    /// </summary>
    [HideInInspector] public Texture2D __MainTex2;
    /// <summary>
    /// Pushed to the material as a float at the end of the ActiveChange blocks in _Frozen1 and
    /// _Normal.
    /// </summary>
    [HideInInspector] public float _Value4;

    [HideInInspector] public bool _AutoScrollX;
    /// <summary>
    /// Range only shapes an inspector slider to 0–10. HideInInspector keeps the field off the
    /// inspector, so the limit is not enforced on values set from code.
    /// </summary>
    [HideInInspector][Range(0, 10)] public float _AutoScrollSpeedX;
    [HideInInspector] public bool _AutoScrollY;
    [HideInInspector][Range(0, 10)] public float _AutoScrollSpeedY;
    /// <summary>
    /// These two are private and lack SerializeField, so Unity does not save them and they start at
    /// 0 on every load.
    /// </summary>
    [HideInInspector] float _AutoScrollCountX;
    [HideInInspector] float _AutoScrollCountY;
    /// <summary>
    /// Gates material swaps: while it is 0, the next _Frozen1 or _Normal call installs a material.
    /// _Frozen1 and BlendOp set it to 1; SoftAdd and _Normal leave it at 0. Because it is public,
    /// Unity serializes it and the value persists with the scene.
    /// </summary>
    [HideInInspector] public int ShaderChange;
    /// <summary>
    /// Created with new Material in Properties, _Properties, _Frozen1 and _Normal. _Frozen1 and
    /// _Normal call DestroyImmediate on the previous one before replacing it.
    /// </summary>
    Material tempMaterial;
    /// <summary>
    /// Created lazily by Properties or _Properties. RestoreDefaultMaterial puts it back on the
    /// renderer.
    /// </summary>
    Material defaultMaterial;
    /// <summary>
    /// Filled by FindComponents, _BlendOp, FindCanvasComponents, or lazily by _Frozen1 and _Normal.
    /// </summary>
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;

    /// <summary>
    /// Calls ApplyAlternateEffectSettings only while ActiveUpdate is true; otherwise it does
    /// nothing.
    /// </summary>
    void UpdateActive()
    {
        if (ActiveUpdate)
        {
            ApplyAlternateEffectSettings();
        }
    }

    /// <summary>
    /// Acts only when the GameObject is active itself (activeSelf ignores parents) and
    /// defaultMaterial exists, which requires Properties or _Properties to have run. Clearing
    /// hideFlags makes the restored material visible and editable again.
    /// </summary>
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
                CanvasImage.material.hideFlags = HideFlags.None;
            }
        }
    }

    /// <summary>
    /// Public entry point that reapplies settings without the ActiveUpdate check that UpdateActive
    /// makes.
    /// </summary>
    public void ResetProperties()
    {
        ApplyAlternateEffectSettings();
    }

    /// <summary>
    /// Each reference is overwritten only when GetComponent finds the component. A reference cached
    /// earlier is kept rather than cleared when the component is gone.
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
    /// Loads a texture and sets ShaderChange to 1, so later _Frozen1 calls skip the material swap.
    /// It then binds the texture on whatever material is already on the renderer, so a material
    /// must be installed first, for example by Properties. It finishes with
    /// ApplyAlternateEffectSettings.
    /// </summary>
    void BlendOp()
    {
        __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        ShaderChange = 1;

        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_Z", __MainTex2);
        }
        else
        if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_2dxFX_FireTXT", __MainTex2);
        }
        ApplyAlternateEffectSettings();
    }

    /// <summary>
    /// Unlike FindComponents, this only fills references that are still null, so references already
    /// cached are never replaced here.
    /// </summary>
    void _Frozen1()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // In the ForceMaterial branch, ShaderChange is set to 1 first, so the temporary-material
        // branch below is skipped in this call and the swap is skipped on later calls. The shader
        // is changed after the material is assigned; the renderer holds that same object, so it
        // sees the new shader.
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
            else
            if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }

        // Runs only when ForceMaterial is null. The old temporary material is destroyed before a
        // new one is made, so at most one is held in tempMaterial.
        if (ForceMaterial == null && ShaderChange == 0)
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

            ShaderChange = 1;
        }

        // ActiveChange is switched on by Properties and _Properties when no ForceMaterial is set.
        // Without it, this method only swaps materials.
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // For example, _Alpha = 1 sends 818. The same "_Value3" property is written again
                // with _Value3 at the end of this block, so the material keeps _Value3.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", 819 - _Alpha);

                // The shadow settings depend on both the global switch and this object's
                // AddShadow. If either is off, the else branch turns shadow casting and receiving
                // off.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // Render queues here: 141 when shadows are received, 146 when only cast,
                        // and 159 with shadows off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 141;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 146;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 159;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 0);
                }

                // Blocks run in order, and several BlendMode values have two blocks, so the later
                // write wins. For mode 8, "_BlendOp" is first 0x22 (34) and ends at 2. For mode 6,
                // "_Alpha" ends at 0. For mode 1, the second block adds "_Z", "_OffsetY" and
                // "_DstBlend" on top of the first.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", -116);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0x1);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0x5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 0x5);
                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x1);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0x0);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0x4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x22);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -100);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 26);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x0);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0x4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0x8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x1);
                }

                // "_DstBlend" gets _Value1 and is immediately overwritten with _Value2. This also
                // replaces any "_DstBlend" value set by the BlendMode blocks above.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value4);
            }
            else
            if (CanvasImage != null)
            {
                // The Image path has no shadow or BlendMode handling. "_SrcBlend" is written three
                // times and ends at _Value2; "_BlendOp" ends at _Value4. For example, _Value2 =
                // 0.3 leaves _SrcBlend at 0.3 whatever _Alpha is.
                CanvasImage.material.SetFloat("_SrcBlend", 507 - _Alpha);
                CanvasImage.material.SetFloat("_SrcBlend", _Value1);
                CanvasImage.material.SetFloat("_SrcBlend", _Value2);
                CanvasImage.material.SetFloat("_BlendOp", _Value3);
                CanvasImage.material.SetFloat("_BlendOp", _Value4);
            }
        }
    }

    /// <summary>
    /// Runs _Frozen1 only while ActiveUpdate is true.
    /// </summary>
    void UpdateFrozen()
    {
        if (ActiveUpdate)
        {
            _Frozen1();
        }
    }

    /// <summary>
    /// Setup step that decides which material the renderer uses. With no ForceMaterial, it turns
    /// ActiveChange on and installs a new hidden temporary material. Otherwise it re-shaders
    /// ForceMaterial and installs it. Each branch loads a different Resources texture.
    /// </summary>
    void Properties()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = true;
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
            __MainTex2 = Resources.Load("_OffsetY") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            // Properties, _Properties and _Normal give ForceMaterial HideInHierarchy, while
            // _Frozen1 sets None. Whichever of them ran last decides the flags.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
                if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        }

        // A UnityEngine.Object tests false when null or destroyed, so a missing Resources asset
        // skips the binding below.
        if (__MainTex2)
        {
            // wrapMode is set on the loaded texture asset itself, so it affects every user of that
            // texture. Properties sets Clamp and _Properties sets Repeat, so the later call
            // decides.
            __MainTex2.wrapMode = TextureWrapMode.Clamp;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("Sprites/Default", __MainTex2);
            }
            else
                if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_DstBlend", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same behaviour as UpdateFrozen: _Frozen1 runs only while ActiveUpdate is true.
    /// </summary>
    void RefreshFrozen()
    {
        if (ActiveUpdate)
        {
            _Frozen1();
        }
    }

    /// <summary>
    /// Loads a texture, sets ShaderChange to 0 and binds the texture on the current material, which
    /// must already exist. It then calls _Normal, which, seeing ShaderChange at 0, reinstalls
    /// ForceMaterial or replaces tempMaterial with a newly created one.
    /// </summary>
    void SoftAdd()
    {
        __MainTex2 = Resources.Load("_DstBlend") as Texture2D;
        ShaderChange = 0;

        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_DstBlend", __MainTex2);
        }
        else
        if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_Value1", __MainTex2);
        }
        this._Normal();
    }

    /// <summary>
    /// Same structure as _Frozen1, with different property names, offsets and queues. ShaderChange
    /// stays 0 throughout, so every call reinstalls the material.
    /// </summary>
    void _Normal()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Whether this branch or the one below runs depends only on whether ForceMaterial is set,
        // because ShaderChange is never raised here.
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

        if (ForceMaterial == null && ShaderChange == 0)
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
            if (CanvasSpriteRenderer != null)
            {
                // For example, _Alpha = 50 sends 1500.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 1550 - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 197;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0x1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -175;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 159;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                }

                // Later writes win here too. Mode 0 leaves "_BlendOp" at 0, since -0 is 0. Mode 1
                // leaves "_DstBlend" at 1 after it is set 1, 0, then 1 again. Mode 5 ends with
                // "_BlendOp" at 8 and "_SrcBlend" at 1. Mode 8 ends with "_SrcBlend" at 5.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", -84);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x0);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/SandFX", 0x1);
                }

                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread", 0x4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/GrassMultiFX", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0x1);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/CircleFade", 0x2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0x0);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 125);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -122);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color4", 0x6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 92);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0x8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0x1);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0x6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0x8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }

                // "_SrcBlend" ends at _Value2, replacing any value from the BlendMode blocks.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Offset", _Value4);
            }
            else
            if (CanvasImage != null)
            {
                // With _Alpha = 1 this sends 280. "_SrcBlend" is written twice and ends at
                // _Value4.
                CanvasImage.material.SetFloat("_DstBlend", 281 - _Alpha);
                CanvasImage.material.SetFloat("_Colors", _Value1);
                CanvasImage.material.SetFloat("_SrcBlend", _Value2);
                CanvasImage.material.SetFloat("_BlendOp", _Value3);
                CanvasImage.material.SetFloat("_SrcBlend", _Value4);
            }
        }
    }

    /// <summary>
    /// Same flow as Properties, with these differences: the temporary material keeps hideFlags
    /// None, a different Resources texture is loaded, its wrap mode is set to Repeat, and it is
    /// bound under other property names.
    /// </summary>
    void _Properties()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            // As in Properties, ActiveChange is switched on, so later _Frozen1 or _Normal calls push
            // the properties.
            ActiveChange = true;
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
            __MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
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
                if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        }

        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Repeat;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp", __MainTex2);
            }
            else
                if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_DstBlend", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same lookup as FindComponents: each reference is overwritten only when its component is
    /// present.
    /// </summary>
    void _BlendOp()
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
    /// Same lookup as FindComponents, again keeping a cached reference when its component is
    /// missing.
    /// </summary>
    void FindCanvasComponents()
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
