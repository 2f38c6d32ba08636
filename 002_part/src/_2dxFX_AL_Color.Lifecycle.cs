/*
 * Picks a material for the SpriteRenderer or UI Image on the same GameObject and, when
 * ActiveChange is set, writes shader properties, shadow settings and render queue values into it.
 * Awake caches the two components and OnEnable installs either ForceMaterial (with its shader
 * replaced by the one named in shader) or a new tempMaterial. Start, OnValidate and RefreshEffect
 * each repeat the material choice, guarded by the shared ShaderChange flag, and then write the
 * same kinds of values with different numbers: a float derived from _Alpha, shadow and queue
 * settings, integer properties chosen by BlendMode, and _Color. Update calls RefreshEffect only
 * while ActiveUpdate is true, and CallUpdate exposes the same refresh publicly. OnDisable, and
 * OnDestroy in the editor outside play mode, put defaultMaterial back on the renderer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 2DxFX Effects Standard 
/// </summary>
public partial class _2dxFX_AL_Color : MonoBehaviour
{
    /// <summary>
    /// Runs after Awake and OnEnable, so the cached components and the material from OnEnable
    /// already exist here. When ForceMaterial is null and ShaderChange is still 0, the tempMaterial
    /// made in OnEnable is destroyed and replaced by a fresh one.
    /// </summary>
    void Start()
    {
        // Each component reference is filled only while it is null, so a reference set earlier,
        // for example by Awake, is kept.
        if (CanvasImage == null)
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null)
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // ShaderChange 0 means no material has been chosen yet; this branch sets it to 1 first, so
        // the second branch below is skipped and Start chooses a material only once.
        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // A SpriteRenderer takes precedence: when both components exist, only the
            // SpriteRenderer gets the material and the Image keeps its own.
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            ForceMaterial.hideFlags  = HideFlags.HideInHierarchy;

            // The forced material keeps its asset identity but has its shader replaced by the one
            // looked up through the shader name.
            ForceMaterial.shader = Shader.Find(shader);
        }
        // Reached only when no ForceMaterial is set and ShaderChange is still 0; any earlier
        // tempMaterial is destroyed before the new one is made, so only one exists at a time.
        if (ForceMaterial == null && ShaderChange == 0)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags  = HideFlags.HideInHierarchy;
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


        // All property writes below target sharedMaterial, which is whichever material was
        // assigned above; with ActiveChange false, Start only assigns the material.
        if (ActiveChange == true)
        {

            if (CanvasSpriteRenderer != null)
            {

                // The value is derived by subtraction, so a larger _Alpha gives a smaller result;
                // for example, _Alpha 1 writes 1082.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1083 - _Alpha);
                // Shadows are cast only when both the global _2DxFX.ActiveShadow flag and this
                // component's AddShadow are true; otherwise casting and receiving are both turned
                // off.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // With shadows on, ReceivedShadow picks between two render queue values and
                    // property writes; receiveShadows follows ReceivedShadow directly.
                    if (ReceivedShadow == true)
                    {

                        CanvasSpriteRenderer.receiveShadows = true;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 94;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);

                    }
                    else
                    {

                        CanvasSpriteRenderer.receiveShadows = false;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -60;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);

                    }


                }
                else
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;

                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -57;

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EdgeColor", 0);
                }
                
                // The BlendMode blocks are separate if statements, not an else chain, so a mode
                // that matches two blocks runs both in order and the later write to the same
                // property wins.
                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
                   
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 67);


                }

                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);

                }


                if (BlendMode == 6)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/SkyCloud", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);


                }
                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                }

                if (BlendMode == 8)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);





                }

                // When the same property is set twice in a row, only the last value remains on the
                // material; here _BlendOp ends as 59.
                if (BlendMode == 2)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Ice", 5);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 88);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 59);





                }
                // Second block for mode 0: after the first block's writes, this one adds
                // _EffectAmount, _BlendOp and one more integer, leaving _SrcBlend at 0.
                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EffectAmount", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/PixelDie", 39);






                }
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Lightning", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/PlasmaRainbow_Color", 2);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);








                }

                // Second block for mode 4 runs after the first, so _SrcBlend goes from 0 to 1 and
                // _DstBlend ends as 8 rather than 1.
                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);



                }
                // Every BlendMode, including values matched by no block, ends with the color
                // write.
                CanvasSpriteRenderer.sharedMaterial.SetColor("Light", _Color);
            }
            else if (CanvasImage != null)
            {
                /// UI


                CanvasImage.material.SetFloat("_DstBlend", 1632 - _Alpha);

                // The UI path has no shadow or BlendMode handling; it writes only the
                // _Alpha-derived float and the color to the Image's material.
                CanvasImage.material.SetColor("_ColorR", _Color);


            }


        }

    }
    /// <summary>
    /// Per-frame refresh is opt-in: with ActiveUpdate false, the material changes only when
    /// RefreshEffect is called through CallUpdate or when the lifecycle methods run.
    /// </summary>
    void Update()
    {
        if (ActiveUpdate == true)
            RefreshEffect();

    }
    /// <summary>
    /// Does cleanup only in the editor outside play mode: it destroys tempMaterial and restores
    /// defaultMaterial.
    /// </summary>
    private void OnDestroy()
    {
        if (Application.isPlaying == false && Application.isEditor == true)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            // defaultMaterial comes from OnEnable, so the restore is skipped when OnEnable never
            // ran or the object is not active.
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
                    CanvasImage.material.hideFlags  = HideFlags.HideInHierarchy;
                }
            }
        }
    }
    /// <summary>
    /// Same structure as Start but with its own numbers; it also runs in the editor whenever
    /// inspector values change.
    /// </summary>
    void OnValidate()
    {
        if (CanvasImage == null)
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null)
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        if (ShaderChange == 0 && ForceMaterial != null)
        {
            // Unlike Start and RefreshEffect, this branch leaves ShaderChange at 0, so every
            // validation that finds ForceMaterial set reassigns it and looks up the shader again.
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
            // The material made here is visible in the hierarchy (HideFlags.None), whereas Start
            // hides its tempMaterial.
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
        if (ActiveChange == true)
        {

            if (CanvasSpriteRenderer != null)
            {
                /// sprite

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 198 - _Alpha);
                // The shadow rule matches Start: casting needs both the global flag and AddShadow,
                // and receiving follows ReceivedShadow.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {


                        CanvasSpriteRenderer.receiveShadows = true;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -149;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 1);

                    }
                    else
                    {


                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 43;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);




                    }


                }
                else
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    CanvasSpriteRenderer.receiveShadows = false;

                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -41;

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);




                }
                // BlendMode 0 matches two blocks here; _DstBlend is set to 1 and then 58, and the
                // later block sets it back to 1, so the final values are _BlendOp 5, _DstBlend 1
                // and Light 0.
                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 58);


                }

                // BlendMode 1 also matches the block further down, which overwrites _SrcBlend and
                // sets _DstBlend and _Distortion after these writes.
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);



                }


                if (BlendMode == 2)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);







                }

                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);











                }


                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);






                }

                if (BlendMode == 8)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", -103);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -99);





                }

                if (BlendMode == 5)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 7);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -31);







                }
                // BlendMode 4 matches two consecutive blocks; _BlendOp ends as 8 and _SrcBlend
                // stays 8 from the first block.
                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);













                }
                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);









                }
                // The color goes to a different property name than in Start, so the effect depends
                // on which method ran last.
                CanvasSpriteRenderer.sharedMaterial.SetColor("_Z", _Color);
            }
            else if (CanvasImage != null)
            {
                // For an Image the derived float is computed the same way; for example, _Alpha 4
                // writes 500.
                CanvasImage.material.SetFloat("_Distortion", 504 - _Alpha);

                CanvasImage.material.SetColor("_SrcBlend", _Color);


            }
        }


       
    }

    /// <summary>
    /// Unlike Start and OnValidate, it overwrites the cached references without checking for null,
    /// so each Awake takes whatever components are currently attached.
    /// </summary>
    void Awake()
    {
       
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer>();
          

        }
    }

    /// <summary>
    /// Shares the material-choice and property-write structure with Start and OnValidate; it is
    /// reached from Update when ActiveUpdate is true and from CallUpdate.
    /// </summary>
    private void RefreshEffect()
    {
        if (CanvasImage == null)
        if (gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null)
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // With ForceMaterial set and ShaderChange 0, it assigns the forced material, shows it in
        // the hierarchy and sets ShaderChange to 1, so this branch runs once.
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
        }
        // This branch runs when ShaderChange is 1, and it sets ShaderChange to 1 again, so while
        // ForceMaterial stays null each call destroys and recreates tempMaterial and assigns it
        // again.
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

                // For example, _Alpha 26 writes 1000 to _Speed; later writes in the shadow branch
                // can set _Speed again as an integer.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Speed", 1026 - _Alpha);
                // The shadow branch uses the same conditions as Start, with its own queue numbers
                // and property writes.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow == true)
                    {

                        CanvasSpriteRenderer.receiveShadows = true;

                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -155;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);

                    }
                    else
                    {

                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -6;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                    }

                }
                else
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                    CanvasSpriteRenderer.receiveShadows = false;

                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 84;

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                }
                // Within one BlendMode block, a repeated name keeps the last value; here _BlendOp
                // goes from 1 to 90.
                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 90);

                }

                // BlendMode 1 matches three blocks in sequence; _SrcBlend goes 1, then 5, and
                // _BlendOp ends as 0 after the third block.
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                }

                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/SandFX", 1);

                }

                // BlendMode 4 matches two blocks; the second sets _BlendOp, a negative _SrcBlend
                // and one more integer after this block's writes.
                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/WaterAndBackground", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);

                }

                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);

                }

                if (BlendMode == 4)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -61);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 28);

                }

                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Pattern", -37);

                }

                if (BlendMode == 3)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);

                }

                if (BlendMode == 2)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 6);

                }
                // The color goes to the same name that several blocks set as an integer, so this
                // call comes after them.
                CanvasSpriteRenderer.sharedMaterial.SetColor("_BlendOp", _Color);
            }
            else if (CanvasImage != null)
            {
                // For example, _Alpha 98 writes 1500 to the Image material before the color is
                // set.
                CanvasImage.material.SetFloat("_BlendOp", 1598 - _Alpha);

                CanvasImage.material.SetColor("_Alpha", _Color);

            }
        }
    }

    /// <summary>
    /// Public entry point for one refresh without turning on ActiveUpdate.
    /// </summary>
    public void CallUpdate()
    {
        RefreshEffect();
    }

    /// <summary>
    /// Setting ShaderChange to 1 first makes OnValidate skip its material-creation branch, so only
    /// the property writes run, and only when ActiveChange is true.
    /// </summary>
    private void ApplyChanges()
    {
        ShaderChange = 1;
        OnValidate();
    }

    /// <summary>
    /// Does the same as OnDestroy's body: editor-only and outside play mode, it destroys
    /// tempMaterial and restores defaultMaterial.
    /// </summary>
    private void RestoreEditorMaterial()
    {
        if (Application.isPlaying == false && Application.isEditor == true)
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

    /// <summary>
    /// Runs after Awake, so the cached SpriteRenderer or Image is available when the new material
    /// is assigned.
    /// </summary>
    void OnEnable()
    {

        // defaultMaterial is created only once and kept across enable cycles; OnDisable and
        // OnDestroy restore it.
        if (defaultMaterial == null)
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));

        if (ForceMaterial == null)
        {
            // With no ForceMaterial, ActiveChange is turned on, so the property passes write to the
            // new material.
            ActiveChange = true;
            // Any tempMaterial kept from earlier is replaced here without the DestroyImmediate
            // call that Start and OnValidate make first.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags  = HideFlags.None;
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
            // With a ForceMaterial, ActiveChange is not changed here, so later property writes
            // depend on its serialized value.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags  = HideFlags.HideInHierarchy;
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
    /// Puts defaultMaterial back on the renderer, with the SpriteRenderer again taking precedence
    /// over the Image.
    /// </summary>
    void OnDisable()
    {
        // The restore needs activeSelf to be true and defaultMaterial to exist, so it never runs
        // before OnEnable has made defaultMaterial.
        if (gameObject.activeSelf && defaultMaterial != null)
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                CanvasSpriteRenderer.sharedMaterial.hideFlags  = HideFlags.HideInHierarchy;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = defaultMaterial;
                CanvasImage.material.hideFlags  = HideFlags.HideInHierarchy;
            }
        }
    }
}
