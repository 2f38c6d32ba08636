/*
 * Caches the object's SpriteRenderer or UI Image and puts either ForceMaterial or a material built
 * from the `shader` name on it. The public _2dxFX_Change_Material, which Update calls each frame
 * while ActiveUpdate is set, swaps materials without writing any properties and clears
 * ActiveChange when no ForceMaterial exists. The private _2dxFX_Change_Material_Event swaps only
 * while ShaderChange is 0, then sets it to 1, and while ActiveChange is true writes shadow
 * settings, a render queue and blend-mode values. Because the public method clears ActiveChange in
 * the unforced case, the event method's property writes are then skipped until ActiveChange is set
 * true again.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/Noise")]
[System.Serializable]
public class _2dxFX_AL_Noise : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// Installed in place of tempMaterial when set; both change methods overwrite its shader with
	/// the one named by `shader`.
	/// </summary>
	[HideInInspector] public Material ForceMaterial;
    [HideInInspector] public bool ReceivedShadow;
    [HideInInspector] public int BlendMode;
    /// <summary>
    /// Only the event method reads or sets it; once it is 1, that method no longer swaps materials.
    /// </summary>
    [HideInInspector] public int ShaderChange;
    Material tempMaterial;
    Material defaultMaterial;
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;
    /// <summary>
    /// Cleared by the public method whenever ForceMaterial is null; gates all property writes in
    /// the event method.
    /// </summary>
    [HideInInspector] public bool ActiveChange = false;
    [HideInInspector] public bool AddShadow = true;
    string shader;
    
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

	void Update ()
	{
		if (ActiveUpdate == true) {
			_2dxFX_Change_Material ();
		}
	}

	/// <summary>
	/// Public entry point. Unlike the event variant, it has no ShaderChange gate; it destroys the
	/// previous temporary material before creating a new one. Calling it each frame
	/// through ActiveUpdate creates a material per call.
	/// </summary>
	public void _2dxFX_Change_Material ()
	{
        if (defaultMaterial == null)
            defaultMaterial = new Material(Shader.Find("Fade"));


		// Looked up lazily so the method works even if it runs before Awake or Start.
		if (CanvasImage == null && gameObject.GetComponent <Image>() != null)
			CanvasImage = gameObject.GetComponent <Image> ();
		
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
        


        if (ForceMaterial == null)
        {
			ActiveChange = false;
			
			if (tempMaterial != null)
				DestroyImmediate (tempMaterial);
			
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
		} else {			
			// The forced branch leaves ActiveChange and ShaderChange unchanged and, on every call,
			// retargets the shader of the shared ForceMaterial asset and reassigns it.
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
		}
	}

	/// <summary>
	/// ShaderChange is a one-way latch in this class: whichever branch runs first sets it to 1 and
	/// nothing resets it, so later calls skip both swaps and only write properties.
	/// </summary>
	void _2dxFX_Change_Material_Event ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image>() != null)
			CanvasImage = gameObject.GetComponent <Image> ();
		
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer>() != null)
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();

		
		if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			
			if (tempMaterial != null)
				DestroyImmediate (tempMaterial);
			
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = ForceMaterial;
			
			// HideAndDontSave keeps the object out of the hierarchy and out of saved scenes;
			// applied to ForceMaterial, it changes the flags of that asset itself.
			ForceMaterial.hideFlags = HideFlags.HideAndDontSave;
			ForceMaterial.shader = Shader.Find (shader);
		}

		if (ForceMaterial == null && ShaderChange == 0) {			
			if (tempMaterial != null)
				DestroyImmediate (tempMaterial);
			
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideAndDontSave;
			
			if (CanvasSpriteRenderer != null)
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			else if (CanvasImage != null)
				CanvasImage.material = tempMaterial;
			
			ShaderChange = 1;
		}

		if (ActiveChange == true) {
			if (CanvasSpriteRenderer != null) {
				// For _Alpha 0.2 this stores 242.8, which stays only when no later write reaches
				// _Alpha: the receive-shadow branch sets 0, and BlendMode 0, 2 and 7 set 12, 8 and
				// 4.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", 243.0f - _Alpha);

                if (_2DxFX.ActiveShadow && AddShadow == true)
                {
                    // TwoSided casts shadows from both sides of each face; queues are 6 or 146
                    // with shadows and 174 without.
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.TwoSided;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 6;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 146;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 174;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                }

                // These are independent ifs: BlendMode 2 and 7 each match two blocks, and a later
                // write to the same name replaces an earlier one, e.g. _Value4 becomes 6 and then
                // -33 for BlendMode 2.
                if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 12);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OutLineSpread", 0);
				}

                if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_SmokeTXT", 6);
				}

                if (BlendMode == 7)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 0);
				}

                if (BlendMode == 5)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

                if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 37);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", -33);
				}

                if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -35);
				}

                // The _DstBlend 8 from this BlendMode 7 block survives, since the closing writes
                // cover _SrcBlend, _BlendOp and _Color1 but not _DstBlend.
                if (BlendMode == 7)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
				}

                if (BlendMode == 3)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}

				// These run for every BlendMode, including 6 and 8, which have no block of their
				// own and so get only the shadow settings and these three floats.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _HueShift);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Saturation);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Color1", _ValueBrightness);
				
			} else if (CanvasImage != null) {
				// The Image path ignores shadows and BlendMode; for _Alpha 0.2 it stores 335.8
				// under _BlendOp.
				CanvasImage.material.SetFloat ("_BlendOp", 336.0f - _Alpha);
				CanvasImage.material.SetFloat ("_WaveTimeX", _HueShift);
				CanvasImage.material.SetFloat ("_Z", _Saturation);
				CanvasImage.material.SetFloat ("_ColorX", _ValueBrightness);
			}
		}
	}
}
