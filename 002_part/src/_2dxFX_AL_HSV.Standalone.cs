/*
 * Each frame, this component finds an Image or SpriteRenderer on its own GameObject, chooses which
 * material it uses, and writes its inspector values into that material as float and int
 * properties. ShaderChange works as a two-state flag. At 0, an assigned ForceMaterial is installed
 * and the flag moves to 1. At 1 with no ForceMaterial, a new hidden material is built from the
 * shader named in shader and the flag returns to 0. When ActiveChange is set, the SpriteRenderer
 * path wins, and the Image path runs only when no SpriteRenderer is found.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/HSV")]
public class _2dxFX_AL_HSV : MonoBehaviour {
	/// <summary>
	/// When assigned while ShaderChange is 0, Update puts this material on the renderer and
	/// replaces its shader with the one named in shader.
	/// </summary>
	[HideInInspector]
	public Material ForceMaterial;

	[HideInInspector]
	public bool ReceivedShadow = false;
	[HideInInspector]
	public int BlendMode = 0;
	/// <summary>
	/// Holds 0 or 1. It records whether the forced material (1) or a generated material (0) is the
	/// one in use.
	/// </summary>
	[HideInInspector]
	public int ShaderChange = 0;

	/// <summary>
	/// Material created and owned by this component. It is destroyed with DestroyImmediate before
	/// any replacement, so at most one generated material exists at a time.
	/// </summary>
	Material tempMaterial;
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;

	[HideInInspector]
	public bool ActiveChange;
	[HideInInspector]
	public bool AddShadow;

	/// <summary>
	/// Name passed to Shader.Find for both the forced material and the generated one.
	/// </summary>
	string shader;
	[Range(0.0f, 1.0f)][HideInInspector] public float _Alpha = 0;
	[Range(0.0f, 360.0f)][HideInInspector] public float _HueShift = 180;
	[Range(-2.0f,2.0f)][HideInInspector] public float _Saturation = 0;
	[Range(-2.0f,2.0f)][HideInInspector] public float _ValueBrightness = 0;
	/// <summary>
	/// Because of ExecuteInEditMode, this also runs in the editor outside play mode.
	/// </summary>
	void Update () {
		// GetComponent is called again only while the cached field is still null.
		if (CanvasImage == null && gameObject.GetComponent<Image> ()!=null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>()!=null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		// The two conditions are nested, so a ForceMaterial is applied only once, until
		// ShaderChange drops back to 0.
		if (ShaderChange == 0)
		if (ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			// A SpriteRenderer takes precedence over an Image whenever both are present.
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else
			if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}
		// Runs after the block above in the same frame, so clearing ForceMaterial brings back a
		// freshly generated material.
		if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find(shader));
			// HideInHierarchy keeps the generated material out of the hierarchy view.
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			} else
			if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 0;
		}
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				// Writes 1951 minus _Alpha, so an _Alpha of 0.5 gives 1950.5.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1951 - _Alpha);
				// Shadows are cast only when both the global _2DxFX.ActiveShadow and this
				// component's AddShadow are true.
				if (_2DxFX.ActiveShadow && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow) {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 86;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -106;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
					} 
				} else {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 13;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
				} 
				// These are independent ifs evaluated in order, so a later write to the same name
				// replaces an earlier one. For BlendMode 0, _SrcBlend ends at 88.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -41);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha",1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}
				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_InOut", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color1", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}
				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 99);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", -64);
				}
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 88);
				}
				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/BurningFX", 1);
				}
				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY", 7);
				}
				// These writes come after the blend-mode blocks, so they override them. For
				// example, _DstBlend always ends as _Saturation.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_OffsetX",_HueShift);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend",_Saturation);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_MainTex2",_ValueBrightness);
				// Returning here skips the Image path whenever a SpriteRenderer exists.
				return;
			}
			// The Image path sets only these four values and does no shadow or blend-mode
			// handling. The first value is 1354 minus _Alpha.
			if (CanvasImage != null) {
				CanvasImage.material.SetFloat ("_WaveTimeY", 1354 - _Alpha);
				CanvasImage.material.SetFloat ("_Z",_HueShift);
				CanvasImage.material.SetFloat ("_BlendOp",_Saturation);
				CanvasImage.material.SetFloat ("_Distortion",_ValueBrightness);
			}
		}
	}
}
