/*
 * Applies a linear per-channel colour shift to a UI Image. On enable it gives the Image a new
 * material built from a shader loaded from Resources, and it disables itself if the Image or the
 * shader is missing. Each frame, Update copies the red, green and blue offsets and the scaled
 * noise values into that material. On disable, it swaps in a default sprite material, but only if
 * the Image still holds the material this component named.
 */
namespace SpriteColorFX
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Sprite Color Shift Linear
    /// </summary>
    [AddComponentMenu("Sprite Color FX/Color Shift Linear")]
    [ExecuteInEditMode]
    [RequireComponent(typeof(Image))]
    public sealed class SpriteColorShiftLinear : MonoBehaviour
    {
        public Vector2 redShift = Vector2.zero;
        public Vector2 greenShift = Vector2.zero;
        public Vector2 blueShift = Vector2.zero;
        public float noiseAmount;
        public float noiseSpeed;

        private Image Image;

        private void OnEnable()
        {
            Image = GetComponent<Image>();
            if (Image != null)
            {
                Shader SSS = Resources.Load<Shader>("Shaders/Shift/SpriteColorShiftLinear");
                if (SSS != null)
                {
                    Image.material = new Material(SSS);
                    // OnDisable matches this name to decide whether the material is still its own.
                    Image.material.name = "Sprite/SpriteColorShiftLinear";
                }
                else
                {
                    Debug.LogWarning("Failed to load necessary files, SpriteColorShift disabled.");
                    this.enabled = false;
                }
            }
            else
            {
                Debug.LogWarning("'" + gameObject.name + "' without Image, SpriteColorShift disabled.");
                this.enabled = false;
            }
        }

        private void OnDisable()
        {
            // A material with any other name was assigned elsewhere and is left in place.
            if (Image != null && Image.material != null && Image.material.name == "Sprite/SpriteColorShiftLinear")
                Image.material = new Material(Shader.Find("Sprites/Default"));
        }

        private void Update()
        {
            if (Image == null)
            {
                Image = GetComponent<Image>();
            }

            // The values are pushed every frame, so inspector edits show at once, also in the
            // editor.
            if (Image != null && Image.material != null)
            {
                Image.material.SetFloat("_RedShiftX", redShift.x);
                Image.material.SetFloat("_RedShiftY", redShift.y);

                Image.material.SetFloat("_GreenShiftX", greenShift.x);
                Image.material.SetFloat("_GreenShiftY", greenShift.y);

                Image.material.SetFloat("_BlueShiftX", blueShift.x);
                Image.material.SetFloat("_BlueShiftY", blueShift.y);

                // The raw fields are scaled down before reaching the shader, so noiseAmount 5
                // sends 0.5 and noiseSpeed 100 sends 0.5.
                Image.material.SetFloat("_NoiseAmount", noiseAmount * 0.1f);
                Image.material.SetFloat("_NoiseSpeed", noiseSpeed * 0.005f);
            }
        }
    }
}
