/*
 * Attaches an effect material to the GameObject's SpriteRenderer or UI Image and pushes
 * per-component values into it. Cache fills the component references and then uses ShaderChange as
 * a gate: at 0 it installs either ForceMaterial, with its shader swapped to the one named by
 * shader, or a fresh tempMaterial. When ActiveChange is set, Cache then writes shadow,
 * render-queue, BlendMode-dependent and _Value1 to _Value4 properties. Start and ReloadTexture
 * bind a Resources texture to _MainTex2, reset ShaderChange to 0 and call ApplyMaterialSettings.
 * The Setup*Material methods install the material, and the restore and clean-up methods put
 * defaultMaterial back and dispose tempMaterial; wherever both components exist, each branch
 * prefers the SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Lightning : MonoBehaviour
{
    /// <summary>
    /// Fills each component reference only while it is still null, so a reference set earlier is
    /// kept. It then installs a material at most once per ShaderChange reset, and while
    /// ActiveChange is true it rewrites the material properties on every call.
    /// </summary>
    void Cache()
    {
        if(CanvasImage == null && gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(CanvasSpriteRenderer == null && gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }

        // ForceMaterial takes priority. With ShaderChange at 0 and a forced material present, any
        // old tempMaterial is destroyed and the renderer is pointed at ForceMaterial; ShaderChange
        // becomes 1, so the next block cannot also run in this call.
        if(ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;

            if(tempMaterial != null)
            {
                // DestroyImmediate frees the old material at once, before the replacement is
                // assigned, instead of at the end of the frame.
                DestroyImmediate(tempMaterial);
            }

            if(CanvasSpriteRenderer != null)
            {
                // Assigning sharedMaterial makes the renderer use ForceMaterial itself rather than
                // a per-renderer copy, so later writes through sharedMaterial reach every user of
                // ForceMaterial.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            ForceMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;
            // The shader is looked up by the name held in shader, so ForceMaterial's own shader is
            // replaced each time this block runs.
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
        }

        // Runs when there is no forced material and nothing has been installed since the last
        // reset; a new material built from the shader named by shader takes the place of any
        // previous tempMaterial.
        if(ForceMaterial == null && ShaderChange == 0)
        {
            if(tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            // ShaderChange is set to 1 on this path, so the temporary material is made once.
            ShaderChange = 1;
        }

        // Property writes happen only while ActiveChange is true. The pattern and distortion
        // setups set it to true on their tempMaterial path, the other setups set it to false
        // there, and every forced-material path leaves it as it was.
        if(ActiveChange == true)
        {
            if(CanvasSpriteRenderer != null)
            {
                // The float written is 791 minus _Alpha, so an _Alpha of 1 gives 790. The final
                // step of this branch also uses SetFloat on _SrcBlend, so the value left there is
                // _Value1.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 791f - (_Alpha) + (0f));

                // Shadow casting needs both the shared _2DxFX.ActiveShadow switch and this
                // component's AddShadow. If either is false, the renderer neither casts nor
                // receives shadows.
                if(_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    // ReceivedShadow selects receiveShadows and, with it, one of two render-queue
                    // values and a different property write.
                    if(ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -190;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 1);
                    }

                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 30;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                }

                else
                {
                    // The no-shadow path sets a third render-queue value of its own.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -135;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                }

                // The BlendMode checks are separate ifs, not else-if. Values 0, 1 and 2 each match
                // two blocks, which run in order, and a later write to the same name replaces the
                // earlier one: for BlendMode 0, _DstBlend is set to -45 and then to 0. A value
                // with no block, such as 3, leaves these properties as they were.
                if(BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Val", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -45);
                }

                if(BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }

                if(BlendMode == 4)
                {
                    // _Alpha is written twice in this block, and 8 is the value that remains.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                }

                if(BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }

                if(BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                if(BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", -119);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 23);
                }

                if(BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -111);
                }

                if(BlendMode == 5)
                {
                    // _BlendOp is written twice with the same value.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }

                if(BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/CompressionFX", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
                }

                // These writes run for every BlendMode after the blocks above, so they come last
                // in this branch.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value4);
            }

            else if(CanvasImage != null)
            {
                // The Image branch writes through material rather than sharedMaterial and skips
                // shadows and BlendMode. _Alpha gets 462 minus _Alpha, so an _Alpha of 0 gives
                // 462.
                CanvasImage.material.SetFloat("_Alpha", 462f - _Alpha);
                CanvasImage.material.SetFloat("_Wind4", _Value1);
                CanvasImage.material.SetFloat("_BlendOp", _Value2);
                // _DstBlend is written twice in a row, so _Value4 is the value left and _Value3 is
                // not kept.
                CanvasImage.material.SetFloat("_DstBlend", _Value3);
                CanvasImage.material.SetFloat("_DstBlend", _Value4);
            }
        }
    }

    /// <summary>
    /// Runs once before the first frame. If neither component reference has been filled yet, the
    /// texture is loaded but bound nowhere. Resetting ShaderChange lets the next Cache install a
    /// material again.
    /// </summary>
    void Start()
    {
        // Resources.Load returns null when no asset has that name, and the as cast gives null when
        // the asset is not a Texture2D; SetTexture then receives null.
        __MainTex2 = Resources.Load("_2dxFX_Lightning2TXT") as UnityEngine.Texture2D;
        ShaderChange = 0;
        if(CanvasSpriteRenderer != null)
        {
            // Binding goes through sharedMaterial, so the texture lands on whatever material the
            // renderer holds at that moment. That may be ForceMaterial, a tempMaterial from an
            // earlier setup call, or defaultMaterial.
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
        }

        else if(CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
        }

        ApplyMaterialSettings();
    }

    /// <summary>
    /// Clean-up runs only in Edit Mode; in Play Mode only the temporary material is destroyed and
    /// the renderer keeps whichever material the component last assigned.
    /// </summary>
    void OnDestroy()
    {
        // Destroy is not permitted in Edit Mode, which is why DestroyImmediate is used on this
        // path.
        if(Application.isPlaying == false && Application.isEditor == true)
        {
            if(tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            // defaultMaterial is restored only while the GameObject itself is active (activeSelf),
            // and only once a Setup*Material method has created it.
            if(gameObject.activeSelf == true && defaultMaterial != null)
            {
                if(CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // hideFlags are set on defaultMaterial itself, so every renderer sharing that
                    // material sees the change.
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = UnityEngine.HideFlags.None;
                }

                else if(CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = UnityEngine.HideFlags.None;
                }
            }
        }
        else if(tempMaterial != null)
        {
            // In Play Mode, Destroy defers removal to the end of the frame.
            Destroy(tempMaterial);
        }
    }

    /// <summary>
    /// Calls ApplyMaterialSettings every frame while ActiveUpdate is true. With it false, settings
    /// reach the material only through Start, ReloadTexture or Apply.
    /// </summary>
    void Update()
    {
        if(ActiveUpdate == true)
        {
            ApplyMaterialSettings();
        }
    }

    /// <summary>
    /// Takes the same steps as Start but loads a differently named Resources asset; each call
    /// resets ShaderChange again.
    /// </summary>
    void ReloadTexture()
    {
        __MainTex2 = Resources.Load("_Alpha") as UnityEngine.Texture2D;
        ShaderChange = 0;
        if(CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
        }

        else if(CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
        }

        ApplyMaterialSettings();
    }

    /// <summary>
    /// Creates defaultMaterial once from the Sprites/Default shader and keeps it for the restore
    /// methods. Without ForceMaterial it builds a new tempMaterial and clears ActiveChange;
    /// otherwise ForceMaterial gets the shader named by shader. Which Resources texture is loaded
    /// depends on the path taken.
    /// </summary>
    void SetupSmokeMaterial()
    {
        if(defaultMaterial == null)
        {
            defaultMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("Sprites/Default"));
        }

        if(ForceMaterial == null)
        {
            // With ActiveChange false, Cache skips all of its property writes for this variant.
            ActiveChange = false;

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_2dxFX_SmokeTXT") as UnityEngine.Texture2D;
        }

        else
        {
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
            ForceMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_ColorX") as UnityEngine.Texture2D;
        }

        // Unity's bool conversion is false for a null or destroyed object, so the texture is bound
        // only when the lookup found a Texture2D.
        if(__MainTex2)
        {
            // The wrap mode is set on the loaded texture asset itself, so other users of that
            // texture see it too; Repeat tiles it when UVs go outside 0 to 1.
            __MainTex2.wrapMode = UnityEngine.TextureWrapMode.Repeat;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Unlike Cache, this overwrites each reference whenever its component is present. A reference
    /// whose component is missing is left unchanged, not cleared. FindComponents,
    /// RefreshComponents, ReloadComponents, LocateComponents, CollectComponents and
    /// AcquireComponents have identical bodies.
    /// </summary>
    void FindComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }

    /// <summary>
    /// Follows the same steps as SetupSmokeMaterial, but marks the installed material
    /// HideInHierarchy and clamps the texture instead of repeating it.
    /// </summary>
    void SetupWaveMaterial()
    {
        if(defaultMaterial == null)
        {
            defaultMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("Sprites/Default"));
        }

        if(ForceMaterial == null)
        {
            ActiveChange = false;

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_WaveTimeX") as UnityEngine.Texture2D;
        }

        else
        {
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
            ForceMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_Value4") as UnityEngine.Texture2D;
        }

        if(__MainTex2)
        {
            // Clamp stretches the edge texels beyond 0 to 1 instead of tiling.
            __MainTex2.wrapMode = UnityEngine.TextureWrapMode.Clamp;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same body as FindComponents.
    /// </summary>
    void RefreshComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }

    /// <summary>
    /// Same steps as SetupSmokeMaterial, except that the tempMaterial path sets ActiveChange to
    /// true, so Cache keeps writing properties for this variant.
    /// </summary>
    void SetupPatternMaterial()
    {
        if(defaultMaterial == null)
        {
            defaultMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("Sprites/Default"));
        }

        if(ForceMaterial == null)
        {
            ActiveChange = true;

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_BlendOp") as UnityEngine.Texture2D;
        }

        else
        {
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
            ForceMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("Sprites/Default") as UnityEngine.Texture2D;
        }

        if(__MainTex2)
        {
            __MainTex2.wrapMode = UnityEngine.TextureWrapMode.Repeat;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same body as FindComponents.
    /// </summary>
    void ReloadComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }

    /// <summary>
    /// Repeats the Edit Mode branch of OnDestroy on demand. In Play Mode it does nothing, and
    /// tempMaterial stays alive.
    /// </summary>
    void CleanUpEditorMaterial()
    {
        if(Application.isPlaying == false && Application.isEditor == true)
        {
            if(tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            if(gameObject.activeSelf == true && defaultMaterial != null)
            {
                if(CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = UnityEngine.HideFlags.None;
                }

                else if(CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = UnityEngine.HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Same body as FindComponents.
    /// </summary>
    void LocateComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }

    /// <summary>
    /// Puts defaultMaterial back on an active object and marks it HideInHierarchy for both
    /// component kinds; tempMaterial is not destroyed here.
    /// </summary>
    void RestoreDefaultMaterialHidden()
    {
        if(gameObject.activeSelf == true && defaultMaterial != null)
        {
            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = UnityEngine.HideFlags.HideInHierarchy;
            }
        }
    }

    /// <summary>
    /// Public entry point that calls ApplyMaterialSettings whatever the value of ActiveUpdate.
    /// </summary>
    public void Apply()
    {
        ApplyMaterialSettings();
    }
    /// <summary>
    /// Differs from RestoreDefaultMaterialHidden only on the Image path, where hideFlags become
    /// None instead of HideInHierarchy.
    /// </summary>
    void RestoreDefaultMaterial()
    {
        if(gameObject.activeSelf == true && defaultMaterial != null)
        {
            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = UnityEngine.HideFlags.None;
            }
        }
    }

    /// <summary>
    /// Same condition and call as Update.
    /// </summary>
    void RefreshMaterialIfActive()
    {
        if(ActiveUpdate == true)
        {
            ApplyMaterialSettings();
        }
    }

    /// <summary>
    /// Same condition and call as Update, and the same body as RefreshMaterialIfActive.
    /// </summary>
    void RefreshTextureIfActive()
    {
        if(ActiveUpdate == true)
        {
            ApplyMaterialSettings();
        }
    }

    /// <summary>
    /// Like SetupWaveMaterial it hides the installed material in the hierarchy and clears
    /// ActiveChange on the tempMaterial path, but it repeats the texture. Both of its paths load
    /// the same Resources name.
    /// </summary>
    void SetupHiddenMaterial()
    {
        if(defaultMaterial == null)
        {
            defaultMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("Sprites/Default"));
        }

        if(ForceMaterial == null)
        {
            ActiveChange = false;

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_DstBlend") as UnityEngine.Texture2D;
        }

        else
        {
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
            ForceMaterial.hideFlags = UnityEngine.HideFlags.HideInHierarchy;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_DstBlend") as UnityEngine.Texture2D;
        }

        if(__MainTex2)
        {
            __MainTex2.wrapMode = UnityEngine.TextureWrapMode.Repeat;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Matches SetupPatternMaterial: the tempMaterial path enables ActiveChange, hideFlags stay
    /// None and the texture repeats. Only the Resources names differ.
    /// </summary>
    void SetupDistortionMaterial()
    {
        if(defaultMaterial == null)
        {
            defaultMaterial = new UnityEngine.Material(UnityEngine.Shader.Find("Sprites/Default"));
        }

        if(ForceMaterial == null)
        {
            ActiveChange = true;

            tempMaterial = new UnityEngine.Material(UnityEngine.Shader.Find(shader));
            tempMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_Z") as UnityEngine.Texture2D;
        }

        else
        {
            ForceMaterial.shader = UnityEngine.Shader.Find(shader);
            ForceMaterial.hideFlags = UnityEngine.HideFlags.None;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_BlendOp") as UnityEngine.Texture2D;
        }

        if(__MainTex2)
        {
            __MainTex2.wrapMode = UnityEngine.TextureWrapMode.Repeat;

            if(CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
            }

            else if(CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same body as FindComponents.
    /// </summary>
    void CollectComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }

    /// <summary>
    /// Same body as FindComponents.
    /// </summary>
    void AcquireComponents()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if(gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }
}
