/*
 * Puts an effect material on the SpriteRenderer or UI Image of the same GameObject and writes
 * effect settings into it. Update and CanvasUpdate share a latch, ShaderChange: while it is 0,
 * they install ForceMaterial or, failing that, build a temporary material from the shader named by
 * `shader`, then set the latch to 1 so later passes keep that material. When ActiveChange is set,
 * the sprite path writes shadow, render-queue and BlendMode-dependent values and returns, while
 * the Image path writes two floats. OnEnable clears the latch, and the disable, destroy and quit
 * handlers put defaultMaterial back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Rendering;

public partial class _2dxFX_AL_Pixel : MonoBehaviour
{
	void Update ()
	{
		// Components are fetched only while the cached field is null, so a reference that is
		// already set is kept even if another one could be found.
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
		// The latch means ForceMaterial is installed once after each OnEnable, not every frame.
		if (ShaderChange == 0) {
			if (ForceMaterial != null) {
				ShaderChange = 1;
				if (tempMaterial != null) {
					// Destroys any earlier temporary material so that it does not stay behind once
					// ForceMaterial replaces it.
					DestroyImmediate (tempMaterial);
				}
				// The SpriteRenderer wins: if both components exist, the Image's material is left
				// alone.
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}
				else if (CanvasImage != null) {
					CanvasImage.material = ForceMaterial;
				}
				ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
				ForceMaterial.shader = Shader.Find (shader);
				// Setting ActiveChange here lets the parameter block below run in this same pass.
				ActiveChange = true;
			}
		}
		// The branch above has already set the latch to 1, so this one runs only when there is no
		// ForceMaterial. It builds a new material each time the latch is reset and destroys the
		// previous one first.
		if (ForceMaterial == null && ShaderChange == 0) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}
		// In this file, Update is the only method that sets ActiveChange to true. Reset,
		// SetupMaterial, ResetMaterial and CanvasUpdate set it to false.
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				// The float is derived from _Alpha. For example, an _Alpha of 15 writes 1600.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", 1615 - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_ZoomY", _Offset);
				// Shadows need both the static _2DxFX.ActiveShadow switch and this component's
				// AddShadow.
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						// The render queue depends on the shadow case: 108 when shadows are
						// received, 5 when they are cast but not received, and -146 when shadows
						// are off.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 108;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 5;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					}
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -146;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				// These BlendMode checks are separate ifs, not else-ifs. Every block whose value
				// matches runs, in order, and a later SetInt on the same property overwrites an
				// earlier one. For BlendMode 0, _DstBlend ends at 2 and _Alpha at -27. Values with
				// no block, such as 2 or 3, set no integers here.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Size", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_SmokeTXT", -75);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/NewTeleportation", 0);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -27);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", -65);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/DestroyedFX", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_LightningTXT", 100);
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Frozen", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 0);
				}
				// This changes the sprite's texture object itself, so every renderer showing that
				// texture is affected. It also requires the SpriteRenderer to have a sprite
				// assigned.
				GetComponent<SpriteRenderer> ().sprite.texture.mipMapBias = 422f;
				GetComponent<SpriteRenderer> ().sprite.texture.filterMode = FilterMode.Bilinear;
				// Returning here keeps the Image branch from running when a SpriteRenderer is
				// present.
				return;
			}
			if (CanvasImage != null) {
				// For UI Images only the two floats are written. There are no shadow, queue or
				// blend settings.
				CanvasImage.material.SetFloat ("_OffsetX", _Alpha);
				CanvasImage.material.SetFloat ("_Alpha", _Offset);
			}
		}
	}

	void LateUpdate ()
	{
		// Per-frame work after Update runs only while ActiveUpdate is set.
		if (ActiveUpdate) {
			__BB_OBFUSCATOR_119 ();
		}
	}

	void OnEnable ()
	{
		// Clearing the latch and calling Update at once reinstalls the material on the frame the
		// component is enabled, not one frame later.
		ShaderChange = 0;
		Update ();
	}

	void OnDisable ()
	{
		// activeSelf is false when the GameObject itself is being deactivated. The default
		// material is restored only when just this component is disabled.
		if (gameObject.activeSelf == true && defaultMaterial != null) {
			if (CanvasSpriteRenderer != null) {
				// The sprite gets HideInHierarchy and returns early. The Image path below uses
				// HideFlags.None.
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				return;
			}
			if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	/// <summary>
	/// Installs a material at once without touching ShaderChange. If the latch is still 0, the next
	/// Update can replace it again.
	/// </summary>
	void Reset ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("_SrcBlend"));
		}
		if (ForceMaterial == null) {
			// Clearing ActiveChange stops the parameter writes until something sets it again.
			ActiveChange = false;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	void OnDestroy ()
	{
		// The cleanup runs only in the editor outside play mode.
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (gameObject.activeSelf == true && defaultMaterial != null) {
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
					return;
				}
				if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.None;
				}
			}
		}
	}

	void OnApplicationQuit ()
	{
		if (Application.isPlaying == false && Application.isEditor == true) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			if (gameObject.activeSelf == true && defaultMaterial != null) {
				// Unlike OnDestroy, this handler gives the sprite's restored material
				// HideFlags.None and the Image's HideInHierarchy.
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
					return;
				}
				if (CanvasImage != null) {
					CanvasImage.material = defaultMaterial;
					CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
				}
			}
		}
	}

	/// <summary>
	/// Follows the same steps as Reset but looks up a different literal shader name for
	/// defaultMaterial and gives the temporary material HideFlags.None.
	/// </summary>
	void SetupMaterial ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("_Z"));
		}
		if (ForceMaterial == null) {
			ActiveChange = false;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Matches Reset except that both the temporary material and ForceMaterial get HideFlags.None.
	/// </summary>
	void ResetMaterial ()
	{
		if (defaultMaterial == null) {
			defaultMaterial = new Material (Shader.Find ("_SrcBlend"));
		}
		if (ForceMaterial == null) {
			ActiveChange = false;
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
		} else {
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			} else if (CanvasImage != null) {
				CanvasImage.material = ForceMaterial;
			}
		}
	}

	/// <summary>
	/// Unlike the lazy lookup in Update, this overwrites the cached references whenever a component
	/// is found. A missing component leaves the old reference in place.
	/// </summary>
	void FindComponents ()
	{
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
	}

	void RefreshIfActive ()
	{
		// Delegates only while ActiveUpdate is set, the same gate that LateUpdate uses.
		if (ActiveUpdate) {
			__BB_OBFUSCATOR_114 ();
		}
	}

	/// <summary>
	/// Like Update, this sets the latch to 1 when a ForceMaterial is applied. The
	/// temporary-material branch then runs only while the latch is 0.
	/// </summary>
	void CanvasUpdate ()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
		if (ShaderChange == 0) {
			if (ForceMaterial != null) {
				ShaderChange = 1;
				if (tempMaterial != null) {
					DestroyImmediate (tempMaterial);
				}
				if (CanvasSpriteRenderer != null) {
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}
				else if (CanvasImage != null) {
					CanvasImage.material = ForceMaterial;
				}
				// Unlike Update, this leaves ForceMaterial visible (None) and clears ActiveChange,
				// so the parameter block below is skipped on the pass that installs it.
				ForceMaterial.hideFlags = HideFlags.None;
				ForceMaterial.shader = Shader.Find (shader);
				ActiveChange = false;
			}
		}
		if (ForceMaterial == null && ShaderChange == 0) {
			if (tempMaterial != null) {
				DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
			}
			else if (CanvasImage != null) {
				CanvasImage.material = tempMaterial;
			}
			ShaderChange = 1;
		}
		if (ActiveChange) {
			if (CanvasSpriteRenderer != null) {
				// For example, an _Alpha of 20 writes 900 here.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", 920 - _Alpha);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", _Offset);
				if (_2DxFX.ActiveShadow == true && AddShadow == true) {
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if (ReceivedShadow == true) {
						CanvasSpriteRenderer.receiveShadows = true;
						// The queues here are 118 when shadows are received, -176 when they are
						// cast only, and 109 when shadows are off. This table differs from
						// Update's.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 118;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					} else {
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -176;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
					}
				}
				else {
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = true;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 109;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
				}
				// This uses a different BlendMode table from Update. The ifs are again
				// independent, so BlendMode 1 runs two blocks and BlendMode 3 runs none.
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 28);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 1);
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 1);
				}
				if (BlendMode == 8) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}
				if (BlendMode == 5) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value4", -16);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 33);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 101);
				}
				if (BlendMode == 2) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 1);
				}
				if (BlendMode == 4) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DistanceX", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2", 7);
				}
				// Point filtering with a bias of 1191, where Update uses Bilinear with 422.
				// Whichever method ran last determines the texture's settings.
				GetComponent<SpriteRenderer> ().sprite.texture.mipMapBias = 1191f;
				GetComponent<SpriteRenderer> ().sprite.texture.filterMode = FilterMode.Point;
				return;
			}
			if (CanvasImage != null) {
				// _Alpha and _Offset go into different property names than in Update's Image path.
				CanvasImage.material.SetFloat ("_Distortion", _Alpha);
				CanvasImage.material.SetFloat ("_Z", _Offset);
			}
		}
	}

	/// <summary>
	/// Behaves exactly like FindComponents.
	/// </summary>
	void FindCanvasComponents ()
	{
		if (gameObject.GetComponent<Image> () != null) {
			CanvasImage = gameObject.GetComponent<Image> ();
		}
		if (gameObject.GetComponent<SpriteRenderer> () != null) {
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
	}

	/// <summary>
	/// Same restore as OnDisable, except the sprite's material gets HideFlags.None. Restoring still
	/// needs an active GameObject and a defaultMaterial.
	/// </summary>
	void RestoreDefaultMaterial ()
	{
		if (gameObject.activeSelf == true && defaultMaterial != null) {
			if (CanvasSpriteRenderer != null) {
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				return;
			}
			if (CanvasImage != null) {
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}
}
