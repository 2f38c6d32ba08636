/*
 * Tints a UI Image through a palette-ramp shader. OnEnable loads the ramp texture and shader from
 * Resources, gives the Image a new material built from them and caches the reciprocal of the
 * texture's height. If anything is missing, it logs a warning and disables itself. Update copies
 * the public settings onto that material every frame, so edits show immediately, even in edit
 * mode. OnDisable swaps in a material using the built-in sprite shader unless the current material
 * already carries that name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SpriteColorFX
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Image))]
    [AddComponentMenu("Sprite Color FX/Color Ramp")]
    public sealed class SpriteColorRamp : MonoBehaviour
    {
        public float strength = 1f;
        public float gammaCorrect = 1.2f;
        public float uvScroll;
        public bool invertLum;
        public float luminanceRangeMin;
        public float luminanceRangeMax = 1f;
        public SpriteColorRampPalettes palette;

        private Image spriteRenderer;
        /// <summary>
        /// Reciprocal of the ramp texture's pixel height; it turns a palette's row index into a
        /// vertical texture coordinate.
        /// </summary>
        private float textureHeightInv = 1f;

        private void OnEnable()
        {
            spriteRenderer = GetComponent<Image>();
            if (spriteRenderer != null)
            {
                Texture2D tex = Resources.Load<Texture2D>("Textures/SpriteColorRamps");
                if (tex != null)
                {
                    tex.wrapMode = TextureWrapMode.Repeat;
                    // Point filtering keeps each sample within one ramp row instead of blending
                    // neighbouring palettes.
                    tex.filterMode = FilterMode.Point;
                }
                Shader sh = Resources.Load<Shader>("Shaders/Ramp/SpriteColorRamp");
                if (tex != null && sh != null)
                {
                    spriteRenderer.material = new Material(sh);
                    spriteRenderer.material.name = "Sprite/SpriteColorRamp";
                    spriteRenderer.material.SetTexture("_RampsTex", tex);
                    textureHeightInv = 1f / tex.height;
                }
                else
                {
                    Debug.LogWarning("Failed to load necessary files, SpriteColorRamp disabled.");
                    enabled = false;
                }
            }
            else
            {
                Debug.LogWarning("'" + gameObject.name + "' without SpriteRenderer, SpriteColorRamp disabled.");
                enabled = false;
            }
        }

        private void Update()
        {
            if (spriteRenderer == null)
            {
                spriteRenderer = GetComponent<Image>();
            }

            if (spriteRenderer != null && spriteRenderer.material != null)
            {
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderStrengthParam, strength);
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderGammaCorrectParam, gammaCorrect);
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderUVScrollParam, Mathf.Clamp(uvScroll, 0, 1));
                // The shader receives the flag as a sign: -1 to invert, 1 otherwise.
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderInvertLumParam, invertLum ? -1 : 1);
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderLumRangeMinParam, luminanceRangeMin);
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderLumRangeMaxParam, luminanceRangeMax);
                // Aims at the centre of the palette's row. Palette 2 in a 16-pixel-high texture
                // gives (2 + 0.5) / 16 = 0.15625.
                spriteRenderer.material.SetFloat(SpriteColorHelper.ShaderRampIdxParam, ((int)palette + 0.5f) * textureHeightInv);
            }
        }

        private void OnDisable()
        {
            // The ordinal name check stops a material already named after the default sprite
            // shader from being replaced again.
            if (spriteRenderer != null && spriteRenderer.material != null && string.CompareOrdinal(spriteRenderer.material.name, "Sprites/Default") != 0)
            {
                spriteRenderer.material = new Material(Shader.Find("Sprites/Default"));
            }
        }
    }
}
