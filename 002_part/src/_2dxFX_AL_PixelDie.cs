/*
 * Swaps the material on a SpriteRenderer or UI Image on the same GameObject and feeds it textures,
 * shadow settings, blend integers and float values. OnEnableProcess does most of the work: it
 * caches the renderer references, installs a material while ShaderChange is 0, and pushes
 * properties into it whenever ActiveChange is true. The installed material is either the
 * user-supplied ForceMaterial, whose shader is replaced by shader, or a tempMaterial built from
 * shader. The loader methods load a texture from Resources, and the restore methods put back a
 * lazily created "Sprites/Default" material. When both components exist, the SpriteRenderer is
 * always preferred over the Image.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("2DxFX/Advanced Lightning/PixelDie")]
[ExecuteInEditMode]
[System.Serializable]
public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{

    /// <summary>
    /// When assigned, this material is installed instead of a new tempMaterial, and its shader is
    /// overwritten with shader each time it is installed.
    /// </summary>
    [HideInInspector]
        public Material ForceMaterial;
    /// <summary>
    /// Only read on the shadow path of OnEnableProcess, where it picks receiveShadows, the render
    /// queue and which integer key is written.
    /// </summary>
    [HideInInspector]
        public bool ReceivedShadow;
    /// <summary>
    /// Selects which SetInt blocks OnEnableProcess runs for a SpriteRenderer. Values 0, 1, 2, 3, 5
    /// and 6 are handled, and any other value, such as 4, writes no blend integers.
    /// </summary>
    [HideInInspector]
        public int BlendMode;
    /// <summary>
    /// Holds the texture most recently loaded by whichever loader ran last. It is overwritten on
    /// every load and is null when Resources.Load finds nothing of type Texture2D.
    /// </summary>
    [HideInInspector]
        public Texture2D __MainTex2;
    [HideInInspector]
        public float _Value4;

    [HideInInspector] public bool _AutoScrollX; 
    [Range(0, 10)]
        [HideInInspector]
        public float _AutoScrollSpeedX;

    [HideInInspector] public bool _AutoScrollY; 
    [Range(0, 10)]
        [HideInInspector]
        public float _AutoScrollSpeedY;

    [HideInInspector] float _AutoScrollCountX = 0; 
    [HideInInspector] float _AutoScrollCountY = 0; 
    /// <summary>
    /// Gate for material installation: 0 means the next OnEnableProcess installs ForceMaterial or a
    /// fresh tempMaterial, and that call sets it back to 1. It is public and serialized, so a saved
    /// value of 1 skips installation until some method resets it.
    /// </summary>
    [HideInInspector]
        public int ShaderChange = 0;
    /// <summary>
    /// Material owned by this component; OnEnableProcess and the editor destroy path release it
    /// with DestroyImmediate before replacing or dropping it.
    /// </summary>
    Material tempMaterial;
    /// <summary>
    /// Created on first use by the loader methods; the restore methods do nothing while it is still
    /// null.
    /// </summary>
    Material defaultMaterial;
    /// <summary>
    /// Cached lookups for the target components; every material write checks the sprite renderer
    /// first.
    /// </summary>
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;

    /// <summary>
    /// Installs a material and then attaches a Repeat-wrapped texture. With no ForceMaterial, a new
    /// tempMaterial is built from shader; otherwise ForceMaterial gets that shader and is hidden in
    /// the hierarchy. Sets ActiveChange to true, so later OnEnableProcess calls push property
    /// values.
    /// </summary>
    void PixelDie()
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
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            // The Resources path depends on which material branch ran; a missing asset or a
            // non-texture gives null through the as cast.
            __MainTex2 = Resources.Load("_Value4") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        }
        // Unity's object truth test is false for null or destroyed textures, so a failed load
        // leaves the material's texture slots untouched.
        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Repeat;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_SrcBlend", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same flow as PixelDie, but it clears ActiveChange, leaves ForceMaterial visible and uses
    /// Clamp wrapping. Because ActiveChange ends false, a later OnEnableProcess may still install a
    /// material but writes no shadow, blend or float values.
    /// </summary>
    void _ERROR()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }
        if (ForceMaterial == null)
        {
            ActiveChange = false;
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

            __MainTex2 = Resources.Load("_Offset") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_DstBlend") as Texture2D;
        }
        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Clamp;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_2dxFX_FireTXT", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_Offset", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Public entry that reruns OnEnableProcess. After the first install, ShaderChange is 1, so
    /// this only reapplies properties until something resets ShaderChange to 0.
    /// </summary>
    public void ProcessNow()
    {
        OnEnableProcess();
    }

    /// <summary>
    /// Puts defaultMaterial back, but only while the GameObject's own active flag is set and some
    /// loader has created the default. activeSelf ignores parents, so an inactive parent does not
    /// block the restore.
    /// </summary>
    void _2dxFX_Standard_OnDisable()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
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

    /// <summary>
    /// Another public wrapper with the same effect as ProcessNow.
    /// </summary>
    public void EnableNow()
    {
        OnEnableProcess();
    }

    /// <summary>
    /// Reapplies the effect only while ActiveUpdate is true; otherwise the material keeps its last
    /// values.
    /// </summary>
    void UpdateIfActive()
    {
        if (ActiveUpdate)
        {
            OnEnableProcess();
        }
    }

    /// <summary>
    /// Same flow as PixelDie with ActiveChange cleared, ForceMaterial left visible and Repeat
    /// wrapping.
    /// </summary>
    void SrcBlend()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = false;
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

            __MainTex2 = Resources.Load("_Offset") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_Value2") as Texture2D;
        }
        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Repeat;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_Speed", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_Zoom", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Sets the texture on the current material before OnEnableProcess runs. Because ShaderChange
    /// is reset to 0, OnEnableProcess then installs ForceMaterial or a new tempMaterial, so the
    /// texture stays only if the same ForceMaterial is installed again.
    /// </summary>
    void OnEnable__()
    {
        __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_Z", __MainTex2);
        }
        else if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_Alpha", __MainTex2);
        }
        OnEnableProcess();
    }

    /// <summary>
    /// Same flow as PixelDie: it sets ActiveChange to true and hides ForceMaterial in the
    /// hierarchy, but uses Clamp wrapping.
    /// </summary>
    void DstBlend()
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
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }

            __MainTex2 = Resources.Load("_DstBlend") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_Alpha") as Texture2D;
        }
        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Clamp;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("_Value5", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_Value2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Fills the cached references whenever the components exist. It never clears a reference that
    /// is already set, so a removed component stays cached until it is replaced.
    /// </summary>
    void _2dxFX_Standard_OnEnable()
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

    /// <summary>
    /// Same order as OnEnable__: load, reset ShaderChange, set the texture on the current material,
    /// then reinstall through OnEnableProcess.
    /// </summary>
    void OnEnable___()
    {
        __MainTex2 = Resources.Load("_Z") as Texture2D;
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend", __MainTex2);
        }
        else if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_Value3", __MainTex2);
        }
        OnEnableProcess();
    }

    /// <summary>
    /// Runs its body only in the editor outside play mode. There it destroys tempMaterial at once
    /// and restores the default material with HideInHierarchy. After DestroyImmediate, Unity's null
    /// check on tempMaterial is true, so later checks skip the destroyed object.
    /// </summary>
    void _2dxFX_Standard_OnDestroy()
    {
        if (!Application.isPlaying && Application.isEditor)
        {

            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }
            if ((gameObject.activeSelf) && (defaultMaterial != null))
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
    }

    /// <summary>
    /// Runs when Unity starts the component. If no earlier call has cached a renderer, both texture
    /// branches are skipped and only OnEnableProcess, which does the lookups, takes effect.
    /// </summary>
    void Start()
    {
        __MainTex2 = Resources.Load("_2dxFX_PixelDieTXT") as Texture2D;
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
        }
        else if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
        }
        OnEnableProcess();

    }

    /// <summary>
    /// Public wrapper that runs OnEnableProcess with no extra setup.
    /// </summary>
    public void OnEnable__2dxFX_AL_PixelDie()
    {
        OnEnableProcess();
    }

    /// <summary>
    /// Same behaviour as _2dxFX_Standard_OnDisable: it restores defaultMaterial with HideFlags.None
    /// under the same activeSelf and non-null checks.
    /// </summary>
    void OnDisable__2dxFX_AL_PixelDie()
    {
        if ((gameObject.activeSelf) && (defaultMaterial != null))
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

    /// <summary>
    /// Restores defaultMaterial like the disable handlers, except that the sprite path marks it
    /// HideInHierarchy while the Image path leaves it visible.
    /// </summary>
    void OnEnable_()
    {

        if ((gameObject.activeSelf) && (defaultMaterial != null))
        {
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
    /// Central routine. First it resolves the renderer references, then it installs a material at
    /// most once per ShaderChange reset, then it writes properties if ActiveChange is set. The
    /// ForceMaterial check runs first and sets ShaderChange to 1, so the tempMaterial block after
    /// it is skipped in the same call.
    /// </summary>
    void OnEnableProcess()
    {
        // Looks up a component only when none is cached, so repeated calls avoid GetComponent once
        // a reference is found.
        if ((CanvasImage == null) && (gameObject.GetComponent<Image>() != null))
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }

        if ((CanvasSpriteRenderer == null) && (gameObject.GetComponent<SpriteRenderer>() != null))
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Drops any earlier tempMaterial before switching to ForceMaterial, so the two are never
        // both kept.
        if ((ShaderChange == 0) && (ForceMaterial != null))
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

            // The shader is assigned after the material is placed on the renderer, so the renderer
            // ends up drawing with shader.
            ForceMaterial.shader = Shader.Find(shader);
        }

        // Builds a fresh hidden tempMaterial from shader and destroys the previous one, so
        // repeated reinstalls don't pile up materials.
        if ((ForceMaterial == null) && (ShaderChange == 0))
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
        // Property writes go to whatever material the renderer now holds, which can be
        // ForceMaterial, tempMaterial or one set elsewhere.
        if (ActiveChange)
        {
            if (CanvasSpriteRenderer != null)
            {
                // Writes 207 minus _Alpha, so for example an _Alpha of 7 gives 200 and an _Alpha
                // of 0 gives 207.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Size", 207 - (_Alpha));
                // The shadow path needs both the global _2DxFX.ActiveShadow flag and this
                // component's AddShadow. Render queues come out as 63 when receiving shadows, -44
                // when casting without receiving, and -20 with shadows off.
                if (_2DxFX.ActiveShadow && AddShadow)
                {
                    // Shadow casting is on in this branch. ReceivedShadow sets shadow receiving,
                    // the render queue and which integer key is written.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 63;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -44;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -20;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
                }

                // With BlendMode 0, all four blocks run in order and later writes to the same key
                // replace earlier ones. Traced through: _DstBlend ends at 40, _Offset at 1,
                // _BlendOp at 7 and _SrcBlend at 1.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 40);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorR", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                }
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }
                // Each remaining mode has one block, and it runs after the shadow integers. So a
                // key it shares with them, such as _DstBlend set to 1, leaves the mode's value in
                // place.
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }
                // Within this block, _SrcBlend is written twice and ends at 21.
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 21);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -107);
                }
                if (BlendMode == 3)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", -57);
                }
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                }
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 7);
                }
                // The float values are written last, after every integer. "_DstBlend" receives
                // _Value2 and then _Value4, so _Value4 is the one left.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", _Value1);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value2);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_WaterTXT", _Value3);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _Value4);
            }
            else if (CanvasImage != null)
            {
                // The Image path writes no shadow, queue or blend integers, only floats. Here 1284
                // minus _Alpha, for example 4, gives 1280, and "_BlendOp" ends with _Value3 after
                // three writes.
                CanvasImage.material.SetFloat("_Sat", 1284 - (_Alpha));
                CanvasImage.material.SetFloat("_BlendOp", _Value1);
                CanvasImage.material.SetFloat("_BlendOp", _Value2);
                CanvasImage.material.SetFloat("_BlendOp", _Value3);
                CanvasImage.material.SetFloat("_ColorX", _Value4);
            }
        }
    }

    /// <summary>
    /// Sets the texture and resets ShaderChange to 0, then restores defaultMaterial instead of
    /// reinstalling. The next OnEnableProcess therefore installs the effect material again.
    /// </summary>
    void OnEnable_Restore()
    {
        __MainTex2 = Resources.Load("_MainTex2") as Texture2D;
        ShaderChange = 0;
        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp", __MainTex2);
        }
        else if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_Alpha", __MainTex2);
        }
        _2dxFX_Standard_OnDisable();

    }

    /// <summary>
    /// Same flow as PixelDie with ActiveChange cleared, ForceMaterial hidden in the hierarchy and
    /// Clamp wrapping.
    /// </summary>
    void SrcBlend_()
    {
        if (defaultMaterial == null)
        {
            defaultMaterial = new Material(Shader.Find("Sprites/Default"));
        }

        if (ForceMaterial == null)
        {
            ActiveChange = false;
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

            __MainTex2 = Resources.Load("_DstBlend") as Texture2D;
        }
        else
        {
            ForceMaterial.shader = Shader.Find(shader);
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }

            __MainTex2 = Resources.Load("_Z") as Texture2D;
        }
        if (__MainTex2)
        {
            __MainTex2.wrapMode = TextureWrapMode.Clamp;
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial.SetTexture("Sprites/Default", __MainTex2);
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
            }
        }
    }

    /// <summary>
    /// Same ActiveUpdate gate as UpdateIfActive.
    /// </summary>
    void LateUpdateIfActive()
    {
        if (ActiveUpdate)
        {
            OnEnableProcess();
        }
    }

    /// <summary>
    /// Unlike the other texture loaders, it sets ShaderChange to 1. OnEnableProcess then skips
    /// material installation and only reapplies properties, and only when ActiveChange is true.
    /// </summary>
    void _2dxFX_Standard_LateUpdate()
    {
        __MainTex2 = Resources.Load("_BlendOp") as Texture2D;
        ShaderChange = 1;
        if (CanvasSpriteRenderer != null)
        {
            CanvasSpriteRenderer.sharedMaterial.SetTexture("_Value1", __MainTex2);
        }
        else if (CanvasImage != null)
        {
            CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
        }
        OnEnableProcess();
    }
}
