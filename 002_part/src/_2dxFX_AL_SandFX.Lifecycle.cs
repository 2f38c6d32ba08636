/*
 * Chooses the material that a SpriteRenderer or UI Image on the same GameObject draws with, and
 * writes the effect's settings into it. Awake, and later OnEnable and Update, cache the two
 * renderer kinds. Start and Reset install either the supplied ForceMaterial or a new tempMaterial
 * built from the shader name, and OnDisable swaps in a plain Sprites/Default material.
 * ShaderChange is a flag shared by OnEnable and Update that decides when tempMaterial is rebuilt.
 * ActiveChange gates the writes of _Alpha, Sand, shadow, render-queue and BlendMode values, and
 * the SpriteRenderer takes priority over the Image whenever both exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public partial class _2dxFX_AL_SandFX: MonoBehaviour
{
	/// <summary>
	/// Caches both renderer kinds. Either may stay null, so every later method checks both before
	/// using them.
	/// </summary>
	void Awake()
	{
		if (gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}


	}

	void OnEnable()
	{

		// Fetches a component only when the cached reference is missing, so a component added
		// after Awake is picked up on the next enable.
		if (CanvasImage == null && gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}


		// With a ForceMaterial and ShaderChange at 0, any leftover tempMaterial is destroyed, and
		// the supplied material is installed with its shader looked up again by name. ShaderChange
		// stays 0, so this runs on every enable.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}

			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// Without a ForceMaterial, a fresh instance is built from the shader after destroying the
		// old one. Setting ShaderChange to 1 makes the next Update rebuild it once more and reset
		// the flag.
		if (ForceMaterial == null && ShaderChange == 0)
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

			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 1;
		}


		// Runs only while ActiveChange is set. Start clears it when there is no ForceMaterial, and
		// Reset sets it.
		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null)
			{
				// These writes go through sharedMaterial, so with a ForceMaterial they change the
				// asset itself and reach every renderer that uses it.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", 643 - _Alpha);

				// Shadows need both the static _2DxFX.ActiveShadow switch and this component's
				// AddShadow. Otherwise casting and receiving are both switched off.
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						// 2000 + 105 - 2000 leaves a render queue of 105. The other two branches
						// work out to -72 and -158 the same way.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + 105 - 2000;
						CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340154640151D394B2F3B33393B", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + -72 - 2000;
						CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340154640151D472D31333C3D3C", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + -158 - 2000;
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B3443401C1C4D00050B130B0D0C08", 1);
				}


				// The BlendMode blocks are independent ifs run in order, so when a value matches
				// several blocks, the last write to a key wins. For example, BlendMode 4 writes 5,
				// -69 and then 0 to one key, which ends at 0. A mode with no block leaves those
				// properties unchanged.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("080D1F02090D07", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("14751A410E395C5859", 105);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("110E3A3C170D17", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("193E334034", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("14710B151F0F1118", 0);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F115440040C051B18320F07080C080F5B6967082D3D2C", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("04143F00081B2929160031332F312635", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("11103944070D2024", 1);
				}

				if (BlendMode == 7)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0D29281C000947490609", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1A4069644855243910210A064E", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("040B0A430F0B0A2E212110082F", 1);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("110E3A3C170D17", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0D161538241A12014F787D5E2317121826", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340174F4F0C19", 1);
				}

				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340194D050909", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340154640151D394B2F3D11130F", 69);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340194D050909", -69);

				}

				if (BlendMode == 4)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340194D050909", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("14710B151F0F1118", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", -126);

				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("193E331C1A1314253A2F161B", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0D161538241A12014F787D5E2317121826", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1615071D32312A322B291D3B0B0B0B20", 1);
				}

				if (BlendMode == 3)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0B170E0818", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("080D1F02090D07", 2);
				}

				// This is the same _Z key written at the top of the block, so after OnEnable _Z
				// holds Sand rather than the _Alpha-based value.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z", Sand);
			}

			else if (CanvasImage != null)
			{
				// The Image path skips shadows and blend modes and writes only two floats. For
				// example, _Alpha = 1 gives 1631 - 1 = 1630.
				CanvasImage.material.SetFloat("080D1F02090D07", 1631 - _Alpha);
				CanvasImage.material.SetFloat("0F1B344340154640151D394B2F3D11130F", Sand);
			}
		}
	}

    /// <summary>
    /// Unity calls this after animation writes this component's fields. The work is handed to
    /// ShaderControll only when ActiveUpdate is true.
    /// </summary>
    void OnDidApplyAnimationProperties()
    {
		if (ActiveUpdate == true)
		{
			ShaderControll();
		}
		
    }

    /// <summary>
    /// Unlike Start, this sets ActiveChange to true and leaves a ForceMaterial visible in the
    /// hierarchy. It returns right after assigning to the first renderer it finds, sprite first.
    /// </summary>
    void Reset()
	{
		// defaultMaterial is built only once and kept so that OnDisable has something to restore.
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			ActiveChange = true;

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				return;
			}

			if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
				return;
			}
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.None;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}

			if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
				return;
			}
		}
	}

	void OnDisable()
	{
		// activeSelf is still true when only this component is disabled, but false when this
		// GameObject itself is deactivated, in which case no restore happens. Nothing happens
		// either until Start or Reset has created defaultMaterial.
		if (gameObject.activeSelf == true && defaultMaterial != null)
		{
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				// The sprite path hides the restored material in the hierarchy, while the Image
				// path leaves it visible.
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else if (CanvasImage != null)
			{
				CanvasImage.material = defaultMaterial;
				CanvasImage.material.hideFlags = HideFlags.None;
			}
		}
	}

	/// <summary>
	/// Unity calls Start after the first OnEnable, so the material chosen here replaces the one
	/// OnEnable installed.
	/// </summary>
	void Start()
	{
		if (defaultMaterial == null)
		{
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));
		}

		if (ForceMaterial == null)
		{
			ActiveChange = false;

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				return;
			}

			if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
				return;
			}
		}
		else
		{
			ForceMaterial.shader = Shader.Find(shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}

			if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
				return;
			}
		}
	}

	/// <summary>
	/// Repeats OnEnable's component lookup and material selection every frame, then rewrites the
	/// properties with its own offsets and keys.
	/// </summary>
	void Update()
	{
		if (CanvasImage == null && gameObject.GetComponent<Image>())
		{
			CanvasImage = gameObject.GetComponent<Image>();
		}
		if (CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>())
		{
			CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}

		// While a ForceMaterial is set, ShaderChange stays 0, so this block reassigns the material
		// and looks up its shader again on every frame.
		if (ShaderChange == 0 && ForceMaterial != null)
		{
			ShaderChange = 0;
			if (tempMaterial != null)
			{
				DestroyImmediate(tempMaterial);
			}

			if (CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
			}

			else if (CanvasImage != null)
			{
				CanvasImage.material = ForceMaterial;
			}

			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader);
		}

		// This block picks up the ShaderChange = 1 left by OnEnable. It rebuilds tempMaterial once
		// and drops the flag to 0, so later frames skip it until the next enable.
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

			else if (CanvasImage != null)
			{
				CanvasImage.material = tempMaterial;
			}

			ShaderChange = 0;
		}

		if (ActiveChange)
		{
			if (CanvasSpriteRenderer != null)
			{
				// Here the offset is 1273 - _Alpha, so _Alpha = 0 writes 1273.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("193E335E0E0A0A1B0742040F051206323C410B121E1614092D3809101F0807", 1273 - _Alpha);

				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						// Across the three shadow branches, the render queue evaluates to 107, -24
						// and 101.
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + 107 - 2000;
						CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B344340154640151D3E2631351F091A1F333526592F221E1E30262B", 1);
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + -24 - 2000;
						CanvasSpriteRenderer.sharedMaterial.SetInt("0F115440040C051B18320F14332818202D202F", 0);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 2000 + 101 - 2000;
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", 0);
				}


				// BlendMode 0, 1 and 8 each have two blocks below, applied in order. For 8, the
				// key set to -100 in the first block ends at 3 after the later one.
				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("080D1F02090D07", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("533E3F15255B6B07151E7170757861727C7B537D6D6D5F7B6E557C575A5C", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F43412F06403F2C3C", 52);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("010B292A2610110A3736340F", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1A4069644855243910210A064E", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B341E011D1C0B140A2023203C272E", 0);
				}

				if (BlendMode == 6)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B341E011D1C0B140A2023203C272E", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0415523204141F2E333A1B211F", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("080D1F02090D07", 5);
				}

				if (BlendMode == 2)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("080D1F02090D07", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B341E011D1C0B140A2023203C272E", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1A4069644855243910210A064E", 1);
				}

				if (BlendMode == 5)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F43412F06403F2C3C", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F3E2631315B313E222232", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F3E2631351F091A1F333526", 0);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("180B1A1C23040F583B2D252F2A3A2121", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1E786E005C2517412E331A332F3301191D1E121A2518321B2B2F2A1F151F", -57);
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", -100);
				}

				if (BlendMode == 1)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("115347351F163A675D044C5E585B5F5A49", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F43412F06403F2C3C", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1A4069644855243910210A064E", 64);
				}

				if (BlendMode == 0)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B341E011D1C0B140A2023203C272E", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0F1B341E011D1C0B140A2023203C272E", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt("1B5962557241382964242B2E2D350F0D09", 1);
				}

				if (BlendMode == 8)
				{
					CanvasSpriteRenderer.sharedMaterial.SetInt("021F141E", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt("010B292A2610110A3736340F", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt("0C0F0E313F161E4F163F43412F06403F2C3C", 8);

				}
				// Written after all the blend blocks, so Sand is refreshed every frame whatever
				// BlendMode is.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("080D1F02090D07", Sand);
			}

			else if (CanvasImage != null)
			{
				// As in OnEnable, the Image path writes only the alpha-derived float, here 1802 -
				// _Alpha, and Sand.
				CanvasImage.material.SetFloat("1B5F60555525253E2D204B221113310F2F2F003E4C490C0E070A081B24173627312F1C44", 1802 - _Alpha);
				CanvasImage.material.SetFloat("0C0F0E313F0D0928391B2C0812030F02101216100F1109120D37343C432A1A2F422F", Sand);
			}
		}
	}
}
