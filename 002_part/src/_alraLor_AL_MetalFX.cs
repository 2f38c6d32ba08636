/*
 * Keeps a material on the object's SpriteRenderer or UI Image in step with this component's
 * settings, using three nearly identical passes: Update each frame, OnRenderObject after camera
 * rendering, and UpdateMaterialState. Each pass first caches the renderer components. It then
 * either installs ForceMaterial with the shader named by the shader field or, when there is no
 * ForceMaterial and ShaderChange is 1, builds a fresh temporary material. Once ActiveChange is
 * set, it writes shadow settings, a render queue, BlendMode-dependent integer properties and two
 * floats derived from _Alpha and Metal into the sprite material, or just the two floats into the
 * Image material. ShaderChange, tempMaterial and ActiveChange are the state these passes share,
 * and OnDestroy disposes of tempMaterial and, in edit mode, puts defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public partial class _alraLor_AL_MetalFX : MonoBehaviour
{
    /// <summary>
    /// Runs after each camera render and repeats the lookup and swap done in Update, setting
    /// ActiveChange after applying ForceMaterial, so the parameter writes further down reach it.
    /// </summary>
    private void OnRenderObject()
    {
        // The lookup runs only while the cached field is null, so a component added later is still
        // picked up on a later pass. While no Image exists, GetComponent is called on every pass.
        if (CanvasImage == null && gameObject.GetComponent<Image>()!=null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        // Both an Image and a SpriteRenderer can end up cached. Every branch below checks the
        // SpriteRenderer first, so it wins when both are present.
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>()!=null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // With a ForceMaterial assigned, ShaderChange 0 means it has not been installed yet.
        // Setting it to 1 keeps this block from running again on the next pass. If ForceMaterial
        // is later cleared, that same 1 makes the block below build a temporary material.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                // The temporary material is destroyed before it is replaced, because the renderer
                // will no longer reference it after the swap.
                DestroyImmediate(tempMaterial);
            }
            if (CanvasSpriteRenderer != null)
            {
                // Assigning sharedMaterial puts the ForceMaterial asset itself on the renderer, so
                // every parameter written below changes that asset for anything else that uses it.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                // Image.material is used only when no SpriteRenderer was found.
                CanvasImage.material = ForceMaterial;
            }
            ForceMaterial.hideFlags = HideFlags.None;
            // Shader.Find looks the shader up by name and replaces whatever shader the forced
            // material carried before.
            ForceMaterial.shader = Shader.Find(shader);
            // Across these three passes, ActiveChange is set only here, so the parameter block
            // below stays off until a ForceMaterial has been installed.
            ActiveChange = true;
        }


        // Without a ForceMaterial and with ShaderChange at 1, a new material is built once. The
        // previous one is destroyed first, so copies do not accumulate.
        if (ForceMaterial == null)
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                // The material is created with HideFlags.None, so it shows in the hierarchy and
                // can be saved. Update gives its copy HideAndDontSave instead.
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
                // Resetting to 0 means the material is built only once per request. It also lets
                // the ForceMaterial block above take over on a later pass if a ForceMaterial is
                // assigned.
                ShaderChange = 0;
            }

        }
        // A temporary material alone does not set ActiveChange, so without a ForceMaterial none of
        // the writes below happen.
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The value written is 753 minus _Alpha, so an _Alpha of 3 gives 750.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_ClipUp", 753f - _Alpha);

                // Shadows need both the shared _alraLor.ActiveShadow switch and this object's
                // AddShadow flag. If either is off, the else branch turns casting and receiving
                // off.
                if (_alraLor.ActiveShadow == true && AddShadow == true)
                {
                    // TwoSided makes the flat sprite cast shadows from both of its faces.
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.TwoSided;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 160;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -177;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -172;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
                }
                // The BlendMode checks are separate if statements, not else-if, and they run in
                // order. More than one block can match the same value, as 7 and 3 do here, and a
                // later write to the same property name replaces an earlier one. For example,
                // BlendMode 0 sets _DstBlend to 0 and then to -121, so it ends at -121.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -121);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 7);
                }
                if (BlendMode ==4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                }

                // BlendMode 7 runs this block and the next one. _BlendOp ends at -29 and _SrcBlend
                // at 7.
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -29);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 64);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_InOut", 70);
                }
                // BlendMode 3 runs this block and the next one, so _BlendOp is set to 0 twice and
                // then to 5, which is where it ends.
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                }

                // Metal is written after all the BlendMode blocks have run.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Metal);
            }
            else if (CanvasImage != null)
            {
                // The UI Image path gets only the two float writes. Shadows, render queue and
                // BlendMode are handled only for a SpriteRenderer.
                CanvasImage.material.SetFloat("_alraLor_FireTXT", 488f - _Alpha);
                CanvasImage.material.SetFloat("_BlendOp", Metal);

            }
        }
    }
    /// <summary>
    /// Restoring happens only in the editor outside play mode. In play mode only the temporary
    /// material is destroyed here and the original is not put back.
    /// </summary>
    void OnDestroy()
    {
        // This branch runs only when editing outside play mode, where DestroyImmediate is needed
        // because deferred Destroy is meant for play mode.
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // The default material is put back only when the object itself is active.
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null)
                    {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        // The restored sprite material gets HideFlags.None, while the Image branch
                        // below gives its material HideInHierarchy.
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;

                    }
                    else if (CanvasImage != null)
                    {
                        CanvasImage.material = defaultMaterial;
                        CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                    }
                }
            }
        }
        else if (tempMaterial != null)
        {
            // In play mode Destroy defers the removal until the end of the frame, and the renderer
            // keeps whatever material it last had.
            Destroy(tempMaterial);
        }
    }

    /// <summary>
    /// Public entry point that hands off to RefreshShader.
    /// </summary>
    public void ApplyChanges()
    {
        RefreshShader();
    }

    /// <summary>
    /// Unity sends this message when the renderer becomes visible to any camera. Here it refreshes
    /// the material every time, with no ActiveUpdate check.
    /// </summary>
    public void OnBecameVisible()
    {
        RefreshMaterial();
    }

    void ForceShaderChange()
    {
        // ShaderChange is set to 1 before ReloadShader is called, so the next pass without a
        // ForceMaterial rebuilds the temporary material.
        ShaderChange = 1;
        ReloadShader();
    }

    void OnBecameInvisible()
    {
        // When the renderer stops being visible, the material is refreshed only if ActiveUpdate is
        // on.
        if (ActiveUpdate == true)
        {
            RefreshMaterial();
        }
    }

    /// <summary>
    /// Runs once per frame and performs the same component lookup and material swap as
    /// OnRenderObject, but writes a different set of property values.
    /// </summary>
    void Update()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>()!=null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>()!=null)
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
            ActiveChange = true;
        }


        if (ForceMaterial == null )
        {
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                tempMaterial = new Material(Shader.Find(shader));
                // HideAndDontSave keeps this copy out of the hierarchy and out of the saved scene,
                // so OnDestroy or the next rebuild is what disposes of it.
                tempMaterial.hideFlags = HideFlags.HideAndDontSave;
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 0;
            }
        }
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The value written is 1826 minus _Alpha, so an _Alpha of 26 gives 1800.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 1826f - _Alpha);

                if (_alraLor.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.TwoSided;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -70;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -14;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -105;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                }
                // BlendMode 0 runs this block and the next one. The _Value4 write in the second
                // block happens twice with the same value.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -15);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                }
               
                // BlendMode 6 runs three blocks: this one, the one at _BlendOp 8, and the one
                // setting _MainTex2. _SrcBlend goes 7, then 51, then 5, and _BlendOp goes 8, then
                // 5, so both end at 5.
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                }
                // BlendMode 1 runs this block and the later one. _SrcBlend goes from 6 to 1, and
                // _BlendOp ends at 0.
                if (BlendMode ==1 )
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("alraLor/AL/Outline", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_InOut", -101);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 51);
                }
                // _BlendOp is written twice in a row here, so BlendMode 4 leaves it at 5.
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 69);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }

                // Metal goes into its own float property after all the BlendMode blocks have run.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("TurnToLiquid", Metal);
            }
            else if (CanvasImage != null)
            {
                // The Image material gets 548 minus _Alpha and Metal, with no per-BlendMode
                // writes.
                CanvasImage.material.SetFloat("_BlendOp", 548f - _Alpha);
                CanvasImage.material.SetFloat("_ColorG", Metal);

            }
        }
    }

    /// <summary>
    /// Same steps as Update: the temporary material is rebuilt once when ShaderChange is 1 and
    /// ShaderChange goes back to 0.
    /// </summary>
    void UpdateMaterialState()
    {
        // Unlike Update and OnRenderObject, this method is not a Unity message, so it runs only
        // when other code calls it.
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
            // This pass tags the forced asset with HideInHierarchy, whereas the other two passes
            // set HideFlags.None on it.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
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
                // The temporary material here is hidden in the hierarchy but not marked DontSave,
                // unlike the copy Update creates.
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 0;
            }
        }
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The sharedMaterial reference is read once into a local, so every write below
                // goes to the same material object.
                Material material = CanvasSpriteRenderer.sharedMaterial;
                // The value written is 936 minus _Alpha, so an _Alpha of 36 gives 900.
                material.SetFloat("_Alpha", 936f - _Alpha);

                if (_alraLor.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.TwoSided;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        material.renderQueue = -76;
                        material.SetInt("_DstBlend", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        material.renderQueue = -106;
                        material.SetInt("_DstBlend", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    material.renderQueue = 184;
                    material.SetInt("_SrcBlend", 1);
                }
                // BlendMode 0 runs this block and the next one, so _SrcBlend goes from -24 to 1
                // and ends at 1.
                if (BlendMode == 0)
                {
                    material.SetInt("_DstBlend", 0);
                    material.SetInt("_Value2", 0);
                    material.SetInt("_SrcBlend", -24);
                }
                if (BlendMode == 0)
                {
                    material.SetInt("_Value3", 0);
                    material.SetInt("_SrcBlend", 1);
                    material.SetInt("_TimeX", 1);
                }
                // BlendMode 7 runs this block and the next one. The next block also writes _Alpha,
                // which the final steps of this pass do not touch again.
                if (BlendMode == 7)
                {
                    material.SetInt("_alraLor_PixelDieTXT", 6);
                    material.SetInt("_WaveTimeX", 1);
                    material.SetInt("_BlendOp", 4);
                }
                if (BlendMode == 7)
                {
                    material.SetInt("_Distortion", 2);
                    material.SetInt("_OffsetX", 1);
                    material.SetInt("_Alpha", 1);
                }
                if (BlendMode == 2)
                {
                    material.SetInt("_BlendOp", 7);
                    material.SetInt("_ColorX", 0);
                    material.SetInt("_DstBlend", 1);
                }
                if (BlendMode == 6)
                {
                    material.SetInt("_BlendOp", 5);
                    material.SetInt("_OffsetY", -89);
                    material.SetInt("_DstBlend", -96);
                }
                // _SrcBlend is written twice here, so BlendMode 5 leaves it at 3.
                if (BlendMode == 5)
                {
                    material.SetInt("_SrcBlend", 0);
                    material.SetInt("_SrcBlend", 3);
                    material.SetInt("_BlendOp", -33);
                }
                // _SrcBlend goes from 7 to 1 here, so BlendMode 4 ends with 1.
                if (BlendMode == 4)
                {
                    material.SetInt("_WaveTimeX", 0);
                    material.SetInt("_SrcBlend", 7);
                    material.SetInt("_SrcBlend", 1);
                }
                if (BlendMode == 3)
                {
                    material.SetInt("_Alpha", 8);
                    material.SetInt("_SrcBlend", 2);
                    material.SetInt("_ZoomX", 0);
                }

                // Metal is written after the BlendMode blocks, so for BlendMode 2, 5 and 7 it
                // replaces the _BlendOp integer those blocks set.
                material.SetFloat("_BlendOp", Metal);
            }
            else if (CanvasImage != null)
            {
                // The Image material gets 717 minus _Alpha, and then Metal in a second float
                // property.
                CanvasImage.material.SetFloat("_SrcBlend", 717f - _Alpha);
                CanvasImage.material.SetFloat("_Alpha", Metal);
            }
        }
    }
}
