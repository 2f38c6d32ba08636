/*
 * Attaches a material to this GameObject's SpriteRenderer or UI Image and writes shader properties
 * derived from _Alpha, _Offset, BlendMode and the shadow settings. ShaderChange works as a
 * one-shot flag: while it is 0, ApplySettings or RefreshMaterial attaches ForceMaterial or builds
 * a tempMaterial and then sets it to 1, so later calls only rewrite properties. Both methods share
 * that flag, so whichever runs first while it is 0 does the attaching. ActiveChange gates every
 * property write. When both components exist, the SpriteRenderer takes the material and the Image
 * is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Pixel : MonoBehaviour {

	/// <summary>
	/// Resetting ShaderChange to 0 first lets the next ApplySettings or RefreshMaterial pass attach
	/// a material again instead of only updating properties.
	/// </summary>
	private void Start () {
	ShaderChange=0;
	PixelUpdate();
	}
	/// <summary>
	/// Does not check ShaderChange, so each call attaches a material. On the tempMaterial path it
	/// clears ActiveChange, which skips the property blocks in ApplySettings and RefreshMaterial
	/// until something sets ActiveChange to true again.
	/// </summary>
	private void AssignMaterial () {
	// defaultMaterial is built only on the first call that finds it null, and is not assigned to
	// any renderer here.
	if(defaultMaterial==null){defaultMaterial = new Material(Shader.Find("Sprites/Default"));}
	if(ForceMaterial==null)
		{
		ActiveChange=false;
		tempMaterial = new Material(Shader.Find(shader));
		// HideFlags.None leaves this material visible and saved, unlike the HideAndDontSave
		// materials made in ApplySettings and RefreshMaterial.
		tempMaterial.hideFlags=HideFlags.None; 
		// The else-if means an Image receives the material only when there is no SpriteRenderer on
		// the object.
		if(CanvasSpriteRenderer!=null)
			{
			CanvasSpriteRenderer.sharedMaterial=tempMaterial;
			}
		else if(CanvasImage!=null)
			{
			CanvasImage.material=tempMaterial;
			}
		}
	else 
		{
		ForceMaterial.shader = Shader.Find (shader);
		ForceMaterial.hideFlags=HideFlags.HideInHierarchy; 
		if(CanvasSpriteRenderer!=null)
			{
			CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
			}
		else if(CanvasImage!=null)
			{
			CanvasImage.material=ForceMaterial;
			}
		}
	}
	/// <summary>
	/// Overwrites the cached references whenever the components exist, and keeps any earlier
	/// reference when a component is absent.
	/// </summary>
	private void FindComponents () {
	if(gameObject.GetComponent<Image>() != null)
		{
		CanvasImage = gameObject.GetComponent<Image>();
		}
	if(gameObject.GetComponent<SpriteRenderer>() != null)
		{
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	}
	/// <summary>
	/// Unlike FindComponents, it fills only references that are still null and leaves existing ones
	/// in place.
	/// </summary>
	private void ApplySettings () {
	if(CanvasImage==null && gameObject.GetComponent<Image>() != null)
		{
		CanvasImage = gameObject.GetComponent<Image>();
		}
	if(CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
	if(ShaderChange == 0)
		{
		if(ForceMaterial!=null)
			{
			ShaderChange=1;
			// Destroying tempMaterial before attaching ForceMaterial stops the discarded material
			// from staying alive with HideAndDontSave set.
			if(tempMaterial!=null)DestroyImmediate(tempMaterial);
			if(CanvasSpriteRenderer!=null)
				{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
				}
			else if(CanvasImage!=null)
				{
				CanvasImage.material=ForceMaterial;
				}
			// The flags are set after the material is attached, and the shader is then replaced on
			// the shared ForceMaterial object itself.
			ForceMaterial.hideFlags=HideFlags.HideAndDontSave; 
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange=true;
			}
		}
	// Without a ForceMaterial, while ShaderChange is 0, a fresh tempMaterial is built once and
	// the previous one is destroyed first, so only one exists at a time.
	if(ForceMaterial==null)
		{
		if(ShaderChange == 0)
			{
			if(tempMaterial!=null)DestroyImmediate(tempMaterial);
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideAndDontSave; 
			if(CanvasSpriteRenderer!=null)
				{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
				}
			else if(CanvasImage!=null)
				{
				CanvasImage.material=tempMaterial;
				}
			ShaderChange=1;
			}
		}
	// Runs only when ActiveChange is true. On the tempMaterial path this method never sets it, so
	// the material may be attached with none of these properties written.
	if(ActiveChange)
		{
		if(CanvasSpriteRenderer!=null)
			{
			// For example, _Alpha 240 gives _Value1 = 1240 - 240 = 1000.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value1",1240f-_Alpha);
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",_Offset);
			// Both the global _2DxFX.ActiveShadow and this object's AddShadow must be true to cast
			// shadows. Each branch sets its own renderQueue.
			if(_2DxFX.ActiveShadow == true && AddShadow==true)
				{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				if(ReceivedShadow==true)
					{
					CanvasSpriteRenderer.receiveShadows = true; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue=153;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					}
				else 
					{
					CanvasSpriteRenderer.receiveShadows = false; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue=187;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					}
				}
			else
				{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				CanvasSpriteRenderer.receiveShadows = false; 
				CanvasSpriteRenderer.sharedMaterial.renderQueue=108;
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",0);
				}
			// The BlendMode checks are separate ifs, not else-if, so every matching block runs in
			// order and a later SetInt on the same name wins. For BlendMode 0, _Alpha is set to 1
			// and then 26, so 26 remains. Values with no block, such as 3, leave these properties
			// unchanged.
			if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Blur",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha",26);
				}
			if(BlendMode == 1)
				   {
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FireTXT", 1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_Lightning2TXT",1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",0);
				   }
				if(BlendMode == 6)
				   {
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default",6);
				   }
			if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",0);
				}
			if(BlendMode == 8)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Fade",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z",0); 
				}
			if(BlendMode == 1)
				   {
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset2", 1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Pattern",113);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",22);
				   }
			if(BlendMode == 6)
				   {
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",0);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",4);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("EValue",-59);
				   }
			if(BlendMode == 2)
				   {
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_Gradient", 1);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/GrayScale",5);
				   CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 0);
				   }
			if(BlendMode == 8)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 6);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",4);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",6);
				}
			// This changes the sprite's texture itself, not this renderer, so every sprite sharing
			// that texture gets the new bias and filter mode; it runs only when a sprite is
			// assigned.
			if (CanvasSpriteRenderer.sprite != null)
			{
				// This bias and Bilinear filter differ from RefreshMaterial's 491 and Point, so
				// whichever method ran last sets how the texture is sampled.
				GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1821;
				GetComponent<SpriteRenderer>().sprite.texture.filterMode =FilterMode.Bilinear;
			}
			}
		else if(CanvasImage!=null)
			{
			// The Image path writes only two floats, with _Alpha passed unchanged, and skips the
			// shadow and BlendMode handling.
			CanvasImage.material.SetFloat("_Value1",_Alpha);
			CanvasImage.material.SetFloat("_Alpha",_Offset);
			}
		}
	}
	/// <summary>
	/// Repeats ApplySettings' flow, but it writes different property names and numbers. In edit
	/// mode, when not playing, it re-reads and overwrites the component references on each call. In
	/// play mode it uses whatever references are already cached.
	/// </summary>
	private void RefreshMaterial () {
	if(!Application.isPlaying && Application.isEditor)
		{
		if(gameObject.GetComponent<Image>() != null)
			{
			CanvasImage = gameObject.GetComponent<Image>();
			}
		if(gameObject.GetComponent<SpriteRenderer>() != null)
			{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}
	// Because ShaderChange is shared with ApplySettings, this attach step is skipped if
	// ApplySettings has already set ShaderChange to 1.
	if(ForceMaterial!=null)
		{
		if(ShaderChange == 0)
			{
			ShaderChange=1;
			if(tempMaterial!=null)DestroyImmediate(tempMaterial);
			if(CanvasSpriteRenderer!=null)
				{
				CanvasSpriteRenderer.sharedMaterial=ForceMaterial;
				}
			else if(CanvasImage!=null)
				{
				CanvasImage.material=ForceMaterial;
				}
			ForceMaterial.hideFlags=HideFlags.HideAndDontSave; 
			ForceMaterial.shader = Shader.Find (shader);
			ActiveChange=true;
			}
		}
	if(ForceMaterial==null)
		{
		if(ShaderChange == 0)
			{
			if(tempMaterial!=null)DestroyImmediate(tempMaterial);
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags=HideFlags.HideAndDontSave; 
			if(CanvasSpriteRenderer!=null)
				{
				CanvasSpriteRenderer.sharedMaterial=tempMaterial;
				}
			else if(CanvasImage!=null)
				{
				CanvasImage.material=tempMaterial;
				}
			ShaderChange=1;
			}
		}
	if(ActiveChange)
		{
		if(CanvasSpriteRenderer!=null)
			{
			// For example, _Alpha 23 gives _Z = 923 - 23 = 900. The same fields feed _Value1 and
			// _BlendOp in ApplySettings.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",923f-_Alpha);
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",_Offset);
			if(_2DxFX.ActiveShadow == true && AddShadow==true)
				{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				if(ReceivedShadow==true)
					{
					CanvasSpriteRenderer.receiveShadows = true; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue=-145;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					}
				else 
					{
					CanvasSpriteRenderer.receiveShadows = false; 
					CanvasSpriteRenderer.sharedMaterial.renderQueue=124;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					}
				}
			else
				{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				CanvasSpriteRenderer.receiveShadows = false; 
				CanvasSpriteRenderer.sharedMaterial.renderQueue=144;
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 0);
				}
			// These blocks run in order, as in ApplySettings. For BlendMode 2, _SrcBlend becomes
			// 7, then 0, then 48, and _DstBlend becomes 1 and then 7, so the final values are 48
			// and 7. BlendMode 3 has a block only in this method.
			if(BlendMode == 0)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",-80);
				}
			if(BlendMode == 1)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0); 
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z",1);
				}
			if(BlendMode == 1)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2",7);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",8);
				}
			if(BlendMode == 6)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Intensity", 4);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha",1);
				}
			if(BlendMode == 2)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",7);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}
			if(BlendMode == 3)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z",3);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",-95);
				}
			if(BlendMode == 2)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",48);
				}
			if(BlendMode == 6)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("EValue",1);
				}
			if(BlendMode == 8)
				{
				CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default",8);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",2);
				CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",6);
				}
			// Like ApplySettings, this changes the shared sprite texture and does not touch the
			// renderer.
			if (CanvasSpriteRenderer.sprite != null)
			{
				GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 491;
				GetComponent<SpriteRenderer>().sprite.texture.filterMode =FilterMode.Point;
			}
			}
		else if(CanvasImage!=null)
			{
			// The Image path uses different property names from ApplySettings for the same _Alpha
			// and _Offset values.
			CanvasImage.material.SetFloat("_BlendOp",_Alpha);
			CanvasImage.material.SetFloat("_SrcBlend",_Offset);
			}
		}
	}
}
