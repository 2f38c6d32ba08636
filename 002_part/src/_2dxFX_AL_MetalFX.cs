using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

[Serializable]
[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/MetalFX")]
public partial class _2dxFX_AL_MetalFX : MonoBehaviour
{

    [HideInInspector]
    public Material ForceMaterial;

    [HideInInspector]
    public bool ReceivedShadow;

    [HideInInspector]
    public int BlendMode;

    [HideInInspector]
    public int ShaderChange;

    Material tempMaterial;

    Material defaultMaterial;

    Image CanvasImage;

    SpriteRenderer CanvasSpriteRenderer;

    void Awake()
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

    void OnDestroy()
    {
        if (!Application.isPlaying)//EDITOR
        {
            if (Application.isEditor)//EDITOR
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                if (gameObject.activeSelf)
                {
                    if (defaultMaterial != null)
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
                                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                            }
                        }
                    }
                }
            }
        }
    }

    void OnEnable()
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


        if (ShaderChange == 0)
        {
            if (ForceMaterial != null)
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
                ActiveChange = true;

            }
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

        }
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value4", 979 - _Alpha);
                if (_2DxFX.ActiveShadow == true)
                {
                    if (AddShadow == true)
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        if (ReceivedShadow == true)
                        {
                            CanvasSpriteRenderer.receiveShadows = true;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -84;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                        }
                        else
                        {
                            CanvasSpriteRenderer.receiveShadows = false;
                            CanvasSpriteRenderer.sharedMaterial.renderQueue = -37;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0);
                        }
                    }
                    else
                    {
                        CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -193;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    }

                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -193;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Inside", 96);
                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 8);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -93);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/EnergyBar", 86);
                }

                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -92);
                }

                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Tolerance", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 5);
                }
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Metal);
            }
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetFloat("_OffsetY", 1207 - _Alpha);
                    CanvasImage.material.SetFloat("_SrcBlend", Metal);
                }
            }
        }

    }


    void OnDisable()
    {

        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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

    }

    void CleanupEditorMaterial()
    {
        if (!Application.isPlaying)//EDITOR
        {
            if (Application.isEditor)//EDITOR
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                if (gameObject.activeSelf)
                {
                    if (defaultMaterial != null)
                    {
                        if (CanvasSpriteRenderer != null)
                        {
                            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                        }
                        else
                        {
                            if (CanvasImage != null)
                            {
                                CanvasImage.material = defaultMaterial;
                                CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                            }
                        }
                    }
                }
            }
        }
    }

    void XReset()
    {
        ShaderChange = 0;
        RefreshMaterial();
    }

    void RestoreDefaultMaterial()
    {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
    }

    public void Refresh()
    {
        UpdateMaterial();
    }

    void ResetActive()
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
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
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

    public void CallUpdate()
    {
        UpdateMaterial();
    }

    void ResetHidden()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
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
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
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

    void LoadComponents()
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

    void CollectComponents()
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

    void Reset()
    {
        if (defaultMaterial == null)
        {
            if (CanvasSpriteRenderer != null)
            {
                defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            }
            else
            {
                defaultMaterial = new Material(Shader.Find("Sprites/Default"));
            }
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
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

    void CleanupEditorMaterialVisible()
    {
        if (!Application.isPlaying)//EDITOR
        {
            if (Application.isEditor)//EDITOR
            {
                if (tempMaterial != null)
                {
                    DestroyImmediate(tempMaterial);
                }
                if (gameObject.activeSelf)
                {
                    if (defaultMaterial != null)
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
            }
        }
    }

    void RestoreDefaultMaterialAgain()
    {
        if (gameObject.activeSelf)
        {
            if (defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
    }

    void AssignComponents()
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

    void BindComponents()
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

    void XResetShader()
    {
        ShaderChange = 0;
        UpdateMaterial();
    }
}
