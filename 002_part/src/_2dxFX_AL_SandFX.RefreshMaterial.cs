/*
 * Sets up the material drawn by a SpriteRenderer or UI Image on the same game object, then writes
 * effect values into it. Renderer references are cached from the object's components, and a
 * SpriteRenderer wins whenever both exist. Material setup is gated by ShaderChange being 0: either
 * the user's ForceMaterial is assigned with its shader swapped, or a new material is built from
 * the shader name held in `shader`. While ActiveChange is true, each refresh then writes shadow
 * flags, render queue, blend-mode values and _Alpha/Sand-derived values. ReleaseMaterials puts
 * back defaultMaterial in edit mode, and the small wrappers call ShaderControll, some after
 * setting ShaderChange to 1.
 */
#region Using

using UnityEngine;
using UnityEngine.UI;

#endregion

public partial class _2dxFX_AL_SandFX : MonoBehaviour
{
    #region Private Methods

    /// <summary>
    /// Runs in three stages: fill in any missing renderer references, do the one-time material
    /// setup while ShaderChange is 0, then push property values if ActiveChange is set.
    /// </summary>
    private void RefreshMaterial()
    {
        //Variables Null
        if (CanvasImage == null)
            if (this.gameObject.GetComponent<Image>() != null)
                CanvasImage = this.gameObject.GetComponent<Image>();

        // Only empty references are filled here, so a reference set earlier is kept even if the
        // component has since changed.
        if (CanvasSpriteRenderer == null)
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();

        // Setting ShaderChange to 1 inside closes this gate and the one below for later calls, so
        // the renderer's material is reassigned only once until something resets ShaderChange to
        // 0.
        if (ShaderChange == 0) //Only Executed Once
            if (ForceMaterial != null)
            {
                ShaderChange = 1;

                // A temporary material from an earlier setup is destroyed before the renderer is
                // repointed. DestroyImmediate is used because Destroy cannot be called in edit
                // mode.
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                // The SpriteRenderer gets sharedMaterial, so Unity makes no per-renderer copy. The
                // Image branch is used only when there is no SpriteRenderer.
                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = ForceMaterial;

                // The shader is swapped on the ForceMaterial object itself, so any other renderer
                // sharing that material sees the change too.
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
                ForceMaterial.shader = Shader.Find(shader);
            }

        // Runs only when no ForceMaterial is given and setup has not happened yet, so it never
        // overlaps with the block above.
        if (ForceMaterial == null)
            if (ShaderChange == 0)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                // A fresh material is made from the shader name each time this gate opens, and it
                // is hidden from the hierarchy.
                tempMaterial = new Material(Shader.Find(shader));
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;

                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;

                //ShaderChange
                ShaderChange = 1;
            }

        //Change Material Properties
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // The value is a constant minus _Alpha; for example, _Alpha = 1 writes 588.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/BlackHole", 589f - _Alpha);

