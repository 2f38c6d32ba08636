/*
 * Chooses which material a SpriteRenderer or UI Image on the same GameObject draws with, and feeds
 * per-frame values into that material. Every entry point first caches the components it needs. It
 * then either installs ForceMaterial or builds a fresh tempMaterial from the shader name held in
 * shader, and the received-shadow paths also write alpha, shadow, blend-mode and time values while
 * ActiveChange is set. The lost-shadow paths swap materials or, in the editor outside play mode,
 * destroy tempMaterial and put defaultMaterial back. ShaderChange, ActiveChange, _TimeX and the
 * cached components are shared state, so the order in which these methods run decides which
 * material ends up on the renderer.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram : MonoBehaviour
{
    /// <summary>
    /// Built-in pipeline received-shadow update, in three stages: cache components, set up the
    /// material, then write properties. When a SpriteRenderer is found it returns before the Image
    /// stage, so an Image is only updated when no SpriteRenderer is cached.
    /// </summary>
    private void OnReiceivedShadow2DxFX()
    {
        // The lookup runs only while the field is empty; if the object has no Image the field
        // stays null and every Image branch below is skipped.
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
            }
        }

        // ForceMaterial is installed only while ShaderChange is 0. Moving ShaderChange to 1 stops
        // this block from repeating, and the old tempMaterial is destroyed because the renderer no
        // longer points at it.
        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                // The SpriteRenderer takes priority; an object with both components gives the
                // material to the SpriteRenderer only.
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }

                ForceMaterial.hideFlags = HideFlags.None;
                // The shader is swapped on the ForceMaterial asset itself, so every renderer
                // sharing that material changes with it.
                ForceMaterial.shader = Shader.Find(shader);
            }
        }

        // With no ForceMaterial and ShaderChange at 1, the previous tempMaterial is destroyed and
        // a new one is built. ShaderChange stays 1, so this repeats on each call while
        // ForceMaterial is null. If ShaderChange is 0 and ForceMaterial is null, no material is
        // created here.
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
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
        }

        // When ActiveChange is false the method stops after material setup and writes no
        // properties.
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // Writing through sharedMaterial reaches every renderer that uses the same
                // material. The value is 110 minus _Alpha, so _Alpha 10 gives 100.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 110 - _Alpha);

                // Shadow casting needs both the global _2DxFX.ActiveShadow switch and this
                // component's AddShadow. If either is off, the else branch turns casting and
                // receiving off.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    // Each of the three shadow outcomes sets its own render queue and one
                    // property, so toggling AddShadow or ReceivedShadow changes the draw order on
                    // the next call.
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -131;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 107;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    CanvasSpriteRenderer.receiveShadows = false;

                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 37;

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 1);
                }

                // The blend-mode checks are separate ifs, not else-if, so one value can run
                // several blocks in order. With BlendMode 0, the blocks at 112 and 146 both run,
                // and _2dxFX_SmokeTXT ends at 6 because the later write overwrites the earlier
                // one. Values with no block, such as 2, write nothing here.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 126);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                }

                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 75);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -83);
                }

                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EnergyBar", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -25);
                }

                // BlendMode 1 runs the blocks at 121, 167 and 176 in that order. _DstBlend is
                // written as 1 and then as 5, so 5 is the value that stays.
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 4);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipDown", 1);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 7);
                }

                // _TimeX grows by deltaTime times Speed on each call and is checked only against
                // the upper bound. For example, 741.9 plus 0.2 gives 742.1, which exceeds 742 and
                // resets to 0.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 742)
                {
                    _TimeX = 0;
                }
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Distortion);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 159 + _TimeX);
                // Returning here keeps the Image branch from also advancing _TimeX in the same
                // call.
                return;
            }

            // The Image path wraps differently from the sprite path. Once _TimeX passes 610 it
            // drops to 479, not 0, so 610.5 becomes 479. The alpha value written is 734 minus
            // _Alpha.
            if (CanvasImage != null)
            {
                CanvasImage.material.SetFloat("_DstBlend", 734 - _Alpha);

                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 610)
                {
                    _TimeX = 479;
                }

                CanvasImage.material.SetFloat("_BlendOp", Distortion);
                CanvasImage.material.SetFloat("_BlendOp", 1092 + _TimeX);
            }
        }
    }

    /// <summary>
    /// URP counterpart of the built-in received-shadow update, with the same three stages and the
    /// same priority of SpriteRenderer over Image. It differs in hide flags, in constants and
    /// property names, and in how ShaderChange moves after a tempMaterial is built.
    /// </summary>
    private void OnReiceivedShadow2DxFXURP()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
            }
        }

        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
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

                // In this path the forced material is hidden in the hierarchy, while the built-in
                // path leaves it visible.
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);
            }
        }

        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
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

                // ShaderChange is reset to 0 after the build, so a tempMaterial is made once. It
                // is not rebuilt on later calls until something sets ShaderChange back to 1,
                // unlike the built-in path, which rebuilds on every call.
                ShaderChange = 0;
            }
        }

        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The sprite value is 1372 minus _Alpha; _Alpha 72 gives 1300.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 1372 - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -72;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -40;

                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    CanvasSpriteRenderer.receiveShadows = false;

                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -134;

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }

                // These blocks are also independent ifs. BlendMode 1 runs the blocks at 322 and
                // 347, and BlendMode 2 runs the blocks at 362 and 369. In the BlendMode 2 case
                // _BlendOp is written several times and ends at 2, from the last write.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 50);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", 5);
                }

                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -62);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 88);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 6);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }

                // On the sprite path _TimeX wraps to 0 once it exceeds 181.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 181f)
                {
                    _TimeX = 0;
                }
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_WaveTimeX", Distortion);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 753 + _TimeX);
                return;
            }

            // This runs only without a SpriteRenderer. Past 856, _TimeX drops to 367; the value
            // written first is 284 minus _Alpha.
            if (CanvasImage != null)
            {
                CanvasImage.material.SetFloat("_Z", 284 - _Alpha);

                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 856f)
                {
                    _TimeX = 367;
                }
                CanvasImage.material.SetFloat("Sprites/Default", Distortion);
                CanvasImage.material.SetFloat("Sprites/Default", 1806 + _TimeX);
            }
        }
    }

    /// <summary>
    /// HDRP received-shadow path. It does no per-frame property writes and has no ShaderChange
    /// guard; it only ensures defaultMaterial exists and assigns a material. It never looks up the
    /// SpriteRenderer itself, so it relies on CanvasSpriteRenderer having been cached already, for
    /// example by Reset or another entry point.
    /// </summary>
    private void OnReiceivedShadow2DxFXHDRP()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        // defaultMaterial is built once from the Sprites/Default shader and then kept, giving the
        // restore paths a material to assign back.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            // ActiveChange is turned on here, so later received-shadow calls on the other paths
            // resume writing properties.
            ActiveChange = true;

            // A new material is made on every call after destroying the previous tempMaterial.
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
        }
        else
        {
            // With a ForceMaterial, the shader is looked up again and reassigned on each call, and
            // no tempMaterial is created or destroyed.
            ForceMaterial.shader = Shader.Find(shader);

            ForceMaterial.hideFlags = HideFlags.None;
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
    /// Same material handling as the HDRP received-shadow path, except that ActiveChange is
    /// cleared. The received-shadow updates that check ActiveChange then skip all of their property
    /// writes until it is set again.
    /// </summary>
    private void OnLostShadow2DxFXBuiltIn()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = false;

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
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);

            ForceMaterial.hideFlags = HideFlags.None;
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
    /// Restores the default material only in the editor outside play mode; in play mode it does
    /// nothing beyond caching the Image. The SpriteRenderer takes priority and returns early, so an
    /// Image on the same object keeps its current material.
    /// </summary>
    private void OnLostShadow2DxFX()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (Application.isPlaying == false && Application.isEditor == true)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // activeSelf is checked so the default material is assigned only while this GameObject
            // itself is active.
            if (gameObject.activeSelf == true)
            {
                if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        return;
                    }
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
    /// Performs the same steps as OnLostShadow2DxFXBuiltIn: clears ActiveChange when there is no
    /// ForceMaterial and rebuilds tempMaterial, or otherwise reapplies ForceMaterial.
    /// </summary>
    private void OnLostShadow2DxFXURP()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = false;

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
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);

            ForceMaterial.hideFlags = HideFlags.None;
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
    /// Edit-mode restore like OnLostShadow2DxFX. The only difference is the hide flags: the sprite
    /// material stays visible in the hierarchy while the Image material is hidden.
    /// </summary>
    private void OnLostShadow2DxFXHDRP()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (Application.isPlaying == false && Application.isEditor == true)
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
                        return;
                    }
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
    /// Public wrapper that lets outside callers run XUpdate; it adds no checks of its own.
    /// </summary>
    public void CallUpdate()
    {
        XUpdate();
    }

    /// <summary>
    /// Unity calls this when the component is disabled. The restore happens only in the editor
    /// outside play mode. If the whole GameObject was deactivated, activeSelf is false, so
    /// tempMaterial is destroyed but no default material is assigned.
    /// </summary>
    private void OnDisable()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (Application.isPlaying == false && Application.isEditor == true)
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
                        return;
                    }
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
    /// Puts defaultMaterial back with no editor or play-mode check, and leaves tempMaterial alone.
    /// It does nothing until one of the paths that create defaultMaterial has run.
    /// </summary>
    private void RestoreDefaultMaterial()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }

        if (gameObject.activeSelf == true)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                    return;
                }
                if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this when the component is added or reset in the Inspector. Both fields are
    /// refreshed whenever the component exists; if a component is absent, its field keeps its
    /// previous value.
    /// </summary>
    private void Reset()
    {
        if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }
        if (gameObject.GetComponent<UnityEngine.SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<UnityEngine.SpriteRenderer>();
        }
    }
}
