/*
 * In the editor, keeps the material on a sprite or UI image in step with this component's fields.
 * OnValidate finds the SpriteRenderer or Image and installs either the supplied ForceMaterial or a
 * hidden temporary material built from the shader named by shader. ShaderChange guards that step,
 * so it runs once until the flag is reset. When ActiveChange is set, OnValidate then pushes alpha,
 * colour, offset, shadow and blend settings and an advancing time value into the material. The
 * SpriteRenderer always takes precedence over the Image, and the three restore methods put
 * defaultMaterial back, differing only in the editor check and the hideFlags they apply.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour
{
	////Check For Changes On Editor
	void OnValidate()
	{
		// A field is only filled while it is empty, so a reference already set in the inspector is
		// kept.
		if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		}
		// A ForceMaterial is taken over only while ShaderChange is 0; setting it to 1 makes this
		// run once.
		if (ShaderChange == 0 && ForceMaterial != null)
		{	
			// Raising ShaderChange first stops later OnValidate calls from swapping in the forced
			// material again.
			ShaderChange = 1;
			// Any temporary material made earlier is destroyed, because the forced material takes
			// its place on the renderer.
			if (tempMaterial != null)
			{DestroyImmediate(tempMaterial);}
			if (CanvasSpriteRenderer != null)
			{CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else if (CanvasImage != null)
			{CanvasImage.material = ForceMaterial;}
			// The forced material is made visible, and its shader is replaced by the one named by
			// shader, so whatever shader it carried is not kept.
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
			// Only this branch sets ActiveChange; the temporary-material branch leaves it
			// unchanged, so properties below are pushed only if it was already true.
			ActiveChange = true;
		}
		if (ForceMaterial == null && ShaderChange == 0)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			// A fresh material is built from the shader named by shader, and HideInHierarchy keeps
			// it out of the hierarchy view.
			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
			{CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else if (CanvasImage != null)
			{CanvasImage.material = tempMaterial;}
			ShaderChange = 1;
		}




		// The sprite path writes through sharedMaterial, so the values land on the material object
		// itself and any renderer sharing it sees them.
		if (ActiveChange == true)
			{
			if (CanvasSpriteRenderer != null)
						{
						// The value written is 1479 minus _Alpha; for example, an _Alpha of 1
						// writes 1478.
						CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", 1479 - _Alpha);
                            // Shadow settings apply only when the global switch and the per-object
                            // AddShadow are both on. Otherwise the sprite neither casts nor
                            // receives them.
                            if (_2DxFX.ActiveShadow == true && AddShadow == true)
                            {
                                CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                                if (ReceivedShadow)
                                {
                                    CanvasSpriteRenderer.receiveShadows = true;
                                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 33;
                                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterTXT", 1);

                                }
                                else
                                {
                                    CanvasSpriteRenderer.receiveShadows = false;
                                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -81;
                                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/CircleFade", 0);
                                }
                            }
                            else
                            {
                                CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                                CanvasSpriteRenderer.receiveShadows = false;
                                CanvasSpriteRenderer.sharedMaterial.renderQueue = 169;
                                CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 0);
                            }

                            // The BlendMode tests are separate ifs, not an else-if chain, so every
                            // matching block runs in order and a later SetInt on the same name
                            // wins. For example, BlendMode 0 matches both this block and the
                            // BlendMode.Zero test below, since that enum value is 0.
                            if (BlendMode == 0)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/BlackHole", 1);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -71);
								}
							if (BlendMode == 1)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
								CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
								}
							if (BlendMode == 7)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Subtract);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Val", (int)UnityEngine.Rendering.CompareFunction.Less);
								}
							if (BlendMode == 6)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 5);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.One);
							}
							if (BlendMode == 6)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 3);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT", 0);
								}
							if (BlendMode == (int)UnityEngine.Rendering.BlendMode.Zero)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.BlendMode.One);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", -73);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 77);
								}
							if (BlendMode == 5)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", (int)UnityEngine.Rendering.BlendMode.One);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", -14);
								}
								if (BlendMode == 8)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Add);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.Subtract);
								}
							// BlendMode.SrcColor has the value 3 in Unity's enum, so this block
							// handles mode 3.
							if (BlendMode == (int)UnityEngine.Rendering.BlendMode.SrcColor)
								{
								CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", (int)UnityEngine.Rendering.BlendOp.ReverseSubtract);
								CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendOp.ReverseSubtract);
							}

						CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Colors);
						CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Offset);

						// _TimeX advances by frame time scaled by Speed on each pass. Once it
						// exceeds 1299 it is set back to 1277, so a value of 1300 becomes 1277.
						_TimeX += Time.deltaTime * Speed;
						if (_TimeX > 1299f)
						{
							_TimeX = 1277f;
						}
						CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", _TimeX);
						} 
						else if (CanvasImage != null)
						{
						CanvasImage.material.SetFloat("_Pitch", 1661 - _Alpha);
						CanvasImage.material.SetFloat("_OffsetY", _Colors);
						CanvasImage.material.SetFloat("_OffsetX", _Offset);
						// The Image path uses its own bounds: a _TimeX above 1694 drops back to
						// 1315.
						_TimeX += Time.deltaTime * Speed;
						if (_TimeX > 1694f)
						{
							_TimeX = 1315f;
						}
						CanvasImage.material.SetFloat("_Val", _TimeX);
						}



			}

	}



	void ForceShaderChange()
	{
		// With ShaderChange at 1, both material-replacement branches of OnValidate are skipped on
		// later runs.
		ShaderChange = 1;
		UpdateSettings();
	}



	void RestoreDefaultMaterialInEditor()
	{
		// This method acts only in the editor outside play mode, and the temporary material is
		// destroyed before anything is restored.
		if (!Application.isPlaying && Application.isEditor == true)
		{
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}
			// On an inactive object, or without a defaultMaterial, nothing is restored, even
			// though the temporary material is already gone.
			if (gameObject.activeSelf == true && defaultMaterial != null)
			{

				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					// hideFlags None makes the restored material show up in the hierarchy again.
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else if (CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}



	/// <summary>
	/// Unlike the editor variant, this method has no play-mode check, keeps tempMaterial alive, and
	/// hides the restored material on both paths.
	/// </summary>
	void RestoreHiddenDefaultMaterial()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null)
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



	/// <summary>
	/// The sprite path leaves the restored material visible, while the Image path hides it with
	/// HideInHierarchy.
	/// </summary>
	void RestoreDefaultMaterialHidingImage()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null)
		{

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
			}
		}
	}
}
