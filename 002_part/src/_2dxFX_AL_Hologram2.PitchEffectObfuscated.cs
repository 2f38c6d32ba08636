/*
 * Swaps the material on this GameObject's SpriteRenderer, or on its UI Image when there is no
 * SpriteRenderer, for one built from the shader name, then writes alpha, distortion, a running
 * time value and blend and shadow settings into it on each apply pass. ApplyPitchEffect and
 * ApplyEffect follow the same path: find the renderers, use ShaderChange to move between
 * ForceMaterial and a generated tempMaterial, then write properties while ActiveChange is true.
 * The _TimeX counter is shared between both methods and both renderer branches, and each one wraps
 * it at its own bounds. SetupMaterial or SetupMaterialAlternate should run first, so that
 * defaultMaterial exists for the restore methods and OnDisable to put back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
    public partial class _2dxFX_AL_Hologram2: MonoBehaviour 
    {
		
        #region Variables
		/// <summary>
		/// Gates the property-writing block of both apply methods. Both setup methods set it to
		/// true whenever they build a new tempMaterial.
		/// </summary>
		[HideInInspector]public bool ActiveChange=true;
		/// <summary>
		/// Read only in the SpriteRenderer branch of the apply methods. The Image branch never
		/// touches shadow settings.
		/// </summary>
		[HideInInspector]public bool AddShadow=true;
		
		/// <summary>
		/// Passed to Shader.Find each time a tempMaterial is built or ForceMaterial is retargeted.
		/// A new value takes effect only the next time one of those paths runs.
		/// </summary>
		string shader="2DxFX/AL/Hologram2";

		/// <summary>
		/// The range limits only the inspector slider. The code subtracts this value from
		/// constants; for example, ApplyPitchEffect sends 905 - _Alpha, so 1 gives 904 and 0 gives
		/// 905.
		/// </summary>
		[Range(0,1)]
		[HideInInspector]public float _Alpha=1f;
		/// <summary>
		/// Sent unchanged as a float on every apply pass, in every renderer branch.
		/// </summary>
		[Range(0,4)]
		[HideInInspector]public float Distortion=1;
        /// <summary>
        /// Scales Time.deltaTime when _TimeX advances. At 0 the counter freezes; at 2 with a 0.016
        /// s frame it moves by 0.032.
        /// </summary>
        [Range(0f,3f)]
        [HideInInspector]public float Speed =1;

		/// <summary>
		/// When false, UpdateIfActive, UpdateEffect, UpdateIfActiveAlternate and
		/// UpdateIfActiveRebuild do nothing.
		/// </summary>
		[HideInInspector]public bool ActiveUpdate = true;
        
        #endregion

		#region Message

        /// <summary>
        /// Clearing ShaderChange first means that, in either apply method, a non-null ForceMaterial
        /// is installed again on the next pass. When ForceMaterial is null, the tempMaterial
        /// rebuild is skipped.
        /// </summary>
        void ResetShaderChange()
        {
            ShaderChange =0;
            __BB_OBFUSCATOR_4();
        }

        /// <summary>
        /// Puts defaultMaterial back on the SpriteRenderer, or on the Image when there is no
        /// SpriteRenderer, and clears its hide flags. It does nothing when the object's own active
        /// flag is off or no default was ever created.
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                }

            }
        }

        /// <summary>
        /// Creates defaultMaterial only once, so the restore methods have something to return to.
        /// It then either builds a fresh tempMaterial from the shader or retargets ForceMaterial,
        /// and hands the result to the renderer. The apply methods write into whatever material the
        /// renderer currently holds, so this must run before they do.
        /// </summary>
        void SetupMaterial()
        {
            // The null check means repeated calls reuse the same default material.
            if (defaultMaterial == null)
                defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            if (ForceMaterial == null)
            {
                // Ensures the next apply pass fills the new material's properties.
                ActiveChange = true;
                // Each call without a ForceMaterial creates a new material and replaces the
                // tempMaterial reference.
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                // SpriteRenderer takes precedence; the Image receives the material only when no
                // SpriteRenderer is cached.
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;
            }
            else
            {
                // ForceMaterial is used directly, not copied, so its new shader is seen by every
                // renderer that shares that material asset.
                ForceMaterial.shader = Shader.Find(shader);
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                else if (CanvasImage != null)
                    CanvasImage.material = ForceMaterial;
            }
        }

        /// <summary>
        /// Same as SetupMaterial, except that the generated tempMaterial keeps HideFlags.None and
        /// so stays visible. The ForceMaterial branch is identical.
        /// </summary>
        void SetupMaterialAlternate()
        {
            if (defaultMaterial == null)
                defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            if (ForceMaterial == null)
            {
                ActiveChange = true;
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.None;
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;
            }
            else
            {
                ForceMaterial.shader = Shader.Find(shader);
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                else if (CanvasImage != null)
                    CanvasImage.material = ForceMaterial;
            }
        }

        /// <summary>
        /// Acts only in the editor outside play mode. It uses DestroyImmediate because Unity does
        /// not allow Destroy in edit mode. The Image branch marks the restored default
        /// HideInHierarchy, while the SpriteRenderer branch clears its flags.
        /// </summary>
        void CleanupInEditor()
        {         
            if (!Application.isPlaying)
            {
                if (Application.isEditor)
                {
                    // After destruction, Unity's overloaded equality makes the reference compare
                    // equal to null, so later null checks treat the material as gone.
                    if (tempMaterial != null)
                        DestroyImmediate(tempMaterial);
                    if (gameObject.activeSelf && defaultMaterial!=null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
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

        }

        public void Apply()
        {
            __BB_OBFUSCATOR_97();
        }

        void UpdateIfActive()
        {
            if (ActiveUpdate)
                __BB_OBFUSCATOR_1();
        }

        /// <summary>
        /// One pass: cache the renderers, reconcile ForceMaterial against tempMaterial through
        /// ShaderChange, then write the effect properties. Trace: with ShaderChange 0 and
        /// ForceMaterial set, the first block installs it and sets 1. If ForceMaterial is later
        /// cleared, the second block builds a new tempMaterial and sets 0 again.
        /// </summary>
        void ApplyPitchEffect()
        {
            // Looks a component up only while its reference is null, so a renderer cached earlier
            // is kept even if another is added later.
            if (CanvasImage == null)
                if (gameObject.GetComponent<Image>() != null)
                    CanvasImage = gameObject.GetComponent<Image>();
            if (CanvasSpriteRenderer == null)
                if (gameObject.GetComponent<SpriteRenderer>() != null)
                    CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            
            
            // Entered only once per switch to ForceMaterial, because it sets ShaderChange to 1
            // before anything else.
            if (ShaderChange ==0)
                if (ForceMaterial !=null)
                {
                    ShaderChange =1;
                    // DestroyImmediate runs here in play mode as well, so the generated material
                    // is freed at once, not at the end of the frame.
                    if (tempMaterial != null)
                        DestroyImmediate(tempMaterial);
                    if (CanvasSpriteRenderer != null)
                        CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                    else if (CanvasImage != null)
                        CanvasImage.material = ForceMaterial;
                    ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                    ForceMaterial.shader = Shader.Find(shader);
                    
                }               

            
            // Runs after the first block. With ForceMaterial set, only the first block can act;
            // with none, only this one can.
            if (ForceMaterial == null)
                if (ShaderChange ==1)
                {
                    if (tempMaterial != null)
                        DestroyImmediate(tempMaterial);
                    
                    // The new material starts with the shader's default values. The ActiveChange
                    // block below fills it in the same pass.
                    tempMaterial = new Material(Shader.Find(shader));
                    tempMaterial.hideFlags = HideFlags.None;
                    if (CanvasSpriteRenderer != null)
                        CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                    else if (CanvasImage != null)
                        CanvasImage.material = tempMaterial;
                    ShaderChange =0;
                }
   
            
            // Nothing in this method sets ActiveChange back to false, so these writes repeat on
            // every pass while it is true.
            if (ActiveChange)
            {
                // The Image branch below runs only when no SpriteRenderer is cached.
                if (CanvasSpriteRenderer !=null)
                {
                    //UI SpriteRender
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_Pitch", 905f-_Alpha);
                   
                    
                    // The shadow branch needs both the shared _2DxFX.ActiveShadow switch and this
                    // component's AddShadow. If either is false, casting and receiving are turned
                    // off.
                    if (_2DxFX.ActiveShadow && AddShadow)
                    {
                        CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.On;
                        // Within the shadow branch, ReceivedShadow chooses receiveShadows together
                        // with the render queue and blend value written next.
                        if (ReceivedShadow)
                        {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue=-35;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY",1);
                        }
                        else
                        {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue=-63;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                        }
                    }
                    else
                    {
                    CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue=-149;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                    }

                    // The BlendMode checks are separate ifs, not else-ifs, so a mode that matches
                    // several blocks gets all of their writes in order, and the last write to a
                    // property wins. For example, mode 0 runs this block and the next one, and
                    // leaves _SrcBlend at -9. Modes 2, 3 and 4 match no block.
                    if (BlendMode ==0)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-9);
                    }
                   
                    if (BlendMode ==0)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    }
                    // Mode 6 also matches the block further down, so both sets of writes are
                    // applied.
                    if (BlendMode ==6)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch",4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);   
                    }
                   
                    // Mode 5 matches this block and the next one.
                    if (BlendMode ==5)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);  
                    }    
                   
                    if (BlendMode ==5)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom",8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0); 
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0); 
                    }
                    
                    if (BlendMode ==8)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",67);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-44);
                    }
                    
                    if (BlendMode ==6)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram2",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",44);
                    }
                    if (BlendMode ==7)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);  
                    }
                   
                    if (BlendMode ==1)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",4);
                    }
                    

                    // Advances the shared counter, then wraps it: once _TimeX exceeds 1479 it
                    // drops back to 1260. The counter is therefore held between those bounds after
                    // its first climb.
                    _TimeX +=Time.deltaTime * Speed;
                    if (_TimeX>1479f){
                        _TimeX =1260f;
                    }
                    
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Distortion);
                    // With _TimeX at 1260, the value sent is 1411 + 1260 = 2671.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value1", 1411f+_TimeX);

                }
                else if (CanvasImage !=null)
                {
                    //UI CANVAS
                               
                    CanvasImage.material.SetFloat("_EffectAmount", 1372f-_Alpha);
                     
                    
                    // The Image branch wraps at 539 back to 360. Because _TimeX is shared, a value
                    // left near 1300 by the SpriteRenderer branch resets to 360 on the first pass
                    // here.
                    _TimeX +=Time.deltaTime * Speed;
                    if (_TimeX>539f){
                        _TimeX =360f;
                    }
                    
                    CanvasImage.material.SetFloat("_WaveTimeX", Distortion);
                    // With _TimeX at 360, the value sent is 1580 + 360 = 1940.
                    CanvasImage.material.SetFloat("_DstBlend", 1580f+_TimeX);

                    
                }               
            }
        }

        public void Reapply()
        {
            __BB_OBFUSCATOR_68();
        }

        /// <summary>
        /// Setting ShaderChange to 1 means that, in either apply method with no ForceMaterial, the
        /// next pass destroys and rebuilds tempMaterial.
        /// </summary>
        void ForceShaderChange()
        {
            ShaderChange =1;
            __BB_OBFUSCATOR_94();
        }

        /// <summary>
        /// Same guard and body as RestoreDefaultMaterial.
        /// </summary>
        void ResetToDefaultMaterial()
        {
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
        /// Unlike the apply methods, this overwrites a cached reference whenever the component
        /// exists, but keeps the old reference when the component is missing.
        /// </summary>
        void FindRenderers()
        {
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();
            if (gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
      
        /// <summary>
        /// Same structure and state handling as ApplyPitchEffect. It differs in ForceMaterial's
        /// hide flags, in the property names and constants it writes, and in the _TimeX wrap
        /// bounds.
        /// </summary>
        void ApplyEffect()
        {
            if (CanvasImage == null)
                if (gameObject.GetComponent<Image>() != null)
                    CanvasImage = gameObject.GetComponent<Image>();
            if (CanvasSpriteRenderer == null)
                if (gameObject.GetComponent<SpriteRenderer>() != null)
                    CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            
            
            // As in ApplyPitchEffect, this sets ShaderChange to 1 after moving to ForceMaterial.
            // Because ForceMaterial is set, the rebuild block below is skipped, and this block
            // does not run again until the flag returns to 0.
            if (ShaderChange ==0)
                if (ForceMaterial !=null)
                {
                    ShaderChange =1;
                    if (tempMaterial != null)
                        DestroyImmediate(tempMaterial);
                    if (CanvasSpriteRenderer != null)
                        CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                    else if (CanvasImage != null)
                        CanvasImage.material = ForceMaterial;
                    // ForceMaterial is left visible here, whereas ApplyPitchEffect marks it
                    // HideInHierarchy.
                    ForceMaterial.hideFlags = HideFlags.None;
                    ForceMaterial.shader = Shader.Find(shader);
                    
                }               

            
            if (ForceMaterial == null)
                if (ShaderChange ==1)
                {
                    if (tempMaterial != null)
                        DestroyImmediate(tempMaterial);
                    
                    // The rebuilt material gets its values from the ActiveChange block in this
                    // same pass.
                    tempMaterial = new Material(Shader.Find(shader));
                    tempMaterial.hideFlags = HideFlags.None;
                    if (CanvasSpriteRenderer != null)
                        CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                    else if (CanvasImage != null)
                        CanvasImage.material = tempMaterial;
                    ShaderChange =0;
                }
   
            
            if (ActiveChange)
            {
                if (CanvasSpriteRenderer !=null)
                {
                    //UI SpriteRender
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", 1435f-_Alpha);
                   
                    
                    // In this method, receiveShadows follows ReceivedShadow in the shadow branch and
                    // is off otherwise.
                    if (_2DxFX.ActiveShadow && AddShadow)
                    {
                        // Shadow casting is on only in this branch; the else branch turns casting
                        // off.
                        CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow)
                        {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue=193;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                        }
                        else
                        {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue=-104;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
                        }
                    }
                    else
                    {
                    CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue=179;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",1);
                    }

                    // These are separate ifs again. Mode 0 matches three blocks (here and two
                    // further down), modes 3 and 8 match two each, and modes 1 and 5 match one.
                    if (BlendMode ==0)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",-67);
                    }
                    if (BlendMode ==1)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",1);               
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Normal",0);
                    }
                   
                    if (BlendMode ==3)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR",3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",4);
                    }
                   
                    if (BlendMode ==8)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1); 
                    }
                                        
                    if (BlendMode ==3)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",1);
                    }
                    
                    if (BlendMode ==0)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX",108);
                    }
                    
                    if (BlendMode ==5)
                    {
                    // Both writes target _BlendOp, so after mode 5 it holds 2.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",77);
                    }
                    
                    // This is the third block for mode 0, so its _SrcBlend and _DstBlend writes
                    // replace those made by the earlier mode-0 blocks.
                    if (BlendMode ==0)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
                    }
                    
                    if (BlendMode ==8)
                    {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",3);
                    }
                                     

                    // The sprite path here uses a limit of 1445 and a reset value of 1358.
                    _TimeX +=Time.deltaTime * Speed;
                    if (_TimeX>1445f){
                        _TimeX =1358f;
                    }
                    
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Distortion);
                    // With _TimeX at its reset value of 1358, the value sent is 214 + 1358 = 1572.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 214f+_TimeX);

                }
                else if (CanvasImage !=null)
                {
                    //UI CANVAS
                               
                    CanvasImage.material.SetFloat("_Z", 872f-_Alpha);
                     
                    
                    // The Image path here uses a limit of 1253 and a reset value of 668.
                    _TimeX +=Time.deltaTime * Speed;
                    if (_TimeX>1253f){
                        _TimeX =668f;
                    }
                    
                    // Both calls target _DstBlend, so after the pass it holds 299 + _TimeX; for
                    // example, 967 when _TimeX is 668.
                    CanvasImage.material.SetFloat("_DstBlend", Distortion);
                    CanvasImage.material.SetFloat("_DstBlend", 299f+_TimeX);

                    
                }               
            }
        }

        /// <summary>
        /// Calls XUpdate only while ActiveUpdate is true.
        /// </summary>
        void UpdateEffect()
        {

            if (ActiveUpdate)
                XUpdate();
            
        }

        public void Rebuild()
        {
            __BB_OBFUSCATOR_71();
        }

        /// <summary>
        /// Same lookup as FindRenderers: it overwrites references only for components that exist.
        /// </summary>
        void FindRendererComponents()
        {
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();
            if (gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        /// <summary>
        /// Unity calls this when the component or its object is disabled. Disabling only this
        /// component leaves activeSelf true, so the default material is put back.
        /// </summary>
        void OnDisable()
        {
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
        /// Sets ShaderChange to 1 before XUpdate runs, so any apply method reached from there
        /// rebuilds tempMaterial when ForceMaterial is null.
        /// </summary>
        void ForceShaderChangeAndUpdate()
        {
            ShaderChange =1;
            XUpdate();
        }

        void UpdateIfActiveAlternate()
        {
            if (ActiveUpdate)
                __BB_OBFUSCATOR_61();
        }

        /// <summary>
        /// Same guard and body as RestoreDefaultMaterial and OnDisable.
        /// </summary>
        void RevertToDefaultMaterial()
        {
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
        /// Same call as Rebuild, but skipped while ActiveUpdate is false.
        /// </summary>
        void UpdateIfActiveRebuild()
        {
            if (ActiveUpdate)
                __BB_OBFUSCATOR_71();
        }

        #endregion
   }
