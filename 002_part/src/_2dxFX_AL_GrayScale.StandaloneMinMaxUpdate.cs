/*
 * Drives the material of a SpriteRenderer or UI Image on the same object from inspector fields.
 * Each update pass finds those components, binds the assigned ForceMaterial or a private material
 * built from the shader name, and then, if ActiveChange is set, writes shadow settings, a render
 * queue and per-BlendMode shader properties. maxUpdate and minUpdate follow the same path but flip
 * ShaderChange in opposite ways and write different property names and numbers, so they share
 * state and can replace each other's material. RestoreDefaultMaterial puts defaultMaterial back
 * only in the editor outside play mode.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ExecuteInEditMode lets this component's code run outside play mode, the only case in which
/// RestoreDefaultMaterial acts.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2DxFX/Advanced Lightning/GrayScale")]
[System.Serializable]
public class _2dxFX_AL_GrayScale : MonoBehaviour
{
	[HideInInspector]
	public Material ForceMaterial;
	[HideInInspector]
	public bool ReceivedShadow;
	[HideInInspector]
	public int BlendMode;
	/// <summary>
	/// Two-state flag, 0 or 1, that the update methods test and flip to choose between rebinding
	/// ForceMaterial and rebuilding tempMaterial.
	/// </summary>
	[HideInInspector]
	public int ShaderChange;
	/// <summary>
	/// Material created and owned by this component; each replacement first destroys the old one
	/// with DestroyImmediate, so no earlier copy is left behind.
	/// </summary>
	Material tempMaterial;
	Material defaultMaterial;
	/// <summary>
	/// Filled on the first update that finds the component; on objects without one it stays null
	/// and the lookup repeats on every call.
	/// </summary>
	Image CanvasImage;
	SpriteRenderer CanvasSpriteRenderer;
	[HideInInspector]
	public bool ActiveChange;
	[HideInInspector]
	public bool AddShadow;
	string shader;
	/// <summary>
	/// _Alpha, in the range 0..1, is subtracted from a constant before it is written, e.g. 1705 -
	/// 0.25 = 1704.75 in maxUpdate.
	/// </summary>
	[Range(0,1)][HideInInspector]
	public float _Alpha = 0.0F;
	[Range(0,1)]
	public float _EffectAmount = 0.0F;
	[HideInInspector]
	public bool ActiveUpdate;
	/// <summary>
	/// This is the full refresh. It binds the forced material, or rebuilds the private one, once per
	/// shader change before applying properties.
	/// </summary>
	void maxUpdate()
	{
		////-------------------------------------------------------------
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}
		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}
		//-------------------------------------------------------------
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 1;
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			// A SpriteRenderer takes precedence, so the Image receives the material only when the
			// object has no SpriteRenderer.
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
			ForceMaterial.shader = Shader.Find(shader);
		}
		// With no forced material and ShaderChange at 1, a new material is built from the shader
		// name and ShaderChange returns to 0, so the next maxUpdate call skips this rebuild.
		if (ForceMaterial == null && ShaderChange == 1)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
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
		// Property writes happen only while ActiveChange is set; otherwise the bound material is
		// left unchanged.
		if (ActiveChange){
		if (CanvasSpriteRenderer != null)
		{
			// This float is written first; the shadow branches that set _DstBlend to 0, and
			// BlendModes 0, 1, 2, 6 and 7, overwrite it later in the same pass.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1705 - _Alpha);
			// Shadows are switched on only when both the global _2DxFX.ActiveShadow and this
			// component's AddShadow are true; each branch sets its own render queue.
			if (_2DxFX.ActiveShadow == true && AddShadow == true)
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				if (ReceivedShadow == true)
				{
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -174;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0 );
				}
				else
				{
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -36;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0 );
				}
			}
			else
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				CanvasSpriteRenderer.receiveShadows = false;
				CanvasSpriteRenderer.sharedMaterial.renderQueue = 66;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0 );
			}
			//-------------------------------------------------------------
			if (BlendMode == 0)
			{
				// Each BlendMode block writes a fixed set of integer properties; values that match
				// no block, such as 4 or 8, leave the values written by the shadow branch.
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 52);
			}
			if (BlendMode == 1)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
			}
			if (BlendMode == 6)
			{
				// Two writes to _DstBlend in a row leave 0, the last value.
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
			}
			if (BlendMode == 2)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 3);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
			}
			if (BlendMode == 5)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 7);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
			}
			// For BlendMode 3 all three blocks below run in order and later writes win, so
			// _SrcBlend ends at 0, _Value4 at 0, _Speed at 8, _Alpha at 100, _BlendOp at 0 and _Z
			// at 1.
			if (BlendMode == 3)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 4);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", -55);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 100);
			}
			if (BlendMode == 3)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 51);
			}
			if (BlendMode == 3)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
			}
			if (BlendMode == 7)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 2);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 3);
			}
				// Written after every blend block, so _EffectAmount replaces any integer they put
				// in _BlendOp.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", _EffectAmount);
		}
		else
		{
			// UI Image path: only two float properties are written, with no shadow, render queue
			// or blend handling.
			if (CanvasImage != null)
			{
				CanvasImage.material.SetFloat("_SrcBlend", 183 - _Alpha);
				CanvasImage.material.SetFloat("_WaveTimeX", _EffectAmount);
			}
		}
		}
	}
	/// <summary>
	/// tempMaterial is destroyed even when the object is inactive, but defaultMaterial is restored
	/// only on an active object and only if one is stored.
	/// </summary>
	void RestoreDefaultMaterial()
	{
		if (!Application.isPlaying)
		{
			if (Application.isEditor)
			{
				if (tempMaterial != null)
				{
					DestroyImmediate(tempMaterial);
				}
				if (gameObject.activeSelf)
				{
					if (defaultMaterial != null)
					{
						if (CanvasSpriteRenderer != null)
						{
							CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
							CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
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
		}
	}
	/// <summary>
	/// Runs a full maxUpdate pass only when ActiveUpdate is true; with the flag false nothing is
	/// bound or written.
	/// </summary>
	void UpdateIfActive()
	{
		if (ActiveUpdate)
		{
			maxUpdate();
		}
	}
	/// <summary>
	/// Same lookup, binding and property pass as maxUpdate, but with its own ShaderChange handling
	/// and property values.
	/// </summary>
	void minUpdate()
	{
		////-------------------------------------------------------------
		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
			{
				CanvasImage = gameObject.GetComponent<Image>();
			}
		}
		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			}
		}
		//-------------------------------------------------------------
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			// Unlike maxUpdate, the forced path leaves ShaderChange at 0, so ForceMaterial is
			// rebound and its shader looked up again on every minUpdate call.
			ShaderChange = 0;
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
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
			ForceMaterial.shader = Shader.Find(shader);
		}
		// The rebuild runs when ShaderChange is 0 and sets it to 1, the reverse of maxUpdate;
		// calling minUpdate and then maxUpdate with no forced material therefore creates
		// tempMaterial twice.
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			tempMaterial = new Material(Shader.Find(shader));
			// This private material is hidden from the hierarchy, while the copy built in
			// maxUpdate keeps HideFlags.None.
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
		if (ActiveChange){
		if (CanvasSpriteRenderer != null)
		{
			// Here _Alpha goes to _BlendOp, e.g. 402 - 1 = 401; BlendModes 1, 5 and 8 later
			// overwrite it with integers.
			CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 402 - _Alpha);
			if (_2DxFX.ActiveShadow == true && AddShadow == true)
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
				if (ReceivedShadow == true)
				{
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -193;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 0 );
				}
				else
				{
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -174;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1 );
				}
			}
			else
			{
				CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				CanvasSpriteRenderer.receiveShadows = false;
				CanvasSpriteRenderer.sharedMaterial.renderQueue = -13;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_EdgeSize", 1 );
			}
			//-------------------------------------------------------------
			if (BlendMode == 0)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Heat", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("EValue", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", -74);
			}
			if (BlendMode == 1)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
			}
			if (BlendMode == 5)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
			}
			if (BlendMode == 6)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 8);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_ZoomX", 0);
			}
			if (BlendMode == 2)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Smoke", 6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
			}
			if (BlendMode == 8)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 37);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 14);
			}
			if (BlendMode == 3)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Color4", -19);
			}
			// BlendMode 6 matches two blocks; the later one leaves _SrcBlend at 0 and _Pitch at 3.
			if (BlendMode == 6)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 0);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 3);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
			}
			// BlendMode 2 also runs two blocks, ending with _SrcBlend at 6 and _Pitch at 1.
			if (BlendMode == 2)
			{
				CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
				CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
				CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 2);
			}
				// _EffectAmount goes to _DstBlend here, replacing the 14 written for BlendMode 8.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _EffectAmount);
		}
		else
		{
			if (CanvasImage != null)
			{
				// Same pair of Image writes as in maxUpdate, with a different constant before
				// _Alpha is subtracted.
				CanvasImage.material.SetFloat("_SrcBlend", 1395 - _Alpha);
				CanvasImage.material.SetFloat("_WaveTimeX", _EffectAmount);
			}
		}
		}
	}
}
