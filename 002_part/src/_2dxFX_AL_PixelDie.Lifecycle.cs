/*
 * Swaps the material on this GameObject's SpriteRenderer or UI Image for an effect material and
 * pushes the component's fields into that material's shader properties. Awake caches whichever
 * renderers exist. Update and UpdateMaterialProperties fetch any still missing, then assign either
 * ForceMaterial, with its shader replaced by the one named in shader, or a newly built
 * tempMaterial. While ActiveChange is true they also write _Alpha, the four _Value fields, shadow
 * settings, render queue and BlendMode-dependent integers on every call. ShaderChange is the
 * shared latch: 0 means the material must be assigned again, 1 means it is done, and OnEnable puts
 * it back to 0; the editor-only release methods destroy tempMaterial and restore defaultMaterial
 * outside Play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
    /// <summary>
    /// Runs every frame. When both a SpriteRenderer and an Image are present, the SpriteRenderer
    /// branch wins in every assignment below because it is tested first.
    /// </summary>
    void Update()
    {
        // The null test comes first, so once a reference is cached the GetComponent calls are
        // short-circuited and skipped.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        // ShaderChange is set to 1 inside this block, so the shader and materials are assigned
        // once; OnEnable clears it to run this again.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            // A tempMaterial built earlier is destroyed before ForceMaterial replaces it on the
            // renderer. DestroyImmediate is used because Destroy does not act in edit mode.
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
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            // The asset's shader is replaced by the one named in the shader field, so this
            // component changes the ForceMaterial asset itself rather than a copy.
            ForceMaterial.shader = Shader.Find(shader);
        }
        // Runs only when no ForceMaterial is set. The block above sets ShaderChange to 1 only when
        // ForceMaterial exists, so at most one of the two blocks runs in a single pass.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // Builds a new material for this component alone, so the sharedMaterial writes below
            // change only this renderer and not a material asset shared with other objects.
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
            // Setting the latch after the assignment means later frames skip this block until
            // OnEnable clears ShaderChange.
            ShaderChange = 1;
        }
        // ActiveChange gates every per-frame property write. Reset sets it to false when it builds
        // tempMaterial, so nothing is written until it is turned back on.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The value sent is 1111 minus _Alpha; for example, _Alpha 0.25 sends 1110.75.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", (1111f - _Alpha));
                // Shadow settings apply only when the global _2DxFX.ActiveShadow switch and this
                // component's AddShadow are both true; otherwise the else branch turns
                // receiveShadows off.
                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // ReceivedShadow is read only inside the shadow branch; with shadows off,
                    // receiveShadows is forced false whatever it holds.
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = (-141);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/IcedFX", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = (-162);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = (-88);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }
                // The BlendMode tests are separate ifs, not else-ifs. BlendMode 0 and 5 each match
                // two blocks, which run in order, while values with no block here, such as 6,
                // write none of these integers.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (-65));
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 0);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", 8);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 39);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 90);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 59);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                }
                // These four writes come after the BlendMode blocks, so where a name matches one
                // set there, these float values are the ones left on the material.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Hole", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value4);
            }
            else if (CanvasImage != null)
            {
                // The Image path writes only the alpha value, using 458 minus _Alpha (0.5 gives
                // 457.5), and the four values. It has no shadow, render-queue or BlendMode
                // handling and goes through CanvasImage.material rather than sharedMaterial.
                CanvasImage.material.SetFloat("_Alpha", (458f - _Alpha));
                CanvasImage.material.SetFloat("_Z", _Value1);
                CanvasImage.material.SetFloat("_BlendOp", _Value2);
                CanvasImage.material.SetFloat("_DstBlend", _Value3);
                CanvasImage.material.SetFloat("_MainTex2", _Value4);
            }
        }
    }

    /// <summary>
    /// Acts only in the editor outside Play mode. It destroys tempMaterial and, when the GameObject
    /// is still active (the component was disabled rather than the object), puts defaultMaterial
    /// back and hides it from the hierarchy.
    /// </summary>
    void OnDisable()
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }
    }

    /// <summary>
    /// Hands all cleanup to _2dxFX_Standard_OnDisable when the component is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        _2dxFX_Standard_OnDisable();
    }

    /// <summary>
    /// Clearing ShaderChange makes the next Update assign the effect material again. Until then the
    /// renderer shows defaultMaterial with its hide flags cleared, so it is visible in the editor.
    /// </summary>
    void OnEnable()
    {
        ShaderChange = 0;
        // activeSelf is false when the GameObject itself is deactivated, and then the renderer's
        // material is left as it is.
        if (gameObject.activeSelf && defaultMaterial != null)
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
    /// Same steps as OnDisable, except that on the Image path the restored default material stays
    /// visible (HideFlags.None) while the sprite path hides it.
    /// </summary>
    void ReleaseTempMaterial()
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the property writes made in Update come
    /// before OnEnableProcess. ActiveUpdate being false skips the call.
    /// </summary>
    void LateUpdate()
    {
        if (ActiveUpdate)
        {
            OnEnableProcess();
        }
    }

    /// <summary>
    /// Follows the same steps as Update but leaves ForceMaterial and tempMaterial visible
    /// (HideFlags.None). It writes different property names, alpha offsets, render queues and
    /// BlendMode blocks, so calling it after Update replaces part of what Update set.
    /// </summary>
    void UpdateMaterialProperties()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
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
        }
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
                // The value sent is 1077 minus _Alpha; for example, _Alpha 1 sends 1076.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", (1077f - _Alpha));
                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = (-79);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 127;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 101;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                }
                // The blocks here cover BlendMode 0, 1, 5, 6, 7, 3 and 8. Values 0 and 5 each run
                // two blocks in order, and 2 and 4 run none.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 30);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/MetalFX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (-80));
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 37);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (-65));
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                }
                // As in Update, these writes come last, so they overwrite any of the same names
                // set by the BlendMode blocks above.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value4);
            }
            else if (CanvasImage != null)
            {
                // The Image path here uses 33 minus _Alpha; for example, _Alpha 0.5 sends 32.5.
                CanvasImage.material.SetFloat("_DstBlend", (33f - _Alpha));
                CanvasImage.material.SetFloat("_MainTex2", _Value1);
                CanvasImage.material.SetFloat("_BlendOp", _Value2);
                CanvasImage.material.SetFloat("_BlendOp", _Value3);
                CanvasImage.material.SetFloat("_BlendOp", _Value4);
            }
        }
    }

    /// <summary>
    /// Public entry that calls OnEnableProcess without checking ActiveUpdate, unlike
    /// RebuildIfActive and LateUpdate.
    /// </summary>
    public void Rebuild()
    {
        OnEnableProcess();
    }

    /// <summary>
    /// Calls _2dxFX_Standard_OnDisable only while ActiveUpdate is true; otherwise it does nothing.
    /// </summary>
    void RestoreIfActive()
    {
        if (ActiveUpdate)
        {
            _2dxFX_Standard_OnDisable();
        }
    }

    /// <summary>
    /// Unity calls Awake before OnEnable, so the renderer references are cached by the time
    /// OnEnable restores defaultMaterial. Both references can be set when the object has both
    /// components.
    /// </summary>
    void Awake()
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
    /// Same guard as LateUpdate; it calls OnEnableProcess only while ActiveUpdate is true.
    /// </summary>
    void RebuildIfActive()
    {
        if (ActiveUpdate)
        {
            OnEnableProcess();
        }
    }

    /// <summary>
    /// Identical in effect to ReleaseTempMaterial: it acts only in the editor outside Play mode,
    /// and only the sprite path hides the restored default material.
    /// </summary>
    void ReleaseEditorMaterial()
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset. It uses whatever
    /// renderer references are already cached. If both are null, the material is still built or
    /// changed but no renderer receives it, and the texture is loaded but assigned nowhere.
    /// </summary>
    void Reset()
    {
        if (defaultMaterial == null)
        {
            // defaultMaterial is created only when missing, so a later reset keeps the existing
            // one.
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // With no ForceMaterial, ShaderChange is set to 1 here so Update will not build a
            // second tempMaterial until OnEnable clears the latch. ActiveChange false stops
            // property writes until it is enabled again.
            ActiveChange = false;
            ShaderChange = 1;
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
            // Resources.Load returns null when nothing exists at the path, and the cast gives null
            // for a non-texture asset; the check below then skips the texture step.
            __MainTex2 = Resources.Load("Sprites/Default") as Texture2D;
        }
        else
        {
            // Same shader swap as in Update, made here directly on the ForceMaterial asset.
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
            __MainTex2 = Resources.Load("_Distortion") as Texture2D;
        }
        // UnityEngine.Object's implicit bool is false for null and for destroyed objects, so only
        // a loaded texture is configured.
        if (__MainTex2)
        {
            // Repeat wrap makes UVs outside 0..1 tile the texture instead of clamping at its
            // edges.
            __MainTex2.wrapMode = TextureWrapMode.Repeat;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_WaveTimeY", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same release steps as the other editor-only methods, but it clears the hide flags on both
    /// paths, so the restored default material stays visible in the hierarchy.
    /// </summary>
    void ReleaseAndShowMaterial()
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
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

}
