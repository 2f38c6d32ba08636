/*
 * Swaps the material of a SpriteRenderer or UI Image on the same GameObject for one built on the
 * shader named by `shader`, then writes effect parameters into it. Activate caches the two
 * renderer components and uses ShaderChange as a one-shot flag to choose between a supplied
 * ForceMaterial and a tempMaterial it creates itself. When ActiveChange is set, it writes alpha,
 * shadow, blend-mode, distortion and an accumulating time value. Where both components exist,
 * Activate gives the material and the parameters to the SpriteRenderer and leaves the Image alone.
 * The wrappers preset ShaderChange or check ActiveUpdate before calling Activate, and the
 * editor-only release methods destroy tempMaterial and put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{

    /// <summary>
    /// Runs Activate only when ActiveUpdate is set; with it off, materials and parameters stay as
    /// they are and _TimeX does not advance.
    /// </summary>
    void ApplyIfActive()
    {
        if (ActiveUpdate)               
        {
            Activate();
        }

    }

    //Activate---
    void Activate()
    {
        // Each lookup fills its cache only while it is empty, so a component found once stays
        // cached. With neither component present, nothing is assigned to a renderer below, though
        // ForceMaterial and tempMaterial are still changed.
        if (CanvasImage == null)
        {
            if (this.gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            }
        }

        // Runs once per switch to a supplied material: ShaderChange goes to 1, so later calls skip
        // this branch while ForceMaterial stays set. The old tempMaterial is destroyed because the
        // renderer is about to point at ForceMaterial. DestroyImmediate is used because
        // Object.Destroy is not allowed outside play mode.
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
            // ForceMaterial is kept out of saved scene data, and its shader is replaced by the one
            // named by `shader`. This changes that Material object itself, so whatever shader it
            // had before is overwritten for every user of it.
            ForceMaterial.hideFlags = HideFlags.DontSave;
            ForceMaterial.shader = Shader.Find(shader);

        }

        // This branch needs ShaderChange already at 1, so it rebuilds tempMaterial once after
        // ForceMaterial is dropped; with ForceMaterial null and ShaderChange 0 neither branch runs here.
        if (ForceMaterial == null && ShaderChange == 1)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // A fresh material is built from the shader name each time this branch runs. DontSave
            // on the next line keeps this component-made copy out of the saved scene.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.DontSave;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
            // Resetting to 0 makes the next call with ForceMaterial still null skip both branches,
            // so tempMaterial and its parameter values are kept rather than rebuilt on every call.
            ShaderChange = 0;

        }

        // ActiveChange gates all parameter writes below; InitializeMaterials turns it on only when
        // no ForceMaterial is given.
        if (ActiveChange == true)
        {

            if (CanvasSpriteRenderer != null)
            {
                // Parameter writes go through sharedMaterial, so they change the Material object
                // itself. With tempMaterial that is this component's own copy; with ForceMaterial,
                // every renderer using that material sees the same values.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1736.0f - _Alpha);

                // Shadows are cast only when the global _2DxFX.ActiveShadow switch and this
                // component's AddShadow are both on; otherwise casting and receiving are both
                // turned off.
                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = (-101);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }

                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 175;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }
                }

                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 14;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);

                }


                //Blend Modes
                if (BlendMode == 0)
                {
                    // The blend-mode checks are separate ifs, not an else-if chain, so every block
                    // whose value matches runs in order and a later write to a property replaces
                    // an earlier one. Mode 0 and mode 2 each match two blocks here, and values 3
                    // and 5 match none, leaving those properties as they were.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -115);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlurHQ", 1);

                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);

                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -10);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -110);

                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Gradient", -80);

                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Val", 0);

                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pattern", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);

                }

                // _TimeX grows only when this path runs, by Speed times the frame time: with Speed
                // 2 and deltaTime 0.02 it gains 0.04 per call. Once past 219 it is set to 0 rather
                // than reduced by 219, so the overshoot is dropped. The result is added to a fixed
                // offset before it reaches the material.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 219.0f) _TimeX = 0f;

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Distortion);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 863.0f + _TimeX);
                // Returning here keeps the UI branch below from also running when the object has a
                // SpriteRenderer.
                return;
            }

            //UI Start
            if (CanvasImage != null)
            {
                // The UI Image path has no shadow or blend-mode handling; it writes only alpha,
                // distortion and time values to Image.material.
                CanvasImage.material.SetFloat("_BlendOp", 1373.0f - _Alpha);

                _TimeX += Time.deltaTime * Speed;
                // This path shares _TimeX with the sprite path but wraps differently: past 1835
                // the value drops to 1701, so after the first wrap it cycles between about 1701
                // and 1835 instead of restarting from 0.
                if (_TimeX > 1835.0f) _TimeX = 1701.0f;

                CanvasImage.material.SetFloat("_BlendOp", Distortion);
                CanvasImage.material.SetFloat("_BlendOp", 1073.0f + _TimeX);

            }
            //UI End-----

        }
    }
    //END - Activate---


    //Methods 2DxFX---------
    void RestoreDefaultMaterial()
    {
        // Puts defaultMaterial back only when the GameObject's own active flag is on (activeSelf
        // ignores inactive parents) and defaultMaterial exists. The flags are set on
        // defaultMaterial itself, so the branch taken decides whether it is shown (None) or hidden
        // (HideInHierarchy) in the hierarchy.
        if (gameObject.activeSelf == true)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                //UI Start
                else
                   if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
                //UI End--
            }
        }
    }

    /// <summary>
    /// Same steps and flags as RestoreDefaultMaterial.
    /// </summary>
    void ResetDefaultMaterial()
    {
        if (gameObject.activeSelf == true)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                //UI Start
                else
                   if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
                //UI End--
            }
        }
    }

    /// <summary>
    /// Clearing ShaderChange first makes Activate reassign and re-shade a set ForceMaterial. With
    /// ForceMaterial null, neither material branch runs, so only the parameters are rewritten on
    /// the current material.
    /// </summary>
    void ResetAndRefreshEffect()
    {
        ShaderChange = 0;
        Activate();

    }

    /// <summary>
    /// Public entry point that runs Activate unconditionally, unlike the ActiveUpdate-gated
    /// wrappers.
    /// </summary>
    public void Reactivate()
    {
        Activate();
    }

    /// <summary>
    /// Does the same renderer lookup, ForceMaterial switch and parameter writes as Activate, but
    /// with its own property names and constants. Its tempMaterial rebuild is keyed on ShaderChange
    /// 0 and leaves the flag at 1. Mixed with Activate, the flag alternates: with ForceMaterial
    /// null, Validated at 0 builds a tempMaterial and sets 1, then Activate sees 1, builds another
    /// and sets 0. Alternating calls therefore rebuild every time.
    /// </summary>
    void Validated()
    {
        if (CanvasImage == null)
        {
            if (this.gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            }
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
            ForceMaterial.hideFlags = HideFlags.DontSave;
            ForceMaterial.shader = Shader.Find(shader);

        }

        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.DontSave;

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

        if (ActiveChange == true)
        {

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 17.0f - _Alpha);

                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = (-89);
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    }

                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 192;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Pixel8bitsBW", 1);
                    }
                }

                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 82;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                }

                //Blend Modes
                if (BlendMode == 0)
                {
                    // Here modes 1 and 4 each match two blocks and values 5 and 7 match none; as
                    // in Activate, the checks are independent and later writes win.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 48);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Hole", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -101);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -49);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);

                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4); 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2); 

                }


                // Accumulates the same way as Activate but wraps to 0 once past 486. Both methods
                // share _TimeX, so calling them alternately advances one counter under two
                // different limits.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 486.0f) _TimeX = 0f;
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Size", Distortion);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 84.0f + _TimeX);
                return;
            }

            //UI Start
            if (CanvasImage != null)
            {
                CanvasImage.material.SetFloat("_BlendOp", 483.0f - _Alpha);

                // This UI path wraps _TimeX to 0 past 1091, while Activate's UI path drops it to
                // 1701 past 1835.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 1091.0f) _TimeX = 0f;
                CanvasImage.material.SetFloat("_DstBlend", Distortion);
                CanvasImage.material.SetFloat("_Offset2", 951.0f + _TimeX);

            }
            //UI End-----

        }
    }

    /// <summary>
    /// Creates the fallback defaultMaterial once from the built-in "Sprites/Default" shader, then
    /// puts either a new tempMaterial or the supplied ForceMaterial on the cached renderer. It
    /// reads CanvasSpriteRenderer and CanvasImage without looking them up, so FindRenderers or
    /// CacheRenderers has to run first; with both caches null the material is made but not
    /// assigned.
    /// </summary>
    void InitializeMaterials()
    {

        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            // Only this path turns ActiveChange on, so with a ForceMaterial the parameter writes
            // in Activate depend on ActiveChange's existing value. This tempMaterial gets
            // HideFlags.None, unlike the DontSave copies Activate builds, so it stays visible and
            // is not excluded from saving until Activate replaces it.
            ActiveChange = true;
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
        }
        else
        {
            // ForceMaterial's shader is overwritten here too. ShaderChange is left as it is, so if
            // it is 0 the next Activate runs its ForceMaterial branch again and switches the hide
            // flag to DontSave.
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

        }

    }

    /// <summary>
    /// Unlike the lookups in Activate, this overwrites each cache whenever the component exists.
    /// When a component is absent, any earlier cached reference is kept.
    /// </summary>
    void FindRenderers()
    {

        if (this.gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }

    }



    /// <summary>
    /// Does work only in the editor outside play mode. The tempMaterial field is not cleared after
    /// DestroyImmediate, but Unity's == reports a destroyed object as null, so later null checks
    /// treat it as gone. defaultMaterial then goes back on the renderer: the sprite branch hides it
    /// in the hierarchy, and the Image branch leaves it visible.
    /// </summary>
    void ReleaseOnQuit()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor == true)
            {              
                if (tempMaterial != null)
                {                   
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf == true)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI Start
                        else
                            if (CanvasImage != null)
                        {
                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.None;
                        }
                        //UI End-----
                    }
                }


            }

        }
    }

    /// <summary>
    /// Same as ReleaseOnQuit, except both renderer branches set HideInHierarchy on defaultMaterial.
    /// </summary>
    void ReleaseOnDestroy()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor == true)
            {              
                if (tempMaterial != null)
                {                   
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf == true)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI Start
                        else
                            if (CanvasImage != null)
                        {
                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI End-----
                    }
                }


            }

        }
    }

    /// <summary>
    /// Setting ShaderChange to 1 first makes Activate take its rebuild branch: with ForceMaterial
    /// null, a new tempMaterial is made and the flag returns to 0. With ForceMaterial set, the
    /// switch branch is skipped, so the flag stays 1 and only the parameters are rewritten.
    /// </summary>
    void ForceReapplyEffect()
    {
        ShaderChange = 1;
        Activate();
    }

    /// <summary>
    /// Calls UpdateEffect only while ActiveUpdate is set.
    /// </summary>
    void UpdateIfActive()
    {
        if (ActiveUpdate)
        {
            UpdateEffect();
        }
    }

    /// <summary>
    /// Same steps and flags as ReleaseOnDestroy.
    /// </summary>
    void ReleaseMaterials()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor == true)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf == true)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI Start
                        else
                            if (CanvasImage != null)
                        {
                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI End-----
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as ForceReapplyEffect.
    /// </summary>
    void ForceApplyEffect()
    {
        ShaderChange = 1;
        Activate();
    }

    /// <summary>
    /// Same restore as RestoreDefaultMaterial, but both branches hide defaultMaterial in the
    /// hierarchy.
    /// </summary>
    void ApplyDefaultMaterial()
    {
        if (gameObject.activeSelf == true)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                }
                //UI Start
                else
                   if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
                //UI End--
            }
        }
    }

    /// <summary>
    /// Same lookup as FindRenderers: caches are overwritten when a component exists and kept when
    /// it does not.
    /// </summary>
    void CacheRenderers()
    {
        if (this.gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = this.gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// Same steps and flags as ReleaseOnQuit.
    /// </summary>
    void ReleaseTempMaterial()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor == true)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf == true)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI Start
                        else
                            if (CanvasImage != null)
                        {
                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.None;
                        }
                        //UI End-----
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same editor-only release, with the flags reversed: defaultMaterial is visible after the
    /// sprite branch and hidden after the Image branch.
    /// </summary>
    void DisposeMaterials()
    {
        if (Application.isPlaying == false)
        {
            if (Application.isEditor == true)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }

                if (gameObject.activeSelf == true)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                        }
                        //UI Start
                        else
                            if (CanvasImage != null)
                        {
                            CanvasImage.material = defaultMaterial;
                            CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                        }
                        //UI End-----
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same ActiveUpdate gate around Activate as ApplyIfActive.
    /// </summary>
    void ProcessIfActive()
    {
        if (ActiveUpdate)
        {
            Activate();
        }
    }
    //End - Methods 2DxFX---------


}
