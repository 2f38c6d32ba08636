/*
 * Gives the UI Image or SpriteRenderer on the same GameObject a material that uses a
 * noise-distortion shader, then feeds two inspector values into that material. OnEnable installs
 * either a fresh material built from the shader or the user-supplied ForceMaterial. XUpdate swaps
 * between those two as ForceMaterial is assigned or cleared, using ShaderChange to remember which
 * one is in place; it runs from Start, every frame while ActiveUpdate is set, or on request
 * through CallUpdate. While ActiveChange is set, XUpdate writes the inverted alpha and the noise
 * amount into the material. OnDisable, and OnDestroy in edit mode only, put back a plain sprite
 * material, and the UpdateForceMaterial variants repeat the same swap with different hide flags,
 * guards and property names.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
[AddComponentMenu("2DxFX/Standard/NoiseAnimated")]
[ExecuteInEditMode]
public class _2dxFX_NoiseAnimated : MonoBehaviour
{
	/// <summary>
	/// Name passed to Shader.Find whenever a material is generated or ForceMaterial is retargeted.
	/// </summary>
	private string shader = "2DxFX/Standard/NoiseAnimated";
	/// <summary>
	/// Opacity from 0 to 1, sent to the shader inverted as 1 - _Alpha: the default 1 sends 0, and
	/// 0.25 sends 0.75.
	/// </summary>
	[Range(0.0f, 1f)]
	[HideInInspector]
	   public float _Alpha = 1f;
	/// <summary>
	/// Sent unchanged to the shader's _Distortion property by XUpdate.
	/// </summary>
	[Range(0.0f, 1f)]
	[HideInInspector]
	   public float Noise = 0.5F;
	/// <summary>
	/// When true, XUpdate writes _Alpha and Noise into the active material each time it runs.
	/// Installing ForceMaterial clears it, so that material keeps its own values, and OnEnable sets
	/// it again when no ForceMaterial exists.
	/// </summary>
	[HideInInspector]
	   public bool ActiveChange = true;
	[HideInInspector]
	   public bool ActiveUpdate = true;
	/// <summary>
	/// Optional material used in place of a generated one; on installation its shader is replaced
	/// by the effect shader.
	/// </summary>
	[HideInInspector]
	 public Material ForceMaterial;
	/// <summary>
	/// 0 while the generated material is expected, 1 once XUpdate has installed ForceMaterial; this
	/// makes each swap happen once instead of on every frame.
	/// </summary>
	[HideInInspector]
	   public int ShaderChange ;
 
	/// <summary>
	/// Material generated from the shader and owned by this component; it is destroyed before being
	/// replaced and when ForceMaterial takes over.
	/// </summary>
	Material tempMaterial;
	/// <summary>
	/// Plain Sprites/Default material, created once in OnEnable and handed back to the renderer on
	/// disable or edit-mode destroy.
	/// </summary>
	Material defaultMaterial;

 
	/// <summary>
	/// Found in Awake and looked up again lazily if still null; where both renderers exist, the
	/// SpriteRenderer always takes priority over the Image.
	/// </summary>
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;
 
	/// <summary>
	/// Resetting ShaderChange to 0 makes a ForceMaterial assigned in the inspector get installed by
	/// the first XUpdate.
	/// </summary>
	void Start ()
	{
		ShaderChange = 0;
 
		XUpdate ();

	}
	void Update ()
	{
		// With ActiveUpdate false, the material changes only through CallUpdate, the other public
		// calls, or the enable and disable handlers.
		if (ActiveUpdate == true)
		{
			XUpdate ();

		}
	}
	/// <summary>
	/// Lets other code run one XUpdate on demand, for example when per-frame updates are turned
	/// off.
	/// </summary>
	public void CallUpdate ()
	{

		XUpdate ();

	}
	 void XUpdate ()
	{
 
		// The lazy lookups cover a renderer added after Awake ran.
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			     CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			     CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		// ForceMaterial newly assigned. Example: with ShaderChange 0 and ForceMaterial set,
		// tempMaterial is destroyed, ForceMaterial goes on the renderer, ShaderChange becomes 1
		// and ActiveChange false. On the next frame neither swap branch runs.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			  ShaderChange = 1;
			  if (tempMaterial != null)
			  {
				DestroyImmediate (tempMaterial);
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
			  ForceMaterial.hideFlags = HideFlags.None;
			  // Retargets the supplied material onto the effect shader, whatever shader it had
			  // before.
			  ForceMaterial.shader = Shader.Find (shader);
			  ActiveChange = false;
		}
		// ForceMaterial cleared after being installed: builds a new generated material and returns
		// to state 0. ActiveChange stays false from the install step, so values reach the new
		// material only once something sets it true again, such as OnEnable.
		if (ForceMaterial == null && ShaderChange == 1)
		{
			  if (tempMaterial != null)
			  {
				DestroyImmediate (tempMaterial);
			  }
			  tempMaterial = new Material (Shader.Find (shader));
			  tempMaterial.hideFlags = HideFlags.None;
			  if (CanvasSpriteRenderer != null)
			  {
				 CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			  }
			  else
			  {
				 // The Image receives the new material in place of the removed one, as the
				 // SpriteRenderer does above.
				 if (CanvasImage != null)
				 {
					 CanvasImage.material = tempMaterial;
				 }
			  }
			  ShaderChange = 0 ;
		}
		// Uses sharedMaterial on the SpriteRenderer, so the values go into the installed material
		// itself rather than a per-renderer copy.
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", (1 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_Alpha", (1 - _Alpha));
					CanvasImage.material.SetFloat ("_Distortion", (Noise));
				}
			}
		}
 

	}

	/// <summary>
	/// Unity calls Awake before OnEnable, so the renderers are cached in time for OnEnable to
	/// assign a material on the first enable.
	/// </summary>
	void Awake ()
	{
 

		if (gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
	}

	/// <summary>
	/// Cleanup runs only in the editor outside play mode. It destroys the generated material and,
	/// if the object is still active, restores defaultMaterial.
	/// </summary>
	void OnDestroy ()
	{
 

		if (Application.isPlaying == false && Application.isEditor == true)
		{

		if (tempMaterial != null)
		{
			DestroyImmediate (tempMaterial);
		}
		// Skipped when defaultMaterial was never created, which means OnEnable never ran.
		if (gameObject.activeSelf == true && defaultMaterial != null)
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
	/// <summary>
	/// Hands the renderer back the plain default material; the next OnEnable assigns a fresh effect
	/// material.
	/// </summary>
	void OnDisable ()
	{
 
		if (gameObject.activeSelf == true && defaultMaterial != null)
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

	/// <summary>
	/// Installs the effect material whenever the component is enabled; defaultMaterial is created
	/// once and kept across later enable cycles.
	/// </summary>
	void OnEnable ()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material (Shader.Find ("Sprites/Default"));
		}
		// No ForceMaterial: builds a new generated material and turns ActiveChange on so the next
		// XUpdate pushes the inspector values.
		if (ForceMaterial == null)
		{
			ActiveChange = true;
			tempMaterial = new Material (Shader.Find (shader));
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
			ForceMaterial.shader = Shader.Find (shader);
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

	/// <summary>
	/// Public entry points forward to the private variants; each Refresh method calls the same
	/// variant as the matching Call method.
	/// </summary>
	public void CallUpdateForceMaterial ()
	{
		UpdateForceMaterial ();
	}
	public void CallUpdateForceMaterial2 ()
	{
		UpdateForceMaterial2 ();
	}
	public void RefreshForceMaterial2 ()
	{
		UpdateForceMaterial2 ();
	}
	public void CallUpdateForceMaterial3 ()
	{
		UpdateForceMaterial3 ();
	}
	public void CallUpdateForceMaterial4 ()
	{
		UpdateForceMaterial4 ();
	}
	public void CallUpdateForceMaterial5 ()
	{
		UpdateForceMaterial5 ();
	}
	public void RefreshForceMaterial5 ()
	{
		UpdateForceMaterial5 ();
	}
	public void CallUpdateForceMaterial6 ()
	{
		UpdateForceMaterial6 ();
	}

	/// <summary>
	/// Same steps as XUpdate, except that the installed ForceMaterial is hidden in the hierarchy.
	/// The values go to other property names: for a sprite, 1102 - _Alpha goes to _DistanceY and
	/// Noise to _Value4, so _Alpha 1 sends 1101.
	/// </summary>
	void UpdateForceMaterial ()
	{
 
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			     CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			     CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			  ShaderChange = 1;
			  if (tempMaterial != null)
			  {
				DestroyImmediate (tempMaterial);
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
			  ForceMaterial.shader = Shader.Find (shader);
			  ActiveChange = false;
		}
		if (ForceMaterial == null && ShaderChange == 1)
		{
			  if (tempMaterial != null)
			  {
				DestroyImmediate (tempMaterial);
			  }
			  tempMaterial = new Material (Shader.Find (shader));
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
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DistanceY", (1102 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Value4", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_DstBlend", (1193 - _Alpha));
					CanvasImage.material.SetFloat ("_SrcBlend", (Noise));
				}
			}
		}
	}

	/// <summary>
	/// Installing ForceMaterial keeps ActiveChange true here. The generated-material branch needs
	/// ShaderChange 0 and leaves it at 1, so with no ForceMaterial the first call builds the
	/// material and later calls keep it.
	/// </summary>
	void UpdateForceMaterial2 ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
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
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = true;
		}
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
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
			ShaderChange = 1;
		}
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("TurnToLiquid", (1230 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_Alpha", (1302 - _Alpha));
					CanvasImage.material.SetFloat ("_BlendOp", (Noise));
				}
			}
		}
	}

	/// <summary>
	/// Uses the same guards as UpdateForceMaterial2, but installing ForceMaterial clears
	/// ActiveChange and leaves the material visible, as XUpdate does.
	/// </summary>
	void UpdateForceMaterial3 ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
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
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = false;
		}
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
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
			ShaderChange = 1;
		}
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", (1119 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetY", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_BlendOp", (1122 - _Alpha));
					CanvasImage.material.SetFloat ("_Offset", (Noise));
				}
			}
		}
	}

	/// <summary>
	/// Uses the same guards as XUpdate, but the generated material is hidden in the hierarchy; for
	/// a sprite, _Alpha 0.5 sends 1532.5 to _OffsetY.
	/// </summary>
	void UpdateForceMaterial4 ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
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
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = false;
		}
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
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
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetY", (1533 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("TeleportationColor", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_SrcBlend", (1023 - _Alpha));
					CanvasImage.material.SetFloat ("_BlendOp", (Noise));
				}
			}
		}
	}

	/// <summary>
	/// Follows the same structure as UpdateForceMaterial2, writing 1725 - _Alpha for a sprite and
	/// 554 - _Alpha for an Image.
	/// </summary>
	void UpdateForceMaterial5 ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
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
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = true;
		}
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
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
			ShaderChange = 1;
		}
		if (ActiveChange == true)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", (1725 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_Alpha", (554 - _Alpha));
					CanvasImage.material.SetFloat ("_2dxFX_Lightning2TXT", (Noise));
				}
			}
		}
	}

	/// <summary>
	/// Follows XUpdate's guards with both materials hidden. For a sprite it passes the string
	/// Sprites/Default as the property name for 1771 - _Alpha.
	/// </summary>
	void UpdateForceMaterial6 ()
	{
		if (CanvasImage == null && gameObject.GetComponent <Image> () != null)
		{
			CanvasImage = gameObject.GetComponent <Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent <SpriteRenderer> () != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();
		}
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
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
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange = false;
		}
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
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
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", (1771 - _Alpha));
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", (Noise));
			}
			else
			{
				if (CanvasImage != null)
				{
					CanvasImage.material.SetFloat ("_BlendOp", (1252 - _Alpha));
					CanvasImage.material.SetFloat ("_Deep", (Noise));
				}
			}
		}
	}
}
