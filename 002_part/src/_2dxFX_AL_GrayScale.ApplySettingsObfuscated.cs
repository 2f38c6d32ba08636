/*
 * Puts a material on this GameObject's SpriteRenderer, or on its UI Image when there is no
 * SpriteRenderer, and writes effect parameters onto that material. The enable methods build a
 * default material once and install either ForceMaterial or a new tempMaterial built from the
 * shader named by `shader`. The two Apply methods find the renderers if needed and swap materials
 * according to ShaderChange. When ActiveChange is true they also set shadows, render queue and
 * shader properties from _Alpha, _EffectAmount and BlendMode. The cleanup methods run only in the
 * editor outside play mode: they destroy tempMaterial and put defaultMaterial back. Every method
 * reads and writes the same cached renderers, materials and flags.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_GrayScale : MonoBehaviour

{
    /// <summary>
    /// Looks up the renderers, then swaps materials according to ShaderChange, then writes
    /// parameters when ActiveChange is set. The ForceMaterial block needs ShaderChange 0 and the
    /// rebuild block needs ShaderChange 1 with no ForceMaterial, so at most one material swap
    /// happens per call.
    /// </summary>
    private void ApplyPrimarySettings()

    {
        // The lookup runs only while the reference is null, so a cached reference is kept even if
        // other components change later.
        if (CanvasImage == null)
        {
            if ((gameObject.GetComponent<Image>() != null))
                CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null)
        {
            if ((gameObject.GetComponent<SpriteRenderer>() != null))
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // ForceMaterial takes priority over a temporary material. Any tempMaterial is destroyed
        // first, so the component never keeps its own copy alongside the forced one.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 0;

            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            // A SpriteRenderer always wins; the Image receives the material only when there is no
            // SpriteRenderer.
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
            // The shader is reassigned on every pass through this block, so ForceMaterial always
            // ends up using the shader named by `shader`, whatever shader it had before.
            ForceMaterial.shader = Shader.Find(shader);

        }

        if (ForceMaterial == null && ShaderChange == 1)
        {
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
            // The old temporary material is destroyed before a new one is made, so repeated
            // rebuilds do not pile up materials.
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


            // Clearing the flag means the rebuild runs once per request; later calls skip it until
            // ShaderChange is set to 1 again.
            ShaderChange = 0;
        }


        {
            // All parameter writes below depend on ActiveChange; when it is false, only the
            // renderer lookup and the material swap above take effect.
            if (ActiveChange == true)



            {


                if (CanvasSpriteRenderer != null)
                {
                    // The value is derived from _Alpha: with _Alpha = 1 this writes 43.0. Later
                    // SetInt calls on "_BlendOp" can replace it.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 44 - _Alpha);
                    // Shadow casting needs both the static _2DxFX.ActiveShadow flag and this
                    // component's AddShadow. If either is false, casting and receiving are both
                    // turned off.
                    if (_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            // The render queue differs in each shadow case: -58 when receiving,
                            // -143 when casting without receiving, and 176 when shadows are off.
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -58;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -143;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 0);

                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 176;
                        // In the no-shadow case this replaces the float written at the top, so
                        // "_BlendOp" is 0 unless a BlendMode block below changes it.
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                    }
                    // The BlendMode checks are separate ifs, not else-ifs. Every block whose value
                    // matches runs in source order, and a later write to the same property
                    // replaces an earlier one. With shadows off and BlendMode 1, "_BlendOp" goes
                    // 0, then 5, then 6, and ends at 6. A BlendMode other than 0, 1, 2, 5 or 6
                    // writes nothing here.
                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 94);
                    }


                    if (BlendMode == 1)
                    {

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", +1);
                    }

                    if (BlendMode == 1)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", +6);
                    }

                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", +1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", +1);
                    }

                    // BlendMode 6 matches three blocks. After all of them, "_Alpha" is 0,
                    // "_DstBlend" is 7 and "_BlendOp" is 0.
                    if (BlendMode == 6)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Jelly", 3);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    }

                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -23);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -72);
                    }

                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 112);
                    }

                    if (BlendMode == 6)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }

                    if (BlendMode == 6)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", +1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }

                    // This runs after every BlendMode block, so "_Z" always ends as _EffectAmount,
                    // even for BlendMode 0, which set it to 4 and then 1.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _EffectAmount);

                }
                else
                    if (CanvasImage != null)
                {
                    // The Image path writes only these two floats; shadows, render queue and
                    // BlendMode do not apply to it.
                    CanvasImage.material.SetFloat("_Distortion", 747 - _Alpha);
                    CanvasImage.material.SetFloat("_SrcBlend", _EffectAmount);
                }
            }
        }
    }


    /// <summary>
    /// Same structure as ApplyPrimarySettings, but the flag works the other way. With ShaderChange
    /// 0 and no ForceMaterial, it builds tempMaterial and sets ShaderChange to 1, so the next call
    /// skips all material work. ForceMaterial is hidden in the hierarchy here instead of left
    /// visible.
    /// </summary>
    private void ApplySecondarySettings()

    {


        if (CanvasImage == null)
        {
            if ((gameObject.GetComponent<Image>() != null))
                CanvasImage = gameObject.GetComponent<Image>();
        }

        if (CanvasSpriteRenderer == null)
        {
            if ((gameObject.GetComponent<SpriteRenderer>() != null))
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // The material swap happens only while ShaderChange is 0; once it is 1, only the parameter
        // block below runs.
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 0;

                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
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
            else
                if (ForceMaterial == null && ShaderChange == 0)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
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


                // This marks the temporary material as built. ResetShaderChange sets the flag back
                // to 0, which lets the next call rebuild it.
                ShaderChange = 1;
            }



        }


        {
            if (ActiveChange == true)


            {


                if (CanvasSpriteRenderer != null)
                {
                    // Seeded from _Alpha (with _Alpha = 1 this writes 76.0), but BlendMode 1, 2
                    // and 5 write "_DstBlend" again later.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 77 - _Alpha);
                    if (_2DxFX.ActiveShadow == true && AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            // Render queues here are 78 when receiving shadows, -181 when casting
                            // only, and 131 with shadows off.
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 78;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -181;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", +1);

                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 131;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                    }
                    // As in ApplyPrimarySettings, matching blocks all run in order. For BlendMode
                    // 2, "_DstBlend" goes 0, 1, 1, 3 and ends at 3, and "_BlendOp" is set to 1
                    // before the final line replaces it. BlendMode 6 writes nothing in this
                    // method.
                    if (BlendMode == 0)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 38);
                    }


                    if (BlendMode == 1)
                    {

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", +1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", +1);
                    }

                    if (BlendMode == 1)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", +6);
                    }
                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", +7);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }

                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlackHole", 6);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }

                    if (BlendMode == 5)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", -22);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -21);
                    }

                    if (BlendMode == 8)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomY", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 103);
                    }

                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }

                    if (BlendMode == 2)
                    {
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 8);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    }

                    // Written last, so "_BlendOp" always carries _EffectAmount, whatever BlendMode
                    // set.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _EffectAmount);

                }
                else
                    if (CanvasImage != null)
                {
                    // Both writes target "_BlendOp", and the second one is what stays on the Image
                    // material.
                    CanvasImage.material.SetFloat("_BlendOp", 1825 - _Alpha);
                    CanvasImage.material.SetFloat("_BlendOp", _EffectAmount);
                }

            }
        }
    }

    /// <summary>
    /// Calls XUpdate only while ActiveUpdate is true.
    /// </summary>
    private void RunXUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            XUpdate();
        }
    }

    /// <summary>
    /// ShaderChange is set to 0 before the call, so the next ApplySecondarySettings without a
    /// ForceMaterial builds a fresh tempMaterial.
    /// </summary>
    private void ResetShaderChange()
    {
        ShaderChange = 0;
        __BB_OBFUSCATOR_19();
    }

    /// <summary>
    /// Forwards the call only while ActiveUpdate is true.
    /// </summary>
    private void RunAlternateUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_51();
        }
    }

    /// <summary>
    /// Restores the default material only when the GameObject itself is active (activeSelf ignores
    /// parent state) and a default exists. tempMaterial is not destroyed here. The SpriteRenderer
    /// case hides the material in the hierarchy, while the Image case leaves it visible.
    /// </summary>
    private void RestoreDefaultMaterial()
    {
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

    /// <summary>
    /// Runs only in the editor outside play mode, where DestroyImmediate is the Unity call for
    /// removing objects. It destroys the temporary material, then reinstalls defaultMaterial with
    /// HideInHierarchy on either renderer.
    /// </summary>
    private void CleanupEditorMaterial()
    {

        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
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
                        CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                    }
            }
        }
    }

    /// <summary>
    /// Same flow as OnEnable, except the default material is created from the shader named by this
    /// literal. ActiveChange becomes true only when no ForceMaterial is set.
    /// </summary>
    private void EnableWithSourceShader()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_SrcBlend"));
        }
        if (ForceMaterial == null)
        {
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
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
        }
    }

    /// <summary>
    /// Forwards the call only while ActiveUpdate is true.
    /// </summary>
    private void RunThirdUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_16();
        }
    }

    /// <summary>
    /// Unlike the lazy lookups in the Apply methods, this replaces both references whenever the
    /// component exists. A reference is left unchanged when that component is missing.
    /// </summary>
    private void FindRenderComponents()
    {
        if ((gameObject.GetComponent<Image>() != null))
            CanvasImage = gameObject.GetComponent<Image>();

        if ((gameObject.GetComponent<SpriteRenderer>() != null))
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Forwards the call only while ActiveUpdate is true.
    /// </summary>
    private void RunFourthUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_91();
        }
    }

    /// <summary>
    /// Like EnableWithSourceShader, but it sets ActiveChange to false, so later Apply calls swap
    /// materials without writing parameters. It also hides the installed material in the hierarchy.
    /// </summary>
    private void EnableWithDestinationShader()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_DstBlend"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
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
        }
    }

    /// <summary>
    /// Same as CleanupEditorMaterial, except the restored default material stays visible
    /// (HideFlags.None) on both renderer types.
    /// </summary>
    private void CleanupEditorMaterialVisible()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);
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
    /// Unity calls this each time the component is enabled. defaultMaterial is created only on the
    /// first enable and kept after that. The cached renderer references are used as they stand: if
    /// neither has been found yet, the new material is created but assigned to nothing.
    /// </summary>
    void OnEnable()



    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // Turns on parameter writing, so the next Apply call pushes settings onto the new
            // material.
            ActiveChange = true;



            // Each enable without ForceMaterial builds a new temporary material from `shader`,
            // visible in the hierarchy.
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
        }
        else
        {
            // ForceMaterial gets the `shader` shader on every enable, replacing whatever shader it
            // was created with.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

        }


    }

}
