/*
 * Chooses, attaches and configures the material that tints this object's SpriteRenderer or UI
 * Image. SelectMaterial and SelectMaterialAlt create a default material once, then either build a
 * fresh temporary material from the shader named by shader or, when ForceMaterial is set, swap
 * that material's shader. ApplyMaterialSettings and its Alt twin later re-cache the renderers and
 * use ShaderChange as a 0/1 flag to switch between the temporary and the forced material. While
 * ActiveChange is true, they also write alpha, shadow, BlendMode and _Color values into the
 * attached material. In every method here a cached SpriteRenderer takes precedence over an Image,
 * and the restore methods put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Color : MonoBehaviour
{
    /// <summary>
    /// Runs ApplyMaterialSettingsAlt, which re-caches the renderers, switches between the forced
    /// and temporary material as ShaderChange and ForceMaterial require, and writes the current
    /// values when ActiveChange is true.
    /// </summary>
    public void RefreshMaterial()
    {
        ApplyMaterialSettingsAlt();
    }

    //[2DxInitialSetup][SelectMaterial]
    void SelectMaterial()
    {

        // defaultMaterial is created only once and kept across calls; the restore methods hand it
        // back to the renderer only when it is non-null.
        if (defaultMaterial == null)
        {
            defaultMaterial= new Material(Shader.Find("_ColorX"));
        }

        
        // With no ForceMaterial, a new private material is created on each call; otherwise the
        // supplied material is reused and only its shader changes.
        if (ForceMaterial == null) {

            // ActiveChange is cleared, so the settings pass writes no values into the fresh
            // material until the flag is set again.
            ActiveChange = false;

            //#IMAGE-SPRITE
            tempMaterial = new Material(Shader.Find(shader));
            // HideInHierarchy keeps the generated material out of the hierarchy view; the rebuild
            // in ApplyMaterialSettings uses HideFlags.None instead.
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;

            // The SpriteRenderer is checked first and the method returns right after it, so an
            // Image on the same object never receives the material.
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                return;
            }

            // Reached only when no SpriteRenderer is cached; if neither renderer is cached,
            // tempMaterial is created but attached to nothing.
            if (CanvasImage != null) 
            {
                CanvasImage.material = tempMaterial;
                return;
            }
        }

        
        else {
            // The forced material is changed in place, so every object sharing that Material
            // instance sees the new shader too.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            //#IMAGE-SPRITE
            if (CanvasSpriteRenderer != null)
            {
                // sharedMaterial holds the material itself rather than a per-renderer copy, so
                // later SetInt and SetColor calls change ForceMaterial directly.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                return;
            }

            if (CanvasImage != null) 
            {
                CanvasImage.material = ForceMaterial;
            }
        }

    }



    /// <summary>
    /// Does nothing unless ActiveUpdate is true; only then does it hand off to another member of
    /// the class.
    /// </summary>
    void UpdateIfActive()
    {

        if (ActiveUpdate) {
            __BB_OBFUSCATOR_54();
        }
    }

    /// <summary>
    /// Caches whichever of Image and SpriteRenderer exist; when both exist, both are cached and
    /// later code prefers the SpriteRenderer. A missing component leaves any earlier cached
    /// reference untouched.
    /// </summary>
    void HoldRenderers()
    {
        //[SpecEnable-ImageHold]
        if (gameObject.GetComponent(typeof(Image)) != null)
        {
            CanvasImage = (Image)gameObject.GetComponent(typeof(Image));
        }

        //[SpecEnable-SpriteHold]
        if (gameObject.GetComponent(typeof(SpriteRenderer)) != null)
        {
            CanvasSpriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
        }
    }
     
    /// <summary>
    /// Switching to ForceMaterial destroys tempMaterial and sets ShaderChange to 1. Losing
    /// ForceMaterial while the flag is 1 builds a new tempMaterial and sets the flag back to 0, so
    /// each switch happens once per change.
    /// </summary>
    void ApplyMaterialSettings()
    {

        //[SpecEnable-ImageHold]
        if (CanvasImage == null && gameObject.GetComponent(typeof(Image)) != null)
        {
            // Looked up only when the cached reference is null, so a reference found earlier by
            // HoldRenderers is kept.
            CanvasImage = (Image)gameObject.GetComponent(typeof(Image));
        }

        //[SpecEnable-SpriteHold]
        if (CanvasSpriteRenderer == null && gameObject.GetComponent(typeof(SpriteRenderer)) != null)
        {
            CanvasSpriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
        }

        //[MaterialExceptionCase][#4]           
        if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;

            if (tempMaterial != null)
            {
                // DestroyImmediate frees the generated material at once, which also works outside
                // play mode.
                DestroyImmediate(tempMaterial);
            }

           
            //#IMAGE-SPRITE
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null) 
            {
                CanvasImage.material = ForceMaterial;
            }

            // The forced material is made visible and gets its shader after being attached; these
            // two lines run even if neither renderer is cached.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }

        //[MaterialExceptionCase][#3]    
        if (ForceMaterial == null && 1 == ShaderChange) {

            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;


            //#IMAGE-SPRITE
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


        // Values are written only while ActiveChange is true; SelectMaterial clears the flag
        // whenever it creates a new tempMaterial.
        if (ActiveChange) {

            //#IMAGE-SPRITE
            if (CanvasSpriteRenderer != null)
            {
                // The value is an offset from _Alpha: for _Alpha = 1 the call passes 1965.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1966 - _Alpha);

                //[#SupportShadows]
                if (_2DxFX.ActiveShadow && AddShadow) {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    // receiveShadows is true in every branch; only the render queue (123 or 8) and
                    // the integer property written depend on ReceivedShadow.
                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 123;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                    else {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 8;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    }
                }
                else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 39;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                // The BlendMode blocks run in order and several test the same value, so later
                // writes overwrite earlier ones. For BlendMode 0, _Alpha ends at 4, _Z at -36 and
                // _DstBlend at -47. A value other than 0, 1, 5, 7 or 8 skips every block, and only
                // the color below is written.
                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);   
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 127);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }

                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }

                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                if (BlendMode == 7) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HDR_Intensity", 1);
                }

                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -36);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -47);
                }

                if (BlendMode == 5) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 57);
                }

                // For BlendMode 1 this adds to the writes of the first mode-1 block; both set
                // _BlendOp to 1, so its final value is 1.
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_PixelDieTXT", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }

                if (BlendMode == 8) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                }

                // The color is written for every BlendMode, after all the mode blocks. The return
                // keeps the Image branch from also running.
                CanvasSpriteRenderer.sharedMaterial.SetColor("_Distortion", _Color);
                return;
            }

            // The Image path ignores BlendMode and the shadow fields and writes only two values;
            // for example, _Alpha = 4 gives 240.
            if (CanvasImage != null) {
                CanvasImage.material.SetFloat("_DstBlend", 244 - _Alpha);
                CanvasImage.material.SetColor("_SrcBlend", _Color);
            }
        }

    }



    /// <summary>
    /// Cleanup for edit mode only: outside play mode in the editor, it destroys tempMaterial and,
    /// if this GameObject's own active flag is set, puts defaultMaterial back on the preferred
    /// renderer. In play mode it does nothing.
    /// </summary>
    void RestoreDefaultMaterialInEditor()
    {
        if (Application.isPlaying == false && Application.isEditor == true) {

            if (tempMaterial != null)
            {
                // The field is not set to null, but Unity's overloaded null check then treats the
                // destroyed material as null, so later tempMaterial != null tests skip it.
                DestroyImmediate(tempMaterial);
            }


            // Here the sprite path hides defaultMaterial and the Image path leaves it visible.
            if (gameObject.activeSelf == true && defaultMaterial != null)
            {
                //#IMAGE-SPRITE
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
    /// Like UpdateIfActive, it hands off to another member only when ActiveUpdate is true.
    /// </summary>
    void ResetIfActive()
    {

        if (ActiveUpdate) {
            __BB_OBFUSCATOR_96();
        }
    }

 

    /// <summary>
    /// Same switching and writing pass as ApplyMaterialSettings, with different property names and
    /// numbers; RefreshMaterial runs this one.
    /// </summary>
    void ApplyMaterialSettingsAlt()
    {

        //[SpecEnable-ImageHold]
        if (CanvasImage == null && gameObject.GetComponent(typeof(Image)) != null)
        {
            CanvasImage = (Image)gameObject.GetComponent(typeof(Image));
        }

        //[SpecEnable-SpriteHold]
        if (CanvasSpriteRenderer == null && gameObject.GetComponent(typeof(SpriteRenderer)) != null)
        {
            CanvasSpriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
        }

        //[MaterialExceptionCase][#4]           
        if (ShaderChange == 0 && ForceMaterial != null) {

            ShaderChange = 1;

            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            //#IMAGE-SPRITE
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

        //[MaterialExceptionCase][#3]    
        if (ForceMaterial == null && 1 == ShaderChange) {

            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;

            //#IMAGE-SPRITE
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



        if (ActiveChange) {

            //#IMAGE-SPRITE
            if (CanvasSpriteRenderer != null)
            {
                // For example, _Alpha = 40 writes 1400.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 1440 - _Alpha);

                //[#SupportShadows]
                if (_2DxFX.ActiveShadow && AddShadow) {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    if (ReceivedShadow) {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 132;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    }
                    else {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -67;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }
                }
                else {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -197;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

                if (BlendMode == 0) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -9);
                }

                // BlendMode 1 matches five blocks in a row and the last write wins. _BlendOp ends
                // at 0 after 1, 57 and -108 are overwritten, _DstBlend ends at -93, _Alpha at 8,
                // _OffsetY at 0 and _SrcBlend at 1.
                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 8);
                }

                if (BlendMode == 4) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorLevel", 1);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 57);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -108);
                }

                if (BlendMode == 1) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -93);
                }

                if (BlendMode == 6) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }

                if (BlendMode == 2) {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 3);
                }

                // Written for every BlendMode, after the mode blocks; the return then skips the
                // Image branch.
                CanvasSpriteRenderer.sharedMaterial.SetColor("_ColorX", _Color);
                return;
            }

            if (CanvasImage != null)
            {
                // For example, _Alpha = 25 writes 1600.
                CanvasImage.material.SetFloat("_InOut", 1625 - _Alpha);
                CanvasImage.material.SetColor("_Alpha", _Color);
            }
        }
    }

 

    void DisableAndRecreate()
    {
        // Clearing the flag means the next settings pass that finds ForceMaterial set attaches it
        // again and destroys tempMaterial.
        ShaderChange = 0;
        __BB_OBFUSCATOR_66();
    }

    /// <summary>
    /// Does the same edit-mode restore as RestoreDefaultMaterialInEditor, but with the hide flags
    /// swapped: None for the sprite path and HideInHierarchy for the Image path.
    /// </summary>
    void ResetDefaultMaterialInEditor()
    {

        if (Application.isPlaying == false && Application.isEditor == true) {

            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            
            if (gameObject.activeSelf == true && defaultMaterial != null ) { 
 
                //#IMAGE-SPRITE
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


    //[2DxInitialSetup][SelectMaterial]
    void SelectMaterialAlt()
    {
        // Makes the same selection as SelectMaterial; only the shader name used for
        // defaultMaterial differs.
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("_DstBlend"));
        }


        // Here too, a non-null ForceMaterial is reused and only its shader is swapped; otherwise a
        // new hidden tempMaterial is built and ActiveChange is cleared.
        if (ForceMaterial == null) {

            ActiveChange = false;

            //#IMAGE-SPRITE
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                return;
            }

            if (CanvasImage != null) 
            {
                CanvasImage.material = tempMaterial;
                return;
            }
        }


        else {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            //#IMAGE-SPRITE
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                return;
            }

            if (CanvasImage != null) 
            {
                CanvasImage.material = ForceMaterial;
            }
        }

    }

    /// <summary>
    /// Unlike the editor-only variants, this runs in play mode too and does not destroy
    /// tempMaterial, so the generated material is detached but left alive.
    /// </summary>
    void RestoreDefaultMaterial()
    {


        // Checks only this object's own active flag, not its parents; an inactive object keeps its
        // current material.
        if (gameObject.activeSelf==true && defaultMaterial != null){ 

            //#IMAGE-SPRITE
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

    /// <summary>
    /// Caches the components the same way HoldRenderers does; if both are present, both references
    /// are stored.
    /// </summary>
    void HoldRenderersAlt()
    {

        //[SpecEnable-ImageHold]
        if (gameObject.GetComponent(typeof(Image)) != null)
        {
            CanvasImage = (Image)gameObject.GetComponent(typeof(Image));
        }

        //[SpecEnable-SpriteHold]
        if (gameObject.GetComponent(typeof(SpriteRenderer)) != null)
        {
            CanvasSpriteRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
        }
    }

    //[2DxResetFiles]
    void ResetFiles()
    {
        // Setting ShaderChange to 1 before handing off means that, with ForceMaterial null, the
        // next settings pass rebuilds tempMaterial.
        ShaderChange = 1;
        __BB_OBFUSCATOR_28();
    }

    //[ContexResetFiles]
    void ResetContextFiles()
    {
        // Sets the same flag as ResetFiles before handing off to a different member, so the next
        // settings pass behaves the same way.
        ShaderChange = 1;
        __BB_OBFUSCATOR_29();
    }
}
