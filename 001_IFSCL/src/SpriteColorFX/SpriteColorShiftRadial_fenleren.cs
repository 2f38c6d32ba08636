/*
 * Drives a radial colour-shift shader on a UI Image. On enable it loads the shader from Resources
 * and gives the Image a new material tagged by name, and then Update copies the scaled fields into
 * that material every frame. On disable the tagged material is swapped for a default sprite
 * material, and a missing Image or shader turns the component off.
 */
using UnityEngine;
using UnityEngine.UI;


namespace SpriteColorFX
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(Image))]
	[AddComponentMenu("Sprite Color FX/Color Shift Radial fenleren")]
	public sealed class SpriteColorShiftRadial_fenleren : MonoBehaviour
	{
		public float strength;
		public float noiseAmount;
		public float noiseSpeed;
		Image imageUI;

		void OnEnable()
		{
			imageUI = GetComponent<Image>();
			if (imageUI != null)
			{
				Shader shader = Resources.Load<Shader>("Shaders/Shift/SpriteColorShiftRadial_fenleren");
				if (shader != null)
				{
					imageUI.material = new Material(shader);
					// OnDisable checks for this exact name.
					imageUI.material.name = "Sprite/SpriteColorShiftRadial_fenleren";
				}
				else
				{
					Debug.LogWarning("Failed to load necessary files, SpriteColorShiftRadial disabled.");
					enabled = false;
				}
			}
			else
			{
				Debug.LogWarning("'" + gameObject.name + "' without imageUI, SpriteColorShiftRadial disabled.");
				enabled = false;
			}
		}

		void Update()
		{
			if (imageUI == null)
				imageUI = GetComponent<Image>();

			if (imageUI != null && imageUI.material != null)
			{
				// The fields are scaled down before use, so strength 5 gives 0.5 and noiseSpeed 2
				// gives 0.01.
				imageUI.material.SetFloat(SpriteColorHelper.ShaderStrengthParam, strength * 0.1f);
				imageUI.material.SetFloat("_NoiseAmount", noiseAmount * 0.1f);
				imageUI.material.SetFloat("_NoiseSpeed", noiseSpeed * 0.005f);
			}
		}

		void OnDisable()
		{
			// The ordinal name match leaves any material assigned by other code untouched.
			if (imageUI != null && imageUI.material != null && string.CompareOrdinal(imageUI.material.name, "Sprite/SpriteColorShiftRadial_fenleren") == 0)
				imageUI.material = new Material(Shader.Find("Sprites/Default"));
		}
	}
}
