/*
 * Caches the object's SpriteRenderer or UI Image, installs either ForceMaterial or a new
 * tempMaterial built from the `shader` name, and, while ActiveChange is true, writes shadow
 * settings, a render queue and blend-mode values into it. Update drives _2dxFX_Change_Material
 * each frame only while ActiveUpdate is set; otherwise callers invoke it directly. ShaderChange
 * and ActiveChange are serialized public fields, so their values persist and decide on each call
 * whether materials are swapped and whether properties are written.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/Liquid")]
[System.Serializable]
public class _2dxFX_AL_Liquid : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// When set, this asset is installed on the renderer and its shader is replaced in place; when
	/// null, a component-owned tempMaterial is built instead.
	/// </summary>
	[HideInInspector] public Material ForceMaterial;
    [HideInInspector] public bool ReceivedShadow;
    [HideInInspector] public int BlendMode;
    /// <summary>
    /// Moves from 0 to 1 on the first forced install and nothing in this class sets it back; it
    /// gates both material branches of _2dxFX_Change_Material.
    /// </summary>
    [HideInInspector] public int ShaderChange;
    /// <summary>
    /// Created and destroyed only by this component; the previous one is destroyed before each
    /// replacement.
    /// </summary>
    Material tempMaterial;
    Material defaultMaterial;
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;
    /// <summary>
    /// This class never sets it, so it stays false unless set from outside or by serialized data;
    /// while false, no properties are written.
    /// </summary>
    [HideInInspector] public bool ActiveChange = false;
    [HideInInspector] public bool AddShadow = true;
    string shader;
    
	/// <summary>
	/// Within the slider range 0 to 1, the first float write below stores 1850 down to 1849.
	/// </summary>
	[HideInInspector][Range(0.0f, 1.0f)] public float _Alpha;
	[HideInInspector][Range(0.0f, 360.0f)] public float _HueShift;
	[HideInInspector][Range(-2.0f, 2.0f)] public float _Saturation;
	[HideInInspector][Range(-2.0f, 2.0f)] public float _ValueBrightness;
	[HideInInspector] public bool ActiveUpdate = false;
    #endregion

    void Awake ()
	{
		if (gameObject.GetComponent <Image>() != null)
			CanvasImage = gameObject.GetComponent <Image> ();
		if (gameObject.GetComponent <SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
	}

	void Start ()
	{
		if (gameObject.GetComponent <Image>() != null)
			CanvasImage = gameObject.GetComponent <Image> ();
		if (gameObject.GetComponent <SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
	}

	/// <summary>
	/// With ExecuteInEditMode this can also run in the editor, so ActiveUpdate re-applies materials
	/// there as well as in play mode.
	/// </summary>
	void Update ()
	{
		if (ActiveUpdate == true) {
			_2dxFX_Change_Material ();
		}
	}

	/// <summary>
	/// Both material branches depend on ShaderChange: starting at 0 with no ForceMaterial, nothing
	/// is installed. After a forced install sets it to 1, every later call with ForceMaterial null
	/// destroys tempMaterial and creates a new one, and a newly assigned ForceMaterial is not
	/// installed because ShaderChange is no longer 0.
	/// </summary>
	public void _2dxFX_Change_Material ()
	{
		// The lazy lookup lets the method work when called before Awake or Start.
		if (CanvasImage == null && gameObject.GetComponent <Image>() != null)
			CanvasImage = gameObject.GetComponent <Image> ();
		
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();


        if (ShaderChange == 0 && ForceMaterial != null)
        {
            ShaderChange = 1;

            if (tempMaterial != null)
                DestroyImmediate(tempMaterial);

            // The SpriteRenderer wins when both exist; its sharedMaterial is assigned directly, so
            // the asset is shared rather than copied.
            if (CanvasSpriteRenderer != null)
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            else if (CanvasImage != null)
                CanvasImage.material = ForceMaterial;

            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
        }

		if (ForceMaterial == null && ShaderChange == 1) {			
			if (tempMaterial != null)
				DestroyImmediate (tempMaterial);
			
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			
			ShaderChange = 1;
		}

		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
                // Stores 1850 minus _Alpha, e.g. 1849.5 for _Alpha 0.5; BlendMode 0 and 8 later
                // overwrite this name with 1 and 8.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", 1850.0f - _Alpha);

                // Shadows require both _2DxFX.ActiveShadow and AddShadow; the queue, 168 or 109
                // with shadows and -90 without, is set on the shared material and so applies to
                // all its users.
                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 168;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 109;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -90;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                }

                // The BlendMode tests are independent ifs, so all matching blocks run in order;
                // for BlendMode 2, _BlendOp is written 2 then 76 and _SrcBlend 0 then 10, and both
                // are then replaced by the closing writes.
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -48);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 2);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }

                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 116);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 76);
                }

                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Hologram3", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 10);
                }

                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
                }

                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 8);
                }

                // Run for every BlendMode, so _SrcBlend, _BlendOp and _DstBlend always end as
                // _HueShift, _Saturation and _ValueBrightness.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _HueShift);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Saturation);
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _ValueBrightness);

            }
            else if (CanvasImage != null)
            { 
                // The Image path skips shadows and blend modes; for _Alpha 0.5 it stores 54.5
                // under _Z.
                CanvasImage.material.SetFloat("_Z", 55.0f - _Alpha);
                CanvasImage.material.SetFloat("_Alpha", _HueShift);
                CanvasImage.material.SetFloat("_TimeX", _Saturation);
                CanvasImage.material.SetFloat("_OffsetX", _ValueBrightness);
            }
		}
	}
}
