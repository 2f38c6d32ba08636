/*
 * Puts a lightning material on the SpriteRenderer or UI Image of the same GameObject and copies
 * the component's settings into it. The OnEnable, Create and Init methods either build a temporary
 * material from the shader named in `shader` or reuse ForceMaterial, assign it, and load a texture
 * from Resources into `_MainTex2`. ApplyMaterialSettings fills any empty component fields, swaps
 * materials through the ShaderChange flag, and then, while ActiveChange is set, writes shadow,
 * queue, blend and value properties. The release and default methods put defaultMaterial back.
 * Whenever both components exist, the SpriteRenderer gets the material and the Image is left
 * alone.
 */
using UnityEngine;

//Lightning.
public partial class _2dxFX_AL_Lightning : MonoBehaviour
{
	#region variables

	/// <summary>
	/// While true, ApplyMaterialSettings writes its property block. OnEnable, CreateMaterials and
	/// InitMaterials set it true; CreateAlternateMaterials sets it false.
	/// </summary>
	[HideInInspector] 
	public bool ActiveChange = true;

	/// <summary>
	/// Only read on the sprite path. Shadows are cast only when this and `_2DxFX.ActiveShadow` are
	/// both true.
	/// </summary>
	[HideInInspector] 
	public bool AddShadow = true;

	/// <summary>
	/// Passed to Shader.Find every time a temporary material is built or ForceMaterial is
	/// re-pointed.
	/// </summary>
	string shader = "2DxFX/AL/Lightning";

	/// <summary>
	/// Never written as is. The sprite path sends 990 minus it, so 1 becomes 989. The image path
	/// sends 1805 minus it, so 1 becomes 1804.
	/// </summary>
	[Range(0f, 1f)] 
	[HideInInspector] 
    public float _Alpha = 1f;

	[HideInInspector]
    [Range(16f, 256f)]
    public float _Value1 = 64f;

	[HideInInspector]
    [Range(0f, 2f)]
    public float _Value2 = 1f;

	[HideInInspector]
    [Range(0f, 1f)]
    public float _Value3 = 1f;

	/// <summary>
	/// Gates RefreshIfActive and RebuildIfActive. When false, both return without touching the
	/// material.
	/// </summary>
	[HideInInspector] 
	public bool ActiveUpdate = true;
	
	#endregion
	
	/// <summary>
	/// A component lookup runs only while its field is still null, so calls after the first skip
	/// GetComponent once both fields are set.
	/// </summary>
	void ApplyMaterialSettings()
	{
		//Get Component
		if (CanvasImage == null)
		if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
		CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();

		if (CanvasSpriteRenderer == null)
		if (gameObject.GetComponent<SpriteRenderer>() != null)
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// Runs only while ShaderChange is 0 and a ForceMaterial is set. Setting ShaderChange to 1
		// stops this block from running again. Once ForceMaterial is cleared, the next block sees
		// the 1 and rebuilds a temporary material.
		if (ShaderChange == 0)
		if (ForceMaterial != null)
		{
            ShaderChange = 1;
			if (tempMaterial != null)
			{
				// Releases the temporary material right away, before the renderer is pointed at
				// ForceMaterial.
				DestroyImmediate(tempMaterial);
			}
			
			// If-else order gives the SpriteRenderer priority. The same order is used in every
			// assignment below.
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = 0;

			// The shader is reassigned on each switch, so a ForceMaterial built from another
			// shader still renders with this one.
			ForceMaterial.shader = Shader.Find(shader);
		}

		// This branch needs both no ForceMaterial and ShaderChange at 1. It destroys the old
		// temporary material, builds a fresh one and clears ShaderChange, so it runs once.
		if (ForceMaterial == null)
		if (ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			
			tempMaterial = new Material( Shader.Find(shader) );
			tempMaterial.hideFlags = 0;
			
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
		
		// Everything below depends on ActiveChange. After CreateAlternateMaterials the material
		// keeps the shader's own property values until the flag is set again.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 990-_Alpha);

				// Shadows need both the global `_2DxFX.ActiveShadow` and this component's
				// AddShadow. Otherwise the else branch turns casting and receiving off and uses
				// queue 67.
				if (_2DxFX.ActiveShadow)
				if (AddShadow)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					// ReceivedShadow selects between two setups. When true: receive shadows, queue
					// -97, BlendOp Subtract. When false: no receiving, queue 124, `_SrcBlend` One.
					if (ReceivedShadow)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -97;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Subtract);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 124;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 67;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
				}
				
