/*
 * Swaps the material on this object's SpriteRenderer or UI Image for one built from the shader
 * named in shader. It then writes _Alpha, _Offset, shadow settings, a render queue and
 * BlendMode-specific integers into that material. UpdateEffect, RefreshEffect and ApplyEffect
 * follow one flow: cache the two components, install ForceMaterial or a new tempMaterial depending
 * on ShaderChange, then write properties while ActiveChange is true. The SpriteRenderer wins over
 * the Image in every write. StartEffect and RestartEffect set ShaderChange before calling
 * PixelUpdate, and the three editor-only restore methods destroy tempMaterial and put
 * defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

/// @cond

[System.Serializable]
[ExecuteInEditMode, AddComponentMenu("2DxFX/Advanced Lightning/Pixel")]
public partial class _2dxFX_AL_Pixel : MonoBehaviour
{
    /// <summary>
    /// When set, this material is installed instead of a generated one, and its shader is replaced
    /// by the one named in shader, so the material object itself is changed.
    /// </summary>
    [HideInInspector]
    public Material ForceMaterial;
    [HideInInspector]
    public bool ReceivedShadow;
    /// <summary>
    /// Selects which groups of SetInt calls run in the three update methods; a value with no
    /// matching block gets only the common float, shadow and texture writes.
    /// </summary>
    [HideInInspector]
    public int BlendMode;
    /// <summary>
    /// In UpdateEffect, 0 means a material still has to be installed and 1 means it is done.
    /// RefreshEffect and ApplyEffect install ForceMaterial from 0, but rebuild tempMaterial from 1
    /// and then set the flag back to 0.
    /// </summary>
    [HideInInspector]
    public int ShaderChange;
    /// <summary>
    /// Created from the shader name when no ForceMaterial is set. This component destroys it before
    /// building a replacement, before installing ForceMaterial and in the restore methods.
    /// </summary>
    private Material tempMaterial;
    /// <summary>
    /// Put back by the three restore methods; each of them skips the restore when this is null.
    /// </summary>
    private Material defaultMaterial;

    /// <summary>
    /// Both component fields are filled on first use by each update method. When an Image and a
    /// SpriteRenderer are both present, every material write goes to the SpriteRenderer.
    /// </summary>
    private Image CanvasImage;
    private SpriteRenderer CanvasSpriteRenderer;

    /// <summary>
    /// start effect.
    /// </summary>
	private void StartEffect()
    {
		// Resetting to 0 before PixelUpdate returns the install steps to their starting state: any
		// of the three update methods installs ForceMaterial when it sees 0, and UpdateEffect also
		// builds a tempMaterial from 0.
		ShaderChange = 0;
		PixelUpdate ();
    }

    /// <summary>
    /// update the effect.
    /// </summary>
    private void UpdateEffect()
    {
		// Each lookup runs only while the cached field is null, so a component added later is
		// still found on a later call; when it is absent, GetComponent returns null and the field
		// stays null.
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

		// Forced-material install; it runs once per reset of ShaderChange to 0, because it sets
		// the flag to 1 right away.
		if (ShaderChange == 0)
        {
			if (ForceMaterial != null)
            {
				ShaderChange = 1;

				// DestroyImmediate frees the material at once, which also works outside play mode.
				// The field keeps the destroyed reference, and Unity's != null comparison then
				// treats it as null.
				if (tempMaterial != null)
                {
					DestroyImmediate(tempMaterial);
				}

				// sharedMaterial is assigned, so every renderer using the same material sees the
				// property writes below.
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

                // Here the forced material is hidden from the hierarchy, while RefreshEffect and
                // ApplyEffect leave it visible with HideFlags.None.
                ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
				ForceMaterial.shader = Shader.Find (shader);
				ActiveChange = true;
			}
		}

		// Generated-material path, taken only with no ForceMaterial and ShaderChange still 0.
		// After it sets 1, later calls keep the same tempMaterial until the flag goes back to 0.
		if (ForceMaterial == null)
        {
			if (ShaderChange == 0)
            {
				if (tempMaterial != null)
                {
					DestroyImmediate (tempMaterial);
				}

				// The new material exists only in memory and lives until the next rebuild, an
				// install of ForceMaterial or a restore method destroys it.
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

				ShaderChange = 1;
			}
		}

		// Property writes happen only while ActiveChange is true. The generated-material path
		// above does not set it, so there the writes depend on the value ActiveChange already has
		// on entry.
		if (ActiveChange)
        {
			if (CanvasSpriteRenderer != null)
            {
				// The float written is 472 minus _Alpha, so an _Alpha of 100 gives 372 and an
				// _Alpha of 472 gives 0.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", 472f - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Offset);

				// Shadows need both _2DxFX.ActiveShadow and this component's AddShadow; if either
				// is false, the renderer stops casting and receiving shadows.
				if (_2DxFX.ActiveShadow && AddShadow)
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					// The two ReceivedShadow checks are exact opposites, so exactly one render
					// queue and flag is written.
					if (ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -149;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
					}
					if (!ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -146;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					}
				}
                else
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -13;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}

				// The BlendMode blocks run in source order and several test the same value, so the
				// last write to a name wins. With BlendMode 1, _BlendOp goes 1, 1, 111, 0 and ends
				// at 0, _DstBlend goes 6, 3, 0 and ends at 0, and Sprites/Default ends at 3.
				if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color1", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 97);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/HSV", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
				}

				// With BlendMode 8, _SrcBlend is set to 5 and then 0, and _DstBlend to 6 and then
				// 1, so they end at 0 and 1.
				if (BlendMode == 8)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("TValue", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
				}

				if (BlendMode == 8)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", -99);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/IcedFX", 12);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 111);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeX", 0);
				}

				if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 7);
				}

				// mipMapBias and filterMode belong to the sprite's texture, so the change reaches
				// every sprite drawn from that texture, not only this renderer.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 734f;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
				}
			}
            else
            {
				// With no SpriteRenderer, only the two floats reach the Image's material; shadows,
				// render queue, BlendMode and texture settings are skipped.
				if (CanvasImage != null)
                {
					CanvasImage.material.SetFloat ("_Distortion", _Alpha);
					CanvasImage.material.SetFloat ("_OffsetX", _Offset);
				}
			}
		}
	}

    /// <summary>
    /// update the effect.
    /// </summary>
	private void RefreshEffect()
    {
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

		// Same forced-material install as in UpdateEffect, but the forced material is given
		// HideFlags.None.
		if (ShaderChange == 0)
        {
			if (ForceMaterial != null)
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
				// Setting ActiveChange here lets the property block below write to a forced
				// material that was just applied.
				ActiveChange = true;
			}
		}

		// When ShaderChange is 1, tempMaterial is rebuilt once and the flag goes back to 0. Later
		// calls then keep the current tempMaterial until something sets the flag to 1 again, as
		// RestartEffect does.
		if (ForceMaterial == null)
        {
			if (ShaderChange == 1)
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
		}

		if (ActiveChange)
        {
			if (CanvasSpriteRenderer != null)
            {
				// The float written is 1633 minus _Alpha, so an _Alpha of 33 gives 1600.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", 1633f - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", _Offset);

				// The render queue here depends on the shadow state: 182 when receiving shadows,
				// 145 when only casting, and -160 with shadows off.
				if (_2DxFX.ActiveShadow && AddShadow)
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 182;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetX", 1);
					}

					if (!ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 145;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					}
				}

                else
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -160;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}

				if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", -47);
				}

				// With BlendMode 1, _Distortion and _DstBlend each end at 0 because the second
				// write replaces the first; the later BlendMode 1 block then sets _DstBlend to 0
				// again.
				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Inside", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
				}

				// BlendMode 6 writes _BlendOp four times across two blocks (5, 1, 0, 5), so it
				// ends at 5, and _Alpha ends at 90.
				if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/BurnFX", 1);
				}

				if (BlendMode == 3)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", -20);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", -30);
				}

				if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 90);
				}

				if (BlendMode == 5)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}

				if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}
				
				// Same texture-wide change as in UpdateEffect, with a bias of 1805 and point
				// filtering.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1805f;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
				}
			}
            else
            {
				// The Image path writes only these two floats to the Image's material.
				if (CanvasImage != null)
                {
					CanvasImage.material.SetFloat ("_SrcBlend", _Alpha);
					CanvasImage.material.SetFloat ("_ColorB", _Offset);
				}
			}
		}
	}

    /// <summary>
    /// update the effect.
    /// </summary>
    private void ApplyEffect()
    {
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

		if (ShaderChange == 0)
        {
			if (ForceMaterial != null)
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
				ActiveChange = true;
			}
		}

		// Rebuilds tempMaterial only when ShaderChange is 1 and then sets the flag to 0, the same
		// as in RefreshEffect.
		if (ForceMaterial == null)
        {
			if (ShaderChange == 1)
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
		}

		if (ActiveChange)
        {
			if (CanvasSpriteRenderer != null)
            {
				// The float written is 1332 minus _Alpha, so an _Alpha of 32 gives 1300.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("Sprites/Default", 1332f - _Alpha );
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DistanceX", _Offset);

				if (_2DxFX.ActiveShadow && AddShadow)
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

					if (ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -89;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					}

					if (!ReceivedShadow)
                    {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 169;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					}
				}
                else
                {
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 103;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}

				// With BlendMode 0, _SrcBlend is set to 0 and then -73, so it ends at -73.
				if (BlendMode == 0)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/MetalFX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", -73);
				}

				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}

				// BlendMode 4 runs two blocks: _SrcBlend is 1 in both, _MainTex2 ends at 7,
				// _DstBlend at 1, _Offset at 4 and _BlendOp at 0.
				if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				if (BlendMode == 2)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Posterize", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 0);
				}

				if (BlendMode == 4)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
				}

				if (BlendMode == 7)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorR", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 12);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 48);
				}

				if (BlendMode == 6)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -21);
				}

				// With BlendMode 1, _DstBlend goes 0, 4, 1 and ends at 1.
				if (BlendMode == 1)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}

				// With BlendMode 5, _DstBlend ends at 7 after first being set to 6.
				if (BlendMode == 5)
                {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 2);
				}
				
				// Unlike the other two update methods, this one gives the shared texture bilinear
				// filtering and a bias of 852.
				if (CanvasSpriteRenderer.sprite != null)
				{
					GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 852f;
					GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Bilinear;
				}
			}
            else
            {
                if (CanvasImage != null)
                {
                    CanvasImage.material.SetFloat("_BlendOp", _Alpha);
                    CanvasImage.material.SetFloat("_DstBlend", _Offset);
                }
            }
		}
	}

    /// <summary>
    /// start effect.
    /// </summary>
    private void RestartEffect()
    {
        // Setting 1 makes RefreshEffect and ApplyEffect rebuild tempMaterial on their next run
        // when ForceMaterial is null, while UpdateEffect skips both install steps.
        ShaderChange = 1;
        PixelUpdate();
    }

    /// <summary>
    /// Runs PixelUpdate without touching ShaderChange.
    /// </summary>
    public void CallUpdate()
    {
        PixelUpdate();
    }

    private void UpdateWhenActive()
    {
		// Nothing happens while ActiveUpdate is false.
		if (ActiveUpdate)
        {
			PixelUpdate ();
		}
    }

    private void RestoreDefaultMaterial()
    {
        // Acts only in the editor outside play mode; in a built player or during play, the current
        // material and tempMaterial are left as they are.
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            // The swap back needs an active GameObject and a non-null defaultMaterial; without
            // both, only tempMaterial is destroyed.
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // The hide flag is set on defaultMaterial itself, through the renderer
                    // property that now refers to it.
                    CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
                }
                else if (CanvasImage != null)
                {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
                }
            }
        }
    }

    private void ReleaseMaterial()
    {
        // Same steps and hide flags as RestoreDefaultMaterial.
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            if (gameObject.activeSelf && defaultMaterial != null)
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
    }

    private void ResetMaterial()
    {
        if (!Application.isPlaying && Application.isEditor)
        {
            if (tempMaterial != null)
            {
                DestroyImmediate(tempMaterial);
            }

            if (gameObject.activeSelf && defaultMaterial != null)
            {
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // Unlike the other two restore methods, the SpriteRenderer's restored material
                    // is left visible with HideFlags.None, while an Image's is still hidden.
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
}
/// @endcond
