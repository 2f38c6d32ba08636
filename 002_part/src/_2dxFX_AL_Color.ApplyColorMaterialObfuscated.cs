/*
 * Binds a color shader material to the GameObject's SpriteRenderer, or to its UI Image when there
 * is no SpriteRenderer, and writes the effect's alpha, color, blend and shadow settings into that
 * material. ApplyColorMaterial and RefreshColorMaterial follow the same flow. First they look up
 * any missing components. While ShaderChange is 0 they install a material: ForceMaterial if it is
 * assigned, otherwise a new tempMaterial built from the shader named by the shader field. When
 * ActiveChange is set, they then write the material's properties. The RestoreMaterial and Release
 * methods put defaultMaterial back on the same renderer and differ only in the hideFlags they
 * leave on it.
 */
using UnityEngine;
using UnityEngine.UI;
 
public partial class _2dxFX_AL_Color : MonoBehaviour {
   
    /// <summary>
    /// Installs the effect material if needed and then writes its parameters. Every branch here
    /// checks the SpriteRenderer before the Image, so a GameObject that has both only gets the
    /// sprite path in this method.
    /// </summary>
    void ApplyColorMaterial () {
        // Components are looked up only while the cached field is null, so a reference that is
        // already cached is not fetched again on each call.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
 
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
 
        // ShaderChange is 0 until a material has been installed. Setting it to 1 at once also
        // stops the next block, which needs ShaderChange == 0, from creating a tempMaterial in the
        // same call.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                // The material this component created earlier is destroyed before it is replaced,
                // so repeated installs do not pile up instances.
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
            // ForceMaterial is assigned as the same object rather than a copy. Changing its shader
            // therefore affects every renderer that holds this material.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
        }
        // Runs only when no ForceMaterial is set and nothing has been installed yet. The new
        // Material is owned by this component through tempMaterial.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // Shader.Find resolves the shader by name at runtime and yields null if no loaded
            // shader has that name.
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
 