                //Add Shadow
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    // Shadow casting is turned on only when both the global _2DxFX.ActiveShadow
                    // switch and this component's AddShadow are true.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    // ReceivedShadow selects both the receive flag and the render queue, here 130
                    // versus 112.
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 130;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 112;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Blood", 1);
                    }
                }
                else
                {
                    // With shadows off, the renderer neither casts nor receives them, whatever
                    // ReceivedShadow holds.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -177;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 0);
                }

                // Each BlendMode test stands alone and the writes run top to bottom, so the last
                // write to a name wins. For mode 0, _Alpha ends at 7, _BlendOp at -123 and
                // _MainTex2 at 0. Modes 2 and 3 write nothing in this block.
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 39); }

                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0); }

                // Mode 6 writes three values and none of them is written again below.
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 8); }
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 2); }

                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 6); }
                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 1); }
                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }

                // For mode 1, _BlendOp is written three times and ends at -76.
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); }

                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -55); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -76); }

                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 1); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 7); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -123); }

                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0); }
                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 1); }
                if (BlendMode == 5) { CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); }

                // For mode 4, _BlendOp is written twice and ends at 8.
                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2); }
                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); }
                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8); }

                // Sand is written after the blend-mode values, whatever BlendMode is.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value3", Sand);
            }
            else if (CanvasImage != null)
            {
                // The Image path gets no shadow or blend-mode handling. Both calls target one
                // property name, so Sand is the value that remains.
                CanvasImage.material.SetFloat("_BlendOp", 1824f - _Alpha);
                CanvasImage.material.SetFloat("_BlendOp", Sand);
            }
        }

    }

    /// <summary>
    /// With ShaderChange set to 1, the setup gates in RefreshMaterial stay closed during the
    /// ShaderControll call that follows.
    /// </summary>
    private void ResetShaderAndRefresh()
    {
        ShaderChange = 1;
        ShaderControll();
    }

    /// <summary>
    /// Resets the shader.
    /// </summary>
    private void ResetMaterial()
    {
        //Default Material to Reset the Creted One
        if (defaultMaterial == null)
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));

        //If Force Material Is Null, Create one
        if (ForceMaterial == null)
        {
            // Clearing ActiveChange stops the property writes in both refresh methods until
            // something sets it again.
            ActiveChange = false;
            // A new material is created here without destroying a tempMaterial made earlier.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;

            //Assign the Material
            if (CanvasSpriteRenderer != null)
            { CanvasSpriteRenderer.sharedMaterial = tempMaterial; return; }

            // Reached only when there is no SpriteRenderer. If neither renderer exists, nothing is
            // assigned.
            if (CanvasImage != null)
            { CanvasImage.material = tempMaterial; return; }
        }

        //Assign Force Material
        else
        {
            // This branch leaves ActiveChange as it was, unlike the branch above.
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

            //Assign the Material
            if (CanvasSpriteRenderer != null)
            { CanvasSpriteRenderer.sharedMaterial = ForceMaterial; return; }

            if (CanvasImage != null)
            { CanvasImage.material = ForceMaterial; return; }
        }

    }

    /// <summary>
    /// Does nothing unless ActiveUpdate is true.
    /// </summary>
    private void ValidateInEditor()
    {
        if (ActiveUpdate)
            ShaderControll();
    }

    /// <summary>
    /// Public entry point that runs the alternate refresh, so its constants and hide flags apply
    /// instead of RefreshMaterial's.
    /// </summary>
    public void ReloadMaterial()
    {
        RefreshMaterialAlternate();
    }

    /// <summary>
    /// Does nothing unless ActiveUpdate is true.
    /// </summary>
    private void RenderInEditor()
    {
        if (ActiveUpdate)
            ShaderControll();
    }

    /// <summary>
    /// Unlike the refresh methods, this overwrites both references whenever the component exists,
    /// and keeps the old reference when it is missing.
    /// </summary>
    private void FindRenderers()
    {
        if (this.gameObject.GetComponent<Image>() != null)
            CanvasImage = this.gameObject.GetComponent<Image>();

        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Does nothing unless ActiveUpdate is true.
    /// </summary>
    private void ValidateInEditorSecondary()
    {
        if (ActiveUpdate)
            ShaderControll();
    }

    /// <summary>
    /// Has the same three stages as RefreshMaterial but uses different property names and
    /// constants, and keeps the ShaderChange gate and hide flags differently.
    /// </summary>
    private void RefreshMaterialAlternate()
    {
        //Variables Null
        if (CanvasImage == null)
            if (this.gameObject.GetComponent<Image>() != null)
                CanvasImage = this.gameObject.GetComponent<Image>();

        if (CanvasSpriteRenderer == null)
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
                CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();

        if (ShaderChange == 0)
            if (ForceMaterial != null)
            {
                // ShaderChange stays 0 here, so while ForceMaterial is set, this reassignment and
                // the shader swap repeat on every call.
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
            if (ShaderChange == 0)
            {
                if (tempMaterial != null)
                    DestroyImmediate(tempMaterial);

                tempMaterial = new Material(Shader.Find(shader));
                // With HideFlags.None, this temporary material shows in the hierarchy, unlike the
                // one made in RefreshMaterial.
                tempMaterial.hideFlags = HideFlags.None;

                if (CanvasSpriteRenderer != null)
                    CanvasSpriteRenderer.sharedMaterial = tempMaterial;

                else if (CanvasImage != null)
                    CanvasImage.material = tempMaterial;

                //ShaderChange
                ShaderChange = 1;
            }

        //Change Material Properties
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // For example, _Alpha = 4 writes 1180.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 1184f - _Alpha);

                //Add Shadow
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // ReceivedShadow only changes the receive flag and the queue (-151 versus
                        // -152); both branches write the same _Distortion value.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -151;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -152;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -70;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }

                // Later writes override earlier ones. For mode 0, _SrcBlend ends at 33, _Alpha at
                // 78 and _BlendOp at 7. Mode 5 writes nothing in this block.
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 33); }

                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); }
                if (BlendMode == 1) { CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/ColorChange", 0); }

                if (BlendMode == 3) { CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 5); }
                if (BlendMode == 3) { CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0); }
                if (BlendMode == 3) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7); }

                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2); }
                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); }
                if (BlendMode == 4) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); }

                // For mode 6, _BlendOp is written 5 and then 0.
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5); }
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
                if (BlendMode == 6) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); }

                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 6); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -52); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 78); }

                if (BlendMode == 2) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); }
                if (BlendMode == 2) { CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 7); }
                if (BlendMode == 2) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 50); }

                if (BlendMode == 7) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); }
                if (BlendMode == 7) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6); }
                if (BlendMode == 7) { CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); }

                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7); }
                if (BlendMode == 0) { CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram2", 0); }

                // Sand is written last, after every blend-mode branch.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", Sand);
            }
            else if (CanvasImage != null)
            {
                // For example, _Alpha = 2 writes 820 on the Image path.
                CanvasImage.material.SetFloat("_BlendOp", 822f - _Alpha);
                CanvasImage.material.SetFloat("_SrcBlend", Sand);
            }
        }
    }

    /// <summary>
    /// Acts only in the editor outside play mode. In a player or during play, nothing is destroyed
    /// or reassigned.
    /// </summary>
    private void ReleaseMaterials()
    {
        // The temporary material goes first, so a renderer that still points at it is then
        // repointed below.
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
                DestroyImmediate(tempMaterial); //Remove Temporal Material

            //Set Renderer & Material to Default
            if (this.gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // The restored sprite material is hidden, while the Image's default material
                    // is left visible.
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
    /// Same lookup as FindRenderers: present components overwrite the cached references.
    /// </summary>
    private void FindRenderersSecondary()
    {
        if (this.gameObject.GetComponent<Image>() != null)
            CanvasImage = this.gameObject.GetComponent<Image>();

        if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Same as ResetShaderAndRefresh: ShaderChange is set to 1 before ShaderControll is called.
    /// </summary>
    private void ResetShaderAndRefreshSecondary()
    {
        ShaderChange = 1;
        ShaderControll();
    }

    /// <summary>
    /// Does nothing unless ActiveUpdate is true.
    /// </summary>
    private void ValidateInEditorTertiary()
    {
        if (ActiveUpdate)
            ShaderControll();
    }

    /// <summary>
    /// Same as ResetShaderAndRefresh: ShaderChange is set to 1 before ShaderControll is called.
    /// </summary>
    private void ResetShaderAndRefreshTertiary()
    {
        ShaderChange = 1;
        ShaderControll();
    }

    #endregion
}
