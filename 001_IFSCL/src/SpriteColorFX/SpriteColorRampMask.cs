/*
 * Recolours a sprite by giving its renderer a new material built from a ramp-mask shader and
 * copying this component's public settings into that material every frame. OnEnable loads the ramp
 * texture and shader from Resources, assigns the material and stores the inverse ramp texture
 * height. Update relies on that state and writes the mask, strength, gamma, scroll, luminance
 * values and three ramp row coordinates taken from palettes. OnDisable swaps in a default sprite
 * material, but only if the one it finds still has the name OnEnable gave it.
 */
using UnityEngine;

namespace SpriteColorFX {
	[AddComponentMenu("Sprite Color FX/Color Ramp Mask")]
	[RequireComponent(typeof(SpriteRenderer))]
	[ExecuteInEditMode]
	public sealed class SpriteColorRampMask : MonoBehaviour {
		public float strength = 1f;
		public float gammaCorrect = 1.2f;
		public float uvScroll = 0.0f;
		public bool invertLum = false;
		public float luminanceRangeMin = 0.0f;
		public float luminanceRangeMax = 1.0f;

		[SerializeField]
		public SpriteColorRampPalettes[] palettes;

		public Texture2D textureMask;

		private SpriteRenderer spriteRenderer;

		/// <summary>
		/// Stays 1 until OnEnable divides by the ramp texture height; it turns a palette index into
		/// a vertical texture coordinate.
		/// </summary>
		private float textureHeightInv = 1.0f;

		void OnEnable() {
			spriteRenderer = this.GetComponent<SpriteRenderer>();

			if (spriteRenderer == null) {
				Debug.LogWarning("'" + gameObject.name + "' without SpriteRenderer, SpriteColorRampMask disabled.");
				enabled = false;
				return;
			}

			// The array is only created when missing or too short, so serialized ramp choices are kept.
			if (palettes == null || palettes.Length < 3)
				palettes = new SpriteColorRampPalettes[3];

			// Load the necessary files
			var textureRamps = Resources.Load<Texture2D>("Textures/SpriteColorRamps");
			if (textureRamps != null) {
				// Point filtering keeps neighbouring ramp rows from blending when sampled.
				textureRamps.wrapMode = TextureWrapMode.Repeat;
				textureRamps.filterMode = FilterMode.Point;
			}

			var shader = Resources.Load<Shader>("Shaders/Ramp/SpriteColorRampMask");

			if (textureRamps == null || shader == null) {
				Debug.LogWarning("Failed to load necessary files, SpriteColorRampMask disabled.");
				enabled = false;
				return;
			}

			// Create a new material
			spriteRenderer.sharedMaterial = new Material(shader);
			spriteRenderer.sharedMaterial.name = "Sprite/SpriteColorRampMask";

			spriteRenderer.sharedMaterial.SetTexture("_RampsTex", textureRamps);

			// For a texture 32 pixels high this is 1/32 = 0.03125.
			textureHeightInv = 1.0f / textureRamps.height;
		}

		void Update() {
			if (spriteRenderer == null)
				spriteRenderer = GetComponent<SpriteRenderer>();

			if (spriteRenderer != null && spriteRenderer.sharedMaterial != null) {
				spriteRenderer.sharedMaterial.SetTexture(SpriteColorHelper.ShaderRampMaskTex, textureMask);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderStrengthParam, strength);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderGammaCorrectParam, gammaCorrect);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderUVScrollParam, Mathf.Clamp(uvScroll, 0, 1));
				// The flag reaches the shader as a sign, -1 when inverted and 1 otherwise.
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderInvertLumParam, invertLum ? -1 : 1);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderLumRangeMinParam, luminanceRangeMin);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderLumRangeMaxParam, luminanceRangeMax);
				// Adding 0.5 aims at the row centre: palette 3 with height 32 gives 3.5 / 32 ≈
				// 0.109.
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderRampRedIdx, ((int)palettes[0] + 0.5f) * textureHeightInv);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderRampGreenIdx, ((int)palettes[1] + 0.5f) * textureHeightInv);
				spriteRenderer.sharedMaterial.SetFloat(SpriteColorHelper.ShaderRampBlueIdx, ((int)palettes[2] + 0.5f) * textureHeightInv);
			}
		}


		void OnDisable() {
			// The name check leaves in place any material assigned by other code after OnEnable.
			if (spriteRenderer != null && spriteRenderer.sharedMaterial != null && spriteRenderer.sharedMaterial.name == "Sprite/SpriteColorRampMask")
				spriteRenderer.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
		}
	}
}
