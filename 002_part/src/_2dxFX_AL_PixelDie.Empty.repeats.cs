public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
    void Update()
    {
        // The lookup only runs while the cached reference is null, so a found Image is fetched
        // once and reused on later frames.
        if (CanvasImage == null)
        {
            if (gameObject.GetComponent<Image>() != null)
            {
                CanvasImage = gameObject.GetComponent<Image>();
            }
        }
        // If the object has both a SpriteRenderer and an Image, the SpriteRenderer takes priority
        // everywhere below because every branch tests it first.
        if (CanvasSpriteRenderer == null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            }
        }
        // ShaderChange works as a two-state flag. A value of 0 means the object uses tempMaterial
        // or has no material yet, and 1 means ForceMaterial is applied. Switching to ForceMaterial
        // destroys any tempMaterial first, so the old instance is not left behind.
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = ForceMaterial;
                }
                ForceMaterial.hideFlags = HideFlags.None;
                // The shader is written onto ForceMaterial itself. Every other user of that
                // material asset therefore gets the shader named in the shader field as well.
                ForceMaterial.shader = Shader.Find(shader);
            }
        }
        // A new material is only built here on a change from 1 back to 0, which happens when
        // ForceMaterial is cleared after being used. Setting ShaderChange to 0 afterwards keeps
        // this from running again each frame. Starting at 0 with no ForceMaterial creates nothing
        // in Update.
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
                else if (CanvasImage != null)
                {
                    CanvasImage.material = tempMaterial;
                }
                ShaderChange = 0;
            }
        }
        // All per-frame property writes depend on ActiveChange. On the SpriteRenderer path they go
        // to sharedMaterial, so every renderer sharing that material sees the same values.
        if (ActiveChange == true)
        {
            if (CanvasSpriteRenderer != null)
            {
                // Example: an _Alpha of 1 writes 40 to the material's _Alpha. A later write to
                // _Alpha in this frame overwrites it.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 41f - _Alpha);
                // Shadow casting is turned on only when both the global _2DxFX.ActiveShadow and
                // this instance's AddShadow are true. If either is false, the else branch turns
                // casting and receiving off.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -111;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);

                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 40;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -48;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                }



                // The BlendMode checks are separate ifs, not an else chain. BlendMode 0 matches
                // three blocks and BlendMode 1 matches two, and they run top to bottom. When a
                // property is set more than once, the last call is what the material keeps.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Gradient", 0);
                }
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);

                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                }
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 76);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -41);
                }
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 56);

                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/EdgeColor", 0);

                }
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 5);
                }
                // These calls run after all the BlendMode blocks, so they decide the final values
                // for these properties this frame. _Alpha is written twice here, and its final
                // value is _Value3.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Value4);
            }
            else if (CanvasImage != null)
            {
                // The Image path writes to the Image's material and skips the shadow and BlendMode
                // handling. Example: an _Alpha of 1 writes 50 to _Z. The two _SrcBlend calls leave
                // _Value4 as the final value.
                CanvasImage.material.SetFloat("_Z", 51f - _Alpha);
                CanvasImage.material.SetFloat("_DstBlend", _Value1);
                CanvasImage.material.SetFloat("_OffsetX", _Value2);
                CanvasImage.material.SetFloat("_SrcBlend", _Value3);
                CanvasImage.material.SetFloat("_SrcBlend", _Value4);
            }
        }


    }
}