				// These are separate ifs, not else-ifs. BlendMode values 0, 1 and 4 each match two
				// blocks, which run in order, and later writes to a property replace earlier ones.
				// For 0, `_BlendOp` goes -6 then Add, and `_SrcBlend` goes OneMinusDstColor then
				// Zero. Values such as 2 or 6 match nothing and keep the shadow step's settings.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Blur", (int)UnityEngine.Rendering.BlendMode.One);

					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -6);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2", (int)UnityEngine.Rendering.BlendMode.Zero);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", (int)UnityEngine.Rendering.BlendMode.One);
				}
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusDstColor);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
				}
				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Light", (int)UnityEngine.Rendering.BlendMode.One);
				}
				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -13);
					CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 125);
				}
				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", (int)UnityEngine.Rendering.BlendMode.Zero);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", (int)UnityEngine.Rendering.BlendMode.Zero);
					
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -55);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("TValue", (int)UnityEngine.Rendering.BlendMode.One);
					CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Color", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
					CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", (int)UnityEngine.Rendering.BlendMode.One);
				}
				if (BlendMode == 3)
				{	
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", (int)UnityEngine.Rendering.BlendMode.OneMinusDstAlpha);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcColor);
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.LogicalCopy);
				}

				// The four value sliders are written on every call after the blend chain, whether
				// or not a BlendMode block matched.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value1);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _Value2);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_ClipDown", _Value3);
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetX", _Value4);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_Alpha", 1805-_Alpha);
				CanvasImage.material.SetFloat("2DxFX/AL/BurningFX", _Value1);
				CanvasImage.material.SetFloat("_OffsetY", _Value2);
				CanvasImage.material.SetFloat("EValue", _Value3);
				CanvasImage.material.SetFloat("_Speed", _Value4);
			}
		}
	}
	/// <summary>
	/// Unity calls this on each enable. defaultMaterial is created once and kept, while a new
	/// temporary material is built on every enable without ForceMaterial. Components are not looked
	/// up here, so if both fields are still empty the material is assigned to nothing.
	/// </summary>
	void OnEnable()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material( Shader.Find("Sprites/Default") );
		}
		
		if (ForceMaterial == null)
		{
			ActiveChange = true;
			
			tempMaterial = new Material( Shader.Find(shader) );
			tempMaterial.hideFlags = 0;
			
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			
			// `as Texture2D` gives null when the asset is missing or of another type. The check
			// below then skips the texture step.
			__MainTex2 = Resources.Load("_2dxFX_Lightning2TXT") as Texture2D;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = 0;
			
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}
			
			__MainTex2 = Resources.Load("_2dxFX_Lightning2TXT") as Texture2D;
		}
		// A Unity object converts to false when null or destroyed, so a failed load leaves
		// `_MainTex2` untouched.
		if (__MainTex2)
		{
			// Repeat here and in CreateAlternateMaterials. CreateMaterials and InitMaterials use
			// Clamp.
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	/// <summary>
	/// Acts only in the editor outside play mode; at runtime it does nothing. It destroys the
	/// temporary material and, if the object is itself active, restores defaultMaterial. The sprite
	/// path sets hide flags to cast value 1, the image path to 0.
	/// </summary>
	void ReleaseMaterials()
	{
		if (!Application.isPlaying)
		{
			if (Application.isEditor)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				
				// activeSelf reads only this object's own flag, so a disabled parent does not
				// block the restore.
				if (gameObject.activeSelf)
				if (defaultMaterial != null)
				{
					if (CanvasSpriteRenderer != null)
					{
						CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
						CanvasSpriteRenderer.sharedMaterial.hideFlags = (HideFlags)1;
					}
					else if (CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial;
						CanvasImage.material.hideFlags = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Unlike the lookup in ApplyMaterialSettings, this overwrites filled fields too. A field is
	/// left as it was when its component is absent.
	/// </summary>
	void FetchComponents()
	{
		//Get Component
		if (gameObject.GetComponent<UnityEngine.UI.Image>() != null)
		CanvasImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		if (gameObject.GetComponent<SpriteRenderer>() != null)
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	/// <summary>
	/// Same restore as in ReleaseMaterials, but with no editor check and no destroying of the
	/// temporary material.
	/// </summary>
	void SetDefaultMaterial()
	{
		if (gameObject.activeSelf)
		if (defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = (HideFlags)1;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = 0;
			}
		}
	}
	/// <summary>
	/// Same body as RebuildIfActive.
	/// </summary>
	void RefreshIfActive()
	{
		if (ActiveUpdate == true)
		{
			ApplyMaterialSettings();
		}
	}
	/// <summary>
	/// Differs from CreateMaterials in four ways: it clears ActiveChange, uses Repeat wrapping,
	/// loads other resource names, and sets ForceMaterial's hide flags to 1.
	/// </summary>
	void CreateAlternateMaterials()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}
		
		if (ForceMaterial == null)
		{
			ActiveChange = false;
			
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = 0;
			
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}
			
			__MainTex2 = Resources.Load("_Sat") as Texture2D;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = (HideFlags)1;
			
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
			__MainTex2.wrapMode = TextureWrapMode.Repeat;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	/// <summary>
	/// Like OnEnable, but uses Clamp wrapping, other resource names, and hide flags 1 on
	/// ForceMaterial.
	/// </summary>
	void CreateMaterials()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = 0;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}

			__MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = (HideFlags)1;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			__MainTex2 = Resources.Load("_Distortion") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	/// <summary>
	/// Unlike the Create methods, the loaded texture is assigned even when the load returned null.
	/// </summary>
	void LoadValueTexture()
	{
		__MainTex2 = Resources.Load("_Value4") as Texture2D;
        // Resetting ShaderChange lets the ApplyMaterialSettings call below re-apply ForceMaterial
        // when one is set. With no ForceMaterial, neither swap block runs and only properties are
        // rewritten.
        ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		ApplyMaterialSettings();
	}
	/// <summary>
	/// Same steps as LoadValueTexture, but it ends with RestoreMaterial instead of
	/// ApplyMaterialSettings.
	/// </summary>
	void LoadDefaultTexture()
	{
		__MainTex2 = Resources.Load("Sprites/Default") as Texture2D;
        ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		RestoreMaterial();
	}
	void RebuildIfActive()
	{
		if (ActiveUpdate == true)
		{
			ApplyMaterialSettings();
		}
	}
	/// <summary>
	/// Same steps as LoadValueTexture, with a different resource name.
	/// </summary>
	void LoadSizeTexture()
	{
		__MainTex2 = Resources.Load("_Size") as Texture2D;
        ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		ApplyMaterialSettings();
	}
	/// <summary>
	/// Restore, ResetToDefaults and RestoreDefaults all just call RestoreDefaultMaterialHidden.
	/// </summary>
	public void Restore()
	{
		RestoreDefaultMaterialHidden();
	}
	/// <summary>
	/// Same steps as LoadValueTexture, with a different resource name.
	/// </summary>
	void LoadPixelTexture()
	{
		__MainTex2 = Resources.Load("2DxFX/Standard/Pixel8bitsBW") as Texture2D;
        ShaderChange = 0;
		if (CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
		}
		else if (CanvasImage != null)
		{
			CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
		}
		ApplyMaterialSettings();
	}
	/// <summary>
	/// Gives the temporary material hide flags 1 and ForceMaterial 0. This is the reverse of
	/// CreateMaterials.
	/// </summary>
	void InitMaterials()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = (HideFlags)1;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}

			__MainTex2 = Resources.Load("_MainTex2") as Texture2D;
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = 0;

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			__MainTex2 = Resources.Load("_SrcBlend") as Texture2D;
		}
		if (__MainTex2)
		{
			__MainTex2.wrapMode = TextureWrapMode.Clamp;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2", __MainTex2);
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material.SetTexture("_MainTex2", __MainTex2);
			}
		}
	}
	public void ResetToDefaults()
	{
		RestoreDefaultMaterialHidden();
	}
	/// <summary>
	/// Like SetDefaultMaterial, but both paths set hide flags to 0.
	/// </summary>
	void ResetToDefaultMaterial()
	{
		if (gameObject.activeSelf)
		if (defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = 0;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = 0;
			}
		}
	}
	public void RestoreDefaults()
	{
		RestoreDefaultMaterialHidden();
	}
}