            // Set after the assignment, so this block runs once until ShaderChange is reset to 0.
            ShaderChange = 1;
        }
        // Properties are rewritten on every call while ActiveChange is true, whether or not a
        // material was just created.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {            
                    // The value written is 1322 minus _Alpha; with _Alpha at 2, the material
                    // receives 1320. Writing through sharedMaterial changes whichever material is
                    // installed, including a ForceMaterial that other objects use.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1322 -_Alpha);
                    // There are three shadow cases: the global _2DxFX.ActiveShadow together with
                    // AddShadow, split by ReceivedShadow, and a fallback for everything else. Each
                    // case sets casting, receiving, a render queue and one material property.
                    if (_2DxFX.ActiveShadow && AddShadow) {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow)
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 66;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                        }
                        else
                        {
                                CanvasSpriteRenderer.receiveShadows = true;
                                CanvasSpriteRenderer.sharedMaterial.renderQueue = 43;
                                CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                            
                        }
                    } 
                    else
                    {
                        // In this fallback, shadow casting stays on and receiving is enabled.
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 86;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    
                }//shadows
 
            // The BlendMode checks are separate ifs, not an else-if chain, so one value can run
            // several blocks, and a later SetInt on the same name replaces an earlier one. For
            // BlendMode 0 the first three blocks all run, leaving _Alpha at 0, _MainTex2 at 3 and
            // _BlendOp at 1. The trailing //0 to //8 markers count the blocks, not the BlendMode
            // values they test.
            if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/CircleFade", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -51);
                    
                }//0

                if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    
                }//1

                if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    
                }//2

                // BlendMode 2 reaches this block and the //5 block. Within this block _BlendOp is
                // written twice and ends at 0.
                if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    
                }//3

                // Only BlendMode 7 reaches this block.
                if (BlendMode == 7)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    
                }//4

                if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 50);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -35);
                    
                }//5

                // BlendMode 6 runs this block and the //8 block.
                if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 12);
                    
                }//6

                // BlendMode 1 reaches only this block in this method. BlendMode values 3, 4, 5 and
                // 8 match no block here, so for them only the alpha, shadow and color writes
                // apply.
                if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    
                }//7

                if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 3);
                    
                }//8

            // Color is written last, after all the blend writes.
            CanvasSpriteRenderer.sharedMaterial.SetColor("_MainTex2", _Color);
            
        }
        else if (CanvasImage != null)
            {
                // The Image branch writes only alpha and color; the shadow and BlendMode settings
                // apply to the SpriteRenderer path alone. With _Alpha at 2 the value is 761, and
                // the same property name then also receives _Color.
                CanvasImage.material.SetFloat("_BlendOp", 763 - _Alpha);
                CanvasImage.material.SetColor("_BlendOp", _Color);
            }
        }
    }
 
    /// <summary>
    /// Unlike the lookups in ApplyColorMaterial, this overwrites a cached reference whenever the
    /// component exists. It leaves the reference untouched when the component is absent.
    /// </summary>
    void CacheComponents () {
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
    /// Puts defaultMaterial back on the SpriteRenderer, or on the Image if there is none, and keeps
    /// it hidden in the hierarchy. Nothing happens if the GameObject itself is inactive or
    /// defaultMaterial is unset. tempMaterial is not destroyed here.
    /// </summary>
    void RestoreMaterialOnEnable(){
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
    /// <summary>
    /// Has the same effect as RestoreMaterialOnEnable, with the same activeSelf and null guards.
    /// </summary>
    void RestoreMaterialOnDisable(){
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
    /// <summary>
    /// Has the same effect as RestoreMaterialOnEnable.
    /// </summary>
    void RestoreMaterialOnHide(){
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
    void ForceShaderChange(){
        ShaderChange = 1;
        __BB_OBFUSCATOR_5();
    }
    /// <summary>
    /// Runs only in the editor outside play mode; it destroys tempMaterial and restores
    /// defaultMaterial. The field is not cleared, but a destroyed UnityEngine.Object compares equal
    /// to null, so later null checks treat it as gone.
    /// </summary>
    void CleanupEditorMaterial(){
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
                    // Unlike the SpriteRenderer case above, the Image's default material is left
                    // visible with HideFlags.None.
                    CanvasImage.material.hideFlags = HideFlags.None;
                }
            }
        }

    }
    /// <summary>
    /// Performs the same restore as RestoreMaterialOnEnable but sets hideFlags to None, so
    /// defaultMaterial shows in the hierarchy again.
    /// </summary>
    void ReleaseDefaultMaterial(){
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
    public void ApplyMaterial(){
        __BB_OBFUSCATOR_5();
    }
    /// <summary>
    /// Has the same effect as RestoreMaterialOnEnable, keeping defaultMaterial hidden.
    /// </summary>
    void RestoreMaterialOnReset(){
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
    /// <summary>
    /// Has the same effect as ReleaseDefaultMaterial, leaving defaultMaterial visible with
    /// HideFlags.None.
    /// </summary>
    void ReleaseDefaultMaterialOnReset(){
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
    void UpdateIfActive () {
        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_7();
        }
    }
    /// <summary>
    /// Follows the same flow as ApplyColorMaterial but uses different property names and values,
    /// and it handles ShaderChange differently in the ForceMaterial branch.
    /// </summary>
    void RefreshColorMaterial () {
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
            // ShaderChange stays at 0 here, so while ForceMaterial is assigned this block runs
            // again on every call, destroying tempMaterial and looking up the shader each time.
            // The next block still cannot run, because it needs ForceMaterial to be null.
            ShaderChange = 0;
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
            ForceMaterial.shader = Shader.Find(shader);
        }
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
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
 
            ShaderChange = 1;
        }
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                    // With _Alpha at 2, the value written is 1952.
                    CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1954 -_Alpha);
                    // In this method, ReceivedShadow true enables receiving shadows and both other
                    // cases disable it. Casting is switched on in all three cases.
                    if (_2DxFX.ActiveShadow && AddShadow) {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow)
                       {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = 14;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                        }
                        else
                        {
                                
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -100;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -145;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
                    }//shadows
 
            // As in ApplyColorMaterial, these are independent ifs and the last write to a name
            // wins. BlendMode 4 runs four blocks, leaving _SrcBlend at -29, _Alpha at 1 and
            // _BlendOp at 1. BlendMode values 2, 3, 6 and 7 match no block here.
            if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -69);
                    
                }//0

                // BlendMode 1 runs this block and the //3 block, so _DstBlend ends at 0 and
                // _BlendOp ends at 8.
                if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    
                }//1

                // Only BlendMode 8 reaches this block.
                if (BlendMode == 8)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/DestroyedFX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
                    
                }//2

                if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    
                }//3

                if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    
                }//4

                if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", -66);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -29);
                    
                }//5

                // Only BlendMode 5 reaches this block.
                if (BlendMode == 5)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -54);
                    
                }//6

                if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/DesintegrationFX", 1);
                    
                }//7

                if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    
                }//8

            // Color is written last, after the shadow and blend writes.
            CanvasSpriteRenderer.sharedMaterial.SetColor("_Alpha", _Color);
            
        }
        else if (CanvasImage != null)
            {
               // As in ApplyColorMaterial, the Image path writes only alpha and color. With _Alpha
               // at 2 the float is 1314.
               CanvasImage.material.SetFloat("_Value4", 1316 - _Alpha);
               CanvasImage.material.SetColor("_SrcBlend", _Color);
            }
        }
    }
}
