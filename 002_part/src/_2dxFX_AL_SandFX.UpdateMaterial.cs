/*
 * Keeps a sand-effect material on whichever of a UI Image or a SpriteRenderer is on this
 * GameObject, and writes the component's settings into that material. UpdateMaterial and
 * UpdateMaterialAlternate first fill the renderer references. They then choose between the
 * caller-supplied ForceMaterial and a locally created tempMaterial, with ShaderChange recording
 * which one was installed. While ActiveChange is set, they write alpha, shadow, render-queue,
 * BlendMode and Sand values. The SpriteRenderer path is taken whenever both components exist. The
 * enable methods install a material, and the edit-mode teardown methods destroy tempMaterial and
 * put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_SandFX : MonoBehaviour {

/// <summary>
/// Swaps the material first and writes properties last, so the writes land on the material just
/// assigned. ShaderChange works as a toggle: 0 with a ForceMaterial switches to it and sets 1, and
/// 1 with no ForceMaterial builds a new tempMaterial and sets 0.
/// </summary>
void UpdateMaterial () {

	// These lookups only fill empty references, so a renderer that is already assigned is kept.
	if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
	{
		CanvasImage = gameObject.GetComponent<Image>();
	}

	if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
	{
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	// Example: with ShaderChange 0 and ForceMaterial set, this block runs and sets ShaderChange to
	// 1. On the next call both blocks are skipped, so the shader lookup and assignment are not
	// repeated.
	if(ShaderChange == 0)
	{
		if(ForceMaterial != null)
		{
			ShaderChange = 1;
			if(tempMaterial != null)
			{
				// The field is not cleared, but Unity's null check reports destroyed objects as
				// null, so later checks skip it.
				DestroyImmediate(tempMaterial);
			}
			if(CanvasSpriteRenderer != null)
			{
				// Assigning sharedMaterial means the SetFloat and SetInt calls below change the
				// ForceMaterial asset itself, which every renderer using that asset also shows.
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}
			else if(CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}
			// DontSave keeps the material out of scene saving and out of unused-asset unloading.
			ForceMaterial.hideFlags = HideFlags.DontSave;
			ForceMaterial.shader = Shader.Find(shader);
		}
	}
	// This needs ForceMaterial to be null while the block above needs it set, so at most one of
	// the two runs per call.
	if(ForceMaterial == null && ShaderChange == 1)
	{
		if(tempMaterial != null)
		{
			DestroyImmediate(tempMaterial);
		}

		// The old tempMaterial is destroyed just above, so only one locally created material
		// exists at a time.
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.DontSave;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		}
		else if(CanvasImage != null)
		{
			CanvasImage.material = tempMaterial;
		}
		ShaderChange = 0;
	}

	// ActiveChange is set by the enable methods; until then no properties are written.
	if(ActiveChange)
	{
		if(CanvasSpriteRenderer != null)
		{
			// The value is 1122 minus _Alpha, so an _Alpha of 1 writes 1121.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",(1122f-_Alpha));
// Shadows are turned on only when both the global _2DxFX.ActiveShadow switch and this component's
// AddShadow are set; otherwise casting and receiving are both turned off.
if(_2DxFX.ActiveShadow && AddShadow)
{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
	if(ReceivedShadow)
	{
		CanvasSpriteRenderer.receiveShadows = true;
		CanvasSpriteRenderer.sharedMaterial.renderQueue = 159;
		CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
	}
	else
	{
		CanvasSpriteRenderer.receiveShadows = false;
		CanvasSpriteRenderer.sharedMaterial.renderQueue = -65;
		CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
	}
}
else
{
	CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
	CanvasSpriteRenderer.receiveShadows = false;
	CanvasSpriteRenderer.sharedMaterial.renderQueue = -16;
	CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY", 0);
}
// Each block writes fixed integers. Blocks for the same BlendMode run in order, so a later write
// to the same name wins. For mode 7, _SrcBlend is set to 2 and ends at 0. BlendMode values other
// than 0, 1, 2, 4 and 7 write nothing here.
if(BlendMode == 0)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Normal",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",117);
}
if(BlendMode == 0)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
}
if(BlendMode == 2)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",6);
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EdgeColor",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",4);
}
if(BlendMode == 1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
}
if(BlendMode == 2)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos",0);
}
if(BlendMode == 2)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",3);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",-50);
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",-39);
}
if(BlendMode == 7)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",2);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-101);
}
if(BlendMode == 7)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
}
if(BlendMode == 4)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",5);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",8);
}
			// Sand is written on every SpriteRenderer pass, after the blend settings.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",Sand);
		}
		else
		{
			if(CanvasImage != null)
			{
				// The Image path writes only these two values and has no shadow or BlendMode
				// handling; 1088 minus an _Alpha of 1 gives 1087.
				CanvasImage.material.SetFloat("_BlendOp",(1088f-_Alpha));
				CanvasImage.material.SetFloat("_DstBlend",Sand);
			}
		}
	}
}

void UpdateVariantIfActive () {

	if(ActiveUpdate)
	{
		// ActiveUpdate gates the call, so with it cleared the shader stays as it is.
		ShaderControll();
	}
}

void ResetShaderVariant () {

	// Clearing ShaderChange first makes the following ShaderControll call start from the "not yet
	// switched" state.
	ShaderChange = 0;
	ShaderControll();
}

void RefreshIfActive () {

	if(ActiveUpdate)
	{
		RefreshMaterial();
	}
}

/// <summary>
/// activeSelf checks only this object's own flag, not its parents. The sprite path clears the hide
/// flags, while the Image path hides the material in the hierarchy.
/// </summary>
void RestoreDefaultMaterialVisible () {

	if (this.gameObject.activeSelf == true && defaultMaterial != null) {
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
			CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
		}
		else if(CanvasImage != null)
		{
			CanvasImage.material = defaultMaterial;
			CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
		}
	}
}

void EnableWithToleranceShader () {
	// defaultMaterial is created once, so the teardown methods have a material to restore.
	if(defaultMaterial == null)
	{
		defaultMaterial = new Material(Shader.Find("Sprites/Default"));
	}
	if(ForceMaterial == null)
	{
		// ActiveChange is set only on this path. With a ForceMaterial, the flag keeps whatever
		// value it already had.
		ActiveChange = true;
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.HideInHierarchy;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			// Returning here means an Image is never given the material when a SpriteRenderer is
			// present.
			return;
		}
		if(CanvasImage != null)
		{
			CanvasImage.material = tempMaterial;
			return;
		}
	}
	else
	{
		ForceMaterial.shader = Shader.Find(shader);
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			return;
		}
		if(CanvasImage != null)
		{
			CanvasImage.material = ForceMaterial;
		}
	}
}

void EnableWithLightningShader () {
	if(defaultMaterial == null)
	{
		// Same flow as EnableWithToleranceShader, but the fallback uses the lightning shader and
		// the hide flags are left at None.
		defaultMaterial = new Material(Shader.Find("2DxFX/Standard/Lightning"));
	}
	if(ForceMaterial == null)
	{
		ActiveChange = true;
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.None;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			return;
		}
		if(CanvasImage != null)
		{
			CanvasImage.material = tempMaterial;
			return;
		}
	}
	else
	{
		ForceMaterial.shader = Shader.Find(shader);
		ForceMaterial.hideFlags = HideFlags.None;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			return;
		}
		if(CanvasImage != null)
		{
			CanvasImage.material = ForceMaterial;
		}
	}
}

public void XEnableEffect () {
	ShaderControll();
}

/// <summary>
/// Unlike the lookups in UpdateMaterial, these overwrite existing references whenever the component
/// is found.
/// </summary>
void FindComponents () {

	if(gameObject.GetComponent<Image>() != null)
	{
		CanvasImage = gameObject.GetComponent<Image>();
	}
	if(gameObject.GetComponent<SpriteRenderer>() != null)
	{
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
}

	void DisableInEditor () {

		// Runs only in the editor outside play mode. DestroyImmediate is used because Destroy
		// cannot be called in edit mode.
		if (Application.isPlaying == false && Application.isEditor == true) 
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true && defaultMaterial != null) {	
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// This matches the DisableInEditor variants below, but the restored sprite
					// material is hidden in the hierarchy.
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;	
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

/// <summary>
/// With ShaderChange 0 and a ForceMaterial, the forced material is reapplied. With no
/// ForceMaterial, neither swap block runs, because the second one needs ShaderChange 1, so only the
/// properties are rewritten.
/// </summary>
void ResetShader () {

	ShaderChange = 0;
	UpdateMaterial();
}

	/// <summary>
	/// Unity calls this when the component is destroyed. Only in edit mode does it destroy
	/// tempMaterial and hand defaultMaterial back to the renderer; in play mode it does nothing.
	/// </summary>
	void OnDestroy () {

		if (Application.isPlaying == false && Application.isEditor == true) 
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true && defaultMaterial != null) {	
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;	
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

void XUpdateIfActive () {

	if(ActiveUpdate)
	{
		ShaderControll();
	}
}

/// <summary>
/// Same steps as ResetShaderVariant.
/// </summary>
void ResetShaderAndReapply () {

	ShaderChange = 0;
	ShaderControll();
}

	/// <summary>
	/// Same as DisableInEditor, except the restored material's hide flags are cleared on both
	/// paths.
	/// </summary>
	void DisableInEditorVisible () {

		if (Application.isPlaying == false && Application.isEditor == true) 
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true && defaultMaterial != null) {	
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;	
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

void UpdateMaterialIfActive () {

	if(ActiveUpdate)
	{
		UpdateMaterial();
	}
}

/// <summary>
/// Unlike UpdateMaterial, ShaderChange stays 0 in both branches. Without a ForceMaterial, each call
/// destroys and rebuilds tempMaterial. With one, each call reassigns it and looks up the shader
/// again.
/// </summary>
void UpdateMaterialAlternate () {

	if(CanvasImage == null && gameObject.GetComponent<Image>() != null)
	{
		CanvasImage = gameObject.GetComponent<Image>();
	}
	if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
	{
		CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	// The second block needs ForceMaterial to be null, so the two blocks never both run in one
	// call.
	if(ShaderChange == 0 && ForceMaterial != null)
	{
		ShaderChange = 0;
		if(tempMaterial != null)
		{
			DestroyImmediate(tempMaterial);
		}
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
		}
		else if(CanvasImage != null)
		{
			CanvasImage.material = ForceMaterial;
		}
		ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
		ForceMaterial.shader = Shader.Find(shader);
	}
	if(ForceMaterial == null && ShaderChange == 0)
	{
		if(tempMaterial != null)
		{
			DestroyImmediate(tempMaterial);
		}
		tempMaterial = new Material(Shader.Find(shader));
		tempMaterial.hideFlags = HideFlags.None;
		if(CanvasSpriteRenderer != null)
		{
			CanvasSpriteRenderer.sharedMaterial = tempMaterial;
		}
		else if(CanvasImage != null)
		{
			CanvasImage.material = tempMaterial;
		}
		ShaderChange = 0;
	}
	if(ActiveChange)
	{
		if(CanvasSpriteRenderer != null)
		{
			// 498 minus an _Alpha of 1 writes 497.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",(498f-_Alpha));
			if(_2DxFX.ActiveShadow && AddShadow)
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				if(ReceivedShadow)
				{
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -99;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 0);
				}
				else
				{
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -75;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				}
			}
			else
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				CanvasSpriteRenderer.receiveShadows = false;
				CanvasSpriteRenderer.sharedMaterial.renderQueue = -46;
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
			}

			// Modes 0, 2, 3, 4, 6 and 8 write here, and the later write to the same name wins. For
			// mode 6, _Alpha ends at 6 and _BlendOp at 5. For mode 2, _BlendOp ends at 0.
			if(BlendMode == 0)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",100);
			}

			if(BlendMode == 0)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_RandomPos",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",1);
			}

			if(BlendMode == 4)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT",4);
			}

			if(BlendMode == 8)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",4);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("TeleportationColor",0);
			}

			if(BlendMode == 6)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",1);
			}

			if(BlendMode == 3)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-106);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",87);
			}

			if(BlendMode == 2)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift",5);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",71);
			}

			if(BlendMode == 2)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",4);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
			}

			if(BlendMode == 6)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",5);
			}
			// Sand goes into this named property last, after the blend settings.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_2dxFX_Lightning2TXT",Sand);
		}
		else
		{
			if(CanvasImage != null)
			{
				// The Image path writes 269 minus _Alpha and Sand, and has no shadow or BlendMode
				// handling.
				CanvasImage.material.SetFloat("_DstBlend",(269f-_Alpha));
				CanvasImage.material.SetFloat("_BlendOp",Sand);
			}
		}
	}
}

/// <summary>
/// Same lookups as FindComponents; each found component replaces the current reference.
/// </summary>
void FindComponentsAgain () {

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
	/// Hide flags differ by path: the sprite material is hidden in the hierarchy and the Image
	/// material's flags are cleared.
	/// </summary>
	void DisableInEditorMixed () {

		if (Application.isPlaying == false && Application.isEditor == true) 
		{
			if(tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			if (this.gameObject.activeSelf == true && defaultMaterial != null) {	
				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;	
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}
}
