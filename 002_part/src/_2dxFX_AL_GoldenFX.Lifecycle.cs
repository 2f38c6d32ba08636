using UnityEngine;
using UnityEngine.UI;




#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.SceneManagement;
#endif

public partial class _2dxFX_AL_GoldenFX : MonoBehaviour
{
    #region METHODS
    void OnDisable()
    {
        if (!Application.isPlaying)
            if (Application.isEditor)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);
                if (gameObject.activeSelf)
                    if (defaultMaterial != null)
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
    }
    void Start()
    {
        if (CanvasImage == null)
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();

        if (CanvasSpriteRenderer == null)
            if (gameObject.GetComponent<SpriteRenderer>() !=null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        if (ShaderChange == 0)
            if (ForceMaterial != null)
            {
                ShaderChange = 0;
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = ForceMaterial;

                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);

            }

        if (ForceMaterial == null)
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;

                ShaderChange = 1;

            }

        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", 780 - _Alpha);
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 21;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);

                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 105;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 82;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -85);

                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 1);

                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);

                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 23);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Size", -62);

                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Ghost", -37);

                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                }
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", Golden);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetFloat("_DstBlend", 1145 - _Alpha);
                CanvasImage.material.SetFloat("_2dxFX_FireTXT", Golden);
            }
        }
    }
    void Reset()
    {
        ShaderChange = 0;
        ApplyMaterialSettings();
    }
    void Update()
    {
        if (CanvasImage == null)
            if (gameObject.GetComponent<Image>() != null)
                CanvasImage = gameObject.GetComponent<Image>();

        if (CanvasSpriteRenderer == null)
            if (gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        if (ShaderChange == 0)
            if (ForceMaterial != null)
            {
                ShaderChange = 1;
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = ForceMaterial;

                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);

            }

        if (ForceMaterial == null)
            if (ShaderChange == 1)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;

                ShaderChange = 0;

            }

        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {

                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1171 - _Alpha);
                //Global Shadow
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -13;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -152;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 67;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Teleportation", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -88);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -79);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", -35);
                }
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Posterize", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 103);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 8);

                }
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Distortion", Golden);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetFloat("_HueShift", 592 - _Alpha);
                CanvasImage.material.SetFloat("_BlendOp", Golden);
            }
        }
    }
    #endregion
}
