/*
 * Applies a metal-style material effect to the object's SpriteRenderer or UI Image, using either a
 * generated tempMaterial built from the shader named by `shader` or a supplied ForceMaterial. The
 * two apply routines coordinate through shared fields. With ShaderChange at 0 and a ForceMaterial
 * present, they swap the ForceMaterial in and set ShaderChange to 1. With ShaderChange at 1 and no
 * ForceMaterial, they rebuild tempMaterial and reset ShaderChange to 0. Once ActiveChange is set,
 * they write shadow settings, render queue, per-BlendMode integers and values derived from _Alpha
 * and Metal. Setup helpers create and assign materials, edit-mode helpers destroy tempMaterial and
 * restore defaultMaterial, and small wrappers set ShaderChange before delegating to UpdateMaterial
 * or RefreshMaterial.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_MetalFX : MonoBehaviour
{
	/// <summary>
	/// Component references are filled in only when the field is still null, so a reference
	/// assigned earlier is kept. In every branch below, a SpriteRenderer takes precedence and the
	/// Image is used only when no SpriteRenderer was found.
	/// </summary>
	void ApplyMetalAlternate () { if (this.CanvasImage == null && this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); }
		if (this.CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); }
		// With ShaderChange at 0 and a ForceMaterial set, that material replaces any generated
		// one. ShaderChange is set to 1 first so this swap runs once, and ActiveChange is set,
		// so the property block below reaches it.
		if (this.ShaderChange == 0)				{ if (this.ForceMaterial != null)		{ this.ShaderChange = 1;
				// The generated material is destroyed before ForceMaterial replaces it, because
				// nothing will reference it afterwards. DestroyImmediate is used so this also
				// works outside play mode.
				if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.ForceMaterial; } else { if (this.CanvasImage != null) { this.CanvasImage.material = this.ForceMaterial; } }
				// The ForceMaterial's own shader is overwritten with the one looked up by the
				// `shader` name on every swap.
				this.ForceMaterial.hideFlags = HideFlags.None; this.ForceMaterial.shader = Shader.Find(this.shader); this.ActiveChange = true; } }
		// This branch requires ShaderChange to be 1, so it rebuilds tempMaterial once after the
		// ForceMaterial is dropped and resets ShaderChange to 0.
		if (this.ForceMaterial == null && this.ShaderChange == 1)		{ if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
				// A fresh material is created on each rebuild; the previous one was destroyed just
				// above, so only one generated material exists at a time.
				this.tempMaterial = new Material(Shader.Find(this.shader)); this.tempMaterial.hideFlags = HideFlags.None;
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.tempMaterial; } else { if (this.CanvasImage != null) { this.CanvasImage.material = this.tempMaterial; } } this.ShaderChange = 0; }
		// Nothing is written while ActiveChange is false. For a sprite, the first float is 628
		// minus _Alpha, so _Alpha 0 gives 628 and _Alpha 100 gives 528. For an Image, the else
		// branch writes only 1070 minus _Alpha and Metal, with no shadow or BlendMode handling.
		if (this.ActiveChange) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial.SetFloat("_Sat", (628 - this._Alpha));
				// Shadows are cast and received only when the global _2DxFX.ActiveShadow switch and
				// the AddShadow flag are both on.
				if (_2DxFX.ActiveShadow && this.AddShadow)		{ this.CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				// The three shadow outcomes set render queue -139 (cast and receive), 18 (cast
				// only) or -98 (neither), each followed by one integer property write.
				if (this.ReceivedShadow)		{ this.CanvasSpriteRenderer.receiveShadows = true; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = -139; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 0); }
						else		{ this.CanvasSpriteRenderer.receiveShadows = false; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = 18; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); } }
				else		{ this.CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; this.CanvasSpriteRenderer.receiveShadows = false; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = -98; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1); }
				// The BlendMode checks are separate ifs, not else-ifs, so one value can run
				// several blocks in order. BlendMode 0 runs this block, the next one and the one
				// at 31, and later writes to the same name win. For example, _SrcBlend is set to
				// 1, then -123, then 1 again, so it ends at 1. Values such as 2 or 4 match no
				// block and write none of these properties.
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -123); }
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BurnFX", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1); }
				// BlendMode 7 runs this block and the one at 36, so _SrcBlend ends at 6, not 1.
				if (this.BlendMode == 7) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5); }
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (this.BlendMode == 6) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 6); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (this.BlendMode == 3) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 46); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 116); }
				if (this.BlendMode == 5) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 8); this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 42); }
				if (this.BlendMode == 1) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Shiny_Reflect", 2); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (this.BlendMode == 7) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6); }
				// This float is written after every BlendMode block, so Metal replaces whatever
				// integer a block left in _SrcBlend.
				this.CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", this.Metal); }
		else				{ if (this.CanvasImage != null) { this.CanvasImage.material.SetFloat("_ClipRight", (1070 - this._Alpha)); this.CanvasImage.material.SetFloat("_Z", this.Metal); } } } }
	/// <summary>
	/// Public entry point that forwards straight to UpdateMaterial.
	/// </summary>
	public void CallRefreshShader() { this.UpdateMaterial(); }
	/// <summary>
	/// Runs only in the editor outside play mode. It destroys the generated material, then restores
	/// defaultMaterial, hidden in the hierarchy, but only if the object is active and a default
	/// exists.
	/// </summary>
	void ReleaseInEditor () { if (!Application.isPlaying && Application.isEditor) { if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
			if (this.gameObject.activeSelf && this.defaultMaterial != null) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.defaultMaterial; this.CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy; }
				else { if (this.CanvasImage != null) { this.CanvasImage.material = this.defaultMaterial; this.CanvasImage.material.hideFlags = HideFlags.HideInHierarchy; } } } } }
	/// <summary>
	/// Unlike the lazy lookup in the apply methods, this overwrites a reference whenever the
	/// component is present. When the component is absent, the old reference is left unchanged.
	/// </summary>
	void GrabComponents() { if (this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); } if (this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); } }
	/// <summary>
	/// Polling is gated by ActiveUpdate; with it false, no refresh happens.
	/// </summary>
	void CheckUpdate () { if (this.ActiveUpdate) { this.RefreshMaterial(); } }
	/// <summary>
	/// defaultMaterial is created from Sprites/Default only once, so the edit-mode release methods
	/// have a material to restore.
	/// </summary>
	void SetupMaterials() { if (this.defaultMaterial == null) { this.defaultMaterial = new Material(Shader.Find("Sprites/Default")); }
			// Without a ForceMaterial, a new tempMaterial is built and ActiveChange is set so the
			// apply methods start writing properties to it.
			if (this.ForceMaterial == null) { this.ActiveChange = true; this.tempMaterial = new Material(Shader.Find(this.shader)); this.tempMaterial.hideFlags = HideFlags.None;
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.tempMaterial; } else {
					if (this.CanvasImage != null) { this.CanvasImage.material = this.tempMaterial; } } }
			else { this.ForceMaterial.shader = Shader.Find(this.shader); this.ForceMaterial.hideFlags = HideFlags.None;
				// The ForceMaterial branch reassigns its shader and visibility but leaves
				// ActiveChange as it was.
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.ForceMaterial; }
				else { if (this.CanvasImage != null) { this.CanvasImage.material = this.ForceMaterial; } } } }
	/// <summary>
	/// Setting ShaderChange to 1 puts the apply methods into their rebuild state, in which
	/// tempMaterial is recreated when no ForceMaterial is set.
	/// </summary>
	void ForceRefreshMaterial() { this.ShaderChange = 1; this.RefreshMaterial(); }
	void ForceRefreshShaderAlternate() { this.ShaderChange = 1; this.UpdateMaterial(); }
	/// <summary>
	/// With ShaderChange at 0, the apply methods swap in a ForceMaterial if one is set. Without
	/// one, neither material branch runs.
	/// </summary>
	void ResetAndUpdate() { this.ShaderChange = 0; this.UpdateMaterial(); }
	/// <summary>
	/// Public entry point that forwards to ApplyMetal.
	/// </summary>
	public void CallApplyMetal() { this.ApplyMetal(); }
	/// <summary>
	/// Same lookup rule as GrabComponents: the reference is replaced only when the component
	/// exists.
	/// </summary>
	void LocateComponents() { if (this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); } if (this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); } }
	/// <summary>
	/// Follows the same steps as SetupMaterials, except that the generated or forced material is
	/// hidden in the hierarchy instead of left visible.
	/// </summary>
	void SetupHiddenMaterials() { if (this.defaultMaterial == null) { this.defaultMaterial = new Material(Shader.Find("Sprites/Default")); }
			if (this.ForceMaterial == null) { this.ActiveChange = true; this.tempMaterial = new Material(Shader.Find(this.shader)); this.tempMaterial.hideFlags = HideFlags.HideInHierarchy;
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.tempMaterial; } else {
					if (this.CanvasImage != null) { this.CanvasImage.material = this.tempMaterial; } } }
			else { this.ForceMaterial.shader = Shader.Find(this.shader); this.ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.ForceMaterial; }
				else { if (this.CanvasImage != null) { this.CanvasImage.material = this.ForceMaterial; } } } }
	/// <summary>
	/// Follows the same edit-mode-only steps as ReleaseInEditor.
	/// </summary>
	void ReleaseMaterialsInEditor () { if (!Application.isPlaying && Application.isEditor) { if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
			if (this.gameObject.activeSelf && this.defaultMaterial != null) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.defaultMaterial; this.CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy; }
				else { if (this.CanvasImage != null) { this.CanvasImage.material = this.defaultMaterial; this.CanvasImage.material.hideFlags = HideFlags.HideInHierarchy; } } } } }
	/// <summary>
	/// Sets the rebuild state and then updates, the same as ForceRefreshShaderAlternate.
	/// </summary>
	void ForceRefreshEffect() { this.ShaderChange = 1; this.UpdateMaterial(); }
	/// <summary>
	/// Gated by ActiveUpdate and goes through RefreshMaterial, whereas the other two poll methods
	/// use UpdateMaterial.
	/// </summary>
	void PollUpdate () { if (this.ActiveUpdate) { this.RefreshMaterial(); } }
	/// <summary>
	/// Same flow as ApplyMetalAlternate: the tempMaterial rebuild here runs when ShaderChange is 1,
	/// then resets it to 0. As a result the rebuild happens at most once per forced refresh.
	/// </summary>
	void ApplyMetal () { if (this.CanvasImage == null && this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); }
		// Component lookup and both material branches follow the same rules as in
		// ApplyMetalAlternate.
		if (this.CanvasSpriteRenderer == null && this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); }
		if (this.ShaderChange == 0)				{ if (this.ForceMaterial != null)		{ this.ShaderChange = 1;
				if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.ForceMaterial; } else { if (this.CanvasImage != null) { this.CanvasImage.material = this.ForceMaterial; } }
				this.ForceMaterial.hideFlags = HideFlags.None; this.ForceMaterial.shader = Shader.Find(this.shader); this.ActiveChange = true; } }
		if (this.ForceMaterial == null && this.ShaderChange == 1)		{ if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
				this.tempMaterial = new Material(Shader.Find(this.shader)); this.tempMaterial.hideFlags = HideFlags.None;
				if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.tempMaterial; } else { if (this.CanvasImage != null) { this.CanvasImage.material = this.tempMaterial; } } this.ShaderChange = 0; }
		// For a sprite, the first float here is 1185 minus _Alpha; for example, _Alpha 185 gives
		// 1000. The Image branch instead writes 710 minus _Alpha and then Metal.
		if (this.ActiveChange) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Pixel8bitsBW", (1185 - this._Alpha));
				if (_2DxFX.ActiveShadow && this.AddShadow)		{ this.CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				// The shadow outcomes use render queue -108 (cast and receive), -59 (cast only) or
				// -76 (neither).
				if (this.ReceivedShadow)		{ this.CanvasSpriteRenderer.receiveShadows = true; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = -108; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Sat", 0); }
						else		{ this.CanvasSpriteRenderer.receiveShadows = false; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = -59; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); } }
				else		{ this.CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; this.CanvasSpriteRenderer.receiveShadows = false; this.CanvasSpriteRenderer.sharedMaterial.renderQueue = -76; this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				// As in the alternate method, BlendMode blocks can stack. Mode 0 runs this block
				// and the ones at 88 and 93, so _BlendOp goes 35, 1, 1 and ends at 1. Mode 6 runs
				// 89, 92 and 95, so _BlendOp ends at 8. Modes 3, 5 and 8 each run one block.
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 35); }
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Color1", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); }
				if (this.BlendMode == 6) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 4); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeY", 2); }
				if (this.BlendMode == 8) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 7); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1); }
				if (this.BlendMode == 3) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); }
				if (this.BlendMode == 6) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8); this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 79); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", -54); }
				if (this.BlendMode == 0) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 3); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 28); }
				if (this.BlendMode == 5) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 7); this.CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); }
				if (this.BlendMode == 6) { this.CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 8); this.CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0); this.CanvasSpriteRenderer.sharedMaterial.SetInt("TurnToLiquid", 7); }
				// Metal is written last, after all BlendMode blocks.
				this.CanvasSpriteRenderer.sharedMaterial.SetFloat("Light", this.Metal); }
		else				{ if (this.CanvasImage != null) { this.CanvasImage.material.SetFloat("_BlendOp", (710 - this._Alpha)); this.CanvasImage.material.SetFloat("_SrcBlend", this.Metal); } } } }
	/// <summary>
	/// Resets ShaderChange to 0 first, so the following apply call can swap a ForceMaterial back in
	/// if one is set.
	/// </summary>
	void ResetAndApplyMetalAlternate() { this.ShaderChange = 0; this.ApplyMetalAlternate(); }
	/// <summary>
	/// Gated by ActiveUpdate; forwards to UpdateMaterial.
	/// </summary>
	void PollAlternateUpdate () { if (this.ActiveUpdate) { this.UpdateMaterial(); } }
	/// <summary>
	/// Follows the same edit-mode-only steps as ReleaseInEditor.
	/// </summary>
	void ClearMaterialsInEditor () { if (!Application.isPlaying && Application.isEditor) { if (this.tempMaterial != null) { DestroyImmediate(this.tempMaterial); }
			if (this.gameObject.activeSelf && this.defaultMaterial != null) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.defaultMaterial; this.CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy; }
				else { if (this.CanvasImage != null) { this.CanvasImage.material = this.defaultMaterial; this.CanvasImage.material.hideFlags = HideFlags.HideInHierarchy; } } } } }
	void PollEffectUpdate () { if (this.ActiveUpdate) { this.UpdateMaterial(); } }
	void FetchComponents() { if (this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); } if (this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); } }
	/// <summary>
	/// Unlike the release methods, this runs in any mode and does not destroy tempMaterial. The
	/// restored default is hidden in the hierarchy for a sprite, but set to HideFlags.None for an
	/// Image.
	/// </summary>
	void ResetDefaultMaterial() { if (this.gameObject.activeSelf && this.defaultMaterial != null) { if (this.CanvasSpriteRenderer != null) { this.CanvasSpriteRenderer.sharedMaterial = this.defaultMaterial; this.CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy; }
			else { if (this.CanvasImage != null) { this.CanvasImage.material = this.defaultMaterial; this.CanvasImage.material.hideFlags = HideFlags.None; } } } }
	/// <summary>
	/// Same lookup rule as GrabComponents.
	/// </summary>
	void LookupComponents() { if (this.gameObject.GetComponent<Image>() != null) { this.CanvasImage = this.gameObject.GetComponent<Image>(); } if (this.gameObject.GetComponent<SpriteRenderer>() != null) { this.CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>(); } }
}
