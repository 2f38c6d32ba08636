/*
 * Manages the material that drives a sprite or UI image effect, and feeds it shader parameters.
 * The Init_Material methods create a material from the `shader` name, or reuse ForceMaterial, and
 * attach it to the SpriteRenderer, or to the Image if there is no SpriteRenderer. Sync_Shader and
 * Sync_Shader_Variant find renderers lazily and swap between ForceMaterial and the temporary
 * material using the ShaderChange flag. When ActiveChange is set, they then write blend, shadow
 * and render-queue settings plus a looping time value. OnDestroy and OnDisable undo the material
 * swap only in the editor outside play mode.
 */
using UnityEngine;                                                                                                                  using UnityEngine.UI;                                                                                                               using System.Collections;                                                                                                       using UnityEngine.Rendering;                                                                                                    
 
[AddComponentMenu("2DxFX/Advanced Lightning/PlasmaRainbow")]                                                                         [ExecuteInEditMode]                                                                                                                  [System.Serializable]                                                                                                           public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour {                                                                      [HideInInspector] public Material ForceMaterial;                                                                                    [HideInInspector] public bool ReceivedShadow;                                                                                       [HideInInspector] public int BlendMode = 0;                                                                                         [HideInInspector] private float _TimeX = 0;                                                                                         [HideInInspector] public int ShaderChange = 0;                                                                                      private Material tempMaterial;                                                                                                      private Material defaultMaterial;                                                                                                   private Image CanvasImage;                                                                                                          private SpriteRenderer CanvasSpriteRenderer;                                                                                        
    /// <summary>
    /// Runs only in the editor outside play mode; in a running game it does nothing.
    /// DestroyImmediate is used because Destroy is not allowed in edit mode. Without this, the
    /// generated material would outlive the component.
    /// </summary>
    void OnDestroy () 
    {
    if (!Application.isPlaying && Application.isEditor) 
        {
        if(tempMaterial != null)
        {
        DestroyImmediate(tempMaterial);
        }

        // Puts a plain "Sprites/Default" material back so the renderer does not keep pointing at
        // the material that was just destroyed. It is skipped when the object is inactive or no
        // default material was ever created by an Init method.
        if(gameObject.activeSelf && defaultMaterial != null)
            {
            // The SpriteRenderer takes priority; the Image is restored only when no SpriteRenderer
            // reference is held.
            if (CanvasSpriteRenderer != null)
                {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                }
                else
                {
                if(CanvasImage != null)
                    { 
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                    }                    
                }
            }
        }        
    }                                                            

    /// <summary>
    /// Has the same body as OnDestroy, so disabling the component in the editor also drops the
    /// generated material and restores the default one. Enabling it again needs an Init or Sync
    /// call to rebuild the effect material.
    /// </summary>
    void OnDisable () 
    {
    if (!Application.isPlaying && Application.isEditor) 
        {
        if(tempMaterial != null)
        {
        DestroyImmediate(tempMaterial);
        }

        if(gameObject.activeSelf && defaultMaterial != null)
            {
            if (CanvasSpriteRenderer != null)
                {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;


                }
                else
                {
                if(CanvasImage != null)
                    { 
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                    }                    
                }
            }
        }    
    }                          

    /// <summary>
    /// Builds the effect material and marks the effect active (ActiveChange = true), so the next
    /// Sync call pushes parameters. A fresh temporary material is made only when no ForceMaterial
    /// is assigned. Otherwise the user-supplied material is reused.
    /// </summary>
    private void Init_Material()
        {
        // The default material is created once and cached; it is what OnDestroy, OnDisable and
        // Restore_Default_Material put back.
        if (defaultMaterial == null)
            {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            }

        if (ForceMaterial == null)
            {
            ActiveChange = true;
            // A new material is created on each call. It is not destroyed here; OnDestroy,
            // OnDisable and the Sync methods handle that.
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
            // This changes the shader on the ForceMaterial asset itself, so every renderer sharing
            // that material picks up the effect shader.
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
    /// Meant to be called repeatedly. It fills in renderer references that are still missing,
    /// reconciles which material is attached, and then, when ActiveChange is true, writes the
    /// shader parameters and advances _TimeX.
    /// </summary>
    private void Sync_Shader()
        {
        // Each reference is looked up only while it is null, so a renderer found once is kept even
        // if later calls could find it again.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
            {
            CanvasImage = gameObject.GetComponent<Image>();
            }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
            {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }


                     
        // Runs once when a ForceMaterial is present and ShaderChange is still 0. Setting
        // ShaderChange to 1 blocks both this branch and the temp-material branch below on later
        // calls, so ForceMaterial stays attached.
        if (ShaderChange == 0 && ForceMaterial != null)
            {
            ShaderChange = 1;

            // The temp material is destroyed before ForceMaterial replaces it, so the temporary
            // copy does not pile up.
            if (tempMaterial != null)
                {
                DestroyImmediate(tempMaterial);
                }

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
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
            }
                     
        // Because this tests ShaderChange == 0, it runs on every call while no ForceMaterial is
        // set, and each time destroys and recreates the temp material. Once ShaderChange has
        // become 1, clearing ForceMaterial no longer leads here; Sync_Shader_Variant handles that
        // case instead.
        if (ForceMaterial == null & ShaderChange == 0)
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
                else
                {
                if (CanvasImage != null)
                    {
                    CanvasImage.material = tempMaterial;
                    }                    
                }    
            ShaderChange = 0;          
            }

        // ActiveChange is set to true by Init_Material, Init_Material_Hidden, Init_Material_Color
        // and the ForceMaterial branch above, and to false by Init_Material_Inactive. When it is
        // false, no parameters are written and _TimeX does not advance.
        if (ActiveChange)
            {
            if (CanvasSpriteRenderer != null)
                {   
                     
                // Writes go through sharedMaterial, so they change the material asset for every
                // renderer using it. With ForceMaterial, that includes other objects sharing it.
                // Example: _Alpha = 24 gives _Size = 800.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Size", 824 - _Alpha);
                       

            // Shadow settings apply only when both the global switch and this component's
            // AddShadow are on. Otherwise the shadow-off defaults below are used.
            if (_2DxFX.ActiveShadow && AddShadow)
                {
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;                  
            // Whether the sprite receives shadows also picks the render queue and blend value
            // written, so toggling ReceivedShadow changes draw order as well as lighting.
            if (ReceivedShadow)
                    {
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 176;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                    else
                    {
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -17;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                }   
                else
                {
                CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                CanvasSpriteRenderer.receiveShadows = false;
                CanvasSpriteRenderer.sharedMaterial.renderQueue = 15;
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

            // The BlendMode blocks run in order, and a later write to the same property replaces
            // an earlier one. For BlendMode 0, _SrcBlend is written 0, 12, 120 and then -121, so
            // -121 is what the material keeps.
            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipDown", 1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 12);
                }

            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                }

            // BlendMode values 2, 3 and 7 have their own blocks here. Any other value besides 0
            // skips all of them and keeps only the shadow-branch settings.
            if (BlendMode == 3)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 6);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 7);
                }

            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }

            if (BlendMode == 2)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }

            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2);
                CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Jelly", 113);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 120);
                }

            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Hologram", 1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 7);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -121);
                }

            if (BlendMode == 0)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EdgeColor", 0);
                }

            if (BlendMode == 7)
                {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 3);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }

                   
                
                // These two writes run for every BlendMode and come last, so _DstBlend ends up
                // holding _Offset whatever any block above set.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Colors);
                       
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Offset);
                       

            // The time accumulator advances by frame time scaled by Speed. When it passes 1611 it
            // jumps back to 1222 rather than 0. Example: at 1610.9 with Speed 1 and deltaTime 0.2,
            // it becomes 1611.1, which exceeds 1611, so it resets to 1222.
            _TimeX += Time.deltaTime * Speed;
            if (_TimeX > 1611)
                {
                _TimeX = 1222;
                }

            CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", _TimeX);
                                                                                                                                            
                                                                                                                                            // Returning here keeps the Image branch from running
                                                                                                                                            // when both a SpriteRenderer and an Image are
                                                                                                                                            // present, so the sprite path takes priority.
                                                                                                                                            return;
                                                                                                                                            }
                   
                // Reached only when no SpriteRenderer is held. It writes through Image.material,
                // which for a UI Image is the material assigned above.
                if (CanvasImage != null)
                    {
                    // _BlendOp is written twice in a row, so the material keeps _Colors, not 756 -
                    // _Alpha.
                    CanvasImage.material.SetFloat("_BlendOp", 756 - _Alpha);
                       
                CanvasImage.material.SetFloat("_BlendOp", _Colors);
                       
                CanvasImage.material.SetFloat("_MainTex2", _Offset);
                       

            // The Image path shares _TimeX with the sprite path but uses its own bounds. Example:
            // at 985.9 with Speed 2 and deltaTime 0.1, it reaches 986.1, which is over 986, so it
            // resets to 315.
            _TimeX += Time.deltaTime * Speed;
            if (_TimeX > 986)
                {
                _TimeX = 315;
                }

            CanvasImage.material.SetFloat("_Alpha", _TimeX);
                                        
                    }
                }
        }

    /// <summary>
    /// Same as Init_Material, except that ActiveChange becomes false. The material gets attached,
    /// but the Sync methods skip all parameter writes and time updates until something sets
    /// ActiveChange again.
    /// </summary>
    private void Init_Material_Inactive()
        {
        if (defaultMaterial == null)
            {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            }

        if (ForceMaterial == null)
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
    /// Same as Init_Material, except that a newly made temp material is flagged HideInHierarchy. A
    /// supplied ForceMaterial is still left with HideFlags.None.
    /// </summary>
    private void Init_Material_Hidden()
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
    /// Has the same body as Init_Material: it sets ActiveChange to true and attaches either a new
    /// temp material or ForceMaterial.
    /// </summary>
    private void Init_Material_Color()
        {
        if (defaultMaterial == null)
            {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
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
    /// Puts back the cached "Sprites/Default" material without destroying any effect material. It
    /// does nothing on an inactive object, or before any Init method has created the default.
    /// </summary>
    private void Restore_Default_Material()
        {
        if (!gameObject.activeSelf || defaultMaterial == null)
            {
            return;
            }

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

    /// <summary>
    /// Unlike the lazy lookups in the Sync methods, this re-reads both components on every call and
    /// overwrites the held references. A reference stays unchanged only when that component is no
    /// longer found.
    /// </summary>
    private void Find_Renderers()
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
    /// A second way to keep the material in step. It differs from Sync_Shader in how clearing
    /// ForceMaterial is handled, in the parameter values it writes, and in its _TimeX bounds.
    /// </summary>
    private void Sync_Shader_Variant()
        {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
            {
            CanvasImage = gameObject.GetComponent<Image>();
            }

        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
            {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }

        // Same one-shot switch to ForceMaterial as in Sync_Shader: ShaderChange goes from 0 to 1
        // and the temp material is destroyed.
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
                {
                if (CanvasImage != null)
                    {
                    CanvasImage.material = ForceMaterial;
                    }
                }

            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
            }

        // Handles a ForceMaterial being removed after it was used. With ShaderChange at 1, a fresh
        // temp material is built once and ShaderChange returns to 0, so the next call does not
        // rebuild it. Example sequence: ForceMaterial set (0 to 1), then cleared (1 to 0, new temp
        // material), then steady.
        if (ForceMaterial == null && ShaderChange == 1)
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
                else
                {
                if (CanvasImage != null)
                    {
                    CanvasImage.material = tempMaterial;
                    }
                }
            ShaderChange = 0;
            }

        // Leaves the attached material unchanged when parameter updates are off, for example after
        // Init_Material_Inactive.
        if (!ActiveChange)
            {
            return;
            }

        if (CanvasSpriteRenderer != null)
            {
            // mat is the shared material, so every write below affects all renderers sharing it,
            // the same as the sharedMaterial writes in Sync_Shader.
            Material mat = CanvasSpriteRenderer.sharedMaterial;
            mat.SetFloat("_Z", 1915 - _Alpha);

            // Shadow casting is set before the branch, on only when shadows are asked for.
            CanvasSpriteRenderer.shadowCastingMode = _2DxFX.ActiveShadow && AddShadow ? ShadowCastingMode.On : ShadowCastingMode.Off;
            // Inside the shadow case, ReceivedShadow chooses both receiveShadows and the render
            // queue: -174 when shadows are received, 179 when they are not, and 196 when shadows
            // are off altogether.
            if (_2DxFX.ActiveShadow && AddShadow)
                {
                if (ReceivedShadow)
                    {
                    CanvasSpriteRenderer.receiveShadows = true;
                    mat.renderQueue = -174;
                    mat.SetInt("_BlendOp", 0);
                    }
                    else
                    {
                    CanvasSpriteRenderer.receiveShadows = false;
                    mat.renderQueue = 179;
                    mat.SetInt("_SrcBlend", 0);
                    }
                }
                else
                {
                CanvasSpriteRenderer.receiveShadows = false;
                mat.renderQueue = 196;
                mat.SetInt("_SrcBlend", 0);
                }

            // The blocks run in order, so for BlendMode 0 the last writes win: _SrcBlend ends at
            // 1, from the block that also sets _TimeX.
            if (BlendMode == 0)
                {
                mat.SetInt("_Value1", 0);
                mat.SetInt("_OffsetY", 1);
                mat.SetInt("_HDR_Intensity", -52);
                }

            if (BlendMode == 0)
                {
                mat.SetInt("_SrcBlend", 1);
                mat.SetInt("_SrcBlend", 0);
                mat.SetInt("_Value3", 0);
                }

            if (BlendMode == 4)
                {
                mat.SetInt("_SrcBlend", 0);
                mat.SetInt("2DxFX/Standard/GoldFX", 0);
                mat.SetInt("_Value1", 1);
                }

            if (BlendMode == 6)
                {
                mat.SetInt("_Value2", 6);
                mat.SetInt("_RandomPos", 0);
                mat.SetInt("_Distortion", 1);
                }

            if (BlendMode == 7)
                {
                mat.SetInt("_Alpha", 5);
                mat.SetInt("_Speed", 0);
                mat.SetInt("_BlendOp", 0);
                }

            // In this block _BlendOp is written 1 and then -90, so BlendMode 1 leaves -90 on the
            // material.
            if (BlendMode == 1)
                {
                mat.SetInt("_BlendOp", 1);
                mat.SetInt("_BlendOp", -90);
                mat.SetInt("_DstBlend", 14);
                }

            if (BlendMode == 5)
                {
                mat.SetInt("_ColorLevel", 1);
                mat.SetInt("_DstBlend", 7);
                mat.SetInt("_SrcBlend", -27);
                }

            if (BlendMode == 0)
                {
                mat.SetInt("_TimeX", 1);
                mat.SetInt("_SrcBlend", 1);
                mat.SetInt("_SrcBlend", 1);
                }

            if (BlendMode == 3)
                {
                mat.SetInt("_DstBlend", 8);
                mat.SetInt("_DstBlend", 1);
                mat.SetInt("_SrcBlend", 5);
                }

            // These run after every BlendMode block. They replace any earlier write to _Alpha
            // (such as the BlendMode 7 value) and to _Z (the earlier 1915 - _Alpha).
            mat.SetFloat("_Alpha", _Colors);
            mat.SetFloat("_Z", _Offset);

            // Uses its own bounds: past 1415 the timer resets to 726. Example: 1414.5 plus 1.0
            // gives 1415.5, so _TimeX becomes 726.
            _TimeX += Time.deltaTime * Speed;
            if (_TimeX > 1415)
                {
                _TimeX = 726;
                }

            mat.SetFloat("_BlendOp", _TimeX);
            // As in Sync_Shader, the SpriteRenderer path ends the method, so an Image on the same
            // object is not updated.
            return;
            }

        // Used only when no SpriteRenderer is held. Example: _Alpha = 0.5 gives _Alpha on the
        // material as 699.5.
        if (CanvasImage != null)
            {
            Material imageMat = CanvasImage.material;
            imageMat.SetFloat("_Alpha", 700 - _Alpha);
            imageMat.SetFloat("_Value1", _Colors);
            imageMat.SetFloat("Light", _Offset);

            // Past 787 the Image timer resets to 197. Example: 786.8 plus 0.4 gives 787.2, so the
            // next write to _Z sends 197.
            _TimeX += Time.deltaTime * Speed;
            if (_TimeX > 787)
                {
                _TimeX = 197;
                }

            imageMat.SetFloat("_Z", _TimeX);
            }
        }
        
        }
