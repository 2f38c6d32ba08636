/*
 * Replaces the material on this GameObject's SpriteRenderer or UI Image with one built from the
 * shader named by `shader`, then writes the inspector values into that material. ShaderControll
 * does the core work: it fills the component cache, applies ForceMaterial once or else rebuilds
 * tempMaterial, and, while ActiveChange is true, sets shadow, render-queue, blend and float
 * properties. The Prepare methods create defaultMaterial from "Sprites/Default" and attach the
 * effect material. The Clear and Restore methods put defaultMaterial back, and the Clear ones also
 * destroy tempMaterial in edit mode. Whenever a SpriteRenderer is cached it takes precedence, and
 * the Image is only touched when none was found.
 */
using UnityEngine;
using UnityEngine.UI;
// 2DxFX Ultimate # 2dxFX_AL_Sand # //

[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/SandFX")]
[System.Serializable]
public partial class _2dxFX_AL_SandFX : MonoBehaviour
{
    /// <summary>
    /// When set, this material is used instead of a new tempMaterial. Its shader is replaced by
    /// Shader.Find(shader), so the assigned material object itself is changed, not a copy.
    /// </summary>
    [HideInInspector]
    public Material ForceMaterial;
    /// <summary>
    /// Read only when shadows are cast. It chooses receiveShadows together with a render queue and
    /// one blend integer.
    /// </summary>
    [HideInInspector]
    public bool ReceivedShadow;
    /// <summary>
    /// Picks which groups of SetInt calls ShaderControll runs. Only 0, 1, 2, 6, 7 and 8 have
    /// branches, so any other value sets no blend integers.
    /// </summary>
    [HideInInspector]
    public int BlendMode;

    /// <summary>
    /// 0 means ForceMaterial has not yet been applied, and the first ShaderControll call that sees
    /// a ForceMaterial sets it to 1. After that, neither material branch runs until something sets
    /// it back to 0.
    /// </summary>
    [HideInInspector]
    public int ShaderChange = 0;
    /// <summary>
    /// The material this component creates from `shader`. ShaderControll destroys it with
    /// DestroyImmediate before making a new one, and the Clear methods destroy it in edit mode.
    /// </summary>
    Material tempMaterial;
    /// <summary>
    /// The "Sprites/Default" material created lazily by the Prepare methods. The Clear and Restore
    /// methods do nothing to the renderer while it is null.
    /// </summary>
    Material defaultMaterial;

    /// <summary>
    /// Cached targets, filled by CanvasStart, FetchCanvasComponents or lazily by ShaderControll.
    /// Each stays null if the GameObject lacks that component.
    /// </summary>
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;


    /// <summary>
    /// Calls ShaderControll only while ActiveUpdate is true. UpdateControlIfActive does the same.
    /// </summary>
    void UpdateShaderIfActive()
    {
        if (ActiveUpdate)
        {
            ShaderControll();
        }
    }


    /// <summary>
    /// Works in three stages: find the components, make sure the renderer has the effect material,
    /// then, if ActiveChange, write properties into that material. ForceUpdateShader, InitShader
    /// and the two IfActive methods all route here.
    /// </summary>
    void ShaderControll()
    {

        // Lookups only happen while the cache is empty, so a component added later is not picked
        // up once a reference is cached.
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }

        // First pass with a ForceMaterial. ShaderChange becomes 1 before anything else, so this
        // block runs once until ShaderChange is reset to 0.
        if ((ShaderChange == 0) && (ForceMaterial != null))
        {
            ShaderChange = 1;

            // Any tempMaterial from an earlier call is destroyed, because ForceMaterial now takes
            // its place on the renderer.
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            // A sprite renderer gets the material through sharedMaterial, while an Image gets it
            // through its material property.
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
            // The shader is set after the material is attached. The renderer holds this same
            // material object, so it draws with the new shader too.
            ForceMaterial.shader = Shader.Find(shader);
        }


        // This runs only while ForceMaterial is null and ShaderChange is 0. If ForceMaterial is
        // cleared after ShaderChange became 1, neither block runs and the renderer keeps the old
        // ForceMaterial.
        if ((ForceMaterial == null) && (ShaderChange == 0))
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // A new material is built on every qualifying call. For example, three calls in a row
            // with ForceMaterial null create three materials, and each call destroys the previous
            // one first.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else
            {
                // The Image receives the new tempMaterial, as the SpriteRenderer does above.
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
            }
            // Left at 0, so the previous block repeats on the next call and the material is
            // rebuilt each time.
            ShaderChange = 0;
        }

        // ActiveChange is set to false by PrepareMaterial and to true by PrepareActiveMaterial and
        // PrepareSourceMaterial, but only when they run without a ForceMaterial.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // Properties go into sharedMaterial, so every renderer using this material sees
                // the change. The float written here is 582 minus _Alpha; for example, an _Alpha
                // of 2 gives 580.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Cartoon", 582 - _Alpha);
                // The shadow settings depend on both the static _2DxFX.ActiveShadow and this
                // component's AddShadow. If either is false, the else branch turns shadow casting
                // off.
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // With shadows cast, ReceivedShadow selects between two sets of values:
                    // receive with queue -66 and _DstBlend 0, or not receive with queue -125 and
                    // _BlendOp 0.
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -66;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -125;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    // With shadows off, the queue becomes 128 and receiving is turned off as well.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 128;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 0);
                }


                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                }

                // This is a second block for mode 0. For BlendMode 0 the overall result is _ColorX
                // 1, _BlendOp 2 and _DstBlend 1.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }


                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);

                }


                // For BlendMode 8, _DstBlend is written 1 and then 0, so it ends at 0, and
                // _OffsetX is set to 5.
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                }


                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);

                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -119);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -70);

                }


                // BlendMode 1 sets _Value4 to 6 and _BlendOp to 2.
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);

                }

                // BlendMode 7 sets _SrcBlend to 1 and _DstBlend to 0.
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Mystic_Distortion", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);

                }


                // Written last, after every BlendMode branch, so Sand always reaches "_Alpha" on
                // the sprite path, whatever the mode.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", Sand);

            }
            else
            {
                // The Image path writes only two floats and no shadow or blend settings. It goes
                // through Image.material rather than sharedMaterial. The first value is 1710 minus
                // _Alpha; for example, an _Alpha of 10 gives 1700.
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetFloat("_SrcBlend", 1710 - _Alpha);
                    CanvasImage.material.SetFloat("_Z", Sand);
                }
            }
        }
    }


    /// <summary>
    /// Every Clear method has the same shape and differs only in the hideFlags given to
    /// defaultMaterial. This one gives HideInHierarchy on the sprite path and None on the Image
    /// path. In play mode, or outside the editor, it does nothing at all.
    /// </summary>
    void ClearOnDisable()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
            {
                if (tempMaterial != null)
                {
                    // The reference is not set to null. Unity's overloaded equality treats a
                    // destroyed object as null, so later null checks skip it.
                    DestroyImmediate(tempMaterial);
                }
                // activeSelf reads only this GameObject's own flag, not whether its parents are
                // active.
                if (gameObject.activeSelf)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            // sharedMaterial is now defaultMaterial, so the flag is set on the
                            // default material itself.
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
        }
    }


    /// <summary>
    /// Same steps as ClearOnDisable, but the flags are reversed: None on the sprite path and
    /// HideInHierarchy on the Image path.
    /// </summary>
    void ClearOnDestroy()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
                        }
                        else
                        {
                            if (CanvasImage != null)
                            {
                                CanvasImage.material = defaultMaterial;
                                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Same steps and flags as ClearOnDisable: HideInHierarchy for a sprite, None for an Image.
    /// </summary>
    void ClearOnRemove()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
    /// Creates defaultMaterial once. Without a ForceMaterial it turns ActiveChange off, so
    /// ShaderControll attaches materials but writes no properties, and it builds a visible
    /// tempMaterial. With a ForceMaterial, ActiveChange is left as it was.
    /// </summary>
    void PrepareMaterial()
    {

        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));

        }


        if ((ForceMaterial == null) )
        {
            ActiveChange = false;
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

            // The forced material gets the effect shader and HideInHierarchy before it is attached
            // to whichever renderer is cached.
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
    /// Unlike the Clear methods, this runs in play mode as well and leaves tempMaterial alone. It
    /// only swaps defaultMaterial back in: None on the sprite path, HideInHierarchy on the Image
    /// path.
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
                }
                else
                {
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
    /// Same flow as PrepareMaterial, except that it turns ActiveChange on and hides tempMaterial in
    /// the hierarchy, so later ShaderControll calls also push property values.
    /// </summary>
    void PrepareActiveMaterial()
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
    /// Same steps and flags as ClearOnDisable: HideInHierarchy for a sprite, None for an Image.
    /// </summary>
    void ClearOnReset()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
    /// Same steps and flags as ClearOnDisable: HideInHierarchy for a sprite, None for an Image.
    /// </summary>
    void ClearOnUnload()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
    /// Same steps as ClearOnDestroy: None for a sprite, HideInHierarchy for an Image.
    /// </summary>
    void ClearOnDetach()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
                        }
                        else
                        {
                            if (CanvasImage != null)
                            {
                                CanvasImage.material = defaultMaterial;
                                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Queries both components every time, unlike ShaderControll's lazy lookup. A missing component
    /// leaves any earlier cached reference in place. FetchCanvasComponents does the same.
    /// </summary>
    void CanvasStart()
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
    /// Runs ShaderControll even while ActiveUpdate is false. InitShader does the same.
    /// </summary>
    public void ForceUpdateShader()
    {
        ShaderControll();
    }


    /// <summary>
    /// Same steps as the other Clear methods, leaving defaultMaterial visible (None) on both paths.
    /// </summary>
    void ClearOnRelease()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
    /// Same as PrepareActiveMaterial, except that a ForceMaterial is left visible (None) instead of
    /// hidden.
    /// </summary>
    void PrepareSourceMaterial()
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
    /// Same gate as UpdateShaderIfActive: ShaderControll runs only while ActiveUpdate is true.
    /// </summary>
    void UpdateControlIfActive()
    {
        if (ActiveUpdate)
        {
            ShaderControll();
        }
    }


    public void InitShader()
    {
        ShaderControll();
    }


    /// <summary>
    /// Same steps as the other Clear methods, hiding defaultMaterial with HideInHierarchy on both
    /// paths.
    /// </summary>
    void ClearOnDispose()
    {

        if (!Application.isPlaying)
        {
            if (Application.isEditor)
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
                        }
                        else
                        {
                            if (CanvasImage != null)
                            {
                                CanvasImage.material = defaultMaterial;
                                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// The reverse flag choice of RestoreDefaultMaterial: HideInHierarchy on the sprite path, None
    /// on the Image path. Like RestoreDefaultMaterial, it has no play-mode gate.
    /// </summary>
    void RestoreDefaultMaterialHidden()
    {
        if (gameObject.activeSelf)
        {

            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;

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
    /// Same lookup as CanvasStart. Both components can end up cached, and then ShaderControll and
    /// the Prepare methods use only the SpriteRenderer.
    /// </summary>
    void FetchCanvasComponents()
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
