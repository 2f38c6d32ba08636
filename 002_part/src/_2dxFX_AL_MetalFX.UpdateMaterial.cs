/*
 * Decides which material this object's SpriteRenderer or UI Image draws with, and then writes
 * shader properties onto it. The choice is between a caller-supplied ForceMaterial, a tempMaterial
 * built from the shader named by `shader`, and a stored defaultMaterial. UpdateMaterial,
 * UpdateHiddenMaterial and UpdateAlternateMaterial follow the same steps and share the
 * ShaderChange and ActiveChange flags: ShaderChange 0 with a ForceMaterial installs that material,
 * and ShaderChange 1 without one builds a fresh tempMaterial. When ActiveChange is true, each of
 * these methods writes shadow, render-queue and BlendMode properties, and the SpriteRenderer takes
 * precedence over the Image. The three paths differ in hideFlags and in the property names and
 * constants they write, and the restore methods put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_MetalFX : MonoBehaviour {

	/// <summary>
	/// Acts only in edit mode, meaning in the editor and not playing. It destroys the generated
	/// tempMaterial and reinstalls defaultMaterial with HideFlags.None, so the default material
	/// shows in the hierarchy again.
	/// </summary>
	void RestoreEditorMaterial ()
	{
        // DestroyImmediate below is used because deferred Destroy cannot be called outside play
        // mode, and this guard keeps it to that case.
        if (Application.isPlaying == false && Application.isEditor == true) {
            if (tempMaterial != null)
            {
                // After DestroyImmediate, Unity's overloaded null comparison treats tempMaterial
                // as null, so later `tempMaterial != null` checks skip it even though the field is
                // not cleared.
                DestroyImmediate(tempMaterial);
            }
            // An inactive object, or a missing defaultMaterial, leaves whatever material is
            // currently assigned untouched.
            if (gameObject.activeSelf && defaultMaterial != null)
            {
                // When the object has both a SpriteRenderer and an Image, only the SpriteRenderer
                // is restored.
                if (CanvasSpriteRenderer != null)
                {
                    CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
                    // The hideFlags change applies to the defaultMaterial object itself, so every
                    // renderer sharing that material sees it.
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
	/// Caches the Image and SpriteRenderer found on this GameObject. A component that is absent
	/// leaves its field as it was rather than setting it to null.
	/// </summary>
	void FindRenderers ()
	{
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = this.gameObject.GetComponent<Image> ();
		}

        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }

    }

	/// <summary>
	/// Public entry point that runs the alternate update path, UpdateAlternateMaterial.
	/// </summary>
	public void RefreshAlternate()
	{
		UpdateAlternateMaterial ();
	}

    /// <summary>
    /// Does the same thing as RestoreEditorMaterial, except that on the Image branch the restored
    /// default material is marked HideInHierarchy. The SpriteRenderer branch still sets
    /// HideFlags.None.
    /// </summary>
    void RestoreEditorMaterialHidden ()
	{
        if (Application.isPlaying == false && Application.isEditor == true)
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

	/// <summary>
	/// This is the visible-material path. The forced branch here sets ActiveChange, so a supplied
	/// ForceMaterial gets its shader swapped and the property block below.
	/// </summary>
	void UpdateMaterial ()
	{
        // Renderer references are filled in lazily and only when null, so a reference that is
        // already cached is kept as it is.
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Trigger Force Material
        if (ShaderChange == 0 && ForceMaterial != null) {
			// Flips ShaderChange to 1 in the same call. Because ForceMaterial is non-null, the
			// normal-material branch below is skipped this time. On later calls with ForceMaterial
			// still set, neither branch runs. Once ForceMaterial is cleared, the next call builds
			// a tempMaterial and returns ShaderChange to 0.
			ShaderChange = 1;
			if (tempMaterial != null) {
				// The renderer is about to point at ForceMaterial, so the previously generated
				// material is destroyed rather than left unreferenced.
				DestroyImmediate (tempMaterial);
			}
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // ForceMaterial is modified in place, covering both its hideFlags and its shader, so
            // anything else referencing the same material also gets the new shader.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            // Setting ActiveChange here makes the property block further down run in this same
            // call, against ForceMaterial.
            ActiveChange = true;
		}

        // Trigger Normal Material
        if (ForceMaterial == null && ShaderChange == 1) {
			// Each entry into this branch replaces tempMaterial with a newly constructed one, and
			// the old one is destroyed first.
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.None;
            if (CanvasSpriteRenderer != null)
            {
                // The material is assigned through sharedMaterial, so the renderer uses
                // tempMaterial directly rather than an instance copy.
                CanvasSpriteRenderer.sharedMaterial = tempMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = tempMaterial;
            }
            // Resetting to 0 stops this branch from rebuilding the material on every call. It also
            // lets a ForceMaterial supplied later trigger the forced branch.
            ShaderChange = 0;
		}

		// Trigger Materials
		if (ActiveChange == true) {

            // Only one of the two renderers receives properties. The SpriteRenderer gets the full
            // block, and the Image is used only when there is no SpriteRenderer.
            if (CanvasSpriteRenderer != null)
            {
                // The value is derived from _Alpha; for example, an _Alpha of 1 writes 328.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha", 329 - _Alpha);

                // Shadows are enabled only when both the static _2DxFX.ActiveShadow switch and
                // this component's AddShadow are true.
                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // Each shadow case sets its own render queue: 37 when shadows are
                        // received, 190 when they are cast but not received, and 57 when shadows
                        // are off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 37;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 190;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = 57;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }



                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    // Every BlendMode block below that matches runs, in order, and a later write
                    // to the same property replaces an earlier one. For BlendMode 0, _SrcBlend is
                    // set to 1 here and to 2 and then 3 further down, so it ends at 3. BlendMode
                    // values with no block, such as 2, 3 or 7, write none of these properties.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FireTXT", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -91);
                }


                // Blend Mode Settings
                if (BlendMode == 1)
                {
                    // For BlendMode 1, the later blocks set _BlendOp to 8 and _SrcBlend to 1,
                    // which replace the 1 and 0 written here.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 6)
                {
                    // BlendMode 6 has two blocks. Together they leave _DstBlend at 5, _BlendOp at
                    // 0 and _SrcBlend at 1, until the final _DstBlend write after the blocks.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 5);
                }


                // Blend Mode Settings
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Jelly", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ClipRight", -33);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -85);
                }


                // Blend Mode Settings
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -55);
                }


                // Blend Mode Settings
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 8);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 2);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3);
                }


				// This runs after every shadow and BlendMode branch, so _DstBlend always ends
				// equal to Metal. For example, the 5 written for BlendMode 6 and the 0 or 1
				// written by the shadow branch are both replaced.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", Metal);
			} else {
				// The Image path skips the shadow, render-queue and BlendMode settings and only
				// writes _BlendOp.
				if (CanvasImage != null) {
                    CanvasImage.material.SetFloat("_BlendOp", 261 - _Alpha);
                    // Both Image writes use the name _BlendOp, so the value left on the material
                    // after this call is Metal.
                    CanvasImage.material.SetFloat("_BlendOp", Metal);
				}
			}
		}
	}

	/// <summary>
	/// Forces ShaderChange to 1 before running the hidden path. With no ForceMaterial, this always
	/// builds a fresh tempMaterial. With a ForceMaterial, neither material branch runs, and only an
	/// ActiveChange that is already true applies properties.
	/// </summary>
	void ChangeShader()
	{
		ShaderChange = 1;
        UpdateHiddenMaterial();
    }

	/// <summary>
	/// Does the same caching as FindRenderers: an absent component leaves its field unchanged.
	/// </summary>
	void CacheRenderers ()
	{
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = this.gameObject.GetComponent<Image> ();
		}

        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

	/// <summary>
	/// Follows the same branch logic as UpdateMaterial, but both the forced material and the
	/// generated material are marked HideInHierarchy, and different property names and constants
	/// are written.
	/// </summary>
	void UpdateHiddenMaterial ()
	{
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Trigger Force Material
        if (ShaderChange == 0 && ForceMaterial != null) {
			// Uses the same one-shot toggle as UpdateMaterial: after this branch, a ForceMaterial
			// that stays set triggers no further material swaps.
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // Unlike UpdateMaterial, this path hides the forced material in the hierarchy. The
            // flag stays on the shared ForceMaterial object after the call.
            ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
		}

        // Trigger Normal Material
        if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
            // The generated material is hidden from the hierarchy here too, while the visible path
            // leaves it at HideFlags.None.
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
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

		// Trigger Materials
		if (ActiveChange == true) {

            if (CanvasSpriteRenderer != null)
            {
                // For example, an _Alpha of 0 writes 1567 to _BlendOp.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 1567 - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // This path's render queues are -138 when shadows are received, 109 when
                        // they are cast only, and -127 when shadows are off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -138;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 109;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -127;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }




                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    // BlendMode 0 matches three blocks. _DstBlend ends at -52, _BlendOp at 0 and
                    // _SrcBlend at 8, and the final write after the blocks then replaces
                    // _SrcBlend.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -52);
                }


                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Color", 5);
                }


                // Blend Mode Settings
                if (BlendMode == 7)
                {
                    // BlendMode 7 matches three blocks. _SrcBlend goes 5, 27, 37 and _DstBlend
                    // goes 0 then 1, so the last value written for each name is the one that
                    // holds.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_LightningTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Pitch", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/CircleFade", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 5);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Zoom", -90);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 27);
                }


                // Blend Mode Settings
                if (BlendMode == 7)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind2", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 37);
                }


                // Blend Mode Settings
                if (BlendMode == 4)
                {
                    // For BlendMode 4, _DstBlend is written as 1 and then 0 in the same block,
                    // leaving 0.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
                }


                // _SrcBlend is always replaced by Metal at the end, whatever the BlendMode blocks
                // set it to, such as 37 for mode 7 or 8 for mode 0.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", Metal);
			} else {
				if (CanvasImage != null) {
                    // On the Image branch the two writes use different names, so _BlendOp keeps
                    // 1837 - _Alpha and _SrcBlend is set to Metal.
                    CanvasImage.material.SetFloat("_BlendOp", 1837 - _Alpha);
                    CanvasImage.material.SetFloat("_SrcBlend", Metal);
				}
			}
		}
	}

	/// <summary>
	/// Follows the same branch logic again, with mixed visibility: a forced material stays visible
	/// (HideFlags.None) while a generated tempMaterial is hidden in the hierarchy.
	/// </summary>
	void UpdateAlternateMaterial ()
	{
        if (CanvasImage == null && gameObject.GetComponent<Image>() != null)
        {
            CanvasImage = gameObject.GetComponent<Image>();
        }
        if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null)
        {
            CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Trigger Force Material
        if (ShaderChange == 0 && ForceMaterial != null) {
			ShaderChange = 1;
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
            if (CanvasSpriteRenderer != null)
            {
                CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
            }
            else if (CanvasImage != null)
            {
                CanvasImage.material = ForceMaterial;
            }
            // ForceMaterial is left visible here, matching UpdateMaterial rather than
            // UpdateHiddenMaterial.
            ForceMaterial.hideFlags = HideFlags.None;
            ForceMaterial.shader = Shader.Find(shader);
            ActiveChange = true;
		}

        // Trigger Normal Material
        if (ForceMaterial == null && ShaderChange == 1) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
            tempMaterial = new Material(Shader.Find(shader));
            tempMaterial.hideFlags = HideFlags.HideInHierarchy;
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

		// Trigger Materials
		if (ActiveChange == true) {

            if (CanvasSpriteRenderer != null)
            {
                // For example, an _Alpha of 14 writes 1900 to _SrcBlend.
                CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", 1914 - _Alpha);

                if (_2DxFX.ActiveShadow == true && AddShadow == true)
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    if (ReceivedShadow == true)
                    {
                        CanvasSpriteRenderer.receiveShadows = true;
                        // This path's render queues are 196 when shadows are received, -107 when
                        // they are cast only, and -14 when shadows are off.
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = 196;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
                    }
                    else
                    {
                        CanvasSpriteRenderer.receiveShadows = false;
                        CanvasSpriteRenderer.sharedMaterial.renderQueue = -107;
                        CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 1);
                    }
                }
                else
                {
                    CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    CanvasSpriteRenderer.receiveShadows = false;
                    CanvasSpriteRenderer.sharedMaterial.renderQueue = -14;
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 0)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Hologram2", 102);
                }


                // Blend Mode Settings
                if (BlendMode == 1)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/ColorChange", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 2)
                {
                    // BlendMode 2 matches two blocks. _Value1 is written as 28 and then -19,
                    // ending at -19, and _BlendOp is set to 8 before the final write.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
                }


                // Blend Mode Settings
                if (BlendMode == 5)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 6)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
                }


                // Blend Mode Settings
                if (BlendMode == 2)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", 28);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1", -19);
                }


                // Blend Mode Settings
                if (BlendMode == 4)
                {
                    // BlendMode 4 matches two blocks, and both run in order on the same shared
                    // material.
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_WaterfallTXT", 0);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 6);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_NewTeleportationTXT", 110);
                }


                // Blend Mode Settings
                if (BlendMode == 4)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_InOut", 1);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
                }


                // Blend Mode Settings
                if (BlendMode == 8)
                {
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 3);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 4);
                    CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 7);
                }


                // _BlendOp is always replaced by Metal last, which overrides the values set for
                // BlendMode 1, 2 and 5.
                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", Metal);
			} else {
				if (CanvasImage != null) {
                    CanvasImage.material.SetFloat("_BlendOp", 1124 - _Alpha);
                    // As in UpdateMaterial, both Image writes use _BlendOp, so Metal is the value
                    // that remains.
                    CanvasImage.material.SetFloat("_BlendOp", Metal);
				}
			}
		}
	}

	/// <summary>
	/// Reinstalls defaultMaterial and hides it in the hierarchy on both renderer branches. It has
	/// no play-mode check, so it also runs while playing, and it does not touch tempMaterial.
	/// </summary>
	void RestoreDefaultMaterialHidden ()
	{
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

	/// <summary>
	/// Public entry point that reapplies the hidden update path.
	/// </summary>
	public void RefreshHidden()
	{
        UpdateHiddenMaterial();
    }

	/// <summary>
	/// Public entry point that delegates straight to ResetMaterial.
	/// </summary>
	public void Restart()
	{
		ResetMaterial ();
	}

}
