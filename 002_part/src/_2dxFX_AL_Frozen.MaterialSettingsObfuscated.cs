using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif


public partial class _2dxFX_AL_Frozen : MonoBehaviour
{

    private void SetUpMaterial()
    {
        if (defaultMaterial == null) { defaultMaterial = new Material(Shader.Find("_Alpha")); }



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
            __MainTex2 = Resources.Load("_Z") as Texture2D;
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
            __MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
        }



        if (__MainTex2)
        {

            __MainTex2.wrapMode = TextureWrapMode.Clamp;

            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetTexture("2DxFX/Standard/EnergyBar", __MainTex2);
                }
            }
        }
    }

    public void RunPrimaryRefresh()

    {
        __BB_OBFUSCATOR_29();
    }

    private void UpdateIfActive()
    {

        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_9();
        }

    }




    private void RestoreDefaultMaterial()
    {
        if (gameObject.activeSelf && defaultMaterial != null)
        {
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

    }

    private void ApplyMaterialSettings()

    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }




        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 0;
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


            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);



        }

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
            ShaderChange = 1;
        }






        if (ActiveChange == true)
        {


            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DistanceX", 1818 - _Alpha);


                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 162;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);

                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 96;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Subtract);

                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -65;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }



                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 0x01);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x01);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -97);

                }


                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);

                }


                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x00);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", (int)UnityEngine.Rendering.BlendOp.ReverseSubtract);

                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Max);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0x00);
                }



                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", (int)UnityEngine.Rendering.CompareFunction.Never);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.CompareFunction.Never);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0x00);

                }




                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -3);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -113);

                }



                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0x01);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0x05);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 116);

                }



                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcColor);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                }

                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.CompareFunction.Equal);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 3);

                }



                CanvasSpriteRenderer.sharedMaterial.SetFloat("EValue", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value4);

            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetFloat("_Distortion", 1512 - _Alpha);
                    CanvasImage.material.SetFloat("_Deep", _Value1);
                    CanvasImage.material.SetFloat("_Alpha", _Value2);
                    CanvasImage.material.SetFloat("_BlendOp", _Value3);
                    CanvasImage.material.SetFloat("_DstBlend", _Value4);

                }
            }

        }


    }


    void Update()
    {
        if (ActiveUpdate)
        {
            XUpdate();
        }
    }

    public void RunSecondaryRefresh()

    {
        __BB_OBFUSCATOR_16();
    }

    private void LoadFireTexture()
    {

        __MainTex2 = Resources.Load("2DxFX/AL/Fire") as Texture2D;
        ShaderChange = 1;




        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_DstBlend", __MainTex2);
        }
        else
        {
            if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_Alpha", __MainTex2);
            }
        }

        __BB_OBFUSCATOR_59();
    }

    private void UpdateIfActiveAlternate()
    {

        if (ActiveUpdate)
        {
            __BB_OBFUSCATOR_39();
        }


    }





    private void FindRenderers()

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

    public void RunMaterialUpdate()

    {
        ApplyAlternateMaterialSettings();
    }

    private void ApplyAlternateMaterialSettings()
    {
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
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
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
            }


            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);



        }
        if (ForceMaterial == null && ShaderChange == 1)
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
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
            }
            ShaderChange = 0;
        }


        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 593 - _Alpha);
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 160;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);

                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 58;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0x00);

                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    CanvasSpriteRenderer.receiveShadows = true;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 80;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                }



                if (BlendMode == 0)
                {

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0x00);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0x01);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 97);

                }


                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_SmokeTXT", 0x00);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);

                }


                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.CompareFunction.Disabled);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.CompareFunction.Disabled);


                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.One);

                }


                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Deep", 0x08);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);

                }



                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.CompareFunction.Disabled);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);

                }


                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 117);

                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -45);

                }




                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 0x01);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0x03);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Sharpen", (int)UnityEngine.Rendering.BlendMode.SrcColor);

                }




                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", (int)UnityEngine.Rendering.BlendMode.One);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);

                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0x06);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", (int)UnityEngine.Rendering.CompareFunction.Disabled);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);

                }

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Deep", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value4);
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetFloat("_OffsetY", 1547 - _Alpha);
                    CanvasImage.material.SetFloat("_DstBlend", _Value1);
                    CanvasImage.material.SetFloat("_OffsetX", _Value2);
                    CanvasImage.material.SetFloat("2DxFX/Standard/Mystic_Distortion_Additive", _Value3);
                    CanvasImage.material.SetFloat("_Speed", _Value4);
                }
            }
        }
    }
}
