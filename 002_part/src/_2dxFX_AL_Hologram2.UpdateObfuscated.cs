/*
 * Drives a shader effect on whichever Image or SpriteRenderer sits on the same GameObject by
 * writing material properties on each call. Update and Update1 follow the same path: cache the
 * renderer component, switch between a forced material and a generated temporary one through the
 * ShaderChange flag, then, while ActiveChange is true, push shadow settings, blend-mode-specific
 * integers and an animated time value to the material. Both methods share the CanvasImage,
 * CanvasSpriteRenderer, tempMaterial, ShaderChange and _TimeX fields, so whichever runs advances
 * the same timer and owns the same temporary material. They differ in which blend modes they
 * handle and in their property names, numbers and wrap limits. Unity calls Update every frame;
 * Update1 runs only when called.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{
    /// <summary>
    /// Each call repeats the full material bookkeeping before writing animated values, so the
    /// material state is re-applied on every frame rather than only when something changes.
    /// </summary>
    void Update()
    {
        // The else means only one component is cached per call: with both an Image and a
        // SpriteRenderer present, the Image is cached on the first frame and the SpriteRenderer on
        // the next, after which every later branch prefers the SpriteRenderer.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        else
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // This runs once while ShaderChange is 0. It drops any temporary material and assigns the
        // forced material and its shader by name.
        if (ShaderChange==0 && ForceMaterial != null)
        {
            // Setting the flag here keeps this block from running again until ForceMaterial is
            // cleared and the block below resets ShaderChange to 0.
            ShaderChange = 1;
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            if (CanvasSpriteRenderer != null)
            {
                // Assigned as sharedMaterial, so every renderer that also uses ForceMaterial
                // receives the property writes made further down.
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else
            if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // Replaces the shader on the ForceMaterial object itself, not on a copy, using the
            // name held in the shader field.
            ForceMaterial.shader = Shader.Find(shader);
        }

        // Once the forced material is dropped, a new material is built once, and the previous one
        // is destroyed first so only one temporary material exists at a time.
        if (ForceMaterial == null && ShaderChange==1)
        {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                // Shader.Find returns null when no loaded shader has the name in the shader field.
                tempMaterial = new Material(Shader.Find(shader));
                // HideAndDontSave keeps the material out of the hierarchy and out of saved scenes,
                // and Unity does not unload such objects on its own, which is why each replacement
                // destroys the previous one explicitly.
                tempMaterial.hideFlags = HideFlags.HideAndDontSave;

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }

                // Resetting to 0 re-arms the forced-material block, so assigning ForceMaterial
                // again swaps it back in on the next call.
                ShaderChange = 0;
        }

        // With ActiveChange false nothing below runs: the material keeps its last values and
        // _TimeX stops advancing.
        if (ActiveChange==true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // _Alpha is subtracted from a fixed offset, so an _Alpha of 0 sends 0.025 and an
                // _Alpha of 1 sends -0.975.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", 0.025f - _Alpha);

                // Shadows are turned on only when both the static _2DxFX.ActiveShadow switch and
                // this component's AddShadow are true; otherwise the else branch turns casting and
                // receiving off.
                if (_2DxFX.ActiveShadow==true && AddShadow==true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    // ReceivedShadow picks the render queue: 2087 when receiving shadows and 3000
                    // when not, while the shadowless branch uses 2000.
                    if (ReceivedShadow==true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 2087;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    }

                      
                }
                else
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 1);
                }

                // The blend-mode blocks are separate if statements, so one mode can run several of
                // them in order and later writes win; for BlendMode 0, _DstBlend is set to Zero
                // and then to One, ending at One.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);

                }
                if (BlendMode == 1)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/NoiseAnimated", (int)UnityEngine.Rendering.BlendMode.Zero);
                }

                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);
                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Sharpen", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", 1);
                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 12);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -2);
                }

                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 55);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
                }



                // _TimeX grows by Speed units per second; with Speed 1 at 60 frames per second
                // each frame adds about 0.0167, so it passes 70 after about 70 seconds and
                // restarts from 0.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 70f) _TimeX = 0f;
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Distortion);
                // Because of the offset, the value sent runs from 1.8 to just over 71.8, then
                // drops back to 1.8 when the timer wraps.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _TimeX + 1.8f);


            }
            else
            if (CanvasImage != null)
            {
                // _BlendOp is set again from _TimeX a few lines down in the same call, so this
                // value is replaced before the frame renders.
                CanvasImage.material.SetFloat("_BlendOp", 1.25f - _Alpha);


                _TimeX += Time.deltaTime * Speed;
                // The Image path wraps at 30 instead of 70, so with Speed 1 the timer restarts
                // roughly every 30 seconds.
                if (_TimeX > 30f) _TimeX = 0f;
                CanvasImage.material.SetFloat("_SrcBlend", Distortion);
                CanvasImage.material.SetFloat("_BlendOp", _TimeX + 0.15f);


            }
        }
    }

    public void Refresh()
    {
        __BB_OBFUSCATOR_46();
    }

    /// <summary>
    /// Repeats the steps of Update with other property names, numbers and blend modes, and advances
    /// the same _TimeX and tempMaterial that Update uses.
    /// </summary>
    void Update1()
    {
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        else
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }


        // Driven by the same ShaderChange flag as Update, so if both methods run in one frame, at
        // most one material swap happens between them.
        if (ShaderChange==0 && ForceMaterial != null)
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
            if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            ForceMaterial.shader = Shader.Find(shader);
        }

        if (ForceMaterial == null && ShaderChange==1)
        {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideAndDontSave;

                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                }
                else
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }

                ShaderChange = 0;
        }


        if (ActiveChange==true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // With _Alpha 0 this sends 0.15, and each unit of _Alpha lowers it by one.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 0.15f - _Alpha);

                if (_2DxFX.ActiveShadow==true && AddShadow==true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow==true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // Render queues in this method are 2056 with received shadows, 2074
                        // without, and 2005 when shadows are off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 2056;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 2074;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }

                }
                else
                {

                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 2005;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 0);
                }

                // For BlendMode 0 this block and the next both run, so _BlendOp is written three
                // times and ends at BlendMode.Zero, which is 0.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 94);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/GoldenFX", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);

                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 4);

                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HDR_Intensity", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
                }


                // Modes 2, 5, 6 and 8 get writes only in this method, and mode 3 only in Update.
                // For mode 2, _SrcBlend is written twice and ends at BlendMode.One.
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Intensity", 0);
                 
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 64);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -127);
                   }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind2", 117);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Blur", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }

                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
                }



                // The wrap limit here is 45, so with Speed 2 the timer gains 2 per second and
                // restarts after about 22.5 seconds, sending _MainTex2 values from 0.25 to just
                // over 45.25.
                _TimeX += Time.deltaTime * Speed;
                if (_TimeX > 45f) _TimeX = 0f;
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Distortion);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", _TimeX + 0.25f);


            }
            else
            if (CanvasImage != null)
            {
                // _Alpha is set to Distortion a few lines down in the same call, so only the
                // Distortion value reaches the material.
                CanvasImage.material.SetFloat("_Alpha", 0.5f - _Alpha);

                _TimeX += Time.deltaTime * Speed;
                // The wrap at 85 plus the 0.75 offset gives _Value3 a range from 0.75 to just over
                // 85.75.
                if (_TimeX > 85f) _TimeX = 0f;
                CanvasImage.material.SetFloat("_Alpha", Distortion);
                CanvasImage.material.SetFloat("_Value3", _TimeX + 0.75f);


            }
        }
    }
}
