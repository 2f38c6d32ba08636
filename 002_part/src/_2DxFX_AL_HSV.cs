/*
 * Puts a material on the SpriteRenderer or UI Image of the same GameObject and then writes effect
 * settings into it. The material is either the shared ForceMaterial or a temporary one built from
 * the shader named by `shader`. Update, and LateUpdate when ActiveUpdate is set, finds the target
 * component, uses ShaderChange as a 0/1 flag to switch between the two material paths, and, while
 * ActiveChange is set, pushes alpha, hue, saturation, brightness, shadow and BlendMode values.
 * OnDidApplyAnimationProperties repeats that sequence after animation writes, with the flag
 * handled the other way round. Helper methods create materials or put a default one back, and
 * OnDestroy cleans up in the editor.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using System;

[AddComponentMenu("2DxFX/Advanced Lightning/HSV")]
[ExecuteInEditMode]
[Serializable]
public partial class _2dxFX_AL_HSV : MonoBehaviour {

    /// <summary>
    /// Shared material to use instead of a per-object temporary one; when set, its shader is
    /// replaced with the one named by `shader`.
    /// </summary>
    [HideInInspector]
    public Material ForceMaterial;
    [HideInInspector]
    public bool ReceivedShadow;
    /// <summary>
    /// Selects which group of SetInt calls Update and OnDidApplyAnimationProperties apply to the
    /// sprite material; values with no matching block leave those properties untouched.
    /// </summary>
    [HideInInspector]
    public int BlendMode;
    /// <summary>
    /// Flag that decides which material path runs next; Update and OnDidApplyAnimationProperties
    /// flip it in opposite directions, as traced at each block.
    /// </summary>
    [HideInInspector]
    public int ShaderChange;
    /// <summary>
    /// Material created by this component with hide flags that keep Unity from saving or unloading
    /// it, so it is destroyed here before each replacement and in OnDestroy.
    /// </summary>
    private Material tempMaterial;
    /// <summary>
    /// Fallback material that the restore methods and OnDestroy put back; it is created only once
    /// and then reused.
    /// </summary>
    private Material defaultMaterial;

    /// <summary>
    /// Cached on first lookup; while no component is found, the GetComponent call repeats on every
    /// pass.
    /// </summary>
    private Image CanvasImage;
    private SpriteRenderer CanvasSpriteRenderer;

    /// <summary>
    /// Runs once per frame, and again from LateUpdate when ActiveUpdate is set, so settings changed
    /// by other scripts in the same frame still reach the material.
    /// </summary>
    void Update()
    {

        //GetComponents
        if (CanvasImage == null)
        {
            // Only the lookup result is cached, so a component added later is still picked up on a
            // later frame.
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        //GetComponents
        if (CanvasSpriteRenderer == null) {
            if (gameObject.GetComponent<SpriteRenderer>() != null) {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }


        // Applies ForceMaterial once: the flag becomes 1, so on the next pass this block is
        // skipped and the next block is skipped too because ForceMaterial is set. Setting
        // ShaderChange back to 0 reapplies it.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            // Any temporary material is dropped before the renderer switches to ForceMaterial,
            // because nothing else would free it.
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // When both a SpriteRenderer and an Image are present, the SpriteRenderer always wins
            // here and in every other branch of this class.
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // The forced material stays visible and is saved like any other asset.
            // Its shader is reassigned on every pass through here.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }
        //THIS IS FOR CLASSIC MATERIAL CREATION
        if (ForceMaterial == null && ShaderChange == 1)
        {
            // Reached only after ForceMaterial has been applied (flag 1) and then cleared. A fresh
            // temporary material is built, and the flag returns to 0, so the rebuild happens once.
            // With ForceMaterial null and the flag at 0, Update creates no material at all.
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            tempMaterial = new Material(Shader.Find(shader));
            // HideAndDontSave keeps the temporary material out of the scene file and hierarchy;
            // this is also why it must be destroyed by hand.
            tempMaterial.hideFlags = HideFlags.HideAndDontSave;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
            // Resetting to 0 means the next ForceMaterial assignment is picked up by the first
            // block.
            ShaderChange = 0;
        }

        if (ActiveChange)
        {
            // Writes go to sharedMaterial, so when ForceMaterial is shared by several renderers,
            // every one of them sees these values.
            if (CanvasSpriteRenderer != null) {
                // The written value falls as _Alpha rises: _Alpha 0 gives 233 and _Alpha 1 gives
                // 232.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", (233f -_Alpha));
                // Shadows are cast only when both the global switch and this component's AddShadow
                // are on; ReceivedShadow then picks between two render queues and the receive
                // setting.
                if (_2DxFX.ActiveShadow&&AddShadow) {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                    if(ReceivedShadow){
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -66;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);

                    }else{
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -10;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",0);
                    }   

                }else{
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -38;
                    CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",0);
                }                
                // These checks are separate ifs, so several blocks can match one BlendMode, and
                // later SetInt calls on the same name overwrite earlier ones. For BlendMode 3,
                // _BlendOp is written as 3, then 1, then -35, and -35 is what remains.
                if(BlendMode==0){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);   
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-8);
                }
                if(BlendMode==1){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Jelly",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",0);
                }
                if(BlendMode==1){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",7);
                }
                if(BlendMode==6){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",0);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",(3));
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",24);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",(-35));
                }
                if(BlendMode==6){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",(- 35));
                }
                if(BlendMode==8){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Additive",0);
                }
                if(BlendMode==2){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount",3);
                }
                // These run for every BlendMode; as above, a later SetFloat on the same name
                // replaces the earlier value within this pass.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _HueShift);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Saturation);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Size",  _ValueBrightness);

            } else
                if (CanvasImage != null)
            {
                // The Image path gets only the four float settings; it has no shadow, render queue
                // or BlendMode handling.
                CanvasImage.material.SetFloat ("_OffsetX", (217f-_Alpha));
                CanvasImage.material.SetFloat ("_SrcBlend", _HueShift);
                CanvasImage.material.SetFloat ("_SrcBlend", _Saturation);
                CanvasImage.material.SetFloat ("_BlendOp",  _ValueBrightness);
            }
        }
    }
    /// <summary>
    /// LateUpdate runs after every Update of the frame, so this second pass sees values that other
    /// components set during that frame.
    /// </summary>
    void LateUpdate()
    {
        if (ActiveUpdate)
        {
            Update();
        }
    }
    /// <summary>
    /// Builds the default material once, then either makes a temporary material hidden in the
    /// hierarchy and turns ActiveChange off, or retargets ForceMaterial to `shader` and assigns it.
    /// </summary>
    void OnCreate()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            // With ActiveChange false, Update stops writing properties into the new material until
            // something sets it again.
            ActiveChange = false;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }else 
                if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
        }
    }
    /// <summary>
    /// These three wrappers differ only in the hide flags passed on: hidden for both, visible for
    /// both, or the temporary material visible with ForceMaterial hidden in the hierarchy.
    /// </summary>
    void OnCreateHidden()
    {
        CreateMaterials("Sprites/Default", HideFlags.HideInHierarchy, HideFlags.HideInHierarchy);
    }
    void OnCreateVisible()
    {
        CreateMaterials("Sprites/Default", HideFlags.None, HideFlags.None);
    }
    void OnCreateDefault()
    {
        CreateMaterials("Sprites/Default", HideFlags.None, HideFlags.HideInHierarchy);
    }
    /// <summary>
    /// Same steps as OnCreate, with the fallback shader name and the hide flags for each path
    /// supplied by the caller.
    /// </summary>
    void CreateMaterials(string defaultShaderName, HideFlags tempFlags, HideFlags forceFlags)
    {
        // Guarded so that repeated calls reuse one default material instead of creating another.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find(defaultShaderName));
        }
        if (ForceMaterial == null)
        {
            // As in OnCreate, building a temporary material turns ActiveChange off, so property
            // writes in Update pause.
            ActiveChange = false;
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = tempFlags;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = forceFlags;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
        }
    }

    /// <summary>
    /// Each wrapper picks hide flags for the sprite and image cases and then defers to
    /// RestoreDefaultMaterial.
    /// </summary>
    void RestoreDefaultHidden()
    {
        RestoreDefaultMaterial(HideFlags.HideInHierarchy, HideFlags.HideInHierarchy);
    }
    void RestoreDefaultVisible()
    {
        RestoreDefaultMaterial(HideFlags.None, HideFlags.None);
    }
    void RestoreDefaultMixed()
    {
        RestoreDefaultMaterial(HideFlags.None, HideFlags.HideInHierarchy);
    }
    void RestoreDefaultShown()
    {
        RestoreDefaultMaterial(HideFlags.None, HideFlags.None);
    }
    /// <summary>
    /// Does nothing while the GameObject is inactive or before a default material exists; otherwise
    /// the default material goes back on the SpriteRenderer, or on the Image if there is no
    /// SpriteRenderer.
    /// </summary>
    void RestoreDefaultMaterial(HideFlags spriteFlags, HideFlags imageFlags)
    {
        if (gameObject.activeSelf && defaultMaterial != null)
        {
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                // The flags are set through the renderer's material reference, so they change the
                // default material object itself.
                CanvasSpriteRenderer.sharedMaterial.hideFlags = spriteFlags;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags = imageFlags;
            }
        }
    }

    /// <summary>
    /// Clearing the flag lets the next Update reapply ForceMaterial if one is set; ApplySettings
    /// then runs right away.
    /// </summary>
    void ResetShaderChange()
    {
        ShaderChange = 0;
        ApplySettings();
    }
    void ResetShaderChangeAndApply()
    {
        ShaderChange = 0;
        ApplySettings();
    }

    /// <summary>
    /// Cleanup runs only in the editor outside play mode; in play mode this method does nothing.
    /// </summary>
    void OnDestroy()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // The default material is restored only on an active GameObject and only if one was
            // created, and it is left visible with no hide flags.
            if (gameObject.activeSelf)
            {
                if (defaultMaterial != null)
                {
                    if (CanvasSpriteRenderer != null) {
                        CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                        CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
                    }else 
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
    /// Called after animation changes serialized values, so the material and its properties are
    /// refreshed without waiting for the next frame.
    /// </summary>
    void OnDidApplyAnimationProperties()
    {
        //GetComponents
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        //GetComponents
        if (CanvasSpriteRenderer == null) {
            if (gameObject.GetComponent<SpriteRenderer>() != null) {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }


        // Unlike Update, the flag stays 0 here, so ForceMaterial and its shader are reassigned on
        // every animation pass.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 0;
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }
        //THIS IS FOR CLASSIC MATERIAL CREATION
        if (ForceMaterial == null && ShaderChange == 0)
        {
            // Runs when there is no ForceMaterial and the flag is 0, then sets the flag to 1. The
            // next Update, seeing ForceMaterial null and the flag at 1, builds another temporary
            // material and puts the flag back to 0.
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideAndDontSave;
            if (CanvasSpriteRenderer != null) {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            } else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
            ShaderChange = 1;
        }

        // Same structure as in Update, with separate BlendMode ifs, so for each property the last
        // matching SetInt in source order wins.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null) {
                // The written value falls as _Alpha rises: _Alpha 0 gives 826 and _Alpha 1 gives
                // 825.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", (826f-_Alpha));
                if (_2DxFX.ActiveShadow&&AddShadow) {
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                    if(ReceivedShadow){
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 83;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);

                    }else{
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -187;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Heat",0);
                    }   

                }else{
                    CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -199;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
                    
                }
                // BlendMode values 0, 1, 3, 4 and 6 have blocks here, so any other value leaves
                // these properties unchanged on this pass.
                if(BlendMode==0){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",93);
                }
                if(BlendMode==1){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",8);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
                }
                if(BlendMode==6){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",53);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",87);
                }
                if(BlendMode==4){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",48);
                }
                if(BlendMode==6){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                }
                if(BlendMode==3){
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                }

    


                CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", _HueShift);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Saturation);
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _ValueBrightness);

            } else
                if (CanvasImage != null)
            {
                // As in Update, the Image gets only the alpha-derived value and the three color
                // settings.
                CanvasImage.material.SetFloat ("_OffsetX", (261f-_Alpha));
                CanvasImage.material.SetFloat ("_Alpha", _HueShift);
                CanvasImage.material.SetFloat ("_SrcBlend", _Saturation);
                CanvasImage.material.SetFloat ("_offset",  _ValueBrightness);
            }
        }
    }

    //Other Functions
    public void CallUpdate()
    {
        // Public entry point that lets other code trigger ApplySettings directly, without waiting
        // for Update.
        ApplySettings();
    }
}
